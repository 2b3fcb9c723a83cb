/*
 * A WPF user control that hosts a personal vault tab and a backup and restore tab. The constructor
 * loads localized strings and applies language-dependent sizing, and the Loaded handler uses the
 * setup type to pick the first tab and decide whether the vault tab is hidden. Clicks on a tab are
 * caught in the preview mouse handler and routed by TabItem name into
 * TCResueCentreSelectionChange. That method sets SelectedIndex and builds a new child control
 * every time. Each step catches its own exceptions and hands the message to the log service
 * instead of rethrowing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text;
using System.Collections.ObjectModel;

namespace RescueCentreScreen
{
    /// <summary>
    /// Interaction logic for UCRescueCentre.xaml
    /// </summary>
    public partial class UCRescueCentre : UserControl
    {
        /// <summary>
        /// Static backing field shared by every instance; nothing here initializes it, so it stays
        /// null until the setter is used.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static ObservableCollection<LoadingInfo> packageCollection;
        public static ObservableCollection<LoadingInfo> PackageCollection
        {
            get
            {
                return packageCollection;
            }
            set
            {
                packageCollection = value;
            }
        }
        /*************************************************************************************************/
        public static StringBuilder TextBuffer;
        /*************************************************************************************************/
        public Window MainWindow;
        public JdY.RdI logService;
        public PersonalVault.UCPersonalVault vault;
        static UCRescueCentre()
        {
            // Created once for the type with an initial capacity of 11 characters; StringBuilder
            // grows past that as needed, and all instances share it.
            TextBuffer = new StringBuilder(11);
        }

        public UCRescueCentre(Window win)
        {
            // Created before the try block so the catch can always log, even when
            // InitializeComponent throws.
            logService = new JdY.RdI();
            vault = null;
            try
            {
                InitializeComponent();
                LoadStrings();
                CommonLangChanges();
                // Assigned last inside the try, so if anything above throws, MainWindow stays null
                // and the child controls built later receive a null window.
                MainWindow = win;
            }
            catch (Exception ex)
            {
                logService.cV6("Exception | UCRescueCentre() | " + ex.Message);
            }
        }
        public static void RunInMainThread(Action action)
                    {
                        // Dispatcher.Invoke is synchronous: the caller blocks until the action has
                        // run on the UI thread.
                        Application.Current.Dispatcher.Invoke(action);
                    }
        /// <summary>
        /// loads the UI strings language based
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE_HEADING");
                TxtAppHeading2.Text = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE");
                TbPersonalVault .Header = vqdk.IqdW.LoadString("IDS_STR_RESCUE_CENTRE_VAULT");
                TbBackupRestore.Header = vqdk.IqdW.LoadString("IDS_SETTINGS_BACKUP_TAB_TITLE");
            }
            catch (Exception ex)
            {
                logService.cV6("Exception | loadStrings() | " + ex.Message);
            }
        }
        public PersonalVault.UCPersonalVault LaunchVaultControl()
        {
            // Each call builds a new vault control and overwrites the vault field; an earlier
            // instance is not reused.
            vault = new PersonalVault.UCPersonalVault(MainWindow);
            // LoadPersonalVault runs before the control is returned and placed in the tab.
            vault.LoadPersonalVault();
            PersonalVault.UCPersonalVault VaUtl = vault;
            return VaUtl;
        }
        private void UCRescueCentre_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // In the one-time email registration setup type, the vault tab is collapsed and
                // the control opens on backup and restore; every other setup type opens on the
                // vault.
                bool bCurrentReturn = (cqVA.pqVB.EqVz() == wbp.NbF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER);
                if (bCurrentReturn)
                {
                    TbPersonalVault.Visibility = Visibility.Collapsed;
                    TCResueCentreSelectionChange("TbBackupRestore");
                }
                else
                {
                    TCResueCentreSelectionChange("TbPersonalVault");
                }
            }
            catch (Exception ex)
            {
                logService.cV6("Exception | UserControl_Loaded() | " + ex.Message);
            }
        }
        private void TCResueCentreSelectionChange(string Tabname)
        {
            try
            {
                // The cases must match the TabItem x:Name values in the XAML; any other name falls
                // to default, which opens the vault just as the first case does.
                switch (Tabname)
                {
                    case "TbPersonalVault":
                        {
                            TCResueCentre.SelectedIndex = 0;
                            TbPersonalVault.Content = LaunchVaultControl();
                            break;
                        }
                    case "TbBackupRestore":
                        {
                            // Index 1 is the registry backups tab, the second TabItem in the XAML.
                            TCResueCentre.SelectedIndex = 1;
                            // A new backup control replaces the tab content on every selection, so
                            // state from an earlier visit is not kept.
                            TbBackupRestore.Content = new WRC.UC.ucBackupRestore(MainWindow);
                            break;
                        }
                    default:
                        {
                            TCResueCentre.SelectedIndex = 0;
                            TbPersonalVault.Content = LaunchVaultControl();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                logService.cV6("Exception | TCResueCentre_SelectionChanged() | " + ex.Message);
            }
        }
        /// <summary>
        /// Handles the Tabs Navigational Control Click
        /// </summary>
        private void TCResueCentre_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Only clicks whose routed source is a TabItem itself are routed; clicks on other
                // elements pass through to the TabControl untouched.
                if (e.Source is TabItem)
                {
                    TabItem menuItem = (TabItem)e.Source;
                    if (menuItem != null)
                    {
                        TCResueCentreSelectionChange(menuItem.Name);
                        // Marking the event handled stops the TabControl's own click selection, so
                        // only the index set by the switch applies.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                logService.wV9("TCResueCentre_PreviewMouseLeftButtonDown()", ex.Message);
            }
        }
        /// <summary>
        /// Handles all the language UI based changes
        /// </summary>
        private void CommonLangChanges()
        {
            try
            {
                if (gqNH.AqN5.rqZp() != null)
                {
                    // The language code is lower-cased, so "DE" gives "de": the backup tab becomes
                    // 280 wide with font size 13, and the second heading drops to 14; "en" keeps
                    // the XAML values.
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        TbBackupRestore.Width = 280;
                        TbBackupRestore.FontSize = 13;
						
                        switch (gqNH.AqN5.rqZp().YqNf().ToLower())
                        {
                            case "ru":
                                {
                                    TbBackupRestore.FontSize = 13;
                                    break;
                                }
                            case "de":
                                {
                                    TxtAppHeading2.FontSize = 14;
                                    break;
                                }
                            default: break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one logs through wV9 with the method label and
                // message passed separately.
                logService.wV9(" |AllLanguageBasedUIChange()", ex.Message);
            }
        }
    }
}
