/*
 * Shows a notification window pinned to the bottom-right corner of the work area and kept above
 * other windows. When it loads, it starts the "SlideNag" storyboard on TrayEventsNagSP. It has no
 * unload animation.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Animation;

namespace DrariVo.forms
{
    /// <summary>
    /// Interaction logic for traynag2.xaml
    /// </summary>
    public partial class TrayNagEvents2 : Window
    {
        public TrayNagEvents2()
        {
            CallBacks.Derived();
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                System.Windows.Rect workingArea = System.Windows.SystemParameters.WorkArea;

                this.Top = workingArea.Height - this.Height + workingArea.Top - 1;                               // bottom right, using work area to take taskbars and other obstructions into account
                this.Left = workingArea.Width - this.Width + workingArea.Left - 1;

                this.Topmost = true;
                // If the resource is missing or is not a Storyboard, the cast yields null and
                // Begin throws. The empty catch swallows this, so the window stays placed but does
                // not animate, and nothing is logged.
                Storyboard sb = this.Resources["SlideNag"] as Storyboard;
                sb.Begin(TrayEventsNagSP);
            }
            catch (Exception)
            {
            }
        }
    }
}
