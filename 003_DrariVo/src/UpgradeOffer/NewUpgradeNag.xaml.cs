/*
 * An upgrade offer window. Clicking its image opens the address that h6CL.o6w9 builds from
 * RefundPolicyUrl, Alt+F4 is suppressed, and the close button closes the window. Errors from the
 * image and key handlers are written with Logger.wV9.
 */
using JdY;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace UpgradeOffer
{
    /// <summary>
    ///   Interaction logic for NewUpgradeNag.xaml
    /// </summary>
    public partial class NewUpgradeNag : Window
    {
        public RdI Logger;

        public NewUpgradeNag()
        {
            oSwT.HSwG.mSjp();
            Logger = new RdI();
            InitializeComponent();
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Process.Start receives the string that o6w9 returns when called with null and
                // two false flags. Any failure is logged rather than thrown.
                Process.Start(i6kl.MainWindow.h6CL.o6w9(y6kj.j6kC.RefundPolicyUrl, null, false, false));
            }
            catch (Exception ex)
            {
                Logger.wV9("Image_MouseDown() - PurchaseNowOnClean", ex.Message);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with F4 in SystemKey. Marking it handled stops the
                // window from closing, which leaves the close button as the way out.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("Image_MouseDown() - PurchaseNowOnClean", ex.Message);
            }
        }

        private void BtnNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        static NewUpgradeNag()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
