/*
 * A topmost tray notification that places itself at the bottom-right corner of the work area. It
 * plays the SlideNag storyboard on TrayEventsNagSP when loaded and CloseSlider when unloaded. Each
 * step logs exceptions through h6tV.k6tA.cV6 instead of letting them escape.
 */
using F6tU;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace EventsTrayNag
{
    /// <summary>
    /// Interaction logic for TrayNagEvents.xaml
    /// </summary>
    public partial class TrayNagEvents : Window
    {
        public TrayNagEvents()
        {
            oSwT.HSwG.mSjp();
            try
            {
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                h6tV.k6tA.cV6("TrayNagEvents() | Exception | " + ex.Message);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Rect workArea = SystemParameters.WorkArea;
                // Uses ActualWidth and ActualHeight, the sizes after layout. Example: a work-area
                // right edge of 1920 and a width of 300 give Left = 1619, one pixel inside the
                // edge.
                Left = workArea.Right - ActualWidth - 1;
                Top = workArea.Bottom - ActualHeight - 1;
                Topmost = true;

                // If the resource is missing or is not a Storyboard, the cast yields null and
                // Begin throws, which the catch then logs.
                Storyboard storyboard = Resources["SlideNag"] as Storyboard;
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                h6tV.k6tA.cV6("TrayNagEvents - Window_Loaded() | Exception | " + ex.Message);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Storyboard storyboard = Resources["CloseSlider"] as Storyboard;
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                h6tV.k6tA.cV6("TrayNagEvents - Window_Unloaded() | Exception | " + ex.Message);
            }
        }

        static TrayNagEvents()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
