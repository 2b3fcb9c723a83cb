/*
 * Scans fixed Windows folders and registry keys for leftover files and privacy traces, and records
 * what it finds in three static dictionaries keyed by category name. JunkFileResults and
 * TempFileResults hold FolderScanResult lists from the folder scanner, which both LongPathFile and
 * OBC alias (mT7.fTp). PrivacyItemResults holds JunkItem lists built here from files and registry
 * values. Each Get* method resolves its folders through the path helpers near the end, which
 * follow the user name in pqVB.iqDm, then runs its scans, replaces its dictionary entry, adds
 * counts and bytes to totals on pqVB, and hands a progress update to MainWindow.W6XH. Some scans
 * depend on static scanner filters (FilePatterns, SizeFilter, SizeComparison, DateFilter) that
 * keep their values between calls, so they are set right before a scan and reset after it. A few
 * methods clear data instead: the clipboard on an STA thread, the search auto-complete values, and
 * the DNS cache through ipconfig.
 */
using bDP;
using cqVA;
using MachineFacts;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Win32;
using mT7;
using LongPathFile = mT7.fTp;
using OBC = mT7.fTp;
using FolderScans;
using s6WG;
using Shell32;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using vqdk;
using CleanerItems;
using CleanerStore;

namespace JunkScan
{
	public partial class JunkScanner
	{
		/// <summary>
		/// The clipboard imports are called only from GetClipboardText, which opens, reads and
		/// closes the clipboard itself rather than going through the Windows Forms Clipboard class.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetClipboardData")]
		private static extern IntPtr GetClipboardData(uint format);

		[DllImport("user32.dll", EntryPoint = "IsClipboardFormatAvailable")]
		private static extern bool IsClipboardFormatAvailable(uint format);

		[DllImport("user32.dll", EntryPoint = "OpenClipboard", SetLastError = true)]
		private static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll", EntryPoint = "CloseClipboard", SetLastError = true)]
		private static extern bool CloseClipboard();

		/// <summary>
		/// GlobalLock turns the clipboard's memory handle into a readable pointer; in
		/// GetClipboardText each successful lock is paired with a GlobalUnlock.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GlobalLock")]
		private static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll", EntryPoint = "GlobalUnlock")]
		private static extern bool GlobalUnlock(IntPtr hMem);

		/// <summary>
		/// The shortcut scans use PathIsNetworkPath to drop links whose target folder lies on a
		/// network path before any drive check is made.
		/// </summary>
		[DllImport("Shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
		public static extern bool PathIsNetworkPath(string pszPath);

		/// <summary>
		/// Records one category, the definition-update backup folder under common application data,
		/// as a one-element list, and adds the result to the junk category totals. The progress
		/// totals DqWT and vqWB are passed into FindFilesCounted, and this method sends no progress
		/// update of its own.
		/// </summary>
		public void GetBackupCopiesOfWindows()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_COMMON_APPDATA), "Microsoft\\Windows Defender\\Definition Updates\\Backup");
				// FindFilesCounted is given the running count and size totals; the result's own count and bytes
				// are then added to nqWd and the KqUA total.
				FolderScanResult result = longPathFile.FindFilesCounted(pqVB.DqWT, pqVB.vqWB, folderPath, "", false, true, false, true, null);
				// Every category in the three dictionaries is replaced by a Remove followed by an
				// Add, because Dictionary.Add throws on an existing key. A rerun of a category
				// therefore overwrites its earlier list instead of failing into the catch block.
				if (JunkFileResults.ContainsKey("Backup copies of Windows"))
				{
					JunkFileResults.Remove("Backup copies of Windows");
				}
				// A null result is still stored, so anything reading JunkFileResults must expect
				// null entries inside a category's list.
				JunkFileResults.Add("Backup copies of Windows", new List<FolderScanResult>
				{
					result
				});
				if (result != null)
				{
					pqVB.nqWd += result.FileCount;
					pqVB.SetJunkSize(pqVB.KqUA() + result.TotalBytes);
				}
				// Clearing the locals does not touch the stored data; the dictionary keeps its own
				// reference to the new list.
				longPathFile = null;
				result = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				// Exceptions from path lookup or scanning end here, and the message is passed to
				// yDo.YDJ. The Remove and Add come after the scan, so a failed scan leaves the
				// category's earlier entry in place.
				yDo.YDJ("Engine.cs | getBackupCopiesOfWindows() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans the Downloaded Program Files folder under the Windows directory and stores the
		/// single result. This method's own code changes no count or size on pqVB; only the running
		/// totals handed to FindFilesCounted are involved.
		/// </summary>
		public void GetDownloadedProgramFiles()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Downloaded Program Files");
				FolderScanResult result = longPathFile.FindFilesCounted(pqVB.DqWT, pqVB.vqWB, folderPath, "", false, true, false, true, null);
				if (JunkFileResults.ContainsKey("Downloaded Program Files"))
				{
					JunkFileResults.Remove("Downloaded Program Files");
				}
				JunkFileResults.Add("Downloaded Program Files", new List<FolderScanResult>
				{
					result
				});
				longPathFile = null;
				result = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getDownloadedProgramFiles() | " + ex.Message);
			}
		}

		public void GetRecentlyUsedProgramsDocuments()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = GetDesktopFolder();
				// These static settings on LongPathFile shape the next FindFiles call and are cleared
				// afterwards so later scans are not affected.
				LongPathFile.SizeFilter = "0 KB";
				LongPathFile.SizeComparison = "=";
				FolderScanResult result = longPathFile.FindFiles(folderPath, "", true, true, false, true, null, true);
				// The result feeds two separate sets of totals: first the progress totals DqWT and
				// vqWB, which the window is told about, then the junk category totals nqWd and the
				// KqUA/SetJunkSize size below.
				if (result != null)
				{
					pqVB.DqWT += result.FileCount;
					pqVB.vqWB += result.TotalBytes;
					// W6XH receives a delegate that wraps h6CL.SetJunkScanProgress in a
					// JunkScanProgressHandler and calls it with the totals and a status string
					// from IqdW.LoadString. The delegate reads the static totals when it runs, not
					// when it is created.
					i6kl.MainWindow.W6XH(delegate
					{
						i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
						updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_RECENTLY_USED_PROGRAMS"));
					});
				}
				if (JunkFileResults.ContainsKey("Recently Used Programs"))
				{
					JunkFileResults.Remove("Recently Used Programs");
				}
				JunkFileResults.Add("Recently Used Programs", new List<FolderScanResult>
				{
					result
				});
				if (result != null)
				{
					pqVB.nqWd += result.FileCount;
					pqVB.SetJunkSize(pqVB.KqUA() + result.TotalBytes);
				}
				// The size filter and comparison are reset only on the success path; if FindFiles
				// throws, the catch block leaves both static values set for the next LongPathFile
				// scan.
				LongPathFile.SizeFilter = null;
				LongPathFile.SizeComparison = null;
				longPathFile = null;
				result = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getRecentlyUsedPrograms_Documents() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects two log locations by switching the static FilePatterns filter between scans:
		/// *.log files under a vendor folder in Roaming AppData, then *.lst files under a vendor
		/// folder in Local AppData. Both results go into one category list in scan order, nulls
		/// included, and each non-null result triggers its own progress update.
		/// </summary>
		public void GetLogFilesActivityTraces()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string appleLogsPath = Path.Combine(GetAppdataFolder(), "Apple Computer\\Logs");
				LongPathFile.FilePatterns = "*.log";
				FolderScanResult appleLogs = longPathFile.FindFiles(appleLogsPath, "", false, true, false, true, null, true);
				if (appleLogs != null)
				{
					pqVB.DqWT += appleLogs.FileCount;
					pqVB.vqWB += appleLogs.TotalBytes;
					i6kl.MainWindow.W6XH(delegate
					{
						i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
						updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_ACTIVITY_TRACES"));
					});
				}
				string acrobatPath = Path.Combine(GetLocalAppdataFolder(), "Adobe\\Acrobat");
				LongPathFile.FilePatterns = "*.lst";
				FolderScanResult acrobatLists = longPathFile.FindFiles(acrobatPath, "", false, true, false, true, null, true);
				if (acrobatLists != null)
				{
					pqVB.DqWT += acrobatLists.FileCount;
					pqVB.vqWB += acrobatLists.TotalBytes;
					i6kl.MainWindow.W6XH(delegate
					{
						i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
						updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_ACTIVITY_TRACES"));
					});
				}
				if (JunkFileResults.ContainsKey("Log Files and activity traces"))
				{
					JunkFileResults.Remove("Log Files and activity traces");
				}
				JunkFileResults.Add("Log Files and activity traces", new List<FolderScanResult>
				{
					appleLogs,
					acrobatLists
				});
				// FilePatterns is reset once, after both scans, because the second scan sets its
				// own pattern before it runs.
				LongPathFile.FilePatterns = null;
				longPathFile = null;
				appleLogs = null;
				appleLogsPath = null;
				acrobatPath = null;
				acrobatLists = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getLogFiles_ActivityTraces() | " + ex.Message);
			}
		}

		/// <summary>
		/// Walks the Framework and Framework64 folders under the Windows directory. Inside each
		/// version folder it scans every child folder whose name matches *SetupCache*,
		/// non-recursively by the arguments given, and gathers the non-null results into one list.
		/// </summary>
		public void GetDotNetUnnecessaryFiles()
		{
			try
			{
				List<FolderScanResult> results = new List<FolderScanResult>();
				LongPathFile longPathFile = new LongPathFile();
				string[] frameworkFolders = new string[]
				{
					"Microsoft.NET\\Framework",
					"Microsoft.NET\\Framework64"
				};
				int index = 0;
				// pqVB.PqWo is checked before each framework folder, each version folder and each
				// SetupCache folder. Once it is true the loops stop, and whatever was collected so
				// far is still stored under the category key.
				while (index < 2 && !pqVB.PqWo)
				{
					string frameworkPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), frameworkFolders[index]);
					DirectoryInfo frameworkDirectory = new DirectoryInfo(frameworkPath);
					// A framework folder that does not exist is skipped, and index still advances
					// to the next one.
					if (frameworkDirectory.Exists)
					{
						// DirectoryInfo.GetDirectories throws for a folder that cannot be read.
						// That exception leaves through the catch block, and nothing is stored for
						// this category on that run.
						DirectoryInfo[] versionDirectories = frameworkDirectory.GetDirectories();
						foreach (DirectoryInfo versionDirectory in versionDirectories)
						{
							if (pqVB.PqWo)
							{
								break;
							}
							foreach (DirectoryInfo setupCacheDirectory in versionDirectory.GetDirectories("*SetupCache*"))
							{
								if (pqVB.PqWo)
								{
									break;
								}
								FolderScanResult result = longPathFile.FindFiles(setupCacheDirectory.FullName, string.Empty, false, false, false, true, null, true);
								if (result != null)
								{
									// Results are added only when non-null, so this category's
									// list, unlike the fixed-slot categories, holds no null
									// entries.
									results.Add(result);
									pqVB.DqWT += result.FileCount;
									pqVB.vqWB += result.TotalBytes;
									i6kl.MainWindow.W6XH(delegate
									{
										i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
										updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_DOT_NET_FILES"));
									});
								}
								result = null;
							}
						}
					}
					index++;
				}
				if (JunkFileResults.ContainsKey("Unnecessary Files - Dot Net"))
				{
					JunkFileResults.Remove("Unnecessary Files - Dot Net");
				}
				JunkFileResults.Add("Unnecessary Files - Dot Net", results);
				longPathFile = null;
				frameworkFolders = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getDotNetUnnecessaryFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Gathers three font-cache groups: *FontCache*.dat under the LocalService profile's Local
		/// AppData, *fntcache*.dat in the system folder, and *gdipfontcachev1*.dat in the user's
		/// Local AppData. Their counts and bytes go into the progress totals together.
		/// </summary>
		public void GetWPFFontFiles()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string localServicePath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\LocalService\\AppData\\Local");
				FolderScanResult localServiceFonts = longPathFile.FindFiles(localServicePath, "*FontCache*.dat", true, true, false, true, null, true);
				// Redirection is turned off only for the system-folder scan. It is reverted before
				// the Local AppData scan, and only if DisableFsRedirection reported a change.
				bool redirectionDisabled = LongPathFile.DisableFsRedirection();
				string systemPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_SYSTEM);
				// FilePatterns "*.dat" is set alongside the name pattern for this one scan and
				// cleared right after it, so the gdiplus scan runs with no static pattern.
				LongPathFile.FilePatterns = "*.dat";
				FolderScanResult systemFonts = longPathFile.FindFiles(systemPath, "*fntcache*.dat", true, true, false, true, null, true);
				// Restores redirection only if DisableFsRedirection reported that it was changed.
				if (redirectionDisabled)
				{
					LongPathFile.RevertFsRedirection();
				}
				LongPathFile.FilePatterns = null;
				string localAppdataPath = GetLocalAppdataFolder();
				FolderScanResult gdiplusFonts = longPathFile.FindFiles(localAppdataPath, "*gdipfontcachev1*.dat", true, true, false, true, null, true);
				if (gdiplusFonts != null)
				{
					pqVB.DqWT += gdiplusFonts.FileCount;
					pqVB.vqWB += gdiplusFonts.TotalBytes;
				}
				if (systemFonts != null)
				{
					pqVB.DqWT += systemFonts.FileCount;
					pqVB.vqWB += systemFonts.TotalBytes;
				}
				if (localServiceFonts != null)
				{
					pqVB.DqWT += localServiceFonts.FileCount;
					pqVB.vqWB += localServiceFonts.TotalBytes;
				}
				// One progress update follows the three sums, and it is sent even when every
				// result is null.
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_WPF_FONTS_FILES"));
				});
				if (JunkFileResults.ContainsKey("Unnecessary Files - WPF Font"))
				{
					JunkFileResults.Remove("Unnecessary Files - WPF Font");
				}
				// The list order (gdiplus, system, local service) differs from the scan order;
				// code that reads these entries by position follows the list order.
				JunkFileResults.Add("Unnecessary Files - WPF Font", new List<FolderScanResult>
				{
					gdiplusFonts,
					systemFonts,
					localServiceFonts
				});
				longPathFile = null;
				gdiplusFonts = null;
				localAppdataPath = null;
				localServicePath = null;
				localServiceFonts = null;
				systemPath = null;
				systemFonts = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getWPFFontFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Temporary files go into TempFileResults, not JunkFileResults, with the temp-specific
		/// totals TempFileCount and TempFileSize.
		/// </summary>
		public void GetTemporaryFiles()
		{
			try
			{
				OBC obc = new OBC();
				string userTempPath = GetTempFolder();
				// The user temp folder is Local AppData plus Temp, so it follows pqVB.iqDm like
				// the other helpers. Both temp scans pass the temp totals TempFileCount and
				// TempFileSize rather than the progress totals.
				FolderScanResult userTemp = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, userTempPath, string.Empty, false, false, true, false, null);
				string windowsTempPath = Path.Combine(OBC.GetShellFolderPath(OBC.CSIDL.CSIDL_WINDOWS), "temp");
				FolderScanResult windowsTemp = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, windowsTempPath, string.Empty, false, false, true, false, null);
				if (TempFileResults.ContainsKey("Temporary Files"))
				{
					TempFileResults.Remove("Temporary Files");
				}
				// The Windows temp result is first in the list although it is scanned second.
				TempFileResults.Add("Temporary Files", new List<FolderScanResult>
				{
					windowsTemp,
					userTemp
				});
				obc = null;
				userTemp = null;
				userTempPath = null;
				windowsTemp = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getTemporaryFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans Explorer's folder in Local AppData for *.db files, then its ThumbCacheToDelete
		/// subfolder for *thm*.tmp files. The static filter is cleared between the two scans, so
		/// only the name pattern applies to the second.
		/// </summary>
		public void GetThumbnailCache()
		{
			try
			{
				OBC obc = new OBC();
				string folderPath = Path.Combine(GetLocalAppdataFolder(), "Microsoft\\Windows\\Explorer");
				OBC.FilePatterns = "*.db";
				FolderScanResult thumbCache = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, folderPath, "", true, true, false, true, null);
				OBC.FilePatterns = null;
				// folderPath is reused: from here on it names the ThumbCacheToDelete subfolder,
				// not Explorer's folder.
				folderPath = Path.Combine(folderPath, "ThumbCacheToDelete");
				FolderScanResult thumbCacheToDelete = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, folderPath, "*thm*.tmp", true, true, false, true, null);
				if (TempFileResults.ContainsKey("Thumbnail Cache"))
				{
					TempFileResults.Remove("Thumbnail Cache");
				}
				TempFileResults.Add("Thumbnail Cache", new List<FolderScanResult>
				{
					thumbCache,
					thumbCacheToDelete
				});
				obc = null;
				thumbCache = null;
				folderPath = null;
				thumbCacheToDelete = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getThumbnailCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans a catalog folder in Roaming AppData, a database folder in Local AppData, and the
		/// logging directory named by the WBEM CIMOM registry key. GetReportAndLogFilesXP writes
		/// the same TempFileResults key, so whichever of the two runs last decides the stored list.
		/// </summary>
		public void GetReportAndLogFiles()
		{
			try
			{
				FolderScanResult wbemLogs = null;
				OBC obc = new OBC();
				string folderPath = Path.Combine(GetAppdataFolder(), "ACD Systems\\Catalogs");
				FolderScanResult acdCatalogs = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, folderPath, "", false, true, false, true, null);
				folderPath = Path.Combine(GetLocalAppdataFolder(), "Google\\Picasa2\\db2");
				FolderScanResult picasaDatabase = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, folderPath, "", false, true, false, true, null);
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\WBEM\\\\CIMOM");
				// wbemLogs stays null when the key, its Logging Directory value or the folder is
				// missing, and that null is still placed third in the list.
				if (registryKey != null)
				{
					string loggingDirectory = Convert.ToString(registryKey.GetValue("Logging Directory"));
					if (!string.IsNullOrEmpty(loggingDirectory))
					{
						// The registry value is read before redirection is turned off; only the
						// existence check and the scan run without redirection.
						bool redirectionDisabled = OBC.DisableFsRedirection();
						if (Directory.Exists(loggingDirectory))
						{
							wbemLogs = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, loggingDirectory, "", false, true, false, true, null);
						}
						if (redirectionDisabled)
						{
							OBC.RevertFsRedirection();
						}
					}
					loggingDirectory = null;
				}
				if (TempFileResults.ContainsKey("Report and Log Files"))
				{
					TempFileResults.Remove("Report and Log Files");
				}
				TempFileResults.Add("Report and Log Files", new List<FolderScanResult>
				{
					acdCatalogs,
					picasaDatabase,
					wbemLogs
				});
				obc = null;
				acdCatalogs = null;
				folderPath = null;
				picasaDatabase = null;
				wbemLogs = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getReportAndLogFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans Dr Watson folders in the user's Roaming AppData and in common application data,
		/// plus the WBEM logging directory. Unlike GetReportAndLogFiles, it also adds each non-null
		/// result to the system cleaner totals LqWw and cqUp/SetSystemCleanerSize.
		/// </summary>
		public void GetReportAndLogFilesXP()
		{
			try
			{
				FolderScanResult wbemLogs = null;
				OBC obc = new OBC();
				string userWatsonPath = Path.Combine(GetAppdataFolder(), "Microsoft\\Dr Watson");
				FolderScanResult userWatson = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, userWatsonPath, "", false, true, false, true, null);
				// The common folder comes from Environment.GetFolderPath, so unlike the user
				// folder it does not depend on pqVB.iqDm.
				string commonWatsonPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Dr Watson");
				FolderScanResult commonWatson = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, commonWatsonPath, "", false, true, false, true, null);
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\WBEM\\\\CIMOM");
				if (registryKey != null)
				{
					string loggingDirectory = Convert.ToString(registryKey.GetValue("Logging Directory"));
					if (!string.IsNullOrEmpty(loggingDirectory))
					{
						bool redirectionDisabled = OBC.DisableFsRedirection();
						if (Directory.Exists(loggingDirectory))
						{
							wbemLogs = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, loggingDirectory, "", false, true, false, true, null);
						}
						if (redirectionDisabled)
						{
							OBC.RevertFsRedirection();
						}
					}
					loggingDirectory = null;
				}
				if (userWatson != null)
				{
					pqVB.LqWw += userWatson.FileCount;
					// The size is updated by read, add and write: the sum of cqUp() and the
					// result's bytes is passed to SetSystemCleanerSize. With cqUp() at 1000 and a
					// 250-byte result, 1250 is passed; the next result adds onto whatever cqUp()
					// then returns.
					pqVB.SetSystemCleanerSize(pqVB.cqUp() + userWatson.TotalBytes);
				}
				if (commonWatson != null)
				{
					pqVB.LqWw += commonWatson.FileCount;
					pqVB.SetSystemCleanerSize(pqVB.cqUp() + commonWatson.TotalBytes);
				}
				if (wbemLogs != null)
				{
					pqVB.LqWw += wbemLogs.FileCount;
					pqVB.SetSystemCleanerSize(pqVB.cqUp() + wbemLogs.TotalBytes);
				}
				if (TempFileResults.ContainsKey("Report and Log Files"))
				{
					TempFileResults.Remove("Report and Log Files");
				}
				TempFileResults.Add("Report and Log Files", new List<FolderScanResult>
				{
					userWatson,
					commonWatson,
					wbemLogs
				});
				obc = null;
				userWatson = null;
				userWatsonPath = null;
				commonWatson = null;
				wbemLogs = null;
				commonWatsonPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getReportAndLogFiles_XP() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans *.pf files in the Windows Prefetch folder with date mode "MOD_SC" and a
		/// ModifiedBefore cutoff, and stores the single result in the temp dictionary.
		/// </summary>
		public void GetOldPrefetchData()
		{
			try
			{
				OBC obc = new OBC();
				string folderPath = Path.Combine(OBC.GetShellFolderPath(OBC.CSIDL.CSIDL_WINDOWS), "Prefetch");
				OBC.FilePatterns = "*.pf";
				OBC.DateFilter = "MOD_SC";
				// DateTime.Now is local time, so a call at noon sets the cutoff to noon seven days
				// earlier, to the same tick.
				DateTime now = DateTime.Now;
				// UBF is not cleared after the scan, unlike the filter and mode.
				OBC.ModifiedBefore = now.AddDays(-7.0);
				FolderScanResult result = obc.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, folderPath, "", true, true, false, true, null);
				if (TempFileResults.ContainsKey("Old Prefetch Data"))
				{
					TempFileResults.Remove("Old Prefetch Data");
				}
				TempFileResults.Add("Old Prefetch Data", new List<FolderScanResult>
				{
					result
				});
				// FilePatterns and DateFilter are reset only after the result is stored; an
				// exception before this point leaves both set.
				OBC.FilePatterns = null;
				OBC.DateFilter = null;
				obc = null;
				result = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getOldPrefetchData() | " + ex.Message);
			}
		}

		/// <summary>
		/// Runs two scans of the Windows directory that differ only in the final pattern argument.
		/// Their results go into the system cleaner totals but are stored in JunkFileResults, under
		/// the hot fix key, in scan order.
		/// </summary>
		public void GetHotfixUninstaller()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string windowsPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				FolderScanResult msiUninstallers = longPathFile.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, windowsPath, "", false, true, false, true, "$MSI31Uninstall_KB*$");
				string windowsPath2 = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				FolderScanResult hotfixUninstallers = longPathFile.FindFilesCounted(pqVB.TempFileCount, pqVB.TempFileSize, windowsPath, "", false, true, false, true, "$NtUninstallKB*$");
				if (msiUninstallers != null)
				{
					pqVB.LqWw += msiUninstallers.FileCount;
					pqVB.SetSystemCleanerSize(pqVB.cqUp() + msiUninstallers.TotalBytes);
				}
				if (hotfixUninstallers != null)
				{
					pqVB.LqWw += hotfixUninstallers.FileCount;
					pqVB.SetSystemCleanerSize(pqVB.cqUp() + hotfixUninstallers.TotalBytes);
				}
				if (JunkFileResults.ContainsKey("Hot Fix Uninstaller"))
				{
					JunkFileResults.Remove("Hot Fix Uninstaller");
				}
				JunkFileResults.Add("Hot Fix Uninstaller", new List<FolderScanResult>
				{
					msiUninstallers,
					hotfixUninstallers
				});
				longPathFile = null;
				windowsPath = null;
				msiUninstallers = null;
				windowsPath2 = null;
				hotfixUninstallers = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getHotfixUninstaller() | " + ex.Message);
			}
		}

		/// <summary>
		/// Returns the clipboard text in format code 13, or null when that format is absent or the
		/// clipboard cannot be opened (for example while another window holds it open). A handle or
		/// lock that comes back zero also yields null.
		/// </summary>
		public static string GetClipboardText()
		{
			string result;
			if (!IsClipboardFormatAvailable(13U))
			{
				result = null;
			}
			else if (!OpenClipboard(IntPtr.Zero))
			{
				result = null;
			}
			else
			{
				string clipboardText = null;
				// The handle from GetClipboardData belongs to the clipboard; this code only locks
				// and unlocks it and never frees it.
				IntPtr dataHandle = GetClipboardData(13U);
				if (dataHandle != IntPtr.Zero)
				{
					IntPtr lockedData = GlobalLock(dataHandle);
					if (lockedData != IntPtr.Zero)
					{
						// PtrToStringUni reads UTF-16 characters up to the first null character,
						// which matches the Unicode read of format 13 here.
						clipboardText = Marshal.PtrToStringUni(lockedData);
						GlobalUnlock(lockedData);
					}
				}
				// Once OpenClipboard has succeeded, CloseClipboard is reached whether or not data
				// was obtained, so the clipboard is released for other programs.
				CloseClipboard();
				result = clipboardText;
			}
			return result;
		}

		/// <summary>
		/// Measures the clipboard text by writing it to ClipboardText.txt in the data folder and
		/// taking the file's length. The size is therefore the encoded byte count, not the
		/// character count.
		/// </summary>
		public void GetClipboardTextSize()
		{
			try
			{
				string clipboardText = GetClipboardText();
				// With no text, the category holds a list with a single null item, and no total
				// changes.
				if (string.IsNullOrEmpty(clipboardText))
				{
					if (PrivacyItemResults.ContainsKey("Clipboard"))
					{
						PrivacyItemResults.Remove("Clipboard");
					}
					PrivacyItemResults.Add("Clipboard", new List<JunkItem>
					{
						null
					});
				}
				else
				{
					string filePath = Path.Combine(yDo.DataFolder(), "ClipboardText.txt");
					// File.WriteAllText without an encoding writes UTF-8 with no byte-order mark,
					// so "abc" gives 3 bytes while "é" gives 2.
					File.WriteAllText(filePath, clipboardText);
					FileInfo fileInfo = new FileInfo(filePath);
					if (fileInfo.Exists)
					{
						JunkItem item = new JunkItem();
						item.Name = "Find Clipboard Data";
						item.FullPath = "Find Clipboard Data";
						item.SetSizeInBytes(fileInfo.Length);
						item.ShowSize = true;
						item.Size = LongPathFile.ATr(fileInfo.Length);
						if (PrivacyItemResults.ContainsKey("Clipboard"))
						{
							PrivacyItemResults.Remove("Clipboard");
						}
						PrivacyItemResults.Add("Clipboard", new List<JunkItem>
						{
							item
						});
						// The clipboard counts as one item in the progress totals, whatever its
						// size.
						pqVB.DqWT += 1L;
						pqVB.vqWB += fileInfo.Length;
						item = null;
						i6kl.MainWindow.W6XH(delegate
						{
							i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
							updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_CLIPBOARD_TEXT"));
						});
					}
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getClipboardTextSize() | " + ex.Message);
			}
		}

		/// <summary>
		/// Windows Forms Clipboard.Clear needs a single-threaded apartment thread, so it runs on a
		/// new STA thread. Join makes this method return only after clearing has finished.
		/// </summary>
		public void DeleteClipboardText()
		{
			try
			{
				Thread thread = new Thread(new ThreadStart(this.ClearClipboard));
				thread.SetApartmentState(ApartmentState.STA);
				thread.Start();
				thread.Join();
			}
			catch (Exception ex)
			{
				yDo.YDJ("Exception | deleteClipbardText() | " + ex.Message);
			}
		}

		public void ClearClipboard()
		{
			Clipboard.Clear();
		}

		/// <summary>
		/// Lists each value of the FTP Accounts key under HKCU, and of each of its subkeys, as a
		/// zero-size JunkItem. Values whose data contains either of two fixed substrings, in any
		/// letter case, are skipped.
		/// </summary>
		public void GetNetworkPasswords()
		{
			try
			{
				List<JunkItem> items = new List<JunkItem>();
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Ftp\\Accounts");
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					foreach (string valueName in valueNames)
					{
						// Convert.ToString turns a null value into an empty string, which fails
						// both IsNullOrEmpty guards, so such values are listed.
						string valueData = Convert.ToString(registryKey.GetValue(valueName));
						if ((!string.IsNullOrEmpty(valueData) && valueData.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(valueData) && valueData.ToLower().Contains("tweaking")))
						{
							valueData = null;
						}
						else
						{
							JunkItem item = new JunkItem();
							item.ShowSize = false;
							// RegistryKey.ToString gives the key's full name, so a value u
							// directly under the Accounts key yields
							// "HKEY_CURRENT_USER\Software\Microsoft\Ftp\Accounts!u".
							item.Name = registryKey + "!" + valueName;
							item.FullPath = registryKey + "!" + valueName;
							item.SetSizeInBytes(0L);
							item.Size = "0 bytes";
							items.Add(item);
							item = null;
						}
					}
					string[] subKeyNames = registryKey.GetSubKeyNames();
					foreach (string subKeyName in subKeyNames)
					{
						// Each subkey is reopened from HKCU by its full path; a subkey that cannot
						// be opened is skipped.
						RegistryKey accountKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Ftp\\Accounts\\" + subKeyName);
						if (accountKey != null)
						{
							string[] accountValueNames = accountKey.GetValueNames();
							foreach (string accountValueName in accountValueNames)
							{
								string accountValueData = Convert.ToString(accountKey.GetValue(accountValueName));
								if ((!string.IsNullOrEmpty(accountValueData) && accountValueData.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(accountValueData) && accountValueData.ToLower().Contains("tweaking")))
								{
									accountValueData = null;
								}
								else
								{
									JunkItem accountItem = new JunkItem();
									accountItem.ShowSize = false;
									accountItem.Name = accountKey + "!" + accountValueName;
									accountItem.FullPath = accountKey + "!" + accountValueName;
									accountItem.SetSizeInBytes(0L);
									accountItem.Size = "0 bytes";
									items.Add(accountItem);
									accountItem = null;
								}
							}
						}
						accountKey = null;
					}
				}
				// When the Accounts key is missing, an empty list is stored, which replaces any
				// earlier result.
				if (PrivacyItemResults.ContainsKey("Network Passwords"))
				{
					PrivacyItemResults.Remove("Network Passwords");
				}
				PrivacyItemResults.Add("Network Passwords", items);
				// Only the count grows here; these registry items add no bytes to vqWB.
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_NETWORK_PASSOWRDS"));
				});
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getNetworkPasswords() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects values from HKCU Explorer MRU keys and DirectX recent-application keys, plus
		/// two HKLM keys opened through the 32-bit registry view. Each value becomes one zero-size
		/// item named after its key and value.
		/// </summary>
		public void GetOtherExplorerMRUs()
		{
			try
			{
				List<string> userKeyPaths = new List<string>();
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\ComDlg32");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FindComputerMRU");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\PrnPortsMRU");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Map Network Drive MRU");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\ComputerDescriptions");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Wallpaper\\MRU");
				userKeyPaths.Add("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\TypedPaths");
				userKeyPaths.Add("Software\\Microsoft\\Direct3D\\MostRecentApplication");
				userKeyPaths.Add("Software\\Microsoft\\DirectInput\\MostRecentApplication");
				List<JunkItem> items = new List<JunkItem>();
				foreach (string keyPath in userKeyPaths)
				{
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
					if (registryKey != null)
					{
						string[] valueNames = null;
						// For the HKCU Direct3D key, only the Name value is listed, and only when
						// it has data; the key's other values are ignored.
						if (keyPath == "Software\\Microsoft\\Direct3D\\MostRecentApplication")
						{
							string applicationName = Convert.ToString(registryKey.GetValue("Name"));
							if (!string.IsNullOrEmpty(applicationName))
							{
								valueNames = new string[]
								{
									"Name"
								};
							}
							applicationName = null;
						}
						else if (keyPath == "Software\\Microsoft\\DirectInput\\MostRecentApplication")
						{
							// The two-slot array keeps Id in slot 0 and Name in slot 1. A slot
							// whose value has no data stays null, and the IsNullOrEmpty check
							// below skips it: with only Name set, the array is {null, "Name"} and
							// one item results.
							valueNames = new string[2];
							string applicationId = Convert.ToString(registryKey.GetValue("Id"));
							if (!string.IsNullOrEmpty(applicationId))
							{
								valueNames[0] = "Id";
							}
							string applicationName = Convert.ToString(registryKey.GetValue("Name"));
							if (!string.IsNullOrEmpty(applicationName))
							{
								valueNames[1] = "Name";
							}
							applicationId = null;
							applicationName = null;
						}
						else
						{
							valueNames = registryKey.GetValueNames();
						}
						if (valueNames != null)
						{
							foreach (string valueName in valueNames)
							{
								if (!string.IsNullOrEmpty(valueName))
								{
									string valueData = Convert.ToString(registryKey.GetValue(valueName));
									// In this method the two-substring filter tests the value
									// name, whereas GetNetworkPasswords tests the value data.
									if ((!string.IsNullOrEmpty(valueName) && valueName.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(valueName) && valueName.ToLower().Contains("tweaking")))
									{
										valueData = null;
									}
									else
									{
										JunkItem item = new JunkItem();
										item.Name = registryKey + "!" + valueName;
										item.FullPath = registryKey.ToString() + "!" + valueName;
										item.SetSizeInBytes(0L);
										item.ShowSize = false;
										item.Size = "0 bytes";
										items.Add(item);
										item = null;
									}
								}
							}
						}
					}
				}
				List<string> machineKeyPaths = new List<string>();
				machineKeyPaths.Add("Software\\Microsoft\\DirectDraw\\MostRecentApplication");
				machineKeyPaths.Add("Software\\Microsoft\\Direct3D\\MostRecentApplication");
				foreach (string machineKeyPath in machineKeyPaths)
				{
					// The HKLM hive is opened through RegistryViews.Utility with the X86 view for
					// each key in the list; a null base key skips that key.
					RegistryKey baseKey = RegistryViews.Utility.OpenHive(RegistryHive.LocalMachine, RegistryViews.Utility.RegistryHiveType.X86);
					if (baseKey != null)
					{
						RegistryKey machineKey = baseKey.OpenSubKey(machineKeyPath);
						if (machineKey != null)
						{
							string[] machineValueNames = null;
							string machineKeyName = machineKey.ToString();
							// The comparison is exact and case-sensitive, so the Name-only rule
							// applies only when ToString returns exactly this string. Any other
							// name, including the DirectDraw key, has all its value names listed.
							if (machineKeyName != "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Direct3D\\MostRecentApplication")
							{
								machineValueNames = machineKey.GetValueNames();
							}
							else
							{
								string applicationName = Convert.ToString(machineKey.GetValue("Name"));
								if (!string.IsNullOrEmpty(applicationName))
								{
									machineValueNames = new string[]
									{
										"Name"
									};
								}
								applicationName = null;
							}
							if (machineValueNames != null)
							{
								foreach (string machineValueName in machineValueNames)
								{
									if (!string.IsNullOrEmpty(machineValueName))
									{
										string machineValueData = Convert.ToString(machineKey.GetValue(machineValueName));
										if ((!string.IsNullOrEmpty(machineValueName) && machineValueName.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(machineValueName) && machineValueName.ToLower().Contains("tweaking")))
										{
											machineValueData = null;
										}
										else
										{
											JunkItem machineItem = new JunkItem();
											// RegistryKey.ToString already includes the hive name.
											machineItem.Name = machineKey + "!" + machineValueName;
											machineItem.FullPath = machineKey.ToString() + "!" + machineValueName;
											machineItem.SetSizeInBytes(0L);
											machineItem.ShowSize = false;
											machineItem.Size = "0 bytes";
											items.Add(machineItem);
											machineItem = null;
										}
									}
								}
							}
						}
					}
				}
				if (PrivacyItemResults.ContainsKey("Other Explorer MRUs"))
				{
					PrivacyItemResults.Remove("Other Explorer MRUs");
				}
				// Items from the HKCU and HKLM keys share one list, so the category holds the HKCU
				// items first, then the HKLM items.
				PrivacyItemResults.Add("Other Explorer MRUs", items);
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_EXPLORER_MRUS"));
				});
				userKeyPaths = null;
				machineKeyPaths = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Exception | getOtherExplorerMRUs() | " + ex.Message);
			}
		}

		/// <summary>
		/// Lists each value of Explorer's WordWheelQuery key under HKCU as a zero-size item; the
		/// filter tests value names. A missing key stores an empty list.
		/// </summary>
		public void GetSearchAutoCompleteItems()
		{
			try
			{
				List<JunkItem> items = new List<JunkItem>();
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\WordWheelQuery");
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					foreach (string valueName in valueNames)
					{
						string valueData = Convert.ToString(registryKey.GetValue(valueName));
						if ((!string.IsNullOrEmpty(valueName) && valueName.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(valueName) && valueName.ToLower().Contains("tweaking")))
						{
							valueData = null;
						}
						else
						{
							JunkItem item = new JunkItem();
							item.Name = registryKey + "!" + valueName;
							item.FullPath = registryKey.ToString() + "!" + valueName;
							item.SetSizeInBytes(0L);
							item.ShowSize = false;
							item.Size = "0 bytes";
							items.Add(item);
							item = null;
						}
					}
				}
				if (PrivacyItemResults.ContainsKey("Search Auto Complete"))
				{
					PrivacyItemResults.Remove("Search Auto Complete");
				}
				PrivacyItemResults.Add("Search Auto Complete", items);
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_SEARCH_AUTO_COMPLETE_ITEMS"));
				});
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getSearchAutoCompleteItems() | " + ex.Message);
			}
		}

		/// <summary>
		/// Deletes every value of the key that GetSearchAutoCompleteItems lists, including any that
		/// the scan's name filter skipped. There is no try block, so a failing DeleteValue throws
		/// to the caller and the remaining values stay.
		/// </summary>
		public void DeleteSearchAutoCompleteItems()
		{
			// The key is opened writable so that its values can be deleted.
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\WordWheelQuery", true);
			if (registryKey != null)
			{
				string[] valueNames = registryKey.GetValueNames();
				foreach (string valueName in valueNames)
				{
					registryKey.DeleteValue(valueName);
				}
			}
		}

		/// <summary>
		/// Scans the AutomaticDestinations folder under Roaming AppData's Recent folder, stores the
		/// result, and adds it to the progress totals.
		/// </summary>
		public void GetTaskbarJumplist()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = Path.Combine(GetAppdataFolder(), "Microsoft\\Windows\\Recent\\AutomaticDestinations");
				FolderScanResult result = longPathFile.FindFiles(folderPath, "", false, true, false, true, null, true);
				if (JunkFileResults.ContainsKey("Taskbar Jumplist"))
				{
					JunkFileResults.Remove("Taskbar Jumplist");
				}
				JunkFileResults.Add("Taskbar Jumplist", new List<FolderScanResult>
				{
					result
				});
				if (result != null)
				{
					pqVB.DqWT += result.FileCount;
					pqVB.vqWB += result.TotalBytes;
					i6kl.MainWindow.W6XH(delegate
					{
						i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
						updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_TASKBAR_JUMPLIST_ITEMS"));
					});
				}
				longPathFile = null;
				result = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getTaskbarJumplist() | " + ex.Message);
			}
		}

		/// <summary>
		/// Looks for File*.chk files from the root of the system drive, taken from
		/// Environment.SystemDirectory; for C:\Windows\system32 the root is C:\.
		/// </summary>
		public void GetCheckdiskFileFragments()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string rootPath = Path.GetPathRoot(Environment.SystemDirectory);
				FolderScanResult result = longPathFile.FindFiles(rootPath, "File*.chk", true, true, false, true, null, true);
				if (JunkFileResults.ContainsKey("Chkdsk File Fragments"))
				{
					JunkFileResults.Remove("Chkdsk File Fragments");
				}
				JunkFileResults.Add("Chkdsk File Fragments", new List<FolderScanResult>
				{
					result
				});
				if (result != null)
				{
					// Here the progress totals are assigned rather than added to: they become the
					// junk category totals nqWd and KqUA() plus this result.
					pqVB.DqWT = pqVB.nqWd + result.FileCount;
					pqVB.vqWB = pqVB.KqUA() + result.TotalBytes;
					i6kl.MainWindow.W6XH(delegate
					{
						i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
						updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_CHKDSK_FILE_FRAGMENTS"));
					});
				}
				longPathFile = null;
				result = null;
				rootPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getCheckdiskFileFragments() | " + ex.Message);
			}
		}

		/// <summary>
		/// Lists .lnk files from the user's and the common desktop whose target cannot be found,
		/// keeping only links that pass every test below. Each kept link becomes a JunkItem sized
		/// by the link file itself.
		/// </summary>
		public void GetDesktopShortcuts()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string userDesktopPath = GetDesktopFolder();
				string commonDesktopPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY);
				FolderScanResult userShortcuts = longPathFile.FindFiles(userDesktopPath, "*.lnk", false, false, false, true, null, true);
				FolderScanResult commonShortcuts = longPathFile.FindFiles(commonDesktopPath, "*.lnk", false, false, false, true, null, true);
				// Redirection stays off through all the target checks and is reverted only after
				// the progress update.
				bool redirectionDisabled = LongPathFile.DisableFsRedirection();
				List<FileInfo> fileInfoList = new List<FileInfo>();
				fileInfoList.AddRange(longPathFile.GetResultFiles(userShortcuts));
				fileInfoList.AddRange(longPathFile.GetResultFiles(commonShortcuts));
				List<JunkItem> items = new List<JunkItem>();
				foreach (FileInfo fileInfo in fileInfoList)
				{
					bool addItem = true;
					if (fileInfo.Exists)
					{
						string targetPath = GetShortcutTargetFile(fileInfo.FullName);
						// A link with an empty target, which includes every failure inside
						// GetShortcutTargetFile, adds no item.
						if (!string.IsNullOrEmpty(targetPath))
						{
							// Targets longer than 255 characters are skipped before any existence
							// check.
							if (targetPath.Length > 255)
							{
								continue;
							}
							// A target that exists as a file or a folder is not listed.
							if (File.Exists(targetPath) || Directory.Exists(targetPath))
							{
								continue;
							}
							if (SystemFacts.Is64BitWindows())
							{
								// On 64-bit Windows the target is also tried with " (x86)"
								// removed. A missing C:\Program Files (x86)\App\a.exe is not
								// listed when C:\Program Files\App\a.exe exists; only File.Exists
								// is used for this form.
								string nativeTargetPath = targetPath.Replace(" (x86)", "");
								if (File.Exists(nativeTargetPath))
								{
									continue;
								}
								nativeTargetPath = null;
							}
							// Targets containing "hcp:", lying on a network path, shaped like
							// "{...}" or containing "installer\" are skipped without further
							// checks.
							if (targetPath.Contains("hcp:"))
							{
								continue;
							}
							if (PathIsNetworkPath(Path.GetDirectoryName(targetPath)))
							{
								continue;
							}
							if (targetPath.StartsWith("{") && targetPath.EndsWith("}"))
							{
								continue;
							}
							if (targetPath.Contains("installer\\"))
							{
								continue;
							}
							string directoryName = Path.GetDirectoryName(targetPath);
							if (!string.IsNullOrEmpty(directoryName))
							{
								// Only targets on a fixed drive are listed; removable, network and
								// optical drives are skipped. A target whose directory part is
								// null or empty skips this test and is listed.
								DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(directoryName));
								if (driveInfo.DriveType != DriveType.Fixed)
								{
									continue;
								}
								driveInfo = null;
							}
							directoryName = null;
							if (addItem)
							{
								JunkItem item = new JunkItem();
								item.Name = fileInfo.FullName;
								item.SetSizeInBytes(fileInfo.Length);
								item.FullPath = fileInfo.FullName;
								item.ShowSize = true;
								item.Size = LongPathFile.ATr(fileInfo.Length);
								// Only the link's bytes go into vqWB inside the loop; the count is
								// added once for the whole list after it.
								pqVB.vqWB += fileInfo.Length;
								items.Add(item);
								item = null;
							}
						}
					}
				}
				if (PrivacyItemResults.ContainsKey("Desktop Shortcuts"))
				{
					PrivacyItemResults.Remove("Desktop Shortcuts");
				}
				PrivacyItemResults.Add("Desktop Shortcuts", items);
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_DESKTOPSHORTCUTS"));
				});
				if (redirectionDisabled)
				{
					LongPathFile.RevertFsRedirection();
				}
				longPathFile = null;
				userShortcuts = null;
				userDesktopPath = null;
				commonShortcuts = null;
				fileInfoList = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getDesktopShortcuts() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects memory.dmp in the Windows folder, *.dmp in its MiniDump folder and *.dmp in
		/// Local AppData's CrashDumps. The three results are stored in that order, nulls included.
		/// </summary>
		public void GetMemoryDumps()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				FolderScanResult memoryDump = longPathFile.FindFiles(folderPath, "memory.dmp", true, true, false, true, null, true);
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "MiniDump");
				FolderScanResult miniDumps = longPathFile.FindFiles(folderPath, "*.dmp", false, true, false, true, null, true);
				folderPath = Path.Combine(GetLocalAppdataFolder(), "CrashDumps");
				FolderScanResult crashDumps = longPathFile.FindFiles(folderPath, "*.dmp", false, true, false, true, null, true);
				if (JunkFileResults.ContainsKey("Memory Dumps"))
				{
					JunkFileResults.Remove("Memory Dumps");
				}
				JunkFileResults.Add("Memory Dumps", new List<FolderScanResult>
				{
					memoryDump,
					miniDumps,
					crashDumps
				});
				if (memoryDump != null)
				{
					pqVB.DqWT += memoryDump.FileCount;
					pqVB.vqWB += memoryDump.TotalBytes;
				}
				if (miniDumps != null)
				{
					pqVB.DqWT += miniDumps.FileCount;
					pqVB.vqWB += miniDumps.TotalBytes;
				}
				if (crashDumps != null)
				{
					pqVB.DqWT += crashDumps.FileCount;
					pqVB.vqWB += crashDumps.TotalBytes;
				}
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_MEMORY_DUMPS"));
				});
				longPathFile = null;
				memoryDump = null;
				folderPath = null;
				miniDumps = null;
				crashDumps = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getMemoryDumps() | " + ex.Message);
			}
		}

		/// <summary>
		/// Builds one JunkItem per file found in five report folders: the archive and queue folders
		/// under common application data and under the user's Local AppData, plus
		/// ElevatedDiagnostics. It then adds one item for each StoreLocation setting found under
		/// HKCU or HKLM.
		/// </summary>
		public void GetWindowsErrorReporting()
		{
			try
			{
				List<JunkItem> items = new List<JunkItem>();
				LongPathFile longPathFile = new LongPathFile();
				string commonArchivePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Windows\\WER\\ReportArchive");
				FolderScanResult commonArchive = longPathFile.FindFiles(commonArchivePath, "", false, true, false, true, null, true);
				string commonQueuePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Windows\\WER\\ReportQueue");
				FolderScanResult commonQueue = longPathFile.FindFiles(commonQueuePath, "", false, true, false, true, null, true);
				string userArchivePath = Path.Combine(GetLocalAppdataFolder(), "Microsoft\\Windows\\WER\\ReportArchive");
				FolderScanResult userArchive = longPathFile.FindFiles(userArchivePath, "", false, true, false, true, null, true);
				string userQueuePath = Path.Combine(GetLocalAppdataFolder(), "Microsoft\\Windows\\WER\\ReportQueue");
				FolderScanResult userQueue = longPathFile.FindFiles(userQueuePath, "", false, true, false, true, null, true);
				string diagnosticsPath = Path.Combine(GetLocalAppdataFolder(), "ElevatedDiagnostics");
				FolderScanResult diagnostics = longPathFile.FindFiles(diagnosticsPath, "", false, true, false, true, null, true);
				List<FileInfo> fileInfoList = new List<FileInfo>();
				fileInfoList.AddRange(longPathFile.GetResultFiles(commonArchive));
				fileInfoList.AddRange(longPathFile.GetResultFiles(commonQueue));
				fileInfoList.AddRange(longPathFile.GetResultFiles(userArchive));
				fileInfoList.AddRange(longPathFile.GetResultFiles(userQueue));
				fileInfoList.AddRange(longPathFile.GetResultFiles(diagnostics));
				// GetResultFiles flattens each result into FileInfo objects in scan order; null
				// entries are skipped, and each file's bytes go into vqWB.
				foreach (FileInfo fileInfo in fileInfoList)
				{
					if (fileInfo != null)
					{
						JunkItem item = new JunkItem();
						item.Name = fileInfo.FullName;
						item.FullPath = fileInfo.FullName;
						item.ShowSize = true;
						item.SetSizeInBytes(fileInfo.Length);
						item.Size = LongPathFile.ATr(fileInfo.Length);
						pqVB.vqWB += fileInfo.Length;
						items.Add(item);
						item = null;
					}
				}
				fileInfoList = null;
				List<RegistryKey> rootKeys = new List<RegistryKey>();
				rootKeys.Add(Registry.CurrentUser);
				rootKeys.Add(Registry.LocalMachine);
				foreach (RegistryKey rootKey in rootKeys)
				{
					if (rootKey != null)
					{
						RegistryKey debugKey = rootKey.OpenSubKey("Software\\Microsoft\\Windows\\Windows Error Reporting\\Debug");
						if (debugKey != null)
						{
							string storeLocation = Convert.ToString(debugKey.GetValue("StoreLocation"));
							if (!string.IsNullOrEmpty(storeLocation))
							{
								// A StoreLocation containing either fixed substring skips that
								// hive; continue moves on to the next root key.
								if (storeLocation.ToLower().Contains("drarotec") || storeLocation.ToLower().Contains("tweaking"))
								{
									continue;
								}
								JunkItem registryItem = new JunkItem();
								// The item's Name joins the key name and the stored path with "!",
								// while FullPath is the key name alone.
								registryItem.Name = debugKey + "!" + storeLocation;
								registryItem.FullPath = debugKey.ToString();
								registryItem.SetSizeInBytes(0L);
								registryItem.ShowSize = true;
								registryItem.Size = "0 bytes";
								items.Add(registryItem);
								registryItem = null;
							}
						}
						debugKey = null;
					}
				}
				rootKeys = null;
				if (PrivacyItemResults.ContainsKey("Windows Error Reporting"))
				{
					PrivacyItemResults.Remove("Windows Error Reporting");
				}
				PrivacyItemResults.Add("Windows Error Reporting", items);
				// DqWT grows by the files and registry items together; vqWB already received each
				// file's bytes in the loop.
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_WINDOWS_ERROR_REPORTING"));
				});
				longPathFile = null;
				commonArchive = null;
				commonArchivePath = null;
				commonQueue = null;
				commonQueuePath = null;
				userArchive = null;
				userArchivePath = null;
				userQueue = null;
				userQueuePath = null;
				diagnostics = null;
				diagnosticsPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getWindowsErrorReporting() | " + ex.Message);
			}
		}

		/// <summary>
		/// Builds one result per folder and pattern; VBG is set before each call that scans with an
		/// empty pattern and cleared before each call that uses a file name, because FindFiles reads that
		/// static filter.
		/// </summary>
		public void GetWindowsLogFiles()
		{
			try
			{
				List<FolderScanResult> results = new List<FolderScanResult>();
				LongPathFile longPathFile = new LongPathFile();
				string folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				// FilePatterns can hold several space-separated patterns, as here with *.log and
				// *.bak, and it is combined with the empty name pattern of this call.
				LongPathFile.FilePatterns = "*.log *.bak";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "*log.txt", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Microsoft.NET");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "inf");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setupapi.dev.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "inf");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setupapi.app.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Panther\\UnattendGC");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setupact.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Panther\\UnattendGC");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setuperr.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Panther");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setupact.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Panther");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "setuperr.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "ModemLogs");
				LongPathFile.FilePatterns = "*.txt";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Performance\\WinSAT");
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "winsat.log", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Debug");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Debug\\UserMode");
				LongPathFile.FilePatterns = "*.log *.bak";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS);
				LongPathFile.FilePatterns = null;
				results.Add(longPathFile.FindFiles(folderPath, "SchedLgU.txt", true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "security\\logs");
				LongPathFile.FilePatterns = "*.log *.old";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "SoftwareDistribution");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "Logs");
				LongPathFile.FilePatterns = "*.log";
				// This call and the Local AppData call below pass false as the sixth argument,
				// where the other scans in this method pass true.
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, false, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\LocalService\\AppData");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\NetworkService\\AppData");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, true, null, true));
				folderPath = Path.Combine(GetLocalAppdataFolder(), "Microsoft\\Windows");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, false, null, true));
				folderPath = Path.Combine(GetAppdataFolder(), "Microsoft\\Windows");
				LongPathFile.FilePatterns = "*.log";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, false, true, false, true, null, true));
				folderPath = Path.Combine(GetLocalAppdataFolder(), "MigWiz");
				LongPathFile.FilePatterns = "*.log *.xml";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				folderPath = Path.Combine(LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_COMMON_APPDATA), "Microsoft\\Dr Watson");
				LongPathFile.FilePatterns = "*.log *.dmp";
				results.Add(longPathFile.FindFiles(folderPath, string.Empty, true, true, false, true, null, true));
				if (JunkFileResults.ContainsKey("Windows Log Files"))
				{
					JunkFileResults.Remove("Windows Log Files");
				}
				JunkFileResults.Add("Windows Log Files", results);
				// Null results stay in the stored list; the totals loop skips them, so only
				// non-null results add counts and bytes.
				if (results != null && results.Count > 0)
				{
					foreach (FolderScanResult result in results)
					{
						if (result != null)
						{
							pqVB.DqWT += result.FileCount;
							pqVB.vqWB += result.TotalBytes;
						}
					}
				}
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_WINDOWS_LOG_FILES"));
				});
				// This final reset is needed because the last scan left FilePatterns set to "*.log
				// *.dmp".
				LongPathFile.FilePatterns = null;
				longPathFile = null;
				folderPath = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getWindowsLogFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Like GetDesktopShortcuts, this lists .lnk files from the user's and the common Start
		/// Menu whose targets are missing. It also skips links this code may not write to, and it
		/// applies a shorter set of target tests.
		/// </summary>
		public void GetStartMenuShortcuts()
		{
			try
			{
				LongPathFile longPathFile = new LongPathFile();
				string userStartMenuPath = Path.Combine(GetAppdataFolder(), "Microsoft\\Windows\\Start Menu");
				string commonStartMenuPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_COMMON_STARTMENU);
				// Here redirection is turned off before the Start Menu scans themselves, not only
				// before the target checks, and it is reverted before the progress update.
				bool redirectionDisabled = LongPathFile.DisableFsRedirection();
				FolderScanResult userShortcuts = null;
				FolderScanResult commonShortcuts = null;
				if (!string.IsNullOrEmpty(userStartMenuPath))
				{
					userShortcuts = longPathFile.FindFiles(userStartMenuPath, "*.lnk", false, false, false, true, null, true);
				}
				if (!string.IsNullOrEmpty(commonStartMenuPath))
				{
					commonShortcuts = longPathFile.FindFiles(commonStartMenuPath, "*.lnk", false, false, false, true, null, true);
				}
				List<FileInfo> fileInfoList = new List<FileInfo>();
				fileInfoList.AddRange(longPathFile.GetResultFiles(userShortcuts));
				fileInfoList.AddRange(longPathFile.GetResultFiles(commonShortcuts));
				List<JunkItem> items = new List<JunkItem>();
				foreach (FileInfo fileInfo in fileInfoList)
				{
					bool addItem = true;
					if (fileInfo.Exists)
					{
						// SecurityManager.IsGranted checks code-access permission to write the
						// link file; when that is not granted, the link is skipped.
						FileIOPermission fileIOPermission = new FileIOPermission(FileIOPermissionAccess.Write, fileInfo.FullName);
						if (!SecurityManager.IsGranted(fileIOPermission))
						{
							continue;
						}
						string targetPath = GetShortcutTargetFile(fileInfo.FullName);
						// GetShortcutTargetFile returns an empty string on failure, but a link with
						// no target path gives null, which is then treated as empty.
						if (targetPath != null && targetPath.Length > 255)
						{
							continue;
						}
						if (!string.IsNullOrEmpty(targetPath))
						{
							if (File.Exists(targetPath))
							{
								continue;
							}
							if (Directory.Exists(targetPath))
							{
								continue;
							}
							if (SystemFacts.Is64BitWindows())
							{
								string nativeTargetPath = targetPath.Replace(" (x86)", "");
								if (File.Exists(nativeTargetPath))
								{
									continue;
								}
								nativeTargetPath = null;
							}
						}
						// Links with an empty or null target reach no item, because both blocks
						// need a non-empty target.
						if (!string.IsNullOrEmpty(targetPath))
						{
							string directoryName = Path.GetDirectoryName(targetPath);
							if (PathIsNetworkPath(directoryName))
							{
								continue;
							}
							// Path.GetPathRoot of the target folder picks the drive, for example
							// "D:\" for D:\Games\x.exe; only fixed drives are kept.
							DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(directoryName));
							if (driveInfo.DriveType != DriveType.Fixed)
							{
								continue;
							}
							driveInfo = null;
							directoryName = null;
							if (addItem)
							{
								JunkItem item = new JunkItem();
								item.Name = fileInfo.FullName;
								item.SetSizeInBytes(fileInfo.Length);
								item.FullPath = fileInfo.FullName;
								item.ShowSize = true;
								item.Size = LongPathFile.ATr(fileInfo.Length);
								pqVB.vqWB += fileInfo.Length;
								items.Add(item);
								item = null;
							}
						}
						targetPath = null;
					}
				}
				if (PrivacyItemResults.ContainsKey("Start Menu Shortcuts"))
				{
					PrivacyItemResults.Remove("Start Menu Shortcuts");
				}
				PrivacyItemResults.Add("Start Menu Shortcuts", items);
				pqVB.DqWT += items.Count;
				if (redirectionDisabled)
				{
					LongPathFile.RevertFsRedirection();
				}
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_START_MENU_SHORTCUTS"));
				});
				longPathFile = null;
				userShortcuts = null;
				userStartMenuPath = null;
				commonShortcuts = null;
				commonStartMenuPath = null;
				fileInfoList = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Engine.cs | getStartMenuShortcuts() | " + ex.Message);
			}
		}

		/// <summary>
		/// Writes a batch file that redirects "ipconfig /displaydns" into DNSDataFile.txt in the
		/// data folder, runs it hidden, and waits for it. The output file's length then serves as
		/// the DNS cache size. Once E6Ww.u6kk is true, which CleanDNSCache sets after flushing, the
		/// whole scan is skipped.
		/// </summary>
		public void GetDNSCache()
		{
			try
			{
				if (!E6Ww.u6kk)
				{
					string dataFilePath = Path.Combine(yDo.DataFolder(), "DNSDataFile.txt");
					string batchFilePath = Path.Combine(yDo.DataFolder(), "dnsfile.bat");
					StreamWriter streamWriter = new StreamWriter(batchFilePath);
					streamWriter.WriteLine("ipconfig /displaydns > \"" + dataFilePath + "\"");
					streamWriter.Close();
					Process process = new Process();
					process.StartInfo.FileName = batchFilePath;
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.StartInfo.CreateNoWindow = true;
					process.Start();
					process.WaitForExit();
					FileInfo fileInfo = new FileInfo(dataFilePath);
					// Only output longer than 116 bytes produces an item. Otherwise the DNS Cache
					// entry is neither replaced nor removed, so an earlier result stays in place.
					if (fileInfo.Exists && fileInfo.Length > 116L)
					{
						JunkItem item = new JunkItem();
						item.Name = "Find DNS Cache";
						item.FullPath = "Temporary database, maintained by a computer's operating system, that contains records of all the recent visits and attempted visits to websites and other internet domains";
						item.SetSizeInBytes(fileInfo.Length);
						item.ShowSize = true;
						item.Size = LongPathFile.ATr(fileInfo.Length);
						if (PrivacyItemResults.ContainsKey("DNS Cache"))
						{
							PrivacyItemResults.Remove("DNS Cache");
						}
						PrivacyItemResults.Add("DNS Cache", new List<JunkItem>
						{
							item
						});
						pqVB.DqWT += 1L;
						pqVB.vqWB += fileInfo.Length;
						i6kl.MainWindow.W6XH(delegate
						{
							i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
							updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_MSG_SC_DNS_CACHE"));
						});
						item = null;
					}
					batchFilePath = null;
					streamWriter = null;
					process = null;
					fileInfo = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("Exception | getDNSCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Runs "ipconfig /flushdns" through a hidden batch file in the data folder and waits for
		/// it to exit. It then sets E6Ww.u6kk, which makes later GetDNSCache calls skip their scan;
		/// the exit code is not checked first.
		/// </summary>
		public void CleanDNSCache()
		{
			try
			{
				string batchFilePath = Path.Combine(yDo.DataFolder(), "dnsCleanFile.bat");
				StreamWriter streamWriter = new StreamWriter(batchFilePath);
				streamWriter.WriteLine("ipconfig /flushdns");
				streamWriter.Close();
				Process process = new Process();
				process.StartInfo.FileName = batchFilePath;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				process.StartInfo.CreateNoWindow = true;
				process.Start();
				process.WaitForExit();
				E6Ww.u6kk = true;
				batchFilePath = null;
				streamWriter = null;
				process = null;
			}
			catch (Exception ex)
			{
				yDo.YDJ("Exception | cleanDNSCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Reads three HKCU search-history keys. For the ACMru key it lists the values of each
		/// subkey and then the key's own values; for the other two keys it lists only their own
		/// values.
		/// </summary>
		public void GetFindAndSearchHistory()
		{
			try
			{
				List<string> keyPaths = new List<string>();
				keyPaths.Add("Software\\Microsoft\\Search Assistant\\ACMru");
				keyPaths.Add("Software\\Microsoft\\Internet Explorer\\Explorer Bars\\{C4EE31F3-4768-11D2-BE5C-00A0C9A83DA1}\\ContainingTextMRU");
				keyPaths.Add("Software\\Microsoft\\Internet Explorer\\Explorer Bars\\{C4EE31F3-4768-11D2-BE5C-00A0C9A83DA1}\\FilesNamedMRU");
				List<JunkItem> items = new List<JunkItem>();
				foreach (string keyPath in keyPaths)
				{
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
					if (registryKey != null)
					{
						if (keyPath == "Software\\Microsoft\\Search Assistant\\ACMru")
						{
							string[] subKeyNames = registryKey.GetSubKeyNames();
							foreach (string subKeyName in subKeyNames)
							{
								RegistryKey subKey = registryKey.OpenSubKey(subKeyName);
								if (subKey != null)
								{
									string[] subValueNames = subKey.GetValueNames();
									if (subValueNames != null)
									{
										foreach (string subValueName in subValueNames)
										{
											if (!string.IsNullOrEmpty(subValueName))
											{
												string subValueData = Convert.ToString(subKey.GetValue(subValueName));
												// The filter here tests value data in any letter
												// case; a null value converts to an empty string and
												// is listed.
												if ((!string.IsNullOrEmpty(subValueData) && subValueData.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(subValueData) && subValueData.ToLower().Contains("tweaking")))
												{
													subValueData = null;
												}
												else
												{
													JunkItem subItem = new JunkItem();
													subItem.Name = subKey + "!" + subValueName;
													// FullPath holds just the key name, while Name adds
													// "!" and the value name; in the MRU scans, both
													// include the value name.
													subItem.FullPath = subKey.ToString();
													subItem.SetSizeInBytes(0L);
													subItem.ShowSize = false;
													subItem.Size = "0 bytes";
													items.Add(subItem);
													subItem = null;
												}
											}
										}
									}
								}
							}
						}
						string[] valueNames = registryKey.GetValueNames();
						if (valueNames != null)
						{
							foreach (string valueName in valueNames)
							{
								if (!string.IsNullOrEmpty(valueName))
								{
									string valueData = Convert.ToString(registryKey.GetValue(valueName));
									if ((!string.IsNullOrEmpty(valueData) && valueData.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(valueData) && valueData.ToLower().Contains("tweaking")))
									{
										valueData = null;
									}
									else
									{
										JunkItem item = new JunkItem();
										item.Name = registryKey + "!" + valueName;
										item.FullPath = registryKey.ToString();
										item.SetSizeInBytes(0L);
										item.ShowSize = false;
										item.Size = "0 bytes";
										items.Add(item);
										item = null;
									}
								}
							}
						}
					}
				}
				if (PrivacyItemResults.ContainsKey("Find and Search History"))
				{
					PrivacyItemResults.Remove("Find and Search History");
				}
				PrivacyItemResults.Add("Find and Search History", items);
				keyPaths = null;
				pqVB.DqWT += items.Count;
				i6kl.MainWindow.W6XH(delegate
				{
					i6kl.MainWindow.JunkScanProgressHandler updateProgress = new i6kl.MainWindow.JunkScanProgressHandler(i6kl.MainWindow.h6CL.SetJunkScanProgress);
					updateProgress(pqVB.DqWT, pqVB.vqWB, IqdW.LoadString("IDS_FINDANDSEARCHHISTORY"));
				});
			}
			catch (Exception ex)
			{
				yDo.YDJ("Exception | getFindAndSearchHistory() | " + ex.Message);
			}
		}

		/// <summary>
		/// Resolves Roaming AppData for the user named in pqVB.iqDm, building the profile path
		/// under Users or Documents and Settings depending on IsVistaOrLater(); with no user name it uses the
		/// running account's folder. An empty result falls back to the APPDATA value under the
		/// registry key from GqUe(). Returns an empty string when everything fails.
		/// </summary>
		public static string GetAppdataFolder()
		{
			string folderPath = string.Empty;
			try
			{
				string userName = pqVB.iqDm;
				if (pqVB.IsVistaOrLater())
				{
					if (!string.IsNullOrEmpty(userName))
					{
						folderPath = pqVB.CombinePath(new string[]
						{
							GetSystemDrive(),
							"Users",
							userName,
							"AppData\\Roaming"
						});
					}
					else
					{
						folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_APPDATA);
					}
				}
				else if (!string.IsNullOrEmpty(userName))
				{
					folderPath = pqVB.CombinePath(new string[]
					{
						GetSystemDrive(),
						"Documents and Settings",
						userName,
						"Application Data"
					});
				}
				else
				{
					folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_APPDATA);
				}
				userName = null;
				if (string.IsNullOrEmpty(folderPath))
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pqVB.GqUe() + "\\Variables");
					if (registryKey != null)
					{
						// GetValue falls back to the empty string when APPDATA is absent, so the
						// method returns an empty string rather than null.
						folderPath = Convert.ToString(registryKey.GetValue("APPDATA", string.Empty));
					}
					registryKey = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getAppdataFolder | Exception | " + ex.Message);
			}
			return folderPath;
		}

		/// <summary>
		/// Uses the same resolution as GetAppdataFolder, aimed at Local AppData. With user name
		/// "guest" on Vista or later, the parts are the system drive, Users, guest and
		/// AppData\Local; before Vista they are Documents and Settings, guest and Local
		/// Settings\Application Data. The registry fallback reads LOCAL_APPDATA.
		/// </summary>
		public static string GetLocalAppdataFolder()
		{
			string folderPath = string.Empty;
			try
			{
				string userName = pqVB.iqDm;
				if (pqVB.IsVistaOrLater())
				{
					if (!string.IsNullOrEmpty(userName))
					{
						folderPath = pqVB.CombinePath(new string[]
						{
							GetSystemDrive(),
							"Users",
							userName,
							"AppData\\Local"
						});
					}
					else
					{
						folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_LOCAL_APPDATA);
					}
				}
				else if (!string.IsNullOrEmpty(userName))
				{
					folderPath = pqVB.CombinePath(new string[]
					{
						GetSystemDrive(),
						"Documents and Settings",
						userName,
						"Local Settings\\Application Data"
					});
				}
				else
				{
					folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_LOCAL_APPDATA);
				}
				userName = null;
				if (string.IsNullOrEmpty(folderPath))
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pqVB.GqUe() + "\\Variables");
					if (registryKey != null)
					{
						folderPath = Convert.ToString(registryKey.GetValue("LOCAL_APPDATA", string.Empty));
					}
					registryKey = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getLocalAppdataFolder | Exception | " + ex.Message);
			}
			return folderPath;
		}

		public static string GetTempFolder()
		{
			// When GetLocalAppdataFolder returns an empty string, Path.Combine yields the relative
			// path "Temp".
			return Path.Combine(GetLocalAppdataFolder(), "Temp");
		}

		/// <summary>
		/// Takes the root of the system directory, for example "C:\" from C:\Windows\system32, and
		/// returns an empty string if that lookup throws.
		/// </summary>
		public static string GetSystemDrive()
		{
			string result;
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(Environment.SystemDirectory);
				result = directoryInfo.Root.ToString();
			}
			catch (Exception ex)
			{
				yDo.YDJ("getSystemDrive | Exception | " + ex.Message);
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Uses the same resolution for the desktop, with Desktop as the last part in both profile
		/// layouts. The shell desktop folder is used when no user name is set, and the registry
		/// fallback reads DESKTOPDIRECTORY.
		/// </summary>
		public static string GetDesktopFolder()
		{
			string folderPath = string.Empty;
			try
			{
				string userName = pqVB.iqDm;
				if (pqVB.IsVistaOrLater())
				{
					if (!string.IsNullOrEmpty(userName))
					{
						folderPath = pqVB.CombinePath(new string[]
						{
							GetSystemDrive(),
							"Users",
							userName,
							"Desktop"
						});
					}
					else
					{
						folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_DESKTOP);
					}
				}
				else if (!string.IsNullOrEmpty(userName))
				{
					folderPath = pqVB.CombinePath(new string[]
					{
						GetSystemDrive(),
						"Documents and Settings",
						userName,
						"Desktop"
					});
				}
				else
				{
					folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_DESKTOP);
				}
				userName = null;
				if (string.IsNullOrEmpty(folderPath))
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pqVB.GqUe() + "\\Variables");
					if (registryKey != null)
					{
						folderPath = Convert.ToString(registryKey.GetValue("DESKTOPDIRECTORY", string.Empty));
					}
					registryKey = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getDektopFolder | Exception | " + ex.Message);
			}
			return folderPath;
		}

		/// <summary>
		/// Uses the same resolution for the Startup folder, whose relative path differs between the
		/// Users and Documents and Settings layouts; the registry fallback reads STARTUP.
		/// </summary>
		public static string GetStartupFolder()
		{
			string folderPath = string.Empty;
			try
			{
				string userName = pqVB.iqDm;
				if (pqVB.IsVistaOrLater())
				{
					if (!string.IsNullOrEmpty(userName))
					{
						folderPath = pqVB.CombinePath(new string[]
						{
							GetSystemDrive(),
							"Users",
							userName,
							"AppData\\Roaming\\Microsoft\\Windows\\Start Menu\\Programs\\Startup"
						});
					}
					else
					{
						folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_STARTUP);
					}
				}
				else if (!string.IsNullOrEmpty(userName))
				{
					folderPath = pqVB.CombinePath(new string[]
					{
						GetSystemDrive(),
						"Documents and Settings",
						userName,
						"Start Menu\\Programs\\Startup"
					});
				}
				else
				{
					folderPath = LongPathFile.GetShellFolderPath(LongPathFile.CSIDL.CSIDL_STARTUP);
				}
				userName = null;
				if (string.IsNullOrEmpty(folderPath))
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pqVB.GqUe() + "\\Variables");
					if (registryKey != null)
					{
						folderPath = Convert.ToString(registryKey.GetValue("STARTUP", string.Empty));
					}
					registryKey = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getStartupFolder | Exception | " + ex.Message);
			}
			return folderPath;
		}

		/// <summary>
		/// Picks the cookie folder by Windows version under the process's USERPROFILE, not under
		/// pqVB.iqDm. IsWindows8(), or version 6.2 or 6.3, gives Roaming ...\Windows\Cookies; XP or
		/// older gives Cookies directly under the profile. Any other version, such as 6.1 or 10.0,
		/// gives Local ...\Windows\INetCookies.
		/// </summary>
		public static string GetCookiesFolderPath()
		{
			string folderPath = string.Empty;
			try
			{
				if (pqVB.IsWindows8())
				{
					folderPath = Path.Combine(GetUserProfilePath(), "AppData\\Roaming\\Microsoft\\Windows\\Cookies");
				}
				else if (pqVB.IsWindowsXPOrOlder())
				{
					folderPath = Path.Combine(GetUserProfilePath(), "Cookies");
				}
				else
				{
					bool isWindows8;
					if (Environment.OSVersion.Version.Major == 6)
					{
						isWindows8 = ((Environment.OSVersion.Version.Minor == 2) || (Environment.OSVersion.Version.Minor == 3));
					}
					else
					{
						isWindows8 = false;
					}
					if (isWindows8)
					{
						folderPath = Path.Combine(GetUserProfilePath(), "AppData\\Roaming\\Microsoft\\Windows\\Cookies");
					}
					else
					{
						folderPath = Path.Combine(GetUserProfilePath(), "AppData\\Local\\Microsoft\\Windows\\INetCookies");
					}
				}
				// The registry COOKIES value, and then SpecialFolder.Cookies, are tried only when
				// the path is empty and the Variables key exists.
				if (string.IsNullOrEmpty(folderPath))
				{
					RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(pqVB.GqUe() + "\\Variables");
					if (registryKey != null)
					{
						folderPath = Convert.ToString(registryKey.GetValue("COOKIES", string.Empty));
						if (string.IsNullOrEmpty(folderPath))
						{
							folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
						}
					}
					registryKey = null;
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getCookiesFolderpath | Exception | " + ex.Message);
			}
			return folderPath;
		}

		/// <summary>
		/// Returns USERPROFILE as set for this process, which is null when the variable is absent;
		/// the empty fallback applies only when reading it throws.
		/// </summary>
		public static string GetUserProfilePath()
		{
			string fallback = string.Empty;
			string result;
			try
			{
				result = Environment.GetEnvironmentVariable("USERPROFILE");
			}
			catch (Exception ex)
			{
				yDo.YDJ("getUserProfilePath() | Exception | " + ex.Message);
				result = fallback;
			}
			return result;
		}

		public static RegistryKey GetCurrentUserRegKey(string userSid = null)
		{
			RegistryKey result;
			try
			{
				result = Registry.CurrentUser;
			}
			catch (Exception ex)
			{
				yDo.YDJ("getCurrentUserRegKey | Exception | " + ex.Message);
				result = Registry.CurrentUser;
			}
			return result;
		}

		/// <summary>
		/// Turns an HKEY_USERS key into a bare account name. For HKEY_USERS\S-1-5-18\Software, the
		/// second path part S-1-5-18 translates to NT AUTHORITY\SYSTEM, and the part after the
		/// backslash, SYSTEM, is returned. Keys in other hives give "All Users", and a null key
		/// gives null.
		/// </summary>
		public static string GetUsernameFromRegistryKey(RegistryKey registryKey)
		{
			string result = null;
			try
			{
				if (registryKey != null)
				{
					if (registryKey.ToString().StartsWith("HKEY_USERS"))
					{
						string sidString = registryKey.ToString().Split(new char[]
						{
							'\\'
						})[1];
						// When Translate throws, the result stays null. When the translated name
						// has no backslash, the split below throws after result was set, so the
						// full translated name is returned.
						result = new SecurityIdentifier(sidString).Translate(typeof(NTAccount)).ToString();
						if (!string.IsNullOrEmpty(result))
						{
							result = result.Split(new char[]
							{
								'\\'
							})[1];
						}
					}
					else
					{
						result = "All Users";
					}
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getUsernameFromSIDString |  RegistryKey : " + Convert.ToString(registryKey) + " | Exception | " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Applies the same SID-to-name translation to a bare SID string; a null SID gives null,
		/// and a failed translation is reported through yDo.YDJ.
		/// </summary>
		public static string GetUsernameFromSidString(string sidString)
		{
			string result = null;
			try
			{
				if (sidString != null)
				{
					result = new SecurityIdentifier(sidString).Translate(typeof(NTAccount)).ToString();
					if (!string.IsNullOrEmpty(result))
					{
						result = result.Split(new char[]
						{
							'\\'
						})[1];
					}
				}
			}
			catch (Exception ex)
			{
				yDo.YDJ("getUsernameFromSIDString |  sidString : " + sidString + " | Exception | " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Resolves a shortcut's target through the Shell.Application COM object, created
		/// late-bound from its ProgID. NameSpace opens the link's folder, ParseName finds the link,
		/// and GetLink yields the ShellLinkObject whose Path is the target. An empty string comes
		/// back when the folder or link cannot be read.
		/// </summary>
		public static string GetShortcutTargetFile(string shortcutPath)
		{
			try
			{
				string directoryName = Path.GetDirectoryName(shortcutPath);
				string fileName = Path.GetFileName(shortcutPath);
				Type shellType = Type.GetTypeFromProgID("Shell.Application");
				object shell = Activator.CreateInstance(shellType);
				Folder folder = (Folder)shellType.InvokeMember("NameSpace", System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[]
				{
					directoryName
				});
				if (folder == null)
				{
					return string.Empty;
				}
				FolderItem folderItem = folder.ParseName(fileName);
				if (folderItem != null)
				{
					try
					{
						// GetLink throws for an item that is not a shortcut; the inner catch turns
						// that into an empty string.
						ShellLinkObject shellLinkObject = (ShellLinkObject)folderItem.GetLink;
						// A target inside the running account's Local AppData is moved under
						// GetLocalAppdataFolder(), which may point at the user in pqVB.iqDm. With
						// the running account's folder C:\Users\admin\AppData\Local and iqDm
						// "guest", C:\Users\admin\AppData\Local\App\a.exe becomes
						// C:\Users\guest\AppData\Local\App\a.exe.
						if (!string.IsNullOrEmpty(shellLinkObject.Path) && shellLinkObject.Path.Contains(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
						{
							string relativePath = shellLinkObject.Path.Substring(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Length);
							relativePath = GetLocalAppdataFolder() + relativePath;
							return relativePath;
						}
						return shellLinkObject.Path;
					}
					catch (Exception ex)
					{
						yDo.YDJ("GetShortcutTargetFile - Inner | Exception | : " + ex.Message);
						return string.Empty;
					}
				}
				shellType = null;
				shell = null;
				folder = null;
				folderItem = null;
				directoryName = null;
				fileName = null;
			}
			catch (Exception ex2)
			{
				yDo.YDJ("GetShortcutTargetFile() | Exception | " + ex2.Message);
			}
			return string.Empty;
		}

		/// <summary>
		/// These dictionaries are static and shared by every JunkScanner instance; each Get* method
		/// writes its own key and replaces that list on every run.
		/// </summary>
		public static Dictionary<string, List<FolderScanResult>> JunkFileResults = new Dictionary<string, List<FolderScanResult>>();

		/// <summary>
		/// Privacy categories hold JunkItem lists; the clipboard category holds a single null item
		/// when the clipboard has no text.
		/// </summary>
		public static Dictionary<string, List<JunkItem>> PrivacyItemResults = new Dictionary<string, List<JunkItem>>();

		/// <summary>
		/// Temporary-file categories; both report-and-log scans write the same "Report and Log
		/// Files" key here.
		/// </summary>
		public static Dictionary<string, List<FolderScanResult>> TempFileResults = new Dictionary<string, List<FolderScanResult>>();

		private SystemCleanerStore helper = new SystemCleanerStore();

		/// <summary>The junk results by category.</summary>
		public static Dictionary<string, List<FolderScanResult>> cT8 { get { return JunkFileResults; } set { JunkFileResults = value; } }

		/// <summary>The privacy results by category.</summary>
		public static Dictionary<string, List<JunkItem>> KTg { get { return PrivacyItemResults; } set { PrivacyItemResults = value; } }

		/// <summary>The temporary file results by category.</summary>
		public static Dictionary<string, List<FolderScanResult>> HT4 { get { return TempFileResults; } set { TempFileResults = value; } }

		/// <summary>The thumbnail cache scan on Windows before Vista: the same folders.</summary>
		public void GetThumbnailCacheXP() { GetThumbnailCache(); }

		/// <summary>
		/// NG1, lT9, AGY and rTS each return what the helper they call returns, adding no logic of
		/// their own.
		/// </summary>
		public static string NG1() { return GetAppdataFolder(); }

		public static string lT9() { return GetStartupFolder(); }

		public static string AGY() { return GetSystemDrive(); }

		public static RegistryKey rTS(string userSid) { return GetCurrentUserRegKey(userSid); }

		public static List<KeyValuePair<string, List<FileInfo>>> FileGroups = new List<KeyValuePair<string, List<FileInfo>>>();

		/// <summary>
		/// The overview's figures of the startup or uninstall manager's last scan (MainWindow.SetStartupManagerTabItemsValue, SetUninstallManagerTabItemsValue):
		/// the items its list holds (pqVB.fqtt, Xqtk); the managers keep no size, and their scan is
		/// dated now. There are none before the manager has scanned.
		/// </summary>
		public static void GetManagerScanFigures(SavedScans.eScanFile file, i6kl.MainWindow owner, out bool isValidRes, out long count, out long size, out bool isValidFile, out DateTime date, i6kl.MainWindow.ScanTypeArea area, bool add)
		{
			// Startup reads pqVB.fqtt and Uninstall reads pqVB.Xqtk; any other area gives 0.
			count = area == i6kl.MainWindow.ScanTypeArea.Startup ? cqVA.pqVB.fqtt : area == i6kl.MainWindow.ScanTypeArea.Uninstall ? cqVA.pqVB.Xqtk : 0;
			size = 0;
			date = DateTime.Now;
			// Both flags follow the count: 12 startup items make isValidRes and isValidFile true,
			// while 0 makes both false.
			isValidRes = isValidFile = count > 0;
		}
	}
}
