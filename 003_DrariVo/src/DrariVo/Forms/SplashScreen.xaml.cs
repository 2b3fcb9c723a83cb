/*
 * Picks the splash image when the window loads. If LPAW.iPAd() returns null, it first creates an
 * LPAW, registers it through nPAH and calls RPA5 on it. In both cases it then shows splash.png
 * when VPAI() is "en" and splash_Mul.png for any other value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IPAP;

namespace DrariVo.Forms
{
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Both branches choose the image the same way, but only this one creates the instance,
            // so later loads reuse the registered one.
            if(LPAW.iPAd() == null)
            {
                LPAW.nPAH(new LPAW());
                LPAW.iPAd().RPA5();
                // ToLower makes the match case-insensitive, so "EN" also picks splash.png.
                if(LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    AppSplace.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\Images\splash_Mul.png", UriKind.Relative));
                }
                else
                {
                    AppSplace.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\Images\splash.png", UriKind.Relative));
                }
            }
            else
            {
                if(LPAW.iPAd().VPAI().ToLower() != "en")
                {
                    AppSplace.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\Images\splash_Mul.png", UriKind.Relative));
                }
                else
                {
                    AppSplace.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"..\Images\splash.png", UriKind.Relative));
                }
            }
        }
    }
}
