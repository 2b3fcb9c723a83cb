/*
 * Reads and writes an INI file through the ANSI profile functions, which return raw bytes that
 * this class decodes itself. Setting Path sniffs the file for a UTF-8 byte order mark and picks
 * the decoder. ReadValue defaults to the ANSI code page if Path was never set to an existing file.
 * ReadValue first lists the section's keys and checks for the key case-insensitively before
 * fetching it. All public methods swallow exceptions and report failure as false or an empty
 * string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ProfileFiles
{
	public class EncodedIniFile
	{
		[DllImport("kernel32", EntryPoint = "GetPrivateProfileString", SetLastError = true)]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, byte[] buffer, int size, string filePath);

		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString", SetLastError = true)]
		private static extern bool WritePrivateProfileString(string section, string key, string value, string filePath);

		public string Path
		{
			get
			{
				return this.filePath;
			}
			// A UTF-8 byte order mark selects UTF-8; otherwise the system ANSI code page is assumed,
			// since the ANSI entry points hand a UTF-16 file back as ANSI bytes. A missing file keeps
			// the previous encoding.
			set
			{
				string result = value;
				this.filePath = result;
				if (File.Exists(this.filePath))
				{
					StreamReader streamReader = new StreamReader(this.filePath, Encoding.Default, true);
					streamReader.Peek();
					this.encoding = streamReader.CurrentEncoding is UTF8Encoding ? streamReader.CurrentEncoding : Encoding.Default;
					streamReader.Close();
					streamReader.Dispose();
					streamReader = null;
				}
			}
		}

		/// <summary>
		/// A null section and null key make ReadValue return every section name. The names are
		/// joined by '\0', because only trailing nulls are trimmed.
		/// </summary>
		public string GetSectionNames()
		{
			string text = string.Empty;
			bool found;
			try
			{
				found = this.ReadValue(null, null, ref text);
			}
			catch
			{
			}
			return text;
		}

		public bool TryReadValue(string section, string key, out string value)
		{
			bool result = false;
			value = string.Empty;
			try
			{
				result = this.ReadValue(section, key, ref value);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Reads into a 32767-byte buffer, so longer results are truncated.
		/// </summary>
		public bool ReadValue(string section, string key, ref string value)
		{
			byte[] array = new byte[32767];
			bool result = false;
			int num = -1;
			try
			{
				bool flag = this.encoding == null;
				checked
				{
					if (flag)
					{
						this.encoding = Encoding.Default;
					}
					bool flag2 = key != null;
					int num2;
					int num3;
					if (flag2)
					{
						// A null key returns the section's key names. Comparing them in lower case
						// lets "Name" match "name".
						num = (int)EncodedIniFile.GetPrivateProfileString(section, null, string.Empty, array, 32767, this.filePath);
						if (num > 0)
						{
							string[] array2 = this.encoding.GetString(array, 0, num).TrimEnd(new char[]
							{
								'\0'
							}).Split(new char[]
							{
								'\0'
							});
							num2 = array2.Length - 1;
							num3 = 0;
							while (num3 <= num2)
							{
								string text = array2[num3];
								if (text.ToLower() == key.ToLower())
								{
									result = true;
								}
								num3++;
							}
						}
					}
					else
					{
						// With a null key there is nothing to check, so the list itself is fetched
						// next.
						result = true;
					}
					if (result)
					{
						num = (int)EncodedIniFile.GetPrivateProfileString(section, key, string.Empty, array, 32767, this.filePath);
						// A missing key, or a value whose length is 0, leaves value unchanged.
						// TryReadValue therefore yields an empty string in those cases.
						if (num > 0)
						{
							value = this.encoding.GetString(array, 0, num).TrimEnd(new char[]
							{
								'\0'
							});
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Returns the API's success flag. An exception yields false.
		/// </summary>
		public bool WriteValue(string section, string key, string value)
		{
			bool result = false;
			try
			{
				result = EncodedIniFile.WritePrivateProfileString(section, key, value, this.filePath);
			}
			catch (Exception ex)
			{
				ex.GetType();
			}
			return result;
		}

		public EncodedIniFile()
		{
			this.filePath = string.Empty;
			this.encoding = null;
		}

		private string filePath;

		private Encoding encoding;
	}
}
