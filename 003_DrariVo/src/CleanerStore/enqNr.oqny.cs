using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using static wbp.NbF;
using CleanerStore.Putcleaner;
using SQLiteHandler = e0m.W01;
using clsUtility = wCA.pCB;
using clsFileHandlingOperation = mT7.fTp;
using JunkTrackerFiles = FolderScans.FolderScanResult;
using JunkItem = CleanerItems.JunkItem;
using RecyleBinFileInfo = RecycleBinScan.RecycleBinScanner.DeletedItem;
using CommenVariable = cqVA.pqVB;
using MessageLoader = vqdk.IqdW;

namespace CleanerStore
{
	public class SystemCleanerStore
	{
		public enum WebProctection
		{
			FirefoxAdd_On,
			ChromeAdd_On,
			OperaAdd_On
		}

		private clsUtility utility = new clsUtility();

		private SQLiteHandler sqliteHandler = new SQLiteHandler();

		public static List<FileInfo> JunkFileInfoList = null;

		public static List<JunkItem> JunkItemList = null;

		private clsFileHandlingOperation fileHandlingOperation = new clsFileHandlingOperation();

		private Dictionary<string, List<JunkTrackerFiles>> junkTrackerFiles = new Dictionary<string, List<JunkTrackerFiles>>();

		private Dictionary<string, List<JunkItem>> browserTraceItems = new Dictionary<string, List<JunkItem>>();

		private List<string> itemNames = new List<string>();

		private string databaseName;

		public SystemCleanerStore()
		{
			databaseName = "DrariVo.db";
			try
			{
				string text = Path.Combine(utility.GetBackupFilesPath(), databaseName);
				if (!File.Exists(text))
				{
					System.Data.SQLite.SQLiteConnection.CreateFile(text);
				}
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'SystemCleaner'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [SystemCleaner] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'RBCleaner'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [RBCleaner] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
				}
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'TempFile'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [TempFile] ( [SCID] integer PRIMARY KEY ASC AUTOINCREMENT,[SCName] varchar, [SCDateTime] varchar,[SCSize] varchar,[filePath] varchar,[SCCategory] int,[SCType] varchar,[SCFolderInfo] varchar);");
				}
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'SystemCleaner_Setting'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [SystemCleaner_Setting] ( [ID] integer PRIMARY KEY ASC AUTOINCREMENT,[Category] int ,[CategoryType] varchar ,[TypeValue] int,[isChecked] int); insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Backup Files Of Windows',1,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Downloaded Program Files',2,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Recently Used Programs',3,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Log Files and Activity Traces',4,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Unnecessary Files of Dot Net',5,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Unnecessary Files of WPF Font',6,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Temporary Files',7,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Report And Log Files',8,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(1,'Thumbnail Cache',9,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (1,'Old Prefetch Data',10,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Network Passwords',11,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Other Explorer MRUs',12,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Search Auto Complete',13,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Taskbar Jumplist',14,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Chkdsk File Fragments',15,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Clipboard',16,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Desktop Shortcuts',17,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'DNS Cache',18,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Memory Dumps',19,1);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Start Menu Shortcuts',20,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values(2,'Windows Error Reporting',21,0);insert into SystemCleaner_Setting (Category,CategoryType,TypeValue,isChecked) values (2,'Windows Log Files',22,1);");
				}
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().State == ConnectionState.Closed)
				{
					sqliteHandler.GetConnection().Open();
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'IP_Setting'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [IP_Setting] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[isIE] int ,[isGC] int ,[isMF] int,[isOP] int); insert into IP_Setting (isIE,isGC,isMF,isOP) values (" + 1 + "," + 1 + "," + 1 + "," + 1 + " );");
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'IP_RescueCentre'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [IP_RescueCentre] ( [nid] integer PRIMARY KEY ASC AUTOINCREMENT,[Location] varchar ,[UserName] varchar ,[Password] varchar,[Browser] varchar, [SID] varchar); ");
				}
				if (sqliteHandler.GetConnection().GetSchema("Tables").Select("Table_Name = 'tbl_RegistryScanArea'").Length == 0)
				{
					sqliteHandler.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS [tbl_RegistryScanArea] ( [RID] integer PRIMARY KEY ASC AUTOINCREMENT,[Category] int,[RName] varchar, [RDateTime] varchar,[TypeValue] INT,[isChecked] int);");
					// The registry engine's categories, ActiveX through the current user's deep scan, all
					// checked but ActiveX and the local machine's deep scan.
					for (int bit = 0; bit < (int)RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES_COUNT.RC_CategoryCount; bit++)
					{
						RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES area = (RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES)(1 << bit);
						SaveCustomRegistrySettings(0, area.ToString(), (int)area, area != RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES.rcp_CategoryActiveX && area != RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES.rcp_CategoryDEEPSCAN_LM, 0, true);
					}
				}
				sqliteHandler.UpdateConnection = new System.Data.SQLite.SQLiteConnection(sqliteHandler.GetConnectionString());
				DeletePreviousDBName();
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("cSelleNorDb()|Constructor()|excpetion:" + ex.Message);
			}
		}

		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		private void DeletePreviousDBName()
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("tbl_ExclusionList"))
				{
					sqliteHandler.ExecuteNonQuery("DROP Table tbl_ExclusionList");
				}
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("RCP"))
				{
					sqliteHandler.ExecuteNonQuery("DROP Table RCP");
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeletePreviousDBName()|Method()|excpetion:" + ex.Message);
			}
		}

		public void DeleteRegistryScanArea()
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("tbl_RegistryScanArea"))
				{
					sqliteHandler.ExecuteNonQuery("delete from tbl_RegistryScanArea");
					sqliteHandler.ExecuteNonQuery("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'tbl_RegistryScanArea';");
					sqliteHandler.ExecuteNonQuery("VACUUM;");
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeleteALLSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertJunkSystemCleaner(Dictionary<string, List<JunkTrackerFiles>> _AllJunkFiles)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					return;
				}
				foreach (KeyValuePair<string, List<JunkTrackerFiles>> allJunkFile in _AllJunkFiles)
				{
					JunkFileInfoList = new List<FileInfo>();
					List<JunkTrackerFiles> folderDetail = null;
					_AllJunkFiles.TryGetValue(allJunkFile.Key, out folderDetail);
					foreach (JunkTrackerFiles item in folderDetail)
					{
						if (item != null)
						{
							JunkFileInfoList.AddRange(fileHandlingOperation.GetJunkFiles(item));
						}
					}
					if (JunkFileInfoList.Count <= 0)
					{
						continue;
					}
					sqliteHandler.BeginTransaction(sqliteHandler);
					string catgoryTypeValue = getCatgoryTypeValue(allJunkFile.Key);
					foreach (FileInfo item2 in JunkFileInfoList)
					{
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item2.Name;
							dataRow["SCDateTime"] = item2.LastWriteTime;
							dataRow["SCSize"] = item2.Length;
							dataRow["filePath"] = item2.FullName;
							dataRow["SCCategory"] = 1.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							dataRow["SCFolderInfo"] = Path.GetDirectoryName(item2.FullName);
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertJunkSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertRecycleBinFiles(List<RecyleBinFileInfo> _AllJunkFiles)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("RBCleaner"))
				{
					return;
				}
				DeleteRBCleaner();
				sqliteHandler.BeginTransaction2(sqliteHandler);
				{
					foreach (RecyleBinFileInfo item in _AllJunkFiles)
					{
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item._Name();
							dataRow["SCDateTime"] = item.FileModifiedDate();
							dataRow["SCSize"] = item._FileSize();
							dataRow["filePath"] = item._Name();
							dataRow["SCCategory"] = 1.ToString();
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
				}
				sqliteHandler.EndTransaction();
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertJunkSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertTempFilesinDB(Dictionary<string, List<JunkTrackerFiles>> _AllJunkFiles)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("TempFile"))
				{
					return;
				}
				foreach (KeyValuePair<string, List<JunkTrackerFiles>> allJunkFile in _AllJunkFiles)
				{
					JunkFileInfoList = new List<FileInfo>();
					List<JunkTrackerFiles> folderDetail = null;
					_AllJunkFiles.TryGetValue(allJunkFile.Key, out folderDetail);
					foreach (JunkTrackerFiles item in folderDetail)
					{
						if (item != null)
						{
							JunkFileInfoList.AddRange(fileHandlingOperation.GetJunkFiles(item));
						}
					}
					if (JunkFileInfoList.Count <= 0)
					{
						continue;
					}
					sqliteHandler.BeginTransaction3(sqliteHandler);
					string catgoryTypeValue = getCatgoryTypeValue(allJunkFile.Key);
					foreach (FileInfo item2 in JunkFileInfoList)
					{
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item2.Name;
							dataRow["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
							dataRow["SCSize"] = item2.Length;
							dataRow["filePath"] = item2.FullName;
							dataRow["SCCategory"] = 1.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							dataRow["SCFolderInfo"] = Path.GetDirectoryName(item2.FullName);
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertTempFilesinDB()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertBrowserTraces() { InsertBrowserTracesinDB(); }

		public void InsertBrowserTracesinDB()
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("TempFile"))
				{
					return;
				}
				if (CommenVariable.ClearBrowserTraces)
				{
					sqliteHandler.BeginTransaction3(sqliteHandler);
					foreach (BrowserHistoryTracker browserHistory in CommonCleaner.BrowserHistoryHandler.BrowserHistoryList)
					{
						string catgoryTypeValue = getCatgoryTypeValue(browserHistory.ItemScanArea);
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = browserHistory.ScanArea;
							dataRow["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", browserHistory.DateModified).ToString();
							dataRow["SCSize"] = browserHistory.GetFileSize();
							dataRow["filePath"] = browserHistory.Filepath;
							dataRow["SCCategory"] = 1.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							dataRow["SCFolderInfo"] = Path.GetDirectoryName(browserHistory.Filepath);
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertBrowserTracesinDB()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertSCJunkFilesAfterCleaning(Dictionary<string, List<FileInfo>> _AllJunkFiles)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					return;
				}
				foreach (KeyValuePair<string, List<FileInfo>> allJunkFile in _AllJunkFiles)
				{
					JunkFileInfoList = new List<FileInfo>();
					_AllJunkFiles.TryGetValue(allJunkFile.Key, out JunkFileInfoList);
					if (JunkFileInfoList.Count <= 0)
					{
						continue;
					}
					sqliteHandler.BeginTransaction(sqliteHandler);
					string catgoryTypeValue = getCatgoryTypeValue(allJunkFile.Key);
					foreach (FileInfo item in JunkFileInfoList)
					{
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item.Name;
							dataRow["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
							dataRow["SCSize"] = item.Length;
							dataRow["filePath"] = item.FullName;
							dataRow["SCCategory"] = 1.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							dataRow["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertSCJunkFilesAfterCleaning()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertTempFilesAfterCleaning(Dictionary<string, List<FileInfo>> _AllJunkFiles)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("TempFile"))
				{
					return;
				}
				foreach (KeyValuePair<string, List<FileInfo>> allJunkFile in _AllJunkFiles)
				{
					JunkFileInfoList = new List<FileInfo>();
					_AllJunkFiles.TryGetValue(allJunkFile.Key, out JunkFileInfoList);
					if (JunkFileInfoList.Count <= 0)
					{
						continue;
					}
					sqliteHandler.BeginTransaction3(sqliteHandler);
					string catgoryTypeValue = getCatgoryTypeValue(allJunkFile.Key);
					foreach (FileInfo item in JunkFileInfoList)
					{
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item.Name;
							dataRow["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
							dataRow["SCSize"] = item.Length;
							dataRow["filePath"] = item.FullName;
							dataRow["SCCategory"] = 1.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							dataRow["SCFolderInfo"] = Path.GetDirectoryName(item.FullName);
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertTempFilesAfterCleaning()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertJunkTracesSystemCleaner(Dictionary<string, List<JunkItem>> _AllJunkItems)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					return;
				}
				foreach (KeyValuePair<string, List<JunkItem>> allJunkItem in _AllJunkItems)
				{
					List<JunkItem> itemDetail = null;
					if (_AllJunkItems.ContainsKey(allJunkItem.Key.Trim()))
					{
						_AllJunkItems.TryGetValue(allJunkItem.Key.Trim(), out itemDetail);
					}
					sqliteHandler.BeginTransaction(sqliteHandler);
					string catgoryTypeValue = getCatgoryTypeValue(allJunkItem.Key);
					foreach (JunkItem item in itemDetail)
					{
						if (item == null)
						{
							continue;
						}
						string filePath = item.FullPath == null ? "" : item.FullPath.ToString();
						try
						{
							DataRow dataRow = sqliteHandler.dTset.Tables[0].NewRow();
							dataRow["SCName"] = item.Name;
							dataRow["SCDateTime"] = string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString();
							dataRow["SCSize"] = item.GetSizeInBytes();
							dataRow["filePath"] = filePath;
							dataRow["SCCategory"] = 2.ToString();
							dataRow["SCType"] = catgoryTypeValue;
							sqliteHandler.dTset.Tables[0].Rows.Add(dataRow);
						}
						catch (Exception)
						{
						}
					}
					sqliteHandler.EndTransaction();
				}
				_AllJunkItems = null;
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertJunkSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public string GetCategoryTypeValue(string categoryName) { return getCatgoryTypeValue(categoryName); }

		public string getCatgoryTypeValue(string categoryName)
		{
			string result = string.Empty;
			try
			{
				switch (categoryName.Replace(" ", "_").ToLower())
				{
				case "backup_files_of_windows":
				case "backup_copies_of_windows":
					result = "1";
					break;
				case "downloaded_program_files":
					result = "2";
					break;
				case "recently_used_programs":
				case "recently_used_programs_&_document_and_settings":
					result = "3";
					break;
				case "log_files_and_activity_traces":
					result = "4";
					break;
				case "unnecessary_files_of_dot_net":
				case "unnecessary_files_-_dot_net":
					result = "5";
					break;
				case "unnecessary_files_of_wpf_font":
				case "unnecessary_files_-_wpf_font":
					result = "6";
					break;
				case "temporary_files":
					result = "7";
					break;
				case "thumbnail_cache":
				case "hot_fix_uninstaller":
					result = "8";
					break;
				case "report_and_log_files":
				case "reports_and_log_files":
					result = "9";
					break;
				case "old_prefetch_data":
					result = "10";
					break;
				case "network_passwords":
					result = "11";
					break;
				case "other_explorer_mrus":
					result = "12";
					break;
				case "search_autocomplete":
				case "search_auto_complete":
				case "find_and_search_history":
					result = "13";
					break;
				case "taskbar_jumplist":
					result = "14";
					break;
				case "chkdsk_file_fragments":
					result = "15";
					break;
				case "clipboard":
					result = "16";
					break;
				case "desktop_shortcuts":
					result = "17";
					break;
				case "dns_cache":
					result = "18";
					break;
				case "memory_dumps":
					result = "19";
					break;
				case "start_menu_shortcuts":
					result = "20";
					break;
				case "windows_error_reporting":
					result = "21";
					break;
				case "windows_log_files":
					result = "22";
					break;
				case "internet_explorer_traces":
					result = "23";
					break;
				case "mozilla_firefox_traces":
					result = "24";
					break;
				case "google_chrome_traces":
					result = "25";
					break;
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public string GetCategoryKey(int typeValue)
		{
			string result = string.Empty;
			try
			{
				switch (typeValue)
				{
				case 1:
					result = "Backup_copies_of_Windows";
					break;
				case 2:
					result = "Downloaded_Program_Files";
					break;
				case 3:
					result = "Recently_Used_Programs";
					break;
				case 4:
					result = "Log_Files_and_activity_traces";
					break;
				case 5:
					result = "Unnecessary_Files_-_Dot_Net";
					break;
				case 6:
					result = "Unnecessary_Files_-_WPF_Font";
					break;
				case 7:
					result = "Temporary_Files";
					break;
				case 8:
					result = "Thumbnail_Cache";
					break;
				case 9:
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
				case 23:
					result = "Internet_Explorer_Traces";
					break;
				case 24:
					result = "Mozilla_Firefox_Traces";
					break;
				case 25:
					result = "Google_Chrome_Traces";
					break;
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public string GetCategoryDisplayName(int typeValue)
		{
			string result = string.Empty;
			try
			{
				switch (typeValue)
				{
				case 1:
					result = MessageLoader.LoadString("IDS_BACKUPFILESOFWINDOWS");
					break;
				case 2:
					result = MessageLoader.LoadString("IDS_DOWNLOADEDPROGRAMFILES");
					break;
				case 3:
					result = MessageLoader.LoadString("IDS_RECENTLYUSEDPROGRAMSDOCUMENTSETTINGS");
					break;
				case 4:
					result = MessageLoader.LoadString("IDS_LOGFILESACTIVITYTRACES");
					break;
				case 5:
					result = MessageLoader.LoadString("IDS_UNNECESSARYFILESDOTNET");
					break;
				case 6:
					result = MessageLoader.LoadString("IDS_UNNECESSARYFILESWPFFONT");
					break;
				case 7:
					result = MessageLoader.LoadString("IDS_TEMPORARYFILES");
					break;
				case 8:
					result = MessageLoader.LoadString("IDS_THUMBNAILCACHE");
					break;
				case 9:
					result = MessageLoader.LoadString("IDS_REPORTANDLOGFILES");
					break;
				case 10:
					result = MessageLoader.LoadString("IDS_OLDPREFETCHDATA");
					break;
				case 11:
					result = MessageLoader.LoadString("IDS_NETWORKPASSWORDS");
					break;
				case 12:
					result = MessageLoader.LoadString("IDS_OTHEREXPLORERMRUS");
					break;
				case 13:
					result = MessageLoader.LoadString("IDS_SEARCHAUTOCOMPLETE");
					break;
				case 14:
					result = MessageLoader.LoadString("IDS_TASKBARJUMPLIST");
					break;
				case 15:
					result = MessageLoader.LoadString("IDS_CHKDSKFILEFRAGMENTS");
					break;
				case 16:
					result = MessageLoader.LoadString("IDS_CLIPBOARD");
					break;
				case 17:
					result = MessageLoader.LoadString("IDS_DESKTOPSHORTCUTS");
					break;
				case 18:
					result = MessageLoader.LoadString("IDS_DNSCACHE");
					break;
				case 19:
					result = MessageLoader.LoadString("IDS_MEMORYDUMPS");
					break;
				case 20:
					result = MessageLoader.LoadString("IDS_STARTMENUSHORTCUTS");
					break;
				case 21:
					result = MessageLoader.LoadString("IDS_WINDOWSERRORREPORTING");
					break;
				case 22:
					result = MessageLoader.LoadString("IDS_WINDOWSLOGFILES");
					break;
				case 23:
					result = MessageLoader.LoadString("IDS_Internet_Explorer_Traces");
					break;
				case 24:
					result = MessageLoader.LoadString("IDS_Mozilla_Firefox_Traces");
					break;
				case 25:
					result = MessageLoader.LoadString("IDS_Google_Chrome_Traces");
					break;
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("getCatgoryTypeValue()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public SystemCleanerType getCatgoryTypeName(int typeValue)
		{
			SystemCleanerType result = SystemCleanerType.Temporary_Files;
			try
			{
				result = (SystemCleanerType)typeValue;
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("getCatgoryTypeName()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public void InsertSystemCleaner(Dictionary<string, List<JunkTrackerFiles>> _keyValuePairstos, Dictionary<string, List<JunkItem>> _allBrowserHistory)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					DeleteSystemCleaner();
					InsertJunkSystemCleaner(_keyValuePairstos);
					InsertJunkTracesSystemCleaner(_allBrowserHistory);
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void InsertTempFiles(Dictionary<string, List<JunkTrackerFiles>> _keyValuePairstos)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("TempFile"))
				{
					DeleteTempFilesDB();
					InsertTempFilesinDB(_keyValuePairstos);
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("InsertSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void UpdateSCDBAfterCleaning(Dictionary<string, List<FileInfo>> _keyValuePairstos, Dictionary<string, List<JunkItem>> _allBrowserHistory)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					DeleteSystemCleaner();
					InsertSCJunkFilesAfterCleaning(_keyValuePairstos);
					InsertJunkTracesSystemCleaner(_allBrowserHistory);
					InsertBrowserTracesinDB();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("UpdateSCDBAfterCleaning()|Method()|excpetion:" + ex.Message);
			}
		}

		public void UpdateTempFilesDBAfterCleaning(Dictionary<string, List<FileInfo>> _keyValuePairstos)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("TempFile"))
				{
					DeleteTempFilesDB();
					InsertTempFilesAfterCleaning(_keyValuePairstos);
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("UpdateSCDBAfterCleaning()|Method()|excpetion:" + ex.Message);
			}
		}

		public void DeleteSystemCleaner()
		{
			try
			{
				sqliteHandler.ExecuteNonQuery("delete from SystemCleaner");
				sqliteHandler.ExecuteNonQuery("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'SystemCleaner';");
				sqliteHandler.ExecuteNonQuery("VACUUM;");
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeleteALLSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void DeleteRecycleBinCleaner() { DeleteRBCleaner(); }

		public void DeleteRBCleaner()
		{
			try
			{
				sqliteHandler.ExecuteNonQuery("delete from RBCleaner");
				sqliteHandler.ExecuteNonQuery("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'RBCleaner';");
				sqliteHandler.ExecuteNonQuery("VACUUM;");
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeleteALLSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public void DeleteTempFilesDB()
		{
			try
			{
				sqliteHandler.ExecuteNonQuery("delete from TempFile");
				sqliteHandler.ExecuteNonQuery("UPDATE SQLITE_SEQUENCE SET seq = 0 WHERE name = 'TempFile';");
				sqliteHandler.ExecuteNonQuery("VACUUM;");
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeleteALLTempFilesDB()|Method()|excpetion:" + ex.Message);
			}
		}

		public void DeleteSystemCleaner(string _Name, int cat)
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					sqliteHandler.ExecuteNonQuery("delete from SystemCleaner where SCName='" + EscapeSqlValue(_Name) + "' and  SCCategory=" + cat);
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("DeleteSystemCleaner()|Method()|excpetion:" + ex.Message);
			}
		}

		public Dictionary<string, List<JunkItem>> GetJunkItems()
		{
			Dictionary<string, List<JunkItem>> dictionary = new Dictionary<string, List<JunkItem>>();
			try
			{
				CleanerCollections.JunkFileList.Clear();
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select distinct sctype from SystemCleaner where SCCategory=1");
					if (dataSet.Tables.Count > 0)
					{
						DataTable dataTable = dataSet.Tables[0];
						foreach (DataRow row in dataTable.Rows)
						{
							try
							{
								List<JunkItem> list = new List<JunkItem>();
								string text = row["SCType"].ToString();
								DataSet dataSet2 = sqliteHandler.ReadDataSet("select * from SystemCleaner where SCType=" + Convert.ToInt32(text) + " ORDER BY SCType ASC;");
								DataTable dataTable2 = new DataTable();
								if (dataSet2.Tables.Count > 0)
								{
									dataTable2 = dataSet2.Tables[0];
									foreach (DataRow row2 in dataTable2.Rows)
									{
										try
										{
											string text2 = row2["filePath"].ToString();
											CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + long.Parse(row2["SCSize"].ToString()));
											JunkItem item = new JunkItem();
											item.Name = row2["scName"].ToString();
											item.SetModifiedDate(DateTime.Parse(row2["SCDateTime"].ToString()));
											item.ShowSize = true;
											item.SetFileSize(Convert.ToInt64(row2["scSize"]));
											item.FullPath = text2;
											item.Size = clsFileHandlingOperation.GetSize(Convert.ToInt64(row2["scSize"].ToString()));
											list.Add(item);
											item = null;
										}
										catch (Exception ex)
										{
											utility.appendErrorLog("GetJunkFiles()|Foreach inner Loop()|excpetion:" + ex.ToString());
										}
									}
									dictionary.Add(GetCategoryKey(Convert.ToInt32(text)).Replace("_", " "), list);
								}
								dataTable2 = null;
								list = null;
							}
							catch (Exception ex2)
							{
								utility.appendErrorLog("GetJunkFiles()|Foreach outer Loop()|excpetion:" + ex2.ToString());
							}
						}
						dataTable = null;
					}
					dataSet = null;
				}
			}
			catch (Exception ex3)
			{
				utility.appendErrorLog("GetJunkFiles()|Method()|excpetion:" + ex3.Message);
			}
			return dictionary;
		}

		public List<RecyleBinFileInfo> GetRecycleBinFiles()
		{
			List<RecyleBinFileInfo> list = new List<RecyleBinFileInfo>();
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("RBCleaner"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select * from RBCleaner");
					if (dataSet.Tables.Count > 0)
					{
						foreach (DataRow row in dataSet.Tables[0].Rows)
						{
							try
							{
								string text = row["filePath"].ToString();
								CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + long.Parse(row["SCSize"].ToString()));
								RecyleBinFileInfo recyleBinFileInfo = new RecyleBinFileInfo();
								recyleBinFileInfo.SetFileName(row["scName"].ToString());
								recyleBinFileInfo.SetFileModifiedDate(DateTime.Parse(row["SCDateTime"].ToString()));
								recyleBinFileInfo.SetFileSize(Convert.ToInt64(row["scSize"]));
								recyleBinFileInfo.SetFilePath(row["filePath"].ToString());
								list.Add(recyleBinFileInfo);
								recyleBinFileInfo = null;
							}
							catch (Exception ex2)
							{
								utility.appendErrorLog("GetJunkFiles()|Foreach outer Loop()|excpetion:" + ex2.ToString());
							}
						}
					}
				}
			}
			catch (Exception ex3)
			{
				utility.appendErrorLog("GetJunkFiles()|Method()|excpetion:" + ex3.Message);
			}
			return list;
		}

		public Dictionary<string, List<FileInfo>> GetJunkFilesFromBackup(bool _NeedResetFileSize = true)
		{
			Dictionary<string, List<FileInfo>> dictionary = new Dictionary<string, List<FileInfo>>();
			try
			{
				if (_NeedResetFileSize)
				{
					CleanerCollections.JunkFileList.Clear();
				}
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select distinct sctype from SystemCleaner where SCCategory=1");
					if (dataSet.Tables.Count > 0)
					{
						foreach (DataRow row in dataSet.Tables[0].Rows)
						{
							List<FileInfo> list = new List<FileInfo>();
							string text = row["SCType"].ToString();
							DataSet dataSet2 = sqliteHandler.ReadDataSet("select * from SystemCleaner where SCType=" + Convert.ToInt32(text) + " ORDER BY SCType ASC;");
							DataTable dataTable = new DataTable();
							if (dataSet2.Tables.Count > 0)
							{
								dataTable = dataSet2.Tables[0];
								foreach (DataRow row2 in dataTable.Rows)
								{
									string path = row2["filePath"].ToString();
									if (_NeedResetFileSize)
									{
										CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + long.Parse(row2["SCSize"].ToString()));
									}
									FileInfo item = new FileInfo(path);
									list.Add(item);
								}
								dictionary.Add(GetCategoryKey(Convert.ToInt32(text)).Replace("_", " "), list);
							}
							dataTable = null;
							list = null;
						}
					}
				}
			}
			catch (Exception ex4)
			{
				utility.appendErrorLog("GetJunkFiles()|Method()|excpetion:" + ex4.Message);
			}
			return dictionary;
		}

		public Dictionary<string, List<JunkItem>> GetTempFilesFromBackup()
		{
			Dictionary<string, List<JunkItem>> dictionary = new Dictionary<string, List<JunkItem>>();
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (!sqliteHandler.CheckValidTableName("TempFile"))
				{
					return dictionary;
				}
				DataSet dataSet = sqliteHandler.ReadDataSet("select distinct sctype from TempFile where SCCategory=1");
				if (dataSet.Tables.Count > 0)
				{
					foreach (DataRow row in dataSet.Tables[0].Rows)
					{
						try
						{
							List<JunkItem> list = new List<JunkItem>();
							string text = row["SCType"].ToString();
							DataSet dataSet2 = sqliteHandler.ReadDataSet("select * from TempFile where SCType=" + Convert.ToInt32(text) + " ORDER BY SCType ASC;");
							DataTable dataTable = new DataTable();
							if (dataSet2.Tables.Count > 0)
							{
								dataTable = dataSet2.Tables[0];
								foreach (DataRow row2 in dataTable.Rows)
								{
									try
									{
										string text2 = row2["filePath"].ToString();
										CommenVariable.SetTempFileSize(CommenVariable.GetTempFileSize() + long.Parse(row2["SCSize"].ToString()));
										JunkItem item = new JunkItem();
										item.Name = row2["scName"].ToString();
										item.ShowSize = true;
										item.SetFileSize(Convert.ToInt64(row2["scSize"]));
										item.FullPath = text2;
										item.SetModifiedDate(Convert.ToDateTime(row2["scDateTime"]));
										item.Size = clsFileHandlingOperation.GetSize(Convert.ToInt64(row2["scSize"].ToString()));
										list.Add(item);
									}
									catch (Exception ex2)
									{
										utility.appendErrorLog("GetTempFiles()|Foreach Inner loop()|excpetion:" + ex2.ToString());
									}
								}
								dictionary.Add(GetCategoryKey(Convert.ToInt32(text)).Replace("_", " "), list);
							}
							dataTable = null;
							list = null;
						}
						catch (Exception ex3)
						{
							utility.appendErrorLog("GetTempFiles()|Foreach Outer loop()|excpetion:" + ex3.ToString());
						}
					}
				}
			}
			catch (Exception ex4)
			{
				utility.appendErrorLog("GetTempFiles()|Method()|excpetion:" + ex4.Message);
			}
			return dictionary;
		}

		public bool DeleteTempFile(string path)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("TempFile"))
				{
					if (sqliteHandler.ExecuteNonQuery("delete from TempFile where filepath='" + EscapeSqlValue(path) + "'") == 1)
					{
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog("DeleteTempFile()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public bool DeleteJunkFile(string path)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					if (sqliteHandler.ExecuteNonQuery("delete from SystemCleaner where filepath='" + EscapeSqlValue(path) + "'") == 1)
					{
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog("DeleteJunkFile()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public bool DeleteRecycleBinItem(string name)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("RBCleaner"))
				{
					if (sqliteHandler.ExecuteNonQuery("delete from RBCleaner where scName='" + EscapeSqlValue(name) + "'") == 1)
					{
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog("DeleteJunkFile()|Method()|excpetion:" + ex.Message);
			}
			return result;
		}

		public Dictionary<string, List<FileInfo>> GetTempFiles(bool _NeedResetFileSize = true)
		{
			Dictionary<string, List<FileInfo>> dictionary = new Dictionary<string, List<FileInfo>>();
			try
			{
				if (_NeedResetFileSize)
				{
					CleanerCollections.TempFileList.Clear();
				}
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("TempFile"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select distinct sctype from TempFile where SCCategory=1");
					if (dataSet.Tables.Count > 0)
					{
						foreach (DataRow row in dataSet.Tables[0].Rows)
						{
							List<FileInfo> list = new List<FileInfo>();
							string text = row["SCType"].ToString();
							DataSet dataSet2 = sqliteHandler.ReadDataSet("select * from TempFile where SCType=" + Convert.ToInt32(text) + " ORDER BY SCType ASC;");
							DataTable dataTable = new DataTable();
							if (dataSet2.Tables.Count > 0)
							{
								dataTable = dataSet2.Tables[0];
								foreach (DataRow row2 in dataTable.Rows)
								{
									string path = row2["filePath"].ToString();
									if (_NeedResetFileSize)
									{
										CommenVariable.SetTempFileSize(CommenVariable.GetTempFileSize() + long.Parse(row2["SCSize"].ToString()));
									}
									FileInfo item = new FileInfo(path);
									list.Add(item);
								}
								dictionary.Add(GetCategoryKey(Convert.ToInt32(text)).Replace("_", " "), list);
							}
							dataTable = null;
							list = null;
						}
					}
				}
			}
			catch (Exception ex4)
			{
				utility.appendErrorLog("GetTempFiles()|Method()|excpetion:" + ex4.Message);
			}
			return dictionary;
		}

		public Dictionary<string, List<JunkItem>> GetTraceItems()
		{
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select distinct sctype from SystemCleaner where SCCategory=2");
					if (dataSet.Tables.Count > 0)
					{
						DataTable dataTable = dataSet.Tables[0];
						foreach (DataRow row in dataTable.Rows)
						{
							List<JunkItem> list = new List<JunkItem>();
							string item = row["SCType"].ToString();
							DataSet dataSet2 = sqliteHandler.ReadDataSet("select * from SystemCleaner where SCType=" + Convert.ToInt32(item) + " ORDER BY SCType ASC;");
							DataTable dataTable2 = new DataTable();
							if (dataSet2.Tables.Count > 0)
							{
								dataTable2 = dataSet2.Tables[0];
								foreach (DataRow row2 in dataTable2.Rows)
								{
									string text2 = row2["filePath"].ToString();
									string text3 = row2["SCType"].ToString();
									if (text3 == "11" || text3 == "12" || text3 == "13")
									{
										string text4 = row2["SCName"].ToString();
										string[] array = text4.Split('!');
										if (array.Length != 0)
										{
											JunkItem item2 = new JunkItem();
											item2.Name = array[0] + "!" + array[1];
											item2.FullPath = text2;
											item2.SetFileSize(0L);
											item2.ShowSize = false;
											item2.Size = "0 bytes";
											list.Add(item2);
										}
									}
									else if (string.IsNullOrEmpty(text2))
									{
										JunkItem item3 = new JunkItem();
										item3.Name = row2["scName"].ToString();
										item3.ShowSize = true;
										item3.SetFileSize(0L);
										item3.FullPath = text2;
										item3.Size = clsFileHandlingOperation.GetSize(Convert.ToInt32(row2["scSize"].ToString()));
										CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + Convert.ToInt32(row2["scSize"].ToString()));
										list.Add(item3);
									}
									else
									{
										if (text3 == "18" || text2 == "DNS Cache")
										{
											JunkItem item4 = new JunkItem();
											item4.Name = row2["scName"].ToString();
											item4.ShowSize = true;
											item4.SetFileSize(0L);
											item4.FullPath = text2;
											item4.Size = clsFileHandlingOperation.GetSize(Convert.ToInt32(row2["scSize"].ToString()));
											CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + Convert.ToInt32(row2["scSize"].ToString()));
											list.Add(item4);
										}
										else if (text2 == "Find Clipboard Data")
										{
											JunkItem item5 = new JunkItem();
											item5.Name = row2["scName"].ToString();
											item5.ShowSize = true;
											item5.SetFileSize(Convert.ToInt64(row2["scSize"]));
											item5.FullPath = text2;
											item5.Size = clsFileHandlingOperation.GetSize(Convert.ToInt32(row2["scSize"].ToString()));
											CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + Convert.ToInt32(row2["scSize"].ToString()));
											list.Add(item5);
										}
										FileInfo inf = new FileInfo(text2);
										if (inf.Exists)
										{
											JunkItem item6 = new JunkItem();
											item6.Name = inf.Name;
											item6.ShowSize = true;
											item6.SetFileSize(inf.Length);
											item6.FullPath = inf.FullName;
											item6.Size = clsFileHandlingOperation.GetSize(inf.Length);
											CommenVariable.SetJunkFileSize(CommenVariable.GetJunkFileSize() + Convert.ToInt64(row2["scSize"].ToString()));
											list.Add(item6);
										}
									}
								}
								browserTraceItems.Add(GetCategoryKey(Convert.ToInt32(item)).Replace("_", " "), list);
							}
							dataTable2 = null;
							dataSet2 = null;
						}
						dataTable = null;
					}
					dataSet.Dispose();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("GetJunkFiles()|Method()|excpetion:" + ex.Message);
			}
			return browserTraceItems;
		}

		public string GetCheckedSystemCleanerTypes()
		{
			string text = string.Empty;
			List<SystemCleanerType> list = new List<SystemCleanerType>();
			CommenVariable.SelectedSystemCleanerTypes.Clear();
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner_Setting"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select ID,Category,CategoryType,TypeValue,isChecked  from SystemCleaner_Setting");
					for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
					{
						string text2 = dataSet.Tables[0].Rows[i]["isChecked"].ToString();
						if (text2 == "1")
						{
							list.Add((SystemCleanerType)Convert.ToInt32(dataSet.Tables[0].Rows[i]["TypeValue"].ToString()));
							text = text + Convert.ToInt32(dataSet.Tables[0].Rows[i]["ID"].ToString()) + ";";
						}
					}
					CommenVariable.SelectedSystemCleanerTypes = list;
					list = null;
					dataSet.Dispose();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("GetJunkFiles()|Method()|excpetion:" + ex.Message);
			}
			return text;
		}

		// GetCustomeSettingRegisterScanArea: the registry engine's categories checked in the settings,
		// into cqVA.pqVB.SelectedRegistryScanAreas; returns their numbers, each followed by ';'.
		public string GetCustomeSettingRegisterScanArea()
		{
			string text = string.Empty;
			List<RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES> list = new List<RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES>();
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("tbl_RegistryScanArea"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select RID,Category,RName,TypeValue,isChecked  from tbl_RegistryScanArea where isChecked=1");
					foreach (DataRow row in dataSet.Tables[0].Rows)
					{
						list.Add((RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES)Convert.ToInt32(row["TypeValue"].ToString()));
						text = text + Convert.ToInt32(row["TypeValue"].ToString()) + ";";
					}
					dataSet.Dispose();
				}
			}
			catch (Exception ex)
			{
				utility.appendErrorLog("GetCustomeSettingRegisterScanArea()|Method()|excpetion:" + ex.Message);
			}
			CommenVariable.SelectedRegistryScanAreas = list;
			return text;
		}

		public DataTable GetAutoCleanerSetting()
		{
			DataTable dataTable = new DataTable();
			sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
			if (sqliteHandler.CheckValidTableName("IP_Setting"))
			{
				DataSet dataSet = sqliteHandler.ReadDataSet("select * from IP_Setting");
				dataTable = dataSet.Tables[0];
				CommenVariable.SetOperaSelected(false);
				CommenVariable.SetFirefoxSelected(false);
				CommenVariable.SetChromeSelected(false);
				CommenVariable.SetRegistryCleaningSelected(false);
				foreach (DataRow row in dataTable.Rows)
				{
					if (row["isIE"].ToString() == "1")
					{
						CommenVariable.SetRegistryCleaningSelected(true);
					}
					if (row["isGC"].ToString() == "1")
					{
						CommenVariable.SetChromeSelected(true);
					}
					if (row["isMF"].ToString() == "1")
					{
						CommenVariable.SetFirefoxSelected(true);
					}
					if (row["isOP"].ToString() == "1")
					{
						CommenVariable.SetOperaSelected(true);
					}
				}
			}
			return dataTable;
		}

		public bool SaveIPSettingsToVault(bool isRegistryCleaningSelected, bool isChromeSelected, bool isFirefoxSelected, bool isOperaSelected)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("IP_Setting"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select nid  from IP_Setting Where nid=" + 1);
					if (dataSet.Tables.Count > 0)
					{
						if (dataSet.Tables[0].Rows.Count > 0)
						{
							sqliteHandler.ExecuteNonQuery(string.Format("update IP_Setting set  isIE={0},isGC={1},isMF={2},isOP={3} where nid = 1", Convert.ToInt32(isRegistryCleaningSelected), Convert.ToInt32(isChromeSelected), Convert.ToInt32(isFirefoxSelected), Convert.ToInt32(isOperaSelected)));
						}
						else
						{
							sqliteHandler.InsertRecord("IP_Setting", new string[4] { "isIE", "isGC", "isMF", "isOP" }, new byte[4] { 1, 1, 1, 1 }, new string[4]
							{
								Convert.ToInt32(isRegistryCleaningSelected).ToString(),
								Convert.ToInt32(isChromeSelected).ToString(),
								Convert.ToInt32(isFirefoxSelected).ToString(),
								Convert.ToInt32(isOperaSelected).ToString()
							});
						}
					}
					dataSet = null;
					result = true;
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog(string.Format("{0}|SaveCustomSystemCleanerSettings()|Error:{1}", this, ex.Message));
			}
			return result;
		}

		public bool SaveIPPasswordsToVault(string Location, string UserName, string Password, string Browser, string strSID)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("IP_RescueCentre"))
				{
					sqliteHandler.InsertRecord("IP_RescueCentre", new string[5] { "Location", "UserName", "Password", "Browser", "SID" }, new byte[5] { 1, 1, 1, 1, 1 }, new string[5] { Location, UserName, Password, Browser, strSID });
					result = true;
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog(string.Format("{0}|SaveIPPasswordsToVault()|Error:{1}", this, ex.Message));
			}
			return result;
		}

		public bool DeleteIPPasswordsFromVault(string strnid)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("IP_RescueCentre"))
				{
					sqliteHandler.ExecuteNonQuery("Delete from IP_RescueCentre where nid = '" + EscapeSqlValue(strnid) + "'");
					result = true;
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog(string.Format("{0}|DeleteIPPasswordsFromVault()|Error:{1}", this, ex.Message));
			}
			return result;
		}

		public bool SaveCustomSystemCleanerSettings(int category, string CategoryType, int TypeValue, bool isChecked, int ID, bool isUpdate)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("SystemCleaner_Setting"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select TypeValue  from SystemCleaner_Setting Where TypeValue=" + ID);
					if (dataSet.Tables.Count > 0)
					{
						if (dataSet.Tables[0].Rows.Count > 0)
						{
							if (!isUpdate)
							{
								sqliteHandler.ExecuteNonQuery(string.Format("update SystemCleaner_Setting set  isChecked={0} where TypeValue = {1}", Convert.ToInt32(isChecked), Convert.ToInt32(dataSet.Tables[0].Rows[0]["TypeValue"])));
							}
							else
							{
								sqliteHandler.InsertRecord("SystemCleaner_Setting", new string[4] { "Category", "CategoryType", "TypeValue", "isChecked" }, new byte[4] { 2, 1, 2, 2 }, new string[4]
								{
									category.ToString(),
									CategoryType.ToString(),
									TypeValue.ToString(),
									isChecked.ToString()
								});
							}
						}
						else
						{
							sqliteHandler.InsertRecord("SystemCleaner_Setting", new string[4] { "Category", "CategoryType", "TypeValue", "isChecked" }, new byte[4] { 2, 1, 2, 2 }, new string[4]
							{
								category.ToString(),
								CategoryType.ToString(),
								TypeValue.ToString(),
								isChecked.ToString()
							});
						}
					}
					dataSet = null;
					result = true;
				}
				if (CommenVariable.ClearBrowserTraces)
				{
					if (CategoryType == MessageLoader.LoadString("IDS_Internet_Explorer_Traces"))
					{
						if (isChecked)
						{
							BrowserTraceSettings.SetInternetExplorerTraces(1);
							CommenVariable.SelectedSystemCleanerTypes.Add(SystemCleanerType.SC_RECENT_PLACE);
						}
						else
						{
							BrowserTraceSettings.SetInternetExplorerTraces(0);
						}
					}
					else if (CategoryType == MessageLoader.LoadString("IDS_Mozilla_Firefox_Traces"))
					{
						if (isChecked)
						{
							BrowserTraceSettings.SetFirefoxTraces(1);
							CommenVariable.SelectedSystemCleanerTypes.Add(SystemCleanerType.SC_NOW_PLAYING);
						}
						else
						{
							BrowserTraceSettings.SetFirefoxTraces(0);
						}
					}
					else if (CategoryType == MessageLoader.LoadString("IDS_Google_Chrome_Traces"))
					{
						if (isChecked)
						{
							BrowserTraceSettings.SetChromeTraces(1);
							CommenVariable.SelectedSystemCleanerTypes.Add(SystemCleanerType.SC_RIGHTCLICK_MENU);
						}
						else
						{
							BrowserTraceSettings.SetChromeTraces(0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog(string.Format("{0}|SaveCustomSystemCleanerSettings()|Error:{1}", this, ex.Message));
			}
			return result;
		}

		public bool SaveCustomRegistrySettings(int category, string RName, int TypeValue, bool isChecked, int ID, bool isUpdate)
		{
			bool result = false;
			try
			{
				sqliteHandler.CheckMyConnState(utility.GetBackupFilesPath(), databaseName, false, true);
				if (sqliteHandler.CheckValidTableName("tbl_RegistryScanArea"))
				{
					DataSet dataSet = sqliteHandler.ReadDataSet("select RID  from tbl_RegistryScanArea Where RID=" + ID);
					if (dataSet.Tables.Count > 0)
					{
						if (!isUpdate)
						{
							if (dataSet.Tables[0].Rows.Count > 0)
							{
								sqliteHandler.ExecuteNonQuery(string.Format("update tbl_RegistryScanArea set  isChecked={0} where RID = {1}", Convert.ToInt32(isChecked), Convert.ToInt32(dataSet.Tables[0].Rows[0]["RID"])));
							}
							else
							{
								sqliteHandler.InsertRecord("tbl_RegistryScanArea", new string[5] { "Category", "RName", "RDateTime", "TypeValue", "isChecked" }, new byte[5] { 2, 1, 1, 2, 2 }, new string[5]
								{
									category.ToString(),
									RName.ToString(),
									string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(),
									TypeValue.ToString(),
									isChecked.ToString()
								});
							}
						}
						else
						{
							sqliteHandler.InsertRecord("tbl_RegistryScanArea", new string[5] { "Category", "RName", "RDateTime", "TypeValue", "isChecked" }, new byte[5] { 2, 1, 1, 2, 2 }, new string[5]
							{
								category.ToString(),
								RName.ToString(),
								string.Format("{0:yyyy/MM/dd}", DateTime.Now).ToString(),
								TypeValue.ToString(),
								isChecked.ToString()
							});
						}
					}
					dataSet = null;
					result = true;
				}
			}
			catch (Exception ex)
			{
				result = false;
				utility.appendErrorLog(string.Format("{0}|SaveCustomRegistrySettings()|Error:{1}", this, ex.Message));
			}
			return result;
		}

		public void RemoveEmptyTempSubFolders()
		{
			try
			{
				string[] array = new string[2]
				{
					Path.GetTempPath(),
					Path.Combine(clsFileHandlingOperation.GetShellFolderPath(clsFileHandlingOperation.CSIDL.CSIDL_WINDOWS), "temp")
				};
				string[] array2 = array;
				foreach (string path in array2)
				{
					DirectoryInfo directoryInfo = new DirectoryInfo(path);
					if (!directoryInfo.Exists)
					{
						continue;
					}
					DirectoryInfo[] directories = directoryInfo.GetDirectories();
					bool flag;
					if (directories != null)
					{
						flag = Enumerable.Count(directories) > 0;
					}
					else
					{
						flag = false;
					}
					if (!flag)
					{
						continue;
					}
					foreach (DirectoryInfo directoryInfo2 in directories)
					{
						try
						{
							if ((directoryInfo2.Attributes & FileAttributes.System) != FileAttributes.System && (directoryInfo2.Attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly && Enumerable.Count(directoryInfo2.GetFiles()) <= 0 && Enumerable.Count(directoryInfo2.GetDirectories()) <= 0)
							{
								if (CommenVariable.IsWindowsXPOrOlder())
								{
									Directory.Delete(directoryInfo2.FullName);
								}
								else
								{
									OttamDirectory.DirectoryDelete(directoryInfo2.FullName);
								}
							}
						}
						catch (Exception ex)
						{
							bDP.yDo.YDJ("Exception | removeEmptyTempSubFolders() : Code continued | " + ex.Message);
						}
					}
				}
			}
			catch (Exception ex2)
			{
				bDP.yDo.YDJ(" removeEmptyTempSubFolders() - Outer | ucSystemCleaner.cs | Exception |" + ex2.Message);
			}
		}
	}
}
