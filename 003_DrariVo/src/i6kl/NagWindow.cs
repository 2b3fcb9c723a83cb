using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;

namespace i6kl
{
    /// <summary>
    /// The events notifier: a small borderless window above the others that names the event
    /// (MainWindow.showEventsNotifierNag places it), lifted Offsety pixels off its place and closed
    /// after showNagTimer seconds.
    /// </summary>
    public class NagWindow : Window
    {
        public int showNagTimer { get; set; }

        public double Offsety { get; set; }

        /// <summary>The event shown, a MainWindow.eTrayNagEvents.</summary>
        public Enum NagEvent { get; private set; }

        public NagWindow(Enum nagEvent, string eventName)
        {
            NagEvent = nagEvent;
            Title = eventName;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Topmost = true;
            Content = new TextBlock { Text = eventName, Margin = new Thickness(16), TextWrapping = TextWrapping.Wrap };
            Loaded += (s, e) =>
            {
                Top -= Offsety;
                if (showNagTimer > 0)
                {
                    var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(showNagTimer) };
                    timer.Tick += (t, a) => { timer.Stop(); Close(); };
                    timer.Start();
                }
            };
        }

        /// <summary>The window's handle, made at first use.</summary>
        public IntPtr Handle
        {
            get { return new WindowInteropHelper(this).EnsureHandle(); }
        }
    }
}
