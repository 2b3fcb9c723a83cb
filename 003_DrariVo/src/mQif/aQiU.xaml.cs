/*
 * Shows a WPF window that tells the user a trial or plan has ended, or offers an upgrade, and
 * reports what the user does with it. The static NagType field picks the variant. It is shared by
 * every instance and defaults to FreeTrialOver in the static constructor. It must be set before
 * the window loads, because Loaded_Nag and both sizing methods read it. On Loaded, Window_Loaded
 * calls Loaded_Nag, which applies sizing through Purchase_MaxLimit_Show, fills the header, table,
 * guarantee and button text from LoadString, and sets the OS icon and label; Window_Loaded then
 * sends a Show record through CQ8R.kQG9. The close and unlock buttons each send their own record
 * before closing: the unlock button also sets IsUnlockClicked, and the close button ends the
 * process when NagType is BeforeExit.
 */
using System;
using System.Windows;
using System.Windows.Input;

using System.Diagnostics;
using System.Windows.Documents;
using System.Windows.Media;

namespace mQif
{
    /// <summary>
    /// Interaction logic for FrmFreeTrialExpiredNag.xaml
    /// </summary>
    public partial class FreeTrialExpiredNag : Window
    {
        /// <summary>
        /// Runs once, before the type is first used. It calls uEC7 and PE0K, then sets the shared
        /// NagType default to FreeTrialOver, so a window shown without assigning NagType gets the
        /// free-trial-over layout. Because NagType is static, a value assigned later stays in force
        /// for every later instance as well.
        /// </summary>
        static FreeTrialExpiredNag()
        {
            hECL.BECh.uEC7();
            IEJ6.jEJB.PE0K();
            NagType = aQ6A.BQ6F.eTrialNag.FreeTrialOver;
        }

        /// <summary>
        /// Creates the Logger used by every logging catch block below and sets IsUnlockClicked to
        /// false, so the flag reads false unless the unlock button is pressed on this instance.
        /// </summary>
        public FreeTrialExpiredNag()
        {

            IEJ6.jEJB.PE0K();
            // Assigned before InitializeComponent, so a failure during component setup can still
            // be logged in the catch below.
            Logger = new lcM.Ucb();
            IsUnlockClicked = false;
            try
            {
                InitializeComponent();

                // Removing before adding keeps Window_Loaded attached exactly once, even if the
                // handler was already attached, so Loaded_Nag and the Show record do not run twice
                // per load. If InitializeComponent throws, these lines are skipped and the window
                // never fills its text.
                Loaded -= Window_Loaded;
                Loaded += Window_Loaded;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, passed to HcS with an EECs string as its
                // first argument; the stack trace is not kept.
                Logger.HcS(hECL.BECh.EECs(1035437447 ^ 1035228507), ex.Message);
            }
        }

        #region Core Methods

        /// <summary>
        /// Fills the window for the current NagType. The order of steps matters: sizing runs first,
        /// then the header text is chosen, then the text shared by all types, then the PEw8
        /// override, then the OS icon and label. Later steps overwrite what earlier ones set on the
        /// same control.
        /// </summary>
        public void Loaded_Nag()
        {
            try
            {
                // Runs before any text is assigned. For UnlockProVersion a second sizing pass
                // follows further down, and it replaces some of the values set here.
                Purchase_MaxLimit_Show();
                // Default header text. It stays unchanged for FreeTrialOver and for any NagType
                // value that none of the branches below matches.
                string HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1002102642 ^ 1002013699));

                if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                {
                    // Clearing first removes any inlines already present. One of two strings is
                    // then added depending on dQBu, followed by a coloured Run.
                    HeaderText.Inlines.Clear();


                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderText.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(-638836791 ^ -638595453)));
                    }
                    else
                    {
                        HeaderText.Inlines.Add(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1864417120 ^ -1864623150)));
                    }

                    // The Run text is one EECs string joined to a LoadString result, and it
                    // follows the string added just above.
                    Run expiredRun = new Run(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3481802) + HQb2.uQbp.LoadString(hECL.BECh.EECs(-1373106295 ^ -1372856821)));
                    // ConvertFrom returns a Brush, and the cast assumes a solid color. A string it
                    // cannot parse throws into the catch at the end, which skips every later step
                    // of this method.
                    expiredRun.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(hECL.BECh.EECs(-1075924626 ^ -1076010806));
                    HeaderText.Inlines.Add(expiredRun);

                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.BeforeExit)
                {
                    HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(2144439853 ^ 2144493351));
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.UnlockProVersion)
                {
                    HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976080803));
                    // Only this variant runs the second sizing pass. Because it runs after
                    // Purchase_MaxLimit_Show, it wins where both set the same property, for
                    // example HeaderText.FontSize.
                    Purchase_MaxPCLimit_Show();
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverJunk)
                {
                    // Each FreeTrialOver variant here (Junk, Temp, RCP, RB, Malware) picks one of
                    // two header strings on dQBu, in the same way as the FreeTrialOver branch.
                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(1868497485 >> 6 ^ 29273575));
                    }
                    else
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(2131299451 ^ 2131418699));
                    }
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverTemp)
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604934679));
                    }
                    else
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-932041209 ^ -932053847));
                    }
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverRCP)
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151949339));
                    }
                    else
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934927958));
                    }
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverRB)
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-509315241 ^ -509106755));
                    }
                    else
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114192260));
                    }
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverMalware)
                {
                    if (FQB5.PQBl.dQBu)
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885096853));
                    }
                    else
                    {
                        HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-581889995 ^ -581778409));
                    }
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOverIdentity)
                {
                    // Identity and PlanExpired each use a single header string, whatever the value
                    // of dQBu.
                    HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1075924626 ^ -1076009718));
                }
                else if (NagType == aQ6A.BQ6F.eTrialNag.PlanExpired)
                {
                    HeaderMessage = HQb2.uQbp.LoadString(hECL.BECh.EECs(1557195697 ^ 1557386049));
                }


                // From here on the text is the same for every NagType.
                Table_Header.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114193412));

                // No branch above sets a message for ShowIdleTrial, so for that value the header
                // keeps whatever text it already had. Every other value has HeaderMessage written
                // to Text.
                if (NagType != aQ6A.BQ6F.eTrialNag.ShowIdleTrial)
                {
                    HeaderText.Text = HeaderMessage;
                }

                // The description, the five table rows and the button caption come from fixed
                // keys, so they never vary with NagType.
                Header_Desc.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(807844602 << 2 ^ -1063698660));
                Table1.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(880383394 ^ 880427138));
                Table2.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(722169064 ^ 721992120));
                Table3.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1315733187 << 2 ^ 967978636));
                Table4.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1216175568 ^ 1216252000));
                Table5.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-581889995 ^ -581777963));
                BtnUnlockPRO.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(978155497 << 5 ^ 1236024144));

                // These two texts sit next to imgMoneyBack, whose image Purchase_MaxLimit_Show
                // chose earlier from the same value that drives its sizing.
                SixtyDaysMoneyBack.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1029432289 ^ 1029191153));
                SatisfactionGurantee.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1075924626 ^ -1076009158));

                // When PEw8 returns true, this replaces both the header and the button caption
                // after every NagType branch has run, so it takes priority over all of them.
                if (hQMj.gQMs.IEwF.PEw8())
                {
                    HeaderText.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-178894402 >> 5 ^ -5666115));
                    BtnUnlockPRO.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885167109));
                }
                // The P1D result picks the Windows icon and label. A value outside these four
                // cases leaves both as they were set by InitializeComponent.
                var m_Win_OS = u1n.l12.P1D();
                switch (m_Win_OS)
                {
                    case qmW.GmM.eOS.Win7:
                        imgWindowsIcon_Nag.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(1717021237 ^ 1716833209), UriKind.Relative));
                        // The label is the enum member's name as text, e.g. Windows_7 gives
                        // "Windows_7", with Replace swapping one EECs string for another before
                        // display. Every case below follows the same pattern.
                        lblosName_Nag.Content = qmW.GmM.eOSFullName.Windows_7.ToString().Replace(hECL.BECh.EECs(-568599570 ^ -568592184), hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897938968));
                        break;

                    case qmW.GmM.eOS.Win8:
                        imgWindowsIcon_Nag.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(2144439853 ^ 2144530283), UriKind.Relative));
                        lblosName_Nag.Content = qmW.GmM.eOSFullName.Windows_8.ToString().Replace(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421948424), hECL.BECh.EECs(1801132821 ^ 1801126123));
                        break;

                    case qmW.GmM.eOS.Win10:
                        imgWindowsIcon_Nag.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942570890), UriKind.Relative));
                        lblosName_Nag.Content = qmW.GmM.eOSFullName.Windows_10.ToString().Replace(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037683572), hECL.BECh.EECs(639307425 ^ 639309151));
                        break;

                    case qmW.GmM.eOS.other:
                        imgWindowsIcon_Nag.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-1422680504 ^ -1422853038), UriKind.Relative));
                        lblosName_Nag.Content = qmW.GmM.eOSFullName.Unknown.ToString().Replace(hECL.BECh.EECs(-1051235386 ^ -1051244320), hECL.BECh.EECs(-437295454 ^ -437289636));
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure above ends the method at that point, so controls handled after the
                // failing step keep their earlier content.
                Logger.HcS(hECL.BECh.EECs(~979156240 ^ -979331979),
                    ex.Message);
            }
        }

        /// <summary>
        /// Adjusts font sizes and margins, then the money-back image, according to the lowercased
        /// value of yQf7().KQUz(). NagType must already be set, because several cases depend on it.
        /// Loaded_Nag calls this before it assigns any text.
        /// </summary>
        public void Purchase_MaxLimit_Show()
        {
            try
            {
                // yQf7() is called again at each use, so this null check covers only this call. A
                // null from KQUz makes ToLower throw, and the empty catch swallows that, leaving
                // every size and the image as they were.
                if (cQUb.MQUf.yQf7() != null)
                {
                    // When the value equals this EECs key, neither switch runs and the window
                    // keeps its current sizes and image.
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(1029432289 ^ 1029329173))
                    {
                        // The cases are tested from top to bottom through their when guards, and
                        // the first match wins. A value that matches none leaves the sizes
                        // unchanged and still goes on to the image switch below.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            case var language when language == hECL.BECh.EECs(~-2067873774 ^ 2067932135):
                                // Worked case: for UnlockProVersion or FreeTrialOver the header is
                                // 20 and the description is moved 60 down (Thickness takes left,
                                // top, right, bottom). Otherwise the header is 21 with a top
                                // margin of 10, and when oQW8 returns NL_ONE_TIME_EMAIL_REGISTER
                                // the header drops to 18 while the margin of 10 stays.
                                if (NagType == aQ6A.BQ6F.eTrialNag.UnlockProVersion || NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                else
                                {
                                    HeaderText.FontSize = 21;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 10, 0, 0);
                                    if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.FontSize = 13;
                                    }
                                }
                                break;

                            case var language when language == hECL.BECh.EECs(639307425 ^ 639112571):
                                // Both branches assign identical values, so NagType makes no
                                // difference for this key. Table4 and Table5 are shrunk to 12 in
                                // either case, and Table5 gets a fixed height of 35.
                                if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                else
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                Table4.FontSize = 12;
                                Table5.FontSize = 12;
                                Table5.Margin = new Thickness(0, 0, 0, 2);
                                Table5.Height = 35;
                                break;

                            case var language when language == hECL.BECh.EECs(1580054642 ^ 1580114848):
                                // This key ignores NagType and the setup type. It also sets the
                                // unlock button's font and width, which only two cases in this
                                // switch touch.
                                HeaderText.FontSize = 16;
                                Header_Desc.FontSize = 13;
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                BtnUnlockPRO.FontSize = 15;
                                BtnUnlockPRO.Width = 370;
                                break;

                            // The header font changes here only for the NL_ONE_TIME_EMAIL_REGISTER
                            // setup; otherwise it keeps its earlier size.
                            case var language when language == hECL.BECh.EECs(-918912688 ^ -918924686):
                                Header_Desc.FontSize = 13;
                                Table5.FontSize = 12;
                                if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                break;

                            case var language when language == hECL.BECh.EECs(-1409255214 ^ -1409067422):
                                HeaderText.FontSize = 18;
                                Header_Desc.FontSize = 13;
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                break;

                            // Only the description changes here, and its top margin becomes 65
                            // only for NL_ONE_TIME_EMAIL_REGISTER.
                            case var language when language == hECL.BECh.EECs(608453493 ^ -296661541 ^ -904522420):
                                Header_Desc.FontSize = 13;
                                if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    Header_Desc.Margin = new Thickness(10, 65, 0, 0);
                                }
                                break;

                            case var language when language == hECL.BECh.EECs(~1706490082 ^ -1706418953):
                                // FreeTrialOver alone gets the smaller 18/12 pair and a top margin
                                // of 65. Other types start at 20/13 and move to the same 18/12/65
                                // values when the setup type is NL_ONE_TIME_EMAIL_REGISTER.
                                if (NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 18;
                                    Header_Desc.FontSize = 12;
                                    Header_Desc.Margin = new Thickness(10, 65, 0, 0);
                                    Table5.FontSize = 12;
                                }
                                else
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Table5.FontSize = 12;
                                    if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.FontSize = 12;
                                        Header_Desc.Margin = new Thickness(10, 65, 0, 0);
                                    }
                                }
                                break;

                            case var language when language == hECL.BECh.EECs(-1422680504 ^ -1422883454):
                                HeaderText.FontSize = 20;
                                Header_Desc.FontSize = 12;
                                BtnUnlockPRO.FontSize = 16;
                                break;

                            // Two keys share this branch. It uses a top margin of 75, and it sets
                            // Table5 to 11 whatever the NagType.
                            case var language when language == hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280147641)
                                                || language == hECL.BECh.EECs(~-840260243 ^ 840428550):
                                if (NagType == aQ6A.BQ6F.eTrialNag.UnlockProVersion || NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 75, 0, 0);
                                }
                                else
                                {
                                    Header_Desc.FontSize = 13;
                                    if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        Header_Desc.Margin = new Thickness(10, 75, 0, 0);
                                    }
                                }
                                Table5.FontSize = 11;
                                break;

                            case var language when language == hECL.BECh.EECs(1557195697 ^ 1557393475):
                                // UnlockProVersion and FreeTrialOver get 20 with a margin of 60.
                                // Other types get a header of 22 with a margin of 30, which
                                // changes to 18 with a margin of 60 for
                                // NL_ONE_TIME_EMAIL_REGISTER.
                                if (NagType == aQ6A.BQ6F.eTrialNag.UnlockProVersion || NagType == aQ6A.BQ6F.eTrialNag.FreeTrialOver)
                                {
                                    HeaderText.FontSize = 20;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                else
                                {
                                    HeaderText.FontSize = 22;
                                    Header_Desc.FontSize = 13;
                                    Header_Desc.Margin = new Thickness(10, 30, 0, 0);
                                    if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                    {
                                        HeaderText.FontSize = 18;
                                        Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                    }
                                }
                                break;

                            // Nothing changes for this key unless the setup type is
                            // NL_ONE_TIME_EMAIL_REGISTER.
                            case var language when language == hECL.BECh.EECs(-121654585 ^ -121853635):
                                if (hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                                {
                                    HeaderText.FontSize = 18;
                                    Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                }
                                break;
                        }

                        // A second pass over the same lowercased value picks the money-back image.
                        // It does not depend on NagType, and a value with no case keeps the
                        // current image.
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            case var language when language == hECL.BECh.EECs(~979156240 ^ -979347163):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(1948553402 ^ 1948756542), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(639307425 ^ 639112523):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-1422680504 ^ -1422875402), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391123440):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(419175247 >> 2 ^ 104610859), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810708160):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-1182414675 ^ -1182338329), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896542259):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896545713), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(~-939776427 ^ 939573840):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-2101895058 ^ -2102093054), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(-905931215 << 5 ^ 1074819252):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(~-1963404881 ^ 1963202038), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(1372389571 ^ 1372461873):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-132609970 ^ -132402262), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(1349317165 ^ 1349512751):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46513411), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(1868497485 >> 6 ^ 29208363):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-918912688 ^ -918962936), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(-730138224 ^ -730209726):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902886970), UriKind.Relative));
                                break;
                            case var language when language == hECL.BECh.EECs(196081577 ^ 195882099):
                                imgMoneyBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-1484225169 ^ -1484015197), UriKind.Relative));
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Extra sizing that only Loaded_Nag calls, and only for UnlockProVersion, after
        /// Purchase_MaxLimit_Show. It therefore overrides the earlier values for the two keys it
        /// handles. Unlike that method, it also sets HeaderText's own margin. It repeats the null
        /// check and an early exclusion test, and it swallows errors in the same way.
        /// </summary>
        public void Purchase_MaxPCLimit_Show()
        {
            try
            {
                if (cQUb.MQUf.yQf7() != null)
                {
                    if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(2147257168 ^ 2147301796))
                    {
                        switch (cQUb.MQUf.yQf7().KQUz().ToLower())
                        {
                            // Worked case: this key ends with a header of 18, a description of 12
                            // placed 60 down, the header 10 from the top, and Table5 at 12.
                            case var language when language == hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280149329):
                                HeaderText.FontSize = 18;
                                Header_Desc.FontSize = 12;
                                HeaderText.Margin = new Thickness(10, 10, 0, 0);
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                Table5.FontSize = 12;
                                break;

                            // This key keeps the description font from the first pass and enlarges
                            // the header to 22.
                            case var language when language == hECL.BECh.EECs(-984449870 ^ -984520880):
                                HeaderText.FontSize = 22;
                                HeaderText.Margin = new Thickness(10, 10, 0, 0);
                                Header_Desc.Margin = new Thickness(10, 60, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region Window Events

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // && binds tighter than ||, so the test reads as (Alt+F4) or Tab. WPF reports Alt
                // combinations as Key.System and puts the actual key in SystemKey. Marking the
                // event handled stops Alt+F4 from closing the window and Tab from moving focus.
                if (e.Key == Key.System && e.SystemKey == Key.F4 || e.Key == Key.Tab)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // This handler writes through ucg with the message appended to the text. The other
                // handlers pass the message to HcS as a separate argument.
                Logger.ucg(hECL.BECh.EECs(-764505011 << 4 ^ 652895764) + ex.Message);
            }
        }

        /// <summary>
        /// Runs once per load (see the constructor): it fills the window, then reports a Show
        /// action. Only three NagType values have their own Nags entry. Every other value, e.g.
        /// PlanExpired or FreeTrialOverJunk, is reported as NagFreeTrialOver.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Loaded_Nag();
                switch (NagType)
                {
                    case aQ6A.BQ6F.eTrialNag.FreeTrialOver:
                        // The trailing arguments, two true flags and five empty strings, are the
                        // same in every kQG9 call in this class; only the Nags name and the
                        // AppActions value change.
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.Show.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.BeforeExit:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagBeforeExit.ToString(),
                            aQ6A.BQ6F.AppActions.Show.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.UnlockProVersion:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagUpgradeToPRO.ToString(),
                            aQ6A.BQ6F.AppActions.Show.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    default:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.Show.ToString(),
                            true, true, "", "", "", "", "");
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885097647), ex.Message);
            }
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same NagType-to-Nags mapping as Window_Loaded, with BTN_Close as the
                // action. IsUnlockClicked stays false on this path, which separates it from the
                // unlock button.
                switch (NagType)
                {
                    case aQ6A.BQ6F.eTrialNag.FreeTrialOver:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Close.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.BeforeExit:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagBeforeExit.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Close.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.UnlockProVersion:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagUpgradeToPRO.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Close.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    default:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Close.ToString(),
                            true, true, "", "", "", "", "");
                        break;
                }

                // Close runs before the exit calls, so the window's own closing events still run
                // before the process ends.
                Close();

                if (NagType == aQ6A.BQ6F.eTrialNag.BeforeExit)
                {
                    // For BeforeExit, closing the nag ends the application. The WinForms loops are
                    // asked to exit first, then Environment.Exit(0) ends the process with exit
                    // code 0 and does not return.
                    System.Windows.Forms.Application.Exit();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(376761963 ^ 376912213), ex.Message);
            }
        }

        private void imgMoneyBack_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // LQ6H is passed directly to Process.Start. If starting fails, only the message is
                // logged and the window stays open.
                System.Diagnostics.Process.Start(UQBx.HQBT.LQ6H);
            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(1426010200 << 2 ^ 1409226478),
                    ex.Message);
            }
        }

        private void BtnUnlockPRO_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same NagType-to-Nags mapping as the other handlers, with BTN_Unlock_PRO
                // as the action.
                switch (NagType)
                {
                    case aQ6A.BQ6F.eTrialNag.FreeTrialOver:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Unlock_PRO.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.BeforeExit:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagBeforeExit.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Unlock_PRO.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    case aQ6A.BQ6F.eTrialNag.UnlockProVersion:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagUpgradeToPRO.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Unlock_PRO.ToString(),
                            true, true, "", "", "", "", "");
                        break;

                    default:
                        aQ6A.BQ6F.CQ8R.kQG9(aQ6A.BQ6F.Nags.NagFreeTrialOver.ToString(),
                            aQ6A.BQ6F.AppActions.BTN_Unlock_PRO.ToString(),
                            true, true, "", "", "", "", "");
                        break;
                }

                // Set before Close, so code that reads the flag once the window has closed sees
                // true. Only this handler ever sets it.
                IsUnlockClicked = true;
                Close();

            }
            catch (Exception ex)
            {
                Logger.HcS(hECL.BECh.EECs(-121654585 ^ -121871065),
                    ex.Message);
            }
        }

        #endregion

        #endregion

        #region Flags

        /// <summary>
        /// Created per instance in the constructor. Every logging catch block in this class writes
        /// through it.
        /// </summary>
        public lcM.Ucb Logger;


        /// <summary>
        /// Static, so every instance shares it. Set it before creating and showing a window; the
        /// value persists for later windows until it is changed.
        /// </summary>
        public static aQ6A.BQ6F.eTrialNag NagType;

        /// <summary>
        /// Set to false by the constructor and to true only by BtnUnlockPRO_Click. Closing through
        /// btnClose_Click leaves it false.
        /// </summary>
        public bool IsUnlockClicked;

        #endregion
    }
}
