/*
 * A progress window that cannot be closed with Alt+F4, because its key handler marks that
 * combination handled. Any error in the handler is written through Logger.
 */
using JdY;
using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo.Forms
{
    public partial class OfferDownloadProgress : Window
    {
        public JdY.RdI Logger;
        public OfferDownloadProgress()
        {
            oSwT.HSwG.mSjp();
            Logger = new RdI();
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
                // F4 has to be checked there.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {


                Logger.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
        }

        static OfferDownloadProgress()
        {
            gSXj.kSXC.BSXE();
        }
    }
}
