/*
 * Provides the shared helpers for a scanning and cleanup client. They cover machine identity from
 * DNS plus a MAC lookup, file hashing and PE detection, logging and file writing, settings and
 * quarantine folders, registry and WMI queries, process control, and an XML report built from
 * backup logs. Many methods catch their own exceptions, pass them to WriteLog and return an empty
 * or default value, so callers see failure as an empty string, false or zero. The folder getters
 * build on two bases, GetLocalSettingsPath and GetGlobalSettingsPath, and each creates its folder
 * on demand. State shared by all instances lives in statics: the cached MAC address, the detected
 * OS in CurrentOS, and SyncRoot, which serializes registry subkey reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using qmW.GmM;
using gQE0;
using hQMj;
using lgk;
using IOR;

namespace pXU
{

	/// <summary>
	/// Demands unrestricted access to all files through code access security for callers of any
	/// member of this class.
	/// </summary>
	[System.Security.Permissions.FileIOPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true, AllFiles = System.Security.Permissions.FileIOPermissionAccess.AllAccess)]
	public class SystemUtilities
	{
		#region --- Private Variables ---

		/// <summary>
		/// Matches the process names cmd and cscript only in the three listed casings; KillProcess
		/// uses it to leave those processes running. For example "CMD" matches and "cMd" does not.
		/// </summary>
		private System.Text.RegularExpressions.Regex shellProcessPattern = new System.Text.RegularExpressions.Regex("^(cmd|CMD|Cmd|cscript|CSCRIPT|Cscript)$");
		public System.Timers.Timer TaskTimer = new System.Timers.Timer();
		/// <summary>
		/// Static lock object shared by every instance. GetSubKeyNamesAndValues holds it for its
		/// whole registry walk, so concurrent calls run one after another.
		/// </summary>
		public static object SyncRoot = new object();
		/// <summary>
		/// Static cache for GetMachineMacAddress, shared by all instances; it stays null or empty
		/// until a lookup returns a value.
		/// </summary>
		private static string machineMacAddress;
		/// <summary>
		/// Per-instance cache for GetMachineIdentity.
		/// </summary>
		private string machineIdentity;
		/// <summary>
		/// Anchored pattern that IsPeExtension tests against the upper-cased file name, so
		/// "ntdll.dll" matches once it becomes "NTDLL.DLL".
		/// </summary>
		private string peExtensionPattern = "^(NTDLL.DLL|NTOSKRNL.EXE|WIN32K.SYS)$";
		/// <summary>
		/// Pattern that IsExcludedExecutable tests against the upper-cased file name; for example
		/// "0patch.exe" becomes "0PATCH.EXE" and matches.
		/// </summary>
		private string excludedExecutablePattern = "^(!BDZERO|BZRRTSCAN|0PATCH|AVSCANCONNECTOR)?.EXE$";
		/// <summary>
		/// Random source for the folder names that GetRandomTempFolder produces.
		/// </summary>
		public System.Random RandomGenerator = new Random();
		/// <summary>
		/// Detected OS, static for all instances; it keeps eOS.other until SetOperatingSystem
		/// recognizes a version.
		/// </summary>
		public static eOS CurrentOS = eOS.other;

		/// <summary>
		/// Lines that WriteBackupManifest writes before the first copy of the log root name; the
		/// array holds 58 entries.
		/// </summary>
		private static readonly string[] ManifestHeaderLines = Enumerable.Repeat(string.Empty, 58).ToArray();
		/// <summary>
		/// Lines that WriteBackupManifest writes between the two copies of the log root name; the
		/// array holds 14 entries.
		/// </summary>
		private static readonly string[] ManifestBodyLines = Enumerable.Repeat(string.Empty, 14).ToArray();

		public static string GetMachineMacAddress()
		{
			// A failed lookup returns empty, which fails this test again, so a failure is retried
			// on the next call instead of being cached.
			if (string.IsNullOrEmpty(machineMacAddress))
				machineMacAddress = SystemUtilities.GetMacAddressByName(System.Environment.MachineName);

			return machineMacAddress;
		}

		public string GetMachineIdentity()
		{
			// Caches per instance like GetMachineMacAddress does, but stores the longer
			// name-addresses-MAC string from GetMacUsingName.
			if (string.IsNullOrEmpty(this.machineIdentity))
				this.machineIdentity = this.GetMacUsingName(System.Environment.MachineName);

			return this.machineIdentity;
		}

		/// <summary>
		/// Serves as the per-folder action in ClearTemporaryFiles; a failure on one folder is
		/// logged and the remaining folders are still processed.
		/// </summary>
		private void DeleteDirectory(string path)
		{
			try
			{
				System.IO.Directory.Delete(path, true);
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Error {0} ->DeleteDirectory():{1}", this.ToString(), ex.Message));
			}
		}

		#endregion
		
		#region === Methods and Functions ===

		/// <summary>
		/// Resolves the host through DNS, passes the first address to LQxe.yQx7.oQzL with a
		/// six-byte buffer and its length, and returns the buffer formatted by BitConverter.
		/// </summary>
		public static string GetMacAddressByName(string hostName)
		{
			try
			{
				System.Net.IPHostEntry iPHostEntry = null;

				try
				{
					iPHostEntry = System.Net.Dns.GetHostByName(hostName);
				}
				catch (System.Exception)
				{
					// A DNS failure returns empty at once, without writing to the log.
					return string.Empty;
				}

				System.Net.IPAddress[] array = iPHostEntry.AddressList;
				byte[] mediaAccessControlAddress = new byte[6];
				int num = mediaAccessControlAddress.Length;
				// IPAddress.Address holds an IPv4 address as a number. Reading it for an IPv6
				// address throws, and an empty address list throws on index 0; the outer catch
				// turns both into an empty result.
				uint iPAddress = (uint)array[0].Address;
				int ipAddress = LQxe.yQx7.oQzL((int)iPAddress, 0, mediaAccessControlAddress, ref num);
				// BitConverter writes each byte as upper-case hex, joined by dashes, for example
				// "00-1A-2B-3C-4D-5E".
				string text = System.BitConverter.ToString(mediaAccessControlAddress, 0, 6);
				return text;
			}
			catch (System.Exception)
			{
			}

			return string.Empty;
		}

		/// <summary>
		/// Builds a three-part identity: the host name, every resolved address, and the MAC
		/// formatted the same way as in GetMacAddressByName.
		/// </summary>
		public string GetMacUsingName(string hostName)
		{ 
			try
			{
				// Slot 0 holds the host name, slot 1 the addresses and slot 2 the MAC; string.Join
				// puts "-" between the slots.
				string[] array = new string[3];
				array[0] = hostName;

				System.Net.IPHostEntry iPHostEntry = null;

				try
				{
					iPHostEntry = System.Net.Dns.GetHostByName(hostName);
				}
				catch (System.Exception)
				{
					return string.Empty;
				}

				System.Net.IPAddress[] array2 = iPHostEntry.AddressList;
				System.Net.IPAddress[] array3 = array2;

				int i = 0;

				while (i < array3.Length)
				{
					System.Net.IPAddress iPAddress = array3[i];
					array[1] += iPAddress.ToString() + " ";
					i++;
				}

				if (array[1].EndsWith(","))
					array[1] = array[1].Substring(0, array[1].Length - 1);

				byte[] mediaAccessControlAddress = new byte[6];
				int num = mediaAccessControlAddress.Length;
				// Only the first address feeds the MAC lookup. An empty list throws here, and the
				// catch logs it and returns empty.
				int ipAddress = LQxe.yQx7.oQzL((int)array2[0].Address, 0, mediaAccessControlAddress, ref num);
				string text = System.BitConverter.ToString(mediaAccessControlAddress, 0, 6);
				array[2] = text;
				string result = string.Join("-", array);

				return result;
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: mXv->GetMACUsingName(1)->Extra details: Source Data: {0} Error:{1}", hostName, ex.Message));
			}

			return string.Empty;
		}

		public string TranslatePath(string path)
		{
			// Public entry point; all the work happens in TranslatePathInternal.
			string result = this.TranslatePathInternal(path);

			return result;
		}

		public string TranslatePathInternal(string path)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// The path is copied before the try block, so a null path throws to the caller instead
			// of being swallowed.
			stringBuilder.Append(path.ToCharArray());
			// The output builder starts with a capacity of 520 characters and is handed to
			// LQxe.yQx7.WQzy by ref.
			System.Text.StringBuilder textBuffer = new System.Text.StringBuilder(520);

			try
			{
				// Exceptions from the call are swallowed, so a failed translation returns whatever
				// the output buffer holds, possibly an empty string.
				LQxe.yQx7.WQzy(stringBuilder, ref textBuffer);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				stringBuilder = null;
			}

			return textBuffer.ToString();
		}

		public ulong GetStringHash(string value)
		{
			ulong result;

			try
			{
				// value.Length is read inside the try block, so a null value is logged and returns
				// 0 just like a failure in oQz9. A zero result therefore cannot be told apart from
				// an error.
				result = LQxe.yQx7.oQz9(value, (uint)value.Length);
			}
			
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0}->VblE(Extra Info: String Value: Error:{1})", this, ex.Message));
				result = 0uL;
			}

			return result;
		}

		public string GetFileMd5Hash(string fileName)
		{
			string result;

			try
			{
				byte[] array = null;
				// FileShare.ReadWrite lets the file be hashed while other processes hold it open
				// for writing.
				System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				System.Security.Cryptography.MD5 mD = new System.Security.Cryptography.MD5CryptoServiceProvider();
				array = mD.ComputeHash(stream);
				stream.Close();
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(33);
				int num = 0;

				while (num < array.Length)
				{
					// Writes each byte in base 16, padded to two digits, so 0x0A becomes "0a"; the
					// 16 MD5 bytes give 32 lower-case characters.
					stringBuilder.Append(System.Convert.ToString(array[num], 16).PadLeft(2, '0'));
					num++;
				}
				
				result = stringBuilder.ToString();

				array = null;
				mD = null;
			}
			catch(System.Exception ex)
			{
				this.WriteLog(string.Format("Exception:mXv->FileStreamHash Values: Filename: {0} ,Extra details: hash Error:{1}", fileName, ex.Message));
				// Returns empty on any open or read error, after logging it.
				result = string.Empty;
			}

			return result;
		}

		public string GetFileSha1Hash(string fileName)
		{
			string result;

			try
			{
				byte[] array = null;
				// Same stream handling as GetFileMd5Hash; the 20 SHA-1 bytes give 40 hex
				// characters.
				System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
				System.Security.Cryptography.SHA1 mD = new System.Security.Cryptography.SHA1CryptoServiceProvider();
				array = mD.ComputeHash(stream);
				stream.Close();
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(33);
				int num = 0;

				while (num < array.Length)
				{
					stringBuilder.Append(System.Convert.ToString(array[num], 16).PadLeft(2, '0'));
					num++;
				}

				result = stringBuilder.ToString();
			}
			catch(System.Exception ex)
			{
				this.WriteLog(string.Format("Exception:mXv->FileStreamHash Values: Filename: {0} ,Extra details: hash Error:{1}", fileName, ex.Message));
				// On failure the exception text is returned in place of a hash, so a non-empty
				// result does not mean the hash succeeded.
				result = ex.ToString();
			}

			return result;
		}

		public eFileType GetFileType(string path)
		{
			long fileSize = 0L;
			// Overload for callers that need only the type; the size is discarded.
			eFileType result = this.GetFileType(path, out fileSize);

			return result;
		}

		/// <summary>
		/// Classifies a file by its first two bytes. "MZ" gives PE; otherwise a name listed in
		/// peExtensionPattern gives PE_BY_EXT; everything else gives NONPE.
		/// </summary>
		public eFileType GetFileType(string path, out long fileSize)
		{
			fileSize = 0L;
			FileStream fileStream = null;

			try
			{
				fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				// The size is set before the header is read, so it is valid even when the
				// classification falls through to NONPE; it stays 0 if the file cannot be opened.
				fileSize = fileStream.Length;
				byte[] array = new byte[2];
				// A file shorter than two bytes leaves the unread bytes as zero, which can never
				// decode to "MZ".
				fileStream.Read(array, 0, 2);
				fileStream.Close();
				fileStream.Dispose();
				ASCIIEncoding aSCIIEncoding = new System.Text.ASCIIEncoding();
				string text = aSCIIEncoding.GetString(array);
				array = null;
				aSCIIEncoding = null;

				// The comparison goes through ToUpper, so a header of "mz" or "Mz" also counts as
				// PE.
				if (text.ToUpper() != "MZ")
				{
					if (!this.IsPeExtension(path))
					{
						return eFileType.NONPE;
					}
					
					return eFileType.PE_BY_EXT;
				}
				
				return eFileType.PE;
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: GetFileType(Extra Info: Path: {0} Error :{1})", path, ex.Message));
			}
			
			// Open and read errors are logged and reported as NONPE, the same value returned for
			// an ordinary non-PE file.
			return eFileType.NONPE;
		}

		private bool IsPeExtension(string path)
		{
			// The file name is upper-cased before it is matched against the pattern.
			bool result = System.Text.RegularExpressions.Regex.IsMatch(System.IO.Path.GetFileName(path).ToUpper(), this.peExtensionPattern);
			
			return result;
		}

		public bool IsExcludedExecutable(string path)
		{
			// Only the file name is tested; the folder part of the path plays no role.
			bool result = System.Text.RegularExpressions.Regex.IsMatch(System.IO.Path.GetFileName(path).ToUpper(), this.excludedExecutablePattern);
			
			return result;
		}

		public string GetShortcutTarget(string shortcutPath)
		{
			string result = string.Empty;

			try
			{
				// CreateShortcut on the Windows Script Host shell loads the existing .lnk file at
				// that path. Reading TargetPath does not save anything back to the shortcut.
				IWshRuntimeLibrary.WshShell wshShell = new IWshRuntimeLibrary.WshShell();
				IWshRuntimeLibrary.IWshShortcut iWshShortcut = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut(shortcutPath);
				result = iWshShortcut.TargetPath;
				wshShell = null;
				iWshShortcut = null;
			}
			catch (System.Exception ex)
			{
				// On failure the error is logged and the result stays empty.
				WriteLog(string.Format("Exception:{0}->GetLNKInfo: {1} Error:{2}", this, shortcutPath, ex.Message));
			}

			return result;
		}

		/// <summary>
		/// Rewrites paths that contain "\\?\"; any other path is returned unchanged.
		/// </summary>
		public string NormalizeDevicePath(string path)
		{
			string result = path;
			
			if (path.ToLower().IndexOf("\\\\?\\") != -1)
			{
				if (path.ToLower().Contains("unc"))
				{
					// A UNC path that also mentions a volume collapses to the placeholder "-".
					if (path.ToLower().Contains("volume"))
					{
						path = result = "-";
					}
					else
					{
						// The UNC prefix is stripped from the working copy only; result changes
						// again only if the device branch below runs.
						path = path.Replace("\\\\?\\UNC", "").Trim();
					}
				}

				if (path.ToLower().IndexOf("device") != -1)
				{
					if (path.ToLower().LastIndexOf("\\device") != -1)
					{
						// Example: "\\?\globalroot\device\harddiskvolume1\x.exe" has "\device" at
						// index 14. Adding 7 gives 21, so the result is "\harddiskvolume1\x.exe".
						result = path.Substring(path.LastIndexOf("\\device") + 7).ToLower();
					}
					else 
					{
						if (path.ToLower().LastIndexOf("\\volume") != -1)
						{
							result = path.Substring(path.LastIndexOf("\\volume") + 6).ToLower();
						}
						else
						{
							result = path.Substring(path.LastIndexOf("\\") + 1).ToLower();
						}
					}
				}

				// Cuts everything from "\??\" onward, so "abc\??\def" becomes "abc".
				if (result.ToLower().IndexOf("\\??\\") != -1)
				{
					result = result.Substring(0, result.IndexOf("\\??\\"));
				}

				// If a "\device" segment still remains after trimming, the result collapses to
				// "-".
				if (result.ToLower().IndexOf("\\device") != -1)
				{
					result = "-";
				}
			}

			return result;
		}

		public static int CountChar(string text, char character)
		{
			int num = 0;
			string value = text;

			// Compares each character exactly (case matters); a null text throws.
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				
				if (c == character)
				{
					num++;
				}
			}
			
			int result = num;
			
			return result;
		}
		#endregion

		#region !!! IO !!!

		public void WriteLog(string message)
		{
			try
			{
				// The log file path comes from FOu.NGE; the file is created empty if it is
				// missing, then opened for appending.
				if (!System.IO.File.Exists(FOu.NGE))
				{
					System.IO.FileStream fileStream = new System.IO.FileStream(FOu.NGE, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
					fileStream.Close();
					fileStream.Dispose();
				}

				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(FOu.NGE, true);
				// "hh" with "tt" gives a 12-hour clock with an AM/PM marker, so 14:05 is written
				// as "02:05:00 PM".
				streamWriter.WriteLine(string.Format("[ P ]the Current Plugin [ D ]date,time:[{0}], [ M ]message:[{1}]", DateTime.Now.ToString("yy/MM/dd hh:mm:ss tt"), message));
				streamWriter.Close();
				streamWriter.Dispose();
			}
			catch (System.Exception ex)
			{
				// If the log file cannot be written, the error goes to the Windows event log under
				// the source from FOu.mFQ(). Any error from that call reaches the caller.
				System.Diagnostics.EventLog.WriteEntry(FOu.mFQ(), "Exception At Write.Log()- At SPW :" + ex.ToString());
			}
		}

		public void WriteToFile(string text, string path)
		{
			// Defaults to appending with a line terminator.
			this.WriteToFile(text, path, true, true);
		}

		/// <summary>
		/// Creates the file if it is missing, then writes the text with or without a line
		/// terminator. append false overwrites the file. Errors go to the event log, not to
		/// WriteLog.
		/// </summary>
		public void WriteToFile(string text, string path, bool newLine, bool append)
		{
			try
			{
				if (!System.IO.File.Exists(path))
				{
					System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
					fileStream.Close();
					fileStream.Dispose();
				}

				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, append);

				if (newLine)
				{
					streamWriter.WriteLine(text);
				}
				else
				{
					streamWriter.Write(text);
				}

				streamWriter.Close();
				streamWriter.Dispose();
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.EventLog.WriteEntry(FOu.mFQ(), "Write To File Exception" + ex.ToString());
			}
		}

		/// <summary>
		/// Same steps as the four-argument WriteToFile, but the writer uses the encoding the caller
		/// supplies.
		/// </summary>
		public void WriteEncoded(string text, string path, bool newLine, bool append, System.Text.Encoding encoding)
		{
			try
			{
				if (!System.IO.File.Exists(path))
				{
					System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
					fileStream.Close();
					fileStream.Dispose();
				}
				
				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(path, append, encoding);
				
				if (newLine)
				{
					streamWriter.WriteLine(text);
				}
				else
				{
					streamWriter.Write(text);
				}
				
				streamWriter.Close();
				streamWriter.Dispose();
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.EventLog.WriteEntry(FOu.mFQ(), "WriteEncode() Exception:" + ex.ToString());
			}
		}

		public string ReadFileContents(string path)
		{
			string result = string.Empty;

			try
			{
				System.IO.StreamReader streamReader = new System.IO.StreamReader(path);
				// The whole content is lower-cased, so callers comparing against it must use lower
				// case. The result is empty if the file cannot be read.
				result = streamReader.ReadToEnd().ToLower();
				streamReader.Close();
				streamReader.Dispose();

			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} ->ReadPEFileContents()->File: {1} Error: {2}", this, path, ex.Message));
			}
			
			return result;
		}

		public void WriteByteArrayToFile(byte[] data, string path, bool append)
		{
			try
			{
				System.IO.FileStream fileStream = null;

				// The file is appended to only when append is set and the file already exists;
				// otherwise FileMode.Create makes a new file or truncates the old one.
				if (append && System.IO.File.Exists(path))
				{
					fileStream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Write);
					// When appending to an existing file, writing starts at its current end.
					fileStream.Position = fileStream.Length;
				}
				else
				{
					fileStream = System.IO.File.Open(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				}

				// The encoding affects only string and char writes; a byte array is written as raw
				// bytes.
				System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream, System.Text.Encoding.UTF8);
				binaryWriter.Write(data);
				binaryWriter.Close();
				fileStream.Close();
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} ->WriteByteArrayToFile()->File: {1} Error: {2}", this, path, ex.Message));
			}
		}

		public void WriteStringToFile(string text, string path, bool append)
		{
			try
			{
				System.IO.FileStream fileStream = null;

				if (append && System.IO.File.Exists(path))
				{
					fileStream = System.IO.File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Write);
					fileStream.Position = fileStream.Length;
				}
				else
				{
					fileStream = System.IO.File.Open(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				}

				// BinaryWriter.Write(string) writes a 7-bit encoded length before the UTF-8 bytes.
				// The file is therefore not plain text and is read back with
				// BinaryReader.ReadString.
				System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
				binaryWriter.Write(System.Convert.ToString(text));
				binaryWriter.Close();
				fileStream.Close();
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} ->WriteStringToFile()->File: {1} Error: {2}", this, path, ex.ToString()));
			}
		}
		#endregion

		#region ### Processes and Modules ###

		/// <summary>
		/// Starts a process with the given settings. It returns the exit code only when waitForExit
		/// is set; otherwise it returns 0 at once, so 0 does not mean success.
		/// </summary>
		public int RunProcess(string fileName, string arguments, bool useShellExecute, bool createNoWindow, bool waitForExit)
		{
			int result = 0;
			Process process = new Process();
			process.StartInfo.FileName = fileName;
			process.StartInfo.Arguments = arguments;
			process.StartInfo.UseShellExecute = useShellExecute;
			process.StartInfo.CreateNoWindow = createNoWindow;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			process.StartInfo.RedirectStandardOutput = false;
			process.StartInfo.ErrorDialog = false;
			// There is no catch, so a failure to start, such as a missing file, reaches the
			// caller.
			process.Start();

			if (waitForExit)
			{
				process.WaitForExit();
				result = process.ExitCode;
				process.Close();
				process.Dispose();
			}

			return result;
		}
		#endregion

		public Microsoft.Win32.RegistryKey GetRegistryHive(string hiveName)
		{
			// Matching ignores case; any name not listed, including short forms like "HKLM", falls
			// back to HKEY_USERS, and a null name throws.
			hiveName = hiveName.ToLower();

			Microsoft.Win32.RegistryKey result;

			switch (hiveName)
			{
				case "hkey_classes_root":
					result = Microsoft.Win32.Registry.ClassesRoot;
					break;
				
				case "hkey_current_user":
					result = Microsoft.Win32.Registry.CurrentUser;
					break;
				
				case "hkey_local_machine":
					result = Microsoft.Win32.Registry.LocalMachine;
					break;
				
				case "hkey_current_config":
					result = Microsoft.Win32.Registry.CurrentConfig;
					break;
				
				case "hkey_users":
					result = Microsoft.Win32.Registry.Users;
					break;
				
				default:
					result = Microsoft.Win32.Registry.Users;
					break;
			}

			return result;
		}

		// AssemblyCompany
		public string GetAssemblyCompany()
		{
			// Index 0 throws if the executing assembly lacks the attribute; nothing here catches
			// it.
			string result = ((System.Reflection.AssemblyCompanyAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), true)[0]).Company;

			return result;
		}
		
		// AssemblyProduct
		public string GetAssemblyProduct()
		{
			// Same lookup as GetAssemblyCompany, for the product attribute.
			string result = ((System.Reflection.AssemblyProductAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), true)[0]).Product;

			return result;
		}
		
		// AppProductVersion
		public string GetProductVersion()
		{
			// Reads the "ProductVersion" app setting as stored; nothing checks whether the key
			// exists.
			string result = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ProductVersion"]);

			return result;
		}

		// AssemblyFileVersionAttribute
		public string GetFileVersion()
		{
			// Same lookup as GetAssemblyCompany, for the file version attribute; GetFileVersion
			// also supplies VersionNo in the XML report.
			string result = ((System.Reflection.AssemblyFileVersionAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), true)[0]).Version;

			return result;
		}

		// Build Cycle
		public string GetBuildCycle()
		{
			// Reads the "BuildCycle" app setting as stored.
			string result = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["BuildCycle"]);

			return result;
		}

		// Get Server Settings
		public System.Collections.Generic.List<string> GetServerList(eCheckForUpdateType updateType)
		{
			// Returns update server addresses from the app settings; update types that are not
			// listed leave the list empty.
			List<string> list = new List<string>();
			
			try
			{
				int num = 0;

				switch (updateType)
				{
					case eCheckForUpdateType.Check_All_Servers:

						// A missing "MaxUpdateServers" value converts to 0, which leaves the list
						// empty.
						num = System.Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MaxUpdateServers"]);

						// Reads the keys UpdateServer1 to UpdateServerN, so with N = 3 the list
						// holds three entries in key order.
						for (int i = 1; i <= num; i++)
						{
							list.Add(System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UpdateServer" + i]));
						}

						break;

					case eCheckForUpdateType.Check_Primary_Server:

						// The primary server is always the value under "UpdateServer1".
						list.Add(System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UpdateServer" + 1]));

						break;

					case eCheckForUpdateType.Check_Alternate_Server_1:

						// The first alternate server is always the value under "UpdateServer2".
						list.Add(System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["UpdateServer" + 2]));

						break;
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} ->GetServerList() - [Error: {1}]", this, ex.Message));
			}

			return list;
		}

		// Check for update type
		public eCheckForUpdateType GetServerResolver(string url)
		{
			const int primaryIndex = 0;
			eCheckForUpdateType result = eCheckForUpdateType.Check_Primary_Server;

			try
			{
				List<string> list = this.GetServerList(eCheckForUpdateType.Check_All_Servers);
				// Each configured entry is lower-cased but url is compared as given, so url must
				// already be lower-case to match.
				int num = list.FindIndex((string x) => x.ToLower() == url);

				// Index 0 gives Check_Primary_Server. Any other index, including -1 when no entry
				// matches, gives Check_Alternate_Server_1: with servers [a, b], "b" gives 1 and
				// "c" gives -1, both alternate.
				if (num == primaryIndex)
				{
					result = eCheckForUpdateType.Check_Primary_Server;
				}
				else
				{
					result = eCheckForUpdateType.Check_Alternate_Server_1;
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} mXv->GetServerResolver Error:{1}", this, ex.Message));
			}

			return result;
		}

		// Get the client parameters
		public string GetClientParameters(string clientId, string productId, uint version)
		{
			// The format string comes from the app settings; placeholders {0} to {4} receive
			// productId, clientId, version, scanMode and setupMode in that order.
			string text = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ClientInfoFormat"]);
			string scanMode = "0";

			// A "Custom_Scan" entry in FOu.bZZ sets scan mode "3" and also sets hQMj.gQMs.LQgi to
			// 1 as a side effect.
			if (IOR.FOu.bZZ.Contains("Custom_Scan"))
			{
				scanMode = "3";
				hQMj.gQMs.LQgi = 1;
			}

			string setupMode = "";
			O8M.a8b.eSetupType setupType = hQMj.gQMs.oQW8();

			// FullTrial maps to "1", NL_ONE_TIME_EMAIL_REGISTER to "3", and every other setup type
			// to "0".
			if (setupType == O8M.a8b.eSetupType.FullTrial)
			{
				setupMode = "1";
			}
			else
			{
				if (setupType == O8M.a8b.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
				{
					setupMode = "3";
				}
				else
				{
					setupMode = "0";
				}
			}

			string result = string.Format(text, new object[]
			{
				productId,
				clientId,
				version,
				scanMode,
				setupMode
			});

			return result;
		}

		public string GetScmParameter()
		{
			string result = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["SCMParameter"]);

			return result;
		}
		
		public static string GetApplicationPath()
		{
			string text = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// Keeps the text before the last backslash, so "C:\App\x.dll" becomes "C:\App", with
			// no trailing separator.
			text = text.Substring(0, text.LastIndexOf("\\"));
			string result = text;

			return result;
		}

		// Get the application data path && also create path if it does not exist.
		public string GetLocalSettingsPath()
		{
			string text = string.Empty;

			try
			{
				// The folder name comes from FOu.AAk, under the roaming application data folder.
				text = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), FOu.AAk);

				if (!System.IO.Directory.Exists(text))
				{
					System.IO.Directory.CreateDirectory(text);
				}
			}
			catch (System.TypeInitializationException)
			{

			}

			return text;
		}

		// Get the Client Temp path information. This is in the user's temp folder
		public string GetClientTempPath()
		{
			// Uses a fixed folder name under the current user's temp folder and creates it if it
			// is missing.
			string text = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Client4");
			
			if (!System.IO.Directory.Exists(text))
			{
				System.IO.Directory.CreateDirectory(text);
			}
			
			string result = text;

			return result;
		}

		// Get the Global Settings Path && also create path if it does not exist (CSIDL_COMMON_APPDATA).
		public string GetGlobalSettingsPath()
		{
			try
			{
				// Built by hQMj.gQMs.HQW6 from the common application data folder and
				// hQMj.gQMs.JQSr. The folder is created if missing, and any failure is logged and
				// returns empty.
				string text = hQMj.gQMs.HQW6(new string[]
				{
					System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
					hQMj.gQMs.JQSr
				});
				
				if (!System.IO.Directory.Exists(text))
				{
					System.IO.Directory.CreateDirectory(text);
				}
				
				return text;
			}
			catch (System.Exception ex)
			{
				WriteLog("Error:" + ex.Message);
			}

			return string.Empty;
		}

		// Get the Quarentine Path information. This is in Appdata folder (user folder).
		public string GetQuarantinePath()
		{
			// The quarantine folder name comes from FOu.nAx under the local settings folder; both
			// levels are created on demand.
			string text = System.IO.Path.Combine(GetLocalSettingsPath(), FOu.nAx);
			
			if (!System.IO.Directory.Exists(text))
			{
				System.IO.Directory.CreateDirectory(text);
			}

			string result = text;

			return result;
		}

		public string GetLocalDataPath()
		{
			// The data folder name comes from FOu.MAz under the local settings folder.
			string text = System.IO.Path.Combine(GetLocalSettingsPath(), FOu.MAz);
			
			if (!System.IO.Directory.Exists(text))
			{
				System.IO.Directory.CreateDirectory(text);
			}
			
			string result = text;

			return result;
		}

		// Get the Quarentine Global data path
		public string GetGlobalQuarantinePath()
		{
			// The global quarantine folder name comes from FOu.DGH under the global settings
			// folder.
			string text = System.IO.Path.Combine(GetGlobalSettingsPath(), FOu.DGH);
			
			if (!System.IO.Directory.Exists(text))
			{
				System.IO.Directory.CreateDirectory(text);
			}
			
			string result = text;

			return result;
		}

		// Get the Logs path information
		public string GetLogsPath()
		{
			// The logs folder name comes from FOu.vGV under the global settings folder.
			string text = System.IO.Path.Combine(GetGlobalSettingsPath(), FOu.vGV);
			
			if (!System.IO.Directory.Exists(text))
			{
				System.IO.Directory.CreateDirectory(text);
			}
			
			string result = text;

			return result;
		}

		// Check if client is installed and configured
		public bool IsClientInstalled()
		{
			bool result;

			try
			{
				// Looks for the ini file under the Program Files folder returned by LQxe.yQx7.oQxS
				// for CSIDL_PROGRAM_FILES; any error counts as not installed.
				string text = System.IO.Path.Combine(LQxe.yQx7.oQxS(CSIDL.CSIDL_PROGRAM_FILES), "AdvancedPC Cleanup\\CGSApp.ini");

				result = System.IO.File.Exists(text);
			}
			catch (System.Exception ex)
			{
				WriteLog("Error:" + ex.Message);
				result = false;
			}

			return result;
		}

		public bool IsWithinTrialPeriod()
		{
			bool result;
			
			// The value from FOu.SEto.nEti() must be strictly between 7 and 368 (8 to 367) before
			// YEta() decides; a value of 7 returns false without calling YEta.
			if (FOu.SEto.nEti() > 7L && FOu.SEto.nEti() < 368L)
			{
				result = FOu.SEto.YEta();
			}
			else
			{
				result = false;
			}

			return result;
		}

		public string GetRandomTempFolder(bool create)
		{
			string path = this.GetClientTempPath();
			// Random.Next gives a non-negative int, so the path looks like
			// "...\Client4\1804289383". An existing folder of that name is reused; with create
			// false, nothing is created.
			string text = System.IO.Path.Combine(path, this.RandomGenerator.Next().ToString());
			
			if (!System.IO.Directory.Exists(text) && create)
			{
				System.IO.Directory.CreateDirectory(text);
			}
			
			string result = text;

			return result;
		}

		public string EncodeString(string value)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(1024);
			char[] array = value.ToCharArray();

			for (int i = 0; i < array.Length; i++)
			{
				// Takes the bitwise complement of each UTF-16 code unit, so 'A' (0x0041) becomes
				// 0xFFBE; the capacity of 1024 is only the starting size.
				stringBuilder.Append((char)(~array[i]));
			}
			
			string result = stringBuilder.ToString();

			return result;
		}

		public string DecodeString(string value)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(1024);
			char[] array = value.ToCharArray();

			for (int i = 0; i < array.Length; i++)
			{
				// Applies the same complement, which undoes itself, so
				// DecodeString(EncodeString(s)) returns s.
				stringBuilder.Append((char)(~array[i]));
			}

			string result = stringBuilder.ToString();

			return result;
		}

		public string FormatAsHtml(string content)
		{
			string text = string.Empty;
			// Splits on CRLF and removes a single comma just before each break, so
			// "##Head,\r\nitem" gives "##Head" and "item".
			string[] array = System.Text.RegularExpressions.Regex.Split(content, ",?\r\n");
			int num = 0;

			while (num < array.Length)
			{
				// Lines starting with "##" become bold headings; other lines are indented by three
				// non-breaking spaces and framed by line breaks.
				if (array[num].StartsWith("##"))
				{
					text = text + "<B>" + array[num] + " </B><BR>";
				}
				else
				{
					text = text + "<BR>&nbsp;&nbsp;&nbsp;" + array[num] + " <BR>";
				}

				num++;
			}

			if (text.EndsWith("<br>"))
			{
				text = text.Remove(text.LastIndexOf("<br>"), 1);
			}

			string result = text;

			return result;
		}

		public string BuildHtmlTable<T>(System.Collections.Generic.List<T> items, string headerColor, string fontColor, string fontFace)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// Opens a full-width table whose first cell uses headerColor as its background with
			// white text.
			stringBuilder.Append("<table border=0 cellpadding=0 cellspacing=0 width=\"100%\"><tr><td width=100% bgcolor=" + headerColor + "><font color=white>");

			foreach (T current in items)
			{
				// Each item goes into its own row as ToString text in the given font and color,
				// without HTML encoding.
				stringBuilder.Append("</tr><tr><td><FONT COLOR=" + fontColor + " FACE=\"" + fontFace + "\">" + current.ToString() + "</FONT></td>");
			}

			stringBuilder.Append("</tr></table>" + headerColor + "<BR>");
			string result = stringBuilder.ToString();

			return result;
		}

		public string ExpandSystemRootPath(string path)
		{
			string result;

			// The replacements are tried in order through LQxe.yQx7.UQzr, with path passed by ref.
			// A result other than -1 stops the chain, and every branch returns path as the calls
			// left it.
			if (LQxe.yQx7.UQzr(path, "\\??\\", "", ref path, StringComparison.OrdinalIgnoreCase) != -1)
			{
				result = path;
			}
			else if (LQxe.yQx7.UQzr(path, "\\systemroot\\", "%SystemRoot%\\", ref path, StringComparison.OrdinalIgnoreCase) != -1)
			{
				result = path;
			}
			else
			{
				result = path;
			}

			return result;
		}

		public string ExpandSystem32Path(string path)
		{
			string result;

			// Tries the "\systemroot\system32\" form and then the "%systemroot%\system32\" form,
			// both ignoring case, through the same by-ref call.
			if (LQxe.yQx7.UQzr(path, "\\systemroot\\system32\\", "%System32%\\", ref path, StringComparison.OrdinalIgnoreCase) != -1)
			{
				result = path;
			}
			else if (LQxe.yQx7.UQzr(path, "%systemroot%\\system32\\", "%System32%\\", ref path, StringComparison.OrdinalIgnoreCase) != -1)
			{
				result = path;
			}
			else
			{
				result = path;
			}

			return result;
		}

		public void KillProcess(jIe.sI7 threat)
		{
			try
			{
				string text = threat.KIS;
				// Takes the text after the last backslash, so "C:\Temp\tool.exe" gives "tool.exe";
				// the next step strips the extension to "tool".
				string text2 = text.Substring(text.LastIndexOf("\\") + 1);
				string text3 = text2;

				if (text2.LastIndexOf(".") != -1)
				{
					text3 = text2.Substring(0, text2.LastIndexOf("."));
				}

				// GetProcessesByName expects the name without ".exe", which is why the extension
				// is removed first.
				System.Diagnostics.Process[] processesByName = System.Diagnostics.Process.GetProcessesByName(text3);

				for (int i = 0; i < processesByName.Length; i++)
				{
					System.Diagnostics.Process process = processesByName[i];
					
					try
					{
						// Processes matching shellProcessPattern (cmd and cscript) are skipped
						// even when their names match.
						if (!shellProcessPattern.IsMatch(string.Format("{0}", process.ProcessName)))
						{
							// The process is first asked to close its main window and is then
							// killed; the 200 ms pauses give it time before the next process.
							process.CloseMainWindow();
							process.Kill();
							System.Threading.Thread.Sleep(200);
							
							process.Dispose();
							
							System.Threading.Thread.Sleep(200);
						}
					}
					catch (System.Exception ex2)
					{
						// A failure on one process is logged, and the loop continues with the
						// rest.
						WriteLog(string.Format("KillProcess:{0} - Error {1}", text3, ex2.Message));
					}
				}
			}
			catch (System.Exception ex)
			{
				WriteLog("KillProcess:" + ex.Message);
			}
		}

		public bool DeleteFile(string path)
		{
			bool result = false;

			try
			{

				if (System.IO.File.Exists(path))
				{
					// Clearing attributes such as read-only first lets File.Delete succeed on a
					// protected file.
					System.IO.File.SetAttributes(path, System.IO.FileAttributes.Normal);
					System.IO.File.Delete(path);

					// Returns true only when the file existed and was deleted; a missing file
					// returns false without a log entry.
					result = true;
				}
			}

			catch (System.Exception ex)
			{
				WriteLog("Error:" + ex.Message);
			}

			return result;
		}

		public bool PathsExist(string paths, out string[] pathList)
		{
			bool flag = false;
			// Splits on ';'. The out array returns the entries, including any "*" appended to them
			// below; an empty input gives one empty entry, which fails the check.
			pathList = paths.Split(new char[]
			{
				';'
			});

			for (int i = 0; i < pathList.Length; i++)
			{
				if (pathList[i].EndsWith("\\"))
				{
					// An entry ending in a backslash gets "*" appended before the existence check.
					pathList[i] += "*";
				}

				string text = LQxe.yQx7.oQxS(CSIDL.CSIDL_SYSTEM).ToLower();

				// The folder is lower-cased but the entry is not, so only lower-case entries under
				// the system folder take the tQzP path.
				if (pathList[i].StartsWith(text))
				{
					// When tQzP is called before the check, CQzN is called after it; the flag is
					// not reset for later entries.
					flag = LQxe.yQx7.tQzP();
				}
				
				// IsDirectory returns false for a missing path, so a missing directory is checked
				// with File.Exists and reported as absent.
				bool exists = this.IsDirectory(pathList[i]) ? System.IO.Directory.Exists(pathList[i]) : System.IO.File.Exists(pathList[i]);
				
				text = null;

				if (flag)
				{
					LQxe.yQx7.CQzN();
				}

				if (!exists)
				{
					// Stops at the first entry that does not exist; true means every entry was
					// found.
					return false;
				}
			}
			
			return true;
		}

		public bool FilesExist(string paths, out string[] pathList)
		{
			// Same steps as PathsExist, but every entry is checked as a file, and the system
			// folder test runs before "*" is appended.
			bool flag = false;
			pathList = paths.Split(new char[]
			{
				';'
			});

			for (int i = 0; i < pathList.Length; i++)
			{
				string text = LQxe.yQx7.oQxS(CSIDL.CSIDL_SYSTEM).ToLower();
				
				if (pathList[i].StartsWith(text))
				{
					flag = LQxe.yQx7.tQzP();
				}

				if (pathList[i].EndsWith("\\"))
				{
					pathList[i] += "*";
				}
				
				bool exists = System.IO.File.Exists(pathList[i]);
				
				text = null;

				if (flag)
				{
					LQxe.yQx7.CQzN();
				}

				if (!exists)
				{
					return false;
				}
			}
			
			return true;
		}

		public bool RemoveMissingPaths(ref string[] paths)
		{
			bool result;
		
			try
			{
				bool flag = false;
				List<string> list = paths.ToList<string>();

				// Walks from the end so that removing an entry does not shift the entries still to
				// be visited.
				for (int i = list.Count - 1; i >= 0; i--)
				{
					if (list[i].EndsWith("\\"))
					{
						list[i] += "*";
					}

					string text = LQxe.yQx7.oQxS(CSIDL.CSIDL_SYSTEM).ToLower();

					if (list[i].StartsWith(text))
					{
						flag = LQxe.yQx7.tQzP();
					}
					
					if (this.IsDirectory(list[i]))
					{
						if (!System.IO.Directory.Exists(list[i]))
						{
							// List.Remove deletes the first entry equal to this value, which is
							// this entry unless an equal one comes earlier.
							list.Remove(list[i]);
						}
					}
					else if (!System.IO.File.Exists(list[i]))
					{
						list.Remove(list[i]);
					}
					
					text = null;
				}
				
				// The filtered list is written back; after an exception, paths keeps its original
				// contents and the method returns false.
				paths = list.ToArray();
				
				if (flag)
				{
					LQxe.yQx7.CQzN();
				}
				
				result = true;
			}
			catch (System.Exception ex)
			{
				WriteLog("Error:" + ex.Message);
				result = false;
			}

			return result;
		}

		public bool PathExists(string path, bool create, int pathType)
		{
			bool result = false;
		
			try
			{
				// pathType 1 means a file and 0 a directory; any other value returns false.
				if (pathType == 1)
				{
					result = System.IO.File.Exists(path);

					if (!result)
					{
						if (create)
						{
							// A name without a '.' gets "\*" appended before the parent folder is
							// split off.
							if (!path.Contains("."))
							{
								path += "\\*";
							}

							// The parent is the text before the last backslash, so "C:\a\b.txt"
							// gives "C:\a", which is created before the file.
							string text = path.Substring(0, path.LastIndexOf("\\"));
							
							if (!System.IO.Directory.Exists(text))
							{
								System.IO.Directory.CreateDirectory(text);
							}

							System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
							// FileInfo.Create returns an open stream; disposing it at once leaves
							// an empty file that is not locked.
							fileInfo.Create().Dispose();
							fileInfo = null;
							result = true;
						}
					}
				}
				
				if (pathType == 0)
				{
					result = System.IO.Directory.Exists(path);
					
					if (!result)
					{
						if (create)
						{
							System.IO.Directory.CreateDirectory(path);
							result = true;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exists({0}) Exception: {1}", path, ex.Message));
				result = false;
			}
			
			return result;
		}

		/// <summary>
		/// Appends 17 fixed entries whose %SystemRoot% placeholders are not expanded; DESCLG.DLL
		/// appears three times, so the list gains duplicates.
		/// </summary>
		public void AddKnownMalwareFiles(ref List<string> files)
		{
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLG.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLGX.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLIENT.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\DESFRE.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLG4.EXE");
			files.Add("%SystemRoot%\\SOFTWARE\\INSTRUCTION.TXT");
			files.Add("%SystemRoot%\\regedit.com");
			files.Add("%SystemRoot%\\SOFTWARE\\dluhelper.dll");
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLG.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\MediaCenter.txt");
			files.Add("%SystemRoot%\\SOFTWARE\\mspews.dll");
			files.Add("%SystemRoot%\\System32\\mgvxrdkc.exe");
			files.Add("%SystemRoot%\\System32\\sa.txt");
			files.Add("%SystemRoot%\\SOFTWARE\\DESCLG.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\DOTNETDLL.DLL");
			files.Add("%SystemRoot%\\SOFTWARE\\theia.exe");
			files.Add("%SystemRoot%\\SOFTWARE\\UpdateRevision.exe");
		}

		public void AddExcludedPaths(ref List<string> paths)
		{
			if (paths == null)
			{
				paths = new List<string>();
			}

			// Doubles backslashes and escapes single quotes so the machine name is valid inside
			// the WQL string literal.
			string machineName = System.Environment.MachineName.Replace("\\", "\\\\").Replace("'", "\\'");

			// Queries mapped network drives on this machine; each drive's ProviderName, its share
			// path, is added in lower case.
			System.Management.SelectQuery query = new System.Management.SelectQuery("Win32_MappedLogicalDisk", string.Format("SystemName='{0}'", machineName));
			System.Management.ManagementScope scope = new System.Management.ManagementScope("root\\cimv2");
			// Connect throws if WMI is unavailable; nothing here catches it.
			scope.Connect();
			System.Management.ManagementObjectSearcher managementObjectSearcher = new System.Management.ManagementObjectSearcher(scope, query);
			
			using (System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementObjectSearcher.Get().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					System.Management.ManagementObject managementObject = (System.Management.ManagementObject)enumerator.Current;
					paths.Add(managementObject["ProviderName"].ToString().ToLower());
				}
			}

			// The settings folders, the application folder, the network shortcuts folder and the
			// Recent folder are added in lower case.
			paths.Add(GetLocalSettingsPath().ToLower());
			paths.Add(GetGlobalSettingsPath().ToLower());
			paths.Add(GetApplicationPath().ToLower());
			paths.Add(LQxe.yQx7.oQxS(CSIDL.CSIDL_NETHOOD).ToLower());
			paths.Add(string.Format("{0}\\{1}", System.Environment.GetEnvironmentVariable("APPDATA"), "Microsoft\\Windows\\Recent").ToLower());
		}

		public void AddSystemPaths(ref List<string> paths)
		{
			bool flag = paths == null;

			if (flag)
			{
				paths = new List<string>();
			}

			// Adds the system, user profile and Program Files folders from LQxe.yQx7.oQxS, not
			// lower-cased as AddExcludedPaths does.
			paths.Add(LQxe.yQx7.oQxS(CSIDL.CSIDL_SYSTEM));
			paths.Add(LQxe.yQx7.oQxS(CSIDL.CSIDL_PROFILE));
			paths.Add(LQxe.yQx7.oQxS(CSIDL.CSIDL_PROGRAM_FILES));

			if (LQxe.yQx7.xQzd() == Platform.X64)
			{
				// On a 64-bit platform, ProgramW6432 also adds the 64-bit Program Files folder.
				paths.Add(System.Environment.GetEnvironmentVariable("ProgramW6432"));
			}
		}

		public string[] GetScannableDrives()
		{
			List<string> list = new List<string>();
			System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
			System.IO.DriveInfo[] array = drives;

			for (int i = 0; i < array.Length; i++)
			{
				System.IO.DriveInfo driveInfo = array[i];
				// Writes every drive name to trace output, including drives that are then skipped.
				System.Diagnostics.Trace.WriteLine(driveInfo.Name);

				// Only fixed, network and removable drives are considered; optical and RAM drives
				// are skipped.
				if (driveInfo.DriveType == System.IO.DriveType.Fixed || driveInfo.DriveType == System.IO.DriveType.Network || driveInfo.DriveType == System.IO.DriveType.Removable)
				{
					try
					{
						// IsReady is tested first, so DriveFormat is not read on an empty
						// removable drive. "FAT" covers FAT32 and exFAT, and any error skips the
						// drive.
						if (driveInfo.IsReady && (driveInfo.DriveFormat == "NTFS" || driveInfo.DriveFormat.Contains("FAT")))
						{
							// Drive names have the form "C:\".
							list.Add(driveInfo.Name);
						}
					}
					catch (System.Exception)
					{
					}
				}
			}

			string[] result = list.ToArray();

			return result;
		}

		/// <summary>
		/// Sets the value of a control 
		/// </summary>
		/// <param name="control"></param>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		public void SetControlPropertyValue(System.Windows.Forms.Control control, string propertyName, object value)
		{
			try
			{
				// Off the UI thread, the method calls itself again through Invoke, which blocks
				// until the UI thread has set the value.
				if (control.InvokeRequired)
				{
					control.Invoke(
						new Action<System.Windows.Forms.Control, string, object>(SetControlPropertyValue),
						new object[] { control, propertyName, value }
						);
				}
				else
				{
					System.Type type = control.GetType();
					System.Reflection.PropertyInfo[] array = type.GetProperties();
					System.Reflection.PropertyInfo[] array2 = array;

					for (int i = 0; i < array2.Length; i++)
					{
						System.Reflection.PropertyInfo property = array2[i];

						// Property names are matched ignoring case, and every matching property is
						// set.
						if (property.Name.ToUpper() == propertyName.ToUpper())
						{
							property.SetValue(control, value, null);
							// DoEvents pumps pending messages so the change shows before the
							// method returns.
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("SetControlPropertyValue {0} {1} {2}", this, control.Name, ex.Message));
			}
		}
		
		/// <summary>
		/// Gets the subkeys that start with the given prefix, each with the default value of its own key
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> GetSubKeyValues(string prefix, Microsoft.Win32.RegistryKey rootKey, string subKeyPath)
		{
			// An empty value name reads each subkey's default value, and an empty child name reads
			// from the subkey itself.
			System.Collections.Generic.Dictionary<string, string> dictionary = this.GetSubKeyNamesAndValues(prefix, rootKey, subKeyPath, string.Empty, string.Empty);

			return dictionary;
		}
		
		/// <summary>
		/// Gets the subkeys that start with the given prefix, each with the named value read from the subkey or from its given child key
		/// </summary>
		public System.Collections.Generic.Dictionary<string, string> GetSubKeyNamesAndValues(string prefix, Microsoft.Win32.RegistryKey rootKey, string subKeyPath, string valueName, string childKeyName)
		{
			// Holds the static SyncRoot for the whole walk, so calls from any instance or thread
			// run one after another.
			lock (SystemUtilities.SyncRoot)
			{
				Microsoft.Win32.RegistryKey registryKey = rootKey;
				System.Collections.Generic.HashSet<string> hashSet = null;
				System.Collections.Generic.Dictionary<string, string> dictionary = null;
			
				try
				{
					if (!string.IsNullOrEmpty(subKeyPath))
					{
						if (LQxe.yQx7.xQzd() == Platform.X64)
						{
							// On a 64-bit platform the key is opened through gQE0.PQEg.EQdy with
							// KEY_WOW64_64KEY, the 64-bit registry view.
							registryKey = gQE0.PQEg.EQdy(rootKey, subKeyPath, false, gQE0.PQEg.RegWow64Options.KEY_WOW64_64KEY);
						}
						else
						{
							registryKey = rootKey.OpenSubKey(subKeyPath);
						}
					}

					if (registryKey == null)
					{
						// A missing key is created, so reading a path that does not exist leaves
						// an empty key behind.
						registryKey = rootKey.CreateSubKey(subKeyPath);
					}

					string[] subKeyNames = registryKey.GetSubKeyNames();
					
					if (subKeyNames == null)
					{
						System.Windows.Forms.MessageBox.Show(string.Concat(new string[]
						{
							"User Keys Does not exist, error:",
							subKeyPath,
							" Root:",
							valueName,
							" Key:",
							childKeyName
						}));

						return new System.Collections.Generic.Dictionary<string, string>();
					}

					// Names are lower-cased, and the prefix is lower-cased below too, so the
					// filter ignores case and the result keys are lower-case.
					subKeyNames = (from x in subKeyNames
								   select x.ToLower()).ToArray<string>();
					
					// The HashSet removes duplicate names before the values are read.
					hashSet = new System.Collections.Generic.HashSet<string>(((System.Collections.Generic.IEnumerable<string>)(from oItem in subKeyNames
																																where oItem.StartsWith(prefix.ToLower())
																																select oItem).ToList<string>()));
					dictionary = new System.Collections.Generic.Dictionary<string, string>();

					if (string.IsNullOrEmpty(childKeyName))
					{
						using (System.Collections.Generic.HashSet<string>.Enumerator enumerator = hashSet.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								string current = enumerator.Current;
								
								try
								{
									// A subkey that fails to open or read is logged and skipped;
									// the other subkeys are still added.
									dictionary.Add(current, System.Convert.ToString(registryKey.OpenSubKey(current).GetValue(valueName)));
								}
								catch (System.Exception ex)
								{
									WriteLog(string.Format("Get SubKeys Key:{0} with Value:{1} Error:{2}", current, ex.Message, valueName));
								}
							}
						}
					}
					else
					{
						using (System.Collections.Generic.HashSet<string>.Enumerator enumerator2 = hashSet.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								string current2 = enumerator2.Current;
								
								try
								{
									string value = string.Empty;

									// A subkey without the child key is still added, with an empty
									// value.
									if (registryKey.OpenSubKey(string.Format("{0}\\{1}", current2, childKeyName)) != null)
									{
										value = System.Convert.ToString(registryKey.OpenSubKey(string.Format("{0}\\{1}", current2, childKeyName)).GetValue(valueName));
									}

									dictionary.Add(current2, value);
									value = null;
								}
								catch (System.Exception ex2)
								{
									WriteLog(string.Format("Directory Exists {0} Error:{1}", childKeyName, ex2.Message));
								}
							}
						}
					}
				}
				catch (System.Exception ex3)
				{
					WriteLog(string.Format("GetSubKeyNamesAndValues() {0} {1} {2} {3} {4} Exception {5}\r\n", new object[]
					{
						prefix,
						rootKey,
						subKeyPath,
						valueName,
						childKeyName,
						ex3.ToString()
					}));
				}
				finally
				{
					Microsoft.Win32.RegistryKey registryKey2 = registryKey;

					if (registryKey2 != null)
					{
						// Closes the key that was opened or created for this call.
						registryKey2.Close();
					}
					
					System.Collections.Generic.HashSet<string> hashSet2 = hashSet;

					if (hashSet2 != null)
					{
						hashSet = null;
					}
				}
				
				// Returns null if the exception happened before the dictionary was created,
				// otherwise the entries gathered so far.
				return dictionary;
			}
		}

		/// <summary>
		/// Collects the DLL paths found in the given text under the given key
		/// </summary>
		/// <returns></returns>
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetDllPaths(string key, string text)
		{
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> dictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();

			try
			{
				// Matches upper-case letters, a colon and a backslash, then anything up to "DLL"
				// followed by a double quote. Matching is case-sensitive and greedy, so on one
				// line it runs to the last DLL".
				string pattern = "[A-Z]+[:][\\\\].*.DLL\"";
				System.Text.RegularExpressions.MatchCollection matchCollection = System.Text.RegularExpressions.Regex.Matches(text, pattern);
				System.Collections.Generic.List<string> paths = new System.Collections.Generic.List<string>();

				using (System.IDisposable enumerator = matchCollection.GetEnumerator() as System.IDisposable)
				{
				}

				System.Collections.IEnumerator matchEnumerator = matchCollection.GetEnumerator();

				while (matchEnumerator.MoveNext())
				{
					System.Text.RegularExpressions.Match match = (System.Text.RegularExpressions.Match)matchEnumerator.Current;
					System.Text.RegularExpressions.GroupCollection groups = match.Groups;
					// Group 0 is the whole match, so the closing quote is kept:
					// "C:\Windows\x.DLL\"" stays as matched.
					paths.Add(groups[0].Value);
				}

				// The dictionary always holds this single key, or nothing if the regex threw.
				dictionary.Add(key, paths);
			}
			catch (System.Exception ex)
			{
				this.WriteLog(string.Format("{0} Get RegValue By Path:{1} ", this, ex.Message));
			}
			
			return dictionary;
		}
		
		/// <summary>
		/// This function takes a key hive and gets the subkey names that start with the given prefix
		/// </summary>
		public System.Collections.Generic.List<string> GetSubKeyNames(string prefix, Microsoft.Win32.RegistryKey rootKey, string subKeyPath)
		{
			Microsoft.Win32.RegistryKey registryKey = rootKey;

			if (!string.IsNullOrEmpty(subKeyPath))
			{
				// A missing subkey makes OpenSubKey return null, and the next line throws to the
				// caller, since nothing here catches it.
				registryKey = rootKey.OpenSubKey(subKeyPath);
			}
			
			string[] subKeyNames = registryKey.GetSubKeyNames();
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>(subKeyNames.Length);
			list.AddRange(subKeyNames);
			// StartsWith here is case-sensitive, unlike the lower-cased filter in
			// GetSubKeyNamesAndValues.
			list.RemoveAll((string item) => !item.StartsWith(prefix));
			subKeyNames = null;
			registryKey.Close();
			
			return list;
		}

		/// <summary>
		/// This function checks if an ip is valid
		/// </summary>

		public bool IsValidIp(string address)
		{
			return Regex.IsMatch(address, "\\b(?<!\\.)(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(?:\\.(?!$)|\\b(?!\\.))){4}\\b(?!\\.)");
		}

		/// <summary>
		/// This function returns true if it is email adress
		/// </summary>
		public bool IsEmailAddress(string address)
		{
			// Only upper-case letters are listed, so the match ignores case.
			return Regex.IsMatch(address, "\\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,4}\\b", RegexOptions.IgnoreCase);
		}

		public System.Collections.Generic.List<string> GetRules(string text)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

			try
			{
				// Captures "#:" then digits, an optional "-" with more digits, a ":" and the rest
				// of the line, so "#:12-15:text" and "#:7:x" both match.
				string pattern = "(?<rule>#[:]\\d+[-]{0,1}\\d*[:].*)";
				System.Text.RegularExpressions.MatchCollection matchCollection = System.Text.RegularExpressions.Regex.Matches(text, pattern);

				foreach (System.Text.RegularExpressions.Match match in matchCollection)
				{
					list.Add(match.Groups["rule"].Value);
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exc:{0}", ex.Message));
			}
			
			return list;
		}

		public void SetShowWindow(int showWindow)
		{
			try
			{
				// Enables privileges, then calls Create on each Win32_ProcessStartup instance with
				// the given ShowWindow and PriorityClass 0.
				System.Management.ManagementClass managementClass = new System.Management.ManagementClass("Win32_ProcessStartup");
				managementClass.Scope.Options.EnablePrivileges = true;
				int num;

				using (System.Management.ManagementObjectCollection.ManagementObjectEnumerator enumerator = managementClass.GetInstances().GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						System.Management.ManagementObject managementObject = (System.Management.ManagementObject)enumerator.Current;
						
						System.Management.ManagementBaseObject methodParameters = managementObject.GetMethodParameters("Create");

						methodParameters["ShowWindow"] = showWindow;
						methodParameters["PriorityClass"] = 0;

						System.Management.ManagementBaseObject managementBaseObject = managementObject.InvokeMethod("Create", methodParameters, null);
						
						num = System.Convert.ToInt32(managementBaseObject["result"]);
						
						if (num != 0)
						{
							// A non-zero result is thrown as a Win32Exception, which the catch
							// logs; this ends the loop.
							throw new System.ComponentModel.Win32Exception(num);
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Error set Show Window:{0}", ex.Message));
			}
		}

		public string GetThreatLevelName(eThreatLevel threatLevel)
		{
			// Enum.ToString gives the member name, or the number for a value with no named member.
			string text = threatLevel.ToString();
			string result = text;

			return result;
		}

		private static bool TrimBracePrefix(ref string value)
		{
			// "{{" with length above 3 drops three characters, so "{{ab" becomes "b"; "}}" with
			// length above 4 drops four, so "}}abc" becomes "c". The result says whether anything
			// was trimmed.
			bool flag = value.StartsWith("{{") && value.Length > 3;
			bool result;

			if (flag)
			{
				value = value.Substring(3);
				result = true;
			}
			else
			{
				flag = value.StartsWith("}}") && value.Length > 4;

				if (flag)
				{
					value = value.Substring(4);
					result = true;
				}
				else
				{
					result = false;
				}
			}

			return result;
		}

		private void WriteBackupManifest(ref List<UgI> logs)
		{
			try
			{
				// Rebuilds BackupManifest.txt in the global settings folder from the root name of
				// the first log.
				string path = System.IO.Path.Combine(GetGlobalSettingsPath(), "BackupManifest.txt");
				string text = string.Empty;

				foreach (UgI current in logs)
				{
					System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
					// A null resolver stops the document from fetching external DTDs or entities
					// while loading.
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(current.LogPath);
					text = xmlDocument.LastChild.Name;
					xmlDocument = null;

					// Only the first log is read; an empty list leaves the root name empty.
					break;
				}

				System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);

				try
				{
					if (fileInfo.Exists)
					{
						// The old manifest is deleted so that it is rebuilt; errors while deleting
						// or creating the folder are ignored.
						fileInfo.Delete();
					}

					if (!System.IO.Directory.Exists(this.GetGlobalSettingsPath()))
					{
						System.IO.Directory.CreateDirectory(this.GetGlobalSettingsPath());
					}
				}
				catch (System.Exception)
				{
				}
				finally
				{
					fileInfo = null;
				}

				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

				foreach (string line in ManifestHeaderLines)
				{
					stringBuilder.AppendLine(line);
				}

				stringBuilder.AppendLine(text);

				foreach (string line in ManifestBodyLines)
				{
					stringBuilder.AppendLine(line);
				}

				stringBuilder.AppendLine(text);
				
				// The file is written only if it is now missing, so a manifest that could not be
				// deleted stays unchanged.
				if (!System.IO.File.Exists(path))
				{
					System.IO.File.Create(path).Dispose();
					System.IO.File.AppendAllText(path, stringBuilder.ToString());
				}
				
				stringBuilder = null;
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Exception: {0} ->WriteBackupManifest()->general err Err:{1}", this.ToString(), ex.Message));
			}
		}

		/// <summary>
		/// Writes an XML report of the backup logs to outputPath and returns true only when the
		/// whole document was written.
		/// </summary>
		public bool WriteBackupLogsAsXml(ref List<UgI> logs, string outputPath)
		{
			bool result = false;
			
			try
			{
				string text = this.GetMachineIdentity();
				string key = hQMj.gQMs.IEwF.Key;

				// The manifest is written before the report itself.
				this.WriteBackupManifest(ref logs);
				System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(outputPath, System.Text.Encoding.UTF8);
				xmlTextWriter.WriteStartDocument(true);
				string value = System.IO.Path.Combine(GetGlobalSettingsPath(), "BackupLogs.xsl");
				// Points the document at BackupLogs.xsl in the global settings folder so a browser
				// can render it.
				xmlTextWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href=" + value + "");
				xmlTextWriter.WriteStartElement("MalwareBackupLogs");
				xmlTextWriter.WriteStartElement("ObjectScannerLogs");
				// Label text comes from HQb2.uQbp.LoadString, looked up by each id as given.
				xmlTextWriter.WriteElementString("HTMLMessageBoxTitle", HQb2.uQbp.LoadString("1967"));
				xmlTextWriter.WriteElementString("HTMLFilePath", HQb2.uQbp.LoadString("1968"));
				xmlTextWriter.WriteElementString("HTMLThreatLevel", HQb2.uQbp.LoadString("1940"));
				xmlTextWriter.WriteElementString("HTMLBackupID", HQb2.uQbp.LoadString("1941"));
				xmlTextWriter.WriteElementString("HTMLTimeElapsed", HQb2.uQbp.LoadString("1942"));
				xmlTextWriter.WriteElementString("HTMLTotalBackup", HQb2.uQbp.LoadString("1943"));
				xmlTextWriter.WriteElementString("HTMLTotalFailed", HQb2.uQbp.LoadString("1944"));
				xmlTextWriter.WriteElementString("HTMLTitle", HQb2.uQbp.LoadString("1945"));
				xmlTextWriter.WriteElementString("HTMLPreMessage", HQb2.uQbp.LoadString("1949"));
				xmlTextWriter.WriteElementString("HTMLPostMessage", HQb2.uQbp.LoadString("1950"));
				xmlTextWriter.WriteElementString("FontType", HQb2.uQbp.LoadString("Arial"));
				xmlTextWriter.WriteElementString("MainMessageBGColour", HQb2.uQbp.LoadString("Red"));
				xmlTextWriter.WriteElementString("MainMessageFontColour", HQb2.uQbp.LoadString("White"));
				xmlTextWriter.WriteElementString("MessageBGColour", HQb2.uQbp.LoadString("Blue"));
				xmlTextWriter.WriteElementString("MessageFontColour", HQb2.uQbp.LoadString("White"));
				xmlTextWriter.WriteElementString("Footer", HQb2.uQbp.LoadString("1951"));
				xmlTextWriter.WriteElementString("Version", string.Empty);
				xmlTextWriter.WriteEndElement();
				// This summary supplies the elapsed time, object count and backup count for
				// MachineInfo.
				UgI summary = IOR.FOu.aZp.bWY();
				xmlTextWriter.WriteStartElement("MachineInfo");
				xmlTextWriter.WriteElementString("DateTime", DateTime.Now.ToString());
				xmlTextWriter.WriteElementString("BackupID", key);
				// IsUpdated holds the negation of lEwA().
				xmlTextWriter.WriteElementString("IsUpdated", (!hQMj.gQMs.IEwF.lEwA()).ToString());
				xmlTextWriter.WriteElementString("ProductID", text);
				xmlTextWriter.WriteElementString("ScanType", IOR.FOu.YZ2.ScanType.ToString());
				// OpSys combines the name from pQ03.QQ08, x86 or x64, and the OS version string.
				xmlTextWriter.WriteElementString("OpSys", string.Format("{0}[{1}]\\{2}", pQ03.QQ08.Name, (LQxe.yQx7.xQzd() != Platform.X64) ? "x86" : "x64", System.Environment.OSVersion.VersionString));
				xmlTextWriter.WriteElementString("Platform", IOR.FOu.VGF.ToString());
				xmlTextWriter.WriteElementString("BackupScanned", summary.TimeElapsed);
				xmlTextWriter.WriteElementString("ObjectScanned", summary.ObjectScanned.ToString());
				xmlTextWriter.WriteElementString("BackupCount", summary.qgj().ToString());
				xmlTextWriter.WriteElementString("CurrentCulture", System.Globalization.CultureInfo.CurrentCulture.EnglishName);
				xmlTextWriter.WriteElementString("VersionNo", this.GetFileVersion());
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteStartElement("Network");
				xmlTextWriter.WriteElementString("Root", hQMj.gQMs.kQMM());
				xmlTextWriter.WriteElementString("Client", IOR.FOu.mFQ());
				xmlTextWriter.WriteElementString("MAC", hQMj.gQMs.TQWH());
				xmlTextWriter.WriteEndElement();
				
				foreach (UgI current in logs)
				{
					System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(current.LogPath);
					System.Xml.XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("FilePath");

					foreach (System.Xml.XmlNode xmlNode in elementsByTagName)
					{
						try
						{
							// Each FilePath text is replaced by the Key of the FOu.nZP entry it
							// maps to; a failed lookup is logged, and the node keeps its text.
							xmlNode.InnerXml = IOR.FOu.nZP[xmlNode.InnerXml].Key;
						}
						catch (System.Exception ex)
						{
							WriteLog(string.Format("Exception: {0} ->WriteBackupLogsAsXML()->FilePath Err:{1}", this, ex.Message));
						}
					}

					System.Xml.XmlNodeList elementsByTagName2 = xmlDocument.GetElementsByTagName("ThreatLevel");

					foreach (System.Xml.XmlNode xmlNode2 in elementsByTagName2)
					{
						try
						{
							// Enum.Parse accepts a member name or a number, and the node is
							// rewritten with the member name.
							xmlNode2.InnerXml = this.GetThreatLevelName((eThreatLevel)System.Enum.Parse(typeof(eThreatLevel), xmlNode2.InnerXml));
						}
						catch (System.Exception ex2)
						{
							WriteLog(string.Format("Exception: {0} ->WriteBackupLogsAsXML()->ThreatLevel Err:{1}", this, ex2.Message));
						}
					}

					string outerXml = xmlDocument.DocumentElement.OuterXml;
					xmlDocument = null;
					string text2 = string.Empty;
					int scanStatus = current.WgW();
					
					// A scan status of 1, 2 or 3 selects strings "1946", "1929" or "1947"; any
					// other value, including 0, selects "1948".
					switch (scanStatus - 1)
					{
						case 0:
							text2 = HQb2.uQbp.LoadString("1946");
							break;
						case 1:
							text2 = HQb2.uQbp.LoadString("1929");
							break;
						case 2:
							text2 = HQb2.uQbp.LoadString("1947");
							break;
						default:
							text2 = HQb2.uQbp.LoadString("1948");
							break;
					}
				
					xmlTextWriter.WriteStartElement("ObjectScannerLog");
					xmlTextWriter.WriteAttributeString("DateTime", current.OgJ());
					xmlTextWriter.WriteAttributeString("BackupID", current.DbVersion.ToString());
					xmlTextWriter.WriteAttributeString("ObjectScanned", current.ObjectScanned.ToString());
					xmlTextWriter.WriteAttributeString("Elapsed", current.TimeElapsed);
					xmlTextWriter.WriteAttributeString("ScanStatus", text2);
					// WriteRaw inserts the log's root element unchanged inside ObjectScannerLog.
					xmlTextWriter.WriteRaw(outerXml);
					xmlTextWriter.WriteEndElement();
				}
				
				// Closes MalwareBackupLogs; the other elements were already closed in order.
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.Close();
				xmlTextWriter = null;
				result = true;
			}
			catch (System.Exception ex3)
			{
				WriteLog(string.Format("Exception: {0} ->WriteLogsAsXML()->general err Err:{1}", this.ToString(), ex3.Message));
			}
			
			return result;
		}

		public void ClearTemporaryFiles()
		{
			try
			{
				string text = this.GetClientTempPath();
				
				if (System.IO.Directory.Exists(text))
				{
					System.Collections.Generic.List<string> list = System.IO.Directory.GetDirectories(text).ToList<string>();
					// Each subfolder is deleted on its own through DeleteDirectory, so a locked
					// subfolder is logged without stopping the others.
					list.ForEach(new Action<string>(DeleteDirectory));
					// Then the temp folder itself is removed recursively; if this fails, the catch
					// logs it.
					System.IO.Directory.Delete(text, true);
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Error {0} ->ClearTemporaryFiles():{1}", this, ex.Message));
			}
		}

		public bool IsWin8OrLater()
		{
			bool result;

			// Requires a major version above 5 and a minor version of at least 2, so 6.2 and 6.3
			// return true and 6.1 returns false.
			if (System.Environment.OSVersion.Version.Major > 5)
			{
				result = (System.Environment.OSVersion.Version.Minor >= 2);
			}
			else
			{
				result = false;
			}

			return result;
		}

		public bool IsWindowsXP()
		{
			bool result;

			// Major version 5 with minor 1 or 2 returns true; 5.0 returns false.
			if (System.Environment.OSVersion.Version.Major == 5)
			{
				result = (System.Environment.OSVersion.Version.Minor >= 1);
			}
			else
			{
				result = false;
			}

			return result;
		}

		public bool IsDirectory(string path)
		{
			bool result;
	
			try
			{
				// GetAttributes throws for a missing path, which is reported as false.
				result = ((System.IO.File.GetAttributes(path) & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory);
			}
			catch (System.Exception)
			{
				result = false;
			}

			return result;
		}

		public System.Collections.Generic.List<string> GenerateSearchParameters()
		{
			System.Collections.Generic.List<string> list = null;

			try
			{
				list = new System.Collections.Generic.List<string>();
				// The root folder comes from bZC.pZj.Mh4(); for a root of "C:\R", the entries are
				// "C:\R\*", "C:\R\?" and "C:\R\*.*".
				string rootDir = bZC.pZj.Mh4();
				list.Add(System.IO.Path.Combine(rootDir, "*"));
				list.Add(System.IO.Path.Combine(rootDir, "?"));
				list.Add(System.IO.Path.Combine(rootDir, "*.*"));
				string text = System.IO.Path.Combine(rootDir, "B");
				string[] validExtensions = new string[]
				{
					"*",
					"?",
					"*.*"
				};
				// Adds the same three patterns for each "BZ" subfolder of the "B" folder under the
				// root.
				this.GenerateSpecialFolders(text, ref list, validExtensions);
			}
			catch (System.Exception ex)
			{
				this.WriteLog(string.Format("Error {0} ->GenerateSearchParameters():{1}", this, ex.Message));
			}
			
			return list;
		}

		private void GenerateSpecialFolders(string folder, ref System.Collections.Generic.List<string> paths, string[] patterns)
		{
			try
			{
				System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(folder);
				System.IO.DirectoryInfo[] array = directoryInfo.GetDirectories();
				// Keeps only subfolders whose names start with "BZ", matched case-sensitively;
				// each gets one entry per pattern.
				System.Collections.Generic.IEnumerator<System.IO.DirectoryInfo> enumerator = (from x in array
																							   where System.Convert.ToString(x).StartsWith("BZ")
																							   select x).GetEnumerator();

				try
				{
					while (enumerator.MoveNext())
					{
						System.IO.DirectoryInfo directoryInfo2 = enumerator.Current;
						string[] array2 = patterns;

						for (int i = 0; i < array2.Length; i++)
						{
							string path = array2[i];
							paths.Add(System.IO.Path.Combine(folder, string.Format("{0}\\{1}", directoryInfo2, path)));
						}
					}
				}
				finally
				{
					if (enumerator != null)
					{
						enumerator.Dispose();
					}
				}
			}
			catch (System.Exception ex)
			{
				// A missing folder makes GetDirectories throw; the error is logged and no entries
				// are added.
				this.WriteLog(string.Format("Error {0} ->GenerateSpecialFolders():{1}", this, ex.Message));
			}
		}
		
		public void SetOperatingSystem()
		{
			try
			{
				Version oSVersion = System.Environment.OSVersion.Version;
			
				// Maps the major and minor version to CurrentOS, so 6.1 gives Win7. Pairs not
				// listed, such as 5.0, leave CurrentOS unchanged.
				switch (oSVersion.Major)
				{
					case 5:
						switch (oSVersion.Minor)
						{
							case 1:
								CurrentOS = eOS.XP;
								break;

							case 2:
								CurrentOS = eOS.XP64;
								break;
						}
						break;

					case 6:

						switch (oSVersion.Minor)
						{
							case 0:
								CurrentOS = eOS.Vista;
								break;

							case 1:
								CurrentOS = eOS.Win7;
								break;

							case 2:
								CurrentOS = eOS.Win8;
								break;

							case 3:
								CurrentOS = eOS.Win10;
								break;
						}
		
						break;
				}
			}
			catch (System.Exception ex)
			{
				WriteLog(string.Format("Error {0} ->SetOperatingSystem():{1}", this, ex.Message));
			}
		}
	}
}
