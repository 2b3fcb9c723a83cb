/*
 * A WPF notice window that shows translated information text and records how the user dismissed
 * it. The constructor builds the controls, fills their text from resources, then adjusts font
 * sizes for some languages. The clean-now button sets OK and the close control sets Cancel before
 * closing, so the caller reads enDialogResult once the window has closed.
 */
using JdY;
using Microsoft.Win32;
using System;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Input;
using ScanDll;
using FontAwesome.WPF;

namespace DrariVo.Forms.ImportantInformation
{
    /// <summary>
    /// Interaction logic for ImportantInformationNag.xaml
    /// </summary>

    public partial class ImportantInformationNag : Window
    {
        #region GlobalDeclaration
        public JdY.WriteLogFile mWriteLogFile;
        /// <summary>
        /// Stays None if the window closes by any route other than the two handlers below.
        /// </summary>
        public System.Windows.Forms.DialogResult enDialogResult;
        #endregion GlobalDeclaration

        public ImportantInformationNag()
        {
            mWriteLogFile = new JdY.WriteLogFile();
            enDialogResult = System.Windows.Forms.DialogResult.None;
            // Must run before the text and font steps, because it creates the named controls they
            // write to.
            InitializeComponent();
            LoadStringsFromINI();
            AllLanguageBasedUIChange();
        }

        private void BtnNagCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Set before Close so the value is already in place when the code that opened the
                // window reads it.
                enDialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                mWriteLogFile.WriteErrorLog("ImportantInformationNag: BtnNagCleanNow_Click()", ex.Message);
            }
        }

        private void btnNagCloseImpInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This runs on a mouse press on the close control, not on a click, and reports
                // Cancel.
                enDialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                mWriteLogFile.WriteErrorLog("ImportantInformationNag: btnNagCloseImpInfo_MouseDown()", ex.Message);
            }
        }

        /// <summary>
        /// This method is to set all strings in this popup
        /// </summary>
        public void LoadStringsFromINI()
        {
            try
            {
                // Each control is set from a resource key; an exception stops the remaining
                // assignments and is only logged.
                lblImpInfo.Text = DrariVo.Properties.Resx.LoadString("IDS_MSG_IMPINFO_NAG_IMPORTANT_INFO");
                lblPleaseRead.Text = DrariVo.Properties.Resx.LoadString("IDS_MSG_IMPINFO_NAG_PLEASE_READ");
                lblImpInfo1.Text = DrariVo.Properties.Resx.LoadString("IDS_MSG_IMPINFO_NAG_SYSTEM_REBOOT");
                BtnNagCleanNow.Content = DrariVo.Properties.Resx.LoadString("IDS_MSG_REG_NAG_OK_I_UNDERSTAND");
            }
            catch (Exception e)
            {
                mWriteLogFile.WriteErrorLog("ImportantInformationNag: fSetText()", e.Message);
            }
        }

        private void AllLanguageBasedUIChange()
        {
            try
            {
                if (Common.objSelectedUser != null)
                {
                    if (Common.objSelectedUser.GetSelectedLanguage().ToLower() != "en")
                    {
                        // Only font sizes change here, never text: "da" sets the button to 15, the
                        // "fr", "de", "es" and "ptbr" group sets the please-read label to 13, and
                        // every other code keeps the XAML sizes.
                        switch (Common.objSelectedUser.GetSelectedLanguage().ToLower())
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
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                mWriteLogFile.WriteErrorLog("ImportantInformationNag: AllLanguageBasedUIChange()", e.Message);
            }

        }
    }
}
