/*
 * Builds the license activation window: the constructor wires the Loaded handler, applies
 * segment-specific font sizes and the money-back image, then LoadLanguage fills every text from
 * LanguageReader once the window has loaded. The static isPCWizard flag, set from the constructor
 * argument, chooses which license message LoadLanguage shows and whether the activation handler
 * tries online activation. EmailValidation is the check that the activation handler relies on.
 * Closing through BtnCloseReg_Click logs a registration-nag close action before the window closes.
 */
using System;
using System.Windows;

namespace DrariVo
{
    public partial class ActivationLicense : Window
    {
        private SettingsManager settingsManager = new SettingsManager();
        /// <summary>
        /// Public logger that every handler in this window's partial files uses to record caught
        /// exceptions.
        /// </summary>
        public AnalyticsHelper loggerAct = new AnalyticsHelper();
        /// <summary>
        /// Static, so one value is shared by every ActivationLicense instance; it starts as false
        /// from STRUCTURE and each constructor call overwrites it with its argument.
        /// </summary>
        private static Boolean isPCWizard = STRUCTURE();
        private static Boolean STRUCTURE()
        {
            Obfuscation.Helper.CheckObfuscation();
            return false;
        }
        /// <summary>
        /// The parameter has the same name as the static field, which is why the assignment below
        /// qualifies the field with the class name.
        /// </summary>
        public ActivationLicense(Boolean isPCWizard)
        {
            Obfuscation.Helper.CheckObfuscation();
            try
            {
                InitializeComponent();
                // Removing before adding keeps Window_Loaded subscribed once; removing a handler
                // that is not attached has no effect.
                this.Loaded -= new RoutedEventHandler(Window_Loaded);
                this.Loaded += new RoutedEventHandler(Window_Loaded);
                // Both updates touch named controls, which exist only after InitializeComponent
                // has run.
                updateControlsOnStartup();
                currentSegment();
                // The flag is set last, so if an earlier step throws, the catch logs it and the
                // static flag keeps whatever value the previous window left.
                if (isPCWizard == true)
                    ActivationLicense.isPCWizard = true;
                else
                    ActivationLicense.isPCWizard = false;
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-564397374 ^ -564649554), ex.Message);
            }
        }

        //Update UI on Startup
        private void updateControlsOnStartup()
        {
            try
            {
                if (ProductManager.currentSegment() != null)
                {
                    // A null segment or the excluded id leaves all font sizes as they are; each
                    // branch changes only the controls it names, so the others keep their markup
                    // sizes.
                    if (ProductManager.currentSegment().GetSegmentId().ToLower() != LangManager.uMsg(-1268569845 ^ -544406487 ^ 1810866134))
                    {
                        string segmentId = ProductManager.currentSegment().GetSegmentId().ToLower();
                        // For the first matching segment the thank-you text becomes 15, the buy
                        // button 12 and the license message 11; the later branches set smaller
                        // subsets.
                        if (segmentId == LangManager.uMsg(~-840260243 ^ 840319296))
                        {
                            tbThankyouMsg.FontSize = 15;
                            btnBuynow.FontSize = 12;
                            tbLicenseMsg.FontSize = 11;
                        }
                        else if (segmentId == LangManager.uMsg(-1269234395 ^ -1269162257))
                        {
                            tbThankyouMsg.FontSize = 15;
                            btnBuyNowlink.FontSize = 10;
                        }
                        else if (segmentId == LangManager.uMsg(976093984 ^ 976033994))
                        {
                            tbThankyouMsg.FontSize = 15;
                            tbLicenseMsg.FontSize = 11;
                        }
                        else if (segmentId == LangManager.uMsg(2110526742 ^ 2110721740))
                        {
                            tbNonLicenseMSG.FontSize = 12;
                            SixtyDaysMoneyBack.FontSize = 12;
                            SatisfactionGurantee.FontSize = 12;
                        }
                        else if (segmentId == LangManager.uMsg(376761963 ^ 376959593))
                        {
                            tbLicenseMsg.FontSize = 11;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(-194339393 ^ -194443819), ex.Message);
            }
        }
        //Load the language at the time of startup
        public void LoadLanguage()
        {
            try
            {
                tbThankyouMsg.Text = LanguageReader.LoadString(LangManager.uMsg(-1916858157 ^ 1550256586 ^ -774126963));
                tbAlreadyHaveKey.Text = LanguageReader.LoadString(LangManager.uMsg(unchecked(1509023872 - 394720724) ^ 1114190190));
                // Chooses between two resource keys for the license message; because the flag is
                // static, the value from the most recent constructor call decides.
                if (isPCWizard)
                { tbLicenseMsg.Text = LanguageReader.LoadString(LangManager.uMsg(-1441914217 << 5 ^ 1103595796)); }
                else
                    tbLicenseMsg.Text = LanguageReader.LoadString(LangManager.uMsg(~-2067873774 ^ 2067981265));

                tbEmailAddress.Text = LanguageReader.LoadString(LangManager.uMsg(976093984 ^ 976084906));
                tbLicenseKey.Text = LanguageReader.LoadString(LangManager.uMsg(-1478573388 ^ -1478681074));
                // Clearing before Add lets LoadLanguage run more than once without repeating the
                // link text.
                Reg_PasteCopiedLink.Inlines.Clear();
                Reg_PasteCopiedLink.Inlines.Add(LanguageReader.LoadString(LangManager.uMsg(unchecked(1471995345 + -80942551) ^ 1391074062)));
                btnRegistationNow.Content = LanguageReader.LoadString(LangManager.uMsg(unchecked(-2078429004 - -2081917568) ^ 3654048));
                tbNeedLickey.Text = LanguageReader.LoadString(LangManager.uMsg(unchecked(552781227 + -1455853655) ^ -902829956));
                tbNonLicenseMSG.Text = LanguageReader.LoadString(LangManager.uMsg(-1900102786 ^ -1153706344 ^ 898019468));
                btnBuynow.Content = LanguageReader.LoadString(LangManager.uMsg(-1378006452 << 2 ^ -1216940908));
                btnBuyNowlink.Inlines.Clear();
                btnBuyNowlink.Inlines.Add(LanguageReader.LoadString(LangManager.uMsg(-1378006452 << 2 ^ -1216940802)));
                SixtyDaysMoneyBack.Text = LanguageReader.LoadString(LangManager.uMsg(1029432289 ^ 1029193213));
                SatisfactionGurantee.Text = LanguageReader.LoadString(LangManager.uMsg(-193532184 ^ 1439023018 ^ -1582264540));
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(unchecked(-1414265218 - 1938221606) ^ 942588656), ex.Message);
            }
        }
        /// <summary>
        /// The pattern comes from uMsg and Regex.IsMatch succeeds on a match anywhere in the input
        /// unless the pattern itself is anchored; a null email makes IsMatch throw.
        /// </summary>
        public bool EmailValidation(string email)
        {
            string pattern = LangManager.uMsg(unchecked(1471995345 + -80942551) ^ 1391008914);
            Boolean IsValidEmail = System.Text.RegularExpressions.Regex.IsMatch(email, pattern);
            return IsValidEmail;
        }
        /// <summary>
        /// The texts are filled here, on Loaded, rather than in the constructor, and any failure is
        /// logged without stopping the window.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadLanguage();
            }
            catch (Exception ex)
            {
                loggerAct.WriteLogs(LangManager.uMsg(~1706490082 ^ -1706367179), ex.Message);
            }
        }
        //For Closing the Registration Window
        private void BtnCloseReg_Click(object sender, RoutedEventArgs e)
        {
            // The log call comes before Close and has no try/catch, so an exception from Log
            // propagates and the window stays open.
            NagBll.Instance.Log(NagBll.Nags.NagRegistration.ToString(), NagBll.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
            this.Close();
        }
    }
}
