/*
 * Drives a registration window. The constructor resizes a few fonts and swaps one image for the
 * current UI language, and every label is filled from string resources once the window loads. The
 * user types or pastes a serial. btnActivateNow_Click then takes one of two routes: a synchronous
 * ActivateEasyKey call, or a BackgroundWorker whose DoWork checks the serial through VqdP.wqdo and
 * whose RunWorkerCompleted re-enables the controls disabled before the start. A fixed placeholder
 * pattern in the serial box is cleared, restored and kept from enabling the activate button by the
 * focus and text handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Diagnostics;
using pee;


namespace z6ff
{
    /// <summary>
    /// Interaction logic for win_Registration.xaml
    /// </summary>
    public partial class X6fy : Window
    {
        /// <summary>
        /// Exceptions in every handler except BtnClose are caught and sent here through wV9 or cV6,
        /// so a failing step ends its handler quietly instead of reaching the caller.
        /// </summary>
        public JdY.RdI Logger = new JdY.RdI();
        /// <summary>
        /// Static, so it is shared by all instances of the window and each construction overwrites
        /// the value left by the previous one. btnActivateNow_Click reads it to choose between the
        /// easy-key route and the background check.
        /// </summary>
        static Boolean SerialCorrect = false;
        public X6fy(Boolean fWantRegSerialFromUser)
        {
            try
            {
                InitializeComponent();
                // Removing before adding keeps at most one WinRegLoaded subscription, so the
                // labels are filled once per Loaded event.
                this.Loaded -= new RoutedEventHandler(WinRegLoaded);
                this.Loaded += new RoutedEventHandler(WinRegLoaded);
                // Both language tweaks run here in the constructor, before Loaded fires.
                // ControlTextFilling changes only text and content, so it does not undo these font
                // and image changes.
                ContectSizeChangeToCommunicateWithRegister();
                OtherLangChanges_Register();

                // Copies the argument into the static flag; true and false map straight across.
                if (fWantRegSerialFromUser)
                {
                    SerialCorrect = true;
                }
                else
                {
                    SerialCorrect = false;
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registration()", ex.Message);
            }
        }

        void ContectSizeChangeToCommunicateWithRegister()
        {
            try
            {
                // rqZp() is called again for each later test, so a null result here skips every
                // language tweak. Codes are compared in lower case, so "DE" and "de" act alike.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // Only two codes change anything: "de" shrinks txtAPCDesc to 12 and "ptbr"
                        // shrinks SatisfactionGurantee to 13. Every other listed code, and any
                        // unlisted one, leaves the sizes set in markup.
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ja":
                                break;
                            case "fr":
                                break;
                            case "de":
                                txtAPCDesc.FontSize = 12;
                                break;
                            case "ru":
                                break;
                            case "nl":
                                break;
                            case "fi":
                                break;
                            case "es":
                                break;
                            case "ptbr":
                                SatisfactionGurantee.FontSize = 13;
                                break;
                            case "it":
                                break;
                            case "sv":
                                break;
                            case "da":
                                break;
                            case "no":
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registration |AllLanguageBasedUIChange()", ex.Message);
            }
        }

        void OtherLangChanges_Register()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // Each listed code loads its own image by appending the code to a shared
                        // file name, e.g. "fi" gives sixty_days_fi.png. "en" and unlisted codes
                        // keep the image set in markup.
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ja":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ja.png", UriKind.Relative));
                                break;
                            case "fr":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fr.png", UriKind.Relative));
                                break;
                            case "de":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_de.png", UriKind.Relative));
                                break;
                            case "ru":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ru.png", UriKind.Relative));
                                break;
                            case "nl":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_nl.png", UriKind.Relative));
                                break;
                            case "fi":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_fi.png", UriKind.Relative));
                                break;
                            case "es":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_es.png", UriKind.Relative));
                                break;
                            case "ptbr":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_ptbr.png", UriKind.Relative));
                                break;
                            case "it":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_it.png", UriKind.Relative));
                                break;
                            case "sv":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_sv.png", UriKind.Relative));
                                break;
                            case "da":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_da.png", UriKind.Relative));
                                break;
                            case "no":
                                imgMoneyBack.Source = new BitmapImage(new Uri(@"..\Images\sixty_days_no.png", UriKind.Relative));
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.cV6("Exception | OtherLangChanges_Register | " + ex.Message);
            }
        }

        #region Language Handling From msg.xml


        public void ControlTextFilling()
        {
            // One try covers all sixteen assignments, so if a lookup throws, the controls after it
            // keep their markup text.
            try
            {
                SixtyDaysMoneyBack.Text = vqdk.IqdW.LoadString("IDS_Register_SixtyDaysMonoeyBack");
                SatisfactionGurantee.Text = vqdk.IqdW.LoadString("IDS_Register_SatisfactionGurantee");
                btnRegisterNow.Content = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");
                btnActivateNow.Content = vqdk.IqdW.LoadString("IDS_Register_ActivateNow");
                txtCopyActivationKey.Text = vqdk.IqdW.LoadString("IDS_Register_Paste");
                txtAlreadyLicKey.Text = vqdk.IqdW.LoadString("IDS_Register_AlreadyKey");
                txtOCC.Text = vqdk.IqdW.LoadString("IDS_STR_OCC_HEADING");
                txtOCCDesc.Text = vqdk.IqdW.LoadString("IDS_REGISTER_OCC_DESC");
                txtJunkDesc.Text = vqdk.IqdW.LoadString("IDS_DU_REGISTER_JUNK_DESC");
                txtJunk.Text = vqdk.IqdW.LoadString("IDS_STR_JC_HEADING");
                txtMPDesc.Text = vqdk.IqdW.LoadString("IDS_NAG_STARTUP_FEATURES1");
                txtMP.Text = vqdk.IqdW.LoadString("IDS_DU_REGISTER_MP_TITLE");
                txtDUTitle.Text = vqdk.IqdW.LoadString("IDS_DU_CONTROL_NAME");
                txtDUdesc.Text = vqdk.IqdW.LoadString("IDS_OUTDATED_DRIVER_All");
                txtAPCDesc.Text = vqdk.IqdW.LoadString("IDS_Register_Desc");
                txtAPCTitle.Text = vqdk.IqdW.LoadString("IDS_Register_ThankYou");
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registration|fSetText()", ex.Message);
            }

        }

        public bool CheckEmail(string inputEmail)
        {
            string strRegex = @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*"
            + @"@"
            + @"((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$";
            // Regex.IsMatch throws ArgumentNullException on a null input. Callers here pass
            // string.Empty rather than null.
            return Regex.IsMatch(inputEmail, strRegex);
        }

        /// <summary>
        /// Stores a key the licence server accepted where the licence state (VqdP.wqdo) reads it:
        /// the key, registered as given and not expired, saved by the main window (E6Xq).
        /// </summary>
        bool WriteKeyInRegistries(string email, string key, bool registered, bool online)
        {
            // Sets the key first, then the registered flag, then passes false to XSUB, and only
            // then calls E6Xq, so E6Xq sees all three values already in place.
            cqVA.pqVB.GSUt.Key = key;
            cqVA.pqVB.GSUt.oSUk(registered);
            cqVA.pqVB.GSUt.XSUB(false);
            i6kl.MainWindow.h6CL.E6Xq();
            // The result is true on every path that returns.
            return true;
        }

        void oBgActivationChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // These four are the controls disabled in btnActivateNow_Click just before
                // RunWorkerAsync. btnActivateNow is not among them and stays as the text handler
                // left it.
                btnRegisterNow.IsEnabled = true;
                txtCopyActivationKey.IsEnabled = true;
                imgMoneyBack.IsEnabled = true;
                CloseICon.IsEnabled = true;
                // BackgroundWorker raises RunWorkerCompleted after DoWork returns, including after
                // its early returns and caught exceptions, so these calls run after every check.
                i6kl.MainWindow.h6CL.i6km();
                AProcLaunchAsTI.CProcLauncher.ModifyRegForLessPrecedense(0);
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registration|oBgActivationChecker_RunWorkerCompleted()", ex.Message);
            }
        }
        #endregion


        void oBgActivationChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is the single-element array built in btnActivateNow_Click, already
                // trimmed, so args[0] is the serial.
                string[] args = (string[])e.Argument;
                string sSerial = args[0];
                // Starts as IntPtr.Zero and is passed by ref to aqlj before mqVK receives it, so
                // mqVK gets whatever the constructor left in the variable.
                IntPtr ptr_DataOut = IntPtr.Zero;
                // The using block turns the wait cursor off on every return path, including the
                // early returns below.
                using (i6kl.MainWindow.aqlj native = new i6kl.MainWindow.aqlj(ref ptr_DataOut))
                {
                    // Each message from this worker thread is sent as a lambda to W6XH, the same
                    // way as the other window updates made from DoWork.
                    if (string.IsNullOrEmpty(sSerial))
                    {
                        i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("STR_MSG_ENTER_SERIAL_KEY"), false));
                        return;
                    }
                    if (!i6kl.MainWindow.h6CL.CheckForInternetConnection())
                    {
                        i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("STR_MSG_INTERNET_REQUIRED_FOR_ACTIVATION"), false));
                        return;
                    }
                    try
                    {
                        pex.eKeyActionToTake ekeyAction = pex.eKeyActionToTake.KEY_RESERVED;
                        int iDaysLeft = 0, iAllowedNumApp = 0;
                        // iKeyResult selects the branch below. A result of 1 or 0 is handled, and
                        // any other value ends the method with no message. ekeyAction, iDaysLeft
                        // and iAllowedNumApp are filled through out parameters; only ekeyAction is
                        // used afterwards.
                        int iKeyResult = new VqdP.wqdo().mqVK(sSerial, ptr_DataOut, 33, pex.eVerificationTime.Register, out ekeyAction, out iDaysLeft, out iAllowedNumApp);
                        Logger.cV6("Key Status : " + Convert.ToString(ekeyAction));
                        if (iKeyResult == 1)
                        {
                            // bqVL decides from the returned action alone whether the key is
                            // accepted.
                            if (new VqdP.wqdo().bqVL(ekeyAction))
                            {
                                if (WriteKeyInRegistries(string.Empty, sSerial, true, true))
                                {
                                    // The serial is written a second time, as a String value named
                                    // "Key" through wkC.gk2, after WriteKeyInRegistries has stored
                                    // it.
                                    wkC.gk2.Fkv("Key", sSerial, Microsoft.Win32.RegistryValueKind.String);
                                    i6kl.MainWindow.W6XH(() =>
                                    {
                                        // The resource text is used as a format string with
                                        // cqVA.pqVB.iqDm as argument {0}. The window is closed
                                        // before the follow-up calls, which go through h6CL and
                                        // not this window.
                                        i6kl.MainWindow.h6CL.M6GB(this, string.Format(vqdk.IqdW.LoadString("STR_MSG_REGISTERATION_SUCCESS"), cqVA.pqVB.iqDm), false);
                                        this.Close();
                                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagAfterRegister.ToString(), i6kl.MainWindow.AppActions.Show.ToString(), true, true, string.Empty, string.Empty,
                                        string.Empty, string.Empty, string.Empty);
                                        i6kl.MainWindow.h6CL.T6AR("TbSystemStatus", false, true);
                                        i6kl.MainWindow.h6CL.i6km();
                                        i6kl.MainWindow.h6CL.r6kY();
                                    });
                                }
                                else if (!new VqdP.wqdo().Expired())
                                {
                                    s6WG.E6Ww.P6WT("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    i6kl.MainWindow.h6CL.i6km();
                                    i6kl.MainWindow.W6XH(() => this.Close());
                                }
                                else
                                {
                                    i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("Maximum_AllowKey_Error"), false));
                                }
                            }
                            else
                            {
                                ACTIVATION_MESSAGES act_message_enm;
                                // Enum.Parse accepts a numeric string, so the action is matched to
                                // ACTIVATION_MESSAGES by number, not by name. Example: an action
                                // whose value is 5 becomes "5" and then (ACTIVATION_MESSAGES)5,
                                // even if no member is defined for 5.
                                act_message_enm = (ACTIVATION_MESSAGES)Enum.Parse(typeof(ACTIVATION_MESSAGES), ((int)ekeyAction).ToString());
                                string sErrorMessageToDisplay = new VqdP.wqdo().GetActivationMessageFromResultCode(act_message_enm);
                                // KEY_BAD_EXPIRE_IT is the one action with its own text: a key in
                                // the new subscription format that Expired() reports as expired
                                // shows Subs_Exp_Error, and every other case shows the message
                                // mapped above.
                                if (ekeyAction == pex.eKeyActionToTake.KEY_BAD_EXPIRE_IT)
                                {
                                    if (new VqdP.wqdo().isNewSubsKeyValidFormat() && new VqdP.wqdo().Expired())
                                    {
                                        i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("Subs_Exp_Error"), false));
                                    }
                                    else
                                    {
                                        i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, sErrorMessageToDisplay, false));
                                    }
                                }
                                else
                                {
                                    i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, sErrorMessageToDisplay, false));
                                }
                            }
                        }
                        else if (iKeyResult == 0)
                        {

                            // On a result of 0, the key is stored and "apprestarted" is set to 1
                            // as a DWord. No message is shown and the window is not closed here.
                            if (WriteKeyInRegistries(string.Empty, sSerial, true, false))
                            {
                                wkC.gk2.Fkv("Key", sSerial, Microsoft.Win32.RegistryValueKind.String);
                                s6WG.E6Ww.P6WT("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                i6kl.MainWindow.h6CL.i6km();
                            }
                            else
                            {
                                VqdP.wqdo cSerKeyObj = new VqdP.wqdo();
                                if (!cSerKeyObj.Expired())
                                {
                                    s6WG.E6Ww.P6WT("apprestarted", 1, Microsoft.Win32.RegistryValueKind.DWord);
                                    i6kl.MainWindow.h6CL.i6km();

                                }
                                else
                                {
                                    i6kl.MainWindow.W6XH(() => i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("Maximum_AllowKey_Error"), false));
                                }
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        // The inner catch logs key-check failures. The outer catch covers argument
                        // unpacking and construction of the wait cursor.
                        Logger.wV9("win_Registration|oBgActivationChecker_DoWork(object sender, EventArgs e)", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registration|oBgActivationChecker_DoWork(object sender, EventArgs e)", ex.Message);
            }

        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException unless the left button is down, so
                // only left presses start it. Any other failure lands in the catch.
                if (e != null)
                {
                    if (e.ChangedButton == MouseButton.Left)
                        this.DragMove();
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("TextBlock_MouseDown()", ex.Message);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // && binds tighter than ||, so this reads (System key and F4) or Tab. Alt+F4
                // reaches WPF as Key.System with SystemKey F4. Marking both handled stops the
                // window closing by keyboard and stops Tab moving focus.
                if (e.Key == Key.System && e.SystemKey == Key.F4 || e.Key == Key.Tab)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
        }

        private void WinRegLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ControlTextFilling();
            }
            catch (Exception ex)
            {
                Logger.wV9("win_registrion|win_Registration_Loaded()", ex.Message);
            }
        }

        #region super_msg For All Control
        /// <summary>
        /// Unlike the other handlers this one has no try, so an exception from b6Bl propagates and
        /// the window is not closed.
        /// </summary>
        private void BtnClose(object sender, RoutedEventArgs e)
        {
            i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagRegistration.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty);
            this.Close();

        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Starts whatever target o6w9 returns for y6kj.j6kC.m6kJ. A failure to start is
                // only logged.
                Process.Start(i6kl.MainWindow.h6CL.o6w9(y6kj.j6kC.m6kJ, null, false, false));
            }
            catch (Exception ex)
            {
                Logger.wV9("Image_MouseDown() - win_Registation", ex.Message);
            }

        }

        private void btnActivateNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string sEmailId = string.Empty;
                // sSerial and the emptiness test both trim the box text, so a serial of only
                // spaces counts as empty. The placeholder pattern is not empty, but
                // txtSerial_TextChanged keeps the button disabled while it shows.
                String sSerial = Convert.ToString(txtSerial.Text).Trim();
                if (string.IsNullOrEmpty(txtSerial.Text.Trim()))
                {
                    i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("KEY_Valid_REG"), false);
                }
                else
                {
                    i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagRegistration.ToString(),
                        i6kl.MainWindow.AppActions.BTN_ActivateNow.ToString(), true, true, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

                    // The worker and its handlers are set up before the branch, but it is only
                    // started in the else branch.
                    BackgroundWorker oBgActivationChecker = new BackgroundWorker();
                    oBgActivationChecker.DoWork += new DoWorkEventHandler(oBgActivationChecker_DoWork);
                    oBgActivationChecker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(oBgActivationChecker_RunWorkerCompleted);

                    // The synchronous easy-key route runs only when CheckIfSubsValid rejects the
                    // serial and SerialCorrect is true. Every other combination goes to the
                    // background check.
                    if (!new VqdP.wqdo().CheckIfSubsValid(string.Empty, txtSerial.Text.Trim(), false) && SerialCorrect)
                    {
                        string KResultMessage = string.Empty;
                        Boolean bIsActivated = false;
                        // sEmailId is the empty string assigned above and must pass CheckEmail for
                        // ActivateEasyKey to run.
                        if (!string.IsNullOrEmpty(sSerial) && (CheckEmail(sEmailId)))
                            bIsActivated = easyversion_.Config.ActivateEasyKey(sEmailId, sSerial, out KResultMessage);
                        else
                            i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("KEY_Valid_REG"), false);

                        // A message is shown only when ActivateEasyKey filled KResultMessage.
                        // Success shows a fixed resource text and sets KIsNagClosed to true;
                        // failure shows the returned text and sets it to false.
                        if (!string.IsNullOrEmpty(KResultMessage))
                        {
                            if (bIsActivated)
                            {
                                WindowsRegistry.RegistryHandler.KIsNagClosed = true;
                                i6kl.MainWindow.h6CL.M6GB(this, vqdk.IqdW.LoadString("IDS_DO_FREE_CLEANUP_NOW_OK"), false);
                            }
                            else
                            {

                                WindowsRegistry.RegistryHandler.KIsNagClosed = false;
                                i6kl.MainWindow.h6CL.M6GB(this, KResultMessage, false);
                            }
                        }
                        if (bIsActivated)
                        {
                            // On success HandleAppCrash runs before this window closes, whether or
                            // not a message was shown.
                            DrariVo.App.HandleAppCrash();
                            this.Close();
                        }
                    }
                    else
                    {
                        btnRegisterNow.IsEnabled = false;
                        txtCopyActivationKey.IsEnabled = false;
                        imgMoneyBack.IsEnabled = false;
                        CloseICon.IsEnabled = false;
                        // The array passed here is what DoWork reads as e.Argument; its one
                        // element becomes args[0].
                        oBgActivationChecker.RunWorkerAsync(new string[] { txtSerial.Text.Trim() });
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|btnActivateNow_Click()", ex.Message);
            }
        }

        private void BtnNagOkGotIt_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagAfterRegister.ToString(), i6kl.MainWindow.AppActions.BTN_OkGotIt.ToString(), true, true, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty);

                this.Close();
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|BtnNagOkGotIt_Click()", ex.Message);
            }
        }

        private void btnRegNagClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagAfterRegister.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty);
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|btnRegNagClose_MouseDown()", ex.Message);
            }
        }

        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sets both shared MainWindow fields before calling R6sm, which receives them as
                // its first two arguments.
                i6kl.MainWindow.H62x = i6kl.MainWindow.Nags.NagRegistration.ToString();
                i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagRegistration.ToString(), i6kl.MainWindow.AppActions.BTN_BuyNow.ToString(), true, true, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty);
                i6kl.MainWindow.E62n = "BuyNowFromRegisterNag";
                i6kl.MainWindow.h6CL.R6sm(i6kl.MainWindow.E62n, i6kl.MainWindow.H62x, false);


            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|btnBuyNow_Click()", ex.Message);
            }
        }

        private void btnBuyNow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only E62n is set here, so R6sm receives whatever H62x last held, for example the
                // value btnBuyNow_Click stored.
                i6kl.MainWindow.E62n = "BuyNowFromRegisterNag";
                i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagRegistration.ToString(), i6kl.MainWindow.AppActions.BTN_BuyNow.ToString(), true, true, string.Empty, string.Empty,
               string.Empty, string.Empty, string.Empty);
                i6kl.MainWindow.h6CL.R6sm(i6kl.MainWindow.E62n, i6kl.MainWindow.H62x, false);
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|btnBuyNow_Click_1()", ex.Message);
            }
        }

        private void txtCopyActivationKey_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clipboard.GetText returns an empty string when the clipboard holds no text.
                // Setting Text raises txtSerial_TextChanged, which enables or disables the
                // activate button.
                txtSerial.Text = System.Windows.Clipboard.GetText().Trim();
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|TxtCopyActivationKey_MouseLeftButtonDown()", ex.Message);
            }
        }

        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Closes without the b6Bl report that BtnClose makes.
                i6kl.MainWindow.W6XH(() => this.Close());
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|btnBuyNow_Click_1()", ex.Message);
            }
        }
        #endregion

        private void txtSerial_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(() =>
                {
                    // Only the exact placeholder pattern is cleared on focus. Any other text, even
                    // a partly edited pattern, is kept.
                    if (txtSerial.Text == "XXXXX-XXXXX-XXXXX-XXXXX")
                    {
                        txtSerial.Text = "";
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|TxtSerial_GotFocus()", ex.Message);
            }
        }

        private void txtSerial_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                i6kl.MainWindow.W6XH(() =>
                {
                    // Empty or whitespace-only text is replaced with the placeholder. The
                    // TextChanged that follows then disables the activate button.
                    if (string.IsNullOrWhiteSpace(txtSerial.Text))
                    {
                        txtSerial.Text = "XXXXX-XXXXX-XXXXX-XXXXX";
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|TxtSerial_LostFocus()", ex.Message);
            }
        }

        private void txtSerial_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged can fire while InitializeComponent is still connecting named
                // elements, when btnActivateNow may still be null.
                if (btnActivateNow == null) { return; };
                i6kl.MainWindow.W6XH(() =>
                {
                    // The button is enabled only for text that is neither blank nor the exact
                    // placeholder. Example: "ABCDE-12345" enables it, and "   " or the untouched
                    // pattern disables it.
                    if (!string.IsNullOrWhiteSpace(txtSerial.Text) && txtSerial.Text != "XXXXX-XXXXX-XXXXX-XXXXX")
                    {
                        btnActivateNow.IsEnabled = true;
                    }
                    else
                    {
                        btnActivateNow.IsEnabled = false;
                    }
                });
            }
            catch (Exception ex)
            {
                Logger.wV9("win_Registaration|TxtSerial_LostFocus()", ex.Message);
            }
        }
    }
}
