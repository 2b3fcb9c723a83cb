/*
 * A WPF user control with two tabs that builds each tab's content only when that tab is chosen.
 * The constructor loads the header texts and applies size changes for the current language. On
 * Loaded, the setup type picks the first tab. Later header clicks are caught in the preview mouse
 * handler and sent through SelectTab, which creates a new content object for the chosen tab and
 * passes lPK5 to it as the owner window. Each method catches its own exceptions and hands the
 * message to MPKy.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;


namespace nP0X
{
    /// <summary>
    /// Interaction logic for UCRescueCentre.xaml
    /// </summary>
    public partial class BP0N : System.Windows.Controls.UserControl
    {
        //Public
        public static StringBuilder HPKb = new StringBuilder(11);
        /// <summary>
        /// Static, so every BP0N instance reads and replaces the same collection through jP0z and
        /// NPKW.
        /// </summary>
        private static System.Collections.ObjectModel.ObservableCollection<GPFV.PPFB>
        rescueItems;
        public System.Windows.Window lPK5;

        //Public Static
        public static System.Collections.ObjectModel.ObservableCollection<GPFV.PPFB>
        jP0z() // get property
        {
            return rescueItems;
        }

        public static void
        NPKW( // set property
                System.Collections.ObjectModel.ObservableCollection<GPFV.PPFB>
                value)
        {
            rescueItems = value;
        }

        //Public Fields
        public ieA.yet MPKy = new ieA.yet();

        public CP01.rP0O fPKu = null;

        public jPMs.WPMj UPKU = null;

        public
        BP0N( // constructor
                System.Windows.Window owner)
        {
            // A throw anywhere in this block is caught, so the control is still created. lPK5 is
            // assigned last, so if an earlier step throws it stays null and later tabs get null as
            // their owner.
            try
            {
                InitializeComponent();

                //LoadStrings
                GP0G();

                LanguageBasedUIChange();

                lPK5 = owner;
            }

            catch (Exception ex)
            {
                this.MPKy.nef("Exception | " + "UCRescueCentre() | " + ex.Message);
            }
        }

        //UI Invoke
        public static void
        iP07(System.Action action) // UIInvoke
        {
            // Dispatcher.Invoke runs the action on the UI thread and blocks the caller until it
            // finishes.
            System.Windows.Application.Current
            .Dispatcher
            .Invoke(action);
        }

        private void
        CallSetupUserControl()
        {
            iP07(() => { });
        }

        private void
        CallLocalCleaner()
        {
            iP07(() => { });
        }

        public void
        GP0G() // LoadStrings
        {
            try
            {
                // All four assignments share one try block, so a failure on one key leaves the
                // later headers unset.
                TxtAppHeading.Text =
                hPGs.BPGj.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
                TxtAppHeading2.Text =
                hPGs.BPGj.LoadString("IDS_STR_RESCUE_CENTRE");
                TbPersonalVault.Header =
                hPGs.BPGj.LoadString("IDS_STR_RESCUE_CENTRE_VAULT");
                TbBackupRestore.Header =
                hPGs.BPGj.LoadString("IDS_SETTINGS_BACKUP_TAB_TITLE");
            }

            catch (Exception ex)
            {
                this.MPKy.nef("Exception | " + "loadStrings() | " + ex.Message);
            }
        }

        public CP01.rP0O
        SP0k() // Make PersonalVault
        {
            // Each call builds a new rP0O and overwrites fPKu, so choosing the vault tab again
            // replaces its content instead of reusing it.
            this.fPKu = new CP01.rP0O(this.lPK5);

            //Populate
            this.fPKu.YP0J();

            var personalVault = this.fPKu;
            return personalVault;
        }

        //Init BackupRestore
        public jPMs.WPMj
        zP0f() // Make BackupRestore
        {
            // Unlike SP0k, no populate call is made on the new object before it is returned.
            this.UPKU = new jPMs.WPMj(this.lPK5);
            var backupRestore = this.UPKU;
            return backupRestore;
        }

        //EventHandlers
        private void
        UserControl_Loaded(
                object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Only the NL_ONE_TIME_EMAIL_REGISTER setup type hides the vault tab and opens
                // backup; every other value opens the vault tab.
                if (
                    gPkG.GPkA.uPf9()
                    == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER
                )
                {
                    this.TbPersonalVault.Visibility =
                    System.Windows.Visibility.Collapsed;

                    this.SelectTab("TbBackupRestore");
                }

                else
                {
                    //By deafult PC Vault open
                    this.SelectTab("TbPersonalVault");
                }
            }

            catch (Exception ex)
            {
                this.MPKy.nef("Exception | " + "UserControl_Loaded() | " + ex.Message);
            }
        }

        private void
        SelectTab( // TCResueCentre_SelectionChanged
                string tabName)
        {
            try
            {
                // Names match the TabItem names, so a header click passes its own Name. The
                // indexes assume the vault tab is first (0) and backup second (1). Any other name
                // falls back to the vault tab.
                switch (tabName)
                {
                    case "TbPersonalVault":
                        this.TCResueCentre.SelectedIndex = 0;
                        this.TbPersonalVault.Content = this.SP0k();
                        break;

                    case "TbBackupRestore":
                        this.TCResueCentre.SelectedIndex = 1;
                        this.TbBackupRestore.Content = this.zP0f();
                        break;

                    default:
                        this.TCResueCentre.SelectedIndex = 0;
                        this.TbPersonalVault.Content = this.SP0k();
                        break;
                }
            }

            catch (Exception ex)
            {
                this.MPKy.nef("Exception | " + "TCResueCentre_SelectionChanged() | " + ex.Message);
            }
        }

        private void
        TCResueCentre_PreviewMouseLeftButtonDown(
                object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // The code acts only when the event's Source is a TabItem; for any other source
                // the TabControl handles the click itself.
                if (e.Source as System.Windows.Controls.TabItem != null)
                {
                    var tabItem =
                        (System.Windows.Controls.TabItem)e.Source as
                        System.Windows.Controls.TabItem;

                    if (tabItem != null)
                    {
                        //Select the Selected Tab
                        this.SelectTab(tabItem.Name);
                        // Marking the preview event handled stops the TabControl's own selection
                        // on this click, so the tab changes and its content is built only through
                        // SelectTab.
                        e.Handled = true;
                    }

                }
            }

            catch (System.Exception ex)
            {
                // This handler reports through MPKy.gek with the method name and message as
                // separate arguments, not through nef.
                this.MPKy.gek(

                    "TCResueCentre_PreviewMouseLeftButtonDown()",
                    ex.Message
                );
            }
        }

        //UI Helper Methods
        private void
        LanguageBasedUIChange()
        {
            try
            {
                // iPAd() is checked for null before VPAI() is read. Any code other than "en"
                // widens the backup tab to 280 and sets its font to 13. For example, "de" gives
                // width 280, font 13 and a TxtAppHeading2 font of 14. English keeps the XAML
                // values.
                if (
                    IPAP.LPAW.iPAd() != null
                    && IPAP.LPAW.iPAd().VPAI().ToLower() != "en"
                )
                {
                    this.TbBackupRestore.Width = 280;
                    this.TbBackupRestore.FontSize = 13.0;

                    switch (IPAP.LPAW.iPAd().VPAI().ToLower())
                    {
                        case "ptbr":
                            break;

                        case "ru":
                            this.TbBackupRestore.FontSize = 13.0;
                            break;

                        case "es":
                            break;

                        case "it":
                            break;

                        case "de":
                            this.TxtAppHeading2.FontSize = 14;
                            break;

                        case "fr":
                            break;

                        case "fi":
                            break;

                        case "sv":
                            break;

                        case "da":
                            break;

                        case "no":
                            break;

                        case "nl":
                            break;

                        case "ja":
                            break;
                    }
                }
            }

            catch (Exception ex)
            {
                // The language size changes stay optional: a failure here is only reported, and
                // the control keeps its XAML sizes.
                this.MPKy.gek(" |" + "AllLanguageBasedUIChange()", ex.Message);
            }
        }
    }
}
