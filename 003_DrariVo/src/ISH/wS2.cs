using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using BalP;
using di2;
using e3V;
using flD7;
using FRa;
using HFR;
using HlIH;
using klkx;
using ufc;
using v51;
using VlSF;
using CRPx = ylyf.Wlyy.CRPx;
using SystemCleanerType = iFM.tFF.SystemCleanerType;

namespace ISH
{
    public class wS2
    {
        public enum WebProctection
        {
            FirefoxAdd_On,
            ChromeAdd_On,
            OperaAdd_On
        }

        private readonly q3O _db;

        public static List<FileInfo> HGS;
        public static List<dlDL> dGG;


        private readonly JfM _fileHelper;

        private readonly Dictionary<string, List<AFl>> _scanAreas =
            new Dictionary<string, List<AFl>>();

        private readonly Dictionary<string, List<dlDL>> _systemTraces =
            new Dictionary<string, List<dlDL>>();

        private readonly List<string> _names;

        private readonly H5f _appHelper;

        private readonly string _dbFileName;

        public wS2()
        {
            QR4Z.xR41.mRug();
            _appHelper = new H5f();
            _db = new q3O();
            _fileHelper = new JfM();
            _names = new List<string>();
            _dbFileName = "DrariVo.db";
            try
            {
                var path = Path.Combine(_appHelper.hu6(), _dbFileName);
                if (!File.Exists(path))
                {
                    SQLiteConnection.CreateFile(path);
                }

                _db.Qw6(path);

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'SystemCleaner'").Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [SystemCleaner] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
                }

                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'RBCleaner'").Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [RBCleaner] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
                }

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'TempFile'").Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [TempFile] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
                }

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'SystemCleaner_Setting'")
                    .Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [SystemCleaner_Setting] ( [ID] integer PRIMARY KEY ASC AUTOINCREMENT,[Category] int ,[CategoryType] varchar ,[TypeValue] int,[isChecked] int); insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Backup_Files_Of_Windows.ToString().Replace("_", " ") + "'," + 1 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Downloaded_Program_Files.ToString().Replace("_", " ") + "'," + 2 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Recently_Used_Programs.ToString().Replace("_", " ") + "'," + 3 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Log_Files_and_Activity_Traces.ToString().Replace("_", " ") + "'," +
                        4 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Unnecessary_Files_of_Dot_Net.ToString().Replace("_", " ") + "'," +
                        5 + ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Unnecessary_Files_of_WPF_Font.ToString().Replace("_", " ") + "'," +
                        6 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Temporary_Files.ToString().Replace("_", " ") + "'," + 7 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Report_And_Log_Files.ToString().Replace("_", " ") + "'," + 8 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        1 + ",'" + SystemCleanerType.Thumbnail_Cache.ToString().Replace("_", " ") + "'," + 9 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        1 + ",'" + SystemCleanerType.Old_Prefetch_Data.ToString().Replace("_", " ") + "'," + 10 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Network_Passwords.ToString().Replace("_", " ") + "'," + 11 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Other_Explorer_MRUs.ToString().Replace("_", " ") + "'," + 12 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Search_Auto_Complete.ToString().Replace("_", " ") + "'," + 13 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Taskbar_Jumplist.ToString().Replace("_", " ") + "'," + 14 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Chkdsk_File_Fragments.ToString().Replace("_", " ") + "'," + 15 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Clipboard.ToString().Replace("_", " ") + "'," + 16 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Desktop_Shortcuts.ToString().Replace("_", " ") + "'," + 17 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.DNS_Cache.ToString().Replace("_", " ") + "'," + 18 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Memory_Dumps.ToString().Replace("_", " ") + "'," + 19 +
                        ",1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Start_Menu_Shortcuts.ToString().Replace("_", " ") + "'," + 20 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(" +
                        2 + ",'" + SystemCleanerType.Windows_Error_Reporting.ToString().Replace("_", " ") + "'," + 21 +
                        ",0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (" +
                        2 + ",'" + SystemCleanerType.Windows_Log_Files.ToString().Replace("_", " ") + "'," + 22 +
                        ",1);");
                }

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).State == ConnectionState.Closed)
                {
                    ((DbConnection) _db.bwu()).Open();
                }

                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'IP_Setting'").Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [IP_Setting] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[isIE] int ,[isGC] int ,[isMF] int,[isOP] int); insert into IP_Setting (isIE,isGC,isMF,isOP) values (" +
                        1 + "," + 1 + "," + 1 + "," + 1 + " );");
                }


                if (((DbConnection) _db.bwu()).GetSchema("Tables").Select("Table_Name = 'IP_RescueCentre'").Length == 0)
                {
                    _db.cwF(
                        "CREATE TABLE IF NOT EXISTS [IP_RescueCentre] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[Location] varchar ,[UserName] varchar ,[Password] varchar,[Browser] varchar, [SID] varchar); ");
                }


                _db.Gwd = new SQLiteConnection(_db.kw9());
                DropObsoleteTables();
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("cSelleNorDb()|Constructor()|excpetion:" + exception.Message);
            }
        }

        static wS2()
        {
            yRxH.pRx2.uRxC();
            QR4Z.xR41.mRug();
        }

        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void DropObsoleteTables()
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("tbl_ExclusionList"))
                {
                    _db.cwF("DROP Table tbl_ExclusionList");
                }


                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("RCP"))
                {
                    _db.cwF("DROP Table RCP");
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeletePreviousDBName()|Method()|excpetion:" + exception.Message);
            }
        }

        public void OS7()
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("tbl_RegistryScanArea"))
                {
                    _db.cwF("delete from tbl_RegistryScanArea");
                    _db.cwF("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'tbl_RegistryScanArea';");
                    _db.cwF("VACUUM;");
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeleteALLSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void wSn(Dictionary<string, List<AFl>> dictscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    foreach (var key in dictscareaobj)
                    {
                        HGS = new List<FileInfo>();
                        List<AFl> objlistscareas = null;
                        dictscareaobj.TryGetValue(key.Key, out objlistscareas);

                        foreach (AFl objscarea in objlistscareas)
                        {
                            if (objscarea != null)
                            {
                                HGS.AddRange(_fileHelper.m18(objscarea));
                            }
                        }

                        if (HGS.Count > 0)
                        {
                            _db.wwD(_db);
                            var scareatype = PSX(key.Key);
                            foreach (var file in HGS)
                            {
                                try
                                {
                                    var dr = _db.Owq.Tables[0].NewRow();
                                    dr["SCName"] = file.Name;
                                    dr["SCDateTime"] = file.LastWriteTime;
                                    dr["SCSize"] = file.Length;
                                    dr["filePath"] = file.FullName;
                                    dr["SCCategory"] = 1.ToString();
                                    dr["SCType"] = scareatype;
                                    dr["SCFolderInfo"] = Path.GetDirectoryName(file.FullName);
                                    _db.Owq.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception exception)
                                {
                                }
                            }

                            _db.rw0();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertJunkSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void cSs(List<CRPx> listscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("RBCleaner"))
                {
                    KSj();
                    _db.bwI(_db);


                    foreach (var file in listscareaobj)
                    {
                        try
                        {
                            var dr = _db.Owq.Tables[0].NewRow();
                            dr["SCName"] = file.cRPB();
                            dr["SCDateTime"] = file.vRPF();
                            dr["SCSize"] = file.PRP9();
                            dr["filePath"] = file.cRPB();
                            dr["SCCategory"] = 1.ToString();
                            _db.Owq.Tables[0].Rows.Add(dr);
                        }
                        catch (Exception exception)
                        {
                        }
                    }

                    _db.rw0();
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertJunkSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void NSQ(Dictionary<string, List<AFl>> dictscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    foreach (var key in dictscareaobj)
                    {
                        HGS = new List<FileInfo>();
                        List<AFl> objlistscareas = null;
                        dictscareaobj.TryGetValue(key.Key, out objlistscareas);

                        foreach (AFl objscarea in objlistscareas)
                        {
                            if (objscarea != null)
                            {
                                HGS.AddRange(_fileHelper.m18(objscarea));
                            }
                        }

                        if (HGS.Count > 0)
                        {
                            _db.Kwm(_db);
                            var scareatype = PSX(key.Key);
                            foreach (var file in HGS)
                            {
                                try
                                {
                                    var dr = _db.Owq.Tables[0].NewRow();
                                    dr["SCName"] = file.Name;
                                    dr["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    dr["SCSize"] = file.Length;
                                    dr["filePath"] = file.FullName;
                                    dr["SCCategory"] = 1.ToString();
                                    dr["SCType"] = scareatype;
                                    dr["SCFolderInfo"] = Path.GetDirectoryName(file.FullName);
                                    _db.Owq.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception exception)
                                {
                                }
                            }

                            _db.rw0();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertTempFilesinDB()|Method()|excpetion:" + exception.Message);
            }
        }

        public void LS3()
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    if (hlSZ.mlij)
                    {
                        _db.Kwm(_db);

                        foreach (var file in Zenvobex.Lard.za58.JauN)
                        {
                            var scareatype = PSX(file.ItemScanArea);
                            try
                            {
                                var dr = _db.Owq.Tables[0].NewRow();
                                dr["SCName"] = file.ScanArea;
                                dr["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", file.DateModified).ToString();
                                dr["SCSize"] = file.TlCQ();
                                dr["filePath"] = file.Filepath;
                                dr["SCCategory"] = 1.ToString();
                                dr["SCType"] = scareatype;
                                dr["SCFolderInfo"] = Path.GetDirectoryName(file.Filepath);
                                _db.Owq.Tables[0].Rows.Add(dr);
                            }
                            catch (Exception exception)
                            {
                            }
                        }

                        _db.rw0();
                    }
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertBrowserTracesinDB()|Method()|excpetion:" + exception.Message);
            }
        }

        public void rSw(Dictionary<string, List<FileInfo>> list)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    foreach (var key in list)
                    {
                        HGS = new List<FileInfo>();
                        list.TryGetValue(key.Key, out HGS);
                        if (HGS.Count > 0)
                        {
                            _db.wwD(_db);
                            var scareatype = PSX(key.Key);
                            foreach (var file in HGS)
                            {
                                try
                                {
                                    var dr = _db.Owq.Tables[0].NewRow();
                                    dr["SCName"] = file.Name;
                                    dr["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    dr["SCSize"] = file.Length;
                                    dr["filePath"] = file.FullName;
                                    dr["SCCategory"] = 1.ToString();
                                    dr["SCType"] = scareatype;
                                    dr["SCFolderInfo"] = Path.GetDirectoryName(file.FullName);
                                    _db.Owq.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception exception)
                                {
                                }
                            }

                            _db.rw0();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertSCJunkFilesAfterCleaning()|Method()|excpetion:" + exception.Message);
            }
        }

        public void zSU(Dictionary<string, List<FileInfo>> list)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    foreach (var key in list)
                    {
                        HGS = new List<FileInfo>();
                        list.TryGetValue(key.Key, out HGS);
                        if (HGS.Count > 0)
                        {
                            _db.Kwm(_db);
                            var scareatype = PSX(key.Key);
                            foreach (var file in HGS)
                            {
                                try
                                {
                                    var dr = _db.Owq.Tables[0].NewRow();
                                    dr["SCName"] = file.Name;
                                    dr["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    dr["SCSize"] = file.Length;
                                    dr["filePath"] = file.FullName;
                                    dr["SCCategory"] = 1.ToString();
                                    dr["SCType"] = scareatype;
                                    dr["SCFolderInfo"] = Path.GetDirectoryName(file.FullName);
                                    _db.Owq.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception exception)
                                {
                                }
                            }

                            _db.rw0();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertTempFilesAfterCleaning()|Method()|excpetion:" + exception.Message);
            }
        }

        public void ySN(Dictionary<string, List<dlDL>> dictscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    foreach (var key in dictscareaobj)
                    {
                        List<dlDL> objlistscareas = null;
                        if (dictscareaobj.ContainsKey(key.Key.Trim()))
                        {
                            dictscareaobj.TryGetValue(key.Key.Trim(), out objlistscareas);
                        }

                        _db.wwD(_db);
                        var scareatype = PSX(key.Key);
                        foreach (var objscarea in objlistscareas)
                        {
                            if (objscarea != null)
                            {
                                var filepath = "";
                                if (objscarea.FullPath == null)
                                {
                                    filepath = "";
                                }
                                else
                                {
                                    filepath = objscarea.FullPath.ToString();
                                }

                                try
                                {
                                    var dr = _db.Owq.Tables[0].NewRow();
                                    dr["SCName"] = objscarea.Name;
                                    dr["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
                                    dr["SCSize"] = objscarea.wlDN();
                                    dr["filePath"] = filepath;
                                    dr["SCCategory"] = 2.ToString();
                                    dr["SCType"] = scareatype;
                                    _db.Owq.Tables[0].Rows.Add(dr);
                                }
                                catch (Exception exception)
                                {
                                }
                            }
                        }

                        _db.rw0();
                    }

                    dictscareaobj = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertJunkSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public string PSX(string scareatype)
        {
            var setValue = string.Empty;
            try
            {
                var list = scareatype.Replace(" ", "_".ToString()).ToLower();
                switch (list)
                {
                    case "backup_files_of_windows":
                    case "backup_copies_of_windows":
                        setValue = "1";
                        break;
                    case "downloaded_program_files":
                        setValue = "2";
                        break;
                    case "recently_used_programs":
                    case "recently_used_programs_&_document_and_settings":
                        setValue = "3";
                        break;
                    case "log_files_and_activity_traces":
                        setValue = "4";
                        break;
                    case "unnecessary_files_of_dot_net":
                    case "unnecessary_files_-_dot_net":
                        setValue = "5";
                        break;
                    case "unnecessary_files_of_wpf_font":
                    case "unnecessary_files_-_wpf_font":
                        setValue = "6";
                        break;
                    case "temporary_files":
                        setValue = "7";
                        break;
                    case "thumbnail_cache":
                    case "hot_fix_uninstaller":
                        setValue = "8";
                        break;
                    case "report_and_log_files":
                    case "reports_and_log_files":
                        setValue = "9";
                        break;
                    case "old_prefetch_data":
                        setValue = "10";
                        break;
                    case "network_passwords":
                        setValue = "11";
                        break;
                    case "other_explorer_mrus":
                        setValue = "12";
                        break;
                    case "search_autocomplete":
                    case "search_auto_complete":
                    case "find_and_search_history":
                        setValue = "13";
                        break;
                    case "taskbar_jumplist":
                        setValue = "14";
                        break;
                    case "chkdsk_file_fragments":
                        setValue = "15";
                        break;
                    case "clipboard":
                        setValue = "16";
                        break;
                    case "desktop_shortcuts":
                        setValue = "17";
                        break;
                    case "dns_cache":
                        setValue = "18";
                        break;
                    case "memory_dumps":
                        setValue = "19";
                        break;
                    case "start_menu_shortcuts":
                        setValue = "20";
                        break;
                    case "windows_error_reporting":
                        setValue = "21";
                        break;
                    case "windows_log_files":
                        setValue = "22";
                        break;
                    case "internet_explorer_traces":
                        setValue = "23";
                        break;
                    case "mozilla_firefox_traces":
                        setValue = "24";
                        break;
                    case "google_chrome_traces":
                        setValue = "25";
                        break;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("getCatgoryTypeValue()|Method()|excpetion:" + exception.Message);
            }

            return setValue;
        }

        public string rSv(int scareatype)
        {
            var setValue = string.Empty;
            try
            {
                var num = scareatype - 1;
                switch (num)
                {
                    case 0:
                        setValue = "Backup_copies_of_Windows";
                        break;
                    case 1:
                        setValue = "Downloaded_Program_Files";
                        break;
                    case 2:
                        setValue = "Recently_Used_Programs";
                        break;
                    case 3:
                        setValue = "Log_Files_and_activity_traces";
                        break;
                    case 4:
                        setValue = "Unnecessary_Files_-_Dot_Net";
                        break;
                    case 5:
                        setValue = "Unnecessary_Files_-_WPF_Font";
                        break;
                    case 6:
                        setValue = "Temporary_Files";
                        break;
                    case 7:
                        setValue = "Thumbnail_Cache";
                        break;
                    case 8:
                        setValue = "Report_and_Log_Files";
                        break;
                    case 9:
                        setValue = "Old_Prefetch_Data";
                        break;
                    case 10:
                        setValue = "Network_Passwords";
                        break;
                    case 11:
                        setValue = "Other_Explorer_MRUs";
                        break;
                    case 12:
                        setValue = "Search_Autocomplete";
                        break;
                    case 13:
                        setValue = "Taskbar_Jumplist";
                        break;
                    case 14:
                        setValue = "Chkdsk_File_Fragments";
                        break;
                    case 15:
                        setValue = "Clipboard";
                        break;
                    case 16:
                        setValue = "Desktop_Shortcuts";
                        break;
                    case 17:
                        setValue = "DNS_Cache";
                        break;
                    case 18:
                        setValue = "Memory_Dumps";
                        break;
                    case 19:
                        setValue = "Start_Menu_Shortcuts";
                        break;
                    case 20:
                        setValue = "Windows_Error_Reporting";
                        break;
                    case 21:
                        setValue = "Windows_Log_Files";
                        break;
                    case 22:
                        setValue = "Internet_Explorer_Traces";
                        break;
                    case 23:
                        setValue = "Mozilla_Firefox_Traces";
                        break;
                    case 24:
                        setValue = "Google_Chrome_Traces";
                        break;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("getCatgoryTypeValue()|Method()|excpetion:" + exception.Message);
            }

            return setValue;
        }

        public string wSE(int scareatype)
        {
            var setValue = string.Empty;
            try
            {
                var num = scareatype - 1;
                switch (num)
                {
                    case 0:
                        setValue = Hlkr.LoadString("IDS_BACKUPFILESOFWINDOWS");
                        break;
                    case 1:
                        setValue = Hlkr.LoadString("IDS_DOWNLOADEDPROGRAMFILES");
                        break;
                    case 2:
                        setValue = Hlkr.LoadString("IDS_RECENTLYUSEDPROGRAMSDOCUMENTSETTINGS");
                        break;
                    case 3:
                        setValue = Hlkr.LoadString("IDS_LOGFILESACTIVITYTRACES");
                        break;
                    case 4:
                        setValue = Hlkr.LoadString("IDS_UNNECESSARYFILESDOTNET");
                        break;
                    case 5:
                        setValue = Hlkr.LoadString("IDS_UNNECESSARYFILESWPFFONT");
                        break;
                    case 6:
                        setValue = Hlkr.LoadString("IDS_TEMPORARYFILES");
                        break;
                    case 7:
                        setValue = Hlkr.LoadString("IDS_THUMBNAILCACHE");
                        break;
                    case 8:
                        setValue = Hlkr.LoadString("IDS_REPORTANDLOGFILES");
                        break;
                    case 9:
                        setValue = Hlkr.LoadString("IDS_OLDPREFETCHDATA");
                        break;
                    case 10:
                        setValue = Hlkr.LoadString("IDS_NETWORKPASSWORDS");
                        break;
                    case 11:
                        setValue = Hlkr.LoadString("IDS_OTHEREXPLORERMRUS");
                        break;
                    case 12:
                        setValue = Hlkr.LoadString("IDS_SEARCHAUTOCOMPLETE");
                        break;
                    case 13:
                        setValue = Hlkr.LoadString("IDS_TASKBARJUMPLIST");
                        break;
                    case 14:
                        setValue = Hlkr.LoadString("IDS_CHKDSKFILEFRAGMENTS");
                        break;
                    case 15:
                        setValue = Hlkr.LoadString("IDS_CLIPBOARD");
                        break;
                    case 16:
                        setValue = Hlkr.LoadString("IDS_DESKTOPSHORTCUTS");
                        break;
                    case 17:
                        setValue = Hlkr.LoadString("IDS_DNSCACHE");
                        break;
                    case 18:
                        setValue = Hlkr.LoadString("IDS_MEMORYDUMPS");
                        break;
                    case 19:
                        setValue = Hlkr.LoadString("IDS_STARTMENUSHORTCUTS");
                        break;
                    case 20:
                        setValue = Hlkr.LoadString("IDS_WINDOWSERRORREPORTING");
                        break;
                    case 21:
                        setValue = Hlkr.LoadString("IDS_WINDOWSLOGFILES");
                        break;
                    case 22:
                        setValue = Hlkr.LoadString("IDS_Internet_Explorer_Traces");
                        break;
                    case 23:
                        setValue = Hlkr.LoadString("IDS_Mozilla_Firefox_Traces");
                        break;
                    case 24:
                        setValue = Hlkr.LoadString("IDS_Google_Chrome_Traces");
                        break;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("getCatgoryTypeValue()|Method()|excpetion:" + exception.Message);
            }

            return setValue;
        }

        public SystemCleanerType LSo(int scareatype)
        {
            var setValue = SystemCleanerType.Temporary_Files;
            try
            {
                setValue = (SystemCleanerType) scareatype;
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("getCatgoryTypeName()|Method()|excpetion:" + exception.Message);
            }

            return setValue;
        }

        public void qSJ(Dictionary<string, List<AFl>> dicScareaobj, Dictionary<string, List<dlDL>> dictSysCleaner)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    zSh();
                    wSn(dicScareaobj);
                    ySN(dictSysCleaner);
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void kSC(Dictionary<string, List<AFl>> dicScareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    gSb();
                    NSQ(dicScareaobj);
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("InsertSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void lSY(Dictionary<string, List<FileInfo>> listscareaobj, Dictionary<string, List<dlDL>> dictscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    zSh();
                    rSw(listscareaobj);
                    ySN(dictscareaobj);
                    LS3();
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("UpdateSCDBAfterCleaning()|Method()|excpetion:" + exception.Message);
            }
        }

        public void RSd(Dictionary<string, List<FileInfo>> listscareaobj)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    gSb();
                    zSU(listscareaobj);
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("UpdateSCDBAfterCleaning()|Method()|excpetion:" + exception.Message);
            }
        }

        public void zSh()
        {
            //================Delete All System Cleaner=================
            try
            {
                _db.cwF("delete from SystemCleaner");
                _db.cwF("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'SystemCleaner';");
                _db.cwF("VACUUM;");
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeleteALLSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void KSj()
        {
            try
            {
                _db.cwF("delete from RBCleaner");
                _db.cwF("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'RBCleaner';");
                _db.cwF("VACUUM;");
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeleteALLSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public void gSb()
        {
            try
            {
                _db.cwF("delete from TempFile");
                _db.cwF("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'TempFile';");
                _db.cwF("VACUUM;");
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeleteALLTempFilesDB()|Method()|excpetion:" + exception.Message);
            }
        }

        public void FSq(string fullPath, int category)
        {
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    _db.cwF("delete from SystemCleaner where SCName='" + EscapeSqlValue(fullPath) + "' and  SCCategory=" + category +
                            "");
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("DeleteSystemCleaner()|Method()|excpetion:" + exception.Message);
            }
        }

        public Dictionary<string, List<dlDL>> aSA()
        {
            var list = new Dictionary<string, List<dlDL>>();
            try
            {
                Nyr.qye.Ffp.Clear();
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    var l3Z = _db.Owk("select distinct sctype from SystemCleaner where SCCategory=1");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            try
                            {
                                var list2 = new List<dlDL>();
                                var value = dataRow["SCType"].ToString();
                                var l3Z2 = _db.Owk("select * from SystemCleaner where SCType=" +
                                                   Convert.ToInt32(value) + " ORDER BY SCType ASC;");
                                var dataTable2 = new DataTable();
                                if (l3Z2.Tables.Count > 0)
                                {
                                    dataTable2 = l3Z2.Tables[0];
                                    foreach (DataRow dataRow2 in dataTable2.Rows)
                                    {
                                        try
                                        {
                                            var text = dataRow2["filePath"].ToString();
                                            hlSZ.xlGM(hlSZ.IlGF() + long.Parse(dataRow2["SCSize"].ToString()));
                                            var item = new dlDL();
                                            item.Name = dataRow2["scName"].ToString();
                                            item.blDC(DateTime.Parse(dataRow2["SCDateTime"].ToString()));
                                            item.ShowSize = true;
                                            item.ClDX(Convert.ToInt64(dataRow2["scSize"]));
                                            item.FullPath = text;
                                            item.Size = JfM.Cfb(Convert.ToInt64(dataRow2["scSize"].ToString()));
                                            list2.Add(item);
                                            item = null;
                                        }
                                        catch (Exception exception)
                                        {
                                            _appHelper.g5Q("GetJunkFiles()|Foreach inner Loop()|excpetion:" +
                                                    exception.ToString());
                                        }
                                    }

                                    list.Add(LSo(Convert.ToInt32(value)).ToString().Replace("_", " "), list2);
                                }

                                dataTable2 = null;
                                list2 = null;
                            }
                            catch (Exception exception)
                            {
                                _appHelper.g5Q("GetJunkFiles()|Foreach outer Loop()|excpetion:" + exception.ToString());
                            }
                        }

                        dataTable = null;
                    }

                    l3Z = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetJunkFiles()|Method()|excpetion:" + exception.Message);
            }

            return list;
        }

        public List<CRPx> iSO()
        {
            var list = new List<CRPx>();
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("RBCleaner"))
                {
                    var l3Z = _db.Owk("select * from RBCleaner");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            try
                            {
                                var text = dataRow["filePath"].ToString();
                                hlSZ.xlGM(hlSZ.IlGF() + long.Parse(dataRow["SCSize"].ToString()));
                                var crpx = new CRPx();
                                crpx.PRP4(dataRow["scName"].ToString());
                                crpx.dRPM(DateTime.Parse(dataRow["SCDateTime"].ToString()));
                                crpx.jRPg(Convert.ToInt64(dataRow["scSize"]));
                                crpx.SRP1(dataRow["filePath"].ToString());
                                list.Add(crpx);
                                crpx = null;
                            }
                            catch (Exception exception)
                            {
                                _appHelper.g5Q("GetJunkFiles()|Foreach outer Loop()|excpetion:" + exception.ToString());
                            }
                        }

                        dataTable = null;
                    }

                    l3Z = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetJunkFiles()|Method()|excpetion:" + exception.Message);
            }

            return list;
        }

        public Dictionary<string, List<FileInfo>> VSV(bool convertFlag = true)
        {
            var dictionary = new Dictionary<string, List<FileInfo>>();
            try
            {
                if (convertFlag)
                {
                    Nyr.qye.Ffp.Clear();
                }

                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    var l3Z = _db.Owk("select distinct sctype from SystemCleaner where SCCategory=1");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            var list = new List<FileInfo>();
                            var value = dataRow["SCType"].ToString();
                            var l3Z2 = _db.Owk("select * from SystemCleaner where SCType=" + Convert.ToInt32(value) +
                                               " ORDER BY SCType ASC;");
                            var dataTable2 = new DataTable();
                            if (l3Z2.Tables.Count > 0)
                            {
                                dataTable2 = l3Z2.Tables[0];
                                foreach (DataRow dataRow2 in dataTable2.Rows)
                                {
                                    var text = dataRow2["filePath"].ToString();
                                    if (convertFlag)
                                    {
                                        hlSZ.xlGM(hlSZ.IlGF() + long.Parse(dataRow2["SCSize"].ToString()));
                                    }

                                    var fileInfo = new FileInfo(text);
                                    list.Add(fileInfo);
                                    fileInfo = null;
                                }

                                dictionary.Add(LSo(Convert.ToInt32(value)).ToString().Replace("_", " "), list);
                            }

                            dataTable2 = null;
                            list = null;
                        }

                        dataTable = null;
                    }

                    l3Z = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetJunkFiles()|Method()|excpetion:" + exception.Message);
            }

            return dictionary;
        }

        public Dictionary<string, List<dlDL>> JSt()
        {
            var list = new Dictionary<string, List<dlDL>>();
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    var l3Z = _db.Owk("select distinct sctype from TempFile where SCCategory=1");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            try
                            {
                                var list2 = new List<dlDL>();
                                var value = dataRow["SCType"].ToString();
                                var l3Z2 = _db.Owk("select * from TempFile where SCType=" +
                                                   Convert.ToInt32(value) + " ORDER BY SCType ASC;");
                                var dataTable2 = new DataTable();
                                if (l3Z2.Tables.Count > 0)
                                {
                                    dataTable2 = l3Z2.Tables[0];
                                    foreach (DataRow dataRow2 in dataTable2.Rows)
                                    {
                                        try
                                        {
                                            var text = dataRow2["filePath"].ToString();
                                            hlSZ.olGg(hlSZ.MlG9() + long.Parse(dataRow2["SCSize"].ToString()));
                                            var item = new dlDL();
                                            item.Name = dataRow2["scName"].ToString();
                                            item.ShowSize = true;
                                            item.ClDX(Convert.ToInt64(dataRow2["scSize"]));
                                            item.FullPath = text;
                                            item.blDC(Convert.ToDateTime(dataRow2["scDateTime"]));
                                            item.Size = JfM.Cfb(Convert.ToInt64(dataRow2["scSize"].ToString()));
                                            list2.Add(item);
                                            item = null;
                                        }
                                        catch (Exception exception)
                                        {
                                            _appHelper.g5Q("GetTempFiles()|Foreach Inner loop()|excpetion:" +
                                                    exception.ToString());
                                        }
                                    }

                                    list.Add(LSo(Convert.ToInt32(value)).ToString().Replace("_", " "), list2);
                                }

                                dataTable2 = null;
                                list2 = null;
                            }
                            catch (Exception exception)
                            {
                                _appHelper.g5Q("GetTempFiles()|Foreach Outer loop()|excpetion:" + exception.ToString());
                            }
                        }

                        dataTable = null;
                    }

                    l3Z = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetTempFiles()|Method()|excpetion:" + exception.Message);
            }

            return list;
        }

        public bool VST(string fullPath)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    var num = _db.cwF("delete from TempFile where filepath='" + EscapeSqlValue(fullPath) + "'");
                    if (num == 1)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q("DeleteTempFile()|Method()|excpetion:" + exception.Message);
            }

            return result;
        }

        public bool bSz(string fullPath)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    var num = _db.cwF("delete from SystemCleaner where filepath='" + EscapeSqlValue(fullPath) + "'");
                    if (num == 1)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q("DeleteJunkFile()|Method()|excpetion:" + exception.Message);
            }

            return result;
        }

        public bool YG6(string scname)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("RBCleaner"))
                {
                    var num = _db.cwF("delete from RBCleaner where scName='" + EscapeSqlValue(scname) + "'");
                    if (num == 1)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q("DeleteJunkFile()|Method()|excpetion:" + exception.Message);
            }

            return result;
        }

        public Dictionary<string, List<FileInfo>> LGa(bool convertFlag = true)
        {
            var dictionary = new Dictionary<string, List<FileInfo>>();
            try
            {
                if (convertFlag)
                {
                    Nyr.qye.VfD.Clear();
                }

                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("TempFile"))
                {
                    var l3Z = _db.Owk("select distinct sctype from TempFile where SCCategory=1");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            var list = new List<FileInfo>();
                            var value = dataRow["SCType"].ToString();
                            var l3Z2 = _db.Owk("select * from TempFile where SCType=" + Convert.ToInt32(value) +
                                               " ORDER BY SCType ASC;");
                            var dataTable2 = new DataTable();
                            if (l3Z2.Tables.Count > 0)
                            {
                                dataTable2 = l3Z2.Tables[0];
                                foreach (DataRow dataRow2 in dataTable2.Rows)
                                {
                                    var text = dataRow2["filePath"].ToString();
                                    if (convertFlag)
                                    {
                                        hlSZ.olGg(hlSZ.MlG9() + long.Parse(dataRow2["SCSize"].ToString()));
                                    }

                                    var fileInfo = new FileInfo(text);
                                    list.Add(fileInfo);
                                    fileInfo = null;
                                }

                                dictionary.Add(LSo(Convert.ToInt32(value)).ToString().Replace("_", " "), list);
                            }

                            dataTable2 = null;
                            list = null;
                        }

                        dataTable = null;
                    }

                    l3Z = null;
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetTempFiles()|Method()|excpetion:" + exception.Message);
            }

            return dictionary;
        }

        public Dictionary<string, List<dlDL>> iGl()
        {
            try
            {
                _systemTraces.Clear();
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner"))
                {
                    var l3Z = _db.Owk("select distinct sctype from SystemCleaner where SCCategory=2");
                    if (l3Z.Tables.Count > 0)
                    {
                        var dataTable = l3Z.Tables[0];
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            var list = new List<dlDL>();
                            var value = dataRow["SCType"].ToString();
                            var l3Z2 = _db.Owk("select * from SystemCleaner where SCType=" +
                                               Convert.ToInt32(value) + " ORDER BY SCType ASC;");
                            var dataTable2 = new DataTable();
                            if (l3Z2.Tables.Count > 0)
                            {
                                dataTable2 = l3Z2.Tables[0];
                                foreach (DataRow dataRow2 in dataTable2.Rows)
                                {
                                    var text = dataRow2["filePath"].ToString();
                                    var text2 = dataRow2["SCType"].ToString();
                                    if (text2 == "24" || text2 == "23" || text2 == "20" || text2 == "22" ||
                                        text2 == "21" || text2 == "25" || text2 == "12" || text2 == "11" ||
                                        text2 == "13")
                                    {
                                        var array = dataRow2["SCName"].ToString().Split('!');
                                        if (array.Length != 0)
                                        {
                                            var item = new dlDL();
                                            item.Name = array[0] + "!" + array[1];
                                            item.FullPath = text;
                                            item.ClDX(0L);
                                            item.ShowSize = false;
                                            item.Size = "0 bytes";
                                            list.Add(item);
                                            item = null;
                                        }
                                    }
                                    else
                                    {
                                        var text3 = string.IsNullOrEmpty(text);
                                        if (text3)
                                        {
                                            var item = new dlDL();
                                            item.Name = dataRow2["scName"].ToString();
                                            item.ShowSize = true;
                                            item.ClDX(0L);
                                            item.FullPath = text;
                                            item.Size = JfM.Cfb(Convert.ToInt64(dataRow2["scSize"].ToString()));
                                            hlSZ.xlGM(hlSZ.IlGF() +
                                                      Convert.ToInt64(dataRow2["scSize"].ToString()));
                                            list.Add(item);
                                            item = null;
                                        }
                                        else
                                        {
                                            if (text2 == "18" || text == "DNS Cache")
                                            {
                                                var item = new dlDL();
                                                item.Name = dataRow2["scName"].ToString();
                                                item.ShowSize = true;
                                                item.ClDX(0L);
                                                item.FullPath = text;
                                                item.Size = JfM.Cfb(Convert.ToInt64(dataRow2["scSize"].ToString()));
                                                hlSZ.xlGM(hlSZ.IlGF() +
                                                          Convert.ToInt64(dataRow2["scSize"].ToString()));
                                                list.Add(item);
                                                item = null;
                                            }
                                            else if (text == "Find Clipboard Data")
                                            {
                                                var item = new dlDL();
                                                item.Name = dataRow2["scName"].ToString();
                                                item.ShowSize = true;
                                                item.ClDX(Convert.ToInt64(dataRow2["scSize"]));
                                                item.FullPath = text;
                                                item.Size = JfM.Cfb(Convert.ToInt64(dataRow2["scSize"].ToString()));
                                                hlSZ.xlGM(hlSZ.IlGF() +
                                                          Convert.ToInt64(dataRow2["scSize"].ToString()));
                                                list.Add(item);
                                                item = null;
                                            }

                                            var fileInfo = new FileInfo(text);
                                            if (fileInfo.Exists)
                                            {
                                                var item = new dlDL();
                                                item.Name = fileInfo.Name;
                                                item.ShowSize = true;
                                                item.ClDX(fileInfo.Length);
                                                item.FullPath = fileInfo.FullName;
                                                item.Size = JfM.Cfb(fileInfo.Length);
                                                hlSZ.xlGM(hlSZ.IlGF() +
                                                          Convert.ToInt64(dataRow2["scSize"].ToString()));
                                                list.Add(item);
                                                item = null;
                                            }
                                        }
                                    }
                                }

                                _systemTraces.Add(LSo(Convert.ToInt32(value)).ToString().Replace("_", " "), list);
                            }

                            dataTable2 = null;
                            list = null;
                        }

                        dataTable = null;
                    }

                    l3Z.Dispose();
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetJunkFiles()|Method()|excpetion:" + exception.Message);
            }

            return _systemTraces;
        }

        public string nGR()
        {
            var str = string.Empty;
            var list = new List<SystemCleanerType>();
            hlSZ.JliY.Clear();
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner_Setting"))
                {
                    var dataSet = _db.Owk("select ID,Category,CategoryType,TypeValue,isChecked  from SystemCleaner_Setting");
                    for (var i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        var text = Convert.ToString(dataSet.Tables[0].Rows[i]["isChecked"].ToString());
                        if (text == "1")
                        {
                            list.Add((SystemCleanerType) Convert.ToInt32(dataSet.Tables[0].Rows[i]["TypeValue"].ToString()));
                            str = str + (int) (SystemCleanerType) Convert.ToInt32(dataSet.Tables[0]
                                .Rows[i]["ID"].ToString()) + ";";
                        }

                        text = null;
                    }

                    hlSZ.JliY = list;
                    list = null;
                    dataSet.Dispose();
                }
            }
            catch (Exception exception)
            {
                _appHelper.g5Q("GetJunkFiles()|Method()|excpetion:" + exception.Message);
            }

            return str;
        }

        public DataTable qGW()
        {
            var result = new DataTable();
            _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
            if (_db.Cwf("IP_Setting"))
            {
                var dataSet = _db.Owk("select * from IP_Setting");
                result = dataSet.Tables[0];
                var flag = false;
                hlSZ.GlGy(flag);
                hlSZ.XlGx(flag);
                hlSZ.clGP(flag);
                hlSZ.alGS(flag);
                foreach (DataRow dataRow in result.Rows)
                {
                    if (dataRow["isIE"].ToString() == "1")
                    {
                        hlSZ.alGS(true);
                    }

                    if (dataRow["isGC"].ToString() == "1")
                    {
                        hlSZ.clGP(true);
                    }

                    if (dataRow["isMF"].ToString() == "1")
                    {
                        hlSZ.XlGx(true);
                    }

                    if (dataRow["isOP"].ToString() == "1")
                    {
                        hlSZ.GlGy(true);
                    }
                }
            }

            return result;
        }

        public bool iGK(bool isIE, bool isGC, bool isMF, bool isOP)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("IP_Setting"))
                {
                    var dataSet = _db.Owk("select nid  from IP_Setting Where nid=" + 1);

                    if (dataSet.Tables.Count > 0)
                    {
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            _db.cwF(string.Format("update IP_Setting set " + " isIE={0}" + ",isGC={1}" + ",isMF={2}" + ",isOP={3}" +
                                                  " where nid = 1", Convert.ToInt32(isIE), Convert.ToInt32(isGC),
                                Convert.ToInt32(isMF), Convert.ToInt32(isOP)));
                        }
                        else
                        {
                            _db.kwy("IP_Setting", new[]
                            {
                                "isIE", "isGC", "isMF", "isOP"
                            }, new byte[]
                            {
                                1,
                                1,
                                1,
                                1
                            }, new[]
                            {
                                Convert.ToInt32(isIE).ToString(), Convert.ToInt32(isGC).ToString(),
                                Convert.ToInt32(isMF).ToString(), Convert.ToInt32(isOP).ToString()
                            });
                        }
                    }

                    dataSet = null;
                    result = true;
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q(string.Format("" + "{0}" + "|SaveCustomSystemCleanerSettings()" + "|Error:" + "{1}", this,
                    exception.Message));
            }

            return result;
        }

        public bool BGp(string sLocation, string userName, string sPassword, string sBrowserName, string sId)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("IP_RescueCentre"))
                {
                    _db.kwy("IP_RescueCentre",
                        new[] { "Location", "UserName", "Password", "Browser", "SID" },
                        new byte[] { 1, 1, 1, 1, 1 },
                        new[] { sLocation, userName, sPassword, sBrowserName, sId });
                    result = true;
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q(string.Format("" + "{0}" + "|SaveIPPasswordsToVault()" + "|Error:" + "{1}", this,
                    exception.Message));
            }

            return result;
        }

        public bool sG8(string nid)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("IP_RescueCentre"))
                {
                    _db.cwF("Delete from IP_RescueCentre where nid = '" + EscapeSqlValue(nid) + "'");
                    result = true;
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q(string.Format("" + "{0}" + "|DeleteIPPasswordsFromVault()" + "|Error:" + "{1}", this,
                    exception.Message));
            }

            return result;
        }

        public bool HGD(int categoryId, string categoryName, int scareatype, bool isChecked, int typeValue,
            bool action)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("SystemCleaner_Setting"))
                {
                    var dataSet = _db.Owk("select TypeValue  from SystemCleaner_Setting Where TypeValue=" + typeValue);

                    if (dataSet.Tables.Count > 0)
                    {
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            if (!action)
                            {
                                _db.cwF(string.Format("update SystemCleaner_Setting set " + " isChecked={0}" +
                                                      " where TypeValue = {1}", Convert.ToInt32(isChecked),
                                    Convert.ToInt32(dataSet.Tables[0].Rows[0]["TypeValue"])));
                            }
                            else
                            {
                                _db.kwy("SystemCleaner_Setting", new[]
                                {
                                    "Category", "CategoryType", "TypeValue", "isChecked"
                                }, new byte[]
                                {
                                    2,
                                    1,
                                    2,
                                    2
                                }, new[]
                                {
                                    categoryId.ToString(), categoryName.ToString(), scareatype.ToString(),
                                    isChecked.ToString()
                                });
                            }
                        }
                        else
                        {
                            _db.kwy("SystemCleaner_Setting", new[]
                            {
                                "Category", "CategoryType", "TypeValue", "isChecked"
                            }, new byte[]
                            {
                                2,
                                1,
                                2,
                                2
                            }, new[]
                            {
                                categoryId.ToString(), categoryName.ToString(), scareatype.ToString(),
                                isChecked.ToString()
                            });
                        }
                    }

                    dataSet = null;
                    result = true;
                }

                if (hlSZ.mlij)
                {
                    if (categoryName == Hlkr.LoadString("IDS_Internet_Explorer_Traces"))
                    {
                        if (isChecked)
                        {
                            mali.maWH(1);
                            hlSZ.JliY.Add(SystemCleanerType.Internet_Explorer_Traces);
                        }
                        else
                        {
                            mali.maWH(0);
                        }
                    }
                    else if (categoryName == Hlkr.LoadString("IDS_Mozilla_Firefox_Traces"))
                    {
                        if (isChecked)
                        {
                            mali.vaWn(1);
                            hlSZ.JliY.Add(SystemCleanerType.Mozilla_Firefox_Traces);
                        }
                        else
                        {
                            mali.vaWn(0);
                        }
                    }
                    else if (categoryName == Hlkr.LoadString("IDS_Google_Chrome_Traces"))
                    {
                        if (isChecked)
                        {
                            mali.gaW5(1);
                            hlSZ.JliY.Add(SystemCleanerType.Google_Chrome_Traces);
                        }
                        else
                        {
                            mali.gaW5(0);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q(string.Format("" + "{0}" + "|SaveCustomSystemCleanerSettings()" + "|Error:" + "{1}", this,
                    exception.Message));
            }

            return result;
        }

        public bool kGI(int categoryId, string categoryName, int scareatype, bool isChecked, int typeValue,
            bool action)
        {
            var result = false;
            try
            {
                _db.W3T(_appHelper.hu6(), _dbFileName, false, true);
                if (_db.Cwf("tbl_RegistryScanArea"))
                {
                    var dataSet = _db.Owk("select RID  from tbl_RegistryScanArea Where RID=" + typeValue);

                    if (dataSet.Tables.Count > 0)
                    {
                        if (!action)
                        {
                            if (dataSet.Tables[0].Rows.Count > 0)
                            {
                                _db.cwF(string.Format("update tbl_RegistryScanArea set " + " isChecked={0}" +
                                                      " where RID = {1}", Convert.ToInt32(isChecked),
                                    Convert.ToInt32(dataSet.Tables[0].Rows[0]["RID"])));
                            }
                            else
                            {
                                _db.kwy("tbl_RegistryScanArea", new[]
                                {
                                    "Category", "RName", "RDateTime", "TypeValue", "isChecked"
                                }, new byte[]
                                {
                                    2,
                                    1,
                                    1,
                                    2,
                                    2
                                }, new[]
                                {
                                    categoryId.ToString(), categoryName.ToString(),
                                    string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(), scareatype.ToString(),
                                    isChecked.ToString()
                                });
                            }
                        }
                        else
                        {
                            _db.kwy("tbl_RegistryScanArea", new[]
                            {
                                "Category", "RName", "RDateTime", "TypeValue", "isChecked"
                            }, new byte[]
                            {
                                2,
                                1,
                                1,
                                2,
                                2
                            }, new[]
                            {
                                categoryId.ToString(), categoryName.ToString(),
                                string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(), scareatype.ToString(),
                                isChecked.ToString()
                            });
                        }
                    }

                    dataSet = null;
                    result = true;
                }
            }
            catch (Exception exception)
            {
                result = false;
                _appHelper.g5Q(string.Format("" + "{0}" + "|SaveCustomRegistrySettings()" + "|Error:" + "{1}", this,
                    exception.Message));
            }

            return result;
        }

        public void IGm()
        {
            try
            {
                string[] array =
                {
                    Path.GetTempPath(), Path.Combine(JfM.h1p(JfM.CSIDL.CSIDL_WINDOWS), "temp")
                };
                foreach (var text in array)
                {
                    var directoryInfo = new DirectoryInfo(text);
                    if (!directoryInfo.Exists)
                    {
                        continue;
                    }

                    var directories = directoryInfo.GetDirectories();
                    if (directories == null || Enumerable.Count(directories) <= 0)
                    {
                        continue;
                    }

                    var array2 = directories;
                    foreach (var directoryInfo2 in array2)
                    {
                        try
                        {
                            if ((directoryInfo2.Attributes & FileAttributes.System) == FileAttributes.System)
                            {
                                continue;
                            }

                            if ((directoryInfo2.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                continue;
                            }

                            if (Enumerable.Count(directoryInfo2.GetFiles()) <= 0 &&
                                Enumerable.Count(directoryInfo2.GetDirectories()) <= 0)
                            {
                                if (nlI2.wlIn() == 1)
                                {
                                    Directory.Delete(directoryInfo2.FullName);
                                }
                                else
                                {
                                    oR6.BRK(directoryInfo2.FullName);
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            ciu.IiH("Exception | removeEmptyTempSubFolders() : Code continued | " +
                                    exception.Message);
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                ciu.IiH(" removeEmptyTempSubFolders() - Outer | ucSystemCleaner.cs | Exception |" + exception2.Message);
            }
        }
    }
}
