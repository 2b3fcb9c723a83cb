/*
 * Builds a list of programs set to start automatically, taken from registry value lists, the
 * subkeys under the disabled-items key, Task Scheduler root tasks and two startup folders with
 * their parked copies, and lets callers remove, disable or restore those entries. GetStartupItems
 * recreates _startupItems and runs the scanners in a fixed order. Each scanner hands every find to
 * AddStartupItem, which rejects duplicates, works out the executable path, reads the publisher
 * from the file's version resource and appends the entry to the shared list. The task methods
 * share _scheduledTasks, which LoadScheduledTasks fills and each consumer clears and nulls
 * afterwards, so every consumer reloads it first. Disabling a startup-folder file moves it into a
 * folder named by pQyJ, and restoring moves it back; ConfirmKillProcess lets a subscriber allow a
 * running copy to be killed first.
 */
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;
using RQy8;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using u1n;

namespace XQHd
{
	public partial class cQHE : IDisposable
	{
		/// <summary>
		/// Pairs a display name with an already opened base key; GetRegistryRoots returns a list of
		/// these.
		/// </summary>
		public class RegistryRoot
		{
			public string Name { get; set; }

			public RegistryKey Key { get; set; }
		}

		private string _name = string.Empty;

		/// <summary>
		/// Result list shared by every scanner. GetStartupItems recreates it and Dispose nulls it.
		/// AddStartupItem walks it for duplicate checks and appends to it, so it must be non-null
		/// before any scanner runs.
		/// </summary>
		private List<FQy4.SELQ> _startupItems;

		/// <summary>
		/// Holds the root-folder tasks between LoadScheduledTasks and the single consumer that
		/// follows it (ShowScheduleTasks, EnableScheduledTask or DisableScheduledTask). Each
		/// consumer clears and nulls it on its normal path, so it is null between operations.
		/// </summary>
		private List<Task> _scheduledTasks;

		internal static readonly IntPtr HKEY_USERS = new IntPtr(-2147483645);

		/// <summary>
		/// Subkey names of one fixed HKLM key, refilled by LoadSubKeyNames.
		/// </summary>
		private List<string> _subKeyNames;

		/// <summary>
		/// Raised by DisableStartupFolderItem when the file to be moved matches a running process.
		/// The handler sets the ref bool to true to allow the kill. With no subscriber the bool
		/// stays false, and the item is reported as ITEMRUNNING.
		/// </summary>
		public event JEhf ConfirmKillProcess;

		public event zEhb StatusChanged;

		/// <summary>
		/// Used as a pair in AddStartupItem: redirection is turned off for the current thread only
		/// while a second File.Exists check runs, then it is reverted.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

		[DllImport("shell32.dll")]
		private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

		/// <summary>
		/// The three version.dll calls are used together by GetFileVersionString: get the size,
		/// read the block, then query values inside it.
		/// </summary>
		[DllImport("version.dll")]
		public static extern bool GetFileVersionInfo(string sFileName, int handle, int size, byte[] infoBuffer);

		[DllImport("version.dll")]
		public static extern int GetFileVersionInfoSize(string sFileName, out int handle);

		[DllImport("version.dll")]
		public static extern bool VerQueryValue(byte[] pBlock, string pSubBlock, out IntPtr pValue, out uint len);

		[DllImport("kernel32", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// Mounts a hive file under HKEY_USERS with the given subkey name. LoadRegistryHive enables
		/// the backup and restore privileges just before calling it, because loading a hive
		/// requires both.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern int RegLoadKey(IntPtr hKey, string lpSubKey, string lpFile);

		/// <summary>
		/// Rebuilds the list from scratch on each call and returns the same list object it fills.
		/// The scanners catch most of their own errors. Anything that escapes is logged, and the
		/// partial list gathered so far is returned.
		/// </summary>
		public List<FQy4.SELQ> GetStartupItems()
		{
			try
			{
				_startupItems = new List<FQy4.SELQ>();
				_startupItems.Clear();
				ScanRegistryRunKeys();
				// Three passes over the disabled-items key: HKLM through the 64-bit view (on 64-bit
				// platforms only), HKLM through the 32-bit view, then HKCU.
				if (FQy4.pQyD == FQy4.ePlatform.X64)
				{
					ScanDisabledRegistryItems(FQy4.OQyq, FQy4.xQyI, true);
				}
				ScanDisabledRegistryItems(FQy4.OQyq, FQy4.xQyI);
				ScanDisabledRegistryItems(FQy4.OQyq, FQy4.pQyk);
				// This order is required: ShowScheduleTasks reads _scheduledTasks and then nulls
				// it, so it depends on the load just before it.
				LoadScheduledTasks();
				ShowScheduleTasks();
				ScanStartupFolders();
				ScanDisabledStartupFolders();
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(1216175568 ^ 1216338916) + ex.Message);
			}
			return _startupItems;
		}

		/// <summary>
		/// Walks the key depth-first, recursing into every subkey before reading the key's own
		/// values. The values of one key form one item. Three value names, matched against fixed
		/// strings, supply the startup dir (lower-cased), an enabled flag and a hive number. Any
		/// other value supplies the item name and command, and when there are several such values
		/// the last one read wins. If AddStartupItem refuses the item, the key's last name segment
		/// is deleted as a whole subtree from the disabled-items key.
		/// </summary>
		private void ScanDisabledRegistryItems(string sPath, int iRegistryHive, bool b64 = false)
		{
			RegistryKey registryKey = null;
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			bool bEnabled = true;
			string text4 = string.Empty;
			int num = 0;
			try
			{
				if (string.IsNullOrEmpty(sPath))
				{
					return;
				}
				if (iRegistryHive == FQy4.xQyI)
				{
					// b64 picks the 64-bit or 32-bit view of HKLM through gQyZ. The HKCU branch
					// opens the default view and does not use b64.
					registryKey = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, b64 ? SQyA.AQyF.RegistryHiveType.X64 : SQyA.AQyF.RegistryHiveType.X86).OpenSubKey(sPath, writable: false);
				}
				else if (iRegistryHive == FQy4.pQyk)
				{
					registryKey = Registry.CurrentUser.OpenSubKey(sPath, writable: false);
				}
				if (registryKey == null)
				{
					return;
				}
				if (registryKey.SubKeyCount > 0)
				{
					string[] subKeyNames = registryKey.GetSubKeyNames();
					foreach (string sPath2 in subKeyNames)
					{
						// The recursion keeps the same hive and view, so nested keys are read
						// through the same registry view as their parent.
						ScanDisabledRegistryItems(Path.Combine(sPath, sPath2), iRegistryHive, b64);
					}
				}
				if (registryKey.ValueCount > 0)
				{
					text3 = registryKey.Name;
					string[] valueNames = registryKey.GetValueNames();
					foreach (string text5 in valueNames)
					{
						if (text5 == hECL.BECh.EECs(2076698684 ^ 2076698010))
						{
							text4 = registryKey.GetValue(text5).ToString().ToLower();
						}
						else if (text5 == hECL.BECh.EECs(-509315241 ^ -509153009))
						{
							bEnabled = Convert.ToBoolean(registryKey.GetValue(text5));
						}
						else if (text5 == hECL.BECh.EECs(-1858141968 ^ -1858238846))
						{
							num = Convert.ToInt32(registryKey.GetValue(text5));
						}
						else
						{
							text = text5;
							text2 = registryKey.GetValue(text5).ToString().ToLower();
						}
					}
				}
				// AddStartupItem also returns false when the command is empty, so a key that has
				// no values of its own reaches this branch as well.
				if (!AddStartupItem(FQy4.eCurrentStatus.Disabled, text, text2, FQy4.eScheduleLocation.Registry, text3, bEnabled, num, text4))
				{
					int num2 = 0;
					string text6 = string.Empty;
					// Example: for a key without values text3 stays empty, so LastIndexOf returns
					// -1, Substring(0) gives an empty text6, and no deletion takes place.
					num2 = text3.LastIndexOf(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391051512));
					text6 = text3.Substring(num2 + 1);
					// The hive used for the deletion comes from the stored value read into num,
					// not from iRegistryHive. HKLM is opened here without choosing a view.
					if (num == FQy4.xQyI)
					{
						registryKey = Registry.LocalMachine.OpenSubKey(FQy4.OQyq, writable: true);
					}
					else if (num == FQy4.pQyk)
					{
						registryKey = Registry.CurrentUser.OpenSubKey(FQy4.OQyq, writable: true);
					}
					if (registryKey != null && !string.IsNullOrEmpty(text6))
					{
						registryKey.DeleteSubKeyTree(text6);
						registryKey.Close();
						registryKey = null;
					}
				}
				registryKey.Close();
				registryKey = null;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads three path lists. eQys is read under HKLM through the 64-bit view (on 64-bit
		/// platforms only) and then through the default view. gQyj is read under HKLM in the
		/// default view only. aQyC is read under HKCU.
		/// </summary>
		private void ScanRegistryRunKeys()
		{
			try
			{
				string[] desktopStartupLocations = FQy4.eQys;
				foreach (string text in desktopStartupLocations)
				{
					if (FQy4.pQyD == FQy4.ePlatform.X64)
					{
						ScanRegistry64Values(FQy4.xQyI, text);
					}
					ScanRegistryValues(FQy4.xQyI, text);
				}
				desktopStartupLocations = FQy4.gQyj;
				foreach (string text2 in desktopStartupLocations)
				{
					ScanRegistryValues(FQy4.xQyI, text2);
				}
				desktopStartupLocations = FQy4.aQyC;
				foreach (string sPath2 in desktopStartupLocations)
				{
					ScanRegistryValues(FQy4.pQyk, sPath2);
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-1542796188 ^ -1542960406) + ex.Message);
			}
		}

		/// <summary>
		/// Reads an HKLM key through the 64-bit view. Value data is read with the RQHU helpers
		/// using the key's native handle, not with RegistryKey.GetValue. Any hive other than xQyI
		/// leaves registryKey null and returns without adding anything.
		/// </summary>
		private void ScanRegistry64Values(int iRegistryHive, string sPath)
		{
			RegistryKey registryKey = null;
			string text = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(sPath))
				{
					return;
				}
				if (iRegistryHive == FQy4.xQyI)
				{
					RegistryKey registryKey2 = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
					if (registryKey2 != null)
					{
						registryKey = registryKey2.OpenSubKey(sPath);
					}
					registryKey2 = null;
					// The stored key path is a fixed prefix joined to sPath. RemoveRegistryItem
					// later splits it at the first separator to get the hive back.
					text = Path.Combine(hECL.BECh.EECs((-1852618802 << 4) ^ 422899432), sPath);
				}
				if (registryKey == null)
				{
					return;
				}
				UIntPtr num = UIntPtr.Zero;
				IntPtr zero = IntPtr.Zero;
				string[] value = registryKey.GetValueNames();
				// uQyV yields the key's native handle. If it is zero, num stays zero and no values
				// are added.
				zero = iQHf.RQHU.uQyV(registryKey);
				if (zero != IntPtr.Zero)
				{
					num = new UIntPtr((ulong)zero.ToInt64());
					zero = IntPtr.Zero;
				}
				if (value != null && num != UIntPtr.Zero)
				{
					string[] array = value;
					foreach (string text2 in array)
					{
						string text3 = iQHf.RQHU.zQHT(num, text2);
						// Entries from this 64-bit scan carry b64 = false. RemoveRegistryItem
						// treats that as "not Wow6432Node" and deletes through the 64-bit view.
						AddStartupItem(FQy4.eCurrentStatus.Enabled, text2, text3, FQy4.eScheduleLocation.Registry, text, false, iRegistryHive, "");
						text3 = null;
					}
					num = UIntPtr.Zero;
				}
				registryKey.Close();
				registryKey = null;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Uses the opened key's Name as the stored key path. RegistryKey.Name starts with the root
		/// hive name, and RemoveRegistryItem maps that name back to a hive.
		/// </summary>
		private void ScanRegistryValues(int iRegistryHive, string sPath)
		{
			RegistryKey registryKey = null;
			bool flag = false;
			string text = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(sPath))
				{
					return;
				}
				if (iRegistryHive == FQy4.xQyI)
				{
					registryKey = Registry.LocalMachine.OpenSubKey(sPath);
					// HKLM entries from this default-view scan carry b64 = true.
					// RemoveRegistryItem then deletes them through Registry.LocalMachine and not
					// through the 64-bit view.
					flag = true;
					flag = true;
				}
				else if (iRegistryHive == FQy4.pQyk)
				{
					registryKey = Registry.CurrentUser.OpenSubKey(sPath);
				}
				if (registryKey == null)
				{
					return;
				}
				if (registryKey.ValueCount > 0)
				{
					if (string.IsNullOrEmpty(text))
					{
						text = registryKey.Name;
					}
					string[] valueNames = registryKey.GetValueNames();
					foreach (string text2 in valueNames)
					{
						AddStartupItem(FQy4.eCurrentStatus.Enabled, text2, registryKey.GetValue(text2).ToString(), FQy4.eScheduleLocation.Registry, text, flag, iRegistryHive, "");
					}
				}
				registryKey.Close();
				registryKey = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942643858) + ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when the key opens writable under the 64-bit HKLM view and DeleteValue
		/// completes. A missing value makes DeleteValue throw, and that exception is swallowed, so
		/// the method returns false.
		/// </summary>
		private bool DeleteRegistry64Value(string sKeyPath, string sValue)
		{
			bool result = false;
			RegistryKey registryKey = null;
			try
			{
				RegistryKey registryKey2 = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
				if (registryKey2 != null)
				{
					registryKey = registryKey2.OpenSubKey(sKeyPath, writable: true);
				}
				registryKey2 = null;
				if (registryKey != null)
				{
					registryKey.DeleteValue(sValue);
					result = true;
					registryKey.Close();
					registryKey = null;
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// The path from VELX() selects the target. Disabled items delete, as a whole subtree, the
		/// subkey named by the text after the last separator, under the disabled-items key of the
		/// recorded hive. Enabled items split the path at the first separator into a hive name and
		/// a subkey path, then delete the value named Item. An empty path, or any other status,
		/// returns false.
		/// </summary>
		public bool RemoveRegistryItem(FQy4.SELQ Entry)
		{
			RegistryKey registryKey = null;
			int num = 0;
			bool result = false;
			int num2 = 0;
			string text = string.Empty;
			try
			{
				if (string.IsNullOrEmpty(Entry.VELX()))
				{
					return false;
				}
				if (Entry.Status == FQy4.eCurrentStatus.Disabled)
				{
					num = Entry.VELX().LastIndexOf(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774366181));
					text = Entry.VELX().Substring(num + 1);
					if (Entry.RegistryHive == FQy4.xQyI)
					{
						registryKey = Registry.LocalMachine.OpenSubKey(FQy4.OQyq, writable: true);
					}
					else if (Entry.RegistryHive == FQy4.pQyk)
					{
						registryKey = hQMj.gQMs.KQSw.OpenSubKey(FQy4.OQyq, writable: true);
					}
					if (registryKey != null)
					{
						registryKey.DeleteSubKeyTree(text);
						result = true;
						registryKey.Close();
						registryKey = null;
					}
				}
				else
				{
					if (Entry.Status != FQy4.eCurrentStatus.Enabled)
					{
						return false;
					}
					// For a path made of a hive name, the separator and a subkey path, item gets
					// the hive name and text gets the subkey path. With no separator, IndexOf
					// returns -1 and Remove(-1) throws. That exception is logged, and false is
					// returned.
					num = Entry.VELX().IndexOf(hECL.BECh.EECs((419175247 >> 2) ^ 104793041));
					string item = Entry.VELX().Remove(num);
					text = Entry.VELX().Substring(num + 1);
					num2 = FQy4.tQyn(item);
					if (num2 == FQy4.xQyI)
					{
						// HKLM entries taken from the 64-bit scan, where Wow6432Node is false, are
						// removed through the 64-bit view. All other HKLM entries are removed
						// through the default view.
						if (!Entry.Wow6432Node && Entry.Status == FQy4.eCurrentStatus.Enabled)
						{
							result = DeleteRegistry64Value(text, Entry.Item);
							return result;
						}
						registryKey = Registry.LocalMachine.OpenSubKey(text, writable: true);
					}
					else if (num2 == FQy4.pQyk)
					{
						registryKey = hQMj.gQMs.KQSw.OpenSubKey(text, writable: true);
					}
					else if (num2 == FQy4.yQyw)
					{
						// yQyw maps to HKEY_USERS, so values under a hive mounted by
						// LoadRegistryHive can be removed too.
						registryKey = Registry.Users.OpenSubKey(text, writable: true);
					}
					if (registryKey != null)
					{
						registryKey.DeleteValue(Entry.Item);
						result = true;
						registryKey.Close();
						registryKey = null;
					}
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(1617951909 ^ 1617787831) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Scans two folders: the one returned by Kh2() and the one that SHGetSpecialFolderPath
		/// returns for id 24. Hidden files are skipped. Files with the fixed extension go to
		/// ProcessShortcut, which registers the shortcut's target. Other files are registered by
		/// their own lower-cased path. ProcessShortcut returns string.Empty on every path, so only
		/// non-shortcut files set result to true.
		/// </summary>
		private bool ScanStartupFolders()
		{
			bool result = false;
			try
			{
				string text = bZC.pZj.Kh2();
				if (Directory.Exists(text))
				{
					string[] files = Directory.GetFiles(text);
					foreach (string text2 in files)
					{
						if ((File.GetAttributes(text2) & FileAttributes.Hidden) == FileAttributes.Hidden)
						{
							continue;
						}
						if (Path.GetExtension(text2) == hECL.BECh.EECs(-1240878308 ^ -1240880132))
						{
							if (!string.IsNullOrEmpty(ProcessShortcut(text2, FQy4.eCurrentStatus.Enabled, string.Empty)))
							{
								result = true;
							}
							continue;
						}
						string directoryName = Path.GetDirectoryName(text2);
						string fileName = Path.GetFileName(text2);
						string text3 = Path.Combine(directoryName, fileName).ToLower();
						// sStartupDir is empty here, so AddStartupItem runs no duplicate check for
						// this entry.
						AddStartupItem(FQy4.eCurrentStatus.Enabled, fileName, text3, FQy4.eScheduleLocation.Path, directoryName, false, 0, string.Empty);
						result = true;
					}
				}
				// The buffer has a capacity of 260 characters for the returned path.
				StringBuilder stringBuilder = new StringBuilder(260);
				// The return value is not read. If the call fills nothing, text4 is empty,
				// Directory.Exists returns false, and the method returns with the first folder's
				// result.
				SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
				string text4 = stringBuilder.ToString();
				stringBuilder = null;
				if (!Directory.Exists(text4))
				{
					return result;
				}
				string[] files2 = Directory.GetFiles(text4);
				foreach (string text5 in files2)
				{
					if ((File.GetAttributes(text5) & FileAttributes.Hidden) == FileAttributes.Hidden)
					{
						continue;
					}
					if (Path.GetExtension(text5) == hECL.BECh.EECs(~-939776427 ^ 939770186))
					{
						if (!string.IsNullOrEmpty(ProcessShortcut(text5, FQy4.eCurrentStatus.Enabled, string.Empty)))
						{
							result = true;
						}
						continue;
					}
					string directoryName2 = Path.GetDirectoryName(text5);
					string fileName2 = Path.GetFileName(text5);
					string text6 = Path.Combine(directoryName2, fileName2).ToLower();
					AddStartupItem(FQy4.eCurrentStatus.Enabled, fileName2, text6, FQy4.eScheduleLocation.Path, directoryName2, false, 0, string.Empty);
					result = true;
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(~-840260243 ^ 840424914) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Reads the two folders where disabled files are parked: pQyJ under nhL() and pQyJ under
		/// CommonApplicationData. Each entry records the folder it is to go back to as sStartupDir:
		/// the user Startup folder for the first, and the id-24 folder for the second. Because that
		/// value is non-blank, AddStartupItem runs its duplicate check. A parked non-shortcut file
		/// that it refuses is deleted from disk.
		/// </summary>
		private bool ScanDisabledStartupFolders()
		{
			bool result = false;
			string text = string.Empty;
			try
			{
				text = Path.Combine(bZC.pZj.nhL(), FQy4.pQyJ);
				if (Directory.Exists(text))
				{
					string[] files = Directory.GetFiles(text);
					foreach (string fileName in files)
					{
						// Recomputed for each file, and stored as the restore target of the entry.
						string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
						if (Path.GetExtension(fileName) == hECL.BECh.EECs(976093984 ^ 976100288))
						{
							if (!string.IsNullOrEmpty(ProcessShortcut(fileName, FQy4.eCurrentStatus.Disabled, folderPath)))
							{
								result = true;
							}
							continue;
						}
						string directoryName = Path.GetDirectoryName(fileName);
						string fileName2 = Path.GetFileName(fileName);
						string text2 = Path.Combine(directoryName, fileName2).ToLower();
						// This must run after ScanStartupFolders has filled the list. Otherwise no
						// enabled counterpart is present to match, and no parked duplicate would
						// be found and deleted.
						if (!AddStartupItem(FQy4.eCurrentStatus.Disabled, fileName2, text2, FQy4.eScheduleLocation.Path, directoryName, false, 0, folderPath))
						{
							File.Delete(fileName);
						}
						result = true;
					}
				}
				text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FQy4.pQyJ);
				if (Directory.Exists(text))
				{
					StringBuilder stringBuilder = new StringBuilder(260);
					SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
					string text3 = stringBuilder.ToString();
					stringBuilder = null;
					string[] files2 = Directory.GetFiles(text);
					foreach (string fileName3 in files2)
					{
						if (Path.GetExtension(fileName3) == hECL.BECh.EECs((-1010377067 << 4) ^ 1013838256))
						{
							if (!string.IsNullOrEmpty(ProcessShortcut(fileName3, FQy4.eCurrentStatus.Disabled, text3)))
							{
								result = true;
							}
							continue;
						}
						string directoryName2 = Path.GetDirectoryName(fileName3);
						string fileName4 = Path.GetFileName(fileName3);
						string text4 = Path.Combine(directoryName2, fileName4).ToLower();
						if (!AddStartupItem(FQy4.eCurrentStatus.Disabled, fileName4, text4, FQy4.eScheduleLocation.Path, directoryName2, false, 0, text3))
						{
							File.Delete(fileName3);
						}
						result = true;
					}
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(1660997191 ^ 1661094337) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Chooses a parked folder by testing whether its path contains sStartupDir:
		/// case-insensitively for the nhL() folder, and case-sensitively for the
		/// CommonApplicationData folder. It then moves the first file whose full path contains
		/// sItem back to Kh2() or to the id-24 folder. The result is SUCCESS after a move,
		/// ITEMEXISTS when a folder was chosen but no file moved, and FAIL when neither folder was
		/// chosen.
		/// </summary>
		private FQy4.eResult RestoreStartupFolderItem(string sItem, string sStartupDir)
		{
			FQy4.eResult result = FQy4.eResult.FAIL;
			string path = string.Empty;
			try
			{
				path = Path.Combine(bZC.pZj.nhL(), FQy4.pQyJ);
				// An empty sStartupDir is contained in every string, so it always selects this
				// first branch.
				if (path.ToLower().Contains(sStartupDir.ToLower()))
				{
					if (Directory.Exists(path))
					{
						result = FQy4.eResult.ITEMEXISTS;
						string[] files = Directory.GetFiles(path);
						foreach (string text in files)
						{
							// sItem is matched as a substring of the whole path, directory
							// included. The first file in GetFiles order that contains it anywhere
							// is taken.
							if (text.Contains(sItem))
							{
								string text2 = bZC.pZj.Kh2();
								string destFileName = Path.Combine(text2, Path.GetFileName(text));
								// If the destination already exists, File.Move throws. The
								// exception is logged, and the ITEMEXISTS set above is returned.
								File.Move(text, destFileName);
								result = FQy4.eResult.SUCCESS;
								break;
							}
							result = FQy4.eResult.ITEMEXISTS;
						}
					}
					else
					{
						result = FQy4.eResult.ITEMEXISTS;
					}
				}
				else
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FQy4.pQyJ);
					if (path.Contains(sStartupDir))
					{
						if (Directory.Exists(path))
						{
							result = FQy4.eResult.ITEMEXISTS;
							string[] files2 = Directory.GetFiles(path);
							foreach (string text3 in files2)
							{
								if (text3.Contains(sItem))
								{
									StringBuilder stringBuilder = new StringBuilder(260);
									SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
									string destFileName2 = Path.Combine(stringBuilder.ToString(), Path.GetFileName(text3));
									File.Move(text3, destFileName2);
									result = FQy4.eResult.SUCCESS;
									break;
								}
								result = FQy4.eResult.ITEMEXISTS;
							}
						}
						else
						{
							result = FQy4.eResult.ITEMEXISTS;
						}
					}
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-1051235386 ^ -1051333602) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// The reverse of RestoreStartupFolderItem. It picks Kh2() when that path contains
		/// sStartupDir, ignoring case. Otherwise it picks the id-24 folder only on an exact,
		/// case-sensitive match, and leaves FAIL if that doesn't match either. The first file whose
		/// path contains sItem is moved into the matching parked folder, which is created if
		/// needed. A running non-shortcut file needs the subscriber's consent to be killed first.
		/// </summary>
		private FQy4.eResult DisableStartupFolderItem(string sItem, string sStartupDir)
		{
			bool bEnabled = false;
			FQy4.eResult eResult = FQy4.eResult.FAIL;
			try
			{
				string text = bZC.pZj.Kh2();
				if (text.ToLower().Contains(sStartupDir.ToLower()) || text.ToLower() == sStartupDir.ToLower())
				{
					if (Directory.Exists(text))
					{
						eResult = FQy4.eResult.ITEMEXISTS;
						string[] files = Directory.GetFiles(text);
						foreach (string text2 in files)
						{
							if (text2.Contains(sItem))
							{
								string text3 = Path.Combine(bZC.pZj.nhL(), FQy4.pQyJ);
								if (!Directory.Exists(text3))
								{
									Directory.CreateDirectory(text3);
								}
								string destFileName = Path.Combine(text3, Path.GetFileName(text2));
								int num = 0;
								// Files with the fixed extension skip the running-process check.
								// num stays 0 for them, so they are moved at once.
								if (Path.GetExtension(text2) != hECL.BECh.EECs(-1409255214 ^ -1409261518))
								{
									num = IsProcessRunning(text2);
								}
								if (num != 0)
								{
									if (ConfirmKillProcess != null)
									{
										ConfirmKillProcess(this, sItem, ref bEnabled);
									}
									// If the user turns down the kill, the file stays where it is,
									// and ITEMRUNNING is returned.
									if (bEnabled)
									{
										Process.GetProcessById(num).Kill();
										File.Move(text2, destFileName);
									}
								}
								else
								{
									File.Move(text2, destFileName);
								}
								// Trace: not running gives SUCCESS, running and approved gives
								// SUCCESS, running and refused gives ITEMRUNNING.
								eResult = (num == 0 || bEnabled) ? FQy4.eResult.SUCCESS : FQy4.eResult.ITEMRUNNING;
								break;
							}
							eResult = FQy4.eResult.ITEMEXISTS;
						}
					}
					else
					{
						eResult = FQy4.eResult.ITEMEXISTS;
					}
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder(260);
					SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
					string text4 = stringBuilder.ToString();
					stringBuilder = null;
					// A plain case-sensitive string equality check, unlike the case-insensitive
					// contains check in the first branch.
					if (text4 == sStartupDir)
					{
						if (Directory.Exists(text4))
						{
							eResult = FQy4.eResult.ITEMEXISTS;
							string[] files2 = Directory.GetFiles(text4);
							foreach (string text5 in files2)
							{
								if (text5.Contains(sItem))
								{
									string text6 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FQy4.pQyJ);
									if (!Directory.Exists(text6))
									{
										Directory.CreateDirectory(text6);
									}
									string destFileName2 = Path.Combine(text6, Path.GetFileName(text5));
									int num2 = 0;
									if (Path.GetExtension(text5) != hECL.BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896733283))
									{
										num2 = IsProcessRunning(text5);
									}
									if (num2 != 0)
									{
										if (ConfirmKillProcess != null)
										{
											ConfirmKillProcess(this, sItem, ref bEnabled);
										}
										if (bEnabled)
										{
											Process.GetProcessById(num2).Kill();
											File.Move(text5, destFileName2);
										}
									}
									else
									{
										File.Move(text5, destFileName2);
									}
									eResult = (num2 == 0 || bEnabled) ? FQy4.eResult.SUCCESS : FQy4.eResult.ITEMRUNNING;
									break;
								}
								eResult = FQy4.eResult.ITEMEXISTS;
							}
						}
						else
						{
							eResult = FQy4.eResult.ITEMEXISTS;
						}
					}
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(1035437447 ^ 1035275683) + ex.Message);
			}
			return eResult;
		}

		/// <summary>
		/// Resolves the shortcut through WshShell and registers its TargetPath under the shortcut's
		/// own file name and folder. If AddStartupItem refuses a non-empty target, the shortcut
		/// file is deleted. An empty target adds and deletes nothing. Errors from CreateShortcut
		/// are not caught here and go to the calling scanner's catch, which ends that scanner's
		/// loop.
		/// </summary>
		public string ProcessShortcut(string sFile, FQy4.eCurrentStatus oStatus, string sKeyPath)
		{
			string directoryName = Path.GetDirectoryName(sFile);
			string fileName = Path.GetFileName(sFile);
			IWshRuntimeLibrary.WshShell wshShell = new IWshRuntimeLibrary.WshShell();
			IWshRuntimeLibrary.IWshShortcut wshShortcut = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(sFile);
			if (wshShortcut != null)
			{
				try
				{
					string targetPath = wshShortcut.TargetPath;
					if (!string.IsNullOrEmpty(targetPath) && !AddStartupItem(oStatus, fileName, targetPath, FQy4.eScheduleLocation.Path, directoryName, false, 0, sKeyPath))
					{
						File.Delete(sFile);
					}
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
			// Every path returns string.Empty, so callers testing the result for non-empty never
			// see success.
			return string.Empty;
		}

		/// <summary>
		/// Deletes the file sItem inside sDirPath when it exists. Returns true only when a delete
		/// was made without an exception. RemoveItem passes the entry's Item and VELX() here.
		/// </summary>
		public bool DeleteStartupFile(string sItem, string sDirPath)
		{
			bool result = false;
			try
			{
				string text = Path.Combine(sDirPath, sItem);
				if (File.Exists(text))
				{
					File.Delete(text);
					result = true;
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(66614342 ^ 66780212) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Always starts a new list. EnumerateScheduleTasks catches its own errors, so this returns
		/// false only when creating the list or the TaskService throws. A failed enumeration still
		/// returns true, with fewer tasks. The TaskService is disposed in finally, before the
		/// consumers read the collected tasks.
		/// </summary>
		private bool LoadScheduledTasks()
		{
			bool result = true;
			try
			{
				_scheduledTasks = new List<Task>();
				_scheduledTasks.Clear();
				TaskService taskService = new TaskService();
				try
				{
					EnumerateScheduleTasks(taskService.RootFolder);
				}
				finally
				{
					if (taskService != null)
					{
						((IDisposable)taskService).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				l12.b1X(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280054277) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Adds every task in the given folder's Tasks collection, then disposes that collection.
		/// </summary>
		private void EnumerateScheduleTasks(TaskFolder oTaskFolder)
		{
			try
			{
				TaskCollection tasks = oTaskFolder.Tasks;
				if (tasks != null)
				{
					using (IEnumerator<Task> enumerator = tasks.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Task current = enumerator.Current;
							// Enabled and disabled tasks are both collected. Since only the root
							// folder is read, tasks in subfolders are not listed.
							if (current != null)
							{
								_scheduledTasks.Add(current);
							}
						}
					}
					tasks.Dispose();
					tasks = null;
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(2144439853 ^ 2144536365) + ex.Message);
			}
		}

		/// <summary>
		/// Turns each collected task into an entry. The command is the expanded action path, a
		/// fixed separator string and the arguments. The stored key path is the task path, and the
		/// status follows whether the task state is Disabled. sStartupDir is empty, so no duplicate
		/// check runs. Any exception jumps to the catch: the remaining tasks are not added, and
		/// _scheduledTasks stays populated.
		/// </summary>
		private void ShowScheduleTasks()
		{
			string sKeyPath = string.Empty;
			try
			{
				using (List<Task>.Enumerator enumerator = _scheduledTasks.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						Task current = enumerator.Current;
						sKeyPath = current.Path;
						// A task whose first action is not an ExecAction is skipped.
						ExecAction execAction = current.Definition.Actions[0] as ExecAction;
						if (execAction == null)
						{
							continue;
						}
						string sItem = Environment.ExpandEnvironmentVariables(execAction.Path) + hECL.BECh.EECs(2142345303 ^ 2142340009) + execAction.Arguments;
						if (current.State != TaskState.Disabled)
						{
							AddStartupItem(FQy4.eCurrentStatus.Enabled, current.Name.ToString(), sItem, FQy4.eScheduleLocation.TaskScheduler, sKeyPath, false, 0, "");
						}
						else
						{
							AddStartupItem(FQy4.eCurrentStatus.Disabled, current.Name.ToString(), sItem, FQy4.eScheduleLocation.TaskScheduler, sKeyPath, false, 0, "");
						}
					}
				}
				_scheduledTasks.Clear();
				_scheduledTasks = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-1069958030 ^ -1069861566) + ex.Message);
			}
		}

		/// <summary>
		/// Reloads the tasks and enables the first one whose Name equals sItem, an ordinal
		/// case-sensitive comparison. On OS major version 5 or lower it also sets an
		/// interactive-token logon and re-registers the definition in the task's folder, ignoring
		/// errors there. Trace with tasks [A, B] and sItem "B": A leaves ITEMEXISTS, then B gives
		/// SUCCESS. With no tasks, or a failed load, the result is FAIL.
		/// </summary>
		private FQy4.eResult EnableScheduledTask(string sItem)
		{
			FQy4.eResult result = FQy4.eResult.FAIL;
			try
			{
				if (LoadScheduledTasks())
				{
					using (List<Task>.Enumerator enumerator = _scheduledTasks.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Task current = enumerator.Current;
							result = FQy4.eResult.FAIL;
							if (current.Name == sItem)
							{
								current.Enabled = true;
								if (Environment.OSVersion.Version.Major <= 5)
								{
									try
									{
										current.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;
										new TaskService().GetFolder(Path.GetDirectoryName(current.Path)).RegisterTaskDefinition(current.Name, current.Definition);
									}
									catch (Exception)
									{
									}
								}
								result = FQy4.eResult.SUCCESS;
								break;
							}
							result = FQy4.eResult.ITEMEXISTS;
						}
					}
					_scheduledTasks.Clear();
					_scheduledTasks = null;
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-568599570 ^ -568765768) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Same search as EnableScheduledTask, but it sets Enabled to false and then reads State.
		/// Disabled gives SUCCESS. Running without bForceStop gives ITEMRUNNING and returns early
		/// after clearing the list. With bForceStop, Stop is tried (errors ignored) and the task is
		/// disabled again, giving SUCCESS only if State then reads Disabled. Any other state leaves
		/// FAIL.
		/// </summary>
		private FQy4.eResult DisableScheduledTask(string sItem, bool bForceStop = false)
		{
			FQy4.eResult result = FQy4.eResult.FAIL;
			try
			{
				if (LoadScheduledTasks())
				{
					using (List<Task>.Enumerator enumerator = _scheduledTasks.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Task current = enumerator.Current;
							result = FQy4.eResult.FAIL;
							if (current.Name == sItem)
							{
								current.Enabled = false;
								if (Environment.OSVersion.Version.Major <= 5)
								{
									try
									{
										new TaskService().GetFolder(Path.GetDirectoryName(current.Path)).RegisterTaskDefinition(current.Name, current.Definition);
									}
									catch (Exception)
									{
									}
								}
								if (current.State == TaskState.Disabled)
								{
									result = FQy4.eResult.SUCCESS;
								}
								else if (current.State == TaskState.Running)
								{
									if (!bForceStop)
									{
										result = FQy4.eResult.ITEMRUNNING;
										_scheduledTasks.Clear();
										_scheduledTasks = null;
										return result;
									}
									try
									{
										current.Stop();
									}
									catch (Exception)
									{
									}
									current.Enabled = false;
									if (current.State == TaskState.Disabled)
									{
										result = FQy4.eResult.SUCCESS;
									}
								}
								break;
							}
							result = FQy4.eResult.ITEMEXISTS;
						}
					}
					_scheduledTasks.Clear();
					_scheduledTasks = null;
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-1677025593 ^ -1677191359) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds a logon-triggered task, at normal priority, that runs sPath with sArguments.
		/// AllUsers gives the task the local Users group principal with a Group logon type.
		/// CurrentUser limits the trigger to the current account. On OS major versions above 5 the
		/// task runs at the highest level. The task is always registered in the root folder, but
		/// the returned value comes from cQYP.iQYr. An exception anywhere returns false.
		/// </summary>
		private bool CreateScheduledTask(string sTaskName, string sPath, string sArguments, FQy4.eUserType oUserType, FQy4.eStartType oStartupType)
		{
			bool flag = false;
			cQYN.CQYP cQYP = new cQYN.CQYP();
			try
			{
				TaskService taskService = new TaskService();
				TaskDefinition taskDefinition = taskService.NewTask();
				taskDefinition.Settings.Priority = ProcessPriorityClass.Normal;
				LogonTrigger logonTrigger = new LogonTrigger();
				if (oUserType == FQy4.eUserType.AllUsers)
				{
					taskDefinition.Principal.GroupId = GetUsersGroupName();
					taskDefinition.Principal.LogonType = TaskLogonType.Group;
				}
				else if (oUserType == FQy4.eUserType.CurrentUser)
				{
					logonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
				}
				if (Environment.OSVersion.Version.Major > 5)
				{
					taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
				}
				cQYN.CQYP.mE8T mE8T = new cQYN.CQYP.mE8T();
				if (oStartupType == FQy4.eStartType.RunOnce)
				{
					// RunOnce only sets Date and Active on the object returned by mE8T.jE3F().
					// That object is then passed by ref, together with the definition, to iQYr.
					mE8T.jE3F().Date = DateTime.Now;
					mE8T.jE3F().Active = true;
				}
				taskDefinition.Triggers.Add(logonTrigger);
				taskDefinition.Actions.Add(new ExecAction(sPath, sArguments, null));
				flag = cQYP.iQYr(ref mE8T, ref taskDefinition);
				taskService.RootFolder.RegisterTaskDefinition(sTaskName, taskDefinition);
				logonTrigger.Dispose();
				logonTrigger = null;
				taskService.Dispose();
				taskService = null;
			}
			catch (Exception ex)
			{
				flag = false;
				l12.b1X(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1092965688) + ex.Message);
			}
			return flag;
		}

		/// <summary>
		/// Deletes the first root-folder task whose Name equals sItem. Returns true even when no
		/// task matched, and false only when an exception occurs.
		/// </summary>
		public bool DeleteScheduledTask(string sItem)
		{
			bool result = true;
			try
			{
				TaskService taskService = new TaskService();
				try
				{
					TaskCollection tasks = taskService.RootFolder.Tasks;
					using (IEnumerator<Task> enumerator = tasks.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							if (enumerator.Current.Name == sItem)
							{
								taskService.RootFolder.DeleteTask(sItem);
								break;
							}
						}
					}
					tasks.Dispose();
					tasks = null;
				}
				finally
				{
					if (taskService != null)
					{
						((IDisposable)taskService).Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				l12.b1X(string.Format(hECL.BECh.EECs(421240864 ^ 421079506), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Translates the built-in Users SID to an account name, so the name fits the system's
		/// language. Translate throws when the SID cannot be mapped, and that exception reaches the
		/// caller.
		/// </summary>
		public string GetUsersGroupName()
		{
			SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
			string value = ((NTAccount)securityIdentifier.Translate(typeof(NTAccount))).Value;
			securityIdentifier = null;
			return value;
		}

		/// <summary>
		/// Returns the Id of the first process whose first module's file name is an ordinal,
		/// case-sensitive substring of Imagepath, or 0 when none matches. Processes whose modules
		/// cannot be read throw inside the inner try and are skipped.
		/// </summary>
		private int IsProcessRunning(string Imagepath)
		{
			int result = 0;
			try
			{
				Process[] processes = Process.GetProcesses();
				foreach (Process process in processes)
				{
					try
					{
						if (process.Modules != null)
						{
							string fileName = process.Modules[0].FileName;
							if (Imagepath.Contains(fileName))
							{
								result = process.Id;
								break;
							}
						}
					}
					catch (Exception)
					{
					}
				}
				processes = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs((978155497 << 5) ^ 1236039478) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds an entry and decides whether it joins _startupItems. The duplicate check runs
		/// only when sStartupDir is non-blank. Entries with an empty command are never added, and
		/// false is returned. Otherwise the entry is always added with result true, even when its
		/// file cannot be found. A null sStartupDir makes Trim throw, which is caught and returns
		/// false.
		/// </summary>
		private bool AddStartupItem(FQy4.eCurrentStatus oStatus, string sItem, string sItemValue, FQy4.eScheduleLocation oLocation, string sKeyPath, bool b64, int iRegistryHive, string sStartupDir)
		{
			bool result = false;
			FQy4.SELQ sELQ = new FQy4.SELQ();
			string empty = string.Empty;
			bool num = false;
			try
			{
				sELQ.Status = oStatus;
				sELQ.Item = sItem;
				// The command is stored lower-cased, so the duplicate comparisons and the regex
				// below both see lower-case text.
				sELQ.HEL8(sItemValue.ToLower());
				sELQ.KEL2(oLocation);
				sELQ.pELP(sKeyPath);
				sELQ.Wow6432Node = b64;
				sELQ.RegistryHive = iRegistryHive;
				sELQ.mELK(sStartupDir);
				if (!string.IsNullOrEmpty(sStartupDir.Trim()))
				{
					if (oLocation == FQy4.eScheduleLocation.Path && oStatus == FQy4.eCurrentStatus.Disabled && Path.GetExtension(sItem) != hECL.BECh.EECs(-1373106295 ^ -1373104279))
					{
						// A parked file is compared as if it sat in its startup folder. Example:
						// sStartupDir "d:\start" and command "c:\parked\app.exe" are compared as
						// "d:\start\app.exe". The original command is put back below before the
						// entry is added.
						sELQ.HEL8(Path.Combine(sStartupDir, Path.GetFileName(sItemValue)).ToLower());
						using (List<FQy4.SELQ>.Enumerator enumerator = _startupItems.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								if (object.Equals(enumerator.Current, sELQ))
								{
									return false;
								}
							}
						}
						sELQ.HEL8(sItemValue.ToLower());
					}
					else
					{
						using (List<FQy4.SELQ>.Enumerator enumerator2 = _startupItems.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								if (object.Equals(enumerator2.Current, sELQ))
								{
									return false;
								}
							}
						}
					}
				}
				if (!string.IsNullOrEmpty(sELQ.sEL4()))
				{
					// Group 2 of a fixed pattern is taken as the executable path. If the match
					// fails or group 2 is empty, the whole command is used instead.
					Match match = Regex.Match(pattern: hECL.BECh.EECs((358271008 >> 3) ^ 44684100), input: sELQ.sEL4(), options: RegexOptions.IgnoreCase);
					if (match != null && !string.IsNullOrEmpty(match.Value) && match.Groups.Count > 0)
					{
						empty = match.Groups[2].Value;
					}
					if (string.IsNullOrEmpty(empty))
					{
						empty = sELQ.sEL4();
					}
					// Environment variable references are expanded here, so File.Exists sees a
					// real path.
					empty = Environment.ExpandEnvironmentVariables(empty);
					sELQ.FilePath = empty;
					if (File.Exists(empty))
					{
						num = true;
						result = true;
					}
					else if (FQy4.pQyD == FQy4.ePlatform.X64)
					{
						IntPtr pOld = IntPtr.Zero;
						bool fSuccess = Wow64DisableWow64FsRedirection(ref pOld);
						if (fSuccess)
						{
							empty = empty.Replace(hECL.BECh.EECs(1801132821 ^ 1801160481), "");
							if (File.Exists(empty))
							{
								sELQ.FilePath = empty;
							}
							Wow64RevertWow64FsRedirection(pOld);
							result = true;
						}
						// pOld is passed to QQy0 whenever it is non-zero, after the revert above.
						if (pOld != IntPtr.Zero)
						{
							uQyR.oQyu.QQy0(pOld);
						}
					}
					if (num)
					{
						try
						{
							sELQ.Publisher = GetFileVersionString(empty, hECL.BECh.EECs((983407257 >> 1) ^ 491538378));
						}
						catch (Exception ex)
						{
							l12.b1X(hECL.BECh.EECs(~-939776427 ^ 939610890) + ex.Message);
						}
					}
					result = true;
					_startupItems.Add(sELQ);
					sELQ = null;
				}
			}
			catch (Exception ex2)
			{
				l12.b1X(hECL.BECh.EECs(1192335614 ^ 1192432166) + ex2.Message);
			}
			return result;
		}

		/// <summary>
		/// Reads a string value from a file's version resource. The first query returns a pointer
		/// to two 16-bit numbers, which are formatted with fixed format strings into a second query
		/// path ending in sValue. If that query yields nothing, three fixed alternatives are tried
		/// through a format string taking sValue and each alternative, stopping at the first
		/// non-empty result. Returns empty when the size is 0 or the block cannot be read.
		/// </summary>
		public string GetFileVersionString(string sFile, string sValue)
		{
			string empty = string.Empty;
			try
			{
				int dwHandle = 0;
				int num = GetFileVersionInfoSize(sFile, out dwHandle);
				if (num == 0)
				{
					return empty;
				}
				byte[] array = new byte[num];
				if (!GetFileVersionInfo(sFile, dwHandle, num, array))
				{
					return string.Empty;
				}
				IntPtr q;
				uint len = 0u;
				bool flag = VerQueryValue(array, hECL.BECh.EECs((-764505011 << 4) ^ 652987936), out q, out len);
				if (flag)
				{
					short num2 = Marshal.ReadInt16(q);
					// Marshal.SizeOf(short) is 2, so the second number is read two bytes after the
					// first.
					short num3 = Marshal.ReadInt16(q + Marshal.SizeOf(typeof(short)));
					string text = hECL.BECh.EECs(-984449870 ^ -984549482) + num2.ToString(hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848980064)) + num3.ToString(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810671210)) + hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323481871) + sValue;
					IntPtr q2;
					uint len2;
					flag = VerQueryValue(array, text, out q2, out len2);
					if (flag)
					{
						// The imports use the default ANSI character set, so the value is read as
						// an ANSI string.
						empty = Marshal.PtrToStringAnsi(q2);
					}
					if (string.IsNullOrEmpty(empty))
					{
						string[] array2 = new string[3]
						{
							hECL.BECh.EECs(-385934304 ^ -386033808),
							hECL.BECh.EECs(~-939776427 ^ 939610830),
							hECL.BECh.EECs((-178894402 >> 5) ^ -5752523)
						};
						foreach (string path in array2)
						{
							flag = VerQueryValue(array, string.Format(hECL.BECh.EECs(~483723239 ^ -483888236), sValue, path), out q2, out len2);
							empty = Marshal.PtrToStringAnsi(q2);
							if (!string.IsNullOrEmpty(empty))
							{
								break;
							}
						}
					}
				}
				array = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(1580054642 ^ 1580151756) + ex.Message);
			}
			return empty;
		}

		/// <summary>
		/// Dispatches on the location returned by JELp(). Registry entries go to
		/// RemoveRegistryItem, and TaskScheduler entries go to cQYP.KQYa with the item name. Path
		/// entries go to DeleteStartupFile with Item and VELX(). Any other location, or an
		/// exception, returns false.
		/// </summary>
		public bool RemoveItem(FQy4.SELQ StartUpProgram)
		{
			try
			{
				if (StartUpProgram.JELp() == FQy4.eScheduleLocation.Registry)
				{
					return RemoveRegistryItem(StartUpProgram);
				}
				if (StartUpProgram.JELp() == FQy4.eScheduleLocation.TaskScheduler)
				{
					bool result = false;
					cQYN.CQYP cQYP = new cQYN.CQYP();
					result = cQYP.KQYa(StartUpProgram.Item);
					cQYP = null;
					return result;
				}
				if (StartUpProgram.JELp() == FQy4.eScheduleLocation.Path)
				{
					return DeleteStartupFile(StartUpProgram.Item, StartUpProgram.VELX());
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(-1503739752 ^ -1503900810) + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Only the item list is released. Repeated calls find it null and do nothing further.
		/// </summary>
		public void Dispose()
		{
			if (_startupItems != null)
				_startupItems.Clear();
			_startupItems = null;
		}

		/// <summary>
		/// Opens the current process token with adjust and query rights, enables the Backup and
		/// Restore privileges, and logs each privilege's resulting state and adjust result.
		/// Exceptions are logged, not rethrown.
		/// </summary>
		public static void EnableBackupRestorePrivileges()
		{
			try
			{
				using (AccessTokenHandle accessTokenHandle = Process.GetCurrentProcess().GetAccessTokenHandle(TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
				{
					AdjustPrivilegeResult adjustPrivilegeResult = accessTokenHandle.EnablePrivilege(Privilege.Backup);
					AdjustPrivilegeResult adjustPrivilegeResult2 = accessTokenHandle.EnablePrivilege(Privilege.Restore);
					l12.b1X(Privilege.Backup + hECL.BECh.EECs(~483723239 ^ -483728410) + accessTokenHandle.GetPrivilegeState(Privilege.Backup) + hECL.BECh.EECs(1240669900 ^ 1240663346) + adjustPrivilegeResult);
					l12.b1X(Privilege.Restore + hECL.BECh.EECs(-1503739752 ^ -1503732890) + accessTokenHandle.GetPrivilegeState(Privilege.Restore) + hECL.BECh.EECs((1984771549 - 891640157) ^ 1093126014) + adjustPrivilegeResult2);
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(~-280075899 ^ 280171132) + ex.Message);
			}
		}

		/// <summary>
		/// Without sDatPath, the hive path is joined by HQW6 from Lh3(), a fixed piece, the profile
		/// name and a second fixed piece. If that file is missing, a fixed file under Lh3() is
		/// tried instead, and if it is missing too, its path is logged. The hive is mounted under
		/// HKEY_USERS as sHiveName, with privileges enabled just before the call.
		/// </summary>
		public static void LoadRegistryHive(string sProfileName, string sHiveName, string sDatPath = null)
		{
			try
			{
				if (string.IsNullOrEmpty(sDatPath))
				{
					sDatPath = hQMj.gQMs.HQW6(new string[4]
					{
						bZC.pZj.Lh3(),
						hECL.BECh.EECs(2131299451 ^ 2131460157),
						sProfileName,
						hECL.BECh.EECs(-1484225169 ^ -1484125893)
					});
				}
				FileInfo fileInfo = new FileInfo(sDatPath);
				if (fileInfo.Exists)
				{
					EnableBackupRestorePrivileges();
					RegLoadKey(HKEY_USERS, sHiveName, sDatPath);
				}
				else
				{
					string text = Path.Combine(bZC.pZj.Lh3(), hECL.BECh.EECs(~-1963404881 ^ 1963303484));
					FileInfo fileInfo2 = new FileInfo(text);
					if (fileInfo2.Exists)
					{
						EnableBackupRestorePrivileges();
						RegLoadKey(HKEY_USERS, sHiveName, text);
					}
					else
					{
						l12.b1X(hECL.BECh.EECs(1240669900 ^ 1240568428) + text);
					}
				}
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(~483723239 ^ -483887848) + ex.Message);
			}
		}

		/// <summary>
		/// Always replaces _subKeyNames with a new list, even when the key cannot be opened. The
		/// finally logs the count, so a missing key logs 0.
		/// </summary>
		private void LoadSubKeyNames()
		{
			_subKeyNames = new List<string>();
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(-193532184 ^ 1439023018 ^ -1582179318));
				if (registryKey != null)
				{
					string[] subKeyNames = registryKey.GetSubKeyNames();
					foreach (string item in subKeyNames)
					{
						_subKeyNames.Add(item);
					}
				}
				registryKey = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs(~-939776427 ^ 939611158) + ex.Message);
			}
			finally
			{
				l12.b1X(hECL.BECh.EECs(-581889995 ^ -581722565) + _subKeyNames.Count);
			}
		}

		/// <summary>
		/// Opens a fixed HKLM key, then the sCLSID subkey, and joins one of its values to a fixed
		/// file name. Returns null when either key is missing. A missing value gives
		/// Convert.ToString(null) == "", so the result is just the fixed file name.
		/// </summary>
		private string GetClsidPath(string sCLSID)
		{
			string result = null;
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(-121654585 ^ -121815153));
				if (registryKey != null)
				{
					RegistryKey registryKey2 = registryKey.OpenSubKey(sCLSID);
					if (registryKey2 != null)
					{
						result = Path.Combine(Convert.ToString(registryKey2.GetValue(hECL.BECh.EECs(1989783208 ^ 1989877986))), hECL.BECh.EECs((1426010200 << 2) ^ 1409174836));
						return result;
					}
				}
				registryKey = null;
			}
			catch (Exception ex)
			{
				l12.b1X(hECL.BECh.EECs((1315733187 << 2) ^ 968062306) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Adds the 64-bit HKLM view only when Ahm.lhD.Ihq() is true, then the 32-bit HKLM view,
		/// then HKCU, in that order. The keys are not closed here and stay open in the returned
		/// entries.
		/// </summary>
		public List<RegistryRoot> GetRegistryRoots()
		{
			List<RegistryRoot> list = new List<RegistryRoot>();
			if (Ahm.lhD.Ihq())
			{
				RegistryKey registryKey = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
				RegistryRoot registryRoot2 = new RegistryRoot();
				registryRoot2.Name = hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093106654);
				registryRoot2.Key = registryKey;
				list.Add(registryRoot2);
				registryRoot2 = null;
				registryKey = null;
			}
			RegistryKey registryKey2 = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X86);
			RegistryRoot registryRoot3 = new RegistryRoot();
			registryRoot3.Name = hECL.BECh.EECs(-1269234395 ^ -1269194117);
			registryRoot3.Key = registryKey2;
			list.Add(registryRoot3);
			registryRoot3 = null;
			registryKey2 = null;
			RegistryKey registryKey3 = Registry.CurrentUser;
			RegistryRoot registryRoot4 = new RegistryRoot();
			registryRoot4.Name = hQMj.gQMs.aQSu;
			registryRoot4.Key = registryKey3;
			list.Add(registryRoot4);
			registryRoot4 = null;
			registryKey3 = null;
			return list;
		}
	}
}
