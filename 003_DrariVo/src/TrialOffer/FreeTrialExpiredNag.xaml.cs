/*
 * Shows a WPF dialog that tells the user their free trial or plan has ended, or asks them to
 * upgrade, and records which button they pressed. The static NagType picks the variant and must be
 * set before the window loads. On Loaded, LoadStrings first adjusts sizes and margins for the
 * current UI language, then fills the header, feature table, button and OS label from string keys,
 * and finally passes a Show event to i6kl.MainWindow.h6CL.b6Bl. Each button click passes its own
 * event the same way before closing. The caller reads UnlockProClicked after the window closes to
 * learn whether the unlock button was used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Forms;

namespace TrialOffer
{
    /// <summary>
    /// Interaction logic for frmFreeTrialExpiredNag.xaml
    /// </summary>
    public partial class FreeTrialExpiredNag : Window
    {
        /// <summary>
        /// Static, so one value is shared by every instance and must be set before the window is
        /// shown, because Window_Loaded reads it. It also decides per-language layout, header text,
        /// the event name sent on Show and on each click, and whether closing ends the whole
        /// process.
        /// </summary>
        public static i6kl.MainWindow.eTrialNag NagType = i6kl.MainWindow.eTrialNag.FreeTrialOver;

        /// <summary>
        /// A new instance is created for each window; every catch block in this class hands its
        /// exception message to it.
        /// </summary>
        public JdY.RdI Log;

        /// <summary>
        /// Stays false unless BtnUnlockPRO_Click runs, so after the window closes, false means it
        /// was closed through the close button.
        /// </summary>
        public bool UnlockProClicked;

        /// <summary>
        /// If InitializeComponent throws, the Loaded handler is never attached and the message goes
        /// to Log.wV9. In that case LoadStrings and the Show event never run.
        /// </summary>
        public FreeTrialExpiredNag()
        {
            Log = new JdY.RdI();
            UnlockProClicked = false;
            try
            {
                InitializeComponent();
                // Removing before adding makes sure Window_Loaded is attached exactly once, so
                // LoadStrings and the Show event are not doubled.
                Loaded -= Window_Loaded;
                Loaded += Window_Loaded;
            }
            catch (Exception ex)
            {
                Log.wV9("FreeTrialExpiredNag()", ex.Message);
            }
        }

        /// <summary>
        /// Runs from Window_Loaded. Layout comes first, then text, because the header text chosen
        /// here depends on NagType and on the setup type. Any exception stops the remaining
        /// assignments, so later controls keep whatever the XAML gave them.
        /// </summary>
        public void LoadStrings()
        {
            string headerMessage = "";
            pee.pex.eOS osType = pee.pex.eOS.other;
            try
            {
                // Sizes and margins for the current UI language are applied before any text is
                // set. UnlockProVersion later adds ApplyUnlockProLayout on top of these values.
                ApplyLanguageLayout();
                // This is the fallback: NagType values not listed in the switch below keep this
                // header text.
                headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER");
                switch (NagType)
                {
                    case i6kl.MainWindow.eTrialNag.FreeTrialOver:
                        HeaderText.Inlines.Clear();
                        // With the one-time e-mail (NL) setup, the _NL variant of each string key is used.
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            HeaderText.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_NL"));
                        }
                        else
                        {
                            HeaderText.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER"));
                        }
                        // The leading space separates the two parts. The second Run is drawn in
                        // the hex colour #EE6400, while the first inline keeps the TextBlock's own
                        // foreground.
                        HeaderText.Inlines.Add(new Run(" " + vqdk.IqdW.LoadString("IDS_STR_EXPIRED"))
                        {
                            Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#EE6400")
                        });
                        break;
                    case i6kl.MainWindow.eTrialNag.BeforeExit:
                        headerMessage = vqdk.IqdW.LoadString("IDS_MSG_HEADER_BEFORE_EXIT_NAG");
                        break;
                    case i6kl.MainWindow.eTrialNag.UnlockProVersion:
                        headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_VERSION");
                        ApplyUnlockProLayout();
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverJunk:
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_JUNK_NL");
                        }
                        else
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_JUNK");
                        }
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverTemp:
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_TEMP_NL");
                        }
                        else
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_TEMP");
                        }
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverRCP:
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_RCP_NL");
                        }
                        else
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_RCP");
                        }
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverRB:
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_RB_NL");
                        }
                        else
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_RB");
                        }
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverMalware:
                        if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_MALWARE_NL");
                        }
                        else
                        {
                            headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_MALWARE");
                        }
                        break;
                    case i6kl.MainWindow.eTrialNag.FreeTrialOverIdentity:
                        headerMessage = vqdk.IqdW.LoadString("IDS_STR_FREE_TRIAL_OVER_IDENTITY");
                        break;
                    case i6kl.MainWindow.eTrialNag.PlanExpired:
                        headerMessage = vqdk.IqdW.LoadString("Subs_Exp_Error");
                        break;
                    default:
                        break;
                }
                Table_Header.Text = vqdk.IqdW.LoadString("IDS_STR_FREE_TRAIL_NAG_UNLOCK_TO_PRO");
                // Setting Text on a TextBlock replaces its inlines. Assigning it for FreeTrialOver
                // would therefore wipe out the two-part header built above.
                if (NagType != i6kl.MainWindow.eTrialNag.FreeTrialOver)
                {
                    HeaderText.Text = headerMessage;
                }
                Header_Desc.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_HEADER");
                Table1.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE1");
                Table2.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE2");
                Table3.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE3");
                Table4.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE4");
                Table5.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE5");
                BtnUnlockPRO.Content = vqdk.IqdW.LoadString("IDS_STR_HOME_UNLOCK_TO_PRO");
                SixtyDaysMoneyBack.Text = vqdk.IqdW.LoadString("IDS_Register_SixtyDaysMonoeyBack");
                SatisfactionGurantee.Text = vqdk.IqdW.LoadString("IDS_Register_SatisfactionGurantee");
                // This check runs after the NagType switch, so when it is true it overrides the
                // header for every variant, including the coloured FreeTrialOver inlines. It also
                // changes the unlock button into a renew button.
                if (cqVA.pqVB.GSUt.HSUT())
                {
                    HeaderText.Text = vqdk.IqdW.LoadString("Subs_Exp_Error");
                    BtnUnlockPRO.Content = vqdk.IqdW.LoadString("IDS_BTN_RENEW_NOW");
                }
                // The OS image and label are set independently of NagType. An eOS value outside
                // the four cases below leaves both controls as the XAML defined them.
                osType = bDP.yDo.qDa();
                switch (osType)
                {
                    case pee.pex.eOS.Windows_7:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7.png", UriKind.Relative));
                        // The label comes from the enum member name with underscores turned into
                        // spaces; for example, eOSFullName.Windows_7 becomes "Windows 7".
                        lblosName_Nag.Content = pee.pex.eOSFullName.Windows_7.ToString().Replace("_", " ");
                        break;
                    case pee.pex.eOS.Windows_8:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-8.png", UriKind.Relative));
                        lblosName_Nag.Content = pee.pex.eOSFullName.Windows_8.ToString().Replace("_", " ");
                        break;

                    case pee.pex.eOS.Windows_10:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/widnows-10.png", UriKind.Relative));
                        lblosName_Nag.Content = pee.pex.eOSFullName.Windows_10.ToString().Replace("_", " ");
                        break;
                    // The other case uses eOSFullName.Unknown for the label, so it reads
                    // "Unknown".
                    case pee.pex.eOS.other:
                        imgWindowsIcon_Nag.Source = new BitmapImage(new Uri("../Resources/Latest/windows-7-2.png", UriKind.Relative));
                        lblosName_Nag.Content = pee.pex.eOSFullName.Unknown.ToString().Replace("_", " ");
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.wV9("FreeTrialExpiredNag|loadStrings()", ex.Message);
            }
        }

        /// <summary>
        /// This does nothing for "en", and also when rqZp() returns null. A null language code
        /// makes ToLower throw, which the empty catch absorbs, leaving the XAML layout unchanged.
        /// For other languages it sets font sizes and margins first, then swaps the money-back
        /// image.
        /// </summary>
        public void ApplyLanguageLayout()
        {
            try
            {
                // The code is lower-cased before it is compared, so for example "DE" is treated as
                // "de". rqZp() is called again on each use instead of being stored.
                if ((gqNH.AqN5.rqZp() != null) && (gqNH.AqN5.rqZp().YqNf().ToLower() != "en"))
                {
                    string language = gqNH.AqN5.rqZp().YqNf().ToLower();
                    if (language != null)
                    {
                        // Languages with no case here keep the XAML sizes. The
                        // NL_ONE_TIME_EMAIL_REGISTER checks add a further adjustment when the
                        // setup type is the one-time e-mail setup.
                        switch (language)
                        {
                            case "ptbr":
                            case "es":
                                // UnlockProVersion and FreeTrialOver get a smaller header with the
                                // description moved 75 down. Other variants only shrink the
                                // description, and move it only under the NL setup type.
                                if (NagType == i6kl.MainWindow.eTrialNag.UnlockProVersion || NagType == i6kl.MainWindow.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 75.0, 0.0, 0.0);
                                }
                                else
                                {
                                    Header_Desc.FontSize = 13.0;
                                    if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        Header_Desc.Margin = new System.Windows.Thickness(10.0, 75.0, 0.0, 0.0);
                                    }
                                }
                                Table5.FontSize = 11.0;
                                break;
                            case "it":
                                if (NagType == i6kl.MainWindow.eTrialNag.UnlockProVersion || NagType == i6kl.MainWindow.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                else
                                {
                                    // Later assignments win. For example, with "it", a
                                    // FreeTrialOverJunk nag and the NL setup type, the header goes
                                    // 22 then 18 and the description margin goes 30 then 60.
                                    HeaderText.FontSize = 22.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 30.0, 0.0, 0.0);
                                    if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18.0;
                                        Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                    }
                                }
                                break;
                            case "ru":
                                HeaderText.FontSize = 16.0;
                                Header_Desc.FontSize = 13.0;
                                Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                BtnUnlockPRO.FontSize = 15.0;
                                BtnUnlockPRO.Width = 370.0;
                                break;
                            case "sv":
                                HeaderText.FontSize = 18.0;
                                Header_Desc.FontSize = 13.0;
                                Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                break;
                            case "fr":
                                if (NagType == i6kl.MainWindow.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                else
                                {
                                    HeaderText.FontSize = 20.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                Table4.FontSize = 12.0;
                                Table5.FontSize = 12.0;
                                Table5.Margin = new System.Windows.Thickness(0.0, 0.0, 0.0, 2.0);
                                Table5.Height = 35.0;
                                break;
                            case "da":
                                Header_Desc.FontSize = 13.0;
                                if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 65.0, 0.0, 0.0);
                                }
                                break;
                            case "de":
                                if (NagType == i6kl.MainWindow.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 18.0;
                                    Header_Desc.FontSize = 12.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 65.0, 0.0, 0.0);
                                    Table5.FontSize = 12.0;
                                    break;
                                }
                                HeaderText.FontSize = 20.0;
                                Header_Desc.FontSize = 13.0;
                                Table5.FontSize = 12.0;
                                if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18.0;
                                    Header_Desc.FontSize = 12.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 65.0, 0.0, 0.0);
                                }
                                break;
                            case "fi":
                                if (NagType == i6kl.MainWindow.eTrialNag.UnlockProVersion || NagType == i6kl.MainWindow.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                else
                                {
                                    HeaderText.FontSize = 21.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 10.0, 0.0, 0.0);
                                    if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18.0;
                                        Header_Desc.FontSize = 13.0;
                                    }
                                }
                                break;
                            case "no":
                                if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                break;
                            case "ja":
                                HeaderText.FontSize = 20.0;
                                Header_Desc.FontSize = 12.0;
                                BtnUnlockPRO.FontSize = 16.0;
                                break;
                            case "nl":
                                Header_Desc.FontSize = 13.0;
                                Table5.FontSize = 12.0;
                                if (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18.0;
                                    Header_Desc.FontSize = 13.0;
                                    Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                                }
                                break;
                        }
                    }
                    // The language is read again here to choose the money-back image. Languages
                    // with no case below keep the image set in XAML.
                    string imageLanguage = gqNH.AqN5.rqZp().YqNf().ToLower();
                    if (imageLanguage != null)
                    {
                        switch (imageLanguage)
                        {
                            case "ptbr":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ptbr.png", UriKind.Relative));
                                break;
                            case "es":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_es.png", UriKind.Relative));
                                break;
                            case "it":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_it.png", UriKind.Relative));
                                break;
                            case "ru":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ru.png", UriKind.Relative));
                                break;
                            case "sv":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_sv.png", UriKind.Relative));
                                break;
                            case "fr":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_fr.png", UriKind.Relative));
                                break;
                            case "da":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_da.png", UriKind.Relative));
                                break;
                            case "de":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_de.png", UriKind.Relative));
                                break;
                            case "fi":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_fi.png", UriKind.Relative));
                                break;
                            case "no":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_no.png", UriKind.Relative));
                                break;
                            case "ja":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_ja.png", UriKind.Relative));
                                break;
                            case "nl":
                                imgMoneyBack.Source = new BitmapImage(new Uri("..\\Images\\sixty_days_nl.png", UriKind.Relative));
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called from LoadStrings only for UnlockProVersion, after ApplyLanguageLayout, so it
        /// overrides that method's values for "de" and "da". Every other language is left as it
        /// was, and the empty catch ignores any failure.
        /// </summary>
        public void ApplyUnlockProLayout()
        {
            try
            {
                if ((gqNH.AqN5.rqZp() != null) && (gqNH.AqN5.rqZp().YqNf().ToLower() != "en"))
                {
                    string language = gqNH.AqN5.rqZp().YqNf().ToLower();
                    if (language != null)
                    {
                        // German gets a smaller header and description, fixed top margins of 10
                        // and 60, and a 12-point last feature row. Danish gets only the header
                        // size and the two margins.
                        if (!(language == "de"))
                        {
                            if (language == "da")
                            {
                                HeaderText.FontSize = 22.0;
                                HeaderText.Margin = new System.Windows.Thickness(10.0, 10.0, 0.0, 0.0);
                                Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                            }
                        }
                        else
                        {
                            HeaderText.FontSize = 18.0;
                            Header_Desc.FontSize = 12.0;
                            HeaderText.Margin = new System.Windows.Thickness(10.0, 10.0, 0.0, 0.0);
                            Header_Desc.Margin = new System.Windows.Thickness(10.0, 60.0, 0.0, 0.0);
                            Table5.FontSize = 12.0;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marking the event handled keeps these keys from reaching any further handling in the
        /// window.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Alt+F4 arrives as Key.System with the real key in SystemKey, so both properties
                // are checked. Tab is blocked as well.
                if ((e.Key == Key.System && e.SystemKey == Key.F4) || e.Key == Key.Tab)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                Log.cV6("Exception | Window_KeyDown | " + ex.Message);
            }
        }

        /// <summary>
        /// Texts are loaded before the Show event is passed on, so a failure in LoadStrings is
        /// caught by LoadStrings itself and the event is still sent.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                // Only three variants have their own nag name. Every other NagType, such as the
                // Junk, Temp, RCP, RB, Malware, Identity and PlanExpired variants, is reported as
                // NagFreeTrialOver.
                switch (NagType)
                {
                    case i6kl.MainWindow.eTrialNag.FreeTrialOver:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.BeforeExit:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagBeforeExit.ToString(), i6kl.MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.UnlockProVersion:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagUpgradeToPRO.ToString(), i6kl.MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    default:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.wV9("FreeTrialExpiredNag|win_Registration_Loaded()", ex.Message);
            }
        }

        /// <summary>
        /// The close event is passed on first, using the same NagType-to-nag-name mapping as
        /// Window_Loaded, and then the window closes. UnlockProClicked stays false here.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (NagType)
                {
                    case i6kl.MainWindow.eTrialNag.FreeTrialOver:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.BeforeExit:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagBeforeExit.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.UnlockProVersion:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagUpgradeToPRO.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                        break;
                    default:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.BTN_Close.ToString(), true, true, "", "", "", "", "");
                        break;
                }
                Close();
                // NagType is static, so it can still be read after Close. For BeforeExit, closing
                // the nag ends the application as well.
                if (NagType == i6kl.MainWindow.eTrialNag.BeforeExit)
                {
                    System.Windows.Forms.Application.Exit();
                    // Environment.Exit ends the process with exit code 0 right away, even if
                    // Application.Exit left anything running.
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log.wV9("FreeTrialExpiredNag - btnClose_Click()", ex.Message);
            }
        }

        private void imgMoneyBack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The refund-policy address is handed to the shell to start. If that fails, the error is
                // logged and the dialog stays open.
                System.Diagnostics.Process.Start(y6kj.j6kC.RefundPolicyUrl);
            }
            catch (Exception ex)
            {
                Log.wV9("Image_MouseDown() - FreeTrialExpiredNag", ex.Message);
            }
        }

        /// <summary>
        /// This uses the same nag-name mapping as Window_Loaded and btnClose_Click, sending the
        /// BTN_Unlock_PRO action. If that call throws, the flag is not set and the window stays
        /// open.
        /// </summary>
        private void BtnUnlockPRO_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch (NagType)
                {
                    case i6kl.MainWindow.eTrialNag.FreeTrialOver:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.BTN_Unlock_PRO.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.BeforeExit:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagBeforeExit.ToString(), i6kl.MainWindow.AppActions.BTN_Unlock_PRO.ToString(), true, true, "", "", "", "", "");
                        break;
                    case i6kl.MainWindow.eTrialNag.UnlockProVersion:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagUpgradeToPRO.ToString(), i6kl.MainWindow.AppActions.BTN_Unlock_PRO.ToString(), true, true, "", "", "", "", "");
                        break;
                    default:
                        i6kl.MainWindow.h6CL.b6Bl(i6kl.MainWindow.Nags.NagFreeTrialOver.ToString(), i6kl.MainWindow.AppActions.BTN_Unlock_PRO.ToString(), true, true, "", "", "", "", "");
                        break;
                }
                // The flag is set before Close, so code that checks it once the window has closed
                // sees true.
                UnlockProClicked = true;
                Close();
            }
            catch (Exception exc)
            {
                Log.wV9("BtnUnlockPRO_Click", exc.Message);
            }
        }
    }
}
