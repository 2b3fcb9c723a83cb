/*
 * A splash window that shows splash.png on load. If AqN5.rqZp() returns null, it creates an AqN5,
 * registers it with SetCurrent and calls bqNM on it. Failures are written with yDo.YDJ.
 */
using gqNH;
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using bDP;
namespace E6fZ
{
    public partial class G6fN : Window
    {
        public G6fN()
        {
            oSwT.HSwG.mSjp();
           

            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                AppSplace.Source = new BitmapImage(new Uri(@"..\Images\splash.png", UriKind.Relative));
                // The image is set before this check, so it still shows if creating the instance
                // throws.
                if (AqN5.rqZp() == null)
                {
                    AqN5.SetCurrent(new AqN5());
                    AqN5.rqZp().bqNM();
                }
            }
            catch (Exception ex)
            {
                yDo.YDJ("SplashScreen |Window_Loaded()|Exception :" + ex.Message);

            }
        }

        static G6fN()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
