/*
 * Stores settings as named values under a per-user registry key whose path comes from gQMs. Each
 * public getter or setter maps one enum entry, upper-cased, to a value name. All of them go
 * through GetRegistryValue or SetRegistryValue, which catch errors and report them through
 * gQMs.CQSi.
 */
using hQMj;
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using zQRk;

namespace iQvk
{
	internal static class PQvI
	{
		private static RegistryKey currentUserKey = Registry.CurrentUser;

		public static short vQvj()
		{
			// Returns a fixed 1 without reading the registry.
			short result = 1;
			return result;
		}

		public static void CQvC(short value)
		{
			string keyName = BQRI.eRegistryKeys.DeletePermanently.ToString();
			object valueToSet = value;
			// The short is stored as a 32-bit DWORD value.
			RegistryValueKind valueKind = RegistryValueKind.DWord;
			SetRegistryValue(keyName, valueToSet, valueKind);
		}

		public static string tQvJ()
		{
			// A missing key gives null. An existing key without this value gives an empty string,
			// because Convert.ToString of null returns empty.
			string text = GetRegistryValue(BQRI.eRegistryKeys.ExcludedFiles.ToString(), null, RegistryValueKind.String);
			return (text == null) ? null : text;
		}

		public static void eQvu(string excludedFiles)
		{
			string keyName = BQRI.eRegistryKeys.ExcludedFiles.ToString();
			object valueToSet = excludedFiles;
			RegistryValueKind valueKind = RegistryValueKind.String;
			SetRegistryValue(keyName, valueToSet, valueKind);
		}

		public static string bQvv()
		{
			string text = GetRegistryValue(BQRI.eRegistryKeys.ExcludedFolders.ToString(), null, RegistryValueKind.String);
			return (text == null) ? null : text;
		}

		public static void jQvU(string excludedFolders)
		{
			string keyName = BQRI.eRegistryKeys.ExcludedFolders.ToString();
			object valueToSet = excludedFolders;
			RegistryValueKind valueKind = RegistryValueKind.String;
			SetRegistryValue(keyName, valueToSet, valueKind);
		}

		public static string xQvb()
		{
			// Relative path under HKEY_CURRENT_USER, shared by the reader and the writer.
			return $"{gQMs.kQMM()}\\{gQMs.JQSr}";
		}

		private static string GetRegistryValue(string keyName, object defaultValue, RegistryValueKind valueKind)
		{
			string text = null;
			try
			{
				// Opens the key read-only and returns null when it does not exist, without
				// creating it.
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(xQvb());
				if (registryKey == null)
				{
					return null;
				}
				try
				{
					text = Convert.ToString(registryKey.GetValue(keyName.ToUpper()));
					// When the value is empty and a non-null default is given, the default is
					// written and read back. Every getter here passes null, so nothing is written.
					if (string.IsNullOrEmpty(text) && SetRegistryValue(keyName, defaultValue, valueKind))
					{
						try
						{
							text = Convert.ToString(registryKey.GetValue(keyName.ToUpper()));
						}
						catch
						{
							text = null;
						}
					}
				}
				catch (Exception ex)
				{
					gQMs.CQSi.Oc0("GetKey-" + keyName + "-" + Convert.ToString(defaultValue), ex);
					text = null;
				}
			}
			catch (Exception ex2)
			{
				gQMs.CQSi.Oc0("GetKey-Global", ex2);
			}
			return text;
		}

		private static bool SetRegistryValue(string keyName, object value, RegistryValueKind valueKind)
		{
			try
			{
				if (value == null)
				{
					// A null value writes nothing and reports false, which makes the reader skip
					// its re-read.
					return false;
				}
				// CreateSubKey opens the key for writing, creating it first when missing.
				RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(xQvb());
				registryKey.SetValue(keyName.ToUpper(), value, valueKind);
				return true;
			}
			catch (Exception ex)
			{
				gQMs.CQSi.Oc0("SetKey-" + keyName + "-" + Convert.ToString(value), ex);
				return false;
			}
		}
	}

}
