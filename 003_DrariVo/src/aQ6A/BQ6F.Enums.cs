/*
 * Named codes for the BQ6F window: scan and clean states, button actions, nag screens, tabs,
 * damage levels and recycle-bin flags, plus a struct grouping five fE2f values. Every member has
 * an explicit number, so stored or compared ints keep their meaning if members are reordered. Two
 * enums number the tabs differently, and some enum pairs sit at fixed offsets from each other.
 */
using System.Windows;

namespace aQ6A
{
    public partial class BQ6F : Window
    {
        /// <summary>
        /// Each scan from 1 to 6 has a completion value exactly 6 higher, so RCPScan (4) pairs with
        /// RCPScanComplete (10). A new scan kind needs both halves added.
        /// </summary>
        public enum APCAction
        {
            None = 0,
            SCScan = 1,
            TempScan = 2,
            RBScan = 3,
            RCPScan = 4,
            AIPScan = 5,
            ASPScan = 6,
            SCScanComplete = 7,
            TempScanComplete = 8,
            RBScanComplete = 9,
            RCPScanComplete = 10,
            AIPScanComplete = 11,
            ASPScanComplete = 12,
        }

        /// <summary>
        /// Button and window actions numbered 0 to 29 with no gaps. Values 15 to 18 end in the name
        /// of a Nags member, such as BTN_ActivateNow_NagBeforeExit and NagBeforeExit.
        /// </summary>
        public enum AppActions
        {
            Show = 0,
            BTN_BuyNow = 1,
            BTN_ActivateNow = 2,
            BTN_Back = 3,
            RestartByTimeElapsed = 4,
            BTN_RestartNow = 5,
            BTN_CancelLink = 6,
            BTN_ShowDetails = 7,
            BTN_FinishLink = 8,
            BTN_Close = 9,
            BTN_Finish = 10,
            BTN_RegisterNow = 11,
            BTN_CleanNow = 12,
            BTN_FixNowItems = 13,
            BTN_OkGotIt = 14,
            BTN_ActivateNow_NagFreeRCPCleanDone = 15,
            BTN_ActivateNow_NagReachFreeCleanLimit = 16,
            BTN_ActivateNow_NagRCPZeroOnCleaning = 17,
            BTN_ActivateNow_NagBeforeExit = 18,
            BTN_ActivateNow_PurchaseOnFreeClean = 19,
            CloseFromTimerElapsed = 20,
            BTN_Show = 21,
            BTN_ActivateNowLink = 22,
            BTN_EnterLicenseKey = 23,
            BTN_Click = 24,
            BTN_InstantActivateNow = 25,
            BTN_UpgradeNow = 26,
            BTN_RUN_FULL_SCAN = 27,
            BTN_Unlock_PRO = 28,
            BTN_Settings = 29,
        }

        private enum BtnFixAllItemPos
        {
            Top = 0,
            Bottom = 1,
        }

        /// <summary>
        /// Nag screens numbered 0 to 31 with no gaps. NagEventProgramCrached through
        /// NagEventSoftwareUpdateAlert (26 to 31) sit exactly 24 above eTrayNagEvents
        /// CrashProgramAlert through SoftwareUpdateAlert (2 to 7).
        /// </summary>
        public enum Nags
        {
            NagFreeClean = 0,
            NagRepairSummary = 1,
            NagResult = 2,
            NagResultRestartNowCall = 3,
            NagVIPExclusiveOffer = 4,
            NagFreeCleanRoundOne = 5,
            NagExitFromTray = 6,
            NagRegistration = 7,
            NagCleaningProcess = 8,
            NagUpdateDownloading = 9,
            NagSegratedCountTray = 10,
            NagCountTray = 11,
            Nag50PerTray = 12,
            NagAfterRegister = 13,
            NagFreeRCPCleanDone = 14,
            NagRCPZeroOnCleaning = 15,
            NagBeforeExit = 16,
            NagPaddleInstantActivation = 17,
            NagReachFreeCleanLimit = 18,
            NagPurchaseNowOnFreeClean = 19,
            NagUpgradeNow = 20,
            NagEvents = 21,
            NagCenterOnStrtup = 22,
            NagFreeTrialOver = 23,
            NagUpgradeToPRO = 24,
            NagEventJunkFound = 25,
            NagEventProgramCrached = 26,
            NagEventNewDeviceAlert = 27,
            NagEventStartupAlert = 28,
            NagEventSoftwareInstallAlert = 29,
            NagEventSoftwareUninstallAlert = 30,
            NagEventSoftwareUpdateAlert = 31,
        }

        /// <summary>
        /// Numeric order is not severity order: NOERRORS is 3, above HIGH. A test such as level
        /// &gt; DAMAGE_LEVEL_LOW therefore also matches NOERRORS.
        /// </summary>
        public enum RCPDamageLevel
        {
            DAMAGE_LEVEL_LOW = 0,
            DAMAGE_LEVEL_MEDIUM = 1,
            DAMAGE_LEVEL_HIGH = 2,
            DAMAGE_LEVEL_NOERRORS = 3,
        }

        /// <summary>
        /// The values of the Windows shell's SHERB_* flags for SHEmptyRecycleBin. Each is a
        /// separate bit, so all three together give 1 | 2 | 4 = 7.
        /// </summary>
        private enum RecycleFlag
        {
            SHERB_NOCONFIRMATION = 1,
            SHERB_NOPROGRESSUI = 2,
            SHERB_NOSOUND = 4,
        }

        public enum SCAction
        {
            None = 0,
            Scan = 1,
            Clean = 2,
        }

        public enum ScanTypeArea
        {
            None = 0,
            ASP = 1,
            SC = 2,
            RCP = 3,
            Startup = 4,
            WebProtection = 5,
            TemporaryFiles = 6,
        }

        /// <summary>
        /// Tab positions 0 to 10 that do not line up with eTab, so a cast between them lands on a
        /// different tab. For example, Tabs.InvalidRegistry is 4 while eTab.TbInvalidRegistry is 6.
        /// </summary>
        public enum Tabs
        {
            OneClickCare = 0,
            JunkCleaner = 1,
            TemporaryFiles = 2,
            RecycleBin = 3,
            InvalidRegistry = 4,
            StatupManager = 5,
            UninstallApps = 6,
            OldDownloads = 7,
            MalwareProtetion = 8,
            IdentityProtection = 9,
            SettingsPanel = 10,
        }

        public enum e25PerScanStatus
        {
            NotScanned = 0,
            Scan = 1,
            Clean = 2,
            Abort = 3,
        }

        public enum eAIPScan
        {
            None = 0,
            ScanStarted = 1,
            ScanCompleted = 2,
        }

        public enum eRCPScanArea
        {
            Scan = 0,
            Clean = 1,
        }

        public enum eScannerCategory
        {
            Malware = 0,
            Junk = 1,
            RCP = 2,
            WP = 3,
            Temp = 4,
        }

        private enum eSoftwareEvent
        {
            Update = 0,
            Install = 1,
            Uninstall = 2,
        }

        /// <summary>
        /// Values start at 1, skip 7 and 11, and are not in declaration order (TbUninstall 9
        /// follows TbOldDownloads 10). A value therefore cannot serve as an index into the member
        /// list.
        /// </summary>
        public enum eTab
        {
            TbSystemStatus = 1,
            TbOneClickCare = 2,
            TbJunk = 3,
            TbTemp = 4,
            TbRecycleBin = 5,
            TbInvalidRegistry = 6,
            TbStartup = 8,
            TbOldDownloads = 10,
            TbUninstall = 9,
            TbIdentity = 13,
            TbMalware = 12,
            TbRescueCentre = 14,
        }

        /// <summary>
        /// Numbering starts at 1, so 0, the default for an unset field of this type, names no
        /// event.
        /// </summary>
        public enum eTrayNagEvents
        {
            RecycleBinAlert = 1,
            CrashProgramAlert = 2,
            NewDeviceAlert = 3,
            StartupAlert = 4,
            SoftwareInstallAlert = 5,
            SoftwareUninstallAlert = 6,
            SoftwareUpdateAlert = 7,
        }

        public enum eTrialNag
        {
            FreeTrialOver = 0,
            BeforeExit = 1,
            UnlockProVersion = 2,
            FreeTrialOverJunk = 3,
            FreeTrialOverTemp = 4,
            FreeTrialOverRCP = 5,
            FreeTrialOverRB = 6,
            FreeTrialOverMalware = 7,
            FreeTrialOverIdentity = 8,
            PlanExpired = 9,
        }

        /// <summary>
        /// A value type with five public fields of type fE2f. Assigning a tE2W copies all five
        /// field values at once.
        /// </summary>
        public struct tE2W
        {
            public fE2f KE2S;
            public fE2f VE2g;
            public fE2f XE20;
            public fE2f hE2T;
            public fE2f nE2x;
        }
    }
}
