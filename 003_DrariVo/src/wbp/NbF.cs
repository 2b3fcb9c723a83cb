namespace wbp
{
    /// <summary>
    /// The enumerations of the build, the setup, the system cleaner categories and the malware
    /// scan (ASP).
    /// </summary>
    public static class NbF
    {
        /// <summary>The build type stored as "bldtyp" by the setup.</summary>
        public enum eBuildType
        {
            NORMAL = 0,
            IPBUILD = 1,
            CMPBUILD = 2
        }

        /// <summary>The setup type stored as "regtyp" by the setup.</summary>
        public enum eSetupType
        {
            NL_ONE_TIME_EMAIL_REGISTER = 1
        }

        public enum eRestartNagType
        {
            OCC,
            ASP
        }

        /// <summary>
        /// The system cleaner categories, in the order the scan handles them, numbered from 1 as the
        /// TypeValue of the store's SystemCleaner_Setting rows (1 backup copies of Windows ... 22
        /// Windows log files). The temp scan takes 7 to 10 (temporary files, report and log files,
        /// thumbnail cache, old prefetch data), which the junk scan leaves, and 23 to 25, the slots
        /// the store's browser-trace settings add.
        /// </summary>
        public enum SystemCleanerType
        {
            FpR = 1,
            FpQ,
            FpA,
            FpL,
            FpY,
            FpQyY,
            FpQzY,
            FpQ0Y,
            FpQ1Y,
            FpQ2Y,
            FpX,
            FpO,
            FpR0,
            FpR2,
            FpRy,
            FpRz,
            FpR1,
            FpRwY,
            FpRxY,
            FpRyY,
            FpRzY,
            FpR0Y,
            SC_RECENT_PLACE,
            SC_NOW_PLAYING,
            SC_RIGHTCLICK_MENU,
            SC_RUN_INSTALLER = FpQzY,
            SC_DELETE_WINDOWS_LOGS = FpQ0Y,
            SC_WINDOWS_MEDIA_CACHE = FpQ1Y,
            SC_DOWNLOADS = FpQ2Y
        }

        public enum eASPScan
        {
            None,
            ScanStarted,
            ScanCompleted
        }

        public enum eASPScanType
        {
            QuickScan,
            FullScan,
            DriveScan,
            CustomScan
        }

        public enum eASPAction
        {
            Scan,
            FullScanNavigate = Scan,
            FullScanWithoutNavigate,
            OnlyCleanMalware
        }
    }
}
