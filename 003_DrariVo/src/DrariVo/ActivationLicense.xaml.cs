/*
 * Runs the activation flow of the license window. btnRegistationNow_Click checks the e-mail and
 * serial key on the UI thread, then either activates online right away or disables the buttons and
 * starts a BackgroundWorker. The online path is taken when the key fails local validation and
 * isPCWizard is set. backgroundWorker_DoWork asks LicenseHandler for the key data, branches on its
 * return code and key action, writes registry values and sends message boxes and Close calls back
 * through NagBll.ThreadSafeInvoke. backgroundWorker_RunWorkerCompleted re-enables the controls,
 * clears the serial box and refreshes the main window and status. The remaining handlers drag the
 * window, block Alt+F4 and Tab, close the window and paste the key from the clipboard.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace DrariVo
{
    public partial class ActivationLicense : Window
    {
        //For Activating the product
        private void btnRegistationNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both inputs are trimmed, so text made only of spaces counts as empty in the
                // checks below.
                string strEmail = Convert.ToString(txtEmailAddress.Text).Trim();
                string strSerailKey = Convert.ToString(txtSerial.Text).Trim();
                // Checks run in order: empty e-mail, then malformed e-mail, then empty serial;
                // each shows one message and returns before any activation work starts.
                if (string.IsNullOrEmpty(strEmail))
                {
                    MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(1902352182 ^ -833897428 ^ -1087648804)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                    return;
                }
                if (!EmailValidation(strEmail))
                {
                    MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(-2128544891 ^ -2128405641)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                    return;
                }
                // The activate action is logged after the e-mail checks but before the serial
                // check, so a click with an empty serial still produces this log entry.
                NagBll.Instance.Log(NagBll.Nags.NagRegistration.ToString(), NagBll.AppActions.BTN_ActivateNow.ToString(), true, true, "", "", "", "", "");
                // A new worker is created and wired on every click but started only at the end;
                // the early returns leave it unstarted.
                BackgroundWorker backgroundWorker = new BackgroundWorker();// Initialize the BackgroundWorker.
                backgroundWorker.DoWork += backgroundWorker_DoWork;
                backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
                if (string.IsNullOrEmpty(txtSerial.Text.Trim()))
                {
                    MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(unchecked(-815676369 - 1069636734) ^ -1885108583)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                    return;
                }
                // The online path needs both conditions: the key fails ValidateLicenseKey with its
                // third argument false, and the static isPCWizard flag is true; otherwise the
                // background registration runs.
                if (!NagBll.Instance.LicenseHandler.ValidateLicenseKey(String.Empty, txtSerial.Text.Trim(), false) && isPCWizard)
                {
                    string Msg = String.Empty;
                    Boolean isSerialRegistered = false;
                    if (!String.IsNullOrEmpty(strSerailKey) && EmailValidation(strEmail))
                    {
                        // ActivateOnline returns whether the key was registered and fills Msg with
                        // its text through the out parameter.
                        isSerialRegistered = OnlineKeyManager.ActivateOnline(strEmail, strSerailKey, out Msg);
                    }
                    else
                    {
                        MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(-581889995 ^ -581766883)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                    }
                    // A message box appears only when Msg is non-empty: success shows a resource
                    // string instead of Msg, failure shows Msg itself, and RegEngine.SetOnline
                    // records the outcome.
                    if (!String.IsNullOrEmpty(Msg))
                    {
                        if (isSerialRegistered)
                        {
                            RegEngine.SetOnline = true;
                            MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(376761963 ^ 376901421)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                        }
                        else
                        {
                            RegEngine.SetOnline = false;
                            MessageBoxES.Show(this, Msg, AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                        }
                    }
                    // On success the main window gets ShowMessBtn(1) and this window closes; the
                    // return runs either way, so the background registration never follows an
                    // online attempt.
                    if (isSerialRegistered)
                    {
                        AppInfo.MainWin.ShowMessBtn(1);
                        this.Close();
                    }
                    return;
                }
                // Disables the controls that could start a second activation or close the window
                // while the worker runs; backgroundWorker_RunWorkerCompleted enables them again.
                btnRegistationNow.IsEnabled = false;
                Reg_PasteCopiedLink.IsEnabled = false;
                btnBuyNowlink.IsEnabled = false;
                btnClose.IsEnabled = false;
                // The serial travels as a one-element array; backgroundWorker_DoWork casts
                // e.Argument back and reads element 0.
                backgroundWorker.RunWorkerAsync(new string[] { txtSerial.Text.Trim() });
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(unchecked(-76904745 - -358314260) ^ 281417365), ex.Message);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, so every UI call goes through NagBll.ThreadSafeInvoke;
        /// exceptions are caught here, so the completed handler sees no error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string[] param = (string[])e.Argument;
                string serialKey = param[0];
                IntPtr pBulk = IntPtr.Zero;

                // pBulk starts as IntPtr.Zero and is passed by ref to LicenseBuffer, which may
                // assign it; the using block disposes the buffer on every branch, including the
                // early returns.
                using (NagBll.LicenseBuffer licenseBuffer = new NagBll.LicenseBuffer(ref pBulk))
                {
                    // Guards against an empty key reaching GetLicenseKey; returning here still
                    // lets backgroundWorker_RunWorkerCompleted re-enable the controls.
                    if (String.IsNullOrEmpty(serialKey))
                    {
                        NagBll.ThreadSafeInvoke(new Action(delegate()
                        {
                            MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(-1269234395 ^ -1269112503)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                        }));
                        return;
                    }
                    // The key is requested only while the service runs; otherwise a message is
                    // shown and the work ends.
                    if (!ServiceManager.IsServiceRunning())
                    {
                        NagBll.ThreadSafeInvoke(new Action(delegate()
                        {
                            MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(~-1963404881 ^ 1963248368)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                        }));
                        return;
                    }
                    try
                    {
                        Data.eKeyActionToTake Keyeee = Data.eKeyActionToTake.KEY_RESERVED;
                        int iUpdatePeriod = 0;
                        int iTrialPeriod = 0;
                        // Return value 1 and 0 are handled below; any other value ends the work
                        // after the log line with no message shown.
                        int retValue = NagBll.Instance.LicenseHandler.GetLicenseKey(serialKey, pBulk, 33,
                         Data.eVerificationTime.Register, out Keyeee, out iUpdatePeriod, out iTrialPeriod);
                        loggerAct.WriteLog(LangManager.uMsg(-1075924626 ^ -1076007372) + Convert.ToString(Keyeee));
                        if (retValue == 1)
                        {
                            // With return value 1, IsLicenseAllowedToRun decides from the key
                            // action whether to validate the key or report why it was refused.
                            if (NagBll.Instance.LicenseHandler.IsLicenseAllowedToRun(Keyeee))
                            {
                                // Full validation with both flags true; on success the serial is
                                // stored under AppInfo.SerialValueName before the UI shows the
                                // result.
                                if (NagBll.Instance.LicenseHandler.ValidateLicenseKey(String.Empty, serialKey, true, true))
                                {
                                    RegEngine.updateProd(AppInfo.SerialValueName, serialKey, RegistryValueKind.String);
                                    NagBll.ThreadSafeInvoke(new Action(delegate()
                                    {
                                        // The resource string is formatted with
                                        // RegEngine.SetProdTXT as its argument; after the box the
                                        // window closes, then the after-register nag is logged, a
                                        // key is stored and the main window refreshed.
                                        MessageBoxES.Show(this, String.Format(LanguageReader.LoadString(LangManager.uMsg(880383394 ^ 880439638)), RegEngine.SetProdTXT), AppInfo.ProductTitle,
                                         MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                                        Close();
                                        NagBll.Instance.Log(NagBll.Nags.NagAfterRegister.ToString(), NagBll.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                                        NagBll.Instance.putKeyVal(LangManager.uMsg(unchecked(-76904745 - -358314260) ^ 281485717), true, true);
                                        NagBll.Instance.RefreshMainWindow();
                                        NagBll.Instance.ShowOptimizerTUN();
                                    }));
                                }
                                else
                                {
                                    // If full validation fails but the license is not expired, a
                                    // DWORD of 1 is written, the main window refreshed and the
                                    // window closed without a message.
                                    if (!NagBll.Instance.LicenseHandler.Expired())
                                    {
                                        RegEngine.WriteRegistry(LangManager.uMsg(608453493 ^ -296661541 ^ -904474154), 1, RegistryValueKind.DWord);
                                        NagBll.Instance.RefreshMainWindow();
                                        NagBll.ThreadSafeInvoke(new Action(delegate()
                                        {
                                            Close();
                                        }));
                                    }
                                    else
                                    {
                                        NagBll.ThreadSafeInvoke(new Action(delegate()
                                        {
                                            MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(-1051235386 ^ -1051422988)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                                        }));
                                    }
                                }
                            }
                            else
                            {
                                // The key action is converted to ACTIVATION_MESSAGES by its
                                // numeric value; Enum.Parse accepts a numeric string even when no
                                // member has that value, and then yields an unnamed value.
                                Data.ACTIVATION_MESSAGES activationMessage = (Data.ACTIVATION_MESSAGES)Enum.Parse(typeof(Data.ACTIVATION_MESSAGES), ((int)Keyeee).ToString());
                                String Msg = NagBll.Instance.LicenseHandler.ActivationErrorMessage(activationMessage);
                                // The special expired message needs all three: action
                                // KEY_BAD_EXPIRE_IT, an existing key and an expired license; any
                                // other case shows the handler's message for the action.
                                if ((Keyeee == Data.eKeyActionToTake.KEY_BAD_EXPIRE_IT) && NagBll.Instance.LicenseHandler.KeyExist() && NagBll.Instance.LicenseHandler.Expired())
                                {
                                    NagBll.ThreadSafeInvoke(new Action(delegate()
                                    {
                                        MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(-1373106295 ^ -1372899463)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                                    }));
                                }
                                else
                                {
                                    NagBll.ThreadSafeInvoke(new Action(delegate()
                                    {
                                        MessageBoxES.Show(this, Msg, AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                                    }));
                                }
                            }
                        }
                        else
                        {
                            // With return value 0 nothing is shown on success: the serial and a
                            // DWORD of 1 are written and the main window refreshed.
                            if (retValue == 0)
                            {
                                if (NagBll.Instance.LicenseHandler.ValidateLicenseKey(String.Empty, serialKey, true, false))
                                {
                                    RegEngine.updateProd(AppInfo.SerialValueName, serialKey, RegistryValueKind.String);
                                    RegEngine.WriteRegistry(LangManager.uMsg(919184007 ^ -140047460 ^ -1049790877), 1, RegistryValueKind.DWord);
                                    NagBll.Instance.RefreshMainWindow();
                                }
                                else
                                {
                                    // When validation fails here, a new TrialManager decides: a
                                    // running trial writes a DWORD of 1 and refreshes, an expired
                                    // one shows a message.
                                    TrialManager trialManager = new TrialManager();
                                    if (!trialManager.Expired())
                                    {
                                        RegEngine.WriteRegistry(LangManager.uMsg(-1618007840 ^ -1149081445 ^ 604937987), 1, RegistryValueKind.DWord);
                                        NagBll.Instance.RefreshMainWindow();
                                    }
                                    else
                                    {
                                        NagBll.ThreadSafeInvoke(new Action(delegate()
                                        {
                                            MessageBoxES.Show(this, LanguageReader.LoadString(LangManager.uMsg(1989783208 ^ 1989823386)), AppInfo.ProductTitle, MessageBoxButton.OK, MessageBoxES.MessageBoxImage.Asterisk, false);
                                        }));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // This inner catch logs errors from the licensing and registry calls; the
                        // outer one also covers creating and disposing the buffer.
                        loggerAct.WriteLogs(LangManager.uMsg(-1900102786 ^ -1153706344 ^ 898019954), ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(1660997191 ^ 1661145555), ex.Message);
            }
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is pressed, hence the button check before
                // calling it.
                if (e != null)
                    if (e.ChangedButton == MouseButton.Left)
                        this.DragMove();
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(1372389571 ^ 1372573855), ex.Message);
            }
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // && binds tighter than ||, so this handles either Alt+F4, which arrives as
                // Key.System with SystemKey F4, or Tab on its own; both are swallowed.
                if (e.Key == Key.System && e.SystemKey == Key.F4 || e.Key == Key.Tab)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                loggerAct.WriteLog(LangManager.uMsg(-746689843 ^ -746764279) + ex.Message);
            }
        }
        // To close a particular Window
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Logs under NagAfterRegister, whereas BtnCloseReg_Click in the other file logs
                // under NagRegistration.
                NagBll.Instance.Log(NagBll.Nags.NagAfterRegister.ToString(), NagBll.AppActions.BTN_OkGotIt.ToString(), true, true, "", "", "", "", "");
                this.Close();
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-1690912978 ^ -1691003140), ex.Message);
            }
        }
        //To Close On Mouse Clicked
        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                NagBll.Instance.Log(NagBll.Nags.NagAfterRegister.ToString(), NagBll.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                this.Close();
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(1315733187 << 2 ^ 967973160), ex.Message);
            }
        }
        //Getting Serila Key From The ClipBOard
        private void Reg_PasteCopiedLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clipboard.GetText returns an empty string when there is no text; if the
                // clipboard cannot be opened the call throws and the catch logs it.
                txtSerial.Text = Clipboard.GetText().Trim();
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-1010377067 << 4 ^ 1013844944), ex.Message);
            }
        }

        /// <summary>
        /// Runs on the thread that started the worker, so controls are changed directly; it clears
        /// the serial box in every outcome, success or failure.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                btnClose.IsEnabled = true;
                Reg_PasteCopiedLink.IsEnabled = true;
                btnBuyNowlink.IsEnabled = true;
                txtSerial.Text = string.Empty;
                btnRegistationNow.IsEnabled = true;
                NagBll.Instance.RefreshMainWindow();
                MainScreen.RefreshStatus(1);
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-799053754 ^ -799230300), ex.Message);
            }
        }
    }
}
