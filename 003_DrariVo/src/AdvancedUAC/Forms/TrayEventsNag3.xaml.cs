/*
 * On load the window is placed at the bottom-right of the desktop work area, set topmost, and
 * animated by its SlideNag storyboard on TrayEventsNagSP.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace AdvancedUAC.Forms
{
    /// <summary>
    /// Interaction logic for TrayNag3.xaml
    /// </summary>
    public partial class TrayEventsNag3 : Window
    {
        public TrayEventsNag3()
        {
            this.InitializeComponent();
        }

        private void TrayEventsNag_Loaded(object sender, RoutedEventArgs e)
        {

            System.Windows.Rect workingArea = System.Windows.SystemParameters.WorkArea;
            // Example: a work area with top 0 and height 1040 and a 200-high window gives Top 839.
            this.Top = workingArea.Height - this.Height + workingArea.Top - 1;
            this.Left = workingArea.Width - this.Width + workingArea.Left - 1;
            this.Topmost = true;


            Storyboard storyboard = this.Resources["SlideNag"] as Storyboard;
            storyboard.Begin(TrayEventsNagSP);
        }
    }
}
