/*
 * Runs a WPF user control that holds a two-tab control: a personal vault tab and a backup/restore
 * tab. The constructor loads the XAML, fills in localized heading and tab texts, adjusts the
 * backup tab's look based on the current culture code, and then stores the host window. A tab
 * click goes through TabControl_Clicked to SelectTabs, which selects that tab's index and builds a
 * new panel for it on every call, passing in the host window. Failures are caught at each step and
 * handed to Reporter, not rethrown.
 */
namespace Vault.Ui
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion

    /// <summary>
    ///     Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        #region Private Attributes

        /// <summary>
        /// Static, so one value is shared by every MainView instance; it stays null until
        /// SetSharedItems is called, and GetSharedItems returns it unchanged.
        /// </summary>
        private static ObservableCollection<VaultItem> _mBackupLastSts;

        #endregion

        #region Public Attributes

        /// <summary>
        /// Static buffer shared across instances, starting with capacity 11 and growing as text is
        /// appended.
        /// </summary>
        public static StringBuilder LogBuffer = new StringBuilder(11);
        /// <summary>
        /// Assigned last in the constructor, so if an earlier step throws it stays null, and any
        /// panel created later receives null.
        /// </summary>
        public Window HostWindow;
        public ErrorReporter Reporter;
        public PersonalVaultPanel VaultPanel;
        public BackupRestorePanel BackupPanel;

        #endregion

/// <summary>
/// Gets the shared items.
/// </summary>
/// <returns>The ObservableCollection{VaultItem}.</returns>
        public static ObservableCollection<VaultItem> GetSharedItems()
        {
            return _mBackupLastSts;
        }

/// <summary>
/// Sets the shared items.
/// </summary>
/// <param name="value">The value<see cref="ObservableCollection{VaultItem}"/>.</param>
        public static void SetSharedItems(ObservableCollection<VaultItem> value)
        {
            _mBackupLastSts = value;
        }

/// <summary>
/// Initializes a new instance of the <see cref="MainView"/> class.
/// </summary>
/// <param name="container">The container<see cref="Window"/>.</param>
        public MainView(Window container)
        {
            // Created before the try block so the catch handler can use it.
            Reporter = new ErrorReporter();
            VaultPanel = null;
            BackupPanel = null;
            try
            {
                
                // Must run before the next two calls, because both of them set properties on named
                // XAML elements that exist only after this.
                InitializeComponent();
                ApplyLocalizedText();
                BindTooltipText();
                HostWindow = container;
            }
            catch(Exception ex)
            {
                Reporter.StackTrace("Resue ScreenConstructor:"+ex.Message);
            }
        }

/// <summary>
/// The InvokeOnDispatcher.
/// </summary>
/// <param name="method">The method<see cref="Action"/>.</param>
        public static void InvokeOnDispatcher(Action method)
        {
            // Invoke is synchronous: the caller waits until the action has finished on the
            // application's UI dispatcher thread.
            Application.Current.Dispatcher.Invoke(method);
        }

/// <summary>
/// The ApplyLocalizedText.
/// </summary>
        public void ApplyLocalizedText()
        {
            try
            {
                // Each text comes from a resource key; if a lookup throws, the remaining
                // assignments in this block are skipped.
                TxtAppHeading.Text = ResourceStrings.LoadString("oafmMTXT");
                TxtAppHeading2.Text = ResourceStrings.LoadString("oafmMTXT2");
                TbPersonalVault.Header = ResourceStrings.LoadString("oafmMPV");
                TbBackupRestore.Header = ResourceStrings.LoadString("oafmMBR");
            }
            catch (Exception ex)
            {
                Reporter.StackTrace("Multilanguage Exception " + ex.Message);
            }
        }

/// <summary>
/// The CreatePersonalVaultPanel.
/// </summary>
/// <returns>The <see cref="PersonalVaultPanel"/>.</returns>
        public PersonalVaultPanel CreatePersonalVaultPanel()
        {
            
             // Every call replaces VaultPanel with a new instance, and CmnHeading runs on it
             // before it is handed back to be used as tab content.
             VaultPanel = new PersonalVaultPanel(HostWindow);
            VaultPanel.CmnHeading();
           PersonalVaultPanel panel = VaultPanel;
           
            return panel;
        }

/// <summary>
/// The CreateBackupRestorePanel.
/// </summary>
/// <returns>The <see cref="BackupRestorePanel"/>.</returns>
        public BackupRestorePanel CreateBackupRestorePanel()
        {
             // As with the vault panel, each call creates and stores a new instance, replacing the
             // previous one.
             BackupPanel = new BackupRestorePanel(HostWindow);
            BackupRestorePanel panel = BackupPanel;
           
            return panel;
        }

/// <summary>
/// The TabControlEvents.
/// </summary>
/// <param name="sender">The sender<see cref="object"/>.</param>
/// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
        void TabControlEvents(object sender, RoutedEventArgs e)
        {
            try
            {
                // Always goes to the personal vault tab, whatever raised the event.
                SelectTabs("PCVault");
            }
            catch (Exception ex)
            {
                Reporter.StackTrace("TabControlEvents() Event: " + ex.Message);
            }
        }

/// <summary>
/// The SelectTabs.
/// </summary>
/// <param name="hr">The hr<see cref="string"/>.</param>
        private void SelectTabs(string hr)
        {
            try
            {
                string tabName = hr;

                // Matching is exact and case-sensitive against the tab's Name. Clicking the item
                // named "TbBackupRestore" selects index 1; a name like "TbPersonalVault" matches
                // no case, so it falls to default and selects index 0 with a fresh vault panel.
                switch (tabName)
                {
                    case "PCVault":
                        {
                            TCResueCentre.SelectedIndex = 0;
                            TbPersonalVault.Content = CreatePersonalVaultPanel();
                        }
                        break;
                    case "BackupRestore":
                    case "TbBackupRestore":
                        {
                            TCResueCentre.SelectedIndex = 1;
                            TbBackupRestore.Content = CreateBackupRestorePanel();
                        }
                        break;
                    default:
                        {
                            TCResueCentre.SelectedIndex = 0;
                            TbPersonalVault.Content = CreatePersonalVaultPanel();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Reporter.StackTrace("Resue ScreenConstructor Fallback Exception Resue:" + ex.Message);
            }
        }

/// <summary>
/// The TabControl_Clicked.
/// </summary>
/// <param name="sender">The sender<see cref="object"/>.</param>
/// <param name="e">The e<see cref="System.Windows.Input.MouseButtonEventArgs"/>.</param>
        private void TabControl_Clicked(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only clicks whose routed source is a TabItem are handled; clicks that start from
                // any other element pass through untouched.
                if (e.Source is TabItem)
                {
                    TabItem selectedTab = (TabItem)e.Source;
                    if (selectedTab != null)
                        SelectTabs(selectedTab.Name);

                    // Stops the event from routing further once this handler has dealt with the
                    // tab click.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                // This catch logs through SaveLogs rather than StackTrace.
                Reporter.SaveLogs("Critical Exception in TabControl Events", ex.Message);
            }
        }

/// <summary>
/// The BindTooltipText.
/// </summary>
        private void BindTooltipText()
        {
            try
            {
                if (LanguageEntry.Current != null)
                {
                    // The culture code is lower-cased before comparing, so "Modern" also matches
                    // and leaves every size unchanged. A null CultureCode throws here and ends up
                    // at the catch below.
                    if (LanguageEntry.Current.CultureCode.ToLower() != "modern")
                    {
                        // Any code other than "modern" gets this width and font size. For example,
                        // "minimalist" gives width 280 and font size 13, and then the switch below
                        // sets TxtAppHeading2 to font size 14.
                        TbBackupRestore.Width = 280;
                        TbBackupRestore.FontSize = 13;
                        switch (LanguageEntry.Current.CultureCode.ToLower())
                        {
                            case "modern": TbBackupRestore.FontSize = 13; break;
                            case "dark": break;
                            case "gerryrigged": break;
                            case "light": break;
                            case "gmd autos": break;
                            case "minimalist": TxtAppHeading2.FontSize = 14;  break;
                            case "classic": break;
                            case "wavelengths": break;
                        }
                    }
                }
           }
           catch (Exception ex)
           {
                // Sizing failures are logged through SaveLogs; construction carries on without
                // them.
                Reporter.SaveLogs("Bind Tooltip Exception", ex.Message);
           }
        }
    }
}
