/*
 * A progress window whose button and label text depend on the mode string from
 * cQUb.MQUf.yQf7().KQUz(). It uses the update texts when that string, lowercased, equals
 * hQcn.QQc2.Update, and the cleaning texts otherwise. Alt+F4 is marked handled so the shortcut
 * cannot close the window, and errors go to the lcM.Ucb logger.
 */
using lcM;
using System;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrariVo.UI
{
    public partial class OptCleaning : System.Windows.Window, IComponentConnector
    {
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    // Marking only the system-key F4 as handled stops the Alt+F4 close, while
                    // every other key passes through.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.ucg("[Window_KeyDown()]" + ex.Message);
            }
        }

        /// <summary>
        /// Created in the constructor before InitializeComponent, so the key handler and
        /// LoadLanguage have a logger ready.
        /// </summary>
        public lcM.Ucb Logger;

        public OptCleaning()
        {
            IEJ6.jEJB.PE0K();
            Logger = new lcM.Ucb();
            InitializeComponent();
            LoadLanguage();
        }

        private void LoadLanguage()
        {
            try
            {
                // When no object comes back, neither text set is applied and the markup defaults
                // remain.
                if (cQUb.MQUf.yQf7() != null)
                {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() == hQcn.QQc2.Update)
                    {
                        btnAbortCleaning.Content = AppResourceString.LoadString("BTN_Text_CloseUpdate");
                        lblCleaningInProgress.Text = AppResourceString.LoadString("BTN_Text_UpdatingCleaningInProgress");
                    }
                    else
                    {
                        btnAbortCleaning.Content = AppResourceString.LoadString("BTN_Text_AbortCleaning");
                        lblCleaningInProgress.Text = AppResourceString.LoadString("BTN_Text_CleaningInProgress");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ucg("[LoadLanguage()" + ex.Message);
            }
        }
    }
}
