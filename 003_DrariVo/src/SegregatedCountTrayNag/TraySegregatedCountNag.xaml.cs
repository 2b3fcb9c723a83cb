/*
 * On load the window is moved to the bottom-right of the desktop work area, set topmost, and slid
 * in by its SlideNag storyboard on TrayEventsNagSP.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SegregatedCountTrayNag
{
    /// <summary>
    /// Interaction logic for TrayNag2.xaml
    /// </summary>
    public partial class TraySegregatedCountNag : Window
    {
        public TraySegregatedCountNag()
        {
            this.InitializeComponent();
        }

        private void TrayEventsNag_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Rect workingArea = System.Windows.SystemParameters.WorkArea;
                this.Top = workingArea.Height - this.Height + workingArea.Top - 1;
                this.Left = workingArea.Width - this.Width + workingArea.Left - 1;
                this.Topmost = true;


                // Any exception is swallowed, so a missing SlideNag resource leaves the window
                // positioned but not animated.
                Storyboard storyboard = this.Resources["SlideNag"] as Storyboard;
                storyboard.Begin(TrayEventsNagSP);
            }
            catch (Exception)
            {
                
            }
          
        }
    }
}
