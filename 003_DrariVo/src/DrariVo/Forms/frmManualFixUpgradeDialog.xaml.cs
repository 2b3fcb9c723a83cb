/*
 * A WPF window that offers an upgrade in place of a manual fix and records which way the user
 * closed it. The constructor fills headings, feature rows, footer and button texts from keyed
 * strings through vqdk.IqdW.LoadString, choosing the title by the static ManualFixModule, then
 * adjusts margins and font sizes for the current language. The upgrade button sets
 * UpgradeRequested to true, while the manual fix button and the close icon set it to false, and
 * each then closes the window. Because ManualFixModule is static and read during construction, it
 * has to be assigned before the window is created.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace DrariVo.Forms
{
    public partial class FrmManualFixUpgradeDialog : Window
    {
        static FrmManualFixUpgradeDialog()
        {
            gSXj.kSXC.BSXE();
            oSwT.HSwG.mSjp();
        }

        /// <summary>
        /// Logger is assigned before either loader runs because both catch blocks log through it,
        /// and the strings are loaded before the language tweaks so the sizes apply to the final
        /// texts.
        /// </summary>
        public FrmManualFixUpgradeDialog()
        {
            oSwT.HSwG.mSjp();
            InitializeComponent();

            // Create of an instance
            Logger = new JdY.RdI();

            LoadStringsFromINI();

            MultilingualChanges();
        }

        private void LoadStringsFromINI()
        {
            try
            {
                txtUpgradeDesc.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_SUB_HEADING");
                // The inlines are cleared first so the loaded text replaces whatever the XAML
                // placed in the link instead of being appended after it.
                UpgradeNowLink.Inlines.Clear();
                UpgradeNowLink.Inlines.Add(vqdk.IqdW.LoadString("IDS_STR_CLICK_TO_UPGRADE"));
                //Loading Head Content & Features
                Table_Header.Text = vqdk.IqdW.LoadString("STR_WHY_UPGRADE");
                Table1.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE1_New");
                Table2.Text = vqdk.IqdW.LoadString("IDS_STR_HOME_FEATURE2");
                Table3.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE3");
                // The template placeholder is removed and the ends trimmed, so a string such as
                // "{0} Temp files" becomes " Temp files" and then "Temp files"; a placeholder in
                // the middle leaves a double space that Trim does not remove.
                Table4.Text = vqdk.IqdW.LoadString("IDS_UPGRADE_NOW_ITEM_TEMP").Replace("{0}", "").Trim();
                Table5.Text = vqdk.IqdW.LoadString("STR_FREETRIAL_FEATURE5");
                txtFooterText1.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_FOOTER_TEXT1");
                txtFooterText2.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_FOOTER_TEXT2");
                btnManualFix.Content = vqdk.IqdW.LoadString("STR_BTN_MANUAL_FIX");
                btnUpgradeNowTxt.Text = vqdk.IqdW.LoadString("IDS_MSG_UPGRADE_NOW_NAG_UPGRADE_NOW");

                // Several modules share one heading key: Temp, InvalidRegistry and Malware use the
                // "All" heading, while Identity, OldDownloads and LargeFiles use the "One"
                // heading. There is no default branch, so an enum value not listed here keeps the
                // title text from the XAML.
                switch (ManualFixModule)
                {
                    case i6kl.MainWindow.eManualFixModule.Junk:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_JUNK");
                        break;
                    case i6kl.MainWindow.eManualFixModule.Temp:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_All");
                        break;
                    case i6kl.MainWindow.eManualFixModule.InvalidRegistry:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_All");
                        break;
                    case i6kl.MainWindow.eManualFixModule.Identity:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_One");
                        break;
                    case i6kl.MainWindow.eManualFixModule.Malware:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_All");
                        break;
                    case i6kl.MainWindow.eManualFixModule.DU:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_DU");
                        break;
                    case i6kl.MainWindow.eManualFixModule.OldDownloads:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_One");
                        break;
                    case i6kl.MainWindow.eManualFixModule.LargeFiles:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_One");
                        break;
                    case i6kl.MainWindow.eManualFixModule.StartupManager:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_STARTUP");
                        // StartupManager, UninstallManager and DAP also replace the sub
                        // heading that was set above. The other modules keep the generic sub
                        // heading.
                        txtUpgradeDesc.Text = vqdk.IqdW.LoadString("IDS_STR_WHY_UPGRADE_TEXT");
                        break;
                    case i6kl.MainWindow.eManualFixModule.UninstallManager:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_UNINSTALL");
                        txtUpgradeDesc.Text = vqdk.IqdW.LoadString("IDS_STR_WHY_UPGRADE_TEXT");
                        break;
                    case i6kl.MainWindow.eManualFixModule.DAP:
                        txtTitle.Text = vqdk.IqdW.LoadString("IDS_STR_MANUAL_UPGRADE_HEADING_DAP");
                        txtUpgradeDesc.Text = vqdk.IqdW.LoadString("IDS_STR_WHY_UPGRADE_TEXT");
                        break;

                }
            }
            catch (Exception ex)
            {
                // A failure part way through only gets logged, so the dialog still opens with the
                // texts set before the exception and the XAML defaults for the rest.
                Logger.wV9("FrmManualFixUpgradeDialog|LoadStringsFromINI()", ex.Message);

            }
        }

        /// <summary>
        /// Choosing the manual fix counts as declining the upgrade, so the flag is cleared before
        /// the window closes.
        /// </summary>
        private void btnManualFix_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpgradeRequested = false;
                Close();

            }
            catch (Exception ex)
            {
                Logger.wV9("FrmManualFixUpgradeDialog|btnManualFix_Click()", ex.Message);

            }
        }

        public JdY.RdI Logger = null;
        /// <summary>
        /// Being static, the module value outlives each dialog: a window created without assigning
        /// it shows the title for whichever module was set last, or Junk if none ever was.
        /// </summary>
        public static i6kl.MainWindow.eManualFixModule ManualFixModule = i6kl.MainWindow.eManualFixModule.Junk;

        /// <summary>
        /// Backing field for UpgradeRequested, so a new window starts out reporting that no upgrade
        /// was chosen.
        /// </summary>
        private Boolean upgArg = false;

        /// <summary>
        /// Layout tweaks are applied only for the listed language codes; English and any code not
        /// listed keep the sizes and margins from the XAML.
        /// </summary>
        public void MultilingualChanges()
        {
            try
            {
                // rqZp() is checked for null once and then called again for each use, so every
                // later call relies on it still returning a non-null object.
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        string cLang = gqNH.AqN5.rqZp().YqNf().ToLower();
                        // The code is lowercased before matching, so a value of "RU" becomes "ru"
                        // and moves TbUpgradeNow to a left margin of 415 and a top margin of 31,
                        // and shrinks the five feature rows to 13.
                        switch (cLang)
                        {
                            case "ru":
                                // Thickness takes left, top, right and bottom in that order, so
                                // each language moves TbUpgradeNow only horizontally and
                                // vertically, with the left offset ranging from 365 for ja and da
                                // up to 520 for nl.
                                TbUpgradeNow.Margin = new Thickness(415, 31, 0, 0);
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 13;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 14;
                                Table5.Margin = new Thickness(0, 5, 0, 0);

                                txtUpgradeDesc.FontSize = UpgradeNowLink.FontSize = 16;

                                break;
                            case "fi":
                                TbUpgradeNow.Margin = new Thickness(405, 31, 0, 0);
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 16;
                                Table5.Margin = new Thickness(0, 5, 0, 0);
                                txtUpgradeDesc.FontSize = UpgradeNowLink.FontSize = 16;
                                break;
                            case "sv":
                                TbUpgradeNow.Margin = new Thickness(383, 34, 0, 0);
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 13;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 14;
                                break;
                            case "es":
                                TbUpgradeNow.Margin = new Thickness(485, 34, 0, 0);
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 14;
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;
                                break;
                            case "ptbr":
                                TbUpgradeNow.Margin = new Thickness(445, 34, 0, 0);
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 16;
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;
                                break;
                            case "no":
                                TbUpgradeNow.Margin = new Thickness(370, 34, 0, 0);
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 18;
                                break;
                            case "it":
                                TbUpgradeNow.Margin = new Thickness(441, 30, 0, 0);
                                txtUpgradeDesc.FontSize = UpgradeNowLink.FontSize = 16;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 14;

                                break;
                            case "de":
                                TbUpgradeNow.Margin = new Thickness(425, 30, 0, 0);
                                txtUpgradeDesc.FontSize = UpgradeNowLink.FontSize = 16;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 16;
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;

                                break;

                            case "fr":
                                TbUpgradeNow.Margin = new Thickness(445, 30, 0, 0);
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 14;
                                txtUpgradeDesc.FontSize = UpgradeNowLink.FontSize = 16;
                                break;

                            case "ja":

                                TbUpgradeNow.Margin = new Thickness(365, 34, 0, 0);
                                break;
                            case "nl":


                                TbUpgradeNow.Margin = new Thickness(520, 35, 0, 0);
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 13;
                                break;
                            case "da":

                                TbUpgradeNow.Margin = new Thickness(365, 35, 0, 0);
                                Table1.FontSize = Table2.FontSize = Table3.FontSize = Table4.FontSize = Table5.FontSize = 12;
                                btnManualFix.FontSize = btnUpgradeNowTxt.FontSize = 17;
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // If the language lookup throws, only the tweaks applied before the exception take
                // effect and the remaining controls keep their XAML values.
                Logger.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }
        /// <summary>
        /// The flag is set before Close so that it already holds true by the time the window is
        /// closed.
        /// </summary>
        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UpgradeRequested = true;
                Close();

            }
            catch (Exception ex)
            {
                Logger.wV9("FrmManualFixUpgradeDialog|btnUpgradeNow_Click()", ex.Message);

            }
        }

        /// <summary>
        /// Dismissing with the close icon is handled the same way as choosing the manual fix, so it
        /// also reports that no upgrade was requested.
        /// </summary>
        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UpgradeRequested = false;
                Close();
            }
            catch (Exception ex)
            {
                Logger.wV9("FrmManualFixUpgradeDialog|CloseICon_MouseDown()", ex.Message);

            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the user chose to upgrade.
        /// </summary>
        public bool UpgradeRequested
        {
            get
            {
                return upgArg;
            }
            // Only the three close handlers assign this property, so a window closed any other way
            // keeps the value it already held, which is false on a new window.
            set
            {
                upgArg = value;
            }
        }
    }
}
