/*
 * Collects the programs set to start automatically on Windows and manages them: registry run keys,
 * subkeys under a disabled-items registry root, tasks in the root Task Scheduler folder, the
 * per-user and all-users startup folders, and two folders that hold disabled startup files.
 * GetStartupItems rebuilds the shared _items list and runs each scanner in a fixed order. Every
 * scanner passes its entries to AddItem, which rejects duplicates, resolves the executable path
 * and attaches publisher and icon data. The task methods share _tasks: LoadScheduledTasks fills
 * it, and each consumer empties it and sets it to null, so every consumer needs a fresh load
 * first. Disabling a startup-folder file moves it into a disabled folder, and enabling moves it
 * back.
 */
using IWshRuntimeLibrary;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using ProcessPrivileges;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;

namespace HQ9s
{
	public partial class aQ9w : IDisposable
	{
		private string _title = string.Empty;

		/// <summary>
		/// Rebuilt by GetStartupItems and returned by reference. AddItem appends to it and checks
		/// it for duplicates. Dispose clears it.
		/// </summary>
		private List<RQy8.FQy4.SELQ> _items;

		/// <summary>
		/// Filled by LoadScheduledTasks. ShowScheduleTasks, EnableScheduledTask and
		/// DisableScheduledTask set it to null after one pass.
		/// </summary>
		private List<Microsoft.Win32.TaskScheduler.Task> _tasks;

		/// <summary>
		/// The predefined HKEY_USERS handle (0x80000003). LoadRegistryHive passes it to RegLoadKey,
		/// so hives are loaded beneath HKEY_USERS.
		/// </summary>
		internal static readonly IntPtr HkeyUsers = new IntPtr(-2147483645);

		/// <summary>
		/// Filled by LoadSubKeyNames with the subkey names of a single HKLM key.
		/// </summary>
		private List<string> _subKeyNames;

		/// <summary>
		/// Raised by DisableStartupFolderItem with the item name and a ref flag that starts false.
		/// A handler must set the flag to true before the running process is killed. With no
		/// handler attached, the file stays in place and ITEMRUNNING is returned.
		/// </summary>
		public event OE8o ConfirmKillProcess;

		public event fE8a StatusChanged;

		/// <summary>
		/// AddItem uses this when a path is missing on a 64-bit platform. It checks the path again
		/// with redirection off, and each successful call is paired with
		/// Wow64RevertWow64FsRedirection.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr oldValue);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool Wow64RevertWow64FsRedirection(IntPtr oldValue);

		/// <summary>
		/// Every caller passes folder id 24 (CSIDL_COMMON_STARTUP, the all-users Startup folder)
		/// into a 260-character buffer. The return value is not checked. On failure the buffer
		/// stays empty and Directory.Exists("") is false, so that folder is skipped.
		/// </summary>
		[DllImport("shell32.dll")]
		private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder path, int folder, bool create);

		/// <summary>
		/// GetFileVersionString uses these three functions in order: it gets the size, fills a
		/// buffer of that size, then queries values inside the buffer.
		/// </summary>
		[DllImport("version.dll")]
		public static extern bool GetFileVersionInfo(string fileName, int handle, int length, byte[] data);

		[DllImport("version.dll")]
		public static extern int GetFileVersionInfoSize(string fileName, out int handle);

		[DllImport("version.dll")]
		public static extern bool VerQueryValue(byte[] block, string subBlock, out IntPtr buffer, out uint length);

		[DllImport("kernel32", SetLastError = true)]
		public static extern bool CloseHandle(IntPtr handle);

		/// <summary>
		/// Loads a hive file as a subkey of the given root. It returns a Win32 error code, where 0
		/// means success, and needs the backup and restore privileges that EnablePrivileges turns
		/// on.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern int RegLoadKey(IntPtr hKey, string subKey, string file);

		/// <summary>
		/// Each scanner catches its own errors, so a failure in one source does not stop the
		/// others. An exception that escapes anyway is logged, and the items gathered so far are
		/// still returned.
		/// </summary>
		public List<RQy8.FQy4.SELQ> GetStartupItems()
		{
			try
			{
				// A new list on each call, so AddItem's duplicate checks only see entries from the
				// current scan.
				this._items = new List<RQy8.FQy4.SELQ>();
				this._items.Clear();
				this.ScanRunKeys();
				// On 64-bit platforms the disabled-items root under HKLM is scanned through the
				// 64-bit view first, then through the 32-bit view.
				if (RQy8.FQy4.pQyD == RQy8.FQy4.ePlatform.X64)
				{
					this.ScanDisabledRegistryItems(RQy8.FQy4.OQyq, RQy8.FQy4.xQyI, true);
				}
				// The HKLM disabled-items root through the 32-bit view, then the same root under
				// HKCU (pQyk).
				this.ScanDisabledRegistryItems(RQy8.FQy4.OQyq, RQy8.FQy4.xQyI, false);
				this.ScanDisabledRegistryItems(RQy8.FQy4.OQyq, RQy8.FQy4.pQyk, false);
				// Order matters here: ShowScheduleTasks reads the _tasks list that
				// LoadScheduledTasks has just filled, then sets it to null.
				this.LoadScheduledTasks();
				this.ShowScheduleTasks();
				this.ScanStartupFolders();
				this.ScanDisabledStartupFolders();
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037790822) + ex.Message);
			}
			return this._items;
		}

		/// <summary>
		/// Walks a disabled-items registry root recursively, depth first. All child subkeys are
		/// scanned before the current key's own values. Three reserved value names, matched
		/// exactly, supply the user, an enabled flag and the item's hive. Any other value supplies
		/// the item name and its lowercased command; if there are several, the last one wins. The
		/// enabled flag is passed into AddItem's wow6432Node parameter, so it ends up in the
		/// entry's Wow6432Node field. The entry is always added with status Disabled.
		/// </summary>
		private void ScanDisabledRegistryItems(string startupKey, int registryHive, bool wow6432Node = false)
		{
			RegistryKey rk = null;
			string item = string.Empty;
			string command = string.Empty;
			string currentSubKeyPath = string.Empty;
			bool enabled = true;
			string user = string.Empty;
			int itemHive = 0;
			try
			{
				if (!string.IsNullOrEmpty(startupKey))
				{
					if (registryHive == RQy8.FQy4.xQyI)
					{
						rk = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, wow6432Node ? SQyA.AQyF.RegistryHiveType.X64 : SQyA.AQyF.RegistryHiveType.X86).OpenSubKey(startupKey, false);
					}
					else if (registryHive == RQy8.FQy4.pQyk)
					{
						rk = Registry.CurrentUser.OpenSubKey(startupKey, false);
					}
					if (rk != null)
					{
						if (rk.SubKeyCount > 0)
						{
							foreach (string subKeyName in rk.GetSubKeyNames())
							{
								// Path.Combine joins the names with a backslash, the same
								// separator registry paths use. The recursion therefore reopens
								// each child relative to the same hive.
								this.ScanDisabledRegistryItems(Path.Combine(startupKey, subKeyName), registryHive, wow6432Node);
							}
						}
						if (rk.ValueCount > 0)
						{
							// rk.Name is the full key name, including the hive root. The leaf name
							// is later taken from after its last separator.
							currentSubKeyPath = rk.Name;
							foreach (string valueName in rk.GetValueNames())
							{
								if (valueName == hECL.BECh.EECs(-1269234395 ^ -1269233533))
								{
									user = rk.GetValue(valueName).ToString().ToLower();
								}
								else if (valueName == hECL.BECh.EECs(-1010377067 << 4 ^ 1013935880))
								{
									enabled = Convert.ToBoolean(rk.GetValue(valueName));
								}
								else if (valueName == hECL.BECh.EECs(-932041209 ^ -932140939))
								{
									itemHive = Convert.ToInt32(rk.GetValue(valueName));
								}
								else
								{
									item = valueName;
									command = rk.GetValue(valueName).ToString().ToLower();
								}
							}
						}
						// AddItem returns false for a duplicate of an entry already listed, for an
						// empty command, or on an internal error. In that case this subkey is
						// deleted. It is deleted from the disabled-items root of the hive recorded
						// in the item's own hive value, not from the hive being scanned.
						if (!this.AddItem(RQy8.FQy4.eCurrentStatus.Disabled, item, command, RQy8.FQy4.eScheduleLocation.Registry, currentSubKeyPath, enabled, itemHive, user))
						{
							int index = currentSubKeyPath.LastIndexOf(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421939748));
							string keyName = currentSubKeyPath.Substring(index + 1);
							if (itemHive == RQy8.FQy4.xQyI)
							{
								// Opened writable through the default HKLM view, whichever view
								// was used for the scan.
								rk = Registry.LocalMachine.OpenSubKey(RQy8.FQy4.OQyq, true);
							}
							else if (itemHive == RQy8.FQy4.pQyk)
							{
								rk = Registry.CurrentUser.OpenSubKey(RQy8.FQy4.OQyq, true);
							}
							if (rk != null && !string.IsNullOrEmpty(keyName))
							{
								rk.DeleteSubKeyTree(keyName);
								rk.Close();
								rk = null;
							}
						}
						rk.Close();
						rk = null;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Three lists of key paths are used. Keys in eQys are read under HKLM, first through the
		/// 64-bit view on 64-bit platforms and then through the default view. Keys in gQyj are read
		/// only through the default HKLM view. Keys in aQyC are read under HKCU.
		/// </summary>
		private void ScanRunKeys()
		{
			try
			{
				foreach (string runKey in RQy8.FQy4.eQys)
				{
					if (RQy8.FQy4.pQyD == RQy8.FQy4.ePlatform.X64)
					{
						this.Scan64BitRunKey(RQy8.FQy4.xQyI, runKey);
					}
					this.ScanRunKey(RQy8.FQy4.xQyI, runKey);
				}
				foreach (string runKey in RQy8.FQy4.gQyj)
				{
					this.ScanRunKey(RQy8.FQy4.xQyI, runKey);
				}
				foreach (string runKey in RQy8.FQy4.aQyC)
				{
					this.ScanRunKey(RQy8.FQy4.pQyk, runKey);
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503902186) + ex.Message);
			}
		}

		/// <summary>
		/// Reads one HKLM run key through the 64-bit view. Each value's command comes from
		/// iQHf.RQHU.zQHT, which is given the key's raw handle. Entries are recorded with
		/// wow6432Node false and a location made of a fixed prefix plus runKey. Because of that
		/// flag, RemoveRegistryItem deletes these entries through Delete64BitValue. Any hive other
		/// than HKLM leaves rk null, and nothing is added.
		/// </summary>
		private void Scan64BitRunKey(int registryHive, string runKey)
		{
			RegistryKey rk = null;
			string fullKey = string.Empty;
			try
			{
				if (!string.IsNullOrEmpty(runKey))
				{
					if (registryHive == RQy8.FQy4.xQyI)
					{
						RegistryKey baseKey = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
						if (baseKey != null)
						{
							rk = baseKey.OpenSubKey(runKey);
						}
						baseKey = null;
						fullKey = Path.Combine(hECL.BECh.EECs(1801132821 ^ 1801160989), runKey);
					}
					if (rk != null)
					{
						UIntPtr keyHandle = UIntPtr.Zero;
						string[] valueNames = rk.GetValueNames();
						IntPtr rawHandle = iQHf.RQHU.uQyV(rk);
						if (rawHandle != IntPtr.Zero)
						{
							// The signed handle is turned into a UIntPtr through its 64-bit value.
							// A zero handle skips the whole value loop.
							keyHandle = new UIntPtr((ulong)rawHandle.ToInt64());
							rawHandle = IntPtr.Zero;
						}
						if (valueNames != null && keyHandle != UIntPtr.Zero)
						{
							foreach (string valueName in valueNames)
							{
								string command = iQHf.RQHU.zQHT(keyHandle, valueName);
								this.AddItem(RQy8.FQy4.eCurrentStatus.Enabled, valueName, command, RQy8.FQy4.eScheduleLocation.Registry, fullKey, false, registryHive, string.Empty);
								command = null;
							}
							keyHandle = UIntPtr.Zero;
						}
						rk.Close();
						rk = null;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Reads a run key through the default registry view. HKLM entries are flagged wow6432Node
		/// true and HKCU entries false. RemoveRegistryItem relies on this flag to tell these HKLM
		/// entries from those found by Scan64BitRunKey, which are deleted through the 64-bit view.
		/// </summary>
		private void ScanRunKey(int registryHive, string runKey)
		{
			RegistryKey rk = null;
			bool wow6432Node = false;
			string subKeyPath = string.Empty;
			try
			{
				if (!string.IsNullOrEmpty(runKey))
				{
					if (registryHive == RQy8.FQy4.xQyI)
					{
						rk = Registry.LocalMachine.OpenSubKey(runKey, false);
						wow6432Node = true;
					}
					else if (registryHive == RQy8.FQy4.pQyk)
					{
						rk = Registry.CurrentUser.OpenSubKey(runKey, false);
					}
					if (rk != null)
					{
						if (rk.ValueCount > 0)
						{
							// subKeyPath always starts empty, so the location is always the opened
							// key's full name, including the hive root.
							if (string.IsNullOrEmpty(subKeyPath))
							{
								subKeyPath = rk.Name;
							}
							foreach (string valueName in rk.GetValueNames())
							{
								// A value whose data is null makes ToString throw. The exception
								// is logged, and the remaining values of this key are skipped.
								this.AddItem(RQy8.FQy4.eCurrentStatus.Enabled, valueName, rk.GetValue(valueName).ToString(), RQy8.FQy4.eScheduleLocation.Registry, subKeyPath, wow6432Node, registryHive, string.Empty);
							}
						}
						rk.Close();
						rk = null;
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949627781) + ex.Message);
			}
		}

		/// <summary>
		/// Opens the key writable through the 64-bit HKLM view and deletes one value. It returns
		/// true only when the key opens and DeleteValue does not throw. A missing value throws, and
		/// the method returns false.
		/// </summary>
		private bool Delete64BitValue(string key, string valueName)
		{
			bool result = false;
			RegistryKey registryKey = null;
			try
			{
				RegistryKey baseKey = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
				if (baseKey != null)
				{
					registryKey = baseKey.OpenSubKey(key, true);
				}
				baseKey = null;
				if (registryKey != null)
				{
					registryKey.DeleteValue(valueName);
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
		/// Uses the entry's status to choose what to delete. A Disabled entry loses its whole
		/// subkey: the name after the last separator in VELX(), under the disabled-items root of
		/// the entry's hive. An Enabled entry loses one value: VELX() is split at its first
		/// separator into a root name (passed to RQy8.FQy4.tQyn) and a key path, and the value
		/// named Item is deleted there. If VELX() has no separator, Remove(-1) throws and the
		/// method logs and returns false.
		/// </summary>
		public bool RemoveRegistryItem(RQy8.FQy4.SELQ startupEntry)
		{
			RegistryKey rk = null;
			int index = 0;
			bool result = false;
			int registryHive = 0;
			string name = string.Empty;
			try
			{
				if (!string.IsNullOrEmpty(startupEntry.VELX()))
				{
					if (startupEntry.Status == RQy8.FQy4.eCurrentStatus.Disabled)
					{
						index = startupEntry.VELX().LastIndexOf(hECL.BECh.EECs(-193179289 ^ -193178523));
						name = startupEntry.VELX().Substring(index + 1);
						if (startupEntry.RegistryHive == RQy8.FQy4.xQyI)
						{
							rk = Registry.LocalMachine.OpenSubKey(RQy8.FQy4.OQyq, true);
						}
						else if (startupEntry.RegistryHive == RQy8.FQy4.pQyk)
						{
							rk = hQMj.gQMs.KQSw.OpenSubKey(RQy8.FQy4.OQyq, true);
						}
						if (rk != null)
						{
							rk.DeleteSubKeyTree(name);
							result = true;
							rk.Close();
							rk = null;
						}
					}
					else if (startupEntry.Status == RQy8.FQy4.eCurrentStatus.Enabled)
					{
						index = startupEntry.VELX().IndexOf(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859685399));
						string hiveName = startupEntry.VELX().Remove(index);
						name = startupEntry.VELX().Substring(index + 1);
						registryHive = RQy8.FQy4.tQyn(hiveName);
						if (registryHive == RQy8.FQy4.xQyI)
						{
							// HKLM entries without the Wow6432Node flag came from the 64-bit view,
							// so they are deleted through that view too.
							if (!startupEntry.Wow6432Node && startupEntry.Status == RQy8.FQy4.eCurrentStatus.Enabled)
							{
								return this.Delete64BitValue(name, startupEntry.Item);
							}
							rk = Registry.LocalMachine.OpenSubKey(name, true);
						}
						else if (registryHive == RQy8.FQy4.pQyk)
						{
							rk = hQMj.gQMs.KQSw.OpenSubKey(name, true);
						}
						else if (registryHive == RQy8.FQy4.yQyw)
						{
							// The root name can also map to HKEY_USERS (yQyw), which only this
							// branch handles.
							rk = Registry.Users.OpenSubKey(name, true);
						}
						if (rk != null)
						{
							rk.DeleteValue(startupEntry.Item);
							result = true;
							rk.Close();
							rk = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-730138224 ^ -730300798) + ex.Message);
			}
			return result;
		}

		private bool ScanStartupFolders()
		{
			bool result = false;
			try
			{
				string userStartupFolderPath = bZC.pZj.Kh2();
				if (Directory.Exists(userStartupFolderPath))
				{
					foreach (string file in Directory.GetFiles(userStartupFolderPath))
					{
						FileAttributes fileAttributes = File.GetAttributes(file);
						if ((fileAttributes & FileAttributes.Hidden) == FileAttributes.Hidden)
						{
							continue;
						}
						// The == comparison is ordinal and case-sensitive, so an extension in
						// different letter case goes to the plain-file branch.
						if (Path.GetExtension(file) == hECL.BECh.EECs(978155497 << 5 ^ 1236198848))
						{
							if (!string.IsNullOrEmpty(this.ReadShortcut(file, RQy8.FQy4.eCurrentStatus.Enabled, string.Empty)))
							{
								result = true;
							}
						}
						else
						{
							string directoryName = Path.GetDirectoryName(file);
							string fileName = Path.GetFileName(file);
							// Path.Combine(directoryName, fileName) rebuilds the path GetFiles
							// returned; only the lowercasing changes it.
							string command = Path.Combine(directoryName, fileName).ToLower();
							this.AddItem(RQy8.FQy4.eCurrentStatus.Enabled, fileName, command, RQy8.FQy4.eScheduleLocation.Path, directoryName, false, 0, string.Empty);
							result = true;
						}
					}
				}
				StringBuilder stringBuilder = new StringBuilder(260);
				aQ9w.SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
				string allUsersStartupFolderPath = stringBuilder.ToString();
				stringBuilder = null;
				if (Directory.Exists(allUsersStartupFolderPath))
				{
					foreach (string file in Directory.GetFiles(allUsersStartupFolderPath))
					{
						FileAttributes fileAttributes = File.GetAttributes(file);
						if ((fileAttributes & FileAttributes.Hidden) == FileAttributes.Hidden)
						{
							continue;
						}
						if (Path.GetExtension(file) == hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421943234))
						{
							if (!string.IsNullOrEmpty(this.ReadShortcut(file, RQy8.FQy4.eCurrentStatus.Enabled, string.Empty)))
							{
								result = true;
							}
						}
						else
						{
							string directoryName = Path.GetDirectoryName(file);
							string fileName = Path.GetFileName(file);
							string command = Path.Combine(directoryName, fileName).ToLower();
							this.AddItem(RQy8.FQy4.eCurrentStatus.Enabled, fileName, command, RQy8.FQy4.eScheduleLocation.Path, directoryName, false, 0, string.Empty);
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-193179289 ^ -193014233) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Lists the files in the two disabled folders: pQyJ under bZC.pZj.nhL() and pQyJ under
		/// CommonApplicationData. Each is added as Disabled, with the startup folder it belongs to
		/// passed as the user. That makes the user non-empty, so AddItem's duplicate check applies,
		/// and a rejected file is deleted from the disabled folder. Unlike ScanStartupFolders,
		/// hidden files are not skipped here.
		/// </summary>
		private bool ScanDisabledStartupFolders()
		{
			bool result = false;
			string path = string.Empty;
			try
			{
				path = Path.Combine(bZC.pZj.nhL(), RQy8.FQy4.pQyJ);
				if (Directory.Exists(path))
				{
					foreach (string file in Directory.GetFiles(path))
					{
						// The value is the same on every pass; it is the current user's Startup
						// folder, recorded as the entry's user.
						string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
						if (Path.GetExtension(file) == hECL.BECh.EECs(~-840260243 ^ 840254066))
						{
							if (!string.IsNullOrEmpty(this.ReadShortcut(file, RQy8.FQy4.eCurrentStatus.Disabled, folderPath)))
							{
								result = true;
							}
						}
						else
						{
							string directoryName = Path.GetDirectoryName(file);
							string fileName = Path.GetFileName(file);
							string command = Path.Combine(directoryName, fileName).ToLower();
							if (!this.AddItem(RQy8.FQy4.eCurrentStatus.Disabled, fileName, command, RQy8.FQy4.eScheduleLocation.Path, directoryName, false, 0, folderPath))
							{
								File.Delete(file);
							}
							result = true;
						}
					}
				}
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RQy8.FQy4.pQyJ);
				if (Directory.Exists(path))
				{
					// The all-users Startup path is read once for the whole folder and recorded as
					// each entry's user.
					StringBuilder stringBuilder = new StringBuilder(260);
					aQ9w.SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
					string allUsersStartupFolderPath = stringBuilder.ToString();
					stringBuilder = null;
					foreach (string file in Directory.GetFiles(path))
					{
						if (Path.GetExtension(file) == hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503733640))
						{
							if (!string.IsNullOrEmpty(this.ReadShortcut(file, RQy8.FQy4.eCurrentStatus.Disabled, allUsersStartupFolderPath)))
							{
								result = true;
							}
						}
						else
						{
							string directoryName = Path.GetDirectoryName(file);
							string fileName = Path.GetFileName(file);
							string command = Path.Combine(directoryName, fileName).ToLower();
							if (!this.AddItem(RQy8.FQy4.eCurrentStatus.Disabled, fileName, command, RQy8.FQy4.eScheduleLocation.Path, directoryName, false, 0, allUsersStartupFolderPath))
							{
								File.Delete(file);
							}
							result = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-492996452 ^ -492830950) + ex.Message);
			}
			return result;
		}

		private RQy8.FQy4.eResult EnableStartupFolderItem(string itemName, string startupFolderPath)
		{
			RQy8.FQy4.eResult result = RQy8.FQy4.eResult.FAIL;
			string disabledFolderPath = string.Empty;
			try
			{
				disabledFolderPath = Path.Combine(bZC.pZj.nhL(), RQy8.FQy4.pQyJ);
				if (disabledFolderPath.ToLower().Contains(startupFolderPath.ToLower()))
				{
					if (Directory.Exists(disabledFolderPath))
					{
						result = RQy8.FQy4.eResult.ITEMEXISTS;
						foreach (string file in Directory.GetFiles(disabledFolderPath))
						{
							// This is a case-sensitive substring test on the full path. For
							// example, itemName "app" also matches "myapp.lnk", or any file inside
							// a folder whose path contains "app".
							if (file.Contains(itemName))
							{
								string userStartupFolderPath = bZC.pZj.Kh2();
								string destFileName = Path.Combine(userStartupFolderPath, Path.GetFileName(file));
								// File.Move throws if the destination exists. The exception is
								// logged, and the result stays ITEMEXISTS from the previous
								// assignment.
								File.Move(file, destFileName);
								result = RQy8.FQy4.eResult.SUCCESS;
								break;
							}
							result = RQy8.FQy4.eResult.ITEMEXISTS;
						}
					}
					else
					{
						result = RQy8.FQy4.eResult.ITEMEXISTS;
					}
				}
				else
				{
					disabledFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RQy8.FQy4.pQyJ);
					if (disabledFolderPath.Contains(startupFolderPath))
					{
						if (Directory.Exists(disabledFolderPath))
						{
							result = RQy8.FQy4.eResult.ITEMEXISTS;
							foreach (string file in Directory.GetFiles(disabledFolderPath))
							{
								if (file.Contains(itemName))
								{
									StringBuilder stringBuilder = new StringBuilder(260);
									aQ9w.SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
									string allUsersStartupFolderPath = stringBuilder.ToString();
									string destFileName = Path.Combine(allUsersStartupFolderPath, Path.GetFileName(file));
									File.Move(file, destFileName);
									result = RQy8.FQy4.eResult.SUCCESS;
									stringBuilder = null;
									break;
								}
								result = RQy8.FQy4.eResult.ITEMEXISTS;
							}
						}
						else
						{
							result = RQy8.FQy4.eResult.ITEMEXISTS;
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(983407257 >> 1 ^ 491539092) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Mirror of EnableStartupFolderItem. The user startup folder is chosen when its path
		/// contains startupFolderPath, ignoring case. The all-users folder is chosen only on an
		/// exact, case-sensitive match. The first file whose path contains itemName is moved into
		/// the matching disabled folder, which is created if needed. If a process is running from
		/// that file, ConfirmKillProcess decides whether it is killed. If neither folder matches,
		/// the result is FAIL.
		/// </summary>
		private RQy8.FQy4.eResult DisableStartupFolderItem(string itemName, string startupFolderPath)
		{
			bool killProcess = false;
			RQy8.FQy4.eResult result = RQy8.FQy4.eResult.FAIL;
			try
			{
				string userStartupFolderPath = bZC.pZj.Kh2();
				if (userStartupFolderPath.ToLower().Contains(startupFolderPath.ToLower()) || userStartupFolderPath.ToLower() == startupFolderPath.ToLower())
				{
					if (Directory.Exists(userStartupFolderPath))
					{
						result = RQy8.FQy4.eResult.ITEMEXISTS;
						foreach (string file in Directory.GetFiles(userStartupFolderPath))
						{
							if (file.Contains(itemName))
							{
								string disabledFolderPath = Path.Combine(bZC.pZj.nhL(), RQy8.FQy4.pQyJ);
								if (!Directory.Exists(disabledFolderPath))
								{
									Directory.CreateDirectory(disabledFolderPath);
								}
								string destFileName = Path.Combine(disabledFolderPath, Path.GetFileName(file));
								int processId = 0;
								// Files with this extension skip the process check. processId
								// stays 0, and the file is moved at once.
								if (Path.GetExtension(file) != hECL.BECh.EECs(1801132821 ^ 1801126901))
								{
									processId = this.IsProcessRunning(file);
								}
								if (processId != 0)
								{
									if (this.ConfirmKillProcess != null)
									{
										this.ConfirmKillProcess(this, itemName, ref killProcess);
									}
									// If the user declines to kill the process, the file stays in
									// place and the result reports ITEMRUNNING.
									if (killProcess)
									{
										// The kill does not wait for the process to exit. If the
										// file is still locked, or the process has already gone,
										// the exception is logged and the result stays ITEMEXISTS.
										Process.GetProcessById(processId).Kill();
										File.Move(file, destFileName);
									}
									else
									{
										result = RQy8.FQy4.eResult.ITEMRUNNING;
										break;
									}
								}
								else
								{
									File.Move(file, destFileName);
								}
								result = RQy8.FQy4.eResult.SUCCESS;
								break;
							}
							result = RQy8.FQy4.eResult.ITEMEXISTS;
						}
					}
					else
					{
						result = RQy8.FQy4.eResult.ITEMEXISTS;
					}
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder(260);
					aQ9w.SHGetSpecialFolderPath(IntPtr.Zero, stringBuilder, 24, false);
					string allUsersStartupFolderPath = stringBuilder.ToString();
					stringBuilder = null;
					if (allUsersStartupFolderPath == startupFolderPath)
					{
						if (Directory.Exists(allUsersStartupFolderPath))
						{
							result = RQy8.FQy4.eResult.ITEMEXISTS;
							foreach (string file in Directory.GetFiles(allUsersStartupFolderPath))
							{
								if (file.Contains(itemName))
								{
									string disabledFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), RQy8.FQy4.pQyJ);
									if (!Directory.Exists(disabledFolderPath))
									{
										Directory.CreateDirectory(disabledFolderPath);
									}
									string destFileName = Path.Combine(disabledFolderPath, Path.GetFileName(file));
									int processId = 0;
									if (Path.GetExtension(file) != hECL.BECh.EECs(-1441914217 << 5 ^ 1103383040))
									{
										processId = this.IsProcessRunning(file);
									}
									if (processId != 0)
									{
										if (this.ConfirmKillProcess != null)
										{
											this.ConfirmKillProcess(this, itemName, ref killProcess);
										}
										if (killProcess)
										{
											Process.GetProcessById(processId).Kill();
											File.Move(file, destFileName);
										}
										else
										{
											result = RQy8.FQy4.eResult.ITEMRUNNING;
											break;
										}
									}
									else
									{
										File.Move(file, destFileName);
									}
									result = RQy8.FQy4.eResult.SUCCESS;
									break;
								}
								result = RQy8.FQy4.eResult.ITEMEXISTS;
							}
						}
						else
						{
							result = RQy8.FQy4.eResult.ITEMEXISTS;
						}
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774205123) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Opens an existing shortcut through the Windows Script Host object model and lists its
		/// target with the given status and user. CreateShortcut only writes a file when Save is
		/// called, so calling it here changes nothing on disk. If AddItem returns false, the
		/// shortcut file is deleted; that includes a false caused by an exception inside AddItem.
		/// Every path returns string.Empty.
		/// </summary>
		public string ReadShortcut(string filePath, RQy8.FQy4.eCurrentStatus status, string user)
		{
			string directoryName = Path.GetDirectoryName(filePath);
			string fileName = Path.GetFileName(filePath);
			WshShell wshShell = new WshShell();
			IWshShortcut wshShortcut = (IWshShortcut)wshShell.CreateShortcut(filePath);
			if (wshShortcut != null)
			{
				try
				{
					string targetPath = wshShortcut.TargetPath;
					if (!string.IsNullOrEmpty(targetPath))
					{
						if (!this.AddItem(status, fileName, targetPath, RQy8.FQy4.eScheduleLocation.Path, directoryName, false, 0, user))
						{
							File.Delete(filePath);
						}
					}
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Joins the folder and file name and deletes the file. It returns false when the file does
		/// not exist or the delete fails.
		/// </summary>
		public bool DeleteStartupFile(string itemFileName, string startupFolderPath)
		{
			bool result = false;
			try
			{
				string path = Path.Combine(startupFolderPath, itemFileName);
				if (File.Exists(path))
				{
					File.Delete(path);
					result = true;
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(376761963 ^ 376858137) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Replaces _tasks and fills it from the Task Scheduler root folder. It returns false only
		/// when an exception escapes, for example when TaskService cannot be created. Errors during
		/// enumeration are logged inside EnumerateScheduleTasks, and this method still returns
		/// true.
		/// </summary>
		private bool LoadScheduledTasks()
		{
			bool result = true;
			try
			{
				this._tasks = new List<Microsoft.Win32.TaskScheduler.Task>();
				this._tasks.Clear();
				using (TaskService taskService = new TaskService())
				{
					this.EnumerateScheduleTasks(taskService.RootFolder);
				}
			}
			catch (Exception ex)
			{
				result = false;
				u1n.l12.b1X(hECL.BECh.EECs(-2101895058 ^ -2102056752) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Copies each non-null task from the given folder into _tasks, then disposes the
		/// collection. If an error occurs partway, the tasks copied before it stay in the list.
		/// </summary>
		private void EnumerateScheduleTasks(TaskFolder oTaskFolder)
		{
			try
			{
				TaskCollection tasks = oTaskFolder.Tasks;
				if (tasks != null)
				{
					foreach (Microsoft.Win32.TaskScheduler.Task task in tasks)
					{
						// Tasks are collected from the root folder only, and subfolders are not
						// visited. Disabled tasks are collected too.
						if (task != null)
						{
							this._tasks.Add(task);
						}
					}
					tasks.Dispose();
					tasks = null;
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978508177) + ex.Message);
			}
		}

		/// <summary>
		/// Turns each collected task into an entry. The command is the expanded executable path,
		/// then a fixed separator string, then the arguments. The location is the task path, and
		/// the hive is 0. Only state Disabled gives a Disabled entry; Ready, Running and every
		/// other state give Enabled. _tasks is set to null afterwards, so calling this again
		/// without LoadScheduledTasks throws inside the try, and the error is logged.
		/// </summary>
		private void ShowScheduleTasks()
		{
			string path = string.Empty;
			try
			{
				foreach (Microsoft.Win32.TaskScheduler.Task task in this._tasks)
				{
					path = task.Path;
					// Tasks whose first action is not an ExecAction, or that have no actions, are
					// skipped.
					ExecAction execAction = (task.Definition.Actions.Count > 0) ? (task.Definition.Actions[0] as ExecAction) : null;
					if (execAction == null)
					{
						continue;
					}
					string command = Environment.ExpandEnvironmentVariables(execAction.Path) + hECL.BECh.EECs(2147257168 ^ 2147258542) + execAction.Arguments;
					if (task.State != TaskState.Disabled)
					{
						this.AddItem(RQy8.FQy4.eCurrentStatus.Enabled, task.Name.ToString(), command, RQy8.FQy4.eScheduleLocation.TaskScheduler, path, false, 0, string.Empty);
					}
					else if (task.State == TaskState.Disabled)
					{
						this.AddItem(RQy8.FQy4.eCurrentStatus.Disabled, task.Name.ToString(), command, RQy8.FQy4.eScheduleLocation.TaskScheduler, path, false, 0, string.Empty);
					}
				}
				this._tasks.Clear();
				this._tasks = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(2144439853 ^ 2144536349) + ex.Message);
			}
		}

		/// <summary>
		/// Reloads the tasks and enables the first root-folder task whose name matches exactly,
		/// with case counting. The result is reset on each pass, so the final value traces like
		/// this: SUCCESS on a match, ITEMEXISTS when at least one task exists but none matches, and
		/// FAIL when there are no tasks or loading fails.
		/// </summary>
		private RQy8.FQy4.eResult EnableScheduledTask(string taskName)
		{
			RQy8.FQy4.eResult result = RQy8.FQy4.eResult.FAIL;
			try
			{
				if (this.LoadScheduledTasks())
				{
					foreach (Microsoft.Win32.TaskScheduler.Task task in this._tasks)
					{
						result = RQy8.FQy4.eResult.FAIL;
						if (task.Name == taskName)
						{
							task.Enabled = true;
							// On OS major version 5 or below, the definition is registered again
							// with an interactive-token logon. Errors there are ignored, and the
							// result is still SUCCESS.
							if (Environment.OSVersion.Version.Major <= 5)
							{
								try
								{
									task.Definition.Principal.LogonType = TaskLogonType.InteractiveToken;
									TaskService taskService = new TaskService();
									taskService.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.Name, task.Definition);
									taskService = null;
								}
								catch (Exception)
								{
								}
							}
							result = RQy8.FQy4.eResult.SUCCESS;
							break;
						}
						result = RQy8.FQy4.eResult.ITEMEXISTS;
					}
					this._tasks.Clear();
					this._tasks = null;
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-132609970 ^ -132513512) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Reloads the tasks and disables the first task whose name matches exactly. The state read
		/// afterwards decides the result. Disabled gives SUCCESS. Running with forceKill false
		/// returns ITEMRUNNING at once, after setting _tasks to null. Running with forceKill true
		/// stops the task, disables it again, and gives SUCCESS only if the state is now Disabled.
		/// Any other state gives FAIL. No match gives ITEMEXISTS.
		/// </summary>
		private RQy8.FQy4.eResult DisableScheduledTask(string taskName, bool forceKill = false)
		{
			RQy8.FQy4.eResult result = RQy8.FQy4.eResult.FAIL;
			try
			{
				if (this.LoadScheduledTasks())
				{
					foreach (Microsoft.Win32.TaskScheduler.Task task in this._tasks)
					{
						result = RQy8.FQy4.eResult.FAIL;
						if (task.Name == taskName)
						{
							task.Enabled = false;
							if (Environment.OSVersion.Version.Major <= 5)
							{
								try
								{
									TaskService taskService = new TaskService();
									taskService.GetFolder(Path.GetDirectoryName(task.Path)).RegisterTaskDefinition(task.Name, task.Definition);
									taskService = null;
								}
								catch (Exception)
								{
								}
							}
							if (task.State == TaskState.Disabled)
							{
								result = RQy8.FQy4.eResult.SUCCESS;
							}
							else if (task.State == TaskState.Running)
							{
								if (!forceKill)
								{
									result = RQy8.FQy4.eResult.ITEMRUNNING;
									this._tasks.Clear();
									this._tasks = null;
									return result;
								}
								try
								{
									task.Stop();
								}
								catch (Exception)
								{
								}
								task.Enabled = false;
								if (task.State == TaskState.Disabled)
								{
									result = RQy8.FQy4.eResult.SUCCESS;
								}
							}
							break;
						}
						result = RQy8.FQy4.eResult.ITEMEXISTS;
					}
					this._tasks.Clear();
					this._tasks = null;
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(2076698684 ^ 2076533178) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds a task that runs filePath with args at logon and registers it under appName in
		/// the root folder. AllUsers makes the principal the local Users group with a Group logon
		/// type. CurrentUser limits the logon trigger to the current identity. The return value
		/// comes from taskHelper.iQYr; an exception during registration overrides it to false.
		/// </summary>
		private bool CreateScheduledTask(string appName, string filePath, string args, RQy8.FQy4.eUserType userType, RQy8.FQy4.eStartType startType)
		{
			bool result = false;
			cQYN.CQYP taskHelper = new cQYN.CQYP();
			try
			{
				using (TaskService taskService = new TaskService())
				{
					TaskDefinition taskDefinition = taskService.NewTask();
					taskDefinition.Settings.Priority = ProcessPriorityClass.Normal;
					LogonTrigger logonTrigger = new LogonTrigger();
					if (userType == RQy8.FQy4.eUserType.AllUsers)
					{
						taskDefinition.Principal.GroupId = this.GetUsersGroupName();
						taskDefinition.Principal.LogonType = TaskLogonType.Group;
					}
					else if (userType == RQy8.FQy4.eUserType.CurrentUser)
					{
						logonTrigger.UserId = WindowsIdentity.GetCurrent().Name;
					}
					// A highest run level is only set when the OS major version is above 5.
					if (Environment.OSVersion.Version.Major > 5)
					{
						taskDefinition.Principal.RunLevel = TaskRunLevel.Highest;
					}
					cQYN.CQYP.mE8T schedule = new cQYN.CQYP.mE8T();
					if (startType == RQy8.FQy4.eStartType.RunOnce)
					{
						// For RunOnce, the helper schedule gets the current time and is marked
						// active before iQYr processes it together with the definition.
						schedule.jE3F().Date = DateTime.Now;
						schedule.jE3F().Active = true;
					}
					taskDefinition.Triggers.Add(logonTrigger);
					taskDefinition.Actions.Add(new ExecAction(filePath, args, null));
					result = taskHelper.iQYr(ref schedule, ref taskDefinition);
					taskService.RootFolder.RegisterTaskDefinition(appName, taskDefinition);
					logonTrigger.Dispose();
					logonTrigger = null;
				}
			}
			catch (Exception ex)
			{
				result = false;
				u1n.l12.b1X(hECL.BECh.EECs(-1069958030 ^ -1069861430) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Deletes the first root-folder task whose name matches exactly. It returns true even when
		/// no task matches, and false only when an exception occurs.
		/// </summary>
		public bool DeleteScheduledTask(string appName)
		{
			bool result = true;
			try
			{
				using (TaskService taskService = new TaskService())
				{
					TaskCollection tasks = taskService.RootFolder.Tasks;
					foreach (Microsoft.Win32.TaskScheduler.Task task in tasks)
					{
						if (task.Name == appName)
						{
							taskService.RootFolder.DeleteTask(appName);
							break;
						}
					}
					tasks.Dispose();
					tasks = null;
				}
			}
			catch (Exception ex)
			{
				result = false;
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(-1051235386 ^ -1051336140), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Translates the well-known BUILTIN Users SID into an account name. This gives the group's
		/// name in the system's language, which CreateScheduledTask then uses as the principal
		/// group.
		/// </summary>
		public string GetUsersGroupName()
		{
			SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
			string value = securityIdentifier.Translate(Type.GetTypeFromHandle(vEJF.FEJO.DE0i(16777340))).Value;
			securityIdentifier = null;
			return value;
		}

		/// <summary>
		/// Returns the id of the first process whose main module path is a substring of Imagepath,
		/// or 0 if there is none. The match is case-sensitive. Processes whose modules cannot be
		/// read throw, for example when access is denied; each such process is skipped on its own.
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
				u1n.l12.b1X(hECL.BECh.EECs(-1182414675 ^ -1182317893) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Central step that every scanner goes through. It fills a new SELQ entry from the
		/// arguments. When user is non-empty, it rejects any entry that equals one already in
		/// _items, using SELQ's own Equals. An entry with an empty command is never added.
		/// Otherwise the method resolves the file path, marks entries whose file is missing, adds
		/// publisher and icon data for files that exist, and appends the entry. It returns false on
		/// rejection, on an empty command or on any exception.
		/// </summary>
		private bool AddItem(RQy8.FQy4.eCurrentStatus status, string itemName, string command, RQy8.FQy4.eScheduleLocation source, string fullKey, bool wow6432Node, int registryHive, string user)
		{
			bool result = false;
			RQy8.FQy4.SELQ item = new RQy8.FQy4.SELQ();
			string filePath = string.Empty;
			bool fileFound = false;
			try
			{
				item.Status = status;
				item.Item = itemName;
				item.HEL8(command.ToLower());
				item.KEL2(source);
				item.pELP(fullKey);
				item.Wow6432Node = wow6432Node;
				item.RegistryHive = registryHive;
				item.mELK(user);
				// With an empty user, such as every enabled-folder and run-key scan passes, no
				// duplicate check is made.
				if (!string.IsNullOrEmpty(user.Trim()))
				{
					// For Enabled path entries whose name lacks this extension, the duplicate
					// check compares a command made of the user folder plus the command's file
					// name. The real command is put back before the entry is added.
					if (source == RQy8.FQy4.eScheduleLocation.Path && status == RQy8.FQy4.eCurrentStatus.Enabled && Path.GetExtension(itemName) != hECL.BECh.EECs(400957237 >> 3 ^ 50125574))
					{
						item.HEL8(Path.Combine(user, Path.GetFileName(command)).ToLower());
						foreach (RQy8.FQy4.SELQ existing in this._items)
						{
							if (object.Equals(existing, item))
							{
								return false;
							}
						}
						item.HEL8(command.ToLower());
					}
					else
					{
						foreach (RQy8.FQy4.SELQ existing in this._items)
						{
							if (object.Equals(existing, item))
							{
								return false;
							}
						}
					}
				}
				// An empty command skips everything below, and the result stays false. Callers
				// then delete the matching disabled subkey or file.
				if (!string.IsNullOrEmpty(item.sEL4()))
				{
					string pattern = hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978507473);
					Match match = Regex.Match(item.sEL4(), pattern, RegexOptions.IgnoreCase);
					if (match != null && !string.IsNullOrEmpty(match.Value))
					{
						if (match.Groups.Count > 0)
						{
							// The file path is taken from the pattern's second capture group. If
							// the pattern has no such group, or it captures nothing, the value is
							// empty and the whole command is used instead.
							filePath = match.Groups[2].Value;
						}
					}
					if (string.IsNullOrEmpty(filePath))
					{
						filePath = item.sEL4();
					}
					filePath = Environment.ExpandEnvironmentVariables(filePath);
					item.FilePath = filePath;
					// The result is true whenever the item is added. Items whose file is missing
					// are still added, but marked with JELm(true).
					if (File.Exists(filePath))
					{
						fileFound = true;
						result = true;
					}
					else if (RQy8.FQy4.pQyD == RQy8.FQy4.ePlatform.X64)
					{
						IntPtr oldRedirection = default(IntPtr);
						if (aQ9w.Wow64DisableWow64FsRedirection(ref oldRedirection))
						{
							// With redirection off, a fixed substring is removed from the path and
							// the file is checked again. The entry keeps this changed path only if
							// that file exists.
							filePath = filePath.Replace(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151997263), "");
							if (File.Exists(filePath))
							{
								fileFound = true;
								item.FilePath = filePath;
							}
							aQ9w.Wow64RevertWow64FsRedirection(oldRedirection);
							result = true;
						}
						// A non-zero saved redirection value is passed to uQyR.oQyu.QQy0.
						if (oldRedirection != IntPtr.Zero)
						{
							uQyR.oQyu.QQy0(oldRedirection);
						}
					}
					if (fileFound)
					{
						try
						{
							// A failed publisher lookup is only logged, and the entry is still
							// added.
							item.Publisher = this.GetFileVersionString(filePath, hECL.BECh.EECs(983407257 >> 1 ^ 491538378));
						}
						catch (Exception ex)
						{
							u1n.l12.b1X(hECL.BECh.EECs(-581889995 ^ -581723499) + ex.Message);
						}
						uQyR.oQyu iconReader = new uQyR.oQyu();
						item.FELG(RQy8.FQy4.eFilePlateform.Unknown);
						// The icon comes from a new uQyR.oQyu reader, and kQ9H is called on the
						// reader once the icon has been taken.
						item.Icon = iconReader.uQyf(filePath);
						iconReader.kQ9H();
						iconReader = null;
					}
					else
					{
						item.JELm(true);
					}
					this._items.Add(item);
					result = true;
					item = null;
				}
			}
			catch (Exception ex2)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-1572253437 ^ -1572086821) + ex2.Message);
			}
			return result;
		}

		/// <summary>
		/// Reads one string from a file's version resource, for example a publisher name. It gets
		/// the size, fills a buffer, then reads the first language and code-page pair from the
		/// translation table. From these it builds a sub-block path that ends with search. If that
		/// finds nothing, three fixed translation codes are tried in turn. It returns an empty
		/// string when the file has no version resource.
		/// </summary>
		public string GetFileVersionString(string imageFile, string search)
		{
			string result = string.Empty;
			try
			{
				int handle = 0;
				int size = aQ9w.GetFileVersionInfoSize(imageFile, out handle);
				if (size == 0)
				{
					return result;
				}
				byte[] data = new byte[size];
				if (!aQ9w.GetFileVersionInfo(imageFile, handle, size, data))
				{
					return string.Empty;
				}
				IntPtr translation;
				uint length = 0U;
				if (aQ9w.VerQueryValue(data, hECL.BECh.EECs(-193179289 ^ -193012841), out translation, out length))
				{
					short language = Marshal.ReadInt16(translation);
					// The code page follows the language in the translation entry, at an offset
					// equal to the size of the type resolved here.
					short codePage = Marshal.ReadInt16(new IntPtr(translation.ToInt64() + Marshal.SizeOf(Type.GetTypeFromHandle(vEJF.FEJO.DE0i(16777392)))));
					string subBlock = string.Concat(new string[]
					{
						hECL.BECh.EECs(-1378006452 << 2 ^ -1216896492),
						language.ToString(hECL.BECh.EECs(703877632 ^ 704043336)),
						codePage.ToString(hECL.BECh.EECs(-1069958030 ^ -1069861062)),
						hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3489334),
						search
					});
					IntPtr value;
					uint valueLength;
					if (aQ9w.VerQueryValue(data, subBlock, out value, out valueLength))
					{
						result = Marshal.PtrToStringAnsi(value);
					}
					if (string.IsNullOrEmpty(result))
					{
						string[] translations = new string[]
						{
							hECL.BECh.EECs(983407257 >> 1 ^ 491537948),
							hECL.BECh.EECs(-266048011 ^ -265886063),
							hECL.BECh.EECs(~1706490082 ^ -1706324891)
						};
						foreach (string translationCode in translations)
						{
							aQ9w.VerQueryValue(data, string.Format(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774204779), search, translationCode), out value, out valueLength);
							// If VerQueryValue fails, value may be IntPtr.Zero. PtrToStringAnsi
							// then returns null, and the loop moves on to the next code.
							result = Marshal.PtrToStringAnsi(value);
							if (!string.IsNullOrEmpty(result))
							{
								break;
							}
						}
					}
				}
				data = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(400957237 >> 3 ^ 50219096) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Sends the entry to the removal routine for its location: RemoveRegistryItem for registry
		/// entries, cQYN.CQYP.KQYa with the item name for scheduled tasks, and DeleteStartupFile
		/// with Item and VELX() for files. Any other location returns false.
		/// </summary>
		public bool RemoveItem(RQy8.FQy4.SELQ StartUpProgram)
		{
			try
			{
				if (StartUpProgram.JELp() == RQy8.FQy4.eScheduleLocation.Registry)
				{
					return this.RemoveRegistryItem(StartUpProgram);
				}
				if (StartUpProgram.JELp() == RQy8.FQy4.eScheduleLocation.TaskScheduler)
				{
					cQYN.CQYP taskHelper = new cQYN.CQYP();
					bool removed = taskHelper.KQYa(StartUpProgram.Item);
					taskHelper = null;
					return removed;
				}
				if (StartUpProgram.JELp() == RQy8.FQy4.eScheduleLocation.Path)
				{
					return this.DeleteStartupFile(StartUpProgram.Item, StartUpProgram.VELX());
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(1989783208 ^ 1989879110) + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// GetStartupItems returned this same list object, so a caller still holding that list sees
		/// it emptied.
		/// </summary>
		public void Dispose()
		{
			if (this._items != null)
			{
				this._items.Clear();
			}
			this._items = null;
		}

		/// <summary>
		/// Opens the current process token for adjust and query access, then enables the backup and
		/// restore privileges that RegLoadKey needs. Each privilege's state and adjustment result
		/// are logged. These privileges can only be enabled if the token already holds them.
		/// </summary>
		public static void EnablePrivileges()
		{
			try
			{
				using (AccessTokenHandle accessTokenHandle = ProcessExtensions.GetAccessTokenHandle(Process.GetCurrentProcess(), TokenAccessRights.AdjustPrivileges | TokenAccessRights.Query))
				{
					AdjustPrivilegeResult backupResult = ProcessExtensions.EnablePrivilege(accessTokenHandle, Privilege.Backup);
					AdjustPrivilegeResult restoreResult = ProcessExtensions.EnablePrivilege(accessTokenHandle, Privilege.Restore);
					u1n.l12.b1X(string.Concat(new object[]
					{
						Privilege.Backup,
						hECL.BECh.EECs(-2101895058 ^ -2101888112),
						ProcessExtensions.GetPrivilegeState(accessTokenHandle, Privilege.Backup),
						hECL.BECh.EECs(2110526742 ^ 2110525160),
						backupResult
					}));
					u1n.l12.b1X(string.Concat(new object[]
					{
						Privilege.Restore,
						hECL.BECh.EECs(-568599570 ^ -568606704),
						ProcessExtensions.GetPrivilegeState(accessTokenHandle, Privilege.Restore),
						hECL.BECh.EECs(2076698684 ^ 2076701634),
						restoreResult
					}));
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(807844602 << 2 ^ -1063753746) + ex.Message);
			}
		}

		/// <summary>
		/// Loads a hive file under HKEY_USERS\subKey. Without regFilePath, the path is built by
		/// hQMj.gQMs.HQW6 from bZC.pZj.Lh3(), two fixed parts and fileName. If that file is
		/// missing, a fixed file under Lh3() is loaded instead. If that is missing too, only a log
		/// line is written. Privileges are enabled right before each load.
		/// </summary>
		public static void LoadRegistryHive(string fileName, string subKey, string regFilePath = null)
		{
			try
			{
				if (string.IsNullOrEmpty(regFilePath))
				{
					regFilePath = hQMj.gQMs.HQW6(new string[]
					{
						bZC.pZj.Lh3(),
						hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941603567),
						fileName,
						hECL.BECh.EECs(976093984 ^ 975998836)
					});
				}
				FileInfo fileInfo = new FileInfo(regFilePath);
				if (fileInfo.Exists)
				{
					aQ9w.EnablePrivileges();
					aQ9w.RegLoadKey(HkeyUsers, subKey, regFilePath);
				}
				else
				{
					string defaultHivePath = Path.Combine(bZC.pZj.Lh3(), hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864512308));
					FileInfo defaultHiveInfo = new FileInfo(defaultHivePath);
					if (defaultHiveInfo.Exists)
					{
						aQ9w.EnablePrivileges();
						aQ9w.RegLoadKey(HkeyUsers, subKey, defaultHivePath);
					}
					else
					{
						u1n.l12.b1X(hECL.BECh.EECs(919184007 ^ -140047460 ^ -1049877061) + defaultHivePath);
					}
					defaultHivePath = null;
					defaultHiveInfo = null;
				}
				regFilePath = null;
				fileInfo = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(880383394 ^ 880482466) + ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds _subKeyNames from one HKLM key. A missing key leaves the list empty. The
		/// finally block logs the count even after an error.
		/// </summary>
		private void LoadSubKeyNames()
		{
			this._subKeyNames = new List<string>();
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(-764505011 << 4 ^ 652986776));
				if (registryKey != null)
				{
					foreach (string subKeyName in registryKey.GetSubKeyNames())
					{
						this._subKeyNames.Add(subKeyName);
					}
				}
				registryKey = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(1152919668 ^ 1153082824) + ex.Message);
			}
			finally
			{
				u1n.l12.b1X(hECL.BECh.EECs(~-280075899 ^ 280170612) + this._subKeyNames.Count);
			}
		}

		/// <summary>
		/// Reads one value from the subkey named application under a fixed HKLM key and joins it
		/// with a fixed file name. It returns null when either key is missing or on error.
		/// Convert.ToString(null) gives "", so a missing value produces just the fixed file name.
		/// </summary>
		private string GetApplicationPath(string application)
		{
			string result = null;
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(-1409255214 ^ -1409092198));
				if (registryKey != null)
				{
					RegistryKey applicationKey = registryKey.OpenSubKey(application);
					if (applicationKey != null)
					{
						result = Path.Combine(Convert.ToString(applicationKey.GetValue(hECL.BECh.EECs(1216175568 ^ 1216336794))), hECL.BECh.EECs(400957237 >> 3 ^ 50220978));
						return result;
					}
				}
				registryKey = null;
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(-1010377067 << 4 ^ 1013933886) + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds named registry roots in a fixed order. The 64-bit HKLM view comes first, and only
		/// when Ahm.lhD.Ihq() is true. Then come the 32-bit HKLM view and HKCU, the latter named by
		/// hQMj.gQMs.aQSu. The keys stay open and pass to the caller.
		/// </summary>
		public List<aQ9w.RegistryRoot> GetRegistryRoots()
		{
			List<aQ9w.RegistryRoot> list = new List<aQ9w.RegistryRoot>();
			bool is64BitOS = Ahm.lhD.Ihq();
			if (is64BitOS)
			{
				RegistryKey registryKey = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X64);
				aQ9w.RegistryRoot root64 = new aQ9w.RegistryRoot();
				root64.Name = hECL.BECh.EECs(-905931215 << 5 ^ 1074946430);
				root64.Key = registryKey;
				list.Add(root64);
				root64 = null;
				registryKey = null;
			}
			RegistryKey registryKey2 = SQyA.AQyF.gQyZ(RegistryHive.LocalMachine, SQyA.AQyF.RegistryHiveType.X86);
			aQ9w.RegistryRoot root32 = new aQ9w.RegistryRoot();
			root32.Name = hECL.BECh.EECs(-918912688 ^ -918936050);
			root32.Key = registryKey2;
			list.Add(root32);
			root32 = null;
			registryKey2 = null;
			RegistryKey registryKey3 = Registry.CurrentUser;
			aQ9w.RegistryRoot rootUser = new aQ9w.RegistryRoot();
			rootUser.Name = hQMj.gQMs.aQSu;
			rootUser.Key = registryKey3;
			list.Add(rootUser);
			rootUser = null;
			registryKey3 = null;
			return list;
		}

		/// <summary>
		/// Pairs a display name with an already opened registry key, as built by GetRegistryRoots.
		/// </summary>
		public class RegistryRoot
		{
			public string Name { get; set; }

			public RegistryKey Key { get; set; }
		}
	}
}
