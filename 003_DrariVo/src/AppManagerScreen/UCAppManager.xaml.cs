/*
 * Hosts a startup-items tab and an uninstall-manager tab in one WPF user control, and keeps its
 * heading, count badges, search box and refresh button in step with the tab being shown. The
 * constructor loads localized strings, adjusts fonts and margins for the current language, then
 * opens the startup tab. TCAppManager_SelectionChanged handles every tab switch, from the
 * constructor and from tab clicks. It sets isStartupTab and SelectedIndex, mounts the child
 * control held on MainWindow.h6CL, retargets the search filter and then asks for a count refresh.
 * The count routines read shared totals from pqVB and branch on SelectedIndex, so the index must
 * be set before they run.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using StartupView;
using JdY;
using System.Windows.Threading;
using Uninstaller;
using i6kl;
using PersonalVault;
using gqNH;
using cqVA;

namespace AppManagerScreen
{
    /// <summary>
    /// Interaction logic for UCAppManager.xaml
    /// </summary>
    public partial class UCAppManager : UserControl
    {

        public static System.Text.StringBuilder sbLogStarupMgr = new System.Text.StringBuilder(11);
        public System.Windows.Window parentWindow;
        /// <summary>
        /// Used only for logging from catch blocks, through cV6 with one combined message or wV9
        /// with a location plus the exception message.
        /// </summary>
        public RdI objRegMethods;
        /// <summary>
        /// True only after the startup branch of TCAppManager_SelectionChanged has run and false
        /// after the uninstall branch. StartupRefreshBtn_Click uses it to choose which child
        /// control to refresh.
        /// </summary>
        private bool isStartupTab;


        public UCAppManager(Window m_parentWindow)
        {
            // Created before the try block so the catch below can log even when
            // InitializeComponent or the string loading throws.
            objRegMethods = new RdI();
            isStartupTab = false;
            try
            {
                InitializeComponent();
                Loading_AppManger_Strings();
                parentWindow = m_parentWindow;

                UpdateAppHeading();
                // Opens the startup tab first. This creates MainWindow.h6CL.ucStartup if needed,
                // sets isStartupTab and fills the heading before the control is first shown.
                TCAppManager_SelectionChanged("TbStartupManager");
            }
            catch (Exception ex)
            {
                objRegMethods.cV6("Exception | UCRescueCentre() | " + ex.Message);
            }
        }

        /// <summary>
        /// Adjusts tab-label font sizes, badge panel margins and search-box font for the language
        /// code returned by AqN5.rqZp().YqNf(), compared in lowercase. "en", a null rqZp() result
        /// and any code not listed in the switch all keep the sizes and margins set in XAML.
        /// </summary>
        public void UpdateAppHeading()
        {
            try
            {
                if (AqN5.rqZp() != null)
                {
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        switch (AqN5.rqZp().YqNf().ToLower())
                        {
                            // Each case sets only the controls it names. For example, "ru" shrinks
                            // both tab labels to 11.5 and moves the startup badge to left 150 and
                            // the uninstall badge to left 310, while TxtAppHeading keeps its XAML
                            // size.
                            case "ru":
                                {
                                    RefreshNowText.FontSize = 18;
                                    Temporary_Desc.FontSize = 14;
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 11.5;
                                    stpnlTbStartupManager.Margin = new Thickness(150, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(310, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "fi":
                                {
                                    RefreshNowText.FontSize = 18;
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 13;
                                    stpnlTbStartupManager.Margin = new Thickness(90, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(290, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "sv":
                                {
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 12;// Label Font
                                    stpnlTbStartupManager.Margin = new Thickness(100, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(325, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "es":
                                {
                                    TbStartupManager.FontSize = 11;
                                    TbUninstallManager.FontSize = 9;
                                    RefreshNowText.FontSize = 16;
                                    stpnlTbStartupManager.Margin = new Thickness(100, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(325, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "ptbr":
                                {
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 9;
                                    RefreshNowText.FontSize = 16;
                                    stpnlTbStartupManager.Margin = new Thickness(140, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(315, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "no":
                                {
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 11;// Label Font
                                    RefreshNowText.FontSize = 20;// Refreh_Btn Font
                                    stpnlTbStartupManager.Margin = new Thickness(145, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(320, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "ja":
                                {
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 11;
                                    stpnlTbStartupManager.Margin = new Thickness(90, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(300, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }

                            case "it":
                                {
                                    TbStartupManager.FontSize = 14;
                                    TbUninstallManager.FontSize = 10;
                                    RefreshNowText.FontSize = 12;
                                    stpnlTbStartupManager.Margin = new Thickness(60, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(330, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "de":
                                {
                                    TbStartupManager.FontSize = 14;
                                    TbUninstallManager.FontSize = 12;
                                    RefreshNowText.FontSize = 20;
                                    stpnlTbStartupManager.Margin = new Thickness(117, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(325, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "fr":
                                {
                                    TbStartupManager.FontSize = 10;
                                    TbUninstallManager.FontSize = 10;
                                    RefreshNowText.FontSize = 13;
                                    stpnlTbStartupManager.Margin = new Thickness(146, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(333, 6, 0, 0);
                                    txtSearch.FontSize = 11;
                                    TxtAppHeading.FontSize = 22;
                                    RefreshNowText.FontSize = 12;
                                    break;
                                }
                            case "nl":
                                {
                                    TbStartupManager.FontSize = TbUninstallManager.FontSize = 11;
                                    stpnlTbStartupManager.Margin = new Thickness(100, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(290, 4, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                            case "da":
                                {
                                    TbStartupManager.FontSize = 11;
                                    TbUninstallManager.FontSize = 10;
                                    stpnlTbStartupManager.Margin = new Thickness(117, 5, 0, 0);
                                    stpnlTbUninstallManager.Margin = new Thickness(318, 5, 0, 0);
                                    txtSearch.FontSize = 11;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                objRegMethods.wV9("Recycle_Multilingual() ", exception.Message);
            }
        }

        public static void RunOnUiThread(Action action)
        {
            // Dispatcher.Invoke is synchronous: the caller waits until the action has run on the
            // UI thread. When it is already on the UI thread, the action runs inline.
            Application.Current.Dispatcher.Invoke(action);
        }

        private void UpdateTbSMStartup()
        {
            RunOnUiThread(() =>
            {
            });
        }

        private void UpdateTbUMUninstall()
        {
            RunOnUiThread(() =>
            {
            });
        }

        public void Loading_AppManger_Strings()
        {
            try
            {
                // Each text is looked up by resource key through vqdk.IqdW.LoadString. If one
                // lookup throws, the assignments after it are skipped and those controls keep
                // their XAML text.
                TbStartupManager.Header = (object)vqdk.IqdW.LoadString("IDS_StartupManager");
                TbUninstallManager.Header = (object)vqdk.IqdW.LoadString("IDS_APP_MANGER_TAB_UNINSTALL");
                RefreshNowText.Text = vqdk.IqdW.LoadString("IDS_BTN_RescanNow");
                txtSearch.Header = vqdk.IqdW.LoadString("IDS_STR_SEARCH_HEADER");
            }
            catch (Exception ex) { objRegMethods.cV6("Exception | loadStrings() | " + ex.Message); }
        }


        /// <summary>
        /// Takes a tab name rather than an index. "TbUninstallManager" selects the uninstall tab,
        /// and any other value, including unknown names, falls through to the startup tab.
        /// </summary>
        public void TCAppManager_SelectionChanged(string tabHeading)
        {
            try
            {
                // The filter text is cleared on every switch so that a search typed for one list
                // is not applied to the other.
                txtSearch.FilterText = string.Empty;
                switch (tabHeading)
                {
                    case "TbUninstallManager":
                        {
                            isStartupTab = false;
                            // Index 3 is the value FuncUpdateTbUMUninstall checks before writing
                            // the heading. It must be set before ShowUninstallManagerCount is
                            // called and must stay equal to that check.
                            TCAppManager.SelectedIndex = 3;
                            // The child control is created once and kept on MainWindow.h6CL, so
                            // switching tabs again reuses the same instance and its loaded list.
                            if (MainWindow.h6CL.ucUninstall == null)
                            {
                                MainWindow.h6CL.ucUninstall = new UCUninstall(MainWindow.h6CL);
                            }
                            TbUninstallManager.Content = MainWindow.h6CL.ucUninstall;
                            ShowUninstallManagerCount();
                            // The target is cleared first so that, if UninstallListView is null,
                            // the search box does not keep filtering the startup list.
                            txtSearch.TargetControl = null;
                            if (MainWindow.h6CL.ucUninstall.UninstallListView != null)
                            {
                                txtSearch.TargetControl = MainWindow.h6CL.ucUninstall.UninstallListView;
                            }

                            imgCountLargeFiles.Source = new BitmapImage(new Uri(@"..\Resources\Latest\counts-bg-active.png", UriKind.Relative));

                            imgCountStartupManagerFiles.Source = new BitmapImage(new Uri(@"..\Resources\Latest\counts-bg-in-active.png", UriKind.Relative));
                            imgStartupManager.Source = new BitmapImage(new Uri(@"..\Resources\Latest\startup-items-disable.png", UriKind.Relative));
                            imgUninstallManager.Source = new BitmapImage(new Uri(@"..\Resources\Latest\uninstall-manager-active.png", UriKind.Relative));
                            // While pqVB.wqDZ is true, the app-manager controls on the main window
                            // and the refresh button are disabled for this tab. Otherwise both are
                            // re-enabled, because the other tab's branch may have disabled them.
                            if (pqVB.wqDZ == true)
                            {
                                MainWindow.h6CL.enableDisableAppManager(false, TCAppManager.SelectedIndex);
                                StartupRefreshBtn.IsEnabled = false;
                            }
                            else { MainWindow.h6CL.enableDisableAppManager(true, TCAppManager.SelectedIndex); StartupRefreshBtn.IsEnabled = true; }
                            break;
                        }
                    case "TbStartupManager":
                    default:
                        {
                            isStartupTab = true;
                            // Index 1 is the value FuncUpdateTbSMStartup checks before writing the
                            // startup heading. As with index 3, it must be set before
                            // ShowStartupManagerCount.
                            TCAppManager.SelectedIndex = 1;
                            if (MainWindow.h6CL.ucStartup == null)
                            {
                                MainWindow.h6CL.ucStartup = new UcStartup(MainWindow.h6CL);
                            }

                            // A count of 0 leaves the tab's Tag null. Any other value stores the
                            // count itself in Tag.
                            if (pqVB.fqtt == 0L)
                            {
                                TbStartupManager.Tag = null;
                            }
                            else
                            {
                                TbStartupManager.Tag = pqVB.fqtt;
                            }

                            TbStartupManager.Content = MainWindow.h6CL.ucStartup;
                            ShowStartupManagerCount();
                            txtSearch.TargetControl = null;
                            if (MainWindow.h6CL.ucStartup.StartupListView != null)
                            {
                                txtSearch.TargetControl = MainWindow.h6CL.ucStartup.StartupListView;
                            }
                            imgCountStartupManagerFiles.Source = new BitmapImage(new Uri(@"..\Resources\Latest\counts-bg-active.png", UriKind.Relative));
                            imgCountLargeFiles.Source = new BitmapImage(new Uri(@"..\Resources\Latest\counts-bg-in-active.png", UriKind.Relative));
                            imgStartupManager.Source = new BitmapImage(new Uri(@"..\Resources\Latest\startup-items-active.png", UriKind.Relative));
                            imgUninstallManager.Source = new BitmapImage(new Uri(@"..\Resources\Latest\uninstall-manager-disable.png", UriKind.Relative));
                            // Same enable and disable rule as the uninstall branch, but driven by
                            // pqVB.bqDN.
                            if (pqVB.bqDN == true)
                            {
                                MainWindow.h6CL.enableDisableAppManager(false, TCAppManager.SelectedIndex);
                                StartupRefreshBtn.IsEnabled = false;
                            }
                            else
                            {
                                MainWindow.h6CL.enableDisableAppManager(true, TCAppManager.SelectedIndex);
                                StartupRefreshBtn.IsEnabled = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex) { objRegMethods.cV6("Exception | TCResueCentre_SelectionChanged() | " + ex.Message); }
        }

        /// <summary>
        /// Hands FuncUpdateTbSMStartup to MainWindow.W6XH as an Action. The catch only covers
        /// exceptions raised while making that call.
        /// </summary>
        public void ShowStartupManagerCount()
        {
            try
            {
                MainWindow.W6XH(new Action(FuncUpdateTbSMStartup));
            }
            catch (Exception ex) { objRegMethods.wV9("ShowStartupManagerCount()", ex.Message); }
        }

        /// <summary>
        /// Counterpart of ShowStartupManagerCount for the uninstall total.
        /// </summary>
        public void ShowUninstallManagerCount()
        {
            try
            {
                MainWindow.W6XH(new Action(FuncUpdateTbUMUninstall));
            }
            catch (Exception ex) { objRegMethods.wV9("ShowUninstallManagerCount()", ex.Message); }
        }

        /// <summary>
        /// Tab clicks are caught in the preview phase and routed through
        /// TCAppManager_SelectionChanged, using the TabItem's Name as the key. Marking the event
        /// handled stops the TabControl's own click handling, because the method above sets
        /// SelectedIndex itself.
        /// </summary>
        private void TCResueCentre_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.Source is TabItem)
                {
                    TabItem tabSelected = (TabItem)e.Source;
                    if (tabSelected != null)
                    {
                        TCAppManager_SelectionChanged(tabSelected.Name);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex) { objRegMethods.wV9("TCResueCentre_PreviewMouseLeftButtonDown()", ex.Message); }
        }

        private void StartupRefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passes null sender and arguments to the child's handler. The child is never null
                // here: isStartupTab is true or false only after the matching branch has created
                // ucStartup or ucUninstall.
                if (isStartupTab) { MainWindow.h6CL.ucStartup.C6hz(null, null); }
                else { MainWindow.h6CL.ucUninstall.StartupRefreshBtn_Click(null, null); }
            }
            catch (Exception ex) { objRegMethods.wV9("StartupRefreshBtn_Click()", ex.Message); }
        }

        /// <summary>
        /// Refreshes the startup heading and badge from pqVB.fqtt. The heading
        /// text is written only while the startup tab (index 1) is selected, so it never overwrites
        /// the uninstall heading. The badge is updated whatever tab is active.
        /// </summary>
        private void FuncUpdateTbSMStartup()
        {
            string StrItem = "";
            if (TCAppManager.SelectedIndex == 1)
            {
                StrItem = string.Empty;
                // Chooses the singular resource string only when the count is exactly 1. The count
                // is then passed to String.Format as the argument of that string.
                if (pqVB.fqtt == 1) { StrItem = vqdk.IqdW.LoadString("IDS_MSG_ItemFound"); } else { StrItem = vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"); }
                // A count of 0 shows the no-items text inside the startup heading format instead
                // of a number.
                if (pqVB.fqtt == 0)
                {
                    TxtAppHeading.Text = String.Format(vqdk.IqdW.LoadString("IDS_StartupManager_Colon"), vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND"));
                }
                else
                {
                    TxtAppHeading.Text = String.Format(vqdk.IqdW.LoadString("IDS_StartupManager_Colon"), String.Format(StrItem, pqVB.fqtt));
                }
                Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_STARTUP_DESC");
            }
            // The badge is updated whatever tab is active, so the inactive tab's count stays
            // current. A count of 0 or less hides the badge panel.
            if (pqVB.fqtt > 0)
            {
                stpnlTbStartupManager.Visibility = Visibility.Visible;
                // The badge shows at most three digits. For example, 1000 has four characters and
                // shows "999+" with a shifted margin, while 999 shows as is. The tooltip always
                // carries the full count.
                if (pqVB.fqtt.ToString().Length > 3)
                {
                    lblCountTbStartupManager.Content = "999+";
                    lblCountTbStartupManager.Margin = new Thickness(18, 10, 0, 0);
                }
                else
                {
                    lblCountTbStartupManager.Content = pqVB.fqtt;
                }
                lblCountTbStartupManager.ToolTip = pqVB.fqtt;
            }
            else
            {
                stpnlTbStartupManager.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Mirrors FuncUpdateTbSMStartup for pqVB.Xqtk. It writes the heading only when
        /// SelectedIndex is 3 and builds it by joining the uninstall heading, ": " and the count
        /// text. The badge here is a text element, so it receives strings.
        /// </summary>
        private void FuncUpdateTbUMUninstall()
        {
            string StrItem = string.Empty;
            if (TCAppManager.SelectedIndex == 3)
            {
                if (pqVB.Xqtk == 1) { StrItem = vqdk.IqdW.LoadString("IDS_MSG_ItemFound"); } else { StrItem = vqdk.IqdW.LoadString("IDS_MSG_ItemsFound"); }
                // A count of 0 shows the no-items text after the heading instead of a number.
                if (pqVB.Xqtk == 0)
                {
                    TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_UNINSTALL_HEADING") + ": " + vqdk.IqdW.LoadString("IDS_STR_NO_ITEMS_FOUND");
                }
                else
                {
                    TxtAppHeading.Text = vqdk.IqdW.LoadString("IDS_STR_UNINSTALL_HEADING") + ": " + String.Format(StrItem, pqVB.Xqtk);
                }
                Temporary_Desc.Text = vqdk.IqdW.LoadString("IDS_STR_UNINSTALL_HEADING_2");
            }
            if (pqVB.Xqtk > 0)
            {
                stpnlTbUninstallManager.Visibility = Visibility.Visible;
                // Same three-digit cap as the startup badge. For example, 1250 becomes "999+" with
                // the wider margin, and the tooltip keeps "1250".
                if (pqVB.Xqtk.ToString().Length > 3)
                {
                    lblCountTbUninstallManager.Text = "999+";
                    lblCountTbUninstallManager.Margin = new Thickness(18, 10, 0, 0);
                }
                else
                {
                    lblCountTbUninstallManager.Text = pqVB.Xqtk.ToString();
                }
                lblCountTbUninstallManager.ToolTip = pqVB.Xqtk.ToString();

            }
            else
            {
                stpnlTbUninstallManager.Visibility = Visibility.Collapsed;
            }
        }

    }
}
