/*
 * Shows a topmost window in the bottom-right corner of the work area, then plays storyboards from
 * its own resources on the TrayEventsNagSP element: "SlideNag" when the window loads and
 * "CloseSlider" when it unloads.
 */
namespace CountTrayNag
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TrayNagEvents.xaml
    /// </summary>
    public partial class TrayCountNag : Window
    {
        public TrayCountNag()
        {
            this.InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Rect workArea = SystemParameters.WorkArea;
                // The window size is subtracted from the work area size and the work area origin
                // is added, minus one pixel; for example, height 100 in a 1040-high area at top 0
                // gives Top 939.
                this.Top = (workArea.Height - this.Height) + workArea.Top - 1.0;
                this.Left = (workArea.Width - this.Width) + workArea.Left - 1.0;
                this.Topmost = true;

                // If the resource is missing, the as-cast yields null, Begin throws, and the empty
                // catch swallows the error.
                var sb = this.Resources["SlideNag"] as System.Windows.Media.Animation.Storyboard;
                
                sb.Begin(this.TrayEventsNagSP);
            }
            catch (Exception) { }
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var sb = this.Resources["CloseSlider"] as System.Windows.Media.Animation.Storyboard;
                sb.Begin(this.TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.cV6("TrayNagEvents - Window_Unloaded() | Exception | " + ex.Message);
            }
        }
    }
}
