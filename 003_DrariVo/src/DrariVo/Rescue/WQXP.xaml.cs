/*
 * A WPF control with two tabs: one shows a personal vault view, the other a backup and restore
 * view. The text for the headings and tab headers comes from a string lookup, and some sizes
 * change with the current language. On load, a setup-type check decides whether the vault tab
 * stays visible and which tab opens first. Each tab selection, whether from loading or a click,
 * goes through SelectTab, which builds a new child view with the owner window. Each handler
 * catches its own exceptions and logs the message through Logger.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using lcM;
using nQnh;
using NQPg;
using oQXd;

namespace DrariVo.Rescue
{
    public partial class RescueCentreView : UserControl
    {
        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static RescueCentreView()
        {
            hECL.BECh.uEC7();
            IEJ6.jEJB.PE0K();
        }

        /// <summary>
        /// Logger is created before the try block so the catch can use it.
        /// </summary>
        public RescueCentreView(Window window)
        {
            IEJ6.jEJB.PE0K();
            this.Logger = new Ucb();
            this.PersonalVaultView = null;
            this.BackupRestoreView = null;
            try
            {
                // InitializeComponent has to run before LoadStrings and ApplyLanguageLayout,
                // because both set properties on named XAML elements. OwnerWindow is assigned
                // last, so if any earlier step throws, it stays null.
                this.InitializeComponent();
                this.LoadStrings();
                this.ApplyLanguageLayout();
                this.OwnerWindow = window;
            }
            catch (Exception ex)
            {
                this.Logger.ucg(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033424178) + ex.Message);
            }
        }

        public static ObservableCollection<OQPS> SharedItems { get; set; }

        /// <summary>
        /// Dispatcher.Invoke runs the action synchronously on the UI thread and blocks the caller
        /// until it returns.
        /// </summary>
        public static void RunOnUiThread(Action code)
        {
            Application.Current.Dispatcher.Invoke(code);
        }

        public void LoadStrings()
        {
            // All four assignments share one try block, so if one lookup throws, the rest are
            // skipped.
            try
            {
                this.TxtAppHeading.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810688476));
                this.TxtAppHeading2.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949689827));
                this.TbPersonalVault.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(1349317165 ^ 1349478135));
                this.TbBackupRestore.Header = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113770283));
            }
            catch (Exception ex)
            {
                this.Logger.ucg(hECL.BECh.EECs(2076698684 ^ 2076474734) + ex.Message);
            }
        }

        public IQXE CreatePersonalVaultView()
        {
            // Each call builds a new instance and replaces the stored reference. xQXH runs on it
            // before it is returned.
            this.PersonalVaultView = new IQXE(this.OwnerWindow);
            this.PersonalVaultView.xQXH();
            return this.PersonalVaultView;
        }

        public EQnZ CreateBackupRestoreView()
        {
            // Unlike the vault view, no extra call is made on this view after it is built.
            this.BackupRestoreView = new EQnZ(this.OwnerWindow);
            return this.BackupRestoreView;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // For this setup type the vault tab is collapsed and a different tab opens first.
                bool flag = hQMj.gQMs.oQW8() == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER;
                if (flag)
                {
                    this.TbPersonalVault.Visibility = Visibility.Collapsed;
                    this.SelectTab(hECL.BECh.EECs(-1478573388 ^ -1478666438));
                }
                else
                {
                    this.SelectTab(hECL.BECh.EECs(1948553402 ^ 1948714250));
                }
            }
            catch (Exception ex)
            {
                this.Logger.ucg(hECL.BECh.EECs(-1182414675 ^ -1182376577) + ex.Message);
            }
        }

        private void SelectTab(string tab)
        {
            try
            {
                string tabName;
                // A null or unmatched name falls through to the default below, so SelectTab(null)
                // selects index 0 with a new vault view.
                if ((tabName = tab) != null)
                {
                    if (!(tabName == hECL.BECh.EECs(1349317165 ^ 1349478301)))
                    {
                        if (tabName == hECL.BECh.EECs(~1635110988 ^ -1635141059))
                        {
                            // Index 1 has to match the position of TbBackupRestore in the XAML,
                            // just as index 0 matches TbPersonalVault.
                            TCResueCentre.SelectedIndex = 1;
                            TbBackupRestore.Content = CreateBackupRestoreView();
                            return;
                        }
                    }
                    else
                    {
                        TCResueCentre.SelectedIndex = 0;
                        TbPersonalVault.Content = CreatePersonalVaultView();
                        return;
                    }
                }
                TCResueCentre.SelectedIndex = 0;
                TbPersonalVault.Content = CreatePersonalVaultView();
            }
            catch (Exception ex)
            {
                this.Logger.ucg(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323378705) + ex.Message);
            }
        }

        private void OnTabPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The Preview event reaches this handler before the TabControl handles the click.
                bool flag = e.Source is TabItem;
                if (flag)
                {
                    TabItem tabItem = (TabItem)e.Source;
                    bool flag2 = tabItem != null;
                    if (flag2)
                    {
                        // The TabItem's Name is the lookup key, so the names in the XAML must
                        // equal the strings that SelectTab compares against.
                        this.SelectTab(tabItem.Name);
                        // Marking the event handled stops the default selection, so only SelectTab
                        // changes the tab.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.HcS(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976062571), ex.Message);
            }
        }

        private void ApplyLanguageLayout()
        {
            try
            {
                // Only the result of yQf7 is checked for null; if KQUz returns null, ToLower
                // throws and the catch logs it.
                bool flag = cQUb.MQUf.yQf7() != null;
                if (flag)
                {
                    bool flag2 = cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(1801132821 ^ 1801103841);
                    if (flag2)
                    {
                        // Any language other than the compared one gets a 280-wide backup tab at
                        // size 13. One language then sets the same size again, and another sets
                        // heading 2 to size 14.
                        this.TbBackupRestore.Width = 280.0;
                        this.TbBackupRestore.FontSize = 13.0;
                        string language = cQUb.MQUf.yQf7().KQUz().ToLower();
                        if (language == hECL.BECh.EECs(1868497485 >> 6 ^ 29255643))
                        {
                            this.TbBackupRestore.FontSize = 13.0;
                        }
                        else if (language == hECL.BECh.EECs(-2128544891 ^ -2128355217))
                        {
                            this.TxtAppHeading2.FontSize = 14.0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Logger.HcS(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421907632), ex.Message);
            }
        }

        /// <summary>
        /// 11 is only the starting capacity; the builder grows as needed.
        /// </summary>
        public static StringBuilder SharedText = new StringBuilder(11);

        /// <summary>
        /// Every child view built by the Create methods gets this window in its constructor.
        /// </summary>
        public Window OwnerWindow;

        /// <summary>
        /// ucg takes one string, the prefix and the message joined together; HcS takes the prefix
        /// and the message as two arguments.
        /// </summary>
        public Ucb Logger;

        public IQXE PersonalVaultView = null;

        public EQnZ BackupRestoreView = null;
    }
}
