/*
 * Draws a busy spinner: when the canvas loads, nine ellipses are placed on a circle, and while the
 * control is visible a timer turns a rotate transform by one ellipse slot per tick. Visibility
 * changes start and stop the timer, unloading stops it, and the constructor fills both the message
 * and the tooltip from the same localized string.
 */
using DrariVo.Helpers;
using DrariVo.Native;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace DrariVo.UserControls
{
    /// <summary>
    /// Interaction logic for LoadingWait.xaml
    /// </summary>
    public partial class LoadingWait : UserControl
    {
        private readonly DispatcherTimer _timer;
        public DllHelper objDll = new DllHelper();
        public LoadingWait()
        {
            try
            {
                InitializeComponent();
                // ContextIdle priority means ticks wait behind input and rendering work on the
                // control's own dispatcher.
                _timer = new DispatcherTimer(DispatcherPriority.ContextIdle, Dispatcher);
                // At 75 ms per 36-degree tick, the spinner makes one full turn every 750 ms.
                _timer.Interval = new System.TimeSpan(0, 0, 0, 0, 75);
                tbMessage.Text = NativeMethods.LoadString("STR_MSG_CLEANING_PLEASEWAIT");
                LayoutRoot.ToolTip = NativeMethods.LoadString("STR_MSG_CLEANING_PLEASEWAIT");
            }
            catch (System.Exception ex)
            {
                objDll.LogError("LoadingWait()", ex.Message);
            }
        }

        private void Start()
        {
            // The handler is attached here and detached in Stop, so Start and Stop must alternate
            // to keep a single subscription.
            _timer.Tick += timer_Tick;
            _timer.Start();
        }

        private void Stop()
        {
            _timer.Stop();
            _timer.Tick -= timer_Tick;
        }
        
        private void timer_Tick(object sender, System.EventArgs e)
        {
            // The step equals the spacing between ellipses, so each tick moves the ring by one
            // slot, and the modulo wraps the angle: 324 + 36 = 360 becomes 0.
            rt.Angle = (rt.Angle + 36) % 360;
        }

        private void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
            // A 2π/10 step makes ten slots 36 degrees apart, but only nine ellipses fill them, so
            // slot 9 stays empty as the spinner's gap.
            SetPosition(C0, System.Math.PI, 0, 2 * System.Math.PI / 10);
            SetPosition(C1, System.Math.PI, 1, 2 * System.Math.PI / 10);
            SetPosition(C2, System.Math.PI, 2, 2 * System.Math.PI / 10);
            SetPosition(C3, System.Math.PI, 3, 2 * System.Math.PI / 10);
            SetPosition(C4, System.Math.PI, 4, 2 * System.Math.PI / 10);
            SetPosition(C5, System.Math.PI, 5, 2 * System.Math.PI / 10);
            SetPosition(C6, System.Math.PI, 6, 2 * System.Math.PI / 10);
            SetPosition(C7, System.Math.PI, 7, 2 * System.Math.PI / 10);
            SetPosition(C8, System.Math.PI, 8, 2 * System.Math.PI / 10);
        }

        private void SetPosition(Ellipse myellipse, double start, double i, double totalRadians)
        {
            // For i = 0 with start π, sin is 0 and cos is −1, giving Left 50 and Top 0; every
            // point lies on a radius-50 circle around (50, 50).
            myellipse.SetValue(Canvas.LeftProperty, (50 + System.Math.Sin(start + i * totalRadians) * 50));
            myellipse.SetValue(Canvas.TopProperty, (50 + System.Math.Cos(start + i * totalRadians) * 50));
        }

        private void Canvas_Unloaded(object sender, RoutedEventArgs e)
        {
            Stop();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue carries the new IsVisible value, so showing the control starts the rotation
            // and hiding it stops the rotation.
            var newValue = (bool) e.NewValue;
            if (newValue) Start();
            else Stop();
        }
    }
}
