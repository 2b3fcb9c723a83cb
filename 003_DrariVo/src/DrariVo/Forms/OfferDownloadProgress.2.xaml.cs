using System;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DrariVo.Forms
{
    public partial class OfferDownloadProgress : Window
    {
        public JdY.RdI log = new JdY.RdI();
        public OfferDownloadProgress()
        {
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {         
            try
            {
                // With Alt held, F4 arrives as Key.System, and the real key is in SystemKey.
                // Marking it handled keeps the window open.
                if(e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
                
            }
            catch(Exception ex)
            {
                log.cV6("Exception | Window_KeyDown | "+ex.Message);
            }
        }
    }
}
