/*
 * Notice window that reports the user's choice through Result, which starts as None. The clean-now
 * button sets it to OK and the close icon sets it to Cancel, and each then closes the window. A
 * caller reads Result once the window has closed; any other way of closing it leaves None. The
 * constructor loads localized text first, then adjusts font sizes for some languages.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for ImportantInformationNag.xaml
    /// </summary>
    public partial class ImportantInformationNag : Window
    {
        #region Member's Variables
        public JdY.RdI logWriter = new JdY.RdI();
        /// <summary>
        /// A WinForms DialogResult used on a WPF window, so callers read this field rather than
        /// WPF's DialogResult.
        /// </summary>
        public System.Windows.Forms.DialogResult Result = System.Windows.Forms.DialogResult.None;
        #endregion

        #region Default Constructor

        public ImportantInformationNag()
        {
            InitializeComponent();
            SetText();
            AllLanguageBasedUIChange();
        }
        #endregion

        #region Events
        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Result is set before Close so the value is already in place when the caller
                // resumes after the window closes.
                Result = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception Ex)
            {
                logWriter.wV9("ImportantInformationNag: BtnNagCleanNow_Click()", Ex.Message);
            }
        }

        private void btnNagCloseImpInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Cancel tells the caller the user closed the notice without choosing to clean.
                Result = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception Ex)
            {
                logWriter.wV9("ImportantInformationNag: btnNagCloseImpInfo_MouseDown()", Ex.Message);
            }
        }
        #endregion

        #region Methods
        public void SetText()
        {
            try
            {                
                lblImpInfo.Text = vqdk.IqdW.LoadString("IDS_MSG_IMPINFO_NAG_IMPORTANT_INFO");
                lblPleaseRead.Text = vqdk.IqdW.LoadString("IDS_MSG_IMPINFO_NAG_PLEASE_READ");
                lblImpInfo1.Text = vqdk.IqdW.LoadString("IDS_MSG_IMPINFO_NAG_SYSTEM_REBOOT");               
                BtnNagCleanNow.Content = vqdk.IqdW.LoadString("IDS_MSG_REG_NAG_OK_I_UNDERSTAND");
            }
            catch (Exception Ex)
            {
                logWriter.wV9("ImportantInformationNag: fSetText()", Ex.Message);
            }
        }

        private void AllLanguageBasedUIChange()
        {
            try
            {            
                if (gqNH.AqN5.rqZp() != null)
                {
                    // The code is lowercased, so "DE" and "de" take the same branch.
                    if (gqNH.AqN5.rqZp().bqZC().ToLower() != "en")
                    {
                        // "da" sets the button font to 15. "fr", "de", "es" and "ptbr" set the
                        // please-read label to 13. Any other code leaves the XAML sizes unchanged.
                        switch (gqNH.AqN5.rqZp().bqZC().ToLower())
                        {
                            case "da":
                                BtnNagCleanNow.FontSize = 15;
                                break;
                            case "fr":
                            case "de":
                            case "es":
                            case "ptbr":
                                lblPleaseRead.FontSize = 13;
                                break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                logWriter.wV9("ImportantInformationNag: AllLanguageBasedUIChange()", Ex.Message);
            }
        }

        #endregion
    }
}
