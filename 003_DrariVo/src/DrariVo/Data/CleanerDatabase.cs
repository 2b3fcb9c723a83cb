/*
 * Keeps the cleaner's scan results, category lists and user choices in a local SQLite file, and
 * rebuilds in-memory collections from it. The constructor finds the file under the folder from
 * m_Common.HP3() and creates it if it is absent. It then runs a fixed series of schema lookups,
 * and sends seed statements through clsDBConnector only where a lookup finds nothing. The Save
 * methods run a set of clear statements and then an insert method. Each insert method stages rows
 * in clsDBConnector.Bm9.Tables[0] per category key and calls kD3. The GET methods read a category
 * list, query each category's rows, and group them under SystemCleanerType names while adding
 * sizes to totals on hQMj.gQMs. Most methods that touch the database first call XDB and go on only
 * when LD7 returns true. Errors are logged through m_Common.APH, except in GetCheckListData, which
 * has no catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using DQRs;
using I8N;
using pXU;
using gD5;
using ghW;
using SystemCleanerType = O8M.a8b.SystemCleanerType;

namespace DrariVo.Data
{
    /// <summary>
    /// Each instance gets its own connector and helpers, but fifi and tempListItem are static, so
    /// every instance shares them. The insert methods reassign fifi once for each category key they
    /// process.
    /// </summary>
    public class CleanerDatabase
    {
        /// <summary>
        /// Each member has an explicit number from 0 to 2, so its integer form stays the same if
        /// members are reordered or new ones are added after them.
        /// </summary>
        public enum WebProctection
        {
            FirefoxAdd_On = 0,
            ChromeAdd_On = 1,
            OperaAdd_On = 2,
        }
        #region  [ VARIABLES ]
        /// <summary>
        /// Supplies the data folder through HP3(), which every reconnect joins with m_DatabaseFile.
        /// Also receives every logged error message through APH.
        /// </summary>
        private mXv m_Common;
        /// <summary>
        /// Every read and write goes through this connector. Its connection (RDC), the staged
        /// DataSet Bm9 and the mmE field are state shared across calls, so the methods here expect
        /// one connector per instance.
        /// </summary>
        private zDl clsDBConnector;
        /// <summary>
        /// Static list refilled by the insert methods for each category key. It holds the files of
        /// the key being written and is replaced at the start of the next key.
        /// </summary>
        public static List<FileInfo> fifi = null;
        public static List<YQRw> tempListItem = null;
        /// <summary>
        /// Turns each o8P entry into a sequence of FileInfo objects through vLK in
        /// insertRegistryTweaksFounds and insertBrowserCacheDone. Its static members ELZ and kLr
        /// are used elsewhere for sizes and folder lookup.
        /// </summary>
        private nhM m_FileHelper;
        private Dictionary<string, List<o8P>> m_ItemsByCategory;
        /// <summary>
        /// Filled by GET_RegistryEntrys and handed back to the caller as the same object. No method
        /// here clears it, so entries stay between calls.
        /// </summary>
        private Dictionary<string, List<YQRw>> m_RegistryItems;
        internal List<eQpI.kQpm> checkItems;
        /// <summary>
        /// Paths gathered for DeleteAll. DeleteAll passes them as an array together with their
        /// count.
        /// </summary>
        private List<string> m_DeleteList;
        /// <summary>
        /// Holds only the file name. Each method joins it with m_Common.HP3() when it reconnects,
        /// so the folder is looked up again on every call.
        /// </summary>
        private string m_DatabaseFile;
        #endregion
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. It calls
        /// uEC7 and PE0K before any string lookup through EECs takes place.
        /// </summary>
        static CleanerDatabase()
        {
            hECL.BECh.uEC7();
            IEJ6.jEJB.PE0K();
        }
        /// <summary>
        /// The order matters here. m_Common and clsDBConnector must exist and m_DatabaseFile must
        /// be set before CreateDatabaseFile runs, because that method uses all three. A failure
        /// inside setup is logged and does not stop construction.
        /// </summary>
        public CleanerDatabase()
        {
            IEJ6.jEJB.PE0K();
            m_Common = new mXv();
            clsDBConnector = new zDl();
            m_FileHelper = new nhM();
            m_ItemsByCategory = new Dictionary<string, List<o8P>>();
            m_RegistryItems = new Dictionary<string, List<YQRw>>();
            checkItems = new List<eQpI.kQpm>();
            m_DeleteList = new List<string>();
            // The file name comes from EECs. It must be assigned before the next call, which joins
            // it with the data folder.
            m_DatabaseFile = hECL.BECh.EECs(-1051235386 ^ -1051245272);
            // Opening the file, seeding its tables and replacing mmE all happen inside
            // construction. An object that exists has therefore already tried setup once.
            CreateDatabaseFile();
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. For
        /// example, "it's" becomes "it''s". A null value comes back as null, and concatenating null
        /// adds nothing to the statement text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Opens or creates the database, then runs several guarded steps. Each step looks up a
        /// schema collection and filters it. When no row matches, a fixed statement is sent through
        /// bDm. Because the statements only run on an empty result, constructing the class again on
        /// an existing file skips the steps already done.
        /// </summary>
        private void CreateDatabaseFile()
        {
            try
            {
                // Full path of the database, for example the HP3 folder joined with the file name
                // from m_DatabaseFile.
                string filepath = Path.Combine(m_Common.HP3(), m_DatabaseFile);

                // SQLiteConnection.CreateFile writes a new empty file and replaces any file
                // already there. The existence check keeps an existing database and its data.
                if (System.IO.File.Exists(filepath) == false)
                {
                    SQLiteConnection.CreateFile(filepath);
                }
                // Points the connector at this file before RDC() is used. The lookups below depend
                // on the connection this call prepares.
                clsDBConnector.rD1(filepath);
                // GetSchema needs an open connection, so the state is checked and the connection
                // opened before each group of lookups.
                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }
                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }
                // GetSchema returns a DataTable for the named collection, and Select with the
                // filter text returns the matching rows. An empty array means the item is missing,
                // and only then is the statement sent.
                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897925884)).Select(hECL.BECh.EECs(-132609970 ^ -132602012)).Length == 0)
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(~1635110988 ^ -1635122987));
                }
                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }
                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421945404)).Select(hECL.BECh.EECs(608453493 ^ -296661541 ^ -904577146)).Length == 0)
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885317397));
                }

                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }
                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88990261)).Select(hECL.BECh.EECs(-385934304 ^ -385929422)).Length == 0)
                {
                    // Builds one statement from 22 entries. Each entry is a leading number, a
                    // SystemCleanerType name with one substring replaced, and a running number
                    // from 1 to 22. The leading number is 1 for the first nine types
                    // (Backup_Files_Of_Windows to Old_Prefetch_Data) and 2 for the other thirteen.
                    // The ints are joined by string concatenation, so they appear as digits.
                    clsDBConnector.bDm(hECL.BECh.EECs(~-280075899 ^ 280079652) + 1
                        + hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941425611) + SystemCleanerType.Backup_Files_Of_Windows.ToString().Replace(hECL.BECh.EECs(807844602 << 2 ^ -1063597874), hECL.BECh.EECs(1557195697 ^ 1557196879))
                        + hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049715599) + 1
                        + hECL.BECh.EECs(-1502959142 ^ -1502962520) + 1
                        + hECL.BECh.EECs(-799053754 ^ -799056604) + SystemCleanerType.Downloaded_Program_Files.ToString().Replace(hECL.BECh.EECs(1617951909 ^ 1617944451), hECL.BECh.EECs(722169064 ^ 722171670))
                        + hECL.BECh.EECs(-1378006452 << 2 ^ -1217061798) + 2
                        + hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18980678) + 1
                        + hECL.BECh.EECs(-799053754 ^ -799056604) + SystemCleanerType.Recently_Used_Programs.ToString().Replace(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093140390), hECL.BECh.EECs(-194339393 ^ -194345407))
                        + hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46576759) + 3
                        + hECL.BECh.EECs(639307425 ^ 639318995) + 1
                        + hECL.BECh.EECs(~-2067873774 ^ 2067860111) + SystemCleanerType.Log_Files_and_Activity_Traces.ToString().Replace(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421948424), hECL.BECh.EECs(~-2067873774 ^ 2067866643))
                        + hECL.BECh.EECs(~483723239 ^ -483734158) + 4
                        + hECL.BECh.EECs(-193179289 ^ -193173683) + 1
                        + hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281395849) + SystemCleanerType.Unnecessary_Files_of_Dot_Net.ToString().Replace(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093140390), hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503732890))
                        + hECL.BECh.EECs(-1872507336 ^ -1872495790) + 5
                        + hECL.BECh.EECs(-746689843 ^ -746693401) + 1
                        + hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604861721) + SystemCleanerType.Unnecessary_Files_of_WPF_Font.ToString().Replace(hECL.BECh.EECs(1660997191 ^ 1661005153), hECL.BECh.EECs(66614342 ^ 66613176))
                        + hECL.BECh.EECs(-492996452 ^ -493007370) + 6
                        + hECL.BECh.EECs(196081577 ^ 196068059) + 1
                        + hECL.BECh.EECs(421240864 ^ 421238082) + SystemCleanerType.Temporary_Files.ToString().Replace(hECL.BECh.EECs(-1069958030 ^ -1069965484), hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896734077))
                        + hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152039953) + 7
                        + hECL.BECh.EECs(-581889995 ^ -581884385) + 1
                        + hECL.BECh.EECs(1372389571 ^ 1372403105) + SystemCleanerType.Report_And_Log_Files.ToString().Replace(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114294666), hECL.BECh.EECs(1660997191 ^ 1660999097))
                        + hECL.BECh.EECs(~1635110988 ^ -1635116327) + 8
                        + hECL.BECh.EECs(1315733187 << 2 ^ 967953902) + 1
                        + hECL.BECh.EECs(-253297773 << 2 ^ -1013195986) + SystemCleanerType.Thumbnail_Cache.ToString().Replace(hECL.BECh.EECs(-638836791 ^ -638829329), hECL.BECh.EECs(-2101895058 ^ -2101888112))
                        + hECL.BECh.EECs(-568599570 ^ -568594812) + 9
                        + hECL.BECh.EECs(-1484225169 ^ -1484214243) + 1
                        + hECL.BECh.EECs(1311654094 << 3 ^ 1903309586) + SystemCleanerType.Old_Prefetch_Data.ToString().Replace(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281400525), hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037693868))
                        + hECL.BECh.EECs(-1373106295 ^ -1373095197) + 10
                        + hECL.BECh.EECs(-1542796188 ^ -1542784004) + 2
                        + hECL.BECh.EECs(400957237 >> 3 ^ 50132612) + SystemCleanerType.Network_Passwords.ToString().Replace(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73627885), hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390283670))
                        + hECL.BECh.EECs(-509315241 ^ -509328835) + 11
                        + hECL.BECh.EECs(-1754425009 >> 4 ^ -109646324) + 2
                        + hECL.BECh.EECs(1801132821 ^ 1801137783) + SystemCleanerType.Other_Explorer_MRUs.ToString().Replace(hECL.BECh.EECs(2147257168 ^ 2147264630), hECL.BECh.EECs(-1542796188 ^ -1542793318))
                        + hECL.BECh.EECs(-764505011 << 4 ^ 652833210) + 12
                        + hECL.BECh.EECs(-437295454 ^ -437301184) + 2
                        + hECL.BECh.EECs(1801452870 ^ 1801439268) + SystemCleanerType.Search_Auto_Complete.ToString().Replace(hECL.BECh.EECs(-638836791 ^ -638829329), hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037693868))
                        + hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88995909) + 13
                        + hECL.BECh.EECs(-638836791 ^ -638834607) + 2
                        + hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093134818) + SystemCleanerType.Taskbar_Jumplist.ToString().Replace(hECL.BECh.EECs(-1542796188 ^ -1542787262), hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858135282))
                        + hECL.BECh.EECs(1192335614 ^ 1192340884) + 14
                        + hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064570326) + 2
                        + hECL.BECh.EECs(-1069958030 ^ -1069971184) + SystemCleanerType.Chkdsk_File_Fragments.ToString().Replace(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037683572), hECL.BECh.EECs(-1852618802 << 4 ^ 422864670))
                        + hECL.BECh.EECs(-492996452 ^ -493007370) + 15
                        + hECL.BECh.EECs(unchecked(-1278293086 + -708055610) ^ -1986359414) + 2
                        + hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113811293) + SystemCleanerType.Clipboard.ToString().Replace(hECL.BECh.EECs(-303919300 >> 1 ^ -151952200), hECL.BECh.EECs(-1872507336 ^ -1872505402))
                        + hECL.BECh.EECs(-1542796188 ^ -1542784754) + 16
                        + hECL.BECh.EECs(~-1545980779 ^ 1545993608) + 2
                        + hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774361989) + SystemCleanerType.Desktop_Shortcuts.ToString().Replace(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801041156), hECL.BECh.EECs(-178894402 >> 5 ^ -5592653))
                        + hECL.BECh.EECs(-568599570 ^ -568594812) + 17
                        + hECL.BECh.EECs(2076698684 ^ 2076696484) + 2
                        + hECL.BECh.EECs(-984449870 ^ -984462896) + SystemCleanerType.DNS_Cache.ToString().Replace(hECL.BECh.EECs(400957237 >> 3 ^ 50127040), hECL.BECh.EECs(-1373106295 ^ -1373105033))
                        + hECL.BECh.EECs(-1051235386 ^ -1051238740) + 18
                        + hECL.BECh.EECs(-1754425009 >> 4 ^ -109646324) + 2
                        + hECL.BECh.EECs(-581889995 ^ -581884585) + SystemCleanerType.Memory_Dumps.ToString().Replace(hECL.BECh.EECs(-1069958030 ^ -1069965484), hECL.BECh.EECs(2142345303 ^ 2142340009))
                        + hECL.BECh.EECs(1152919668 ^ 1152916766) + 19
                        + hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978604659) + 2
                        + hECL.BECh.EECs(~-939776427 ^ 939781320) + SystemCleanerType.Start_Menu_Shortcuts.ToString().Replace(hECL.BECh.EECs(-1378006452 << 2 ^ -1217066474), hECL.BECh.EECs(400957237 >> 3 ^ 50124824))
                        + hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18980702) + 20
                        + hECL.BECh.EECs(1311654094 << 3 ^ 1903309288) + 2
                        + hECL.BECh.EECs(1372389571 ^ 1372403105) + SystemCleanerType.Windows_Error_Reporting.ToString().Replace(hECL.BECh.EECs(-2101895058 ^ -2101902520), hECL.BECh.EECs(1868497485 >> 6 ^ 29190135))
                        + hECL.BECh.EECs(2109939871 ^ 2109937141) + 21
                        + hECL.BECh.EECs(-895421876 >> 5 ^ -27970848) + 2
                        + hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88995917) + SystemCleanerType.Windows_Log_Files.ToString().Replace(hECL.BECh.EECs(-918912688 ^ -918904202), hECL.BECh.EECs(1426010200 << 2 ^ 1409079966))
                        + hECL.BECh.EECs(1349317165 ^ 1349306183) + 22
                        + hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113814129));
                }

                // The connection is checked again before the next lookup, in the same way as
                // before each earlier lookup.
                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }

                // Uses the same collection text as the previous lookup with a different filter, so
                // this statement depends only on its own lookup result.
                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88990261)).Select(hECL.BECh.EECs(-1051235386 ^ -1051241572)).Length == 0)
                {
                    // Seeds one entry for each of fourteen RCP_CATEGORIES members, from
                    // rcp_CategoryActiveX to rcp_CategoryDEEPSCAN_CU. Each entry is 0, the
                    // member's name, and its integer value from the cast. Changing the enum's
                    // numbers changes what is stored on a fresh file, but not what an existing
                    // file already holds.
                    clsDBConnector.bDm(hECL.BECh.EECs(1240669900 ^ 1240671848) + 0
                        + hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810765888) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryActiveX.ToString()
                        + hECL.BECh.EECs(~-939776427 ^ 939781312) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryActiveX
                        + hECL.BECh.EECs(1948553402 ^ 1948559892) + 0
                        + hECL.BECh.EECs(-1422680504 ^ -1422677206) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryAppPaths.ToString()
                        + hECL.BECh.EECs(1349317165 ^ 1349306183) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryAppPaths
                        + hECL.BECh.EECs(-2128544891 ^ -2128559917) + 0
                        + hECL.BECh.EECs(2147257168 ^ 2147270194) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFileTypes.ToString()
                        + hECL.BECh.EECs(1801132821 ^ 1801137791) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFileTypes
                        + hECL.BECh.EECs(881368910 << 2 ^ -769505682) + 0
                        + hECL.BECh.EECs(-1373106295 ^ -1373095189) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFonts.ToString()
                        + hECL.BECh.EECs(2076698684 ^ 2076695894) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFonts
                        + hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46578251) + 0
                        + hECL.BECh.EECs(1240669900 ^ 1240673198) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles.ToString()
                        + hECL.BECh.EECs(-1690912978 ^ -1690926524) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles
                        + hECL.BECh.EECs(-253297773 << 2 ^ -1013197542) + 0
                        + hECL.BECh.EECs(-764505011 << 4 ^ 652833202) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHistory.ToString()
                        + hECL.BECh.EECs(-437295454 ^ -437300280) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHistory
                        + hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087893428) + 0
                        + hECL.BECh.EECs(-1240878308 ^ -1240889730) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShared.ToString()
                        + hECL.BECh.EECs(-1754425009 >> 4 ^ -109646594) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShared
                        + hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286497966) + 0
                        + hECL.BECh.EECs(-984449870 ^ -984462896) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShortcuts.ToString()
                        + hECL.BECh.EECs(-1484225169 ^ -1484214267) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShortcuts
                        + hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391066284) + 0
                        + hECL.BECh.EECs(2147257168 ^ 2147270194) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySoftware.ToString()
                        + hECL.BECh.EECs(722169064 ^ 722164098) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySoftware
                        + hECL.BECh.EECs(-509315241 ^ -509326335) + 0
                        + hECL.BECh.EECs(976093984 ^ 976107074) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySounds.ToString()
                        + hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421952076) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySounds
                        + hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801039220) + 0
                        + hECL.BECh.EECs(1580054642 ^ 1580043536) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartMenu.ToString()
                        + hECL.BECh.EECs(1948553402 ^ 1948558800) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartMenu
                        + hECL.BECh.EECs(-764505011 << 4 ^ 652836742) + 0
                        + hECL.BECh.EECs(~-1545980779 ^ 1545993736) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartup.ToString()
                        + hECL.BECh.EECs(-1409255214 ^ -1409266248) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartup
                        + hECL.BECh.EECs(1989783208 ^ 1989776894) + 0
                        + hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859697783) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM.ToString()
                        + hECL.BECh.EECs(-1269234395 ^ -1269223345) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM
                        + hECL.BECh.EECs(-1182414675 ^ -1182404093) + 0
                        + hECL.BECh.EECs(~-1545980779 ^ 1545993736) + RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU.ToString()
                        + hECL.BECh.EECs(-1269234395 ^ -1269223345) + (int)RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU
                        + hECL.BECh.EECs(1029432289 ^ 1029430191));
                }

                if (clsDBConnector.RDC().State == System.Data.ConnectionState.Closed)
                {
                    clsDBConnector.RDC().Open();
                }

                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774359549)).Select(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903082326)).Length == 0)
                {
                    // A single statement containing four 1s between text pieces. It runs only when
                    // the lookup above finds nothing.
                    clsDBConnector.bDm(
                    hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18978304) + 1 + hECL.BECh.EECs(-568599570 ^ -568596928) + 1 + hECL.BECh.EECs(-895421876 >> 5 ^ -27968964) + 1 + hECL.BECh.EECs(~-1963404881 ^ 1963398142) + 1 + hECL.BECh.EECs(-1690912978 ^ -1690924390));
                }

                // This lookup runs on whatever state the connection was left in by the steps
                // above.
                if (clsDBConnector.RDC().GetSchema(hECL.BECh.EECs(-509315241 ^ -509323187)).Select(hECL.BECh.EECs(1192335614 ^ 1192338752)).Length == 0)
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(-1378006452 << 2 ^ -1217063730));
                }

                // Replaces the connector's mmE with a new SQLiteConnection built from vDw(). This
                // happens after the schema work that used RDC().
                clsDBConnector.mmE = new SQLiteConnection(clsDBConnector.vDw());
                // Runs last, so its two guarded statements operate on a database whose tables were
                // just checked and seeded.
                AddDefault_SpDatasheetCleanerCategories_Tble();
            }
            catch (Exception ex)
            {
                // Any exception stops setup at that point and is logged with its message. Later
                // steps, including the mmE replacement and the default rows, are skipped, and the
                // constructor still completes.
                m_Common.APH(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503723540) + ex.Message);
            }
        }
        /// <summary>
        /// Hands every queued path to XQpo in one call, along with two constants from hQcn.QQc2 and
        /// the count. With an empty list nothing is called.
        /// </summary>
        private void DeleteAll()
        {
            try
            {
                if (m_DeleteList.Count > 0)
                {
                    // ToArray copies the list, so the count passed equals the array's length at
                    // the moment of the call.
                    QQpZ.DQpG.XQpo(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, m_DeleteList.ToArray(), m_DeleteList.Count);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1948553402 ^ 1948561268) + ex.Message);
            }
        }
        /// <summary>
        /// Runs two independent blocks. Each block reconnects with XDB, checks LD7 with its own
        /// text, and sends one statement when LD7 is true. If the first block throws, the second
        /// does not run.
        /// </summary>
        private void AddDefault_SpDatasheetCleanerCategories_Tble()
        {
            try
            {
                // Reconnects with the same folder, file and flags used throughout the class before
                // each guarded statement.
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113816087)))
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(-1373106295 ^ -1373089849));
                }

                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1542796188 ^ -1542812434)))
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582100010));
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-385934304 ^ -385917804) + ex.Message);
            }
        }
        /// <summary>
        /// After XDB, sends three statements in order only when LD7 returns true. If one throws,
        /// the statements after it are skipped and the error is logged.
        /// </summary>
        public void ResetCleanerTables()
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(2142345303 ^ 2142361947)))
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087870430));
                    clsDBConnector.bDm(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113816387));
                    clsDBConnector.bDm(hECL.BECh.EECs(2131299451 ^ 2131316341));
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1069958030 ^ -1069941166) + ex.Message);
            }
        }
        /// <summary>
        /// For each category key, gathers every file from the key's o8P entries through vLK and
        /// skips null entries. If at least one file is found, it stages one row per file in
        /// Bm9.Tables[0] between aD4 and kD3. Keys that yield no files cause no connector calls.
        /// </summary>
        public void insertRegistryTweaksFounds(Dictionary<string, List<o8P>> pairs_)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810788190)))
                {
                    foreach (var pair in pairs_)
                    {
                        // A new list for each key keeps files from one category out of the next
                        // one's rows.
                        fifi = new List<FileInfo>();
                        List<o8P> list = null;
                        // Fetches the list with the same key the loop is visiting, so it is the
                        // pair's own value.
                        pairs_.TryGetValue(pair.Key, out list);
                        foreach (o8P item in list)
                        {
                            if (item != null)
                            {
                                // The result of vLK is cast to IEnumerable<FileInfo>. If vLK
                                // returns something that is not a sequence of FileInfo, the cast
                                // throws and the outer catch ends the whole method.
                                fifi.AddRange((IEnumerable<FileInfo>)m_FileHelper.vLK(item));
                            }
                        }
                        if (fifi.Count > 0)
                        {
                            // aD4 receives the connector itself and is called before any row is
                            // created. The rows below are built on Bm9.Tables[0], so that table
                            // must be ready by then.
                            clsDBConnector.aD4(clsDBConnector);
                            // The category text comes from the raw key. A key that matches nothing
                            // gives an empty category, and the rows are still written with it.
                            string CAT = GetCategoryFromKey(pair.Key);

                            foreach (FileInfo f in fifi)
                            {
                                try
                                {
                                    // Fills seven columns: name, a formatted current time, length,
                                    // full path, the type marker, category and directory. A
                                    // failure on one file skips only that file.
                                    DataRow dr = clsDBConnector.Bm9.Tables[0].NewRow();
                                    dr[hECL.BECh.EECs(-385934304 ^ -385917254)] = f.Name;
                                    // Every row in this call gets the local time at the moment it
                                    // is built, not the file's own timestamps.
                                    dr[hECL.BECh.EECs(608453493 ^ -296661541 ^ -904573948)] = string.Format(hECL.BECh.EECs(1035437447 ^ 1035454277), DateTime.Now).ToString();
                                    dr[hECL.BECh.EECs(~979156240 ^ -979173363)] = f.Length;
                                    dr[hECL.BECh.EECs(-1373106295 ^ -1373090437)] = f.FullName;
                                    // The marker "1" is written for file rows in all four file
                                    // insert methods. insertRegistryEntrysFounds writes "2"
                                    // instead.
                                    dr[hECL.BECh.EECs(807844602 << 2 ^ -1063606034)] = (1).ToString();
                                    dr[hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391035620)] = CAT;
                                    // Path.GetDirectoryName gives the parent folder, for example
                                    // "C:\Temp" for "C:\Temp\a.log". For a root path it returns
                                    // null.
                                    dr[hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88968705)] = Path.GetDirectoryName(f.FullName);
                                    clsDBConnector.Bm9.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception) { }
                            }
                            // kD3 is called once per key, after all of that key's rows are staged.
                            // With three categories holding files, aD4 and kD3 each run three
                            // times.
                            clsDBConnector.kD3();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152043569) + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as insertRegistryTweaksFounds, with the same seven columns and marker "1". The
        /// difference is that rows are prepared with wD8 instead of aD4, and the category is looked
        /// up from the key in the same way.
        /// </summary>
        public void insertBrowserCacheDone(Dictionary<string, List<o8P>> pairs_)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(807844602 << 2 ^ -1063606208)))
                {
                    foreach (var pair in pairs_)
                    {
                        fifi = new List<FileInfo>();
                        List<o8P> list = null;
                        pairs_.TryGetValue(pair.Key, out list);
                        foreach (o8P item in list)
                        {
                            if (item != null)
                            {
                                fifi.AddRange((IEnumerable<FileInfo>)m_FileHelper.vLK(item));
                            }
                        }
                        if (fifi.Count > 0)
                        {
                            // wD8 takes the place of aD4 here, and the staged rows are then filled
                            // the same way before kD3.
                            clsDBConnector.wD8(clsDBConnector);
                            string CAT = GetCategoryFromKey(pair.Key);

                            foreach (FileInfo f in fifi)
                            {
                                try
                                {
                                    DataRow dr = clsDBConnector.Bm9.Tables[0].NewRow();
                                    dr[hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949708757)] = f.Name;
                                    dr[hECL.BECh.EECs(1660997191 ^ 1660980461)] = string.Format(hECL.BECh.EECs(1868497485 >> 6 ^ 29179595), DateTime.Now).ToString();
                                    dr[hECL.BECh.EECs(1989783208 ^ 1989798986)] = f.Length;
                                    dr[hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604832393)] = f.FullName;
                                    dr[hECL.BECh.EECs(-385934304 ^ -385917146)] = (1).ToString();
                                    dr[hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18999594)] = CAT;
                                    dr[hECL.BECh.EECs(-1378006452 << 2 ^ -1217041890)] = Path.GetDirectoryName(f.FullName);
                                    clsDBConnector.Bm9.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception) { }
                            }
                            clsDBConnector.kD3();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-253297773 << 2 ^ -1013207568) + ex.Message);
            }
        }
        /// <summary>
        /// Writes the caller's file lists directly, one aD4 and kD3 pair per key with files, using
        /// the same seven columns and marker "1" as the o8P-based inserts.
        /// </summary>
        public void insertUnInstallEntrysFounds(Dictionary<string, List<FileInfo>> pairs_)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(2109939871 ^ 2109956835)))
                {
                    foreach (var pair in pairs_)
                    {
                        fifi = new List<FileInfo>();
                        // TryGetValue replaces the new list with the caller's own list object.
                        // fifi therefore refers to the dictionary's value, not to a copy.
                        pairs_.TryGetValue(pair.Key, out fifi);
                        // If a key's value is null, Count throws, and the outer catch ends the
                        // loop, so later keys are not written.
                        if (fifi.Count > 0)
                        {
                            clsDBConnector.aD4(clsDBConnector);
                            string CAT = GetCategoryFromKey(pair.Key);

                            foreach (FileInfo finfo in fifi)
                            {
                                try
                                {
                                    DataRow dRow = clsDBConnector.Bm9.Tables[0].NewRow();
                                    dRow[hECL.BECh.EECs(1216175568 ^ 1216159562)] = finfo.Name;
                                    dRow[hECL.BECh.EECs(~-280075899 ^ 280091856)] = String.Format(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152043961), DateTime.Now).ToString();
                                    dRow[hECL.BECh.EECs(-932041209 ^ -932025115)] = finfo.Length;
                                    dRow[hECL.BECh.EECs(2131299451 ^ 2131316361)] = finfo.FullName;
                                    dRow[hECL.BECh.EECs(-178894402 >> 5 ^ -5574325)] = (1).ToString();
                                    dRow[hECL.BECh.EECs(~-1963404881 ^ 1963421006)] = CAT;
                                    dRow[hECL.BECh.EECs(-1852618802 << 4 ^ 422854606)] = Path.GetDirectoryName(finfo.FullName);
                                    clsDBConnector.Bm9.Tables[0].Rows.Add(dRow);
                                }
                                catch (Exception) { }
                            }
                            clsDBConnector.kD3();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(2131299451 ^ 2131314793) + ex.Message);
            }
        }
        /// <summary>
        /// Same as insertUnInstallEntrysFounds, except that rows are prepared with wD8. The Save
        /// method that calls it has first run ClearCleanedTables.
        /// </summary>
        public void insertUnRealtedEntrysFounds(Dictionary<string, List<FileInfo>> pairs_)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(66614342 ^ 66598894)))
                {
                    foreach (var pair in pairs_)
                    {
                        fifi = new List<FileInfo>();
                        pairs_.TryGetValue(pair.Key, out fifi);
                        if (fifi.Count > 0)
                        {
                            // wD8 is used here, the same as in insertBrowserCacheDone.
                            clsDBConnector.wD8(clsDBConnector);
                            string CAT = GetCategoryFromKey(pair.Key);

                            foreach (FileInfo finfo in fifi)
                            {
                                try
                                {
                                    DataRow dRow = clsDBConnector.Bm9.Tables[0].NewRow();
                                    dRow[hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323498647)] = finfo.Name;
                                    dRow[hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114286086)] = String.Format(hECL.BECh.EECs(1617951909 ^ 1617935975), DateTime.Now).ToString();
                                    dRow[hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197089557)] = finfo.Length;
                                    dRow[hECL.BECh.EECs(-1051235386 ^ -1051252428)] = finfo.FullName;
                                    dRow[hECL.BECh.EECs(1311654094 << 3 ^ 1903314294)] = (1).ToString();
                                    dRow[hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859669515)] = CAT;
                                    dRow[hECL.BECh.EECs(~483723239 ^ -483738826)] = Path.GetDirectoryName(finfo.FullName);
                                    clsDBConnector.Bm9.Tables[0].Rows.Add(dRow);
                                }
                                catch (Exception) { }
                            }
                            clsDBConnector.kD3();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1349317165 ^ 1349301843) + ex.Message);
            }
        }
        /// <summary>
        /// Writes registry items per category key with marker "2" and six columns; there is no
        /// directory column. Unlike the file inserts, aD4 and kD3 run for every key, even one whose
        /// list is empty.
        /// </summary>
        public void insertRegistryEntrysFounds(Dictionary<string, List<YQRw>> pairs_)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1754425009 >> 4 ^ -109667352)))
                {
                    foreach (var pair in pairs_)
                    {
                        List<YQRw> list = null;
                        // The lookup uses the trimmed key. If " Foo" is stored under that exact
                        // spelling and "Foo" is not a key, list stays null, and the foreach below
                        // throws into the outer catch.
                        if (pairs_.ContainsKey(pair.Key.Trim()))
                        {
                            pairs_.TryGetValue(pair.Key.Trim(), out list);
                        }
                        // aD4 is called before the list is checked, so each key gets its own
                        // prepare and commit pair even when it has no items.
                        clsDBConnector.aD4(clsDBConnector);
                        string CAT = GetCategoryFromKey(pair.Key);

                        foreach (YQRw item in list)
                        {
                            if (item != null)
                            {
                                string path;
                                // A null FullPath is stored as an empty string rather than as a
                                // missing value.
                                if (item.FullPath == null)
                                {
                                    path = "";
                                }
                                else
                                {
                                    path = item.FullPath.ToString();
                                }
                                try
                                {
                                    DataRow dr = clsDBConnector.Bm9.Tables[0].NewRow();
                                    dr[hECL.BECh.EECs(1311654094 << 3 ^ 1903314154)] = item.Name;
                                    dr[hECL.BECh.EECs(-193179289 ^ -193195059)] = string.Format(hECL.BECh.EECs(1029432289 ^ 1029415203), DateTime.Now).ToString();
                                    // The third column comes from the item's RQRv(), not from a
                                    // file length as in the file inserts.
                                    dr[hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88969165)] = item.RQRv();
                                    dr[hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774349845)] = path;
                                    dr[hECL.BECh.EECs(2147257168 ^ 2147272790)] = (2).ToString();
                                    dr[hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037675340)] = CAT;
                                    clsDBConnector.Bm9.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception) { }
                            }
                        }
                        // Commits after each key, so the keys finished before an exception keep
                        // their rows.
                        clsDBConnector.kD3();
                    }
                    pairs_ = null;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1948553402 ^ 1948570608) + ex.Message);
            }
        }

        /// <summary>
        /// Replaces one substring in the key, lowercases the result, and compares it against fixed
        /// strings in order; the first match decides the category text. A key matching nothing
        /// returns an empty string. A null key throws inside the try, is logged, and also returns
        /// empty.
        /// </summary>
        public string GetCategoryFromKey(string xyz)
        {
            string PCCategory = string.Empty;
            try
            {
                // Lowercasing means two keys that differ only in letter case reach the same
                // branch.
                string iAdditionalInfo = xyz.Replace(hECL.BECh.EECs(1311654094 << 3 ^ 1903304078), hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503730754).ToString()).ToLower();

                // Several branches accept two or three spellings of the same key, and each branch
                // assigns one category text.
                if (iAdditionalInfo == hECL.BECh.EECs(-1075924626 ^ -1075907192)
                    || iAdditionalInfo == hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087869438))
                {
                    PCCategory = hECL.BECh.EECs(1349317165 ^ 1349302373);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093114316))
                {
                    PCCategory = hECL.BECh.EECs(-799053754 ^ -799071736);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-568599570 ^ -568615314)
                    || iAdditionalInfo == hECL.BECh.EECs(1315733187 << 2 ^ 967950012))
                {
                    PCCategory = hECL.BECh.EECs(-492996452 ^ -493014328);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-2128544891 ^ -2128560747))
                {
                    PCCategory = hECL.BECh.EECs(-1069958030 ^ -1069943256);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280236277)
                    || iAdditionalInfo == hECL.BECh.EECs(-509315241 ^ -509333027))
                {
                    PCCategory = hECL.BECh.EECs(358271008 >> 3 ^ 44766052);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-984449870 ^ -984466826)
                    || iAdditionalInfo == hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88967725))
                {
                    PCCategory = hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064595500);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-1051235386 ^ -1051251464))
                {
                    PCCategory = hECL.BECh.EECs(-905931215 << 5 ^ 1074957388);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087869830)
                    || iAdditionalInfo == hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19000758))
                {
                    PCCategory = hECL.BECh.EECs(1192335614 ^ 1192350348);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903056648)
                    || iAdditionalInfo == hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810787066))
                {
                    PCCategory = hECL.BECh.EECs(-638836791 ^ -638822991);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(2147257168 ^ 2147271510))
                {
                    PCCategory = hECL.BECh.EECs(-1182414675 ^ -1182432557);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-132609970 ^ -132595614))
                {
                    PCCategory = hECL.BECh.EECs(2110526742 ^ 2110545808);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(1580054642 ^ 1580068896))
                {
                    PCCategory = hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46582675);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677609450)
                    || iAdditionalInfo == hECL.BECh.EECs(-1502959142 ^ -1502944900)
                    || iAdditionalInfo == hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114284670))
                {
                    PCCategory = hECL.BECh.EECs(1617951909 ^ 1617933875);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(978155497 << 5 ^ 1236186148))
                {
                    PCCategory = hECL.BECh.EECs(-895421876 >> 5 ^ -27964148);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-1182414675 ^ -1182432891))
                {
                    PCCategory = hECL.BECh.EECs(-1069958030 ^ -1069943084);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-568599570 ^ -568618312))
                {
                    PCCategory = hECL.BECh.EECs(-266048011 ^ -266066085);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(376761963 ^ 376743687))
                {
                    PCCategory = hECL.BECh.EECs(-1182414675 ^ -1182432741);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(unchecked(-(564397374)) ^ -564415664))
                {
                    PCCategory = hECL.BECh.EECs(-1502959142 ^ -1502944412);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(1617951909 ^ 1617933581))
                {
                    PCCategory = hECL.BECh.EECs(639307425 ^ 639321191);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-1409255214 ^ -1409273578))
                {
                    PCCategory = hECL.BECh.EECs(-1075924626 ^ -1075905632);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152041099))
                {
                    PCCategory = hECL.BECh.EECs(~1706490082 ^ -1706471989);
                }
                else if (iAdditionalInfo == hECL.BECh.EECs(-1051235386 ^ -1051254300))
                {
                    PCCategory = hECL.BECh.EECs(~979156240 ^ -979171279);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-132609970 ^ -132595032) + ex.Message);
            }
            // Holds the value of the last branch taken, or stays empty when none matched or an
            // exception was logged.
            return PCCategory;
        }
        /// <summary>
        /// Maps the numbers 1 to 22 to fixed key strings. Any other number, including 0 or a
        /// negative value, returns an empty string. The range matches the running numbers seeded
        /// for SystemCleanerType.
        /// </summary>
        public string GetCategoryKey(int Cat)
        {
            string key = string.Empty;
            try
            {
                switch (Cat)
                {
                    case 1: key = hECL.BECh.EECs(-638836791 ^ -638823179); break;
                    case 2: key = hECL.BECh.EECs(-905931215 << 5 ^ 1074957648); break;
                    case 3: key = hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810785926); break;
                    case 4: key = hECL.BECh.EECs(-437295454 ^ -437310090); break;
                    case 5: key = hECL.BECh.EECs(1216175568 ^ 1216156098); break;
                    case 6: key = hECL.BECh.EECs(358271008 >> 3 ^ 44766536); break;
                    case 7: key = hECL.BECh.EECs(1948553402 ^ 1948572722); break;
                    case 8: key = hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114285574); break;
                    case 9: key = hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858122692); break;
                    case 10: key = hECL.BECh.EECs(-1240878308 ^ -1240858652); break;
                    case 11: key = hECL.BECh.EECs(-303919300 >> 1 ^ -151975296); break;
                    case 12: key = hECL.BECh.EECs(1617951909 ^ 1617932769); break;
                    case 13: key = hECL.BECh.EECs(-1872507336 ^ -1872526506); break;
                    case 14: key = hECL.BECh.EECs(-1269234395 ^ -1269217091); break;
                    case 15: key = hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087871322); break;
                    case 16: key = hECL.BECh.EECs(-2101895058 ^ -2101875324); break;
                    case 17: key = hECL.BECh.EECs(1948553402 ^ 1948573370); break;
                    case 18: key = hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941455503); break;
                    case 19: key = hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152042823); break;
                    case 20: key = hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88966007); break;
                    case 21: key = hECL.BECh.EECs(2076698684 ^ 2076681912); break;
                    case 22: key = hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3503490); break;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849160654) + ex.Message);
            }
            return key;
        }
        /// <summary>
        /// Like GetCategoryKey, but for 1 to 22 it returns whatever HQb2.uQbp.LoadString gives for
        /// that case's resource name. Other numbers return an empty string. A LoadString failure is
        /// logged and returns empty.
        /// </summary>
        public string GetLocalizedCategoryName(int Cat)
        {
            string name = string.Empty;
            try
            {
                switch (Cat)
                {
                    case 1: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(1989783208 ^ 1989795956)); break;
                    case 2: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197088487)); break;
                    case 3: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1373106295 ^ -1373093695)); break;
                    case 4: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1182414675 ^ -1182431439)); break;
                    case 5: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(358271008 >> 3 ^ 44766928)); break;
                    case 6: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114290848)); break;
                    case 7: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942492702)); break;
                    case 8: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-1963404881 ^ 1963425342)); break;
                    case 9: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1484225169 ^ -1484204551)); break;
                    case 10: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(978155497 << 5 ^ 1236184548)); break;
                    case 11: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(66614342 ^ 66593960)); break;
                    case 12: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049692159)); break;
                    case 13: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286521008)); break;
                    case 14: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503751712)); break;
                    case 15: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(2147257168 ^ 2147277554)); break;
                    case 16: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(358271008 >> 3 ^ 44763344)); break;
                    case 17: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3500742)); break;
                    case 18: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(1035437447 ^ 1035458457)); break;
                    case 19: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801045016)); break;
                    case 20: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109671480)); break;
                    case 21: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(-266048011 ^ -266059911)); break;
                    case 22: name = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391039800)); break;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1717021237 ^ 1717035219) + ex.Message);
            }
            return name;
        }
        /// <summary>
        /// Accepts only the powers of two from 1 to 16384, giving fifteen categories. For example,
        /// 4 gives rcp_CategoryFileTypes and 8 gives rcp_CategoryFonts. Any other value, such as 3
        /// or 0, returns rcp_Category_INITIALIZED_NULL.
        /// </summary>
        public RQpb.lQpf.RCP_CATEGORIES ToRegistryCategory(int Cat)
        {
            RQpb.lQpf.RCP_CATEGORIES category = RQpb.lQpf.RCP_CATEGORIES.rcp_Category_INITIALIZED_NULL;
            try
            {
                switch (Cat)
                {
                    case 1: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryActiveX; break;
                    case 2: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryAppPaths; break;
                    case 4: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFileTypes; break;
                    case 8: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFonts; break;
                    case 16: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles; break;
                    case 32: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHistory; break;
                    case 64: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShared; break;
                    case 128: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShortcuts; break;
                    case 256: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySoftware; break;
                    case 512: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySounds; break;
                    case 1024: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartMenu; break;
                    case 2048: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartup; break;
                    case 4096: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM; break;
                    case 8192: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU; break;
                    case 16384: category = RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryRegTweaks; break;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1029432289 ^ 1029419277) + ex.Message);
            }
            return category;
        }
        /// <summary>
        /// Returns the position of the category, from 1 to 15, matching the order of
        /// ToRegistryCategory. Position i corresponds to the value 2 to the power (i-1): Fonts
        /// gives 4, and ToRegistryCategory(8) gives Fonts. Members not listed return 0.
        /// </summary>
        public int ToRegistryCategoryIndex(RQpb.lQpf.RCP_CATEGORIES category)
        {
            int index = 0;
            try
            {
                switch (category)
                {
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryActiveX: index = 1; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryAppPaths: index = 2; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFileTypes: index = 3; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryFonts: index = 4; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles: index = 5; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHistory: index = 6; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShared: index = 7; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryShortcuts: index = 8; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySoftware: index = 9; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategorySounds: index = 10; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartMenu: index = 11; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryStartup: index = 12; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM: index = 13; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU: index = 14; break;
                    case RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryRegTweaks: index = 15; break;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(421240864 ^ 421262194) + ex.Message);
            }
            return index;
        }
        /// <summary>
        /// Converts a stored number into the enum used for display keys. The Temporary_Files
        /// default is always overwritten by the cast.
        /// </summary>
        public SystemCleanerType ToSystemCleanerType(int Cat)
        {
            SystemCleanerType Type = SystemCleanerType.Temporary_Files;
            try
            {
                // An enum cast does not check its range. A number with no matching member, such as
                // 99, becomes an enum whose ToString() is "99", and that is then used as a
                // dictionary key by the GET methods.
                Type = (SystemCleanerType)Cat;
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859673813) + ex.Message);
            }
            return Type;
        }
        /// <summary>
        /// Order matters: it clears first, then writes the files from ChildVM, then the registry
        /// items. This way the stored found data reflects only this call. It runs only when LD7
        /// allows.
        /// </summary>
        public void SaveRegistryTweaksFounds(Dictionary<string, List<o8P>> ChildVM, Dictionary<string, List<YQRw>> registryItems)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-918912688 ^ -918895828)))
                {
                    ClearFoundTables();
                    insertRegistryTweaksFounds(ChildVM);
                    insertRegistryEntrysFounds(registryItems);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152048495) + ex.Message);
            }
        }
        /// <summary>
        /// Clears with ClearCleanedTables, not ClearFoundTables, then writes through
        /// insertBrowserCacheDone, the wD8 path.
        /// </summary>
        public void SaveBrowserCacheFounds(Dictionary<string, List<o8P>> ChildVM)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801049482)))
                {
                    ClearCleanedTables();
                    insertBrowserCacheDone(ChildVM);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(~-2067873774 ^ 2067885049) + ex.Message);
            }
        }
        /// <summary>
        /// Pairs the same clear step as SaveRegistryTweaksFounds with the uninstall file insert,
        /// then adds the registry items under marker "2".
        /// </summary>
        public void SaveUnInstallEntrysFounds(Dictionary<string, List<FileInfo>> files, Dictionary<string, List<YQRw>> registryItems)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941454549)))
                {
                    ClearFoundTables();
                    insertUnInstallEntrysFounds(files);
                    insertRegistryEntrysFounds(registryItems);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978629883) + ex.Message);
            }
        }
        /// <summary>
        /// Clears with ClearCleanedTables, then writes the file lists through the wD8 path in
        /// insertUnRealtedEntrysFounds.
        /// </summary>
        public void SaveUnRealtedEntrysFounds(Dictionary<string, List<FileInfo>> files)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(639307425 ^ 639323401)))
                {
                    ClearCleanedTables();
                    insertUnRealtedEntrysFounds(files);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1677025593 ^ -1677014355) + ex.Message);
            }
        }
        /// <summary>
        /// Sends three statements directly, with no XDB or LD7 step of its own. The Save methods
        /// call it right after their own reconnect and check. An error stops the statements after
        /// it.
        /// </summary>
        public void ClearFoundTables()
        {
            try
            {
                clsDBConnector.bDm(hECL.BECh.EECs(-492996452 ^ -493015980));
                clsDBConnector.bDm(hECL.BECh.EECs(978155497 << 5 ^ 1236183518));
                clsDBConnector.bDm(hECL.BECh.EECs(~-1545980779 ^ 1545963876));
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1502959142 ^ -1502942214) + ex.Message);
            }
        }
        /// <summary>
        /// Same shape as ClearFoundTables, with its own three statements. It relies on the caller's
        /// reconnect.
        /// </summary>
        public void ClearCleanedTables()
        {
            try
            {
                clsDBConnector.bDm(hECL.BECh.EECs(-984449870 ^ -984471248));
                clsDBConnector.bDm(hECL.BECh.EECs(1240669900 ^ 1240681314));
                clsDBConnector.bDm(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3504442));
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113818647) + ex.Message);
            }
        }
        /// <summary>
        /// The path is escaped with EscapeSql, and CAT is added as its decimal digits. A path such
        /// as "C:\it's" is sent as "C:\it''s".
        /// </summary>
        public void UpdateCategoryPath(string path, int CAT)
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864432932)))
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391038842) + EscapeSql(path) + hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46585801) + CAT);
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-2101895058 ^ -2101873006) + ex.Message);
            }
        }

        /// <summary>
        /// Reads a list of category rows, then queries each category's own rows. It builds one YQRw
        /// list per category and keys it by the SystemCleanerType name. Each item's size is added
        /// to hQMj.gQMs.YQgf. A bad category row or item is logged and skipped, and the rest are
        /// still processed.
        /// </summary>
        public Dictionary<string, List<YQRw>> GET_CleanerRegistryTweaks_ALL()
        {
            Dictionary<string, List<YQRw>> dict_iInfo = new Dictionary<string, List<YQRw>>();
            try
            {
                // Clears this shared collection before loading. The running total YQgf is not
                // reset here, so each call adds to its earlier value.
                bZC.pZj.Hhr.Clear();

                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(881368910 << 2 ^ -769507516)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(-1378006452 << 2 ^ -1217036702));
                    if (DataSh.Tables.Count > 0)
                    {
                        DataTable dtbl = DataSh.Tables[0];

                        foreach (DataRow row in dtbl.Rows)
                        {
                            try
                            {
                                List<YQRw> lf_iInfo = new List<YQRw>();
                                string CAT = row[hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677606536)].ToString();

                                // Convert.ToInt32 rejects a category value that is not numeric,
                                // which keeps the query text to plain digits. A non-numeric value
                                // throws into this row's catch, so only that category is skipped.
                                DataSet DataMIS = clsDBConnector.GDp(hECL.BECh.EECs(722169064 ^ 722156326) + Convert.ToInt32(CAT) + hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281391055));
                                DataTable dtblB = new DataTable();
                                if (DataMIS.Tables.Count > 0)
                                {
                                    dtblB = DataMIS.Tables[0];

                                    foreach (DataRow _row in dtblB.Rows)
                                    {
                                        try
                                        {
                                            string path = _row[hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323498751)].ToString();
                                            // Int64.Parse of the stored size text, for example
                                            // "2048", adds 2048 to the shared total. The total
                                            // grows even if a later field in the same row fails
                                            // and the item is dropped.
                                            hQMj.gQMs.YQgf += Int64.Parse(_row[hECL.BECh.EECs(-303919300 >> 1 ^ -151976580)].ToString());
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = _row[hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421926772)].ToString();
                                            rCurFileInfo.ShowSize = true;
                                            rCurFileInfo.RQRU(Convert.ToInt64(_row[hECL.BECh.EECs(608453493 ^ -296661541 ^ -904571188)]));
                                            rCurFileInfo.FullPath = path;
                                            // The display size converts the same column through
                                            // Convert.ToInt32, so a value above int.MaxValue, such
                                            // as 3000000000, throws. That item is skipped,
                                            // although its size was already added to the total.
                                            rCurFileInfo.Size = nhM.ELZ(Convert.ToInt32(_row[hECL.BECh.EECs(1617951909 ^ 1617929415)].ToString()));
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }
                                        catch (Exception er) { m_Common.APH(hECL.BECh.EECs(~-1002102642 ^ 1002080003) + er.ToString()); }
                                    }
                                    // Dictionary.Add throws on a key already present. If two
                                    // category rows map to the same name, the second category's
                                    // items are lost and the error is logged.
                                    dict_iInfo.Add(ToSystemCleanerType(Convert.ToInt32(CAT)).ToString().Replace(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859694131), hECL.BECh.EECs(400957237 >> 3 ^ 50124824)), lf_iInfo);
                                }
                                dtblB = null;
                                lf_iInfo = null;
                            }
                            catch (Exception err) { m_Common.APH(hECL.BECh.EECs(376761963 ^ 376747705) + err.ToString()); }
                        }

                        dtbl = null;
                    }
                    DataSh = null;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801047824) + ex.Message);
            }

            return dict_iInfo;
        }
        /// <summary>
        /// Same two-level read as the tweaks loader, but it builds FileInfo objects from stored
        /// paths and adds sizes to YQgf. There is no per-row catch, so the first failure ends the
        /// loop, and the caller receives the categories gathered so far.
        /// </summary>
        public Dictionary<string, List<FileInfo>> GET_UnInstallEntrys()
        {
            Dictionary<string, List<FileInfo>> dict_iInfo = new Dictionary<string, List<FileInfo>>();

            try
            {
                bZC.pZj.Hhr.Clear();
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1852618802 << 4 ^ 422854300)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810791024));
                    if (DataSh.Tables.Count > 0)
                    {
                        DataTable dtbl = DataSh.Tables[0];

                        foreach (DataRow row in dtbl.Rows)
                        {
                            List<FileInfo> lf_iInfo = new List<FileInfo>();
                            string CAT = row[hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897920760)].ToString();

                            DataSet DataMIS = clsDBConnector.GDp(hECL.BECh.EECs(-385934304 ^ -385922066) + Convert.ToInt32(CAT) + hECL.BECh.EECs(376761963 ^ 376747599));
                            DataTable dtblB = new DataTable();
                            if (DataMIS.Tables.Count > 0)
                            {
                                dtblB = DataMIS.Tables[0];

                                foreach (DataRow _row in dtblB.Rows)
                                {
                                    string path = _row[hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942497450)].ToString();
                                    // Adds each row's stored size to the shared total before the
                                    // FileInfo is made. A row that fails afterwards has still been
                                    // counted.
                                    hQMj.gQMs.YQgf += Int64.Parse(_row[hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978624115)].ToString());
                                    // The FileInfo constructor does not check that the file
                                    // exists. It does throw for an empty path, which here ends the
                                    // whole load through the outer catch.
                                    FileInfo finfo = new FileInfo(path);
                                    lf_iInfo.Add(finfo);
                                    finfo = null;
                                }

                                dict_iInfo.Add(ToSystemCleanerType(Convert.ToInt32(CAT)).ToString().Replace(hECL.BECh.EECs(1580054642 ^ 1580047188), hECL.BECh.EECs(-1690912978 ^ -1690915632)), lf_iInfo);
                            }
                            dtblB = null;
                            lf_iInfo = null;
                        }

                        dtbl = null;
                    }
                    DataSh = null;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(2147257168 ^ 2147275362) + ex.Message);
            }
            return dict_iInfo;
        }

        /// <summary>
        /// Mirrors GET_CleanerRegistryTweaks_ALL, but clears ihi instead of Hhr and adds sizes to
        /// zQgT instead of YQgf. It also sets each item's time with VQRS from a stored value.
        /// </summary>
        public Dictionary<string, List<YQRw>> GET_UnRealtedEntrys()
        {
            Dictionary<string, List<YQRw>> dict_iInfo = new Dictionary<string, List<YQRw>>();

            try
            {
                // Uses a separate shared collection and total from the tweaks and uninstall
                // loaders, so clearing one does not affect the other.
                bZC.pZj.ihi.Clear();
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-194339393 ^ -194322921)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281390737));
                    if (DataSh.Tables.Count > 0)
                    {
                        DataTable dtbl = DataSh.Tables[0];

                        foreach (DataRow row in dtbl.Rows)
                        {
                            try
                            {
                                List<YQRw> lf_iInfo = new List<YQRw>();
                                string CAT = row[hECL.BECh.EECs(-581889995 ^ -581872853)].ToString();

                                DataSet DataMIS = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391042070) + Convert.ToInt32(CAT) + hECL.BECh.EECs(-2128544891 ^ -2128567391));
                                DataTable dtblB = new DataTable();
                                if (DataMIS.Tables.Count > 0)
                                {
                                    dtblB = DataMIS.Tables[0];

                                    foreach (DataRow _row in dtblB.Rows)
                                    {
                                        try
                                        {
                                            string path = _row[hECL.BECh.EECs(1426010200 << 2 ^ 1409057682)].ToString();
                                            hQMj.gQMs.zQgT += Int64.Parse(_row[hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064597680)].ToString());
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = _row[hECL.BECh.EECs(~-2067873774 ^ 2067883967)].ToString();
                                            rCurFileInfo.ShowSize = true;
                                            rCurFileInfo.RQRU(Convert.ToInt64(_row[hECL.BECh.EECs(-1422680504 ^ -1422670294)]));
                                            rCurFileInfo.FullPath = path;
                                            // Convert.ToDateTime parses the stored text with the
                                            // current culture, and text it cannot parse drops the
                                            // item through the per-item catch.
                                            rCurFileInfo.VQRS(Convert.ToDateTime(_row[hECL.BECh.EECs(-2128544891 ^ -2128567875)]));
                                            rCurFileInfo.Size = nhM.ELZ(Convert.ToInt32(_row[hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323492975)].ToString()));
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }
                                        catch (Exception er) { m_Common.APH(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182274886) + er.ToString()); }
                                    }
                                    dict_iInfo.Add(ToSystemCleanerType(Convert.ToInt32(CAT)).ToString().Replace(hECL.BECh.EECs(~-939776427 ^ 939784844), hECL.BECh.EECs(66614342 ^ 66613176)), lf_iInfo);
                                }
                                dtblB = null;
                                lf_iInfo = null;
                            }
                            catch (Exception err) { m_Common.APH(hECL.BECh.EECs(2142345303 ^ 2142356199) + err.ToString()); }
                        }

                        dtbl = null;
                    }
                    DataSh = null;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774356471) + ex.Message);
            }

            return dict_iInfo;
        }
        /// <summary>
        /// File form of GET_UnRealtedEntrys. It builds FileInfo objects and adds to zQgT, with no
        /// per-row catch, so one failure ends the remaining categories.
        /// </summary>
        public Dictionary<string, List<FileInfo>> GET_UnRealtedEntrysA()
        {
            Dictionary<string, List<FileInfo>> dict_iInfo = new Dictionary<string, List<FileInfo>>();

            try
            {
                bZC.pZj.ihi.Clear();
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1182414675 ^ -1182430459)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(-509315241 ^ -509333971));
                    if (DataSh.Tables.Count > 0)
                    {
                        DataTable dtbl = DataSh.Tables[0];

                        foreach (DataRow row in dtbl.Rows)
                        {
                            List<FileInfo> lf_iInfo = new List<FileInfo>();
                            string CAT = row[hECL.BECh.EECs(-905931215 << 5 ^ 1074955582)].ToString();

                            DataSet DataMIS = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(-(1858141968)) ^ -1858119396) + Convert.ToInt32(CAT) + hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323492905));
                            DataTable dtblB = new DataTable();
                            if (DataMIS.Tables.Count > 0)
                            {
                                dtblB = DataMIS.Tables[0];

                                foreach (DataRow _row in dtblB.Rows)
                                {
                                    string path = _row[hECL.BECh.EECs(-1872507336 ^ -1872524086)].ToString();
                                    hQMj.gQMs.zQgT += Int64.Parse(_row[hECL.BECh.EECs(-492996452 ^ -493012354)].ToString());
                                    FileInfo finfo = new FileInfo(path);
                                    lf_iInfo.Add(finfo);
                                    finfo = null;
                                }

                                dict_iInfo.Add(ToSystemCleanerType(Convert.ToInt32(CAT)).ToString().Replace(hECL.BECh.EECs(976093984 ^ 976101382), hECL.BECh.EECs(-1051235386 ^ -1051234248)), lf_iInfo);
                            }
                            dtblB = null;
                            lf_iInfo = null;
                        }

                        dtbl = null;
                    }
                    DataSh = null;
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1422680504 ^ -1422670504) + ex.Message);
            }
            return dict_iInfo;
        }
        /// <summary>
        /// Sorts each stored row into one of three shapes by its entry type and path: a name-pair
        /// value, a row with no path, or a path-based row. A path-based row can also add a second
        /// item built from the file on disk. Results go into m_RegistryItems and that same object
        /// is returned.
        /// </summary>
        public Dictionary<string, List<YQRw>> GET_RegistryEntrys()
        {
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1441914217 << 5 ^ 1103368348)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093109720));
                    if (DataSh.Tables.Count > 0)
                    {
                        DataTable dtbl = DataSh.Tables[0];

                        foreach (DataRow row in dtbl.Rows)
                        {
                            List<YQRw> lf_iInfo = new List<YQRw>();
                            string CAT = row[hECL.BECh.EECs(1029432289 ^ 1029415167)].ToString();

                            DataSet DataMIS = clsDBConnector.GDp(hECL.BECh.EECs(1717021237 ^ 1717042683) + Convert.ToInt32(CAT) + hECL.BECh.EECs(1948553402 ^ 1948567710));
                            DataTable dtblB = new DataTable();
                            if (DataMIS.Tables.Count > 0)
                            {
                                dtblB = DataMIS.Tables[0];

                                foreach (DataRow _row in dtblB.Rows)
                                {
                                    string path = _row[hECL.BECh.EECs(-132609970 ^ -132592964)].ToString();
                                    string entryType = _row[hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421923904)].ToString();

                                    // For these three entry types, the value column holds a pair
                                    // split by '!'. The item shows no size, and nothing is added
                                    // to YQgf.
                                    if (entryType == hECL.BECh.EECs(-1690912978 ^ -1690894944)
                                        || entryType == hECL.BECh.EECs(1660997191 ^ 1660978369)
                                        || entryType == hECL.BECh.EECs(976093984 ^ 976112054))
                                    {
                                        string value = _row[hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093115418)].ToString();
                                        // Split always returns at least one element, so the length
                                        // check passes for any value. parts[1] needs at least one
                                        // '!' in the value; without it, indexing throws into the
                                        // outer catch.
                                        string[] parts = value.Split(new char[] { '!' });
                                        if (parts.Length != 0)
                                        {
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = parts[0] + hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903057792) + parts[1];
                                            rCurFileInfo.FullPath = path;
                                            rCurFileInfo.RQRU(0L);
                                            rCurFileInfo.ShowSize = false;
                                            rCurFileInfo.Size = hECL.BECh.EECs(-1677025593 ^ -1677015779);
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(path))
                                    {
                                        // A row with no path still gets an item, with its size
                                        // taken from the row and added to YQgf as an Int32.
                                        YQRw rCurFileInfo = new YQRw();
                                        rCurFileInfo.Name = _row[hECL.BECh.EECs(-1542796188 ^ -1542810570)].ToString();
                                        rCurFileInfo.ShowSize = true;
                                        rCurFileInfo.RQRU(0L);
                                        rCurFileInfo.FullPath = path;
                                        rCurFileInfo.Size = nhM.ELZ(Convert.ToInt32(_row[hECL.BECh.EECs(-730138224 ^ -730160654)].ToString()));
                                        hQMj.gQMs.YQgf += Convert.ToInt32(_row[hECL.BECh.EECs(2109939871 ^ 2109962493)].ToString());
                                        lf_iInfo.Add(rCurFileInfo);
                                        rCurFileInfo = null;
                                    }
                                    else
                                    {
                                        // Two named cases, one entry type or one of two fixed
                                        // paths, create an item from the row. The check for the
                                        // file on disk below still runs for these rows.
                                        if (entryType == hECL.BECh.EECs(-1441914217 << 5 ^ 1103370334)
                                            || path == hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810790094))
                                        {
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = _row[hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503749942)].ToString();
                                            rCurFileInfo.ShowSize = true;
                                            rCurFileInfo.RQRU(0L);
                                            rCurFileInfo.FullPath = path;
                                            rCurFileInfo.Size = nhM.ELZ(Convert.ToInt32(_row[hECL.BECh.EECs(-1051235386 ^ -1051249756)].ToString()));
                                            hQMj.gQMs.YQgf += Convert.ToInt32(_row[hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19001942)].ToString());
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }
                                        else if (path == hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604839033))
                                        {
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = _row[hECL.BECh.EECs(2076698684 ^ 2076684398)].ToString();
                                            rCurFileInfo.ShowSize = true;
                                            rCurFileInfo.RQRU(Convert.ToInt64(_row[hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941453003)]));
                                            rCurFileInfo.FullPath = path;
                                            rCurFileInfo.Size = nhM.ELZ(Convert.ToInt32(_row[hECL.BECh.EECs(2147257168 ^ 2147275570)].ToString()));
                                            hQMj.gQMs.YQgf += Convert.ToInt32(_row[hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942490682)].ToString());
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }

                                        // Every row in this branch is checked on disk. A path that
                                        // matched one of the cases above and also exists produces
                                        // two items for the same row.
                                        FileInfo finfo = new FileInfo(path);
                                        if (finfo.Exists)
                                        {
                                            YQRw rCurFileInfo = new YQRw();
                                            rCurFileInfo.Name = finfo.Name;
                                            rCurFileInfo.ShowSize = true;
                                            rCurFileInfo.RQRU(finfo.Length);
                                            rCurFileInfo.FullPath = finfo.FullName;
                                            rCurFileInfo.Size = nhM.ELZ(finfo.Length);
                                            // The item shows the file's current length from disk,
                                            // but the total receives the row's stored size, so the
                                            // two can differ.
                                            hQMj.gQMs.YQgf += Convert.ToInt32(_row[hECL.BECh.EECs(358271008 >> 3 ^ 44761446)].ToString());
                                            lf_iInfo.Add(rCurFileInfo);
                                            rCurFileInfo = null;
                                        }
                                    }
                                }
                                // Add throws if the name is already in m_RegistryItems, for
                                // example on a second call. The outer catch then logs the error
                                // and the remaining categories are not loaded.
                                m_RegistryItems.Add(ToSystemCleanerType(Convert.ToInt32(CAT)).ToString().Replace(hECL.BECh.EECs(421240864 ^ 421233414), hECL.BECh.EECs(2144439853 ^ 2144441811)), lf_iInfo);
                            }
                            dtblB = null;
                            DataMIS = null;
                        }

                        dtbl = null;
                    }
                    // The DataSet is disposed here, whereas the other loaders only drop the
                    // reference.
                    DataSh.Dispose();
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(-1502959142 ^ -1502940952) + ex.Message);
            }
            return m_RegistryItems;
        }

        /// <summary>
        /// Builds a text list of the SystemCleanerType numbers marked as checked, with the
        /// separator text after each, and stores the matching enum list in hQMj.gQMs.bQSm. For
        /// example, checked ids 3 and 7 give "3", separator, "7", separator.
        /// </summary>
        public string getLoadCheckedListItems_Categories()
        {
            string list = string.Empty;
            List<SystemCleanerType> selectedItems = new List<SystemCleanerType>();
            // Cleared before the try block. If loading fails, bQSm stays empty rather than keeping
            // the earlier selection.
            hQMj.gQMs.bQSm.Clear();
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1373106295 ^ -1373088859)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391041440));

                    for (int i = 0; i < DataSh.Tables[0].Rows.Count; i++)
                    {
                        string CheckedItems = Convert.ToString(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114289744)].ToString());

                        if (CheckedItems == hECL.BECh.EECs(2076698684 ^ 2076680820))
                        {
                            selectedItems.Add((SystemCleanerType)Convert.ToInt32(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(-492996452 ^ -493017714)].ToString()));
                            // The number is cast to the enum and back, so the digits stored in the
                            // row come back unchanged. An unchecked or non-numeric row throws into
                            // the outer catch.
                            list += Convert.ToInt32((SystemCleanerType)Convert.ToInt32(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(722169064 ^ 722153920)].ToString())) + hECL.BECh.EECs(2076698684 ^ 2076685580);
                        }
                    }

                    // Replaced only after the whole loop succeeds, so the shared list is never
                    // left holding part of the selection.
                    hQMj.gQMs.bQSm = selectedItems;
                    selectedItems = null;

                    DataSh.Dispose();
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(1372389571 ^ 1372412401) + ex.Message);
            }
            return list;
        }
        /// <summary>
        /// Same as getLoadCheckedListItems_Categories, but for RCP_CATEGORIES, and it stores the
        /// result in KQSI.
        /// </summary>
        public string getLoadCheckedListItems_RCP_CATs()
        {
            string list = string.Empty;
            List<RQpb.lQpf.RCP_CATEGORIES> selectedItems = new List<RQpb.lQpf.RCP_CATEGORIES>();

            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(400957237 >> 3 ^ 50103018)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390268766));

                    for (int i = 0; i < DataSh.Tables[0].Rows.Count; i++)
                    {
                        string vvv = Convert.ToString(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037677742)].ToString());

                        if (vvv == hECL.BECh.EECs(-132609970 ^ -132595194))
                        {
                            selectedItems.Add((RQpb.lQpf.RCP_CATEGORIES)Convert.ToInt32(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978627971)].ToString()));
                            list += Convert.ToInt32((RQpb.lQpf.RCP_CATEGORIES)Convert.ToInt32(DataSh.Tables[0].Rows[i][hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897921268)].ToString())) + hECL.BECh.EECs(1216175568 ^ 1216151776);
                        }
                    }

                    // KQSI is not cleared beforehand. If loading fails, it keeps whatever the last
                    // successful call stored.
                    hQMj.gQMs.KQSI = selectedItems;
                    selectedItems = null;

                    DataSh.Dispose();
                }
            }
            catch (Exception ex)
            {
                m_Common.APH(hECL.BECh.EECs(196081577 ^ 196061767) + ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Returns the first table of the query and sets four shared flags from it. There is no
        /// try/catch, so database errors reach the caller. When LD7 is false, an empty DataTable
        /// comes back and the flags are left unchanged.
        /// </summary>
        public DataTable GetCheckListData()
        {
            DataTable Dtbl = new DataTable();
            clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);

            if
                (clsDBConnector.LD7(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976109685)))
            {
                DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(~-1002102642 ^ 1002078473));
                Dtbl = DataSh.Tables[0];

                bool found = false;

                // All four flags are first set to false, so a flag ends up true only when some row
                // in this call matches.
                hQMj.gQMs.VQWw(found);
                hQMj.gQMs.iQWm(found);
                hQMj.gQMs.hQW7(found);
                hQMj.gQMs.fQWr(found);

                // Each flag is checked against every row independently. One matching row in any
                // position is enough to set that flag.
                foreach (DataRow dataRow in Dtbl.Rows)
                {
                    if (dataRow[hECL.BECh.EECs(-132609970 ^ -132589854)].ToString() == hECL.BECh.EECs(1868497485 >> 6 ^ 29177409))
                    {
                        hQMj.gQMs.fQWr(true);
                    }

                    if (dataRow[hECL.BECh.EECs(1660997191 ^ 1660981503)].ToString() == hECL.BECh.EECs(1311654094 << 3 ^ 1903316024))
                    {
                        hQMj.gQMs.hQW7(true);
                    }

                    if (dataRow[hECL.BECh.EECs(-303919300 >> 1 ^ -151971494)].ToString() == hECL.BECh.EECs(1240669900 ^ 1240683652))
                    {
                        hQMj.gQMs.iQWm(true);
                    }
                    if (dataRow[hECL.BECh.EECs(807844602 << 2 ^ -1063602888)].ToString() == hECL.BECh.EECs(204081473 ^ -139022988 ^ -73601411))
                    {
                        hQMj.gQMs.VQWw(true);
                    }
                }
            }
            return Dtbl;
        }
        /// <summary>
        /// Saves four booleans as 0 or 1. If the row found by the lookup exists, it is updated;
        /// otherwise it is inserted. Returns true when LD7 allowed the work and nothing threw,
        /// including the case where the query returned no table and nothing was written.
        /// </summary>
        public bool UpdateCleanRegistrysCategoryByType(bool Backup_Files_Of_Windows, bool Log_Files_and_Activity_Traces, bool Temporary_Files_, bool Report_And_Log_Files)
        {
            bool StatusMSg = false;

            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);

                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421925186)))
                {
                    // The lookup always appends 1, so this method only checks and writes that one
                    // row.
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896751199) + 1);

                    if (DataSh.Tables.Count > 0)
                    {
                        if (DataSh.Tables[0].Rows.Count > 0)
                        {
                            // Convert.ToInt32 turns true into 1 and false into 0, which fill the
                            // four placeholders of the format text in the order the parameters are
                            // declared.
                            clsDBConnector.bDm(String.Format(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113820947), new object[] { Convert.ToInt32(Backup_Files_Of_Windows), Convert.ToInt32(Log_Files_and_Activity_Traces), Convert.ToInt32(Temporary_Files_), Convert.ToInt32(Report_And_Log_Files) }));
                        }
                        else
                        {
                            // Column names, type codes and values are matched by position. All
                            // three arrays must keep the same length and order.
                            clsDBConnector.dDi(hECL.BECh.EECs(2076698684 ^ 2076685916),
                                new string[] { hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849157508), hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114289172), hECL.BECh.EECs(1311654094 << 3 ^ 1903319220), hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087867446) },
                                new byte[] { 1, 1, 1, 1 },
                                new string[] { Convert.ToInt32(Backup_Files_Of_Windows).ToString(), Convert.ToInt32(Log_Files_and_Activity_Traces).ToString(), Convert.ToInt32(Temporary_Files_).ToString(), Convert.ToInt32(Report_And_Log_Files).ToString() });
                        }
                    }
                    DataSh = null;

                    // Set only after the guarded work. A false LD7 result leaves it false without
                    // any log entry.
                    StatusMSg = true;
                }
            }
            catch (Exception ex)
            {
                StatusMSg = false;

                m_Common.APH(String.Format(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903058796), this, ex.Message));
            }
            return StatusMSg;
        }
        /// <summary>
        /// Inserts five caller strings into fixed columns, matched by position, with one type code
        /// each. Returns true if dDi did not throw.
        /// </summary>
        public bool InsertEntry(string value1, string value2, string value3, string value4, string value5)
        {
            bool StatusMSg = false;
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942505082)))
                {
                    clsDBConnector.dDi(hECL.BECh.EECs(-1690912978 ^ -1690904820),
                        new string[] { hECL.BECh.EECs(-568599570 ^ -568607830), hECL.BECh.EECs(66614342 ^ 66589726), hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1849153860), hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391044474), hECL.BECh.EECs(1372389571 ^ 1372414033) },
                        new byte[] { 1, 1, 1, 1, 1 },
                        new string[] { value1, value2, value3, value4, value5 });
                    StatusMSg = true;
                }
            }
            catch (Exception ex)
            {
                StatusMSg = false;

                m_Common.APH(String.Format(hECL.BECh.EECs(1315733187 << 2 ^ 967941008), this, ex.Message));
            }
            return StatusMSg;
        }
        /// <summary>
        /// Sends one statement with the escaped path between two fixed text pieces when LD7 allows
        /// it.
        /// </summary>
        public bool UpdateSafelist(string path)
        {
            bool StatusMSg = false;
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);

                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(-1422680504 ^ -1422655894)))
                {
                    clsDBConnector.bDm(hECL.BECh.EECs(-568599570 ^ -568607998) + EscapeSql(path) + hECL.BECh.EECs(~-2067873774 ^ 2067881647));
                }
            }
            catch (Exception ex)
            {
                StatusMSg = false;

                m_Common.APH(String.Format(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934964414), this, ex.Message));
            }
            return StatusMSg;
        }
        /// <summary>
        /// Looks up a row by GetBoxValue. If it exists and Act is false, its CleanChecked flag is
        /// updated using the row's first column value. If it exists and Act is true, or if no row
        /// exists, a new row is inserted. Returns true when LD7 allowed the work and nothing threw.
        /// </summary>
        public bool UpdateUninstallEntrysCategory(int iAdditionalInfo_, string CAT, int arg, bool CleanChecked, int GetBoxValue, bool Act)
        {
            bool StatusMSg = false;
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if
                    (clsDBConnector.LD7(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46587185)))
                {
                    // GetBoxValue is an int, so only its digits are appended to the query text.
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(-1441914217 << 5 ^ 1103377216) + GetBoxValue);
                    if (DataSh.Tables.Count > 0)
                    {
                        if (DataSh.Tables[0].Rows.Count > 0)
                        {
                            if (!Act)
                            {
                                // The update writes CleanChecked as 1 or 0 and uses the id read
                                // from the found row's column.
                                clsDBConnector.bDm(String.Format(hECL.BECh.EECs(-266048011 ^ -266072085), Convert.ToInt32(CleanChecked), Convert.ToInt32(DataSh.Tables[0].Rows[0][hECL.BECh.EECs(639307425 ^ 639325107)])));
                            }
                            else
                            {
                                // The inserts pass CleanChecked.ToString(), which gives "True" or
                                // "False", whereas the update above writes 1 or 0. The type codes
                                // {2,1,2,2} match the four columns by position.
                                clsDBConnector.dDi(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182274362),
                                    new string[] { hECL.BECh.EECs(~979156240 ^ -979165117), hECL.BECh.EECs(722169064 ^ 722144808), hECL.BECh.EECs(-1010377067 << 4 ^ 1013822530), hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976110313) },
                                    new byte[] { 2, 1, 2, 2 },
                                    new string[] { iAdditionalInfo_.ToString(), CAT.ToString(), arg.ToString(), CleanChecked.ToString() });
                            }
                        }
                        else
                        {
                            // With no row for GetBoxValue, the same four values are inserted
                            // whatever Act is.
                            clsDBConnector.dDi(hECL.BECh.EECs(~979156240 ^ -979165501),
                                new string[] { hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114277888), hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604840635), hECL.BECh.EECs(-1422680504 ^ -1422671014), hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 897921306) },
                                new byte[] { 2, 1, 2, 2 },
                                new string[] { iAdditionalInfo_.ToString(), CAT.ToString(), arg.ToString(), CleanChecked.ToString() });
                        }
                    }
                    DataSh = null;
                    StatusMSg = true;
                }
            }
            catch (Exception ex)
            {
                StatusMSg = false;

                m_Common.APH(String.Format(hECL.BECh.EECs(376761963 ^ 376746411), this, ex.Message));
            }
            return StatusMSg;
        }

        /// <summary>
        /// Checks Act before the row count, unlike UpdateUninstallEntrysCategory. With Act false,
        /// an existing row is updated and a missing one is inserted. With Act true, a new row is
        /// always inserted, even when one already exists.
        /// </summary>
        public bool UpdateCleanRegistrysCategory(int iAdditionalInfo_, string CAT, int arg, bool CleanChecked, int GetBoxValue, bool Act)
        {
            bool StatusMSg = false;
            try
            {
                clsDBConnector.XDB(m_Common.HP3(), m_DatabaseFile, false, true);
                if (clsDBConnector.LD7(hECL.BECh.EECs(-121654585 ^ -121637941)))
                {
                    DataSet DataSh = clsDBConnector.GDp(hECL.BECh.EECs(880383394 ^ 880408446) + GetBoxValue);
                    if (DataSh.Tables.Count > 0)
                    {
                        // Example: Act false and a row found gives an update only. Act false and
                        // no row gives an insert with the current time. Act true always gives an
                        // insert.
                        if (!Act)
                        {
                            if (DataSh.Tables[0].Rows.Count > 0)
                            {
                                clsDBConnector.bDm(String.Format(hECL.BECh.EECs(-1075924626 ^ -1075916242), Convert.ToInt32(CleanChecked), Convert.ToInt32(DataSh.Tables[0].Rows[0][hECL.BECh.EECs(-1852618802 << 4 ^ 422846240)])));
                            }
                            else
                            {
                                clsDBConnector.dDi(hECL.BECh.EECs(880383394 ^ 880399534),
                                    new string[] { hECL.BECh.EECs(-905931215 << 5 ^ 1074963596), hECL.BECh.EECs(2131299451 ^ 2131324849), hECL.BECh.EECs(1029432289 ^ 1029406777), hECL.BECh.EECs(-799053754 ^ -799066796), hECL.BECh.EECs(-1441914217 << 5 ^ 1103367708) },
                                    new byte[] { 2, 1, 1, 2, 2 },
                                    new string[] { iAdditionalInfo_.ToString(), CAT.ToString(), string.Format(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281392425), DateTime.Now).ToString(), arg.ToString(), CleanChecked.ToString() });
                            }
                        }
                        else
                        {
                            // The five columns include a formatted current time. Codes {2,1,1,2,2}
                            // line up with iAdditionalInfo_, CAT, the time, arg and CleanChecked.
                            clsDBConnector.dDi(hECL.BECh.EECs(2109939871 ^ 2109956499),
                                new string[] { hECL.BECh.EECs(-509315241 ^ -509340165), hECL.BECh.EECs(2076698684 ^ 2076675062), hECL.BECh.EECs(1948553402 ^ 1948578658), hECL.BECh.EECs(1349317165 ^ 1349300031), hECL.BECh.EECs(2147257168 ^ 2147276716) },
                                new byte[] { 2, 1, 1, 2, 2 },
                                new string[] { iAdditionalInfo_.ToString(), CAT.ToString(), string.Format(hECL.BECh.EECs(~979156240 ^ -979173331), DateTime.Now).ToString(), arg.ToString(), CleanChecked.ToString() });
                        }
                    }
                    DataSh = null;
                    StatusMSg = true;
                }
            }
            catch (Exception ex)
            {
                StatusMSg = false;

                m_Common.APH(String.Format(hECL.BECh.EECs(976093984 ^ 976117966), this, ex.Message));
            }
            return StatusMSg;
        }

        /// <summary>
        /// Removes empty first-level subfolders from the user temp folder and from a named folder
        /// under the Windows directory. It does not touch the database. Subfolders are not checked
        /// recursively, so a folder that holds only empty folders is kept in this pass.
        /// </summary>
        public void DeleteEmptyTempFolders()
        {
            try
            {
                // The second entry joins the path kLr returns for CSIDL_WINDOWS with a fixed
                // folder name. Either folder is skipped if it does not exist.
                string[] folders = new string[] { Path.GetTempPath(), Path.Combine(nhM.kLr(nhM.CSIDL.CSIDL_WINDOWS), hECL.BECh.EECs(-1240878308 ^ -1240869030)) };
                foreach (string folder in folders)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(folder);
                    if (dirInfo.Exists)
                    {
                        DirectoryInfo[] subDirs = dirInfo.GetDirectories();
                        if (subDirs != null && subDirs.Length > 0)
                        {
                            foreach (DirectoryInfo subDir in subDirs)
                            {
                                try
                                {
                                    // Subfolders with the System or ReadOnly attribute are left in
                                    // place.
                                    if ((subDir.Attributes & FileAttributes.System) == FileAttributes.System)
                                    {
                                        continue;
                                    }
                                    if ((subDir.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                    {
                                        continue;
                                    }
                                    // A folder counts as empty only with no files and no
                                    // subfolders. Hidden files count too, because GetFiles lists
                                    // them.
                                    if (subDir.GetFiles().Length <= 0 && subDir.GetDirectories().Length <= 0)
                                    {
                                        // Depending on vQvj, the folder is removed with
                                        // Directory.Delete, which is not recursive, or handed to
                                        // lEQ instead.
                                        if (iQvk.PQvI.vQvj() == 1)
                                        {
                                            Directory.Delete(subDir.FullName);
                                        }
                                        else
                                        {
                                            kQT.xQ0.lEQ(subDir.FullName);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors on one subfolder, such as access denied, are logged
                                    // and the loop moves on to the next subfolder.
                                    u1n.l12.b1X(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114279678) + ex.Message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(-509315241 ^ -509340773) + ex.Message);
            }
        }
    }
}
