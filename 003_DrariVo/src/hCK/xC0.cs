/*
 * Keeps a local SQLite database file, named by dbFileName and stored in the folder returned by
 * common.vKY(), that holds cleaning scan results, cleaner and registry-scan settings, four browser
 * flags and saved credential rows. The constructor creates the file and any missing tables,
 * seeding default setting rows only when a table is first made. The insert methods empty a results
 * table, then refill it by staging rows in database.klv after Haj or vas and calling Pa4 once per
 * group. The read methods rebuild grouped dictionaries from those rows and add their byte sizes to
 * static totals on gPkG.GPkA. Almost every table method first calls database.xa3 with the same
 * arguments and checks the table with FaN, and errors are passed to common.nKb rather than thrown.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows;
using System.Data.OleDb;
using System.Data.SQLite;
using System.ServiceProcess;
using System.Security.Principal;
using System.Collections.Generic;
using System.Windows.Controls;
using Microsoft.Win32;

namespace hCK
{
    /// <summary>
    /// Each instance creates its own helper objects below, while l2y and Y2u are static and so
    /// shared by every instance and every method that assigns them.
    /// </summary>
    public class xC0
    {
        /// <summary>
        /// Supplies the folder for the database file through vKY() and receives every error text
        /// this class reports through nKb().
        /// </summary>
        O0X.M0N common = new O0X.M0N();
        /// <summary>
        /// Wrapper around the SQLite database: eaM is given the file path, lac() exposes the
        /// connection, dat is handed SQL statement text, qaa is handed queries whose DataSet is
        /// read, and FaN(name) gates each table operation.
        /// </summary>
        xa1.aaO database = new xa1.aaO();
        /// <summary>
        /// Its vm9 method expands one junk entry into the FileInfo objects that bC9 and cCn write
        /// as rows.
        /// </summary>
        OqG.PqA fileHelper = new OqG.PqA();
        Dictionary<string, List<a1K.B10>> junkFileGroups = new Dictionary<string, List<a1K.B10>>();
        /// <summary>
        /// ICk clears and refills this same dictionary and returns it, so a later ICk call also
        /// empties the dictionary an earlier caller still holds.
        /// </summary>
        Dictionary<string, List<tPXA.PPXt>> registryItems = new Dictionary<string, List<tPXA.PPXt>>();
        internal List<lP3f.LP3k> q2r = new List<lP3f.LP3k>();
        private List<string> excludeList = new List<string>();
        /// <summary>
        /// Joined with common.vKY() to build the database path, and passed together with that
        /// folder to database.xa3 at the start of nearly every method.
        /// </summary>
        private string dbFileName = "DrariVo.db";

        /// <summary>
        /// Runs the whole database setup inside one try block, so a failure at any step logs a
        /// message, leaves the later tables uncreated and still returns a usable object.
        /// </summary>
        public xC0()
        {
            try
            {
                // Creates an empty database file only when none exists; an existing file is left
                // untouched, so its rows survive across runs.
                var dbPath = Path.Combine(common.vKY(), dbFileName);
                if (!File.Exists(dbPath))
                    SQLiteConnection.CreateFile(dbPath);
                // The wrapper must be given the path here, before lac() is used, because every
                // later step reads the connection through lac().
                database.eaM(dbPath);
                // GetSchema below needs an open connection, so the connection is opened whenever
                // it is still closed.
                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();
                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();

                // GetSchema("Tables") returns one row per table with a Table_Name column; an empty
                // Select result means SystemCleaner is missing and must be created. The table
                // holds file rows (SCCategory 1) and registry-type rows (SCCategory 2) written by
                // the insert methods.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "SystemCleaner" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [SystemCleaner] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");

                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();
                // TempFile has exactly the same columns as SystemCleaner, which lets cCn and ACs
                // build their rows with the same code as bC9 and dCj.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "TempFile" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [TempFile] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");

                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();
                // Seeds 22 rows only when the table is created, so later user choices are never
                // reset by a restart. Rows 1 to 10 have Category 1 and rows 11 to 22 Category 2.
                // CategoryType is the enum name with underscores replaced by spaces, so
                // Backup_Files_Of_Windows is stored as "Backup Files Of Windows". C# has no octal
                // literals, so 08 and 09 are plain 8 and 9. Rows 4, 5, 7, 8, 12, 15, 16, 19 and 22
                // start checked.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "SystemCleaner_Setting" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [SystemCleaner_Setting]" +
                        " ( [ID] integer PRIMARY KEY ASC AUTOINCREMENT,[Category] int ,[CategoryType] varchar ,[TypeValue] int,[isChecked] int);" +
                        " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Backup_Files_Of_Windows.ToString().Replace("_", " ") + "'," + 01 + ",0);" +
                        " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Downloaded_Program_Files.ToString().Replace("_", " ") + "'," + 02 + ",0);" +
                        " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Recently_Used_Programs.ToString().Replace("_", " ") + "'," + 03 + ",0);" +
                        " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Log_Files_and_Activity_Traces.ToString().Replace("_", " ") + "'," + 04 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Unnecessary_Files_of_Dot_Net.ToString().Replace("_", " ") + "'," + 05 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Unnecessary_Files_of_WPF_Font.ToString().Replace("_", " ") + "'," + 06 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Temporary_Files.ToString().Replace("_", " ") + "'," + 07 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Report_And_Log_Files.ToString().Replace("_", " ") + "'," + 08 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 1 + ",'" + H1A.M1t.SystemCleanerType.Thumbnail_Cache.ToString().Replace("_", " ") + "'," + 09 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 1 + ",'" + H1A.M1t.SystemCleanerType.Old_Prefetch_Data.ToString().Replace("_", " ") + "'," + 10 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Network_Passwords.ToString().Replace("_", " ") + "'," + 11 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Other_Explorer_MRUs.ToString().Replace("_", " ") + "'," + 12 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Search_Auto_Complete.ToString().Replace("_", " ") + "'," + 13 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Taskbar_Jumplist.ToString().Replace("_", " ") + "'," + 14 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Chkdsk_File_Fragments.ToString().Replace("_", " ") + "'," + 15 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Clipboard.ToString().Replace("_", " ") + "'," + 16 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Desktop_Shortcuts.ToString().Replace("_", " ") + "'," + 17 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.DNS_Cache.ToString().Replace("_", " ") + "'," + 18 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Memory_Dumps.ToString().Replace("_", " ") + "'," + 19 + ",1);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Start_Menu_Shortcuts.ToString().Replace("_", " ") + "'," + 20 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" + 2 + ",'" + H1A.M1t.SystemCleanerType.Windows_Error_Reporting.ToString().Replace("_", " ") + "'," + 21 + ",0);" +
                    " insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" + 2 + ",'" + H1A.M1t.SystemCleanerType.Windows_Log_Files.ToString().Replace("_", " ") + "'," + 22 + ",1);");

                // The schema check needs the connection open again before the registry scan area
                // table is tested.
                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();
                // Seeds 14 rows, all Category 0, only when the table is first created. TypeValue
                // doubles from row to row (1, 2, 4, 8 … 8192) and lCi later casts it straight to
                // RCP_CATEGORIES, so each value has to equal that enum member's number. The
                // ActiveX and DEEPSCAN_LM rows start unchecked and the other twelve start checked.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "tbl_RegistryScanArea" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [tbl_RegistryScanArea]" +
                        " ( [RID] integer PRIMARY KEY ASC AUTOINCREMENT,[Category] int,[RName] varchar, [RDateTime] varchar,[TypeValue] INT,[isChecked] int);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryActiveX.ToString() + "'," + 01 + ",0);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryAppPaths.ToString() + "'," + 02 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFileTypes.ToString() + "'," + 04 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFonts.ToString() + "'," + 8 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles.ToString() + "'," + 16 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHistory.ToString() + "'," + 32 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShared.ToString() + "'," + 64 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShortcuts.ToString() + "'," + 128 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySoftware.ToString() + "'," + 256 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySounds.ToString() + "'," + 512 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartMenu.ToString() + "'," + 1024 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartup.ToString() + "'," + 2048 + ",1);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM.ToString() + "'," + 4096 + ",0);" +
                        "insert into tbl_RegistryScanArea (Category,RName,TypeValue,isChecked) values (" + 0 + ",'" + VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU.ToString() + "'," + 8192 + ",1);");
                if (database.lac().State == ConnectionState.Closed)
                    database.lac().Open();
                // Creates the browser settings table with a single row whose four flags are all 1;
                // as the first AUTOINCREMENT row it gets nid 1, the row YCQ updates.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "IP_Setting" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [IP_Setting] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[isIE] int ,[isGC] int ,[isMF] int,[isOP] int);" +
                        " insert into IP_Setting (isIE,isGC,isMF,isOP) values (" + 1 + "," + 1 + "," + 1 + "," + 1 + " );");

                // Created with no seed rows; RCh adds one row per call and yCz removes a row by
                // its nid.
                if (database.lac().GetSchema("Tables").Select("Table_Name = '" + "IP_RescueCentre" + "'").Length == 0)
                    database.dat("CREATE TABLE IF NOT EXISTS [IP_RescueCentre] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[Location] varchar ,[UserName] varchar ,[Password] varchar,[Browser] varchar, [SID] varchar); ");
                // Replaces the wrapper's WlV with a new SQLiteConnection built from whatever
                // database.dak() returns.
                database.WlV = new SQLiteConnection(database.dak());
                // Runs last, once every table above exists, and drops the two tables the class no
                // longer reads.
                DeletePreviousDBName();

            }
            catch (Exception ex)
            {
                // The constructor never throws; a setup failure is only logged, and later methods
                // then find missing tables through FaN and skip their work.
                common.nKb("cSelleNorDb()|Constructor()|excpetion:" + ex.Message);
            }
        }
        #region  FolderExclusionList
        /// <summary>
        /// Passes the current exclusion list and its count to kP3j.tP3n.vP3H; with an empty list
        /// the call is skipped, so an empty list never overwrites anything vP3H stored earlier.
        /// </summary>
        private void SaveUserExcludeList()
        {
            try
            {
                if (excludeList.Count > 0)
                    kP3j.tP3n.vP3H(KPeD.zPeL.qPec,
                                 KPeD.zPeL.IPeQ,
                                 excludeList.ToArray(),
                                 excludeList.Count);
            }
            catch (Exception ex)
            {
                common.nKb("f_SaveUserExcludeList()|Method()|excpetion:" + ex.Message);
            }
        }
        #endregion

        #region from tbl_ExclusionList to RCP
        /// <summary>
        /// Drops tbl_ExclusionList and RCP when they exist, so a database file created earlier ends
        /// up with only the tables the constructor makes.
        /// </summary>
        private void DeletePreviousDBName()
        {
            try
            {
                // xa3 is called before each FaN check, following the same pattern as every other
                // table method here.
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("tbl_ExclusionList"))
                    database.dat("DROP Table tbl_ExclusionList");
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("RCP"))
                    database.dat("DROP Table RCP");
            }
            catch (Exception ex)
            {
                common.nKb("DeletePreviousDBName()|Method()|excpetion:" + ex.Message);
            }
        }
        #endregion

        #region System Cleaning Registry Scan

        /// <summary>
        /// Empties tbl_RegistryScanArea. Because the table still exists afterwards, the constructor
        /// does not reseed it, so lCi returns an empty string until r2P inserts new rows.
        /// </summary>
        public void WCg()
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("tbl_RegistryScanArea"))
                {
                    database.dat("delete from tbl_RegistryScanArea");
                    // SQLite keeps AUTOINCREMENT counters in SQLITE_SEQUENCE; setting seq to 0
                    // makes the next inserted row get RID 1 again.
                    database.dat("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'tbl_RegistryScanArea';");
                    // VACUUM rebuilds the database file so the space freed by the delete is
                    // released.
                    database.dat("VACUUM;");
                }
            }
            catch (Exception ex)
            {
                common.nKb("DeleteALLSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        #endregion

        #region System Cleaner
        /// <summary>
        /// Writes scanned junk files into SystemCleaner: each group's entries are expanded to
        /// files, every file becomes one SCCategory 1 row tagged with the group's type number, and
        /// Pa4 is called once for each group that has files. It does not clear the table first; KCx
        /// calls TCo before it.
        /// </summary>
        public void bC9(Dictionary<string, List<a1K.B10>> groups)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    foreach (KeyValuePair<string, List<a1K.B10>> entry in groups)
                    {
                        // l2y is static and is replaced for each group, so after the call it holds
                        // the files of the last group that was read.
                        l2y = new List<FileInfo>();
                        List<a1K.B10> entries;

                        groups.TryGetValue(entry.Key, out entries);
                        // Null entries are skipped; a group whose list itself is null throws here,
                        // lands in the outer catch and stops all remaining groups.
                        foreach (var item in entries)
                            if (item != null)
                                l2y.AddRange(fileHelper.vm9(item));

                        // A group whose entries expand to no files writes nothing, and Haj and Pa4
                        // are skipped for it.
                        if (l2y.Count > 0)
                        {
                            // Prepares database.klv so that its first table takes SystemCleaner
                            // rows; the rows below are staged there until Pa4 runs.
                            database.Haj(database);
                            // HCa turns the group key into its type number as text: "Temporary
                            // Files" becomes "temporary_files" and then "7". A key HCa does not
                            // know gives "", which is stored as the SCType.
                            string typeValue = (HCa(entry.Key));
                            foreach (var item in l2y)
                                try
                                {
                                    // Each row has its own try, so one file that cannot be read,
                                    // for example when FileInfo.Length throws because the file has
                                    // vanished, is skipped without losing the rest of the group.
                                    System.Data.DataRow row = database.klv.Tables[0].NewRow();
                                    row["SCName"] = item.Name;
                                    // In a .NET custom format the "/" is the current culture's
                                    // date separator, so the stored text follows that culture; cCA
                                    // later parses it back with Convert.ToDateTime.
                                    row["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    row["SCSize"] = item.Length;
                                    row["filePath"] = item.FullName;
                                    // SCCategory 1 marks file rows; kC4 writes 2 for registry-type
                                    // rows, and the read methods select by this value.
                                    row["SCCategory"] = 1.ToString();
                                    row["SCType"] = typeValue;
                                    // Keeps the parent folder separately from the full path, for
                                    // example C:\Temp for C:\Temp\a.log.
                                    row["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
                                    database.klv.Tables[0].Rows.Add(row);
                                }
                                catch (Exception)
                                {
                                }
                            database.Pa4();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                common.nKb("InsertJunkSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Shared static buffer that bC9, cCn, dCj and ACs each reassign per group.
        /// </summary>
        public static List<FileInfo> l2y = null;
        /// <summary>
        /// Same flow as bC9 but for the TempFile table: vas replaces Haj, and the rows use
        /// SCCategory 1 with the group's type number from HCa.
        /// </summary>
        public void cCn(Dictionary<string, List<a1K.B10>> groups)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("TempFile"))
                {
                    foreach (KeyValuePair<string, List<a1K.B10>> entry in groups)
                    {
                        l2y = new List<FileInfo>();
                        List<a1K.B10> entries;

                        groups.TryGetValue(entry.Key, out entries);
                        foreach (var item in entries)
                            if (item != null)
                                l2y.AddRange(fileHelper.vm9(item));

                        if (l2y.Count > 0)
                        {
                            // Prepares database.klv for TempFile rows, in the role Haj plays for
                            // SystemCleaner.
                            database.vas(database);
                            string typeValue = (HCa(entry.Key));
                            foreach (var item in l2y)
                                try
                                {
                                    System.Data.DataRow row = database.klv.Tables[0].NewRow();
                                    row["SCName"] = item.Name;
                                    row["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    row["SCSize"] = item.Length;
                                    row["filePath"] = item.FullName;
                                    row["SCCategory"] = 1.ToString();
                                    row["SCType"] = typeValue;
                                    row["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
                                    database.klv.Tables[0].Rows.Add(row);
                                }
                                catch (Exception)
                                {
                                }
                            database.Pa4();
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                common.nKb("InsertTempFilesinDB()|Method()|excpetion:" + ex.Message);
            }
        }
        public static List<tPXA.PPXt> Y2u = null;
        /// <summary>
        /// Variant of bC9 for groups that already hold FileInfo lists, so no vm9 expansion is
        /// needed; qCd uses it to rewrite SystemCleaner after cleaning.
        /// </summary>
        public void dCj(Dictionary<string, List<FileInfo>> groups)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    foreach (KeyValuePair<string, List<FileInfo>> entry in groups)
                    {
                        l2y = new List<FileInfo>();
                        // TryGetValue overwrites l2y with the caller's own list for this key, so
                        // the new list created just above is discarded and l2y ends up referencing
                        // the caller's list.
                        groups.TryGetValue(entry.Key, out l2y);
                        // A null list for a key throws here and ends the loop through the outer
                        // catch; an empty list writes nothing.
                        if (l2y.Count > 0)
                        {
                            database.Haj(database);
                            string typeValue = HCa(entry.Key);
                            foreach (var item in l2y)
                                try
                                {
                                    System.Data.DataRow row = database.klv.Tables[0].NewRow();
                                    row["SCName"] = item.Name;
                                    row["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    row["SCSize"] = item.Length;
                                    row["filePath"] = item.FullName;
                                    row["SCCategory"] = 1.ToString();
                                    row["SCType"] = typeValue;
                                    row["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
                                    database.klv.Tables[0].Rows.Add(row);
                                }
                                catch (Exception)
                                {

                                }
                            database.Pa4();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                common.nKb("InsertSCJunkFilesAfterCleaning()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// TempFile counterpart of dCj: it rewrites the temp file rows from FileInfo lists after
        /// cleaning, using vas and Pa4 once per non-empty group.
        /// </summary>
        public void ACs(Dictionary<string, List<FileInfo>> groups)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("TempFile"))
                {
                    foreach (KeyValuePair<string, List<FileInfo>> entry in groups)
                    {
                        l2y = new List<FileInfo>();
                        groups.TryGetValue(entry.Key, out l2y);
                        if (l2y.Count > 0)
                        {
                            // vas prepares klv for TempFile rows, just as in cCn.
                            database.vas(database);
                            string typeValue = HCa(entry.Key);
                            foreach (var item in l2y)
                                try
                                {
                                    System.Data.DataRow row = database.klv.Tables[0].NewRow();
                                    row["SCName"] = item.Name;
                                    row["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    row["SCSize"] = item.Length;
                                    row["filePath"] = item.FullName;
                                    row["SCCategory"] = 1.ToString();
                                    row["SCType"] = typeValue;
                                    row["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
                                    database.klv.Tables[0].Rows.Add(row);
                                }
                                catch (Exception)
                                {

                                }
                            database.Pa4();
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                common.nKb("InsertTempFilesAfterCleaning()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Writes registry-type items into SystemCleaner as SCCategory 2 rows, with the size taken
        /// from DPXh() and a null FullPath stored as an empty path; SCFolderInfo is left unset for
        /// these rows.
        /// </summary>
        public void kC4(Dictionary<string, List<tPXA.PPXt>> groups)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    foreach (KeyValuePair<string, List<tPXA.PPXt>> entry in groups)
                    {
                        List<tPXA.PPXt> entries = null;
                        // The list is looked up under the trimmed key. If the trimmed key is not
                        // present, entries stays null and the foreach below throws, which ends
                        // every remaining group through the outer catch.
                        if (groups.ContainsKey(entry.Key.Trim()))
                            groups.TryGetValue(entry.Key.Trim(), out entries);

                        // Unlike the file methods, Haj and Pa4 run for every group, including one
                        // with no items.
                        database.Haj(database);
                        // The type number comes from the untrimmed key; HCa only replaces spaces,
                        // so leading or trailing spaces become underscores and match no case,
                        // giving "".
                        string typeValue = HCa(entry.Key);
                        foreach (var item in entries)
                            if (item != null)
                            {
                                var path = "";
                                if (item.FullPath == null)
                                    path = "";
                                else
                                    path = item.FullPath.ToString();

                                try
                                {
                                    System.Data.DataRow row = database.klv.Tables[0].NewRow();
                                    row["SCName"] = item.Name;
                                    row["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    // The stored size comes from the item's own DPXh() and is not
                                    // read from disk.
                                    row["SCSize"] = item.DPXh();
                                    row["filePath"] = path;
                                    row["SCCategory"] = 2.ToString();
                                    row["SCType"] = typeValue;
                                    database.klv.Tables[0].Rows.Add(row);
                                }
                                catch (Exception)
                                {

                                }
                            }
                        database.Pa4();

                    }
                    // Only clears the local parameter; the dictionary the caller passed in is not
                    // changed.
                    groups = null;
                }
            }
            catch (Exception ex)
            {
                common.nKb("InsertJunkSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        #endregion
        #region Helper

        /// <summary>
        /// Maps a category display name to its type number as text. Spaces become underscores and
        /// the text is lowercased, so several spellings reach the same number; for example "Reports
        /// and Log Files" becomes "reports_and_log_files" and returns "9". An unknown name returns
        /// "", and a null name throws inside the try, is logged and also returns "".
        /// </summary>
        public string HCa(string categoryName)
        {
            string result = string.Empty;
            try
            {
                var key = categoryName.Replace(" ", "_").ToLower();
                switch (key)
                {
                    // Both the "backup files" and the "backup copies" spellings map to 1.
                    case "backup_files_of_windows":
                        result = 01.ToString();
                        break;
                    case "backup_copies_of_windows":
                        result = 01.ToString();
                        break;
                    case "downloaded_program_files":
                        result = 02.ToString();
                        break;
                    case "recently_used_programs":
                        result = 03.ToString();
                        break;
                    // The longer name containing "&" also maps to 3, because only spaces are
                    // replaced and the "&" stays.
                    case "recently_used_programs_&_document_and_settings":
                        result = 03.ToString();
                        break;
                    case "log_files_and_activity_traces":
                        result = 04.ToString();
                        break;
                    // A name such as "Unnecessary Files - Dot Net" becomes
                    // "unnecessary_files_-_dot_net", so the hyphenated forms map to the same
                    // number as the "of" forms.
                    case "unnecessary_files_-_dot_net":
                        result = 05.ToString();
                        break;
                    case "unnecessary_files_of_dot_net":
                        result = 05.ToString();
                        break;
                    case "unnecessary_files_of_wpf_font":
                        result = 06.ToString();
                        break;
                    case "unnecessary_files_-_wpf_font":
                        result = 06.ToString();
                        break;
                    case "temporary_files":
                        result = 07.ToString();
                        break;
                    // Report and log files map to 9 and thumbnail cache to 8, the same pairing nCl
                    // and EC6 use.
                    case "report_and_log_files":
                        result = 09.ToString();
                        break;
                    case "reports_and_log_files":
                        result = 09.ToString();
                        break;
                    case "thumbnail_cache":
                        result = 08.ToString();
                        break;
                    case "old_prefetch_data":
                        result = 10.ToString();
                        break;
                    case "network_passwords":
                        result = 11.ToString();
                        break;
                    case "other_explorer_mrus":
                        result = 12.ToString();
                        break;
                    case "search_auto_complete":
                        result = 13.ToString();
                        break;
                    // Three spellings of the search history category all map to 13.
                    case "find_and_search_history":
                        result = 13.ToString();
                        break;
                    case "search_autocomplete":
                        result = 13.ToString();
                        break;
                    case "taskbar_jumplist":
                        result = 14.ToString();
                        break;
                    case "chkdsk_file_fragments":
                        result = 15.ToString();
                        break;
                    case "clipboard":
                        result = 16.ToString();
                        break;
                    case "desktop_shortcuts":
                        result = 17.ToString();
                        break;
                    case "dns_cache":
                        result = 18.ToString();
                        break;
                    case "memory_dumps":
                        result = 19.ToString();
                        break;
                    case "start_menu_shortcuts":
                        result = 20.ToString();
                        break;
                    case "windows_error_reporting":
                        result = 21.ToString();
                        break;
                    case "windows_log_files":
                        result = 22.ToString();
                        break;
                    // This name also maps to 8, the same number as thumbnail_cache, so the two
                    // cannot be told apart by the stored number.
                    case "hot_fix_uninstaller":
                        result = 08.ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                common.nKb("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Reverse of HCa: turns a type number into an underscore-separated name. Every number from
        /// 1 to 22 goes back to the same number through HCa; for example 1 gives
        /// "Backup_copies_of_Windows", which HCa lowercases to "backup_copies_of_windows" and maps
        /// to "1". Any other number returns "".
        /// </summary>
        public string nCl(int typeValue)
        {
            string result = string.Empty;
            try
            {
                switch (typeValue)
                {
                    case 1:
                        result = "Backup_copies_of_Windows";
                        break;
                    case 02:
                        result = "Downloaded_Program_Files";
                        break;
                    case 03:
                        result = "Recently_Used_Programs";
                        break;
                    case 04:
                        result = "Log_Files_and_activity_traces";
                        break;
                    case 05:
                        result = "Unnecessary_Files_-_Dot_Net";
                        break;
                    case 06:
                        result = "Unnecessary_Files_-_WPF_Font";
                        break;
                    case 07:
                        result = "Temporary_Files";
                        break;
                    case 08:
                        result = "Thumbnail_Cache";
                        break;
                    case 09:
                        result = "Report_and_Log_Files";
                        break;
                    case 10:
                        result = "Old_Prefetch_Data";
                        break;
                    case 11:
                        result = "Network_Passwords";
                        break;
                    case 12:
                        result = "Other_Explorer_MRUs";
                        break;
                    case 13:
                        result = "Search_Autocomplete";
                        break;
                    case 14:
                        result = "Taskbar_Jumplist";
                        break;
                    case 15:
                        result = "Chkdsk_File_Fragments";
                        break;
                    case 16:
                        result = "Clipboard";
                        break;
                    case 17:
                        result = "Desktop_Shortcuts";
                        break;
                    case 18:
                        result = "DNS_Cache";
                        break;
                    case 19:
                        result = "Memory_Dumps";
                        break;
                    case 20:
                        result = "Start_Menu_Shortcuts";
                        break;
                    case 21:
                        result = "Windows_Error_Reporting";
                        break;
                    case 22:
                        result = "Windows_Log_Files";
                        break;

                }
            }
            catch (Exception ex)
            {
                common.nKb("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Turns a type number from 1 to 22 into the display text that hPGs.BPGj.LoadString returns
        /// for the matching resource key; any other number returns "".
        /// </summary>
        public string EC6(int typeValue)
        {
            string result = string.Empty;
            try
            {
                switch (typeValue)
                {
                    case 1:
                        result = hPGs.BPGj.LoadString("IDS_BACKUPFILESOFWINDOWS");
                        break;
                    case 02:
                        result = hPGs.BPGj.LoadString("IDS_DOWNLOADEDPROGRAMFILES");
                        break;
                    case 03:
                        result = hPGs.BPGj.LoadString("IDS_RECENTLYUSEDPROGRAMSDOCUMENTSETTINGS");
                        break;
                    case 04:
                        result = hPGs.BPGj.LoadString("IDS_LOGFILESACTIVITYTRACES");
                        break;
                    case 05:
                        result = hPGs.BPGj.LoadString("IDS_UNNECESSARYFILESDOTNET");
                        break;
                    case 06:
                        result = hPGs.BPGj.LoadString("IDS_UNNECESSARYFILESWPFFONT");
                        break;
                    case 07:
                        result = hPGs.BPGj.LoadString("IDS_TEMPORARYFILES");
                        break;
                    case 08:
                        result = hPGs.BPGj.LoadString("IDS_THUMBNAILCACHE");
                        break;
                    case 09:
                        result = hPGs.BPGj.LoadString("IDS_REPORTANDLOGFILES");
                        break;
                    case 10:
                        result = hPGs.BPGj.LoadString("IDS_OLDPREFETCHDATA");
                        break;
                    case 11:
                        result = hPGs.BPGj.LoadString("IDS_NETWORKPASSWORDS");
                        break;
                    case 12:
                        result = hPGs.BPGj.LoadString("IDS_OTHEREXPLORERMRUS");
                        break;
                    case 13:
                        result = hPGs.BPGj.LoadString("IDS_SEARCHAUTOCOMPLETE");
                        break;
                    case 14:
                        result = hPGs.BPGj.LoadString("IDS_TASKBARJUMPLIST");
                        break;
                    case 15:
                        result = hPGs.BPGj.LoadString("IDS_CHKDSKFILEFRAGMENTS");
                        break;
                    case 16:
                        result = hPGs.BPGj.LoadString("IDS_CLIPBOARD");
                        break;
                    case 17:
                        result = hPGs.BPGj.LoadString("IDS_DESKTOPSHORTCUTS");
                        break;
                    case 18:
                        result = hPGs.BPGj.LoadString("IDS_DNSCACHE");
                        break;
                    case 19:
                        result = hPGs.BPGj.LoadString("IDS_MEMORYDUMPS");
                        break;
                    case 20:
                        result = hPGs.BPGj.LoadString("IDS_STARTMENUSHORTCUTS");
                        break;
                    case 21:
                        result = hPGs.BPGj.LoadString("IDS_WINDOWSERRORREPORTING");
                        break;
                    case 22:
                        result = hPGs.BPGj.LoadString("IDS_WINDOWSLOGFILES");
                        break;
                }
            }
            catch (Exception ex)
            {
                common.nKb("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the RCP_CATEGORIES member whose numeric value equals the given int, which fits
        /// the TypeValue numbers seeded in tbl_RegistryScanArea; a number that matches no listed
        /// member returns rcp_Category_INITIALIZED_NULL.
        /// </summary>
        public VPYU.FPYu.RCP_CATEGORIES cCS(int value)
        {
            VPYU.FPYu.RCP_CATEGORIES result = VPYU.FPYu.RCP_CATEGORIES.rcp_Category_INITIALIZED_NULL;
            try
            {
                switch (value)
                {
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryActiveX:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryActiveX;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryAppPaths:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryAppPaths;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFileTypes:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFileTypes;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFonts:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFonts;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHistory:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHistory;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShared:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShared;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShortcuts:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShortcuts;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySoftware:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySoftware;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySounds:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySounds;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartMenu:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartMenu;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartup:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartup;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU;
                        break;
                    case (int)VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryRegTweaks:
                        result = VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryRegTweaks;
                        break;
                }
            }
            catch (Exception ex)
            {
                common.nKb("getCatgoryRegistryScan_Name()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Gives each registry category its position from 1 to 15, which is a different number from
        /// its TypeValue: file types was seeded with TypeValue 4 but returns 3 here. Any member not
        /// listed returns 0.
        /// </summary>
        public int dCL(VPYU.FPYu.RCP_CATEGORIES category)
        {
            int result = 0;
            try
            {
                switch (category)
                {
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryActiveX:
                        result = 01;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryAppPaths:
                        result = 02;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFileTypes:
                        result = 03;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryFonts:
                        result = 04;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHelpFiles:
                        result = 05;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryHistory:
                        result = 06;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShared:
                        result = 07;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryShortcuts:
                        result = 08;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySoftware:
                        result = 09;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategorySounds:
                        result = 10;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartMenu:
                        result = 11;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryStartup:
                        result = 12;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM:
                        result = 13;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_CU:
                        result = 14;
                        break;
                    case VPYU.FPYu.RCP_CATEGORIES.rcp_CategoryRegTweaks:
                        result = 15;
                        break;
                }
            }
            catch (Exception ex)
            {
                common.nKb("getDefaultCatgoryRegistryScanID()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Casts a type number straight to SystemCleanerType. Any int converts, including numbers
        /// with no named member, so the Temporary_Files starting value is returned only if the cast
        /// throws.
        /// </summary>
        public H1A.M1t.SystemCleanerType UCD(int typeValue)
        {
            H1A.M1t.SystemCleanerType result = H1A.M1t.SystemCleanerType.Temporary_Files;
            try
            {
                result = (H1A.M1t.SystemCleanerType)typeValue;
            }
            catch (Exception ex)
            {
                common.nKb("getCatgoryTypeName()|Method()|excpetion:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Declares three members that take the default values 0, 1 and 2 in the order listed.
        /// </summary>
        public enum WebProctection
        {
            FirefoxAdd_On,
            ChromeAdd_On,
            OperaAdd_On
        }
        #endregion

        #region Delete/insert
        /// <summary>
        /// Replaces the whole content of SystemCleaner with a new scan: TCo empties the table
        /// first, then the junk file rows and the registry-type rows are written. Both insert
        /// methods check the table again on their own.
        /// </summary>
        public void KCx(Dictionary<string, List<a1K.B10>> junkFiles, Dictionary<string, List<tPXA.PPXt>> registryEntries)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    TCo();
                    bC9(junkFiles);
                    kC4(registryEntries);
                }

            }
            catch (Exception ex)
            {
                common.nKb("InsertSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Replaces the whole content of TempFile: XCN empties it and cCn writes the new temp file
        /// groups.
        /// </summary>
        public void lCZ(Dictionary<string, List<a1K.B10>> tempFiles)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("TempFile"))
                {
                    XCN();
                    cCn(tempFiles);
                }
            }
            catch (Exception ex)
            {
                common.nKb("InsertSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// After a cleaning run, empties SystemCleaner and writes back the given file lists and
        /// registry items, so the stored rows reflect what is left.
        /// </summary>
        public void qCd(Dictionary<string, List<FileInfo>> junkFiles, Dictionary<string, List<tPXA.PPXt>> registryEntries)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    TCo();
                    dCj(junkFiles);
                    kC4(registryEntries);
                }
            }
            catch (Exception ex)
            {
                common.nKb("UpdateSCDBAfterCleaning()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// TempFile counterpart of qCd: it empties the table and writes back the temp files given
        /// after cleaning.
        /// </summary>
        public void uCH(Dictionary<string, List<FileInfo>> tempFiles)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);

                if (database.FaN("TempFile"))
                {
                    XCN();
                    ACs(tempFiles);
                }
            }
            catch (Exception ex)
            {
                common.nKb("UpdateSCDBAfterCleaning()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Empties SystemCleaner, resets its AUTOINCREMENT counter so SCID starts at 1 again, and
        /// compacts the file. It calls neither xa3 nor FaN itself and relies on the state left by
        /// the xa3 call in KCx or qCd.
        /// </summary>
        public void TCo()
        {
            try
            {
                database.dat("delete from SystemCleaner");
                database.dat("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'SystemCleaner';");
                database.dat("VACUUM;");
            }
            catch (Exception ex)
            {
                common.nKb("DeleteALLSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Same steps as TCo for TempFile, used by lCZ and uCH right after their own xa3 and FaN
        /// checks.
        /// </summary>
        public void XCN()
        {
            try
            {
                database.dat("delete from TempFile");
                database.dat("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'TempFile';");
                database.dat("VACUUM;");
            }
            catch (Exception ex)
            {
                common.nKb("DeleteALLTempFilesDB()|Method()|excpetion:" + ex.Message);
            }
        }
        /// <summary>
        /// Deletes the rows with the given name in one category. Quotes are doubled for SQL, so
        /// it's.log is sent as 'it''s.log', and a null name matches rows whose SCName is empty.
        /// </summary>
        public void xCX(string name, int category)
        {
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                    database.dat("delete from SystemCleaner where SCName='" + (name ?? string.Empty).Replace("'", "''") + "' and  SCCategory=" + category + "");
            }
            catch (Exception ex)
            {
                common.nKb("DeleteSystemCleaner()|Method()|excpetion:" + ex.Message);
            }
        }

        #endregion


        #region GetSystemRepairStuff

        /// <summary>
        /// Rebuilds the junk file groups from the SystemCleaner rows with SCCategory 1 as display
        /// items, one group per type number. Each row's size is added to gPkG.GPkA.zPQW, which is
        /// only added to here and never reset. Jvx.rvD.uqg is cleared before reading.
        /// </summary>
        public Dictionary<string, List<tPXA.PPXt>> qC7()
        {

            Dictionary<string, List<tPXA.PPXt>> groups = new Dictionary<string, List<tPXA.PPXt>>();
            try
            {
                Jvx.rvD.uqg.Clear();
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    System.Data.DataSet types;
                    // Lists each type number that has at least one file row, so every group below
                    // is built from a separate query.
                    types = database.qaa("select distinct sctype from SystemCleaner where SCCategory=1");
                    if (types.Tables.Count > 0)
                    {
                        System.Data.DataTable typeTable;
                        typeTable = types.Tables[0];

                        foreach (System.Data.DataRow typeRow in typeTable.Rows)
                        {
                            try
                            {

                                List<tPXA.PPXt> list = new List<tPXA.PPXt>();
                                String type = typeRow["SCType"].ToString();
                                // The type text is parsed with Convert.ToInt32 before going into
                                // the SQL, so a non-numeric SCType throws and the outer-loop catch
                                // skips that type.
                                DataSet rows = database.qaa("select * from SystemCleaner where SCType=" +
                                    Convert.ToInt32(type) + " ORDER BY SCType ASC;");
                                DataTable table;
                                table = new DataTable();
                                if (rows.Tables.Count > 0)
                                {
                                    table = rows.Tables[0];

                                    foreach (System.Data.DataRow row in table.Rows)
                                    {
                                        try
                                        {
                                            String filePath = (row["filePath"].ToString());
                                            // The size is added to the total before the item is
                                            // built; a row whose SCSize text is not a whole number
                                            // throws here and is skipped by the inner catch.
                                            gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + long.Parse(row["SCSize"].ToString());
                                            var item = new tPXA.PPXt();
                                            item.Name = row["scName"].ToString();
                                            item.ShowSize = true;
                                            // BPXz receives the raw byte count, while Size below
                                            // holds the text that OqG.PqA.rm8 makes from the same
                                            // count.
                                            item.BPXz(Convert.ToInt64(row["scSize"]));
                                            item.FullPath = filePath;
                                            item.Size = OqG.PqA.rm8(Convert.ToInt64(row["scSize"].ToString()));
                                            list.Add(item);
                                            item = null;
                                        }
                                        catch (Exception ex)
                                        {
                                            common.nKb("GetJunkFiles()|Foreach inner Loop()|excpetion:" + ex.ToString());
                                        }
                                    }
                                    // The key is the enum name for the type number with
                                    // underscores turned into spaces; a type number with no named
                                    // member gives the number itself as the key.
                                    groups.Add(((H1A.M1t.SystemCleanerType)Convert.ToInt32(type)).ToString().Replace("_", " "), list);
                                }
                                table = null;
                                list = null;

                            }
                            catch (Exception ex)
                            {
                                common.nKb("GetJunkFiles()|Foreach outer Loop()|excpetion:" + ex.ToString());
                            }
                        }
                        typeTable = null;
                    }
                    types = null;
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetJunkFiles()|Method()|excpetion:" + ex.Message);
            }

            return groups;
        }
        /// <summary>
        /// Same query flow as qC7, but it returns FileInfo objects made from the stored paths.
        /// There is no per-row or per-type try, so one bad row ends the whole method through the
        /// outer catch and the groups built so far are returned.
        /// </summary>
        public Dictionary<string, List<FileInfo>> aCt()
        {

            Dictionary<string, List<FileInfo>> groups = new Dictionary<string, List<FileInfo>>();
            try
            {
                Jvx.rvD.uqg.Clear();
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    System.Data.DataSet types;
                    types = database.qaa("select distinct sctype from SystemCleaner where SCCategory=1");
                    if (types.Tables.Count > 0)
                    {
                        System.Data.DataTable typeTable;
                        typeTable = types.Tables[0];

                        foreach (System.Data.DataRow typeRow in typeTable.Rows)
                        {
                            List<FileInfo> list = new List<FileInfo>();
                            String type = typeRow["SCType"].ToString();
                            DataSet rows = database.qaa("select * from SystemCleaner where SCType=" +
                                Convert.ToInt32(type) + " ORDER BY SCType ASC;");
                            DataTable table;
                            table = new DataTable();
                            if (rows.Tables.Count > 0)
                            {
                                table = rows.Tables[0];

                                foreach (System.Data.DataRow row in table.Rows)
                                {
                                    String filePath = (row["filePath"].ToString());
                                    gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + long.Parse(row["SCSize"].ToString());
                                    // Only wraps the stored path; the file does not have to exist
                                    // any more, and its length is read only if a caller later asks
                                    // for it.
                                    var item = new System.IO.FileInfo(filePath);
                                    list.Add(item);
                                    item = null;
                                }
                                groups.Add(((H1A.M1t.SystemCleanerType)Convert.ToInt32(type)).ToString().Replace("_", " "), list);
                            }
                            table = null;
                            list = null;
                        }
                        typeTable = null;
                    }
                    types = null;
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetJunkFiles()|Method()|excpetion:" + ex.Message);
            }

            return groups;
        }


        /// <summary>
        /// TempFile counterpart of qC7: it rebuilds temp file groups from SCCategory 1 rows, adds
        /// each size to gPkG.GPkA.UPQU and clears Jvx.rvD.Mqn first. Each item also receives the
        /// row's stored date.
        /// </summary>
        public Dictionary<string, List<tPXA.PPXt>> cCA()
        {

            Dictionary<string, List<tPXA.PPXt>> groups = new Dictionary<string, List<tPXA.PPXt>>();
            try
            {
                Jvx.rvD.Mqn.Clear();
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("TempFile"))
                {
                    System.Data.DataSet types;


                    types = database.qaa("select distinct sctype from TempFile where SCCategory=1");
                    if (types.Tables.Count > 0)
                    {
                        System.Data.DataTable typeTable;
                        typeTable = types.Tables[0];

                        foreach (System.Data.DataRow typeRow in typeTable.Rows)
                        {
                            try
                            {

                                List<tPXA.PPXt> list = new List<tPXA.PPXt>();
                                String type = typeRow["SCType"].ToString();
                                DataSet rows = database.qaa("select * from TempFile where SCType=" +
                                    Convert.ToInt32(type) + " ORDER BY SCType ASC;");
                                DataTable table;
                                table = new DataTable();
                                if (rows.Tables.Count > 0)
                                {
                                    table = rows.Tables[0];

                                    foreach (System.Data.DataRow row in table.Rows)
                                    {
                                        try
                                        {
                                            String filePath = (row["filePath"].ToString());
                                            gPkG.GPkA.UPQU = gPkG.GPkA.UPQU + long.Parse(row["SCSize"].ToString());
                                            var item = new tPXA.PPXt();
                                            item.Name = row["scName"].ToString();
                                            item.ShowSize = true;
                                            item.BPXz(Convert.ToInt64(row["scSize"]));
                                            item.FullPath = (filePath);
                                            // Convert.ToDateTime parses the yyyy/MM/dd text
                                            // written at insert time using the current culture; a
                                            // row that fails to parse is skipped by the inner
                                            // catch.
                                            item.yP75(Convert.ToDateTime(row["scDateTime"]));
                                            item.Size = OqG.PqA.rm8(Convert.ToInt64(row["scSize"].ToString()));
                                            list.Add(item);
                                            item = null;
                                        }
                                        catch (Exception ex)
                                        {
                                            common.nKb("GetTempFiles()|Foreach Inner loop()|excpetion:" + ex.ToString());
                                        }
                                    }
                                    groups.Add(((H1A.M1t.SystemCleanerType)Convert.ToInt32(type)).ToString().Replace("_", " "), list);
                                }
                                table = null;
                                list = null;

                            }
                            catch (Exception ex)
                            {
                                common.nKb("GetTempFiles()|Foreach Outer loop()|excpetion:" + ex.ToString());
                            }
                        }
                        typeTable = null;
                    }
                    types = null;
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetTempFiles()|Method()|excpetion:" + ex.Message);

            }
            return groups;
        }

        /// <summary>
        /// TempFile counterpart of aCt: FileInfo objects grouped by type, with sizes added to UPQU
        /// and no per-row try.
        /// </summary>
        public Dictionary<string, List<FileInfo>> xCG()
        {

            Dictionary<string, List<FileInfo>> groups = new Dictionary<string, List<FileInfo>>();
            try
            {
                Jvx.rvD.Mqn.Clear();
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("TempFile"))
                {
                    System.Data.DataSet types;


                    types = database.qaa("select distinct sctype from TempFile where SCCategory=1");
                    if (types.Tables.Count > 0)
                    {
                        System.Data.DataTable typeTable;
                        typeTable = types.Tables[0];

                        foreach (System.Data.DataRow typeRow in typeTable.Rows)
                        {
                            List<FileInfo> list = new List<FileInfo>();
                            String type = typeRow["SCType"].ToString();
                            DataSet rows = database.qaa("select * from TempFile where SCType=" +
                                Convert.ToInt32(type) + " ORDER BY SCType ASC;");
                            DataTable table;
                            table = new DataTable();
                            if (rows.Tables.Count > 0)
                            {
                                table = rows.Tables[0];

                                foreach (System.Data.DataRow row in table.Rows)
                                {
                                    String filePath = (row["filePath"].ToString());
                                    gPkG.GPkA.UPQU = gPkG.GPkA.UPQU + long.Parse(row["SCSize"].ToString());
                                    var item = new System.IO.FileInfo(filePath);
                                    list.Add(item);
                                    item = null;
                                }
                                groups.Add(((H1A.M1t.SystemCleanerType)Convert.ToInt32(type)).ToString().Replace("_", " "), list);
                            }
                            table = null;
                            list = null;
                        }
                        typeTable = null;
                    }
                    types = null;
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetTempFiles()|Method()|excpetion:" + ex.Message);

            }
            return groups;
        }

        /// <summary>
        /// Rebuilds the SCCategory 2 groups from SystemCleaner into the shared registryItems field.
        /// How a row becomes an item depends on its type and path: name-based types, rows without a
        /// path, the DNS and clipboard markers, and real files. Sizes are added to gPkG.GPkA.zPQW
        /// for every case except the name-based types.
        /// </summary>
        public Dictionary<string, List<tPXA.PPXt>> ICk()
        {
            try
            {
                registryItems.Clear();

                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner"))
                {
                    System.Data.DataSet types;
                    types = database.qaa("select distinct sctype from SystemCleaner where SCCategory=2");
                    if (types.Tables.Count > 0)
                    {
                        System.Data.DataTable typeTable;
                        typeTable = types.Tables[0];

                        foreach (System.Data.DataRow typeRow in typeTable.Rows)
                        {
                            List<tPXA.PPXt> list = new List<tPXA.PPXt>();
                            string typeValue = typeRow["SCType"].ToString();
                            DataSet rows = database.qaa("select * from SystemCleaner where SCType=" +
                                Convert.ToInt32(typeValue) + " ORDER BY SCType ASC;");
                            DataTable table;
                            table = new DataTable();
                            if (rows.Tables.Count > 0)
                            {
                                table = rows.Tables[0];
                                foreach (System.Data.DataRow row in table.Rows)
                                {
                                    var filePath = row["filePath"].ToString();
                                    var type = row["SCType"].ToString();
                                    // Types 11, 12 and 13, which HCa gives to network passwords,
                                    // other explorer MRUs and search autocomplete, keep their data
                                    // in SCName; the size is forced to 0 and hidden, and nothing
                                    // is added to the total.
                                    if (type == "12"
                                        || type == "11"
                                        || type == "13")
                                    {
                                        var name = row["SCName"].ToString();
                                        // SCName is split on '!' and rebuilt from its first two
                                        // fields, so "A!B!C" is shown as "A!B".
                                        var fields = name.Split('!');
                                        if (fields.Length > 0)
                                        {
                                            tPXA.PPXt item = new tPXA.PPXt();
                                            item.Name = fields[0] + "!" + fields[1];
                                            item.FullPath = filePath;
                                            item.BPXz(0);
                                            item.ShowSize = false;
                                            item.Size = "0 bytes";
                                            list.Add(item);
                                            item = null;
                                        }
                                    }
                                    else
                                    {
                                        // A row with no path is shown with its stored size, and
                                        // that size counts toward zPQW.
                                        if (string.IsNullOrEmpty(filePath))
                                        {
                                            tPXA.PPXt item = new tPXA.PPXt();
                                            item.Name = row["scName"].ToString();
                                            item.ShowSize = true;
                                            item.BPXz(0);
                                            item.FullPath = filePath;
                                            item.Size = OqG.PqA.rm8(Convert.ToInt64(row["scSize"].ToString()));
                                            gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + Convert.ToInt64(row["scSize"].ToString());
                                            list.Add(item);
                                            item = null;
                                        }
                                        else
                                        {
                                            // Type 18, or the "DNS Cache" marker path, is shown
                                            // with its stored size; BPXz gets 0 here, unlike the
                                            // clipboard case below.
                                            if (type == "18" || filePath == "DNS Cache")
                                            {
                                                tPXA.PPXt item = new tPXA.PPXt();
                                                item.Name = row["scName"].ToString();
                                                item.ShowSize = true;
                                                item.BPXz(0);
                                                item.FullPath = filePath;
                                                item.Size = OqG.PqA.rm8(Convert.ToInt64(row["scSize"].ToString()));
                                                gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + Convert.ToInt64(row["scSize"].ToString());
                                                list.Add(item);
                                                item = null;
                                            }
                                            else if (filePath == "Find Clipboard Data")
                                            {
                                                tPXA.PPXt item = new tPXA.PPXt();
                                                item.Name = row["scName"].ToString();
                                                item.ShowSize = true;
                                                item.BPXz(Convert.ToInt64(row["scSize"]));
                                                item.FullPath = filePath;
                                                item.Size = OqG.PqA.rm8(Convert.ToInt64(row["scSize"].ToString()));
                                                gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + Convert.ToInt64(row["scSize"].ToString());
                                                list.Add(item);
                                                item = null;
                                            }
                                            // This check runs for every non-empty path, including
                                            // the marker paths above. For a real file the
                                            // displayed size is read from disk, but zPQW still
                                            // grows by the size stored in the row.
                                            var fileInfo = new System.IO.FileInfo(filePath);
                                            if (fileInfo.Exists)
                                            {
                                                tPXA.PPXt item = new tPXA.PPXt();
                                                item.Name = fileInfo.Name;
                                                item.ShowSize = true;
                                                item.BPXz(fileInfo.Length);
                                                item.FullPath = fileInfo.FullName;
                                                item.Size = OqG.PqA.rm8(fileInfo.Length);
                                                gPkG.GPkA.zPQW = gPkG.GPkA.zPQW + Convert.ToInt64(row["scSize"].ToString());
                                                list.Add(item);
                                                item = null;
                                            }
                                        }
                                    }
                                }
                                // A type with no matching rows still gets an empty list, and a
                                // repeated key would make Add throw into the method's catch.
                                registryItems.Add(((H1A.M1t.SystemCleanerType)Convert.ToInt32(typeValue)).ToString().Replace("_", " "), list);
                            }
                            table = null;
                            list = null;
                        }
                        typeTable = null;
                    }
                    types.Dispose();
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetJunkFiles()|Method()|excpetion:" + ex.Message);
            }
            return registryItems;
        }
        /// <summary>
        /// Reads the cleaner settings, stores the checked types as SystemCleanerType values in
        /// gPkG.GPkA.cPiN and returns their row IDs joined by ';'. In a freshly seeded table ID
        /// equals TypeValue, so the result is "4;5;7;8;12;15;16;19;22;".
        /// </summary>
        public string jCf()
        {
            string a = string.Empty;
            var selected = new List<H1A.M1t.SystemCleanerType>();
            // The shared list is cleared before the try, so after a failure it stays empty rather
            // than keeping the previous selection.
            gPkG.GPkA.cPiN.Clear();
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner_Setting"))
                {
                    var result = database.qaa("select ID,Category,CategoryType,TypeValue,isChecked " +
                        " from SystemCleaner_Setting");
                    // If qaa returns no tables, Tables[0] throws, the catch logs it and "" is
                    // returned with cPiN left empty.
                    for (var i = 0; i < result.Tables[0].Rows.Count; i++)
                    {
                        var isChecked = Convert.ToString(result.Tables[0].Rows[i]["isChecked"].ToString());
                        if (isChecked == "1")
                        {
                            selected.Add((H1A.M1t.SystemCleanerType)Convert.ToInt32(result.Tables[0].Rows[i]["TypeValue"].ToString()));
                            // Casting the ID to the enum and back to int returns the same number,
                            // so this just appends the ID followed by ';'.
                            a = a + Convert.ToInt32((H1A.M1t.SystemCleanerType)Convert.ToInt32(result.Tables[0].Rows[i]["ID"].ToString())) + ";";
                        }
                        isChecked = null;

                    }
                    // Replaces the cleared list with the new selection in the order the rows were
                    // read.
                    gPkG.GPkA.cPiN = selected;
                    selected = null;
                    result.Dispose();
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetJunkFiles()|Method()|excpetion:" + ex.Message);
            }

            return a;
        }
        /// <summary>
        /// Reads the checked registry scan areas, stores them as RCP_CATEGORIES in gPkG.GPkA.APiX
        /// and returns their TypeValues joined by ';'. With the seeded rows this gives
        /// "2;4;8;16;32;64;128;256;512;1024;2048;8192;"; after WCg it gives "" and an empty list.
        /// </summary>
        public string lCi()
        {
            string a = string.Empty;
            var selected = new List<VPYU.FPYu.RCP_CATEGORIES>();
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("tbl_RegistryScanArea"))
                {
                    // The query already keeps only isChecked=1 rows, so the check inside the loop
                    // passes for every row read.
                    var result = database.qaa("select RID,Category,RName,TypeValue,isChecked  " +
                        "from tbl_RegistryScanArea where isChecked=1");
                    for (var i = 0; i < result.Tables[0].Rows.Count; i++)
                    {
                        var isChecked = Convert.ToString(result.Tables[0].Rows[i]["isChecked"].ToString());
                        if (isChecked == "1")
                        {
                            selected.Add((VPYU.FPYu.RCP_CATEGORIES)Convert.ToInt32(result.Tables[0].Rows[i]["TypeValue"].ToString()));
                            a = a + Convert.ToInt32((VPYU.FPYu.RCP_CATEGORIES)Convert.ToInt32(result.Tables[0].Rows[i]["TypeValue"].ToString())) + ";";
                        }
                        isChecked = null;

                    }
                    gPkG.GPkA.APiX = selected;
                    selected = null;
                    result.Dispose();
                }
            }
            catch (Exception ex)
            {
                common.nKb("GetCustomeSettingRegisterScanArea()|Method()|excpetion:" + ex.Message);
            }

            return a;
        }

        /// <summary>
        /// Loads the browser flag row into four gPkG.GPkA setters: isIE goes to sPfD, isGC to cPfd,
        /// isMF to ePfN and isOP to KPft. All four are set to false first, so only columns holding
        /// 1 end up true. There is no try here, so database errors reach the caller. If IP_Setting
        /// is missing, an empty DataTable is returned and the flags are left unchanged.
        /// </summary>
        public DataTable KCc()
        {
            var settings = new DataTable();
            database.xa3(common.vKY(), dbFileName, false, true);
            if (database.FaN("IP_Setting"))
            {
                DataSet DsSettings = database.qaa("select * from IP_Setting");
                settings = DsSettings.Tables[0];
                bool isIErequired = false;
                gPkG.GPkA.KPft(false);
                gPkG.GPkA.ePfN(false);
                gPkG.GPkA.cPfd(false);
                // isIErequired is false at this point, so this resets the isIE flag just as the
                // three calls above reset the others.
                gPkG.GPkA.sPfD(isIErequired);
                foreach (DataRow dr in settings.Rows)
                {
                    if (dr["isIE"].ToString() == 1.ToString())
                        gPkG.GPkA.sPfD(true);
                    if (dr["isGC"].ToString() == 1.ToString())
                        gPkG.GPkA.cPfd(true);
                    if (dr["isMF"].ToString() == 1.ToString())
                        gPkG.GPkA.ePfN(true);
                    if (dr["isOP"].ToString() == 1.ToString())
                        gPkG.GPkA.KPft(true);
                }
            }
            return settings;
        }
        /// <summary>
        /// Saves the four browser flags, with true stored as 1 and false as 0. It updates the row
        /// with nid 1 when that row exists and otherwise inserts a new row through Gao, which takes
        /// column names, one code per column and the values as text. The true result only means the
        /// table existed and no exception occurred.
        /// </summary>
        public bool YCQ(bool isIE, bool isGC, bool isMF, bool isOP)
        {
            bool success = false;
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("IP_Setting"))
                {
                    System.Data.DataSet existing;
                    existing = database.qaa("select nid  from IP_Setting Where nid=" + 1 + "");
                    if (existing.Tables.Count > 0)
                    {
                        if (existing.Tables[0].Rows.Count > 0)
                            database.dat(string.Format("update IP_Setting set  isIE={0},isGC={1},isMF={2},isOP={3}" +
                                " where nid = 1", Convert.ToInt32(isIE), Convert.ToInt32(isGC), Convert.ToInt32(isMF), Convert.ToInt32(isOP)));

                        else
                            database.Gao("IP_Setting", new string[] { "isIE", "isGC", "isMF", "isOP" }, new byte[] { 1, 1, 1, 1 },
                                new string[] { Convert.ToInt32(isIE).ToString(), Convert.ToInt32(isGC).ToString(), Convert.ToInt32(isMF).ToString(), Convert.ToInt32(isOP).ToString() });

                    }
                    existing = null;
                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                common.nKb(String.Format("{0}|SaveCustomSystemCleanerSettings()|Error:{1}", this, ex.Message));
            }
            return success;
        }
        /// <summary>
        /// Adds one row to IP_RescueCentre through Gao with the five values as given. Nothing is
        /// checked for duplicates, so every call creates a new row with its own nid.
        /// </summary>
        public bool RCh(string location, string userName, string password, string browser, string sid)
        {
            bool success = false;
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("IP_RescueCentre"))
                {
                    database.Gao("IP_RescueCentre", new string[] { "Location", "UserName", "Password", "Browser", "SID" }, new byte[] { 1, 1, 1, 1, 1 },
                        new string[] { location, userName, password, browser, sid });
                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                common.nKb(String.Format("{0}|SaveIPPasswordsToVault()|Error:{1}", this, ex.Message));
            }
            return success;
        }

        /// <summary>
        /// Deletes the saved entry whose nid equals selectedTab. Text that does not parse as a long
        /// returns false without touching the database, so only a number ever reaches the SQL.
        /// Deleting an nid that does not exist still returns true.
        /// </summary>
        public bool yCz(string selectedTab) // Delete a saved IP password entry
        {
            bool success = false;
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("IP_RescueCentre"))
                {
                    long nid;
                    if (long.TryParse(selectedTab, out nid))
                    {
                        database.dat("Delete from IP_RescueCentre where nid = " + nid);
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                success = false;
                common.nKb(String.Format("{0}|DeleteIPPasswordsFromVault()|Error:{1}", this, ex.Message));
            }
            return success;
        }
        /// <summary>
        /// Saves one cleaner setting. The row is found by TypeValue = valData; when it exists and
        /// isCategory is false, only its isChecked becomes 0 or 1. When isCategory is true, or no
        /// row matches, a new row is inserted through Gao with the given category, name, type value
        /// and checked flag.
        /// </summary>
        public bool J2W(int category, string categoryType, int typeValue, bool isCheked, int valData, bool isCategory)
        {
            bool success = false;
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("SystemCleaner_Setting"))
                {
                    System.Data.DataSet existing;
                    existing = database.qaa("select TypeValue  from " +
                        "SystemCleaner_Setting Where TypeValue=" + valData + "");
                    if (existing.Tables.Count > 0)
                    {
                        if (existing.Tables[0].Rows.Count > 0)
                        {
                            if (!isCategory)
                                database.dat(string.Format("update SystemCleaner_Setting set  isChecked={0}" +
                                    " where TypeValue = {1}", Convert.ToInt32(isCheked), Convert.ToInt32(existing.Tables[0].Rows[0]["TypeValue"])));
                            else
                                database.Gao("SystemCleaner_Setting", new string[] { "Category", "CategoryType", "TypeValue", "isChecked" }, new byte[] { 2, 1, 2, 2 },
                                   new string[] { category.ToString(), categoryType.ToString(), typeValue.ToString(), isCheked.ToString() });

                        }
                        else
                            database.Gao("SystemCleaner_Setting", new string[] { "Category", "CategoryType", "TypeValue", "isChecked" }, new byte[] { 2, 1, 2, 2 },
                                   new string[] { category.ToString(), categoryType.ToString(), typeValue.ToString(), isCheked.ToString() });

                    }
                    existing = null;
                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                common.nKb(String.Format("{0}|SaveCustomSystemCleanerSettings()|Error:{1}", this, ex.Message));
            }
            return success;
        }
        /// <summary>
        /// Saves one registry scan area setting. The row is found by RID = valData; when isCategory
        /// is false an existing row only has its isChecked updated, and a missing one is inserted.
        /// When isCategory is true a new row is always inserted. Inserted rows record today's date
        /// in RDateTime.
        /// </summary>
        public bool r2P(int category, string name, int subType, bool isCheked, int valData, bool isCategory)
        {
            bool success = false;
            try
            {
                database.xa3(common.vKY(), dbFileName, false, true);
                if (database.FaN("tbl_RegistryScanArea"))
                {
                    System.Data.DataSet existing;
                    existing = database.qaa("select RID  from tbl_RegistryScanArea Where" +
                        " RID=" + valData + "");
                    if (existing.Tables.Count > 0)
                    {
                        if (!isCategory)
                        {
                            if (existing.Tables[0].Rows.Count > 0)
                                database.dat(string.Format("update tbl_RegistryScanArea set  isChecked={0}" +
                                        " where RID = {1}", Convert.ToInt32(isCheked), Convert.ToInt32(existing.Tables[0].Rows[0]["RID"])));
                            else
                                database.Gao("tbl_RegistryScanArea", new string[] { "Category", "RName", "RDateTime", "TypeValue", "isChecked" }, new byte[] { 2, 1, 1, 2, 2 },
                                     new string[] { category.ToString(), name.ToString(), string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(), subType.ToString(), isCheked.ToString() });

                        }
                        else
                            database.Gao("tbl_RegistryScanArea", new string[] { "Category", "RName", "RDateTime", "TypeValue", "isChecked" }, new byte[] { 2, 1, 1, 2, 2 },
                                     new string[] { category.ToString(), name.ToString(), string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(), subType.ToString(), isCheked.ToString() });

                    }
                    existing = null;
                    success = true;
                }
            }
            catch (Exception ex)
            {
                success = false;
                common.nKb(String.Format("{0}|SaveCustomRegistrySettings()|Error:{1}", this, ex.Message));
            }
            return success;
        }

        #endregion

        #region Foldr Remover
        ///<summary>
        ///Removes empty subfolders from the temp folders
        ///</summary>
        public void z2E()
        {
            try
            {
                // Checks two folders: the current user's temp path from Path.GetTempPath and the
                // temp folder under the Windows directory returned by OqG.PqA.vmg.
                var FolderPaths = new string[] { Path.GetTempPath(),
                    Path.Combine(OqG.PqA.vmg(OqG.PqA.CSIDL.CSIDL_WINDOWS), "temp")};

                foreach (var folderPath in FolderPaths)
                {
                    var folderInfo = new DirectoryInfo(folderPath);
                    // A folder that does not exist is skipped rather than treated as an error.
                    if (!folderInfo.Exists)
                        continue;
                    var subFolders = folderInfo.GetDirectories();
                    // GetDirectories returns an empty array rather than null when there are no
                    // subfolders, so in practice the Count test is what skips a folder with none.
                    if (subFolders == null || subFolders.Count() <= 0)
                        continue;
                    foreach (var subFolder in subFolders)
                    {
                        try
                        {
                            // Subfolders carrying the System or ReadOnly attribute are never
                            // removed.
                            if ((subFolder.Attributes & FileAttributes.System) == FileAttributes.System) continue;
                            if ((subFolder.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) continue;

                            // Only direct children of each temp folder are examined. With temp\a\b
                            // both empty, a still contains b, so it is kept, and b is never
                            // examined in this pass.
                            if ((subFolder.GetFiles().Count() == 0) && (subFolder.GetDirectories().Count() == 0))
                            {
                                // When jP7G() returns 1, the folder is removed with
                                // Directory.Delete; any other value hands it to zPc.CPi.nEW.
                                // Directory.Delete without the recursive flag throws if something
                                // has appeared in the folder since the check above, and the catch
                                // below handles that.
                                if (WP77.NP7X.jP7G() == 1)
                                {
                                    Directory.Delete(subFolder.FullName);
                                }
                                else
                                {
                                    zPc.CPi.nEW(subFolder.FullName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure on one subfolder is logged through YBY.OB3.cBM and the
                            // loop continues with the next subfolder.
                            YBY.OB3.cBM("Exception | removeEmptyTempSubFolders() : Code continued | " + ex.Message);
                            continue;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors outside the per-subfolder loop, such as listing a temp folder's
                // subfolders, end the whole method and are logged here.
                YBY.OB3.cBM(" removeEmptyTempSubFolders() - Outer | ucSystemCleaner.cs | Exception |" + exp.Message);
            }
        }
        #endregion
    }
}
