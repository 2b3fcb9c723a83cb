/*
 * A small topmost notification window docked at the bottom-right of the work area. The clean-now
 * button and the close button both just close it. Every handler swallows exceptions, so a failure
 * leaves the window as it is.
 */
using System.Windows;
using System.Windows.Controls;

namespace DrariVo.Forms
{
    public partial class EventsNotifierNag : Window
    {
        public EventsNotifierNag()
        {
            oSwT.HSwG.mSjp();
            try
            {
                this.InitializeComponent();
                // Unsubscribing before subscribing keeps one handler per control, so a click
                // closes the window once.
                this.BtnNagCleanNow.Click -= new System.Windows.RoutedEventHandler(this.BtnNagCleanNow_Click);
                this.BtnNagCleanNow.Click += new System.Windows.RoutedEventHandler(this.BtnNagCleanNow_Click);
                this.btnNagClose.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(this.btnNagClose_MouseDown);
                this.btnNagClose.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.btnNagClose_MouseDown);
            }
            catch
            {
            }
        }

        private void btnNagClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void BtnNagCleanNow_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Rect workArea = SystemParameters.WorkArea;
                // Uses the declared Height and Width. Example: a work area of height 1040 at top 0
                // with a window height of 200 gives Top = 839, one pixel above the bottom edge.
                // Left is computed the same way from the widths.
                this.Top = (workArea.Height - this.Height) + workArea.Top - 1.0;
                this.Left = (workArea.Width - this.Width) + workArea.Left - 1.0;
                this.Topmost = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs once, before the first instance is built.
        /// </summary>
        static EventsNotifierNag()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
