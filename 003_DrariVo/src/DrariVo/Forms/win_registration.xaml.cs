/*
 * Runs a registration window that takes an email address and a serial key, checks both locally,
 * and then activates the key either directly through YVK.LVj (free-cleanup mode, when QPkd rejects
 * the key) or on a BackgroundWorker. The constructor applies language-specific font sizes and
 * images, and the Loaded handler fills in the localized text. btnActivateNow_Click disables the
 * buttons before it starts the worker. DoWork branches on the result of UP1l.nPkg and passes each
 * dialog or close action to rPB5 as a delegate. RunWorkerCompleted then re-enables the buttons.
 * The static isFreeCleanupMode is shared by every instance, and it changes both the license text
 * and the activation path.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using hPGo;
using hPGs;
using IPAP;
using KP2B;
using LPH3;
using NVF;
using p6u;
using QPzH;
using UP29;
using azS;
using gPCY;
using gPkG;
using ieA;
using DPkW;
using static UP29.vP2g;
using static p6u.m6y;

namespace DrariVo.Forms{
    public partial class win_Registration : Window{
        /// <summary>
        /// Static, so each constructor call overwrites it for every open instance; SetText and
        /// btnActivateNow_Click read whatever the most recently constructed window stored.
        /// </summary>
        private static bool isFreeCleanupMode = false;
        private tPGH helper;
        /// <summary>
        /// Public so callers can reach it; gek takes a location label plus a message, and nef takes
        /// a single preformatted line.
        /// </summary>
        public yet Logger;
        /// <summary>
        /// The mode is assigned at the end of the try block, so if InitializeComponent or a
        /// language step throws, the exception is only logged and isFreeCleanupMode keeps its
        /// previous value.
        /// </summary>
        public win_Registration(bool isFreeCleanup){
            helper = new tPGH();
            Logger = new yet();
            try{
                InitializeComponent();
                // Removing before adding keeps exactly one Loaded subscription, so SetText runs
                // once per load.
                Loaded -= win_Registration_Loaded;
                Loaded += win_Registration_Loaded;
                // Must follow InitializeComponent because both language steps write to controls
                // created from the XAML.
                AllLanguageBasedUIChange();
                OtherLangChanges_Register();
                
                if (isFreeCleanup){
                    isFreeCleanupMode = true;
                }
                else{
                    isFreeCleanupMode = false;
                }
            }
            catch (Exception ex){
                Logger.gek("win_Registration()", ex.Message);
            }
        }
        /// <summary>
        /// Adjusts font sizes for a few non-English languages; for example "RU" lowercases to "ru"
        /// and sets 15, 12 and 11 point sizes, while "en", a null language object or any unlisted
        /// code keeps the XAML sizes.
        /// </summary>
        private void AllLanguageBasedUIChange(){
            try{
                // iPAd is called again on each use, and the language code is lowercased before it
                // is compared, so the match ignores case.
                if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en"){
                    var currentCultureName = LPAW.iPAd().VPAI().ToLower();
                    switch (currentCultureName){
                        case "ru":
                            tbThankyouMsg.FontSize = 15.0;
                            btnBuynow.FontSize = 12.0;
                            tbLicenseMsg.FontSize = 11.0;
                            break;
                        case "ja":
                            tbThankyouMsg.FontSize = 15.0;
                            btnBuyNowlink.FontSize = 10.0;
                            break;
                        case "fr":
                            tbNonLicenseMSG.FontSize = 12.0;
                            SixtyDaysMoneyBack.FontSize = 12.0;
                            SatisfactionGurantee.FontSize = 12.0;
                            break;
                        case "de":
                            tbThankyouMsg.FontSize = 15.0;
                            tbLicenseMsg.FontSize = 11.0;
                            break;
                        case "es":
                            tbLicenseMsg.FontSize = 11.0;
                            break;
                    }
                }
            }
            catch (Exception ex){
                Logger.gek("win_Registration |AllLanguageBasedUIChange()", ex.Message);
            }
        }
        /// <summary>
        /// Called from the Loaded handler; the two link controls are cleared before text is added,
        /// so a repeated call replaces their text instead of appending to it.
        /// </summary>
        public void SetText(){
            // One try covers every assignment, so a failure in any LoadString or assignment leaves
            // the remaining controls with their XAML text.
            try{
                tbThankyouMsg.Text = BPGj.LoadString("IDS_Register_ThankYou");
                tbAlreadyHaveKey.Text = BPGj.LoadString("IDS_Register_AlreadyKey");
                // Free-cleanup mode shows a different license description resource than the normal
                // registration mode.
                if (isFreeCleanupMode){
                    tbLicenseMsg.Text = BPGj.LoadString("Registration_lbllicenseDesciption1");
                }
                else{
                    tbLicenseMsg.Text = BPGj.LoadString("IDS_REGISTRATION_LBLLICENSEDESCIPTION");
                }
                tbEmailAddress.Text = BPGj.LoadString("IDS_STR_Register_Email");
                tbLicenseKey.Text = BPGj.LoadString("IDS_STR_REGISTER_LICENSEKEY");
                Reg_PasteCopiedLink.Inlines.Clear();
                Reg_PasteCopiedLink.Inlines.Add(BPGj.LoadString("IDS_PASTE_FROM_CLIPBOARD"));
                btnRegistationNow.Content = BPGj.LoadString("STR_MSG_REGISTER_NOW");
                tbNeedLickey.Text = BPGj.LoadString("IDS_STR_NONREGISTRATION_Caption");
                tbNonLicenseMSG.Text = BPGj.LoadString("IDS_STR_NONREGISTRATION_MSG");
                btnBuynow.Content = BPGj.LoadString("IDS_Register_BuyNow");
                btnBuyNowlink.Inlines.Clear();
                btnBuyNowlink.Inlines.Add(BPGj.LoadString("IDS_STR_MSG_BTN_CLICKHERE_PURCHASENOW"));
                SixtyDaysMoneyBack.Text = BPGj.LoadString("IDS_STR_REGISTRATION_FOOTER_CAPTION");
                SatisfactionGurantee.Text = BPGj.LoadString("IDS_STR_REGISTRATION_FOOTER_MSG");
            }
            catch (Exception ex){
                Logger.gek("win_Registration|fSetText()", ex.Message);
            }
        }
        public bool IsValidEmail(string email){
            const string pattern =
                @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*" + @"@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$";
            // Regex.IsMatch throws ArgumentNullException on null; both callers pass a trimmed
            // TextBox string.
            return Regex.IsMatch(email, pattern);
        }
        /// <summary>
        /// These parameterless helpers exist so DoWork can hand them to rPB5 as delegates instead
        /// of calling EPHJ directly from the worker thread.
        /// </summary>
        private void ShowEnterSerialKeyMessage(){
            EPHJ.aPHa(this, BPGj.LoadString("STR_MSG_ENTER_SERIAL_KEY"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
        }
        private void ShowInternetRequiredMessage(){
            EPHJ.aPHa(this, BPGj.LoadString("STR_MSG_INTERNET_REQUIRED_FOR_ACTIVATION"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// LPC3.dPCc fills the {0} placeholder of the success string. The window is closed after
        /// the user dismisses the message and before the tPJb calls that follow.
        /// </summary>
        private void OnRegistrationSuccess(){
            EPHJ.aPHa(this, string.Format(BPGj.LoadString("STR_MSG_REGISTERATION_SUCCESS"), LPC3.dPCc), GPkA.hPiD, MessageBoxButton.OK,
                EPHJ.MessageBoxImage.Asterisk);
            Close();
            vP2g.tPJb.zP8O(Nags.NagAfterRegister.ToString(), AppActions.Show.ToString(), true, true);
            tPJb.pPvu("TbSystemStatus");
            tPJb.cP26();
            tPJb.IP2S();
        }
        private void CloseWindow(){
            Close();
        }
        /// <summary>
        /// Shows the same resource string as ShowMaximumAllowKeyError; DoWork uses this one for the
        /// verifyResult 1 path and the other for the verifyResult 0 path.
        /// </summary>
        private void ShowMaximumKeyError(){
            EPHJ.aPHa(this, BPGj.LoadString("Maximum_AllowKey_Error"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
        }
        private void ShowSubscriptionExpiredError(){
            EPHJ.aPHa(this, BPGj.LoadString("Subs_Exp_Error"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
        }
        private void ShowMaximumAllowKeyError(){
            EPHJ.aPHa(this, BPGj.LoadString("Maximum_AllowKey_Error"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Raised after DoWork returns on every path, including its early returns and caught
        /// exceptions. It re-enables the four controls that btnActivateNow_Click disabled and
        /// clears the serial box, whether or not activation succeeded.
        /// </summary>
        private void oBgActivationChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e){
            try{
                btnClose.IsEnabled = true;
                Reg_PasteCopiedLink.IsEnabled = true;
                btnBuyNowlink.IsEnabled = true;
                txtSerial.Text = string.Empty;
                btnRegistationNow.IsEnabled = true;
                tPJb.cP26();
                fz6.rzk(1);
            }
            catch (Exception ex){
                Logger.gek("win_Registration|oBgActivationChecker_RunWorkerCompleted()", ex.Message);
            }
        }
        /// <summary>
        /// e.Argument is the one-element string array built in btnActivateNow_Click. The worker
        /// result is never set, so every outcome is reported only through the rPB5 delegates and
        /// registry writes below.
        /// </summary>
        private void oBgActivationChecker_DoWork(object sender, DoWorkEventArgs e){
            try{
                var args = (string[]) e.Argument;
                var serialKey = args[0];
                var handle = IntPtr.Zero;
                // handle starts as IntPtr.Zero and is passed by reference to OE01, and the value
                // left after that call is what nPkg receives. The using block disposes the scope
                // on every return path.
                using (var scope = new OE01(ref handle)){
                    var app = tPJb;
                    // The click handler already rejects an empty key, so this check only matters
                    // when the worker is started some other way.
                    if (string.IsNullOrEmpty(serialKey)){
                        rPB5(ShowEnterSerialKeyMessage);
                        return;
                    }
                    var isConnected = CPzd.sEWM();
                    if (isConnected == false){
                        rPB5(ShowInternetRequiredMessage);
                        return;
                    }
                    try{
                        var keyAction = eKeyActionToTake.KEY_RESERVED;
                        int firstResult;
                        int secondResult;
                        // The outputs are the key action, used to pick the message, and two
                        // integers that are not read afterwards. Only verifyResult values 1 and 0
                        // are handled; any other value ends with no message, and only the
                        // completed handler's reset runs.
                        var verifyResult = app.UP1l.nPkg(serialKey, handle, 33, eVerificationTime.Register,
                            out keyAction, out firstResult, out secondResult);
                        Logger.nef("Key Status : " + Convert.ToString(keyAction));
                        if (verifyResult == 1){
                            // SPkn decides from keyAction alone whether the key can be registered.
                            var isKeyUsable = app.UP1l.SPkn(keyAction);
                            if (isKeyUsable){
                                // The last argument is true here and false in the verifyResult 0
                                // branch, which is the only difference between the two EPkD calls.
                                var registered = app.UP1l.EPkD(string.Empty, serialKey, true, true);
                                if (registered){
                                    // The key is saved as a string registry value under the name
                                    // GPkA.sPce only after EPkD succeeds.
                                    LPC3.gPC0(GPkA.sPce, serialKey, RegistryValueKind.String);
                                    rPB5(OnRegistrationSuccess);
                                }
                                else{
                                    // When registration fails but the license is not expired,
                                    // apprestarted is set to 1 and the window closes without a
                                    // message; only an expired license shows an error.
                                    var isExpired = app.UP1l.Expired();
                                    if (isExpired == false){
                                        LPC3.YPCM("apprestarted", 1, RegistryValueKind.DWord);
                                        tPJb.cP26();
                                        rPB5(CloseWindow);
                                    }
                                    else{
                                        rPB5(ShowMaximumKeyError);
                                    }
                                }
                            }
                            else{
                                // The numeric value of keyAction is parsed as an
                                // ACTIVATION_MESSAGES name, so both enums are matched by their
                                // integer values; Enum.Parse accepts a numeric string even when no
                                // member of ACTIVATION_MESSAGES has that value.
                                var activationMessage = app.UP1l.mPks((ACTIVATION_MESSAGES) Enum.Parse(typeof(ACTIVATION_MESSAGES), ((int) keyAction).ToString()));
                                // Only KEY_BAD_EXPIRE_IT gets the subscription-expired check; the
                                // expired message appears only when both VPk4 and Expired return
                                // true, and otherwise the message from mPks is shown.
                                if (keyAction == eKeyActionToTake.KEY_BAD_EXPIRE_IT){
                                    var canCheckExpiry = app.UP1l.VPk4();
                                    if (canCheckExpiry && app.UP1l.Expired()){
                                        rPB5(ShowSubscriptionExpiredError);
                                    }
                                    else{
                                        rPB5(() => EPHJ.aPHa(this, activationMessage, GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk));
                                    }
                                }
                                else{
                                    rPB5(() => EPHJ.aPHa(this, activationMessage, GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk));
                                }
                            }
                        }
                        else if (verifyResult == 0){
                            // On success this branch writes the key and apprestarted but neither
                            // shows a message nor closes the window.
                            var registered = app.UP1l.EPkD(string.Empty, serialKey, true, false);
                            if (registered){
                                LPC3.gPC0(GPkA.sPce, serialKey, RegistryValueKind.String);
                                LPC3.YPCM("apprestarted", 1, RegistryValueKind.DWord);
                                tPJb.cP26();
                            }
                            else{
                                // Expiry is read from a new dPGz instance here, while the
                                // verifyResult 1 branch asks UP1l.Expired.
                                var persistDataReader = new dPGz();
                                var isExpired = persistDataReader.Expired();
                                if (isExpired == false){
                                    LPC3.YPCM("apprestarted", 1, RegistryValueKind.DWord);
                                    tPJb.cP26();
                                }
                                else{
                                    rPB5(ShowMaximumAllowKeyError);
                                }
                            }
                        }
                    }
                    catch (Exception ex){
                        // This inner catch returns after logging, so the outer catch only sees
                        // failures from the argument cast, the OE01 scope or its disposal.
                        Logger.gek("win_Registration|oBgActivationChecker_DoWork(object sender, EventArgs e)", ex.Message);
                        return;
                    }
                }
            }
            catch (Exception ex){
                Logger.gek("win_Registration|oBgActivationChecker_DoWork(object sender, EventArgs e)", ex.Message);
            }
        }
        /// <summary>
        /// DragMove is called only for the left button, since it needs that button held down.
        /// </summary>
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e){
            try{
                if (e != null && e.ChangedButton == MouseButton.Left){
                    DragMove();
                }
            }
            catch (Exception ex){
                Logger.gek("TextBlock_MouseDown()", ex.Message);
            }
        }
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so Tab is swallowed with any modifier, while F4 is
        /// swallowed only when it arrives as a system key (Alt+F4); this blocks closing by keyboard
        /// and Tab focus movement.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e){
            try{
                if (e.Key == Key.System && e.SystemKey == Key.F4 || e.Key == Key.Tab){
                    e.Handled = true;
                }
            }
            catch (Exception ex){
                Logger.nef("Exception | Window_KeyDown | " + ex.Message);
            }
        }
        private void win_Registration_Loaded(object sender, RoutedEventArgs e){
            try{
                SetText();
            }
            catch (Exception ex){
                Logger.gek("win_registrion|win_Registration_Loaded()", ex.Message);
            }
        }
        /// <summary>
        /// zP8O is called with the registration nag and close action before the window closes, so
        /// it runs while the window is still open.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e){
            tPJb.zP8O(Nags.NagRegistration.ToString(), AppActions.BTN_Close.ToString(), true, true);
            Close();
        }
        private void Image_MouseDown(object sender, MouseButtonEventArgs e){
            try{
                // Opens BP22.zP2q through the shell; a failure to start is logged rather than
                // shown.
                Process.Start(BP22.zP2q);
            }
            catch (Exception ex){
                Logger.gek("Image_MouseDown() - win_Registation", ex.Message);
            }
        }
        /// <summary>
        /// Checks run in order: empty email, email format, then empty serial. A failure at any step
        /// shows its message and returns without starting the worker.
        /// </summary>
        private void btnActivateNow_Click(object sender, RoutedEventArgs e){
            try{
                var email = Convert.ToString(txtEmailAddress.Text).Trim();
                var key = Convert.ToString(txtSerial.Text).Trim();
                if (string.IsNullOrEmpty(email)){
                    EPHJ.aPHa(this, BPGj.LoadString("IDS_IDEMAIL_NOTEMPTY"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                    return;
                }
                if (IsValidEmail(email) == false){
                    EPHJ.aPHa(this, BPGj.LoadString("IDS_EMAIL_ADDRESS_INVALID"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                    return;
                }
                // This call happens before the serial check, so it runs even when the key then
                // turns out to be empty. The worker built next is simply discarded on that path.
                tPJb.zP8O(Nags.NagRegistration.ToString(), AppActions.BTN_ActivateNow.ToString(), true, true);
                var oBgActivationChecker = new BackgroundWorker();
                oBgActivationChecker.DoWork += oBgActivationChecker_DoWork;
                oBgActivationChecker.RunWorkerCompleted += oBgActivationChecker_RunWorkerCompleted;
                if (string.IsNullOrEmpty(txtSerial.Text.Trim())){
                    EPHJ.aPHa(this, BPGj.LoadString("KEY_Valid_REG"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                    return;
                }
                // The free-cleanup path runs only when QPkd rejects the trimmed key and the window
                // is in free-cleanup mode. Every other case goes on to the background activation.
                var keyVerified = tPJb.UP1l.QPkd(string.Empty, txtSerial.Text.Trim(), false);
                if (keyVerified == false && isFreeCleanupMode){
                    var errorMessage = string.Empty;
                    bool isVerified;
                    // Earlier returns already guarantee a non-empty key and a valid email at this
                    // point, so LVj is the branch that runs in the shown flow.
                    if (string.IsNullOrEmpty(key) == false && IsValidEmail(email)){
                        isVerified = YVK.LVj(email, key, out errorMessage);
                    }
                    else{
                        EPHJ.aPHa(this, BPGj.LoadString("KEY_Valid_REG"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                        isVerified = false;
                    }
                    // SP2b is set and a message shown only when LVj returns a non-empty
                    // errorMessage. If LVj succeeds with an empty message, the window still calls
                    // gz7(1) and closes, but sets no flag and shows no message.
                    if (string.IsNullOrEmpty(errorMessage) == false){
                        if (isVerified){
                            gPCY.LPC3.SP2b = true;
                            EPHJ.aPHa(this, BPGj.LoadString("IDS_DO_FREE_CLEANUP_NOW_OK"), GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                        }
                        else{
                            gPCY.LPC3.SP2b = false;
                            EPHJ.aPHa(this, errorMessage, GPkA.hPiD, MessageBoxButton.OK, EPHJ.MessageBoxImage.Asterisk);
                        }
                    }
                    if (isVerified){
                        GPkA.APcA.gz7(1);
                        Close();
                    }
                    // Returns whether or not LVj succeeded, so a key rejected by QPkd never
                    // reaches the background worker in free-cleanup mode.
                    return;
                }
                // The controls are disabled before the worker starts so the user cannot close the
                // window or start a second activation while it runs.
                btnRegistationNow.IsEnabled = false;
                Reg_PasteCopiedLink.IsEnabled = false;
                btnBuyNowlink.IsEnabled = false;
                btnClose.IsEnabled = false;
                // A new worker is created on each click, so RunWorkerAsync never finds it already
                // busy.
                oBgActivationChecker.RunWorkerAsync(new[]{txtSerial.Text.Trim()});
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|btnActivateNow_Click()", ex.Message);
            }
        }
        /// <summary>
        /// Records the post-registration nag's OK action before closing; the close handler below
        /// differs only in the action name.
        /// </summary>
        private void BtnNagOkGotIt_Click(object sender, RoutedEventArgs e){
            try{
                tPJb.zP8O(Nags.NagAfterRegister.ToString(), AppActions.BTN_OkGotIt.ToString(), true, true);
                Close();
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|BtnNagOkGotIt_Click()", ex.Message);
            }
        }
        private void btnRegNagClose_MouseDown(object sender, MouseButtonEventArgs e){
            try{
                tPJb.zP8O(Nags.NagAfterRegister.ToString(), AppActions.BTN_Close.ToString(), true, true);
                Close();
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|btnRegNagClose_MouseDown()", ex.Message);
            }
        }
        private void Reg_PasteCopiedLink_Click(object sender, RoutedEventArgs e){
            try{
                // Clipboard.GetText gives an empty string when the clipboard holds no text.
                // Clipboard access failures are logged and leave the serial box unchanged.
                txtSerial.Text = Clipboard.GetText().Trim();
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|Reg_PasteCopiedLink_Click()", ex.Message);
            }
        }
        /// <summary>
        /// DP1D and sP1S come from the statically imported classes. This handler sets both before
        /// calling gPBz, so the purchase call always receives the registration nag name.
        /// </summary>
        private void btnBuyNow_Click(object sender, RoutedEventArgs e){
            try{
                DP1D = Nags.NagRegistration.ToString();
                tPJb.zP8O(Nags.NagRegistration.ToString(), AppActions.BTN_BuyNow.ToString(), true, true);
                sP1S = "BuyNowFromRegisterNag";
                tPJb.gPBz(sP1S, DP1D);
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|btnBuyNow_Click()", ex.Message);
            }
        }
        /// <summary>
        /// Unlike btnBuyNow_Click it does not assign DP1D, so gPBz receives whatever value DP1D
        /// currently holds.
        /// </summary>
        private void btnBuyNow_Click_1(object sender, RoutedEventArgs e){
            try{
                sP1S = "BuyNowFromRegisterNag";
                tPJb.zP8O(Nags.NagRegistration.ToString(), AppActions.BTN_BuyNow.ToString(), true, true);
                tPJb.gPBz(sP1S, DP1D);
            }
            catch (Exception ex){
                Logger.gek("win_Registaration|btnBuyNow_Click_1()", ex.Message);
            }
        }
        /// <summary>
        /// Replaces the money-back image for twelve language codes; "en", a null language object or
        /// any other code keeps the XAML image. Codes are compared as lowercase exact strings, so
        /// "ptbr" matches only without a separator.
        /// </summary>
        private void OtherLangChanges_Register(){
            try{
                if (LPAW.iPAd() != null && LPAW.iPAd().VPAI().ToLower() != "en"){
                    var getCurrentlangName = LPAW.iPAd().VPAI().ToLower();
                    switch (getCurrentlangName){
                        case "ja":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_ja.png", UriKind.Relative));
                            break;
                        case "ru":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_ru.png", UriKind.Relative));
                            break;
                        case "fr":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_fr.png", UriKind.Relative));
                            break;
                        case "de":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_de.png", UriKind.Relative));
                            break;
                        case "sv":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_sv.png", UriKind.Relative));
                            break;
                        case "fi":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_fi.png", UriKind.Relative));
                            break;
                        case "da":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_da.png", UriKind.Relative));
                            break;
                        case "it":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_it.png", UriKind.Relative));
                            break;
                        case "no":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_no.png", UriKind.Relative));
                            break;
                        case "nl":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_nl.png", UriKind.Relative));
                            break;
                        case "ptbr":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_ptbr.png", UriKind.Relative));
                            break;
                        case "es":
                            imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\sixty_days_es.png", UriKind.Relative));
                            break;
                    }
                }
            }
            catch (Exception ex){
                // Failures here go through nef as one formatted line instead of gek's
                // label-and-message pair.
                Logger.nef("Exception | OtherLangChanges_Register | " + ex.Message);
            }
        }
    }
}
