/*
 * Slides a notification window into the bottom-right corner of the work area when it loads and
 * slides it out when it unloads, both by running storyboards from the window's resources on
 * TrayEventsNagSP.
 */
using System;
using DrariVo.Properties;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Animation;

namespace DrariVo.forms
{
    /// <summary>
    /// Interaction logic for traynag1.xaml
    /// </summary>
    public partial class TrayNagEvents1 : Window
    {
        public TrayNagEvents1()
        {
            CallBacks.Derived();
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Rect workingArea = System.Windows.SystemParameters.WorkArea;
                // For a work area with Top 0 and Height 1040 and a window 200 high, Top = 1040 -
                // 200 + 0 - 1 = 839, one pixel above the bottom edge.
                Top = workingArea.Height - Height + workingArea.Top - 1; 
                Left = workingArea.Width - Width + workingArea.Left - 1;
                Topmost = true;
                Storyboard sb = Resources["SlideNag"] as Storyboard;
                sb.Begin(TrayEventsNagSP);
            }
            catch (Exception)
            {
            }
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Storyboard sb = Resources["CloseSlider"] as Storyboard;
                sb.Begin(TrayEventsNagSP);
            }
            catch (Exception ex)
            {
                // Unlike the load handler, this one logs its failures, tagged with the handler
                // name.
                LogMessage.BA_Write("TrayNagEvents - Window_Unloaded() | Exception | " + ex.Message);
            }
        }
    }
}
