/*
 * Builds the main window's controls in code, hooks each button, tab and text link to its handler,
 * and then switches which panels and tabs are shown according to the setup type returned by
 * hQMj.gQMs.oQW8() or a registered state. All window and scan state fields are static, so every
 * instance of BQ6F reads and writes the same values. The two update-check methods share one flow:
 * they look for switch strings in IOR.FOu.bZZ, compare a stored value, optionally ask
 * updateManager for an update status, and finish by calling NQ6w(true). DisableControlsDuringScan
 * and EnableControlsAfterScan toggle the same set of controls in opposite directions.
 * ResetScanCounters clears shared counters before a run and disables the menu buttons, which
 * EnableControlsAfterScan turns back on. InitializeLayout has to run before any other method here,
 * because every layout field starts null until it is created there.
 */
using Microsoft.Win32;
using qmW;
using qs4I.Helper;
using ScanDll.Controls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace aQ6A
{
    using hECL;
    using IEJ6;
    using yJE;
    using System.ServiceProcess;
    using DrariVo;
    using FQB5;
    using NQ3Q;
    using O8M;
    using PQZE;
    using Q8ef;
    using QrcA;
    using qs4I;
    using QUJ2;
    using SI9P;
    using h7I3;
    using s5L9;
    using IOR;
    using SQqi;
    using S8W7;
    using mpd;
    using DTP;
    using tWz1;
    using pRT0;
    using OA4O;
    using OoO_EmailService;
    using UQb7;
    using GKD_;
    using System.Data.SQLite;
    using Newtonsoft.Json;
    using smD9;
    using D8J7;
    using Newtonsoft.Json.Linq;
    using scT2;

    /// <summary>
    /// Interaction logic for HomeWindow.xaml
    /// </summary>
    public partial class BQ6F : Window
    {
        #region Static Variables
        /// <summary>
        /// Created once when the type is initialized and shared by every window; ResetScanCounters
        /// still checks it for null before calling FRx(false).
        /// </summary>
        private static yJE.wJQ scanHelper = new yJE.wJQ();
        private static bool modeFlag1 = false;
        /// <summary>
        /// CheckForUpdates and RecheckForUpdates clear this and set updateCheckCompleted whenever
        /// their check ends without a new app update.
        /// </summary>
        private static bool isCheckingForUpdate = false;
        private static bool modeFlag3 = false;
        private static bool modeFlag4 = false;
        private static bool modeFlag5 = false;
        private static bool modeFlag6 = false;
        private static string modeArgument1 = string.Empty;
        private static string modeArgument2 = string.Empty;
        private static string modeArgument3 = string.Empty;
        private static string modeArgument4 = string.Empty;

        /// <summary>
        /// Public static scan selectors that start at None, readable and writable from outside this
        /// class.
        /// </summary>
        public static a8b.eASPScan RQ8P = a8b.eASPScan.None;
        public static BQ6F.eAIPScan KQ8N = BQ6F.eAIPScan.None;

        /// <summary>
        /// BrushConverter parses the string from hECL.BECh.EECs, and the cast needs it to describe
        /// a solid colour; because this runs in the static initializer, a failed parse or cast
        /// makes the whole type fail to initialize.
        /// </summary>
        private static SolidColorBrush highlightBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280164217));
        private static SolidColorBrush normalBrush = (SolidColorBrush)new BrushConverter().ConvertFrom(hECL.BECh.EECs(1660997191 ^ 1661189215));
        /// <summary>
        /// Starts null; no shown method assigns it.
        /// </summary>
        private static BQ6F currentWindow = null;

        internal static QrcA.TbUX currentView = null;
        public static Grid NQ8b = null;
        #endregion

        /// <summary>
        /// Registered once during static initialization with a name, a property type and an owner
        /// type resolved from type handles; registering the same name twice on the same owner type
        /// throws.
        /// </summary>
        public readonly static DependencyProperty DQ8S = DependencyProperty.Register(hECL.BECh.EECs(196081577 ^ 195855747), Type.GetTypeFromHandle(vEJF.FEJO.DE0i(16777737)), Type.GetTypeFromHandle(vEJF.FEJO.DE0i(33555019)));

        #region Scanner  window Variables
        /// <summary>
        /// Set to true together with clearing isCheckingForUpdate at the end of an update check
        /// that found no new app update.
        /// </summary>
        private static bool updateCheckCompleted = false;

        static Stopwatch scanStopwatch = new Stopwatch();
        static List<string> _lastRDBFile = new List<string>();
        static a8b.eASPScanType _scanType = a8b.eASPScanType.QuickScan;
        private static ScanDll.Controls.ASP aspScanner = null;
        static bool _isMalwareExeRunning = false;
        /// <summary>
        /// Starts null, yet both update-check methods call Qiw on it, so it must be assigned before
        /// a check reaches that call.
        /// </summary>
        static TMJ6 updateManager = null;
        static int scanStep = 0;
        static string scanStatusText = string.Empty;
        static string scanLogPath = string.Empty;
        static bool isScanRunning = false;
        static bool isCleanRunning = false;
        static bool isScanCancelled = false;
        static bool isScanCompleted = false;
        static bool isCleanCompleted = false;
        static bool isRebootPending = false;
        static bool isQuickScan = false;
        static bool isFullScan = false;
        static bool isBackgroundScan = false;
        static bool isUpdateRequested = false;
        static long totalScanSize = 0L;
        /// <summary>
        /// Defaults to scanning, so a scan run with no explicit action chosen performs a scan.
        /// </summary>
        static SCAction scanAction = SCAction.Scan;
        static APCAction apcAction = APCAction.None;
        static long cleanedSize = 0L;
        static bool isCleanupPending = false;
        static int infectedCount = 0;
        static int cleanedCount = 0;
        static bool isThreatFound = false;
        static string lastScanTime = string.Empty;
        static int selectedTabIndex = 0;
        static string selectedDrive = string.Empty;
        #endregion

        #region Layout
        /// <summary>
        /// Internal so that other classes in the assembly can reach these controls directly; each
        /// one stays null until InitializeLayout creates it.
        /// </summary>
        internal Grid Grid;
        internal Grid gridlefttop;
        internal Button btnShowMenu;
        internal Button menu;
        internal Button btnSettings;
        internal Button btnMininmize;
        internal Button btnClose;
        internal StackPanel spMainTabControl;
        internal TabControl APCTabControl;
        internal TabItem TbCCHead;
        internal TabItem TbSystemStatus;
        internal TabItem TbOneClickCare;
        internal TabItem TbJunkCleaner;
        internal TabItem TbTempFiles;
        internal TabItem TbRecycleBin;
        internal TabItem TbInvalidRegistry;
        internal TabItem TbManagerHead;
        internal TabItem TbStartup;
        internal TabItem TbUninstall;
        internal TabItem TbOldDownloadedFiles;
        internal TabItem TbSecurityHead;
        internal TabItem TbMalwareProtection;
        internal TabItem TbIdentityProtection;
        internal TabItem TbRescueCentre;
        internal TabItem RegisteredFooterPanel;
        internal Image TxtRegisteredIcon;
        internal TextBlock TxtRegisteredVersion;
        internal TabItem TbUnlockNow;
        internal DockPanel dpFullScreen;
        internal Image tbDrarotecLogo;
        internal StackPanel pnlTitleHeader;
        internal StackPanel pnlRegister;
        internal StackPanel pnlNotRegister;
        internal Image proFeatures;
        internal TextBlock TbASPHead_Free;
        internal TextBlock TbASPHead_Free2;
        internal TextBlock TbAIPHead_Free;
        internal TextBlock TbAIPHead_Free2;
        internal TextBlock TxtUnlockNow;
        internal Button btnBuyNow;
        internal TextBlock btnBuyNowText;
        internal StackPanel pnlIsRegister;
        internal TextBlock chkforupdate;
        internal TextBlock TxtUnlockNow2;
        internal Button btnBuyNowText_New;
        internal TextBlock btnBuyNowText1;
        internal StackPanel pnlRightMenu;
        internal Grid myPopupGrid;
        internal Grid propertiesPanel;
        internal TextBlock tbSettings;
        internal Button btnSetting;
        internal TextBlock tbRegisterNow;
        internal Button btnRegisternow;
        internal TextBlock tbStartup;
        internal Button btnStartupManager;
        internal TextBlock tbODFromSet;
        internal Button btnODFromSettings;
        internal TextBlock tbUninsFromSet;
        internal Button btnUninsFromSettings;
        internal Button btnWebsite;
        internal TextBlock tbAboutUs;
        internal Button btnAboutUs;
        internal TextBlock tbCheckforupdate;
        internal Button btnCheckforUpdate;
        internal TextBlock tbTechnialSupport;
        internal Button btnTechnicalSupport;
        internal StackPanel pnlSettingUK;
        internal TextBlock tbfaq;
        internal Button btnFaq;
        internal Border Splash;

        /// <summary>
        /// Builds the whole visual tree in code, attaching handlers before each control is added to
        /// its parent, so that every control is live once it joins the tree.
        /// </summary>
        private void InitializeLayout()
        {
            // Window-level keyboard, mouse, load and source-initialized events all go to single
            // handlers defined on this class.
            KeyDown += HQGY;
            PreviewMouseDown += nQ60;
            MouseDown += oQ6g;
            Loaded += qQ6i;
            SourceInitialized += gQAg;

            // Both menu items get Click handlers but no header here, so any text they show must
            // come from elsewhere.
            ContextMenu windowMenu = new ContextMenu();
            MenuItem firstMenuItem = new MenuItem();
            firstMenuItem.Click += oQ1l;
            MenuItem secondMenuItem = new MenuItem();
            secondMenuItem.Click += VQ1c;
            windowMenu.Items.Add(firstMenuItem);
            windowMenu.Items.Add(secondMenuItem);
            ContextMenu = windowMenu;

            // The root Grid has no row or column definitions, so its children share one cell and
            // overlap, and each child added later draws above the ones before it.
            Grid = new Grid();
            Content = Grid;

            gridlefttop = new Grid();
            // btnShowMenu and menu share the nQF7 handler, so either button triggers the same
            // action.
            btnShowMenu = new Button();
            btnShowMenu.Click += nQF7;
            menu = new Button();
            menu.Click += nQF7;
            btnSettings = new Button();
            // btnSettings here and btnSetting in the settings list both route to fQFr.
            btnSettings.Click += fQFr;
            btnMininmize = new Button();
            btnMininmize.Click += LQFi;
            btnClose = new Button();
            btnClose.Click += OQ1Q;
            gridlefttop.Children.Add(btnShowMenu);
            gridlefttop.Children.Add(menu);
            gridlefttop.Children.Add(btnSettings);
            gridlefttop.Children.Add(btnMininmize);
            gridlefttop.Children.Add(btnClose);
            Grid.Children.Add(gridlefttop);

            spMainTabControl = new StackPanel();
            APCTabControl = new TabControl();
            // A tunnelling preview event, so GQGv sees a left click before the tab control
            // processes it and changes the selected tab.
            APCTabControl.PreviewMouseLeftButtonDown += GQGv;
            TbCCHead = new TabItem();
            TbSystemStatus = new TabItem();
            TbOneClickCare = new TabItem();
            TbJunkCleaner = new TabItem();
            TbTempFiles = new TabItem();
            TbRecycleBin = new TabItem();
            TbInvalidRegistry = new TabItem();
            TbManagerHead = new TabItem();
            TbStartup = new TabItem();
            TbUninstall = new TabItem();
            TbOldDownloadedFiles = new TabItem();
            TbSecurityHead = new TabItem();
            TbMalwareProtection = new TabItem();
            TbIdentityProtection = new TabItem();
            TbRescueCentre = new TabItem();
            RegisteredFooterPanel = new TabItem();
            TxtRegisteredIcon = new Image();
            TxtRegisteredVersion = new TextBlock();
            // The footer tab uses a StackPanel of icon plus version text as its header instead of
            // a plain string.
            StackPanel registeredFooterContent = new StackPanel();
            registeredFooterContent.Children.Add(TxtRegisteredIcon);
            registeredFooterContent.Children.Add(TxtRegisteredVersion);
            RegisteredFooterPanel.Header = registeredFooterContent;
            TbUnlockNow = new TabItem();
            // Order of insertion sets the tab indexes: TbCCHead is 0 and TbSystemStatus is 1,
            // which ShowSystemStatusTab depends on, so adding a tab ahead of TbSystemStatus would
            // shift that index.
            APCTabControl.Items.Add(TbCCHead);
            APCTabControl.Items.Add(TbSystemStatus);
            APCTabControl.Items.Add(TbOneClickCare);
            APCTabControl.Items.Add(TbJunkCleaner);
            APCTabControl.Items.Add(TbTempFiles);
            APCTabControl.Items.Add(TbRecycleBin);
            APCTabControl.Items.Add(TbInvalidRegistry);
            APCTabControl.Items.Add(TbManagerHead);
            APCTabControl.Items.Add(TbStartup);
            APCTabControl.Items.Add(TbUninstall);
            APCTabControl.Items.Add(TbOldDownloadedFiles);
            APCTabControl.Items.Add(TbSecurityHead);
            APCTabControl.Items.Add(TbMalwareProtection);
            APCTabControl.Items.Add(TbIdentityProtection);
            APCTabControl.Items.Add(TbRescueCentre);
            APCTabControl.Items.Add(RegisteredFooterPanel);
            APCTabControl.Items.Add(TbUnlockNow);
            spMainTabControl.Children.Add(APCTabControl);
            Grid.Children.Add(spMainTabControl);

            dpFullScreen = new DockPanel();
            tbDrarotecLogo = new Image();
            pnlTitleHeader = new StackPanel();
            pnlRegister = new StackPanel();

            pnlNotRegister = new StackPanel();
            // Clicking anywhere on the unregistered panel, not only its button, runs UQhh.
            pnlNotRegister.MouseLeftButtonDown += UQhh;
            proFeatures = new Image();
            TbASPHead_Free = new TextBlock();
            TbASPHead_Free2 = new TextBlock();
            TbAIPHead_Free = new TextBlock();
            TbAIPHead_Free2 = new TextBlock();
            TxtUnlockNow = new TextBlock();
            btnBuyNow = new Button();
            // Both buy buttons, in the unregistered and the registered panels, share hQhG.
            btnBuyNow.Click += hQhG;
            btnBuyNowText = new TextBlock();
            btnBuyNow.Content = btnBuyNowText;
            pnlNotRegister.Children.Add(proFeatures);
            pnlNotRegister.Children.Add(TbASPHead_Free);
            pnlNotRegister.Children.Add(TbASPHead_Free2);
            pnlNotRegister.Children.Add(TbAIPHead_Free);
            pnlNotRegister.Children.Add(TbAIPHead_Free2);
            pnlNotRegister.Children.Add(TxtUnlockNow);
            pnlNotRegister.Children.Add(btnBuyNow);

            pnlIsRegister = new StackPanel();
            chkforupdate = new TextBlock();
            chkforupdate.MouseLeftButtonDown += HQZ8;
            TxtUnlockNow2 = new TextBlock();
            btnBuyNowText_New = new Button();
            btnBuyNowText_New.Click += hQhG;
            btnBuyNowText1 = new TextBlock();
            btnBuyNowText_New.Content = btnBuyNowText1;
            pnlIsRegister.Children.Add(chkforupdate);
            pnlIsRegister.Children.Add(TxtUnlockNow2);
            pnlIsRegister.Children.Add(btnBuyNowText_New);

            pnlRegister.Children.Add(pnlNotRegister);
            pnlRegister.Children.Add(pnlIsRegister);

            pnlRightMenu = new StackPanel();
            myPopupGrid = new Grid();
            // An implicit style keyed by typeof(Button) reaches every Button under myPopupGrid
            // that has no explicit style, so each one also runs nQF7 when clicked, alongside its
            // own Click handler; the setter does not run when the click was already marked
            // handled, because EventSetter ignores handled events by default.
            Style popupButtonStyle = new Style(typeof(Button));
            EventSetter clickSetter = new EventSetter();
            clickSetter.Event = ButtonBase.ClickEvent;
            clickSetter.Handler = new RoutedEventHandler(nQF7);
            popupButtonStyle.Setters.Add(clickSetter);
            myPopupGrid.Resources.Add(typeof(Button), popupButtonStyle);

            propertiesPanel = new Grid();
            StackPanel settingsList = new StackPanel();
            // Each settings row has a text label with separate down and up mouse handlers, plus a
            // button whose Click does the row's action.
            tbSettings = new TextBlock();
            tbSettings.MouseLeftButtonDown += BQAE;
            tbSettings.MouseLeftButtonUp += mQAd;
            btnSetting = new Button();
            btnSetting.Click += fQFr;
            tbRegisterNow = new TextBlock();
            tbRegisterNow.MouseLeftButtonDown += zQAH;
            tbRegisterNow.MouseLeftButtonUp += bQAy;
            btnRegisternow = new Button();
            // The Register Now button goes to HQh7, a different handler from hQhG used by the buy
            // buttons.
            btnRegisternow.Click += HQh7;
            tbStartup = new TextBlock();
            tbStartup.MouseLeftButtonDown += FQA5;
            tbStartup.MouseLeftButtonUp += LQAc;
            btnStartupManager = new Button();
            btnStartupManager.Click += JQFe;
            tbODFromSet = new TextBlock();
            tbODFromSet.MouseLeftButtonDown += wQhL;
            tbODFromSet.MouseLeftButtonUp += gQh4;
            btnODFromSettings = new Button();
            btnODFromSettings.Click += AQFD;
            tbUninsFromSet = new TextBlock();
            tbUninsFromSet.MouseLeftButtonDown += HQh8;
            tbUninsFromSet.MouseLeftButtonUp += RQh3;
            btnUninsFromSettings = new Button();
            btnUninsFromSettings.Click += nQFm;
            btnWebsite = new Button();
            btnWebsite.Click += NQFz;
            tbAboutUs = new TextBlock();
            tbAboutUs.MouseLeftButtonDown += JQAV;
            tbAboutUs.MouseLeftButtonUp += VQAQ;
            btnAboutUs = new Button();
            btnAboutUs.Click += btnAboutUs_Click;
            tbCheckforupdate = new TextBlock();
            tbCheckforupdate.MouseLeftButtonDown += UQAB;
            tbCheckforupdate.MouseLeftButtonUp += cQA6;
            btnCheckforUpdate = new Button();
            btnCheckforUpdate.Click += btnCheckforUpdate_Click;
            tbTechnialSupport = new TextBlock();
            tbTechnialSupport.MouseLeftButtonDown += KQA9;
            tbTechnialSupport.MouseLeftButtonUp += SQAY;
            btnTechnicalSupport = new Button();
            btnTechnicalSupport.Click += JQFx;
            // The FAQ label and button sit in their own panel, so changing pnlSettingUK's
            // visibility shows or hides both together.
            pnlSettingUK = new StackPanel();
            tbfaq = new TextBlock();
            tbfaq.MouseLeftButtonDown += zQAt;
            tbfaq.MouseLeftButtonUp += NQAl;
            btnFaq = new Button();
            btnFaq.Click += xQFT;
            pnlSettingUK.Children.Add(tbfaq);
            pnlSettingUK.Children.Add(btnFaq);

            settingsList.Children.Add(tbSettings);
            settingsList.Children.Add(btnSetting);
            settingsList.Children.Add(tbRegisterNow);
            settingsList.Children.Add(btnRegisternow);
            settingsList.Children.Add(tbStartup);
            settingsList.Children.Add(btnStartupManager);
            settingsList.Children.Add(tbODFromSet);
            settingsList.Children.Add(btnODFromSettings);
            settingsList.Children.Add(tbUninsFromSet);
            settingsList.Children.Add(btnUninsFromSettings);
            settingsList.Children.Add(btnWebsite);
            settingsList.Children.Add(tbAboutUs);
            settingsList.Children.Add(btnAboutUs);
            settingsList.Children.Add(tbCheckforupdate);
            settingsList.Children.Add(btnCheckforUpdate);
            settingsList.Children.Add(tbTechnialSupport);
            settingsList.Children.Add(btnTechnicalSupport);
            settingsList.Children.Add(pnlSettingUK);
            propertiesPanel.Children.Add(settingsList);
            myPopupGrid.Children.Add(propertiesPanel);
            pnlRightMenu.Children.Add(myPopupGrid);

            // Nesting is dpFullScreen, then pnlTitleHeader, then pnlRegister (both license panels)
            // and pnlRightMenu (the popup grid with the settings list).
            pnlTitleHeader.Children.Add(pnlRegister);
            pnlTitleHeader.Children.Add(pnlRightMenu);
            dpFullScreen.Children.Add(tbDrarotecLogo);
            dpFullScreen.Children.Add(pnlTitleHeader);
            Grid.Children.Add(dpFullScreen);

            // Added last to the shared Grid cell, so Splash draws over every other child while it
            // is visible.
            Splash = new Border();
            Grid.Children.Add(Splash);
        }
        #endregion

        #region Event Handlers(s) - Title Bar
        /// <summary>
        /// Acts only when IOR.FOu.bZZ contains one of two switch strings; when neither is present,
        /// no state changes and no update status is requested.
        /// </summary>
        private void CheckForUpdates()
        {
            bool isUpdateSwitch = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(976093984 ^ 976005540));

            if (!isUpdateSwitch)
            {
                isUpdateSwitch = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(-1690912978 ^ -1691058464));
            }

            if (isUpdateSwitch)
            {
                // Disabled before the stored-value comparison, so cQ8G stays disabled even when
                // the comparison fails and nothing else happens.
                cQ8G.Enabled = false;

                // bQB6 is given an empty-string default, and Convert.ToString turns a null result
                // into an empty string, so the comparison below always gets a string.
                var registerKey = Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949612695), ""));
                if (registerKey == hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323496517))
                {
                    qmW.GmM.eUpdateStatus updateAvailable = qmW.GmM.eUpdateStatus.None;

                    // A third switch string skips the call to Qiw; updateAvailable then stays
                    // None.
                    if (!IOR.FOu.bZZ.Contains(hECL.BECh.EECs(-1240878308 ^ -1240899102)))
                    {
                        updateAvailable = updateManager.Qiw(false, true);
                    }

                    // Any status other than NewAppUpdateAvailable ends the check, including None
                    // from a skipped call: the flags are set and NQ6w(true) runs; when an update
                    // is available, both flags keep their earlier values.
                    if (updateAvailable != qmW.GmM.eUpdateStatus.NewAppUpdateAvailable)
                    {
                        isCheckingForUpdate = false;
                        updateCheckCompleted = true;
                        NQ6w(true);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses one of three layouts from the setup type: FullTrial and
        /// NL_ONE_TIME_EMAIL_REGISTER show the protection tabs and the registered panel with its
        /// buy button, and any other type shows the unlock tab and the unregistered panel.
        /// </summary>
        private void ApplyLicenseLayout()
        {
            var setupType = hQMj.gQMs.oQW8();
            if (setupType == O8M.a8b.eSetupType.FullTrial)
            {                
                TbUnlockNow.Visibility = Visibility.Collapsed;
                TbMalwareProtection.Visibility = Visibility.Visible;
                TbIdentityProtection.Visibility = Visibility.Visible;
                TbRescueCentre.Visibility = Visibility.Visible;
                RegisteredFooterPanel.Visibility = Visibility.Visible;
                pnlNotRegister.Visibility = Visibility.Collapsed;
                pnlIsRegister.Visibility = Visibility.Visible;
                TxtRegisteredVersion.Visibility = Visibility.Collapsed;
                TxtRegisteredIcon.Visibility = Visibility.Collapsed;
                chkforupdate.Visibility = Visibility.Collapsed;
                btnBuyNowText_New.Visibility = Visibility.Visible;
                TxtUnlockNow2.Visibility = Visibility.Visible;
            }
            else if (setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
            {                
                TbUnlockNow.Visibility = Visibility.Collapsed;
                TbMalwareProtection.Visibility = Visibility.Visible;
                TbIdentityProtection.Visibility = Visibility.Collapsed;
                TbRescueCentre.Visibility = Visibility.Visible;
                RegisteredFooterPanel.Visibility = Visibility.Visible;
                pnlNotRegister.Visibility = Visibility.Collapsed;
                pnlIsRegister.Visibility = Visibility.Visible;
                TxtRegisteredVersion.Visibility = Visibility.Collapsed;
                TxtRegisteredIcon.Visibility = Visibility.Collapsed;
                chkforupdate.Visibility = Visibility.Collapsed;
                btnBuyNowText_New.Visibility = Visibility.Visible;
                TxtUnlockNow2.Visibility = Visibility.Visible;
                // Height is set only in this branch; no other shown method changes it.
                RegisteredFooterPanel.Height = 176;
            }                     
            else
            {
                TbUnlockNow.Visibility = Visibility.Visible;
                TbMalwareProtection.Visibility = Visibility.Collapsed;
                TbIdentityProtection.Visibility = Visibility.Collapsed;
                RegisteredFooterPanel.Visibility = Visibility.Collapsed;
                TbRescueCentre.Visibility = Visibility.Collapsed;
                // The footer tab is disabled only in this branch; the other branches and
                // ApplyRegisteredLayout set its visibility but never its IsEnabled.
                RegisteredFooterPanel.IsEnabled = false;
                pnlNotRegister.Visibility = Visibility.Visible;
                pnlIsRegister.Visibility = Visibility.Collapsed;
                btnBuyNowText_New.Visibility = Visibility.Collapsed;
                TxtUnlockNow2.Visibility = Visibility.Collapsed;
                // bQ46 can be null if that view does not exist yet; in that case its texts, buy
                // button and xQZu call are skipped.
                if (bQ46 != null)
                {                   
                    bQ46.UpgradeNow.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904499522));
                    bQ46.HomeFeature1.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1484225169 ^ -1484004055));
                    bQ46.HomeFeature2.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885141051));
                    bQ46.HomeFeature3.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902867466));
                    // xQZu is passed false here and true in ApplyRegisteredLayout, matching the
                    // unregistered and registered states.
                    xQZu(false);
                    bQ46.btnBuyNow.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Shows the full registered layout: every protection tab, the registered panel with
        /// version, icon and update link, and no buy button or unlock text.
        /// </summary>
        private void ApplyRegisteredLayout()
        {
            TxtUnlockNow2.Visibility = Visibility.Collapsed;
            TbUnlockNow.Visibility = Visibility.Collapsed;
            TbMalwareProtection.Visibility = Visibility.Visible;
            TbIdentityProtection.Visibility = Visibility.Visible;
            TbRescueCentre.Visibility = Visibility.Visible;
            RegisteredFooterPanel.Visibility = Visibility.Visible;
            pnlNotRegister.Visibility = Visibility.Collapsed;
            pnlIsRegister.Visibility = Visibility.Visible;
            btnBuyNowText_New.Visibility = Visibility.Collapsed;
            TxtRegisteredVersion.Visibility = Visibility.Visible;
            TxtRegisteredIcon.Visibility = Visibility.Visible;
            chkforupdate.Visibility = Visibility.Visible;
            TxtUnlockNow2.Visibility = Visibility.Collapsed;           
            // When bQ46 exists, it gets registered-state strings, its buy button is hidden, and
            // three of its elements get fixed margins, all 11 on the right.
            if (bQ46 != null)
            {
                bQ46.UpgradeNow.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1075924626 ^ -1075981890));
                bQ46.HomeFeature1.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(722169064 ^ 721947822));
                bQ46.HomeFeature2.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-280075899 ^ 280166242));
                bQ46.HomeFeature3.Content = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1069958030 ^ -1069884410));
                xQZu(true);
                bQ46.btnBuyNow.Visibility = Visibility.Collapsed;
                bQ46.imgWindowsIcon.Margin = new Thickness { Left = 0, Top = 30, Right = 11, Bottom = 0 };
                bQ46.lblosName.Margin = new Thickness { Left = 0, Top = 15, Right = 11, Bottom = 0 };
                bQ46.tbNeedAnyHelp.Margin = new Thickness { Left = 0, Right = 11, Top = -10, Bottom = 0 };
            }
        }

        /// <summary>
        /// Same steps as CheckForUpdates (switch check, disabling cQ8G, stored-value comparison,
        /// optional Qiw call, completion) with its own keys, so a change to one flow must be copied
        /// into the other.
        /// </summary>
        private void RecheckForUpdates()
        {
            bool isUpdateSwitch = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(-194339393 ^ -194496709));

            if (!isUpdateSwitch)
            {
                isUpdateSwitch = IOR.FOu.bZZ.Contains(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286354998));
            }

            if (isUpdateSwitch)
            {
                cQ8G.Enabled = false;

                var registerKey = Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(~1635110988 ^ -1635195285), ""));
                if (registerKey == hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942495248))
                {
                    qmW.GmM.eUpdateStatus updateAvailable = qmW.GmM.eUpdateStatus.None;

                    if (!IOR.FOu.bZZ.Contains(hECL.BECh.EECs(-1441914217 << 5 ^ 1103396894)))
                    {
                        updateAvailable = updateManager.Qiw(false, true);
                    }

                    // As in CheckForUpdates, a skipped call leaves None, which counts as no new
                    // update and completes the check.
                    if (updateAvailable != qmW.GmM.eUpdateStatus.NewAppUpdateAvailable)
                    {
                        isCheckingForUpdate = false;
                        updateCheckCompleted = true;
                        NQ6w(true);
                    }
                }
            }
        }
        #endregion

        #region Event Handlers(s) - Header Panel
        /// <summary>
        /// Clears the shared counters and flags before a run and disables both menu buttons, which
        /// EnableControlsAfterScan turns back on.
        /// </summary>
        private void ResetScanCounters()
        {
            // Five counters on hQMj.gQMs and one on hQcn.QQc2 reset to 0, and two flags reset to
            // false.
            hQMj.gQMs.xQgH = 0L;
            hQMj.gQMs.gQgu = 0L;
            hQMj.gQMs.pQgU = 0L;
            hQMj.gQMs.YQgf = 0L;
            hQMj.gQMs.KQgY = 0L;
            hQcn.QQc2.eQck = 0L;
            hQMj.gQMs.qQ09 = false;
            hQMj.gQMs.yQ0Y = false;

            if (scanHelper != null)
            {
                scanHelper.FRx(false);
            }
            btnShowMenu.IsEnabled = false;
            menu.IsEnabled = false;
            // Stores the current time, then two more values, all passed with
            // RegistryValueKind.String.
            FQB5.PQBl.LQBc(hECL.BECh.EECs(1029432289 ^ 1029240701), System.DateTime.Now, Microsoft.Win32.RegistryValueKind.String);
            FQB5.PQBl.LQBc(hECL.BECh.EECs(~-939776427 ^ 939593810), hECL.BECh.EECs(1717021237 ^ 1717031003), Microsoft.Win32.RegistryValueKind.String);
            FQB5.PQBl.LQBc(hECL.BECh.EECs(-764505011 << 4 ^ 652999584), hECL.BECh.EECs(2109939871 ^ 2109954801), Microsoft.Win32.RegistryValueKind.String);
        }
        #endregion

        /// <summary>
        /// Does nothing when AQ4h is null, so it can be called before that view exists.
        /// </summary>
        private void HideScanningAnimation()
        {
            if (AQ4h != null)
            {
                AQ4h.ScanningGif.Visibility = Visibility.Collapsed;
            }
        }  

        /// <summary>
        /// Asks a Yes/No question owned by this window, with the title from hQMj.gQMs.CQMW().
        /// </summary>
        private void ConfirmUninstall()
        {
            MessageBoxResult uninstallRes = MessageBoxResult.Cancel;
            uninstallRes = LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(1311654094 << 3 ^ 1903260744)), hQMj.gQMs.CQMW(), MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);

            // Only Yes calls NQ4T.ucg and then PQ3Z.IPT(6); No, or any other result, clears
            // IOR.FOu.CZ7.
            if (uninstallRes == MessageBoxResult.Yes)
            {
                NQ4T.ucg(hECL.BECh.EECs(807844602 << 2 ^ -1063764498));
                PQ3Z.IPT(6);
            }
            else
            {
                IOR.FOu.CZ7 = false;
            }
        }

        /// <summary>
        /// Same dialog flow as ConfirmUninstall with a different message; Yes leads to PQ3Z.IPT(4)
        /// instead of 6.
        /// </summary>
        private void ConfirmOffer()
        {
            MessageBoxResult OfferRes = MessageBoxResult.Cancel;
            OfferRes = LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904495922)), hQMj.gQMs.CQMW(), MessageBoxButton.YesNo, LQqO.iQq1.MessageBoxImage.Question, false);

            if (OfferRes == MessageBoxResult.Yes)
            {
                NQ4T.ucg(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390080738));
                PQ3Z.IPT(4);
            }
            else
            {
                // A result other than Yes clears IOR.FOu.EZe, the flag this flow uses in place of
                // CZ7.
                IOR.FOu.EZe = false;
            }
        }

        private void ShowSystemStatusTab()
        {
            // Index 1 is TbSystemStatus, given the insertion order in InitializeLayout.
            APCTabControl.SelectedIndex = 1;
        }

        /// <summary>
        /// Reverses DisableControlsDuringScan, control for control, with the same null checks.
        /// </summary>
        private void EnableControlsAfterScan()
        {
            TbSystemStatus.IsEnabled = true;
            btnShowMenu.IsEnabled = true;
            menu.IsEnabled = true;
            // The LinkUnlockPro links are enabled whether or not RQ41 exists, as long as their own
            // views do.
            if (UQ4L != null && UQ4L.LinkUnlockPro != null)
            {
                UQ4L.LinkUnlockPro.IsEnabled = true;
            }
            if (gQ44 != null && gQ44.LinkUnlockPro != null)
            {
                gQ44.LinkUnlockPro.IsEnabled = true;
            }
            // When RQ41 is null, none of the controls in this block are touched, including
            // pnlNotRegister, chkforupdate, btnBuyNowText_New and the whole UQ4L and gQ44 views,
            // even though they are not part of RQ41.
            if (RQ41 != null)
            {
                RQ41.btnRescan.IsEnabled = true;
                RQ41.btnCleanNow.IsEnabled = true;
                RQ41.btnCleanNowUpper.IsEnabled = true;
                RQ41.alreadyHaveKey.IsEnabled = true;
                RQ41.ExportLog.IsEnabled = true;
                pnlNotRegister.IsEnabled = true;
                chkforupdate.IsEnabled = true;
                btnBuyNowText_New.IsEnabled = true;
                if (UQ4L != null)
                {
                    UQ4L.IsEnabled = true;
                }
                if (gQ44 != null)
                {
                    gQ44.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Mirror of EnableControlsAfterScan, so adding a control to one method needs the same
        /// addition in the other, or it will stay disabled or enabled after a scan.
        /// </summary>
        private void DisableControlsDuringScan()
        {
            TbSystemStatus.IsEnabled = false;
            btnShowMenu.IsEnabled = false;
            menu.IsEnabled = false;
            if (UQ4L != null && UQ4L.LinkUnlockPro != null)
            {
                UQ4L.LinkUnlockPro.IsEnabled = false;
            }
            if (gQ44 != null && gQ44.LinkUnlockPro != null)
            {
                gQ44.LinkUnlockPro.IsEnabled = false;
            }
            // As in EnableControlsAfterScan, the panel, update link, buy button and whole-view
            // toggles depend on RQ41 being non-null.
            if (RQ41 != null)
            {
                RQ41.btnRescan.IsEnabled = false;
                RQ41.btnCleanNow.IsEnabled = false;
                RQ41.btnCleanNowUpper.IsEnabled = false;
                RQ41.alreadyHaveKey.IsEnabled = false;
                RQ41.ExportLog.IsEnabled = false;
                pnlNotRegister.IsEnabled = false;
                chkforupdate.IsEnabled = false;
                btnBuyNowText_New.IsEnabled = false;
                if (UQ4L != null)
                {
                    UQ4L.IsEnabled = false;
                }
                if (gQ44 != null)
                {
                    gQ44.IsEnabled = false;
                }
            }
        }
    }//public partial class BQ6F : Window
}
