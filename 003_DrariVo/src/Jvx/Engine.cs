/*
 * Finds files, registry values and other data that can be cleaned, grouped into named categories
 * such as temp and log folders, dump files, error reports, broken shortcuts, MRU and
 * search-history values, clipboard text and the DNS cache. Folder scans go through a PqA or ymf
 * scanner, and their B10 results are stored in ScannedDirectories or ScannedJunkDirectories, while
 * single entries become tPXA.PPXt items in ScannedItems. Most methods also add to running count
 * and byte totals kept as static fields on GPkA, then pass those totals to UP29.vP2g.rPB5. Scanner
 * filters are static fields on PqA and ymf, so a method sets them just before its scan and clears
 * them afterwards. The static folder helpers at the end resolve per-user paths from GPkA.aPic and
 * fall back to shell folders and a registry Variables key.
 */
using a1K;
using gPkG;
using hCK;
using Imi;
using Microsoft.Win32;
using Nqo;
using OqG;
using sqa;
using Shell32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using UP29;
using YBY;

namespace Jvx
{
	/// <summary>
	/// Holds no per-call state of its own: results and totals live in static fields, so every
	/// Engine instance reads and writes the same collections.
	/// </summary>
	public class Engine
	{
		/// <summary>
		/// Per-category folder scan results from the PqA scanner, keyed by a display name. A list
		/// can hold null entries when a scan returned nothing, so readers must check each B10.
		/// </summary>
		public static Dictionary<string, List<B10>> ScannedDirectories = new Dictionary<string, List<B10>>();

		/// <summary>
		/// Per-category lists of single items such as registry values, shortcuts and one-item
		/// summaries. The Clipboard category holds a one-element list containing null when the
		/// clipboard had no text.
		/// </summary>
		public static Dictionary<string, List<tPXA.PPXt>> ScannedItems = new Dictionary<string, List<tPXA.PPXt>>();

		/// <summary>
		/// Same shape as ScannedDirectories, but filled from the ymf scanner's UOM results. Report
		/// and Log Files is written here by both the normal and the XP variant, so whichever runs
		/// last wins.
		/// </summary>
		public static Dictionary<string, List<B10>> ScannedJunkDirectories = new Dictionary<string, List<B10>>();

		/// <summary>
		/// A list of pairs rather than a dictionary, so it keeps insertion order and allows
		/// repeated keys.
		/// </summary>
		public static List<KeyValuePair<string, List<FileInfo>>> FileGroups = new List<KeyValuePair<string, List<FileInfo>>>();

		private xC0 helper = new xC0();

		/// <summary>
		/// Win32 clipboard calls used only by GetClipboardText, which must open the clipboard, lock
		/// the handle, copy, unlock and close, in that order.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr GetClipboardData(uint format);

		[DllImport("user32.dll")]
		private static extern bool IsClipboardFormatAvailable(uint format);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool CloseClipboard();

		[DllImport("kernel32.dll")]
		private static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll")]
		private static extern bool GlobalUnlock(IntPtr hMem);

		/// <summary>
		/// Used by both shortcut scans to drop targets whose folder lies on a network path.
		/// </summary>
		[DllImport("Shlwapi.dll")]
		public static extern bool PathIsNetworkPath(string pszPath);

		/// <summary>
		/// Scans the Defender definition backup folder under common app data with cmJ, passing it
		/// the current hPQT and zPQI totals, and stores the single result under its category. The
		/// found counts go into the fPcz/zPQW pair, not into hPQT/zPQI.
		/// </summary>
		public void GetBackupCopiesOfWindows()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_COMMON_APPDATA), "Microsoft\\Windows Defender\\Definition Updates\\Backup");
				B10 directoryItems = scanner.cmJ(GPkA.hPQT, GPkA.zPQI, text, "", false, true, false, true, null);
				// Dictionary.Add throws on an existing key, so every method removes its old entry
				// first. A rescan therefore replaces the category instead of failing.
				if (Engine.ScannedDirectories.ContainsKey("Backup copies of Windows"))
				{
					Engine.ScannedDirectories.Remove("Backup copies of Windows");
				}
				Engine.ScannedDirectories.Add("Backup copies of Windows", new List<B10>
				{
					directoryItems
				});
				// A null result is still stored above, but it adds nothing to the totals.
				if (directoryItems != null)
				{
					GPkA.fPcz += directoryItems.i1L;
					GPkA.zPQW += directoryItems.G16;
				}
				scanner = null;
				directoryItems = null;
				text = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getBackupCopiesOfWindows() | " + ex.Message);
			}
		}

		/// <summary>
		/// Follows the same pattern as GetBackupCopiesOfWindows for Downloaded Program Files under
		/// the Windows directory, but it updates no totals.
		/// </summary>
		public void GetDownloadedProgramFiles()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Downloaded Program Files");
				B10 directoryItems = scanner.cmJ(GPkA.hPQT, GPkA.zPQI, text, "", false, true, false, true, null);
				if (Engine.ScannedDirectories.ContainsKey("Downloaded Program Files"))
				{
					Engine.ScannedDirectories.Remove("Downloaded Program Files");
				}
				Engine.ScannedDirectories.Add("Downloaded Program Files", new List<B10>
				{
					directoryItems
				});
				scanner = null;
				directoryItems = null;
				text = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getDownloadedProgramFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans the resolved desktop folder with two extra static criteria on PqA and records the
		/// result as Recently Used Programs. Found items are added to both total pairs, hPQT/zPQI
		/// and fPcz/zPQW, and the progress callback receives only the first pair.
		/// </summary>
		public void GetRecentlyUsedProgramsDocuments()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Engine.GetDesktopFolder();
				// XmN and gmo are static and apply to any PqA scan until they are reset to null
				// below, so they must be set right before this scan.
				PqA.XmN = "0 KB";
				PqA.gmo = "=";
				B10 directoryItems = scanner.emK(text, "", true, true, false, true, null);
				if (directoryItems != null)
				{
					GPkA.hPQT += directoryItems.i1L;
					GPkA.zPQI += directoryItems.G16;
					// The delegate builds an sEMh around tPJb.oPRj and invokes it with the totals.
					// Because it reads the static fields when it runs, it sees their values at
					// that moment, not the values at the time it was created.
					UP29.vP2g.rPB5(delegate()
					{
						new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
					});
				}
				if (Engine.ScannedDirectories.ContainsKey("Recently Used Programs"))
				{
					Engine.ScannedDirectories.Remove("Recently Used Programs");
				}
				Engine.ScannedDirectories.Add("Recently Used Programs", new List<B10>
				{
					directoryItems
				});
				if (directoryItems != null)
				{
					GPkA.fPcz += directoryItems.i1L;
					GPkA.zPQW += directoryItems.G16;
				}
				PqA.XmN = null;
				PqA.gmo = null;
				scanner = null;
				directoryItems = null;
				text = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getRecentlyUsedPrograms_Documents() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects *.log files from one vendor folder under roaming app data and *.lst files from
		/// one under local app data. One scanner is reused, and the static OmH filter is switched
		/// between the two scans. Both results are stored, in that order, under one category.
		/// </summary>
		public void GetLogFilesActivityTraces()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(Engine.GetAppdataFolder(), "Apple Computer\\Logs");
				// OmH is an extra static name filter. It is reassigned before the second scan and
				// cleared at the end, so later PqA scans are not affected by it.
				PqA.OmH = "*.log";
				B10 directoryItems = scanner.emK(text, "", false, true, false, true, null);
				if (directoryItems != null)
				{
					GPkA.hPQT += directoryItems.i1L;
					GPkA.zPQI += directoryItems.G16;
					UP29.vP2g.rPB5(delegate()
					{
						new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
					});
				}
				string text2 = Path.Combine(Engine.GetLocalAppdataFolder(), "Adobe\\Acrobat");
				PqA.OmH = "*.lst";
				B10 directoryItems2 = scanner.emK(text2, "", false, true, false, true, null);
				if (directoryItems2 != null)
				{
					GPkA.hPQT += directoryItems2.i1L;
					GPkA.zPQI += directoryItems2.G16;
					UP29.vP2g.rPB5(delegate()
					{
						new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
					});
				}
				if (Engine.ScannedDirectories.ContainsKey("Log Files and activity traces"))
				{
					Engine.ScannedDirectories.Remove("Log Files and activity traces");
				}
				Engine.ScannedDirectories.Add("Log Files and activity traces", new List<B10>
				{
					directoryItems,
					directoryItems2
				});
				PqA.OmH = null;
				scanner = null;
				directoryItems = null;
				text = null;
				text2 = null;
				directoryItems2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getLogFiles_ActivityTraces() | " + ex.Message);
			}
		}

		/// <summary>
		/// Searches the 32-bit and 64-bit .NET Framework folders of the Windows directory. In every
		/// version subfolder it looks for subfolders whose names contain SetupCache and scans each
		/// one. For example, Framework64\v4.0\SetupCache is found at depth two, but SetupCache
		/// folders at other depths are not searched.
		/// </summary>
		public void GetDotNetUnnecessaryFiles()
		{
			try
			{
				List<B10> list = new List<B10>();
				PqA scanner = new PqA();
				string[] array = new string[]
				{
					"Microsoft.NET\\Framework",
					"Microsoft.NET\\Framework64"
				};
				// The bound 2 matches the two entries in array, so adding a framework root means
				// changing both.
				for (int i = 0; i < 2; i++)
				{
					string path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), array[i]);
					DirectoryInfo directoryInfo = new DirectoryInfo(path);
					// A missing root is skipped, so GetDirectories is never called on it.
					if (directoryInfo.Exists)
					{
						DirectoryInfo[] directories = directoryInfo.GetDirectories();
						for (int j = 0; j < directories.Length; j++)
						{
							DirectoryInfo[] directories2 = directories[j].GetDirectories("*SetupCache*");
							for (int k = 0; k < directories2.Length; k++)
							{
								DirectoryInfo directoryInfo2 = directories2[k];
								B10 directoryItems = scanner.emK(directoryInfo2.FullName, string.Empty, false, false, false, true, null);
								// Only non-null results are kept, so unlike most categories this
								// list has no null entries and may be empty.
								if (directoryItems != null)
								{
									list.Add(directoryItems);
									GPkA.hPQT += directoryItems.i1L;
									GPkA.zPQI += directoryItems.G16;
									UP29.vP2g.rPB5(delegate()
									{
										new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
									});
								}
							}
						}
					}
				}
				if (Engine.ScannedDirectories.ContainsKey("Unnecessary Files - Dot Net"))
				{
					Engine.ScannedDirectories.Remove("Unnecessary Files - Dot Net");
				}
				Engine.ScannedDirectories.Add("Unnecessary Files - Dot Net", list);
				scanner = null;
				array = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getDotNetUnnecessaryFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Gathers font cache .dat files from three places: the LocalService local app data folder,
		/// the system directory and the resolved local app data folder. The results are stored in
		/// reverse scan order, and all three are added to hPQT/zPQI before a single progress
		/// update.
		/// </summary>
		public void GetWPFFontFiles()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\LocalService\\AppData\\Local");
				B10 directoryItems = scanner.emK(text, "*FontCache*.dat", true, true, false, true, null);
				// Yma returns a flag that decides whether the paired Xml call runs afterwards.
				// Only the system directory scan happens between the two calls.
				bool flag = PqA.Yma();
				string text2 = PqA.vmg(PqA.CSIDL.CSIDL_SYSTEM);
				// With both OmH and a pattern set, this scan receives two name filters at once.
				// OmH is cleared right after, so the local app data scan uses only its pattern.
				PqA.OmH = "*.dat";
				B10 directoryItems2 = scanner.emK(text2, "*fntcache*.dat", true, true, false, true, null);
				if (flag)
				{
					PqA.Xml();
				}
				PqA.OmH = null;
				string text3 = Engine.GetLocalAppdataFolder();
				B10 directoryItems3 = scanner.emK(text3, "*gdipfontcachev1*.dat", true, true, false, true, null);
				if (directoryItems3 != null)
				{
					GPkA.hPQT += directoryItems3.i1L;
					GPkA.zPQI += directoryItems3.G16;
				}
				if (directoryItems2 != null)
				{
					GPkA.hPQT += directoryItems2.i1L;
					GPkA.zPQI += directoryItems2.G16;
				}
				if (directoryItems != null)
				{
					GPkA.hPQT += directoryItems.i1L;
					GPkA.zPQI += directoryItems.G16;
				}
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				if (Engine.ScannedDirectories.ContainsKey("Unnecessary Files - WPF Font"))
				{
					Engine.ScannedDirectories.Remove("Unnecessary Files - WPF Font");
				}
				Engine.ScannedDirectories.Add("Unnecessary Files - WPF Font", new List<B10>
				{
					directoryItems3,
					directoryItems2,
					directoryItems
				});
				scanner = null;
				directoryItems3 = null;
				text3 = null;
				text = null;
				directoryItems = null;
				text2 = null;
				directoryItems2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getWPFFontFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans the user temp folder and the Windows temp folder with the ymf scanner and stores
		/// them as Temporary Files, with the Windows temp result first. The totals are not updated
		/// here.
		/// </summary>
		public void GetTemporaryFiles()
		{
			try
			{
				ymf junkScanner = new ymf();
				string text = Engine.GetTempFolder();
				B10 directoryItems = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, string.Empty, false, false, true, false, null);
				// ymf has its own rOn folder lookup, separate from PqA.vmg, so junk scans resolve
				// their folders through ymf.
				string text2 = Path.Combine(ymf.rOn(ymf.CSIDL.CSIDL_WINDOWS), "temp");
				B10 directoryItems2 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text2, string.Empty, false, false, true, false, null);
				if (Engine.ScannedJunkDirectories.ContainsKey("Temporary Files"))
				{
					Engine.ScannedJunkDirectories.Remove("Temporary Files");
				}
				Engine.ScannedJunkDirectories.Add("Temporary Files", new List<B10>
				{
					directoryItems2,
					directoryItems
				});
				junkScanner = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getTemporaryFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans *.db files in the Explorer folder under local app data, then *thm*.tmp files in
		/// its ThumbCacheToDelete subfolder, and stores both results under Thumbnail Cache.
		/// </summary>
		public void GetThumbnailCache()
		{
			try
			{
				ymf junkScanner = new ymf();
				string text = Path.Combine(Engine.GetLocalAppdataFolder(), "Microsoft\\Windows\\Explorer");
				// uON is ymf's static filter. It is cleared before the second scan, so the
				// subfolder scan relies only on its *thm*.tmp pattern.
				ymf.uON = "*.db";
				B10 directoryItems = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "", true, true, false, true, null);
				ymf.uON = null;
				// text is reused and now names the subfolder below the Explorer folder.
				text = Path.Combine(text, "ThumbCacheToDelete");
				B10 directoryItems2 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "*thm*.tmp", true, true, false, true, null);
				if (Engine.ScannedJunkDirectories.ContainsKey("Thumbnail Cache"))
				{
					Engine.ScannedJunkDirectories.Remove("Thumbnail Cache");
				}
				Engine.ScannedJunkDirectories.Add("Thumbnail Cache", new List<B10>
				{
					directoryItems,
					directoryItems2
				});
				junkScanner = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getThumbnailCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Builds Report and Log Files from two vendor catalog folders and the logging directory
		/// configured for WMI under HKLM. The list is ordered roaming catalog, local database, WMI
		/// log. The WMI entry stays null when the key, its value or the directory is missing.
		/// Totals are not changed.
		/// </summary>
		public void GetReportAndLogFiles()
		{
			try
			{
				B10 directoryItems = null;
				ymf junkScanner = new ymf();
				string text = Path.Combine(Engine.GetAppdataFolder(), "ACD Systems\\Catalogs");
				B10 directoryItems2 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "", false, true, false, true, null);
				text = Path.Combine(Engine.GetLocalAppdataFolder(), "Google\\Picasa2\\db2");
				B10 directoryItems3 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "", false, true, false, true, null);
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\WBEM\\\\CIMOM");
				// A missing key leaves directoryItems null, and that null is still added to the
				// list.
				if (registryKey != null)
				{
					string text2 = Convert.ToString(registryKey.GetValue("Logging Directory"));
					if (!string.IsNullOrEmpty(text2))
					{
						// VO6 returns a flag. When it is true, hOS must run afterwards to undo
						// VO6's change, so the two calls bracket both Directory.Exists and the UOM
						// scan.
						bool getWOW64FsRedirection = ymf.VO6();
						if (Directory.Exists(text2))
						{
							directoryItems = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text2, "", false, true, false, true, null);
						}
						if (getWOW64FsRedirection)
						{
							ymf.hOS();
						}
					}
					text2 = null;
				}
				if (Engine.ScannedJunkDirectories.ContainsKey("Report and Log Files"))
				{
					Engine.ScannedJunkDirectories.Remove("Report and Log Files");
				}
				Engine.ScannedJunkDirectories.Add("Report and Log Files", new List<B10>
				{
					directoryItems2,
					directoryItems3,
					directoryItems
				});
				junkScanner = null;
				directoryItems2 = null;
				text = null;
				directoryItems3 = null;
				directoryItems = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getReportAndLogFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Variant of GetReportAndLogFiles that replaces the vendor folders with the Dr Watson
		/// folders in roaming and common app data. It adds all three results into the nPQu/UPQU
		/// total pair. It writes the same category key, so running both methods keeps only the
		/// later result.
		/// </summary>
		public void GetReportAndLogFilesXP()
		{
			try
			{
				B10 directoryItems = null;
				ymf junkScanner = new ymf();
				string text = Path.Combine(Engine.GetAppdataFolder(), "Microsoft\\Dr Watson");
				B10 directoryItems2 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "", false, true, false, true, null);
				string text2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Microsoft\\Dr Watson");
				B10 directoryItems3 = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text2, "", false, true, false, true, null);
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\Microsoft\\\\WBEM\\\\CIMOM");
				if (registryKey != null)
				{
					string text3 = Convert.ToString(registryKey.GetValue("Logging Directory"));
					if (!string.IsNullOrEmpty(text3))
					{
						bool getWOW64FsRedirection = ymf.VO6();
						if (Directory.Exists(text3))
						{
							directoryItems = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text3, "", false, true, false, true, null);
						}
						if (getWOW64FsRedirection)
						{
							ymf.hOS();
						}
					}
					text3 = null;
				}
				if (directoryItems2 != null)
				{
					GPkA.nPQu += directoryItems2.i1L;
					GPkA.UPQU += directoryItems2.G16;
				}
				if (directoryItems3 != null)
				{
					GPkA.nPQu += directoryItems3.i1L;
					GPkA.UPQU += directoryItems3.G16;
				}
				if (directoryItems != null)
				{
					GPkA.nPQu += directoryItems.i1L;
					GPkA.UPQU += directoryItems.G16;
				}
				if (Engine.ScannedJunkDirectories.ContainsKey("Report and Log Files"))
				{
					Engine.ScannedJunkDirectories.Remove("Report and Log Files");
				}
				Engine.ScannedJunkDirectories.Add("Report and Log Files", new List<B10>
				{
					directoryItems2,
					directoryItems3,
					directoryItems
				});
				junkScanner = null;
				directoryItems2 = null;
				text = null;
				directoryItems3 = null;
				text2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getReportAndLogFiles_XP() | " + ex.Message);
			}
		}

		/// <summary>
		/// Finds *.pf files in the Windows Prefetch folder, with ymf.HOt set to MOD_SC and ymf.QOG
		/// set to a cutoff seven days before now. For example, a scan at noon passes noon of the
		/// day a week earlier as the cutoff.
		/// </summary>
		public void GetOldPrefetchData()
		{
			try
			{
				ymf junkScanner = new ymf();
				string text = Path.Combine(ymf.rOn(ymf.CSIDL.CSIDL_WINDOWS), "Prefetch");
				ymf.uON = "*.pf";
				ymf.HOt = "MOD_SC";
				DateTime now = DateTime.Now;
				// AddDays(-7.0) subtracts seven 24-hour days from the local time.
				ymf.QOG = now.AddDays(-7.0);
				B10 directoryItems = junkScanner.UOM(GPkA.HPQr, GPkA.FPQe, text, "", true, true, false, true, null);
				if (Engine.ScannedJunkDirectories.ContainsKey("Old Prefetch Data"))
				{
					Engine.ScannedJunkDirectories.Remove("Old Prefetch Data");
				}
				Engine.ScannedJunkDirectories.Add("Old Prefetch Data", new List<B10>
				{
					directoryItems
				});
				ymf.uON = null;
				ymf.HOt = null;
				junkScanner = null;
				directoryItems = null;
				text = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getOldPrefetchData() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans the Windows directory twice with cmJ, each time with a different uninstall name
		/// pattern as the last argument, and adds both results to the nPQu/UPQU totals. Unlike most
		/// PqA scans here, it passes HPQr/FPQe into cmJ.
		/// </summary>
		public void GetHotfixUninstaller()
		{
			try
			{
				PqA scanner = new PqA();
				string text = PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				B10 directoryItems = scanner.cmJ(GPkA.HPQr, GPkA.FPQe, text, "", false, true, false, true, "$MSI31Uninstall_KB*$");
				PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				B10 directoryItems2 = scanner.cmJ(GPkA.HPQr, GPkA.FPQe, text, "", false, true, false, true, "$NtUninstallKB*$");
				if (directoryItems != null)
				{
					GPkA.nPQu += directoryItems.i1L;
					GPkA.UPQU += directoryItems.G16;
				}
				if (directoryItems2 != null)
				{
					GPkA.nPQu += directoryItems2.i1L;
					GPkA.UPQU += directoryItems2.G16;
				}
				if (Engine.ScannedDirectories.ContainsKey("Hot Fix Uninstaller"))
				{
					Engine.ScannedDirectories.Remove("Hot Fix Uninstaller");
				}
				Engine.ScannedDirectories.Add("Hot Fix Uninstaller", new List<B10>
				{
					directoryItems,
					directoryItems2
				});
				scanner = null;
				text = null;
				directoryItems = null;
				directoryItems2 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getHotfixUninstaller() | " + ex.Message);
			}
		}

		/// <summary>
		/// Reads clipboard text through Win32. It returns null when the format is unavailable, the
		/// clipboard cannot be opened, or the data handle or its lock is zero. CloseClipboard runs
		/// on every path that opened the clipboard, and the string is copied out before
		/// GlobalUnlock.
		/// </summary>
		public static string GetClipboardText()
		{
			string empty;
			// 13u is the clipboard format requested here and again in GetClipboardData. Both calls
			// must use the same value, and the data is read back with PtrToStringUni.
			if (!Engine.IsClipboardFormatAvailable(13u))
			{
				empty = null;
			}
			else if (!Engine.OpenClipboard(IntPtr.Zero))
			{
				empty = null;
			}
			else
			{
				string result = null;
				IntPtr clipboardData = Engine.GetClipboardData(13u);
				if (clipboardData != IntPtr.Zero)
				{
					IntPtr intPtr = Engine.GlobalLock(clipboardData);
					if (intPtr != IntPtr.Zero)
					{
						result = Marshal.PtrToStringUni(intPtr);
						Engine.GlobalUnlock(intPtr);
					}
				}
				Engine.CloseClipboard();
				empty = result;
			}
			return empty;
		}

		/// <summary>
		/// Measures clipboard text by writing it to ClipboardText.txt in the OB3.oBK folder and
		/// reading the file's length. File.WriteAllText uses UTF-8 without a byte order mark, so
		/// "abc" gives 3 bytes while a non-ASCII letter counts two or more. The result is one item
		/// that adds 1 to hPQT and the byte length to zPQI.
		/// </summary>
		public void GetClipboardTextSize()
		{
			try
			{
				string text = Engine.GetClipboardText();
				// Empty or missing text is recorded as a list holding one null item, so the
				// Clipboard key exists after every call that does not throw.
				if (string.IsNullOrEmpty(text))
				{
					if (Engine.ScannedItems.ContainsKey("Clipboard"))
					{
						Engine.ScannedItems.Remove("Clipboard");
					}
					Engine.ScannedItems.Add("Clipboard", new List<tPXA.PPXt>
					{
						null
					});
				}
				else
				{
					string text2 = Path.Combine(OB3.oBK(), "ClipboardText.txt");
					File.WriteAllText(text2, text);
					FileInfo fileInfo = new FileInfo(text2);
					if (fileInfo.Exists)
					{
						tPXA.PPXt pPXt = new tPXA.PPXt();
						pPXt.Name = "Find Clipboard Data";
						pPXt.FullPath = "Find Clipboard Data";
						pPXt.BPXz(fileInfo.Length);
						pPXt.ShowSize = true;
						pPXt.Size = PqA.rm8(fileInfo.Length);
						if (Engine.ScannedItems.ContainsKey("Clipboard"))
						{
							Engine.ScannedItems.Remove("Clipboard");
						}
						Engine.ScannedItems.Add("Clipboard", new List<tPXA.PPXt>
						{
							pPXt
						});
						GPkA.hPQT += 1L;
						GPkA.zPQI += fileInfo.Length;
						pPXt = null;
						UP29.vP2g.rPB5(delegate()
						{
							new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
						});
					}
				}
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getClipboardTextSize() | " + ex.Message);
			}
		}

		/// <summary>
		/// Runs ClearClipboard on a new single-threaded apartment thread and waits for it, because
		/// Windows Forms clipboard calls require an STA thread. The caller blocks until that thread
		/// ends.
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
				OB3.cBM("Exception | deleteClipbardText() | " + ex.Message);
			}
		}

		public void ClearClipboard()
		{
			System.Windows.Forms.Clipboard.Clear();
		}

		/// <summary>
		/// Lists the values under HKCU Software\Microsoft\Ftp\Accounts and under each of its direct
		/// subkeys as zero-size items, each named by the key path, "!" and the value name. Values
		/// whose data contains either of two fixed words, compared in lower case, are left out.
		/// Only the item count is added to hPQT; zPQI does not change.
		/// </summary>
		public void GetNetworkPasswords()
		{
			try
			{
				List<tPXA.PPXt> list = new List<tPXA.PPXt>();
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Ftp\\Accounts");
				if (registryKey != null)
				{
					foreach (string name in registryKey.GetValueNames())
					{
						string text = Convert.ToString(registryKey.GetValue(name));
						if ((!string.IsNullOrEmpty(text) && text.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text) && text.ToLower().Contains("tweaking")))
						{
							text = null;
						}
						else
						{
							tPXA.PPXt item = new tPXA.PPXt();
							item.ShowSize = false;
							// Concat calls ToString on the RegistryKey, which gives its full name,
							// so an entry reads like
							// HKEY_CURRENT_USER\Software\Microsoft\Ftp\Accounts!Server.
							item.Name = string.Concat(new object[]
							{
								registryKey,
								"!",
								name
							});
							item.FullPath = string.Concat(new object[]
							{
								registryKey,
								"!",
								name
							});
							item.BPXz(0L);
							item.Size = "0 bytes";
							list.Add(item);
						}
					}
					foreach (string name2 in registryKey.GetSubKeyNames())
					{
						// Each subkey is reopened from HKCU by its full path rather than through
						// registryKey.OpenSubKey.
						RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Ftp\\Accounts\\" + name2);
						if (registryKey2 != null)
						{
							foreach (string text2 in registryKey2.GetValueNames())
							{
								string text3 = Convert.ToString(registryKey2.GetValue(text2));
								if ((!string.IsNullOrEmpty(text3) && text3.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text3) && text3.ToLower().Contains("tweaking")))
								{
									text3 = null;
								}
								else
								{
									tPXA.PPXt item2 = new tPXA.PPXt();
									item2.ShowSize = false;
									item2.Name = string.Concat(new object[]
									{
										registryKey2,
										"!",
										text2
									});
									item2.FullPath = string.Concat(new object[]
									{
										registryKey2,
										"!",
										text2
									});
									item2.BPXz(0L);
									item2.Size = "0 bytes";
									list.Add(item2);
								}
							}
						}
					}
				}
				if (Engine.ScannedItems.ContainsKey("Network Passwords"))
				{
					Engine.ScannedItems.Remove("Network Passwords");
				}
				Engine.ScannedItems.Add("Network Passwords", list);
				GPkA.hPQT += (long)list.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getNetworkPasswords() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects value names as zero-size items from nine HKCU Explorer and DirectX keys, then
		/// from the DirectDraw and Direct3D keys in the 32-bit view of HKLM. Most keys contribute
		/// all their values. The Direct3D keys contribute only Name, and the DirectInput key only
		/// Id and Name, each only when its data is non-empty. Only the item count reaches hPQT.
		/// </summary>
		public void GetOtherExplorerMRUs()
		{
			try
			{
				List<string> list = new List<string>
				{
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\ComDlg32",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FindComputerMRU",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\PrnPortsMRU",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Map Network Drive MRU",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\ComputerDescriptions",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Wallpaper\\MRU",
					"Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\TypedPaths",
					"Software\\Microsoft\\Direct3D\\MostRecentApplication",
					"Software\\Microsoft\\DirectInput\\MostRecentApplication"
				};
				List<tPXA.PPXt> list2 = new List<tPXA.PPXt>();
				foreach (string name in list)
				{
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name);
					if (registryKey != null)
					{
						string[] array = null;
						if (name == "Software\\Microsoft\\Direct3D\\MostRecentApplication")
						{
							string text = Convert.ToString(registryKey.GetValue("Name"));
							if (!string.IsNullOrEmpty(text))
							{
								array = new string[] { "Name" };
							}
							text = null;
						}
						else if (name == "Software\\Microsoft\\DirectInput\\MostRecentApplication")
						{
							// The two slots stay null when their value is empty, and the loop
							// below skips null names, so this key yields 0, 1 or 2 items.
							array = new string[2];
							string text = Convert.ToString(registryKey.GetValue("Id"));
							if (!string.IsNullOrEmpty(text))
							{
								array[0] = "Id";
							}
							string text2 = Convert.ToString(registryKey.GetValue("Name"));
							if (!string.IsNullOrEmpty(text2))
							{
								array[1] = "Name";
							}
							text = null;
							text2 = null;
						}
						else
						{
							array = registryKey.GetValueNames();
						}
						if (array != null)
						{
							foreach (string text3 in array)
							{
								if (!string.IsNullOrEmpty(text3))
								{
									string text4 = Convert.ToString(registryKey.GetValue(text3));
									// Here the two-word exclusion tests the value name, not the
									// value data read into text4.
									if (!((!string.IsNullOrEmpty(text3) && text3.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text3) && text3.ToLower().Contains("tweaking"))))
									{
										tPXA.PPXt item = new tPXA.PPXt();
										item.Name = string.Concat(new object[]
										{
											registryKey,
											"!",
											text3
										});
										item.FullPath = registryKey.ToString() + "!" + text3;
										item.BPXz(0L);
										item.ShowSize = false;
										item.Size = "0 bytes";
										list2.Add(item);
									}
								}
							}
						}
					}
				}
				List<string> list3 = new List<string>
				{
					"Software\\Microsoft\\DirectDraw\\MostRecentApplication",
					"Software\\Microsoft\\Direct3D\\MostRecentApplication"
				};
				foreach (string name3 in list3)
				{
					// pqH.PqX opens the HKLM base key with the X86 hive type, so these keys are
					// read from the 32-bit view. The base key is opened again on every pass of the
					// loop.
					RegistryKey registryKey2 = Nqo.pqH.PqX(RegistryHive.LocalMachine, Nqo.pqH.RegistryHiveType.X86);
					if (registryKey2 != null)
					{
						RegistryKey registryKey3 = registryKey2.OpenSubKey(name3);
						if (registryKey3 != null)
						{
							string[] array3 = null;
							string text5 = registryKey3.ToString();
							string text6 = text5;
							// The Direct3D special case is chosen by the full key name. The
							// comparison is ordinal and case-sensitive, so it depends on the exact
							// casing used in list3.
							if (text6 != null && text6 == "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Direct3D\\MostRecentApplication")
							{
								string text7 = Convert.ToString(registryKey3.GetValue("Name"));
								if (!string.IsNullOrEmpty(text7))
								{
									array3 = new string[] { "Name" };
								}
								text7 = null;
							}
							else
							{
								array3 = registryKey3.GetValueNames();
							}
							if (array3 != null)
							{
								foreach (string text8 in array3)
								{
									if (!string.IsNullOrEmpty(text8))
									{
										string text9 = Convert.ToString(registryKey3.GetValue(text8));
										if (!((!string.IsNullOrEmpty(text8) && text8.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text8) && text8.ToLower().Contains("tweaking"))))
										{
											tPXA.PPXt item2 = new tPXA.PPXt();
											item2.Name = string.Concat(new object[]
											{
												registryKey3,
												"!",
												text8
											});
											item2.FullPath = registryKey3.ToString() + "!" + text8;
											item2.BPXz(0L);
											item2.ShowSize = false;
											item2.Size = "0 bytes";
											list2.Add(item2);
										}
									}
								}
							}
						}
					}
				}
				if (Engine.ScannedItems.ContainsKey("Other Explorer MRUs"))
				{
					Engine.ScannedItems.Remove("Other Explorer MRUs");
				}
				Engine.ScannedItems.Add("Other Explorer MRUs", list2);
				GPkA.hPQT += (long)list2.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				list = null;
				list3 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Exception | getOtherExplorerMRUs() | " + ex.Message);
			}
		}

		/// <summary>
		/// Lists each value in Explorer's WordWheelQuery key as a zero-size item, skipping value
		/// names that contain either exclusion word. Only the item count is added to hPQT.
		/// </summary>
		public void GetSearchAutoCompleteItems()
		{
			try
			{
				List<tPXA.PPXt> list = new List<tPXA.PPXt>();
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\WordWheelQuery");
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					foreach (string text in valueNames)
					{
						Convert.ToString(registryKey.GetValue(text));
						if (!((!string.IsNullOrEmpty(text) && text.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text) && text.ToLower().Contains("tweaking"))))
						{
							tPXA.PPXt item = new tPXA.PPXt();
							item.Name = string.Concat(new object[]
							{
								registryKey,
								"!",
								text
							});
							item.FullPath = registryKey.ToString() + "!" + text;
							item.BPXz(0L);
							item.ShowSize = false;
							item.Size = "0 bytes";
							list.Add(item);
						}
					}
				}
				if (Engine.ScannedItems.ContainsKey("Search Auto Complete"))
				{
					Engine.ScannedItems.Remove("Search Auto Complete");
				}
				Engine.ScannedItems.Add("Search Auto Complete", list);
				GPkA.hPQT += (long)list.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getSearchAutoCompleteItems() | " + ex.Message);
			}
		}

		/// <summary>
		/// Deletes every value under WordWheelQuery, opened for writing, and leaves its subkeys
		/// alone. There is no try block, so a failing open or DeleteValue propagates to the caller.
		/// </summary>
		public void DeleteSearchAutoCompleteItems()
		{
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\WordWheelQuery", true);
			if (registryKey != null)
			{
				string[] valueNames = registryKey.GetValueNames();
				foreach (string name in valueNames)
				{
					registryKey.DeleteValue(name);
				}
			}
		}

		/// <summary>
		/// Scans Recent\AutomaticDestinations under roaming app data and adds the found counts to
		/// hPQT/zPQI.
		/// </summary>
		public void GetTaskbarJumplist()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(Engine.GetAppdataFolder(), "Microsoft\\Windows\\Recent\\AutomaticDestinations");
				B10 directoryItems = scanner.emK(text, "", false, true, false, true, null);
				if (Engine.ScannedDirectories.ContainsKey("Taskbar Jumplist"))
				{
					Engine.ScannedDirectories.Remove("Taskbar Jumplist");
				}
				Engine.ScannedDirectories.Add("Taskbar Jumplist", new List<B10>
				{
					directoryItems
				});
				if (directoryItems != null)
				{
					GPkA.hPQT += directoryItems.i1L;
					GPkA.zPQI += directoryItems.G16;
					UP29.vP2g.rPB5(delegate()
					{
						new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
					});
				}
				scanner = null;
				directoryItems = null;
				text = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getTaskbarJumplist() | " + ex.Message);
			}
		}

		/// <summary>
		/// Looks for File*.chk files starting at the root of the system drive.
		/// </summary>
		public void GetCheckdiskFileFragments()
		{
			try
			{
				PqA scanner = new PqA();
				string pathRoot = Path.GetPathRoot(Environment.SystemDirectory);
				B10 directoryItems = scanner.emK(pathRoot, "File*.chk", true, true, false, true, null);
				if (Engine.ScannedDirectories.ContainsKey("Chkdsk File Fragments"))
				{
					Engine.ScannedDirectories.Remove("Chkdsk File Fragments");
				}
				Engine.ScannedDirectories.Add("Chkdsk File Fragments", new List<B10>
				{
					directoryItems
				});
				if (directoryItems != null)
				{
					// Unlike the other scans, these two lines assign rather than add, so the
					// totals become the fPcz/zPQW base plus this scan. For example, with fPcz = 10
					// and i1L = 3, hPQT becomes 13 whatever it held before.
					GPkA.hPQT = GPkA.fPcz + directoryItems.i1L;
					GPkA.zPQI = GPkA.zPQW + directoryItems.G16;
					UP29.vP2g.rPB5(delegate()
					{
						new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
					});
				}
				scanner = null;
				directoryItems = null;
				pathRoot = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getCheckdiskFileFragments() | " + ex.Message);
			}
		}

		/// <summary>
		/// Finds .lnk files on the user's and the common desktop whose targets no longer exist, and
		/// lists each such shortcut with its own file size. Targets come from
		/// GetShortcutTargetFile, and the filters below drop targets that cannot be judged locally.
		/// Shortcut sizes go into zPQI inside the loop, and the count goes into hPQT after it.
		/// </summary>
		public void GetDesktopShortcuts()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Engine.GetDesktopFolder();
				string text2 = PqA.vmg(PqA.CSIDL.CSIDL_COMMON_DESKTOPDIRECTORY);
				B10 directoryItems = scanner.emK(text, "*.lnk", false, false, false, true, null);
				B10 directoryItems2 = scanner.emK(text2, "*.lnk", false, false, false, true, null);
				// Yma is called after both scans, and Xml runs only at the end when the flag was
				// true, so its effect spans target resolution and all the existence checks.
				bool flag = PqA.Yma();
				List<FileInfo> list = new List<FileInfo>();
				list.AddRange(scanner.vm9(directoryItems));
				list.AddRange(scanner.vm9(directoryItems2));
				List<tPXA.PPXt> list2 = new List<tPXA.PPXt>();
				foreach (FileInfo fileInfo in list)
				{
					if (!fileInfo.Exists)
					{
						continue;
					}
					string text3 = Engine.GetShortcutTargetFile(fileInfo.FullName);
					// A desktop shortcut is reported only when its target is missing. Empty
					// targets, targets over 255 characters and existing files or folders are
					// skipped.
					if (string.IsNullOrEmpty(text3) || text3.Length > 255 || File.Exists(text3) || Directory.Exists(text3))
					{
						continue;
					}
					// When Cq4.AqZ is true, the target is also checked with " (x86)" removed:
					// C:\Program Files (x86)\App\a.exe is retried as C:\Program Files\App\a.exe.
					// The shortcut is kept only if neither path exists.
					if (Cq4.AqZ())
					{
						string path = text3.Replace(" (x86)", "");
						if (File.Exists(path))
						{
							continue;
						}
					}
					// Targets containing hcp: and targets whose folder is a network path are
					// skipped.
					if (text3.Contains("hcp:") || Engine.PathIsNetworkPath(Path.GetDirectoryName(text3)))
					{
						continue;
					}
					// Targets written as a brace-wrapped identifier, or lying under an installer
					// folder, are skipped.
					if ((text3.StartsWith("{") && text3.EndsWith("}")) || text3.Contains("installer\\"))
					{
						continue;
					}
					// Only targets on fixed drives are reported. If DriveInfo rejects the root,
					// the exception leaves the loop through the outer catch and the category is
					// not stored.
					string directoryName = Path.GetDirectoryName(text3);
					if (!string.IsNullOrEmpty(directoryName))
					{
						DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(directoryName));
						if (driveInfo.DriveType != DriveType.Fixed)
						{
							continue;
						}
					}
					tPXA.PPXt pPXt = new tPXA.PPXt();
					pPXt.Name = fileInfo.FullName;
					pPXt.ShowSize = true;
					pPXt.BPXz(fileInfo.Length);
					pPXt.FullPath = fileInfo.FullName;
					pPXt.Size = PqA.rm8(fileInfo.Length);
					// zPQI receives the length of the shortcut file itself, not of its target.
					GPkA.zPQI += fileInfo.Length;
					list2.Add(pPXt);
					pPXt = null;
				}
				if (Engine.ScannedItems.ContainsKey("Desktop Shortcuts"))
				{
					Engine.ScannedItems.Remove("Desktop Shortcuts");
				}
				Engine.ScannedItems.Add("Desktop Shortcuts", list2);
				GPkA.hPQT = GPkA.hPQT + (long)list2.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				if (flag)
				{
					PqA.Xml();
				}
				scanner = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
				list = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getDesktopShortcuts() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans for memory.dmp in the Windows folder, *.dmp in Windows\MiniDump and *.dmp in the
		/// local CrashDumps folder. It stores the three results in that order and adds each
		/// non-null one to hPQT/zPQI.
		/// </summary>
		public void GetMemoryDumps()
		{
			try
			{
				PqA scanner = new PqA();
				string text = PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				B10 directoryItems = scanner.emK(text, "memory.dmp", true, true, false, true, null);
				// text is reused for each folder; the previous result has already been taken
				// before it is overwritten.
				text = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "MiniDump");
				B10 directoryItems2 = scanner.emK(text, "*.dmp", false, true, false, true, null);
				text = Path.Combine(Engine.GetLocalAppdataFolder(), "CrashDumps");
				B10 directoryItems3 = scanner.emK(text, "*.dmp", false, true, false, true, null);
				if (Engine.ScannedDirectories.ContainsKey("Memory Dumps"))
				{
					Engine.ScannedDirectories.Remove("Memory Dumps");
				}
				Engine.ScannedDirectories.Add("Memory Dumps", new List<B10>
				{
					directoryItems,
					directoryItems2,
					directoryItems3
				});
				if (directoryItems != null)
				{
					GPkA.hPQT += directoryItems.i1L;
					GPkA.zPQI += directoryItems.G16;
				}
				if (directoryItems2 != null)
				{
					GPkA.hPQT += directoryItems2.i1L;
					GPkA.zPQI += directoryItems2.G16;
				}
				if (directoryItems3 != null)
				{
					GPkA.hPQT += directoryItems3.i1L;
					GPkA.zPQI += directoryItems3.G16;
				}
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				scanner = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
				directoryItems3 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getMemoryDumps() | " + ex.Message);
			}
		}

		/// <summary>
		/// Scans the WER ReportArchive and ReportQueue folders under common and local app data,
		/// plus local ElevatedDiagnostics, and turns every found file into an item with its size.
		/// It then adds one item for each non-empty StoreLocation value in HKCU and HKLM. Sizes
		/// reach zPQI file by file, while the item count, registry entries included, reaches hPQT
		/// at the end.
		/// </summary>
		public void GetWindowsErrorReporting()
		{
			try
			{
				PqA scanner = new PqA();
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				string text = Path.Combine(folderPath, "Microsoft\\Windows\\WER\\ReportArchive");
				B10 directoryItems = scanner.emK(text, "", false, true, false, true, null);
				string text2 = Path.Combine(folderPath, "Microsoft\\Windows\\WER\\ReportQueue");
				B10 directoryItems2 = scanner.emK(text2, "", false, true, false, true, null);
				string text3 = Path.Combine(Engine.GetLocalAppdataFolder(), "Microsoft\\Windows\\WER\\ReportArchive");
				B10 directoryItems3 = scanner.emK(text3, "", false, true, false, true, null);
				string text4 = Path.Combine(Engine.GetLocalAppdataFolder(), "Microsoft\\Windows\\WER\\ReportQueue");
				B10 directoryItems4 = scanner.emK(text4, "", false, true, false, true, null);
				string text5 = Path.Combine(Engine.GetLocalAppdataFolder(), "ElevatedDiagnostics");
				B10 directoryItems5 = scanner.emK(text5, "", false, true, false, true, null);
				// vm9 flattens each B10 into FileInfo objects, and null entries are skipped in the
				// loop below.
				List<FileInfo> list = new List<FileInfo>();
				list.AddRange(scanner.vm9(directoryItems));
				list.AddRange(scanner.vm9(directoryItems2));
				list.AddRange(scanner.vm9(directoryItems3));
				list.AddRange(scanner.vm9(directoryItems4));
				list.AddRange(scanner.vm9(directoryItems5));
				List<tPXA.PPXt> list2 = new List<tPXA.PPXt>();
				using (List<FileInfo>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						FileInfo fileInfo = enumerator.Current;
						if (fileInfo != null)
						{
							tPXA.PPXt pPXt = new tPXA.PPXt();
							pPXt.Name = fileInfo.FullName;
							pPXt.FullPath = fileInfo.FullName;
							pPXt.ShowSize = true;
							pPXt.BPXz(fileInfo.Length);
							pPXt.Size = PqA.rm8(fileInfo.Length);
							GPkA.zPQI += fileInfo.Length;
							list2.Add(pPXt);
							pPXt = null;
						}
					}
				}
				list = null;
				List<RegistryKey> list3 = new List<RegistryKey>();
				list3.Add(Registry.CurrentUser);
				list3.Add(Registry.LocalMachine);
				foreach (RegistryKey registryKey in list3)
				{
					if (registryKey != null)
					{
						RegistryKey registryKey2 = registryKey.OpenSubKey("Software\\Microsoft\\Windows\\Windows Error Reporting\\Debug");
						if (registryKey2 != null)
						{
							string text6 = Convert.ToString(registryKey2.GetValue("StoreLocation"));
							if (!string.IsNullOrEmpty(text6))
							{
								// These registry entries keep ShowSize true with a size of 0
								// bytes, unlike the zero-size registry items in the other methods.
								if (!text6.ToLower().Contains("drarotec") && !text6.ToLower().Contains("tweaking"))
								{
									tPXA.PPXt item = new tPXA.PPXt();
									item.Name = string.Concat(new object[]
									{
										registryKey2,
										"!",
										text6
									});
									item.FullPath = registryKey2.ToString();
									item.BPXz(0L);
									item.ShowSize = true;
									item.Size = "0 bytes";
									list2.Add(item);
								}
							}
							registryKey2 = null;
						}
					}
				}
				list3 = null;
				if (Engine.ScannedItems.ContainsKey("Windows Error Reporting"))
				{
					Engine.ScannedItems.Remove("Windows Error Reporting");
				}
				Engine.ScannedItems.Add("Windows Error Reporting", list2);
				GPkA.hPQT = GPkA.hPQT + (long)list2.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				scanner = null;
				folderPath = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
				text2 = null;
				directoryItems3 = null;
				text3 = null;
				directoryItems4 = null;
				text4 = null;
				directoryItems5 = null;
				text5 = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getWindowsErrorReporting() | " + ex.Message);
			}
		}

		/// <summary>
		/// Runs 23 scans of fixed Windows, app data and Dr Watson locations. Each scan uses either
		/// a single file name pattern or a space-separated OmH filter. All results, nulls included,
		/// are stored as Windows Log Files, and the non-null ones are then added to hPQT/zPQI.
		/// </summary>
		public void GetWindowsLogFiles()
		{
			try
			{
				List<B10> list = new List<B10>();
				PqA scanner = new PqA();
				string path = PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				// OmH persists between scans, so each block sets or clears it before its call,
				// even when it is already null.
				PqA.OmH = "*.log *.bak";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				PqA.OmH = null;
				list.Add(scanner.emK(path, "*log.txt", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Microsoft.NET");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, false, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "inf");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setupapi.dev.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "inf");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setupapi.app.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Panther\\UnattendGC");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setupact.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Panther\\UnattendGC");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setuperr.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Panther");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setupact.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Panther");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "setuperr.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "ModemLogs");
				PqA.OmH = "*.txt";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Performance\\WinSAT");
				PqA.OmH = null;
				list.Add(scanner.emK(path, "winsat.log", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Debug");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Debug\\UserMode");
				PqA.OmH = "*.log *.bak";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS);
				PqA.OmH = null;
				list.Add(scanner.emK(path, "SchedLgU.txt", true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "security\\logs");
				PqA.OmH = "*.log *.old";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "SoftwareDistribution");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "Logs");
				PqA.OmH = "*.log";
				// This call and the one for Microsoft\Windows under local app data are the only
				// two in this method that pass false as the sixth argument.
				list.Add(scanner.emK(path, string.Empty, false, true, false, false, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\LocalService\\AppData");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, false, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_WINDOWS), "ServiceProfiles\\NetworkService\\AppData");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, false, true, false, true, null));
				path = Path.Combine(Engine.GetLocalAppdataFolder(), "Microsoft\\Windows");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, false, true, false, false, null));
				path = Path.Combine(Engine.GetAppdataFolder(), "Microsoft\\Windows");
				PqA.OmH = "*.log";
				list.Add(scanner.emK(path, string.Empty, false, true, false, true, null));
				path = Path.Combine(Engine.GetLocalAppdataFolder(), "MigWiz");
				PqA.OmH = "*.log *.xml";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				path = Path.Combine(PqA.vmg(PqA.CSIDL.CSIDL_COMMON_APPDATA), "Microsoft\\Dr Watson");
				PqA.OmH = "*.log *.dmp";
				list.Add(scanner.emK(path, string.Empty, true, true, false, true, null));
				if (Engine.ScannedDirectories.ContainsKey("Windows Log Files"))
				{
					Engine.ScannedDirectories.Remove("Windows Log Files");
				}
				Engine.ScannedDirectories.Add("Windows Log Files", list);
				if (list != null && list.Count > 0)
				{
					foreach (B10 directoryItems in list)
					{
						if (directoryItems != null)
						{
							GPkA.hPQT += directoryItems.i1L;
							GPkA.zPQI += directoryItems.G16;
						}
					}
				}
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				PqA.OmH = null;
				scanner = null;
				path = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getWindowsLogFiles() | " + ex.Message);
			}
		}

		/// <summary>
		/// Finds .lnk files in the user's and the common Start Menu whose targets no longer exist,
		/// considering only files for which write permission is granted. The target checks resemble
		/// GetDesktopShortcuts, but the hcp:, braced-identifier and installer filters do not apply
		/// here. Sizes reach zPQI per shortcut, and the count reaches hPQT after the loop.
		/// </summary>
		public void GetStartMenuShortcuts()
		{
			try
			{
				PqA scanner = new PqA();
				string text = Path.Combine(Engine.GetAppdataFolder(), "Microsoft\\Windows\\Start Menu");
				string text2 = PqA.vmg(PqA.CSIDL.CSIDL_COMMON_STARTMENU);
				bool flag = PqA.Yma();
				B10 directoryItems = null;
				B10 directoryItems2 = null;
				if (!string.IsNullOrEmpty(text))
				{
					directoryItems = scanner.emK(text, "*.lnk", false, false, false, true, null);
				}
				if (!string.IsNullOrEmpty(text2))
				{
					directoryItems2 = scanner.emK(text2, "*.lnk", false, false, false, true, null);
				}
				List<FileInfo> list = new List<FileInfo>();
				list.AddRange(scanner.vm9(directoryItems));
				list.AddRange(scanner.vm9(directoryItems2));
				List<tPXA.PPXt> list2 = new List<tPXA.PPXt>();
				using (List<FileInfo>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						FileInfo fileInfo = enumerator.Current;
						if (fileInfo.Exists)
						{
							// SecurityManager.IsGranted checks the code access security grant for
							// writing this file. Shortcuts that fail the check are not listed.
							FileIOPermission fileIOPermission = new FileIOPermission(FileIOPermissionAccess.Write, fileInfo.FullName);
							if (SecurityManager.IsGranted(fileIOPermission))
							{
								string text3 = Engine.GetShortcutTargetFile(fileInfo.FullName);
								// A null target, or one longer than 255 characters, ends
								// processing of this shortcut. An empty target passes this test
								// but is dropped by the second IsNullOrEmpty test below.
								if (text3 != null && text3.Length <= 255)
								{
									if (!string.IsNullOrEmpty(text3))
									{
										// As in the desktop scan, an existing folder also counts
										// as a live target here; unlike it, no hcp: or installer
										// filters apply.
										if (File.Exists(text3) || Directory.Exists(text3))
										{
											continue;
										}
										if (Cq4.AqZ())
										{
											string path = text3.Replace(" (x86)", "");
											if (File.Exists(path))
											{
												continue;
											}
										}
									}
									if (!string.IsNullOrEmpty(text3))
									{
										string directoryName = Path.GetDirectoryName(text3);
										if (Engine.PathIsNetworkPath(directoryName))
										{
											continue;
										}
										DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(directoryName));
										if (driveInfo.DriveType != DriveType.Fixed)
										{
											continue;
										}
										tPXA.PPXt pPXt = new tPXA.PPXt();
										pPXt.Name = fileInfo.FullName;
										pPXt.BPXz(fileInfo.Length);
										pPXt.FullPath = fileInfo.FullName;
										pPXt.ShowSize = true;
										pPXt.Size = PqA.rm8(fileInfo.Length);
										GPkA.zPQI += fileInfo.Length;
										list2.Add(pPXt);
										pPXt = null;
									}
								}
							}
						}
					}
				}
				if (Engine.ScannedItems.ContainsKey("Start Menu Shortcuts"))
				{
					Engine.ScannedItems.Remove("Start Menu Shortcuts");
				}
				Engine.ScannedItems.Add("Start Menu Shortcuts", list2);
				GPkA.hPQT = GPkA.hPQT + (long)list2.Count;
				if (flag)
				{
					PqA.Xml();
				}
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
				scanner = null;
				directoryItems = null;
				text = null;
				directoryItems2 = null;
				text2 = null;
				list = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Engine.cs | getStartMenuShortcuts() | " + ex.Message);
			}
		}

		/// <summary>
		/// Unless XP2y is set, writes a one-line batch file into the OB3.oBK folder that redirects
		/// ipconfig /displaydns into DNSDataFile.txt, runs it hidden and waits for it. The output
		/// is reported as one item when the file exceeds 116 bytes. CleanDNSCache sets XP2y, so
		/// after a flush this scan does nothing.
		/// </summary>
		public void GetDNSCache()
		{
			try
			{
				if (!gPCY.LPC3.XP2y)
				{
					string text = Path.Combine(OB3.oBK(), "DNSDataFile.txt");
					string path = Path.Combine(OB3.oBK(), "dnsfile.bat");
					StreamWriter streamWriter = new StreamWriter(path);
					streamWriter.WriteLine("ipconfig /displaydns > \"DNSDataFile.txt\"");
					streamWriter.Close();
					Process process = new Process();
					process.StartInfo.FileName = path;
					// The working directory must be the OB3.oBK folder because the batch file
					// names its output file by a relative path.
					process.StartInfo.WorkingDirectory = OB3.oBK();
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					process.StartInfo.CreateNoWindow = true;
					process.Start();
					process.WaitForExit();
					FileInfo fileInfo = new FileInfo(text);
					// The item's size is the size of the ipconfig output file. Output of 116 bytes
					// or less is not reported.
					if (fileInfo.Exists && fileInfo.Length > 116L)
					{
						tPXA.PPXt pPXt = new tPXA.PPXt();
						pPXt.Name = "Find DNS Cache";
						pPXt.FullPath = "Temporary database, maintained by a computer's operating system, that contains records of all the recent visits and attempted visits to websites and other internet domains";
						pPXt.BPXz(fileInfo.Length);
						pPXt.ShowSize = true;
						pPXt.Size = PqA.rm8(fileInfo.Length);
						if (Engine.ScannedItems.ContainsKey("DNS Cache"))
						{
							Engine.ScannedItems.Remove("DNS Cache");
						}
						Engine.ScannedItems.Add("DNS Cache", new List<tPXA.PPXt>
						{
							pPXt
						});
						GPkA.hPQT += 1L;
						GPkA.zPQI += fileInfo.Length;
						UP29.vP2g.rPB5(delegate()
						{
							new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
						});
						pPXt = null;
					}
					path = null;
					streamWriter = null;
					process = null;
					fileInfo = null;
				}
			}
			catch (Exception ex)
			{
				OB3.cBM("Exception | getDNSCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Writes and runs a hidden batch file containing ipconfig /flushdns and waits for it, then
		/// sets XP2y so that GetDNSCache skips later scans. The exit code is not read, so the flag
		/// is set whenever the process could be started.
		/// </summary>
		public void CleanDNSCache()
		{
			try
			{
				string text = Path.Combine(OB3.oBK(), "dnsCleanFile.bat");
				StreamWriter streamWriter = new StreamWriter(text);
				streamWriter.WriteLine("ipconfig /flushdns");
				streamWriter.Close();
				Process process = new Process();
				process.StartInfo.FileName = text;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				process.StartInfo.CreateNoWindow = true;
				process.Start();
				process.WaitForExit();
				gPCY.LPC3.XP2y = true;
				text = null;
				streamWriter = null;
				process = null;
			}
			catch (Exception ex)
			{
				OB3.cBM("Exception | cleanDNSCache() | " + ex.Message);
			}
		}

		/// <summary>
		/// Collects values from the Search Assistant ACMru key and each of its subkeys, and from
		/// two Explorer Bar MRU keys, skipping values whose data contains either exclusion word.
		/// Only ACMru is searched for subkeys, but each opened key also contributes its own direct
		/// values. Items carry the key path as FullPath, with the value name only in Name.
		/// </summary>
		public void GetFindAndSearchHistory()
		{
			try
			{
				List<string> list = new List<string>
				{
					"Software\\Microsoft\\Search Assistant\\ACMru",
					"Software\\Microsoft\\Internet Explorer\\Explorer Bars\\{C4EE31F3-4768-11D2-BE5C-00A0C9A83DA1}\\ContainingTextMRU",
					"Software\\Microsoft\\Internet Explorer\\Explorer Bars\\{C4EE31F3-4768-11D2-BE5C-00A0C9A83DA1}\\FilesNamedMRU"
				};
				List<tPXA.PPXt> list2 = new List<tPXA.PPXt>();
				foreach (string name in list)
				{
					RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name);
					if (registryKey != null)
					{
						if (name == "Software\\Microsoft\\Search Assistant\\ACMru")
						{
							string[] subKeyNames = registryKey.GetSubKeyNames();
							foreach (string text in subKeyNames)
							{
								RegistryKey registryKey2 = registryKey.OpenSubKey(text);
								if (registryKey2 != null)
								{
									string[] valueNames = registryKey2.GetValueNames();
									if (valueNames != null)
									{
										foreach (string name2 in valueNames)
										{
											if (!string.IsNullOrEmpty(name2))
											{
												string text2 = Convert.ToString(registryKey2.GetValue(name2));
												if ((!string.IsNullOrEmpty(text2) && text2.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text2) && text2.ToLower().Contains("tweaking")))
												{
													text2 = null;
												}
												else
												{
													tPXA.PPXt item = new tPXA.PPXt();
													item.Name = string.Concat(new object[]
													{
														registryKey2,
														"!",
														name2
													});
													item.FullPath = registryKey2.ToString();
													item.BPXz(0L);
													item.ShowSize = false;
													item.Size = "0 bytes";
													list2.Add(item);
												}
											}
										}
									}
									valueNames = null;
								}
							}
						}
						string[] valueNames2 = registryKey.GetValueNames();
						if (valueNames2 != null)
						{
							foreach (string text3 in valueNames2)
							{
								if (!string.IsNullOrEmpty(text3))
								{
									string text4 = Convert.ToString(registryKey.GetValue(text3));
									if ((!string.IsNullOrEmpty(text4) && text4.ToLower().Contains("drarotec")) || (!string.IsNullOrEmpty(text4) && text4.ToLower().Contains("tweaking")))
									{
										text4 = null;
									}
									else
									{
										tPXA.PPXt item2 = new tPXA.PPXt();
										item2.Name = string.Concat(new object[]
										{
											registryKey,
											"!",
											text3
										});
										item2.FullPath = registryKey.ToString();
										item2.BPXz(0L);
										item2.ShowSize = false;
										item2.Size = "0 bytes";
										list2.Add(item2);
									}
								}
							}
						}
						valueNames2 = null;
					}
				}
				if (Engine.ScannedItems.ContainsKey("Find and Search History"))
				{
					Engine.ScannedItems.Remove("Find and Search History");
				}
				Engine.ScannedItems.Add("Find and Search History", list2);
				list = null;
				GPkA.hPQT += (long)list2.Count;
				UP29.vP2g.rPB5(delegate()
				{
					new UP29.vP2g.sEMh(UP29.vP2g.tPJb.oPRj).Invoke(GPkA.hPQT, GPkA.zPQI);
				});
			}
			catch (Exception ex)
			{
				OB3.cBM("Exception | getFindAndSearchHistory() | " + ex.Message);
			}
		}

		/// <summary>
		/// Resolves roaming app data for the user named by GPkA.aPic. When fPfw is true it passes
		/// the system drive, Users, the name and AppData\Roaming to yPf1; otherwise it passes
		/// Documents and Settings and Application Data. With no name it asks PqA.vmg for the shell
		/// folder. Only an empty result falls back to the APPDATA value under the ePiy registry
		/// path plus Variables.
		/// </summary>
		public static string GetAppdataFolder()
		{
			string text = string.Empty;
			try
			{
				string aPic = GPkA.aPic;
				if (GPkA.fPfw())
				{
					if (!string.IsNullOrEmpty(aPic))
					{
						text = GPkA.yPf1(new string[]
						{
							Engine.GetSystemDrive(),
							"Users",
							aPic,
							"AppData\\Roaming"
						});
					}
					else
					{
						text = PqA.vmg(PqA.CSIDL.CSIDL_APPDATA);
					}
				}
				else if (!string.IsNullOrEmpty(aPic))
				{
					text = GPkA.yPf1(new string[]
					{
						Engine.GetSystemDrive(),
						"Documents and Settings",
						aPic,
						"Application Data"
					});
				}
				else
				{
					text = PqA.vmg(PqA.CSIDL.CSIDL_APPDATA);
				}
				aPic = null;
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GPkA.ePiy() + "\\Variables");
				if (registryKey != null)
				{
					text = Convert.ToString(registryKey.GetValue("APPDATA", string.Empty));
				}
				registryKey = null;
				return text;
			}
			catch (Exception ex)
			{
				// On failure, the value built so far is returned, which may be an empty string.
				OB3.cBM("getAppdataFolder | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Uses the same resolution as GetAppdataFolder for local app data: AppData\Local on the
		/// Users layout, Local Settings\Application Data on the older one, then
		/// CSIDL_LOCAL_APPDATA, then the LOCAL_APPDATA registry value.
		/// </summary>
		public static string GetLocalAppdataFolder()
		{
			string text = string.Empty;
			try
			{
				string aPic = GPkA.aPic;
				if (GPkA.fPfw())
				{
					if (!string.IsNullOrEmpty(aPic))
					{
						text = GPkA.yPf1(new string[]
						{
							Engine.GetSystemDrive(),
							"Users",
							aPic,
							"AppData\\Local"
						});
					}
					else
					{
						text = PqA.vmg(PqA.CSIDL.CSIDL_LOCAL_APPDATA);
					}
				}
				else if (!string.IsNullOrEmpty(aPic))
				{
					text = GPkA.yPf1(new string[]
					{
						Engine.GetSystemDrive(),
						"Documents and Settings",
						aPic,
						"Local Settings\\Application Data"
					});
				}
				else
				{
					text = PqA.vmg(PqA.CSIDL.CSIDL_LOCAL_APPDATA);
				}
				aPic = null;
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GPkA.ePiy() + "\\Variables");
				if (registryKey != null)
				{
					text = Convert.ToString(registryKey.GetValue("LOCAL_APPDATA", string.Empty));
				}
				registryKey = null;
				return text;
			}
			catch (Exception ex)
			{
				OB3.cBM("getLocalAppdataFolder | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Appends Temp to the resolved local app data. If that resolves to an empty string,
		/// Path.Combine returns the relative path Temp.
		/// </summary>
		public static string GetTempFolder()
		{
			string path = "Temp";
			string text = Path.Combine(Engine.GetLocalAppdataFolder(), path);
			return text;
		}

		/// <summary>
		/// Returns the root of the system directory, such as C:\ for C:\Windows\system32, or an
		/// empty string if it cannot be read.
		/// </summary>
		public static string GetSystemDrive()
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(Environment.SystemDirectory);
				return directoryInfo.Root.ToString();
			}
			catch (Exception ex)
			{
				OB3.cBM("getSystemDrive | Exception | " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		/// Uses the same resolution as GetAppdataFolder for the desktop, with DESKTOPDIRECTORY as
		/// the registry fallback. Both layouts use a Desktop folder under the profile.
		/// </summary>
		public static string GetDesktopFolder()
		{
			string text = string.Empty;
			try
			{
				string aPic = GPkA.aPic;
				if (GPkA.fPfw())
				{
					if (!string.IsNullOrEmpty(aPic))
					{
						text = GPkA.yPf1(new string[]
						{
							Engine.GetSystemDrive(),
							"Users",
							aPic,
							"Desktop"
						});
					}
					else
					{
						text = PqA.vmg(PqA.CSIDL.CSIDL_DESKTOP);
					}
				}
				else if (!string.IsNullOrEmpty(aPic))
				{
					text = GPkA.yPf1(new string[]
					{
						Engine.GetSystemDrive(),
						"Documents and Settings",
						aPic,
						"Desktop"
					});
				}
				else
				{
					text = PqA.vmg(PqA.CSIDL.CSIDL_DESKTOP);
				}
				aPic = null;
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GPkA.ePiy() + "\\Variables");
				if (registryKey != null)
				{
					text = Convert.ToString(registryKey.GetValue("DESKTOPDIRECTORY", string.Empty));
				}
				registryKey = null;
				return text;
			}
			catch (Exception ex)
			{
				OB3.cBM("getDektopFolder | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Uses the same resolution for the per-user Startup folder, with STARTUP as the registry
		/// fallback.
		/// </summary>
		public static string GetStartupFolder()
		{
			string text = string.Empty;
			try
			{
				string aPic = GPkA.aPic;
				if (GPkA.fPfw())
				{
					if (!string.IsNullOrEmpty(aPic))
					{
						text = GPkA.yPf1(new string[]
						{
							Engine.GetSystemDrive(),
							"Users",
							aPic,
							"AppData\\Roaming\\Microsoft\\Windows\\Start Menu\\Programs\\Startup"
						});
					}
					else
					{
						text = PqA.vmg(PqA.CSIDL.CSIDL_STARTUP);
					}
				}
				else if (!string.IsNullOrEmpty(aPic))
				{
					text = GPkA.yPf1(new string[]
					{
						Engine.GetSystemDrive(),
						"Documents and Settings",
						aPic,
						"Start Menu\\Programs\\Startup"
					});
				}
				else
				{
					text = PqA.vmg(PqA.CSIDL.CSIDL_STARTUP);
				}
				aPic = null;
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GPkA.ePiy() + "\\Variables");
				if (registryKey != null)
				{
					text = Convert.ToString(registryKey.GetValue("STARTUP", string.Empty));
				}
				registryKey = null;
				return text;
			}
			catch (Exception ex)
			{
				OB3.cBM("getStartupFolder | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Chooses a cookies folder under USERPROFILE. oPfR, or Windows 6.2 and 6.3, select
		/// AppData\Roaming\Microsoft\Windows\Cookies; MPfq selects Cookies directly under the
		/// profile; any other case selects AppData\Local\Microsoft\Windows\INetCookies. If
		/// USERPROFILE is unset, Path.Combine throws on the null and the catch returns an empty
		/// string.
		/// </summary>
		public static string GetCookiesFolderPath()
		{
			string text = string.Empty;
			try
			{
				if (GPkA.oPfR())
				{
					text = Path.Combine(Engine.GetUserProfilePath(), "AppData\\Roaming\\Microsoft\\Windows\\Cookies");
				}
				else if (GPkA.MPfq())
				{
					text = Path.Combine(Engine.GetUserProfilePath(), "Cookies");
				}
				else if (Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor == 2 || Environment.OSVersion.Version.Minor == 3))
				{
					text = Path.Combine(Engine.GetUserProfilePath(), "AppData\\Roaming\\Microsoft\\Windows\\Cookies");
				}
				else
				{
					text = Path.Combine(Engine.GetUserProfilePath(), "AppData\\Local\\Microsoft\\Windows\\INetCookies");
				}
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(GPkA.ePiy() + "\\Variables");
				if (registryKey != null)
				{
					text = Convert.ToString(registryKey.GetValue("COOKIES", string.Empty));
					if (string.IsNullOrEmpty(text))
					{
						text = Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
					}
				}
				registryKey = null;
				return text;
			}
			catch (Exception ex)
			{
				OB3.cBM("getCookiesFolderpath | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Returns the USERPROFILE environment variable as it is, which is null when the variable
		/// is not set.
		/// </summary>
		public static string GetUserProfilePath()
		{
			string text = string.Empty;
			try
			{
				string environmentVariable = Environment.GetEnvironmentVariable("USERPROFILE");
				return environmentVariable;
			}
			catch (Exception ex)
			{
				OB3.cBM("getUserProfilePath() | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Returns Registry.CurrentUser whatever sid holds, on both the normal path and the
		/// exception path.
		/// </summary>
		public static RegistryKey GetCurrentUserRegKey(string sid = null)
		{
			try
			{
				return Registry.CurrentUser;
			}
			catch (Exception ex)
			{
				OB3.cBM("getCurrentUserRegKey | Exception | " + ex.Message);
			}
			return Registry.CurrentUser;
		}

		/// <summary>
		/// Maps a key under HKEY_USERS to the account name of its SID. For
		/// HKEY_USERS\S-1-5-21-...\Software, it takes the second path segment as the SID,
		/// translates it to DOMAIN\name and returns name. Keys in other hives give All Users, and a
		/// null key gives null. A bare HKEY_USERS key, or a SID that cannot be translated, throws
		/// into the catch and returns null.
		/// </summary>
		public static string GetUsernameFromRegistryKey(RegistryKey registryKey)
		{
			string text = null;
			try
			{
				if (registryKey != null)
				{
					if (registryKey.ToString().StartsWith("HKEY_USERS"))
					{
						string sid = registryKey.ToString().Split(new char[]
						{
							'\\'
						})[1];
						text = new SecurityIdentifier(sid).Translate(typeof(NTAccount)).ToString();
						if (!string.IsNullOrEmpty(text))
						{
							// Splitting on the backslash keeps the part after the domain. If the
							// translated name has no backslash, the index throws and the catch
							// returns the unsplit name already stored in text.
							text = text.Split(new char[]
							{
								'\\'
							})[1];
						}
					}
					else
					{
						text = "All Users";
					}
				}
				return text;
			}
			catch (Exception ex)
			{
				OB3.cBM("getUsernameFromSIDString |  RegistryKey : " + Convert.ToString(registryKey) + " | Exception | " + ex.Message);
				return text;
			}
		}

		/// <summary>
		/// Uses the same SID translation for a bare SID string. Null input, or a translation
		/// failure, returns null. A translated name without a backslash is returned unsplit from
		/// the catch.
		/// </summary>
		public static string GetUsernameFromSIDString(string sidString)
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
				OB3.cBM("getUsernameFromSIDString |  sidString : " + sidString + " | Exception | " + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Resolves a .lnk target through the Shell.Application COM object: it opens the shortcut's
		/// folder as a shell namespace, finds the file by name and reads the link's Path. An
		/// unopened folder, a missing item or any exception gives an empty string.
		/// </summary>
		public static string GetShortcutTargetFile(string shortcutPath)
		{
			try
			{
				string directoryName = Path.GetDirectoryName(shortcutPath);
				string fileName = Path.GetFileName(shortcutPath);
				Type typeFromProgID = Type.GetTypeFromProgID("Shell.Application");
				object target = Activator.CreateInstance(typeFromProgID);
				Shell32.Folder folder = (Shell32.Folder)typeFromProgID.InvokeMember("NameSpace", BindingFlags.InvokeMethod, null, target, new object[]
				{
					directoryName
				});
				// A null namespace for the folder ends the lookup with an empty target.
				if (folder == null)
				{
					return string.Empty;
				}
				FolderItem folderItem = folder.ParseName(fileName);
				if (folderItem != null)
				{
					try
					{
						// Any exception from GetLink or the cast to ShellLinkObject is logged and
						// turned into an empty string.
						ShellLinkObject shellLinkObject = (ShellLinkObject)folderItem.GetLink;
						// Targets inside this process's local app data are rebased onto
						// GetLocalAppdataFolder, which may name another user's folder.
						// C:\Users\a\AppData\Local\App\x.exe, with a process folder of
						// C:\Users\a\AppData\Local and a resolved folder of
						// C:\Users\b\AppData\Local, becomes C:\Users\b\AppData\Local\App\x.exe.
						// Substring removes as many leading characters as the process folder path
						// has.
						if (!string.IsNullOrEmpty(shellLinkObject.Path) && shellLinkObject.Path.Contains(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
						{
							string text = shellLinkObject.Path.Substring(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Length);
							text = Engine.GetLocalAppdataFolder() + text;
							return text;
						}
						return shellLinkObject.Path;
					}
					catch (Exception ex)
					{
						OB3.cBM("GetShortcutTargetFile - Inner | Exception | : " + ex.Message);
						return string.Empty;
					}
				}
				typeFromProgID = null;
				target = null;
				folder = null;
				folderItem = null;
				directoryName = null;
				fileName = null;
			}
			catch (Exception ex2)
			{
				OB3.cBM("GetShortcutTargetFile() | Exception | " + ex2.Message);
			}
			return string.Empty;
		}
	}
}
