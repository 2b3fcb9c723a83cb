/*
 * Wraps the Windows profile-string functions so one INI file at iniPath can be read and written.
 * Single values go through the StringBuilder overload. Key lists, section names and whole sections
 * go through IntPtr overloads into a 2 MB unmanaged buffer. SplitNullSeparated turns the API's
 * null-separated output into arrays. GetSectionValuesAsList parses "key=value" lines, and the
 * dictionary and key-list methods build on it. Failures are passed to SharedLog.YVq, and the
 * caller gets an empty result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using static cqVA.pqVB;

namespace IniFiles
{
	public class IniFile
	{
		[DllImport("kernel32", EntryPoint = "WritePrivateProfileString", CharSet = CharSet.Unicode)]
		[SuppressUnmanagedCodeSecurity]
		private static extern long WritePrivateProfileString(string section, string key, string value, string filePath);

		/// <summary>
		/// The StringBuilder overload is used for single values; the IntPtr overload below receives
		/// multi-string lists.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder buffer, int size, string filePath);

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString", CharSet = CharSet.Unicode)]
		public static extern int GetPrivateProfileString(string section, string key, string defaultValue, IntPtr buffer, uint size, string filePath);

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNames", CharSet = CharSet.Unicode)]
		public static extern int GetPrivateProfileSectionNames(IntPtr buffer, uint size, string filePath);

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection", CharSet = CharSet.Unicode)]
		public static extern int GetPrivateProfileSection(string section, IntPtr buffer, uint size, string filePath);

		public IniFile(string a)
		{
			this.iniPath = a;
		}

		/// <summary>
		/// Leaves iniPath null until Path or the field is set.
		/// </summary>
		public IniFile()
		{
		}

		public string Path
		{
			get
			{
				return this.iniPath;
			}
			set
			{
				string result = value;
				this.iniPath = result;
			}
		}

		public void WriteValue(string section, string key, string value)
		{
			IniFile.WritePrivateProfileString(section, key, value, this.iniPath);
		}

		public string ReadValue(string section, string key)
		{
			// Capacity 16384 with size 16383 passed, so longer values come back truncated. A
			// missing key yields the "" default, and surrounding whitespace is trimmed.
			StringBuilder stringBuilder = new StringBuilder(16384);
			int num = IniFile.GetPrivateProfileString(section, key, "", stringBuilder, 16383, this.iniPath);
			return stringBuilder.ToString().Trim();
		}

		/// <summary>
		/// With a null key, GetPrivateProfileString fills the buffer with every key name in
		/// sectionName. The 2,097,152-byte buffer holds 1,048,576 UTF-16 chars, so 1,048,575 is
		/// passed as the size.
		/// </summary>
		public string[] IniReadSections(string sectionName)
		{
			int num = 0;
			string[] array = new string[0];
			try
			{
				IntPtr intPtr = Marshal.AllocCoTaskMem(2097152);
				try
				{
					num = IniFile.GetPrivateProfileString(sectionName, null, null, intPtr, Convert.ToUInt32(2097152 / 2 - 1), this.iniPath);
					array = IniFile.SplitNullSeparated(intPtr, num);
				}
				finally
				{
					Marshal.FreeCoTaskMem(intPtr);
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and the empty array from above is returned.
				SharedLog.YVq("IniReadSections" + sectionName, ex);
			}
			return array;
		}

		/// <summary>
		/// length is the char count the API reports, which excludes the list's final null.
		/// </summary>
		private static string[] SplitNullSeparated(IntPtr buffer, int length)
		{
			string[] result;
			if (length == 0)
			{
				result = new string[0];
			}
			else
			{
				// Keys "a" and "b" arrive as "a\0b\0\0" with length 4. Reading length - 1 = 3
				// chars gives "a\0b", which splits into ["a","b"] with no trailing empty entry.
				string text = Marshal.PtrToStringUni(buffer, length - 1);
				char[] separator = new char[1];
				result = text.Split(separator);
			}
			return result;
		}

		public string[] GetSectionNames()
		{
			string[] array = new string[0];
			IntPtr intPtr = Marshal.AllocCoTaskMem(2097152);
			try
			{
				// The size is given in chars: 2,097,152 bytes / 2 = 1,048,576.
				int num = IniFile.GetPrivateProfileSectionNames(intPtr, 2097152u / 2u, this.iniPath);
				array = IniFile.SplitNullSeparated(intPtr, num);
			}
			catch (Exception ex)
			{
				SharedLog.YVq("GetSectionNames", ex);
			}
			finally
			{
				Marshal.FreeCoTaskMem(intPtr);
			}
			return array;
		}

		public List<KeyValuePair<string, string>> GetSectionValuesAsList(string sectionName)
		{
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			string[] array = new string[0];
			try
			{
				// This is caught by the outer catch, so a null name logs and returns an empty
				// list.
				if (sectionName == null)
				{
					throw new ArgumentNullException("sectionName");
				}
				IntPtr intPtr = Marshal.AllocCoTaskMem(2097152);
				try
				{
					// The section comes back as null-separated "key=value" lines.
					int num = IniFile.GetPrivateProfileSection(sectionName, intPtr, 2097152u / 2u, this.iniPath);
					array = IniFile.SplitNullSeparated(intPtr, num);
					Marshal.FreeCoTaskMem(intPtr);
				}
				catch (Exception ex)
				{
					// The buffer is freed on both paths. After a failure, array stays empty and
					// the loop adds nothing.
					Marshal.FreeCoTaskMem(intPtr);
					SharedLog.YVq("GetSectionValuesAsList-" + sectionName, ex);
				}
				list = new List<KeyValuePair<string, string>>(array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					// The line is split at the first '=', so "a=b=c" gives key "a" and value
					// "b=c".
					int num2 = array[i].IndexOf('=');
					string key;
					string text;
					if (num2 != -1)
					{
						key = array[i].Substring(0, num2);
						text = array[i].Substring(num2 + 1, array[i].Length - num2 - 1);
						// One leading quote and one trailing quote are stripped independently:
						// "\"x\"" and "\"x" both become "x".
						if (text.StartsWith("\""))
						{
							text = text.Substring(1);
						}
						if (text.EndsWith("\""))
						{
							text = text.Substring(0, text.Length - 1);
						}
						list.Add(new KeyValuePair<string, string>(key, text));
					}
					else
					{
						// A line without '=' becomes a key with an empty value.
						key = array[i];
						text = "";
						list.Add(new KeyValuePair<string, string>(key, text));
					}
				}
			}
			catch (Exception ex2)
			{
				SharedLog.YVq("GetSectionValuesAsList=" + sectionName, ex2);
			}
			return list;
		}

		public Dictionary<string, string> GetSectionValues(string sectionName)
		{
			List<KeyValuePair<string, string>> list = this.GetSectionValuesAsList(sectionName);
			Dictionary<string, string> dictionary = new Dictionary<string, string>(list.Count);
			foreach (KeyValuePair<string, string> current in list)
			{
				// For duplicate keys the first occurrence wins. The default comparer is
				// case-sensitive, so "A" and "a" are both kept.
				if (!dictionary.ContainsKey(current.Key))
				{
					dictionary.Add(current.Key, current.Value);
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Returns distinct keys in file order; the dictionary serves only to detect repeats.
		/// </summary>
		public List<string> GetSectionKeys(string sectionName)
		{
			List<string> list = new List<string>();
			List<KeyValuePair<string, string>> list2 = this.GetSectionValuesAsList(sectionName);
			Dictionary<string, string> dictionary = new Dictionary<string, string>(list2.Count);
			foreach (KeyValuePair<string, string> current in list2)
			{
				if (!dictionary.ContainsKey(current.Key))
				{
					dictionary.Add(current.Key, current.Value);
					list.Add(current.Key);
				}
			}
			dictionary.Clear();
			return list;
		}

		/// <summary>
		/// Public and shared with the Path property, so assigning either one changes the file used.
		/// </summary>
		public string iniPath;
	}
}
