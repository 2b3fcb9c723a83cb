/*
 * Progress window shown while updates download. It sets a please-wait label and a status caption
 * chosen by language code, and blocks Alt+F4 so it cannot be closed from the keyboard. Exceptions
 * are written through logWriter.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for UpdatesDownloadProgress.xaml
    /// </summary>
    public partial class UpdatesDownloadProgress : Window
    {
        #region property
        public ieA.yet logWriter= new ieA.yet();
        #endregion

        public UpdatesDownloadProgress()
        {
            InitializeComponent();
            SetText();
        }
        #region method

        public void SetText()
        {
            try
            {
                lblPleaseWait.Text = hPGs.BPGj.LoadString("STR_MSG_CLEANING_PLEASEWAIT");

                // If this returns null, only the please-wait text is set and the status label
                // keeps its XAML text.
                if (IPAP.LPAW.iPAd() != null)
                {
                    // "en" in any letter case gets the download-and-install message. Every other
                    // code gets the update-download caption.
                    if(IPAP.LPAW.iPAd().VPAI().ToLower() != "en")
                        lblDownloadingStatus.Text = hPGs.BPGj.LoadString("IDS_UPDATEDOWNLOAD_CAPTION");
                    else
                        lblDownloadingStatus.Text = hPGs.BPGj.LoadString("IDS_MSG_DOWNLOAD_AND_INSTALL_UPDATES");
                }
            }
            catch (Exception Ex)
            {
                logWriter.gek("fSetText()", Ex.Message);
            }
        }
        #endregion

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Handling Alt+F4 here keeps the window open until the code that showed it closes
                // it.
                if (e.Key == Key.System && e.SystemKey == Key.F4)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                logWriter.nef("Exception | Window_KeyDown | " + ex.Message);
            }
        }
    }
}
