/*
 * Codes exchanged as plain ints with the native registry-cleaner engine, such as the int
 * scanCategories that StartRCPScan takes. They cover languages, problem kinds, reasons a problem
 * is held back, progress actions and scan categories. Every value is set explicitly, so each
 * number must stay as it is. All enums except RCP_CATEGORIES are internal, so only this assembly
 * can name them.
 */
namespace RegistryCleanerCodes
{
    public class RcpTypes
    {
        /// <summary>
        /// Language codes numbered 0 to 19 with no gaps. Portuguese appears twice, at 9 and 13, as
        /// separate entries.
        /// </summary>
        internal enum LANG
        {
            ARO_LANG_ENGLISH = 0,
            ARO_LANG_TRAD_CHINESE = 1,
            ARO_LANG_DANISH = 2,
            ARO_LANG_DUTCH = 3,
            ARO_LANG_FRENCH = 4,
            ARO_LANG_GERMAN = 5,
            ARO_LANG_ITALIAN = 6,
            ARO_LANG_JAPANESE = 7,
            ARO_LANG_NORWEGIAN = 8,
            ARO_LANG_PORTUGUESE = 9,
            ARO_LANG_SPANISH = 10,
            ARO_LANG_SWEDISH = 11,
            ARO_LANG_FINNISH = 12,
            ARO_LANG_PORTUGESE_PT = 13,
            ARO_LANG_RUSSIAN = 14,
            ARO_LANG_GREEK = 15,
            ARO_LANG_TURKISH = 16,
            ARO_LANG_POLISH = 17,
            ARO_LANG_KOREAN = 18,
            ARO_LANG_CHINESE = 19,
        };


        /// <summary>
        /// Problem kinds numbered 0 to 43 with no gaps. The prefix before the underscore echoes an
        /// area in RCP_CATEGORIES, and the two deep-scan codes 42 and 43 split by the same _LM and
        /// _CU suffixes as the deep-scan flags.
        /// </summary>
        internal enum ProblemTypes
        {
            eActiveX_CLSID_FileNotFound = 0,
            eActiveX_CLSID_NoData = 1,
            eActiveX_CLSID_AppIdNotFound = 2,
            eActiveX_CLSID_TypeLibNotFound = 3,
            eActiveX_CLSID_IconNoData = 4,
            eActiveX_CLSID_ClsIdNotFound = 5,
            eActiveX_AppID_AppIdNotFound = 6,
            eActiveX_TypeLib_FileNotFound = 7,
            eActiveX_TypeLib_HelpNoData = 8,
            eActiveX_TypeLib_ProgIdNoData = 9,
            eActiveX_TypeLib_MissingFolder = 10,
            eActiveX_Interface_ClsIdNotFound = 11,
            eActiveX_Interface_TypeLibNotFound = 12,
            eAppPaths_FileNotFound = 13,
            eAppPaths_NoData = 14,
            eFileTypes_MissingKey = 15,
            eFileTypes_NoData = 16,
            eFileTypes_MissingIcon = 17,
            eFileTypes_NoIconSpecified = 18,
            eFileTypes_MissingCLSID = 19,
            eFileTypes_CLSIdIsMissing = 20,
            eFileTypes_MissingProgram = 21,
            eFileTypes_NoProgramAssigned = 22,
            eFonts_MissingFile = 23,
            eHelpFiles_MissingFile = 24,
            eHelpFiles_MissingChmFile = 25,
            eHistoryLists_NoData = 26,
            eHistoryLists_MissingFile = 27,
            eHistoryLists_MissingFileFolder = 28,
            eHistoryLists_MissingUAStartMenuFile = 29,
            eHistoryLists_MissingUAStartMenuFolder = 30,
            eHistoryLists_MissingUABinaryItem = 31,
            eHistoryLists_MissingIEHistoryItem = 32,
            eSharedDll_MissingFile = 33,
            eShortcuts_MissingTarget = 34,
            eSoftware_NoData = 35,
            eSoftware_MissingFile = 36,
            eSounds_MissingFile = 37,
            eStartMenu_NoData = 38,
            eStartMenu_MissingFolder = 39,
            eStartMenu_MissingTarget = 40,
            eStartup_MissingProgram = 41,
            eDeepScan_MissingFile_LM = 42,
            eDeepScan_MissingFile_CU = 43,
        };


        /// <summary>
        /// Zero keeps the problem in the list, and each nonzero value gives one reason it is held
        /// back. A single comparison against PROBLEM_VALID_TO_LIST therefore tells listed from
        /// excluded.
        /// </summary>
        internal enum PROBLEM_EXCLUDE_REASONS
        {
            PROBLEM_VALID_TO_LIST = 0,
            PROB_FILE_IN_EXCLUSION_LIST = 1,
            PROB_FILE_IN_HARD_CODED_EXCLUSION_LIST = 2,
            PROB_FILE_NOT_FOUND_IN_SYS_BUT_IN_WOW64 = 3,
            PROB_FILE_NOT_FOUND_IN_WOW64_BUT_IN_SYS = 4,
            PROB_REG_USER_IGNORE_LIST = 5,
            PROB_REG_SAFE_EXCLUSIONS = 6
        };


        /// <summary>
        /// The actions passed as callbackType to RcpNativeMethods.ScanUpdateHandler. Values 1 to 7
        /// describe scanning and 8 to 13 cleaning, and the UPDATE_* values name which count is
        /// being reported.
        /// </summary>
        internal enum CURRENT_ACTION_GOING_ON
        {
            ACTION_NOTHING = 0,
            ACTION_SCAN_GOING_ON = 1,
            ACTION_SCAN_NEW_CATEGORY_STARTED = 2,
            ACTION_SCAN_STOPPED = 3,
            ACTION_SCAN_COMPLETED = 4,
            ACTION_SCAN_UPDATE_TOTAL_COUNT = 5,
            ACTION_SCAN_UPDATE_CURRENT_COUNT = 6,
            ACTION_SCAN_UPDATE_PROBLEM_COUNT = 7,
            ACTION_CLEANING_GOING_ON = 8,
            ACTION_CLEAN_NEW_CATEGORY_STARTED = 9,
            ACTION_CLEANING_STOPPED = 10,
            ACTION_CLEANING_COMPLETED = 11,
            ACTION_CLEANING_UPDATE_TOTAL_COUNT = 12,
            ACTION_CLEANING_UPDATE_CURRENT_COUNT = 13
        };


        /// <summary>
        /// Bit flags, one power of two per category, combined with bitwise OR into one int. For
        /// example, rcp_CategoryActiveX | rcp_CategoryFonts is 0x1 | 0x8 = 9, and all fifteen flags
        /// together give 0x7FFF = 32767. rcp_Category_INITIALIZED_NULL (0) selects nothing.
        /// </summary>
        public enum RCP_CATEGORIES
        {
            rcp_Category_INITIALIZED_NULL = 0,
            rcp_CategoryActiveX = 0x00000001,
            rcp_CategoryAppPaths = 0x00000002,
            rcp_CategoryFileTypes = 0x00000004,
            rcp_CategoryFonts = 0x00000008,
            rcp_CategoryHelpFiles = 0x00000010,
            rcp_CategoryHistory = 0x00000020,
            rcp_CategoryShared = 0x00000040,
            rcp_CategoryShortcuts = 0x00000080,
            rcp_CategorySoftware = 0x00000100,
            rcp_CategorySounds = 0x00000200,
            rcp_CategoryStartMenu = 0x00000400,
            rcp_CategoryStartup = 0x00000800,
            rcp_CategoryDEEPSCAN_LM = 0x00001000,
            rcp_CategoryDEEPSCAN_CU = 0x00002000,
            rcp_CategoryRegTweaks = 0x00004000,
        }


        /// <summary>
        /// A fixed value of 14, written by hand rather than derived from RCP_CATEGORIES, so adding
        /// or removing flags leaves it unchanged.
        /// </summary>
        internal enum RCP_CATEGORIES_COUNT
        {
            RC_CategoryCount = 14
        }
    }
}
