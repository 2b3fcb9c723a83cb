/*
 * A please-wait window whose status line names a new-version download when the mode from
 * cQUb.MQUf.yQf7().KQUz(), lowercased, equals hQcn.QQc2.Update, and a definitions download
 * otherwise. Like OptCleaning, it marks Alt+F4 handled so the shortcut cannot close it.
 */
using lcM;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrariVo.UI
{
    public partial class OptUpdate : System.Windows.Window, IComponentConnector
    {
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    // Only the system-key F4 is swallowed; other keys pass through.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.ucg("[Window_KeyDown()]" + ex.Message);
            }
        }

        public lcM.Ucb Logger;

        public OptUpdate()
        {
            IEJ6.jEJB.PE0K();
            Logger = new lcM.Ucb();
            InitializeComponent();
            LoadLanguage();
        }

        public void LoadLanguage()
        {
            try
            {
                // Set before the mode check, so it appears even when yQf7() returns null and the
                // status line keeps its markup text.
                lblPleaseWait.Text = AppResourceString.LoadString("BTN_Text_PleaseWait");

                if (cQUb.MQUf.yQf7() != null)
                {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() == hQcn.QQc2.Update)
                    {
                        lblDownloadingStatus.Text = AppResourceString.LoadString("BTN_Text_DownloadingNewVersionStaus");
                    }
                    else
                    {
                        lblDownloadingStatus.Text = AppResourceString.LoadString("BTN_Text_DownloadingDefinationsStaus");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.HcS("[LoadLanguage()]", ex.Message);
            }
        }
    }
}
