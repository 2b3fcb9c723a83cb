/*
 * Shows the restart prompt. The constructor fills every label from the current profile's string
 * loader and picks the note text by restart nag type. Restart now logs and passes an action code
 * to the profile's system performance utility without closing the window. Restart later and the
 * close icon both route InvokeCloseWindow through formFramework.ExecuteCheckInvokeRequired. Each
 * handler catches its own exceptions and writes them to the debug log, tagged with the handler's
 * name, instead of throwing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Security;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Security.Principal;
namespace DrariVo
{
    /// <summary>
    /// Interaction logic for DriverRestartDialog.xaml
    /// </summary>
    public partial class DriverRestartDialog : Window
    {
        #region Constructor
        /// <summary>
        /// DriverRestartDialog Constructor
        /// </summary>
        /// <param name="eRestartNagTypeVal"></param>
        public DriverRestartDialog(DrariVoLib.eRestartNagType eRestartNagTypeVal)
        {
            InitializeComponent();
            // Strings are loaded after InitializeComponent because the named text blocks exist
            // only once the XAML has been built; the nag type passed in affects only the note
            // text.
            LoadIniStrings(eRestartNagTypeVal);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Load Ini Strings
        /// </summary>
        /// <param name="eRestartNagTypeVal"></param>
        private void LoadIniStrings(DrariVoLib.eRestartNagType eRestartNagTypeVal)
        {
            // All labels share one try, so if a lookup throws, every label after it keeps its XAML
            // default and the OCC or ASP note is not applied.
            try
            {
                TxtAppHeading.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_HEADER");
                Temporary_Desc.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_HEADER_DESC");
                txtRestartlater.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                txtRestartlater.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                DriverCleanNowText.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DRIVER_DETAILS_RESTART_NOW");
                txtClickRestart.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_CLICK_RESTART_NOW_TEXT");
                txtRestartLaterText.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_CLICK_RESTART_LATER_TEXT");
                // The generic note is set first and then overwritten for OCC or ASP, so any other
                // nag type keeps the generic text.
                txtNote.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_DU_RESTART_DIALOG_CLICK_NOTE");
                if(eRestartNagTypeVal == DrariVoLib.eRestartNagType.OCC)
                {
                    txtNote.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_OCC_RESTART_NOTE");
                }
                else if(eRestartNagTypeVal == DrariVoLib.eRestartNagType.ASP)
                {
                    txtNote.Text = QueryScanner.qsCurrentProfile.StringLoader.LoadString("IDS_ASP_RESTART_NOTE");
                }
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException("LoadIniStrings", ex.Message);
            }
        }

        /// <summary>
        /// Close_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseICon_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                QueryScanner.qsCurrentProfile.formFramework.ExecuteCheckInvokeRequired(InvokeCloseWindow);
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException("CloseICon_MouseDown", ex.Message);
            }
        }

        /// <summary>
        /// Btn Restart Now Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRestartNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The log line is written before the action call, so the attempt appears in the
                // log even if SystemPerformanceControl throws; the enum member is cast to uint
                // because that is the type the call takes.
                QueryScanner.qsCurrentProfile.LogManagerDebug.Write("Driver Restart Dialog - Rebooting System");
                //Initiate restart
                QueryScanner.qsCurrentProfile.SystemPerformanceUtility.SystemPerformanceControl((uint)DrariVoLib.eUtilitiesAction.SUA_CLEAN_COMPILED_REGISTRY);
                
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException("BtnRestartNow_Click", ex.Message);
            }
        }

        /// <summary>
        /// BtnRestartLater_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRestartlater_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Restart later behaves exactly like the close icon: the dialog closes and nothing
                // is passed to the system performance utility.
                QueryScanner.qsCurrentProfile.formFramework.ExecuteCheckInvokeRequired(InvokeCloseWindow);
            }
            catch (Exception ex)
            {
                QueryScanner.qsCurrentProfile.LogManagerDebug.WriteException("BtnRestartlater_Click", ex.Message);
            }
        }


        /// <summary>
        /// Handle window close cross.
        /// </summary>
        private void InvokeCloseWindow()
        {
            // After the window closes, the profile's cMDialog is hidden by passing it to its own
            // Hide method; both the restart later button and the close icon end here.
            this.Close();
            QueryScanner.qsCurrentProfile.cMDialog.Hide(QueryScanner.qsCurrentProfile.cMDialog);
        }
        #endregion
    }
}
