namespace pee
{
    /// <summary>
    /// The shared enumerations of the program: scan areas and types, actions, operating systems,
    /// update and download states, and the key actions of the licence check.
    /// </summary>
    public static class pex
    {
        /// <summary>Shell folder ids as SHGetFolderPath takes them.</summary>
        public enum CSIDL
        {
            CSIDL_COMMON_DESKTOPDIRECTORY = 0x19,
            CSIDL_WINDOWS = 0x24,
            CSIDL_SYSTEM = 0x25,
            CSIDL_PROGRAM_FILES = 0x26,
            CSIDL_SYSTEMX86 = 0x29,
            CSIDL_PROGRAM_FILESX86 = 0x2a
        }

        public enum Platform
        {
            X86,
            X64
        }

        public enum PBInstalledState
        {
            NotInstalled,
            Installed,
            Registered,
            Expired,
            UnRegistered
        }

        public enum eActionToPerform
        {
            AddValue,
            ChangeValue,
            None,
            Delete,
            Edit
        }

        public enum eActionType
        {
            NoActionTaken,
            Quarantine,
            Ignored,
            Skipped,
            Quarantine_Failed
        }

        public enum eDbType
        {
            FilePaths,
            Folders,
            Registry,
            Md5,
            FileSignature,
            AddonSafelist,
            Cookies,
            Spyware,
            SafeFilePaths,
            SafeFolders,
            SafeReg,
            SafeMd5,
            SafeSign,
            SafeCookies,
            None,
            FilePathFIX,
            DigSign,
            SetupSign,
            StrSetupSign,
            Md5Path,
            Signature,
            SpywareMaster,
            SafeDigSign,
            SafeSetupSign,
            SafeStrSetupSign
        }

        /// <summary>What the scan engine is busy with.</summary>
        public enum eCurrentAction
        {
            Scan_In_Progress,
            Scan_Finished,
            Quarantine_In_Progress,
            Delete_In_Progress,
            Update_In_Progress,
            Update_Finished,
            QuarantineRestore_In_Progess,
            QuarantineRestore_Finished,
            QuarantineDelete_In_Progress,
            QuarantineDelete_In_Finished
        }

        /// <summary>What of a registry entry of the signature database was found.</summary>
        public enum eDetectedRegistryType
        {
            None,
            RegistryValue,
            RegistryValueData
        }

        /// <summary>Whether a file is an executable image.</summary>
        public enum eFileType
        {
            NONPE,
            PE
        }

        public enum eDownloadStatus
        {
            DownloadError,
            DownloadSucessFull,
            DownloadAborted,
            PartialDownload,
            InstallError,
            DownloadFailed_LowDiskSpace
        }

        /// <summary>The update servers a check asks (App.config UPDATE_URL1, UPDATE_URL2...).</summary>
        public enum eCheckForUpdateType
        {
            Check_All_Servers,
            Check_Primary_Server,
            Check_Alternate_Server_1,
            Check_Alternate_Server_2
        }

        /// <summary>What an update holds; the version file gives it as a number (completedatabaseN).</summary>
        public enum eUpdateType
        {
            Inc_Merged_Database,
            CompleteDatabase,
            Application,
            Spyware,
            OptionalUpdate
        }

        /// <summary>Kept as a number in the IgnoreList table of Settings.db.</summary>
        public enum eIgnoreListType
        {
            Spyware,
            Files,
            Folder,
            Registry,
            None,
            File = Files
        }

        public enum eKeyActionToTake
        {
            KEY_RESERVED,
            KEY_BAD_EXPIRE_IT,
            KEY_FALSE_ACTIVATION
        }

        public enum eLoadConfiguration
        {
            BEST_APPLICATION_PERFORMANCE,
            BEST_SYSTEM_PERFORMANCE
        }

        public enum eOS
        {
            other,
            Windows_7,
            Windows_8,
            Windows_10,
            Win10 = Windows_10
        }

        public enum eOSFullName
        {
            Unknown,
            Windows_7,
            Windows_8,
            Windows_10
        }

        public enum ePackedType
        {
            CompressedZip,
            NotPacked,
            Packed,
            Setup
        }

        public enum eRestartType
        {
            None,
            LogOff,
            Restart
        }

        public enum eScanArea
        {
            FileSystem,
            Memory,
            Registry,
            RegistryValueData,
            Cookies,
            WindowsSettings,
            BrowserSettings,
            None
        }

        public enum eScanType
        {
            None,
            DeepScan,
            CustomScan,
            QuickScan,
            SingleFileScan,
            ContextMenuScan
        }

        public enum eSetupType
        {
            NL_ONE_TIME_EMAIL_REGISTER = 1
        }

        /// <summary>The shields, by the ids the settings database keeps them under (ShieldMaster).</summary>
        public enum eShieldType
        {
            HostFileMonitor = 1,
            IEHomePageMonitor = 2
        }

        public enum SCHEDULE_OPTIONS
        {
        }

        public enum eThreatLevel
        {
            None
        }

        public enum eUpdateStatus
        {
            None,
            UptoDate,
            NewUpdateAvailable,
            NewAppUpdateAvailable,
            NewAppUpDateOpenBrowser,
            ConnectionError,
            IsRunningNewAppUpdateAvailable,
            IsRunningNewAppUpDateOpenBrowser
        }

        public enum eUTM_BTN_TYPE
        {
            btnAbortCleaning,
            btnExitFromTray,
            btnJunkPrivacyViewDetails,
            btnMalwareViewDetails,
            btnNoMsgBoxSureToClean,
            btnBackAboutUs,
            BtnFixAllItemsFromScannerTabBottom,
            BtnFixAllItemsFromScannerTabTop,
            LinkEULAAboutUs,
            LinkPrivacyPolicyAboutUs,
            LinkRefundPolicyAboutUs,
            LinkUnInstallInstructionAboutUs
        }

        public enum eVerificationTime
        {
            AppLaunch,
            Register
        }

        public enum eWindowsSettingSection
        {
            Add_Remove_Program,
            CMD_Prompt,
            Control_Pannel,
            File_Extensions_Check,
            Folder_Option,
            Hidden_Drives,
            Hidden_File_Check,
            Hidden_File_Folder_Missing,
            IE_Address_Bar,
            IE_Closing,
            IE_Internet_Option,
            Internet_Connection_Sharing,
            Loggoff_Command,
            No_Display,
            No_Internet_Explorer,
            No_Search,
            No_Windows_Update,
            Registry_Tools,
            Restricted_Drives,
            Run_Command,
            Settings_Folder,
            Show_All_Files_Check,
            Show_Desktop_Icon,
            Shut_Down_Command,
            Start_Menu_Loggof,
            System_Files_Check,
            Task_Bar_Contex_Menu,
            Task_Manager,
            Window_Security_Center,
            Window_Update,
            None
        }
    }
}
