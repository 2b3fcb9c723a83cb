/*
 * A WPF progress window for downloading updates. The constructor builds the controls, then sets
 * the wait text and a status line chosen by language and by whether a signature update is forced.
 * Alt+F4 is swallowed, so the shortcut cannot close the window.
 */
#region NameSpaces
using JdY;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Input;

#endregion NameSpaces

namespace UpdateDownload
{
    /// <summary>
    /// Interaction logic for UpdatesDownloadProgress.xaml
    /// </summary>

    public partial class UpdatesDownloadProgress : Window
    {
        public JdY.RdI mWriteLogFile;

        /// <summary>
        /// The optional flag is passed straight to LoadStringsFromINI and defaults to false.
        /// </summary>
        public UpdatesDownloadProgress(bool flagIsForceSignatureUpdate = false)
        {
            mWriteLogFile = new JdY.RdI();
            InitializeComponent();
            LoadStringsFromINI(flagIsForceSignatureUpdate);
        }

        public void LoadStringsFromINI(bool flagIsForceSignatureUpdate = false)
        {
            try
            {
                lblPleaseWait.Text = vqdk.IqdW.LoadString("STR_MSG_CLEANING_PLEASEWAIT");

                // When this returns null, only the please-wait text is set and the status label
                // keeps its XAML text.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // Any non-English language gets the single caption string, whatever the
                        // flag.
                        lblDownloadingStatus.Text = vqdk.IqdW.LoadString("IDS_UPDATEDOWNLOAD_CAPTION");
                    }
                    else
                    {
                        // In English, true picks the database update message and false picks the
                        // general updates message.
                        if (flagIsForceSignatureUpdate)
                        {
                            lblDownloadingStatus.Text = vqdk.IqdW.LoadString("IDS_MSG_DOWNLOAD_AND_INSTALL_UPDATES_DB");
                        }
                        else
                        {
                            lblDownloadingStatus.Text = vqdk.IqdW.LoadString("IDS_MSG_DOWNLOAD_AND_INSTALL_UPDATES");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mWriteLogFile.wV9("fSetText()", e.Message);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Marking Alt+F4 handled keeps WPF from closing the window.
                if (e.Key == System.Windows.Input.Key.System && e.SystemKey == System.Windows.Input.Key.F4) { e.Handled = true; }
            }
            catch (Exception ex)
            {
                mWriteLogFile.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
        }
    }
}
