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

        /// <summary>The system cleaner categories, in the order the scan handles them.</summary>
        public enum SystemCleanerType
        {
            FpR,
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
            SC_RUN_INSTALLER,
            SC_WINDOWS_MEDIA_CACHE,
            SC_DOWNLOADS,
            SC_RECENT_PLACE,
            SC_NOW_PLAYING,
            SC_DELETE_WINDOWS_LOGS,
            SC_RIGHTCLICK_MENU
        }

        public enum eASPScan
        {
            None,
            ScanStarted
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
            FullScanNavigate,
            FullScanWithoutNavigate,
            OnlyCleanMalware
        }
    }
}
