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
            Backup_Files_Of_Windows = 1,
            Downloaded_Program_Files,
            Recently_Used_Programs,
            Log_Files_and_Activity_Traces,
            Unnecessary_Files_of_Dot_Net,
            Unnecessary_Files_of_WPF_Font,
            Temporary_Files,
            Report_And_Log_Files,
            Thumbnail_Cache,
            Old_Prefetch_Data,
            Network_Passwords,
            Other_Explorer_MRUs,
            Search_Auto_Complete,
            Taskbar_Jumplist,
            Chkdsk_File_Fragments,
            Clipboard,
            Desktop_Shortcuts,
            DNS_Cache,
            Memory_Dumps,
            Start_Menu_Shortcuts,
            Windows_Error_Reporting,
            Windows_Log_Files,
            SC_RECENT_PLACE,
            SC_NOW_PLAYING,
            SC_RIGHTCLICK_MENU,
            SC_RUN_INSTALLER = Temporary_Files,
            SC_DELETE_WINDOWS_LOGS = Report_And_Log_Files,
            SC_WINDOWS_MEDIA_CACHE = Thumbnail_Cache,
            SC_DOWNLOADS = Old_Prefetch_Data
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
