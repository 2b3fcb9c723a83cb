/*
 * Chooses the splash image when the window loads. It lowercases the result of KQUz() on the
 * instance returned by cQUb.MQUf.yQf7(), compares it with a fixed string, and loads one of two
 * relative image URIs into AppSplace. If yQf7() returns null, a new MQUf is first handed to FQfe
 * and IQUS is called on yQf7()'s result.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DrariVo.Splash
{
    public partial class SplashWindow : Window
    {
        static SplashWindow()
        {
            hECL.BECh.uEC7();
        }

        public SplashWindow()
        {
            IEJ6.jEJB.PE0K();
            InitializeComponent();
        }

        private void SplashWindow_Loaded(object sender, RoutedEventArgs args)
        {
            bool noInstance = cQUb.MQUf.yQf7() == null;
            if (noInstance)
            {
                cQUb.MQUf.FQfe(new cQUb.MQUf());
                cQUb.MQUf.yQf7().IQUS();
                // ToLower makes the match case-insensitive. No exception in this handler is
                // caught, so a failure propagates out of the Loaded event.
                bool useDefaultImage = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(~-840260243 ^ 840231014);
                if (useDefaultImage)
                {
                    AppSplace.Source = new BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3597238), UriKind.Relative));
                }
                else
                {
                    AppSplace.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976078499), UriKind.Relative));
                }
            }
            else
            {
                // This branch makes the same image choice as above, without the setup step.
                bool useDefaultImage = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(1216175568 ^ 1216147236);
                if (useDefaultImage)
                {
                    AppSplace.Source = new BitmapImage(new Uri(hECL.BECh.EECs(-905931215 << 5 ^ 1074863778), UriKind.Relative));
                }
                else
                {
                    AppSplace.Source = new BitmapImage(new Uri(hECL.BECh.EECs(~-840260243 ^ 840335908), UriKind.Relative));
                }
            }
        }
    }
}
