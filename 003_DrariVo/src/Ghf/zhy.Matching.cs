using hxy;
using Microsoft.Win32;
using static pee.pex;
using ScanDll;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text;
using System.Text.RegularExpressions;
using ScanResults;

namespace MalwareScan
{
	public partial class zhy
	{
		private eDetectedRegistryType OoE<T>(string entry, oxb<T> record)
		{
			eDetectedRegistryType detected = eDetectedRegistryType.None;
			RegistryKey key = null;
			string hive = string.Empty;
			string subKey = string.Empty;
			string valueName = string.Empty;
			string valueData = string.Empty;
			string valueInfo = string.Empty;
			try
			{
				try
				{
					// The entry is split on the literal "^~^" after lowercasing, so every field
					// and the later data comparison are lowercase. Four and three fields both give
					// hive, key and value name, and any fourth field is ignored. A value-data
					// entry has six fields and must end in "^~^1", for example
					// "hklm^~^software\x^~^run^~^c:\a.exe^~^info^~^1".
					string[] parts = Regex.Split(entry.ToLower(), "\\^~\\^");
					bool matchData = false;
					if (parts.Length == 4)
					{
						hive = parts[0];
						subKey = parts[1];
						valueName = parts[2];
					}
					else if (parts.Length == 3)
					{
						hive = parts[0];
						subKey = parts[1];
						valueName = parts[2];
					}
					else if (parts.Length == 2)
					{
						hive = parts[0];
						subKey = parts[1];
					}
					else if (parts.Length == 6 && entry.EndsWith("^~^1"))
					{
						matchData = true;
						hive = parts[0];
						subKey = parts[1];
						valueName = parts[2];
						valueData = parts[3];
						valueInfo = parts[4];
					}
					// An entry with any other field count leaves the hive empty and yields None.
					if (string.IsNullOrEmpty(hive))
					{
						return detected;
					}
					// Subkey paths over 255 characters are dropped before any open is tried.
					if (subKey.Length > 255)
					{
						return detected;
					}
					try
					{
						key = ltt.GetHive(hive).OpenSubKey(subKey, RegistryKeyPermissionCheck.ReadSubTree);
					}
					catch (Exception ex)
					{
						ltt.nKb(string.Format("cScanEngine|FindRegistryInDatabase()|exception:{0}", ex.Message));
					}
					if (key != null)
					{
						// An empty value name means the entry names a whole key. Key matches leave
						// the result at None, and only value and value-data matches set it.
						if (string.IsNullOrEmpty(valueName))
						{
							UiT item = new UiT();
							item.lii = hive;
							item.Ria = subKey;
							item.Value3 = valueName;
							item.DbType = eDbType.Registry;
							item.V5g = eScanArea.Registry;
							item.IsPresent = true;
							// An item already in SAu returns at once, so a repeated entry never
							// raises the callback twice.
							if (this.SAu.Contains(item))
							{
								return detected;
							}
							string name = ltt.BKs(entry);
							this.XoJ(record.Vxu(), ref item);
							if (item.Bio != eActionType.Skipped)
							{
								// The counter, the callback and the addition to SAu happen only
								// when roV returns true. The subtree walk below still runs when it
								// returns false.
								if (this.roV<string>(ref this.RAR, name, item))
								{
									this.eAJ++;
									if (this.NAt != null)
									{
										this.NAt(this.eAJ, ref item, name);
									}
									this.SAu.Add(item);
								}
								// hoU closes the key it is given; the finally block below closes
								// it again.
								this.GetRegistryTree(key, name, ref item);
							}
						}
						else if (key.GetValue(valueName) != null && !matchData)
						{
							UiT item = new UiT();
							item.lii = hive;
							item.Ria = subKey;
							item.Value3 = valueName;
							item.DbType = eDbType.Registry;
							item.V5g = eScanArea.Registry;
							item.IsPresent = true;
							string name = ltt.BKs(entry);
							if (this.SAu.Contains(item))
							{
								return detected;
							}
							this.XoJ(record.Vxu(), ref item);
							if (item.Bio != eActionType.Skipped && this.roV<string>(ref this.RAR, name, item))
							{
								this.eAJ++;
								if (this.NAt != null)
								{
									this.NAt(this.eAJ, ref item, name);
								}
								this.SAu.Add(item);
							}
							detected = eDetectedRegistryType.RegistryValue;
						}
						else if (key.GetValue(valueName) != null && matchData)
						{
							// Non-string values are compared through their Convert.ToString text,
							// and the match must be exact after lowercasing.
							string data = Convert.ToString(key.GetValue(valueName, string.Empty)).ToLower();
							if (data.Equals(valueData))
							{
								UiT item = new UiT();
								item.lii = hive;
								item.Ria = subKey;
								item.Value3 = valueName;
								item.Value4 = valueData;
								item.Value5 = valueInfo;
								item.DbType = eDbType.Registry;
								item.V5g = eScanArea.RegistryValueData;
								item.IsPresent = true;
								string name = ltt.BKs(entry);
								if (this.SAu.Contains(item))
								{
									return detected;
								}
								this.XoJ(record.Vxu(), ref item);
								if (item.Bio != eActionType.Skipped && this.roV<string>(ref this.RAR, name, item))
								{
									this.eAJ++;
									if (this.NAt != null)
									{
										this.NAt(this.eAJ, ref item, name);
									}
									this.SAu.Add(item);
								}
								detected = eDetectedRegistryType.RegistryValueData;
							}
						}
					}
				}
				catch (Exception ex)
				{
					ltt.nKb(string.Format("cScanEngine|FindRegistryInDatabase()|outer exception:{0}", ex.Message));
				}
			}
			finally
			{
				if (key != null)
				{
					key.Close();
					key = null;
				}
			}
			return detected;
		}

		/// <summary>
		/// Only HKEY_LOCAL_MACHINE entries are handled here; every other hive returns None.
		/// </summary>
		private eDetectedRegistryType FindRegistryInDatabase<T>(string entry, oxb<T> record)
		{
			eDetectedRegistryType detected = eDetectedRegistryType.None;
			string hive = string.Empty;
			string subKey = string.Empty;
			string valueName = string.Empty;
			string valueData = string.Empty;
			string valueInfo = string.Empty;
			try
			{
				string[] parts = Regex.Split(entry.ToLower(), "\\^~\\^");
				bool matchData = false;
				if (parts.Length == 4)
				{
					hive = parts[0];
					subKey = parts[1];
					valueName = parts[2];
				}
				else if (parts.Length == 3)
				{
					hive = parts[0];
					subKey = parts[1];
					valueName = parts[2];
				}
				else if (parts.Length == 2)
				{
					hive = parts[0];
					subKey = parts[1];
				}
				else if (parts.Length == 6 && entry.EndsWith("^~^1"))
				{
					matchData = true;
					hive = parts[0];
					subKey = parts[1];
					valueName = parts[2];
					valueData = parts[3];
					valueInfo = parts[4];
				}
				if (string.IsNullOrEmpty(hive))
				{
					return detected;
				}
				if (subKey.Length > 255)
				{
					return detected;
				}
				IntPtr handle = IntPtr.Zero;
				try
				{
					RegistryKey root = ltt.GetHive(hive);
					if (root != Registry.LocalMachine)
					{
						return detected;
					}
					KEwK.jEwF(pEwY.nEwM, subKey, 0u, 257, out handle);
				}
				catch (Exception ex)
				{
					ltt.nKb(string.Format("cScanEngine|FindRegistryInDatabase()|exception:{0}", ex.Message));
				}
				// A handle of 0 means the key was not opened, and nothing is reported.
				if (handle != IntPtr.Zero)
				{
					if (string.IsNullOrEmpty(valueName))
					{
						UiT item = new UiT();
						item.lii = hive;
						item.Ria = subKey;
						item.Value3 = valueName;
						item.DbType = eDbType.Registry;
						item.V5g = eScanArea.Registry;
						item.IsPresent = true;
						if (this.SAu.Contains(item))
						{
							return detected;
						}
						string name = ltt.BKs(entry);
						this.XoJ(record.Vxu(), ref item);
						if (item.Bio != eActionType.Skipped && this.roV<string>(ref this.RAR, name, item))
						{
							this.eAJ++;
							if (this.NAt != null)
							{
								this.NAt(this.eAJ, ref item, name);
							}
							this.SAu.Add(item);
						}
					}
					else
					{
						string value = KEwK.PEwj(pEwY.nEwM, subKey, valueName);
						// Unlike OoE, a value whose data reads back empty counts as absent.
						if (!string.IsNullOrEmpty(value) && !matchData)
						{
							UiT item = new UiT();
							item.lii = hive;
							item.Ria = subKey;
							item.Value3 = valueName;
							item.DbType = eDbType.Registry;
							item.V5g = eScanArea.Registry;
							item.IsPresent = true;
							string name = ltt.BKs(entry);
							if (this.SAu.Contains(item))
							{
								return detected;
							}
							this.XoJ(record.Vxu(), ref item);
							if (item.Bio != eActionType.Skipped && this.roV<string>(ref this.RAR, name, item))
							{
								this.eAJ++;
								if (this.NAt != null)
								{
									this.NAt(this.eAJ, ref item, name);
								}
								this.SAu.Add(item);
							}
							detected = eDetectedRegistryType.RegistryValue;
						}
						else if (!string.IsNullOrEmpty(value) && matchData)
						{
							string data = value.ToLower();
							if (data.Equals(valueData))
							{
								UiT item = new UiT();
								item.lii = hive;
								item.Ria = subKey;
								item.Value3 = valueName;
								item.Value4 = valueData;
								item.Value5 = valueInfo;
								item.DbType = eDbType.Registry;
								item.V5g = eScanArea.RegistryValueData;
								item.IsPresent = true;
								string name = ltt.BKs(entry);
								if (this.SAu.Contains(item))
								{
									return detected;
								}
								this.XoJ(record.Vxu(), ref item);
								if (item.Bio != eActionType.Skipped && this.roV<string>(ref this.RAR, name, item))
								{
									this.eAJ++;
									if (this.NAt != null)
									{
										this.NAt(this.eAJ, ref item, name);
									}
									this.SAu.Add(item);
								}
								detected = eDetectedRegistryType.RegistryValueData;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("cScanEngine|FindRegistryInDatabase()|outer exception:{0}", ex.Message));
			}
			return detected;
		}

		public void hou()
		{
			string text = Environment.UserDomainName + "\\" + Environment.UserName;
			RegistrySecurity registrySecurity = new RegistrySecurity();
			RegistryAccessRule rule = new RegistryAccessRule(text, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
			registrySecurity.AddAccessRule(rule);
			rule = new RegistryAccessRule(text, RegistryRights.FullControl, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
			registrySecurity.RemoveAccessRule(rule);
			registrySecurity.AddAccessRule(rule);
		}

		/// <summary>
		/// Walks the tree depth-first: it reports the key's own values, then each subkey and its
		/// values, then recurses. Subkeys already in SAu are not descended into, which stops
		/// repeated walks over the same branch.
		/// </summary>
		public void GetRegistryTree(RegistryKey key, string name, ref UiT source)
		{
			try
			{
				this.GetRegistryValueTree(key, string.Empty, name, ref source);
				string[] subKeyNames = key.GetSubKeyNames();
				for (int i = 0; i < subKeyNames.Length; i++)
				{
					string text = subKeyNames[i];
					string text2 = Path.Combine(key.Name, text);
					UiT item = new UiT();
					item.DbType = eDbType.Registry;
					item.V5g = eScanArea.Registry;
					// The hive is the text before the first backslash. For example
					// "HKEY_CURRENT_USER\Software\A" plus "B" gives lii "HKEY_CURRENT_USER" and
					// Ria "Software\A\B".
					item.lii = text2.Substring(0, text2.IndexOf("\\"));
					item.Ria = text2.Substring(text2.IndexOf("\\") + 1);
					item.Value3 = string.Empty;
					// Walked items carry biz false and take the threat level, JiF and category
					// from the database match that started the walk.
					item.IsPresent = false;
					item.ThreatLevel = source.ThreatLevel;
					item.Identifier = source.Identifier;
					item.Category = source.Category;
					if (!this.SAu.Contains(item))
					{
						if (this.roV<string>(ref this.RAR, name, item))
						{
							this.eAJ++;
							if (this.NAt != null)
							{
								this.NAt(this.eAJ, ref item, name);
							}
							this.SAu.Add(item);
						}
						this.GetRegistryValueTree(key, text, name, ref source);
						RegistryKey subKey = null;
						try
						{
							subKey = key.OpenSubKey(text);
						}
						catch (Exception ex)
						{
							ltt.nKb(string.Format("cScanEngine|GetRegistryTree({0})|error:{1}", name, ex.Message));
						}
						// A subkey that cannot be opened, or has vanished, is skipped, and the walk goes on
						// with its siblings.
						if (subKey != null)
						{
							this.GetRegistryTree(subKey, name, ref source);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("cScanEngine|GetRegistryTree({0})|error:{1}", name, ex.Message));
			}
			finally
			{
				key.Close();
			}
		}

		/// <summary>
		/// An empty subKeyName reads the values of key itself.
		/// </summary>
		public void GetRegistryValueTree(RegistryKey key, string subKeyName, string name, ref UiT source)
		{
			RegistryKey openedSubKey = null;
			try
			{
				if (!string.IsNullOrEmpty(subKeyName))
				{
					key = openedSubKey = key.OpenSubKey(subKeyName);
				}
				if (key != null)
				{
					string[] valueNames = key.GetValueNames();
					for (int i = 0; i < valueNames.Length; i++)
					{
						string text = valueNames[i];
						// The unnamed default value is skipped.
						if (!string.IsNullOrEmpty(text))
						{
							string text2 = key.Name.ToLower();
							UiT item = new UiT();
							item.DbType = eDbType.Registry;
							item.V5g = eScanArea.Registry;
							item.lii = text2.Substring(0, text2.IndexOf("\\"));
							item.Ria = text2.Substring(text2.IndexOf("\\") + 1);
							item.Value3 = text.ToLower();
							item.IsPresent = false;
							item.ThreatLevel = source.ThreatLevel;
							item.Identifier = source.Identifier;
							item.Category = source.Category;
							if (!this.SAu.Contains(item))
							{
								if (this.roV<string>(ref this.RAR, name, item))
								{
									this.eAJ++;
									if (this.NAt != null)
									{
										this.NAt(this.eAJ, ref item, name);
									}
									this.SAu.Add(item);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("cScanEngine|GetRegistryValueTree({0})|error:{1}", name, ex.Message));
			}
			finally
			{
				// Only a subkey opened here is closed; the key passed in stays open.
				if (openedSubKey != null)
				{
					openedSubKey.Close();
				}
			}
		}

		/// <summary>
		/// Returns true with hash, dbType and record set on the first database hit. Any false
		/// return leaves record null or unused.
		/// </summary>
		private bool MoI(string filePath, ref UiT item, out ulong hash, out eDbType dbType, string archivePath, out oxb<ulong> record)
		{
			record = null;
			hash = 0UL;
			dbType = eDbType.None;
			try
			{
				filePath = filePath.ToLower();
				archivePath = archivePath.ToLower();
				string displayName = filePath;
				if (!string.IsNullOrEmpty(archivePath))
				{
					// IGL must stay sorted for BinarySearch. PGd entries match as substrings
					// anywhere in the path.
					if (this.IGL.BinarySearch(archivePath) > -1)
					{
						return false;
					}
					if (this.PGd.Count((string excluded) => archivePath.Contains(excluded)) > 0)
					{
						return false;
					}
					// For example "c:\a\b.zip" with member "c:\t\x.exe" gives
					// "c:\a\b.zip-Compressed File-(x.exe)".
					displayName = string.Format("{0}-Compressed File-({1})", archivePath, filePath.Substring(filePath.LastIndexOf("\\") + 1));
					item.z5q = ePackedType.CompressedZip;
				}
				if (this.IGL.BinarySearch(filePath) > -1)
				{
					return false;
				}
				if (this.PGd.Count((string excluded) => filePath.Contains(excluded)) > 0)
				{
					return false;
				}
				eScanResult scanResult = eScanResult.NotScanned;
				try
				{
					cScanFile scanFile = new cScanFile();
					scanFile.FileName = filePath;
					scanResult = scanFile.ScanFile();
					// MD5 and signature databases are consulted only for files the scanner reports
					// as TrustedFile.
					if (scanResult == eScanResult.TrustedFile)
					{
						if (scanFile.SignatureType == eSignatureType.SignatureFile)
						{
							record = this.nHN<ulong>(scanFile.Md5Signature, ref this.nAW);
							if (record != null)
							{
								scanFile.VerifyDigitalSignature();
								// A hit is dropped when the file is signed by a public key listed
								// in hAT, which must also be sorted.
								if (scanFile.IsDigitallySigned && this.hAT.BinarySearch(scanFile.PublicKey) > -1)
								{
									scanFile = null;
									return false;
								}
								hash = scanFile.Signature;
								// For archive members the archive path is recorded, not the member
								// path.
								item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
								item.Ria = scanFile.Md5Signature.ToString();
								item.Value3 = scanFile.Signature.ToString();
								item.Value4 = ltt.GetMd5(filePath);
								item.Value5 = string.Format("{0}|{1}", scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
								item.DisplayValue = displayName;
								item.DbType = eDbType.Md5;
								dbType = eDbType.Md5;
								if (item.z5q != ePackedType.CompressedZip)
								{
									if (scanFile.Packed)
									{
										item.z5q = ePackedType.Packed;
									}
									else if (scanFile.Setup)
									{
										item.z5q = ePackedType.Setup;
									}
								}
								scanFile = null;
								return true;
							}
						}
						else
						{
							record = this.nHN<ulong>(scanFile.Signature, ref this.FAP);
							if (record != null)
							{
								scanFile.VerifyDigitalSignature();
								if (scanFile.IsDigitallySigned && this.hAT.BinarySearch(scanFile.PublicKey) > -1)
								{
									scanFile = null;
									return false;
								}
								hash = scanFile.Signature;
								item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
								item.Ria = scanFile.Md5Signature.ToString();
								item.Value3 = scanFile.Signature.ToString();
								item.DisplayValue = displayName;
								item.DbType = eDbType.FileSignature;
								item.Value4 = ltt.GetMd5(filePath);
								item.Value5 = string.Format("{0}|{1}", scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
								dbType = eDbType.FileSignature;
								if (item.z5q != ePackedType.CompressedZip)
								{
									if (scanFile.Packed)
									{
										item.z5q = ePackedType.Packed;
									}
									else if (scanFile.Setup)
									{
										item.z5q = ePackedType.Setup;
									}
								}
								scanFile = null;
								return true;
							}
						}
					}
					// The path database is tried for every result except BadFile, including
					// TrustedFile files that missed above.
					if (scanResult != eScanResult.BadFile)
					{
						string normalizedPath = filePath.ToLower();
						this.KtA.Normalize(ref normalizedPath);
						// The path hash covers the Encoding.Default bytes of the g1Q-normalized
						// path with seed 0. Ktz keys must be built the same way to match.
						byte[] bytes = Encoding.Default.GetBytes(normalizedPath);
						ulong pathHash = MachineIdentity.Hashing.Crc64.Compute(0UL, bytes);
						if (!string.IsNullOrEmpty(normalizedPath))
						{
							record = this.nHN<ulong>(pathHash, ref this.Ktz);
							if (record != null)
							{
								scanFile.VerifyDigitalSignature();
								if (scanFile.IsDigitallySigned && this.hAT.BinarySearch(scanFile.PublicKey) > -1)
								{
									scanFile = null;
									return false;
								}
								hash = pathHash;
								item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
								item.Ria = scanFile.Md5Signature.ToString();
								item.Value3 = scanFile.Signature.ToString();
								item.Value4 = ltt.GetMd5(filePath);
								item.Value5 = string.Format("{0}|{1}", scanFile.PublicKey.ToString(), scanFile.DigSignSubject);
								item.DisplayValue = displayName;
								item.DbType = eDbType.FilePaths;
								dbType = eDbType.FilePaths;
								// When q0z holds, the path from GKW is reported as a second
								// detection under the same record and hash, if it exists and aPzX
								// rejects it.
								if (ltt.q0z(filePath))
								{
									string targetPath = ltt.GetShortcutTarget(filePath);
									if (!string.IsNullOrEmpty(targetPath) && !EngineInterop.SystemCalls.IsNetworkPath(targetPath) && File.Exists(targetPath))
									{
										UiT target = new UiT();
										target.lii = targetPath;
										target.Ria = ltt.GetMd5(targetPath);
										target.Value3 = string.Empty;
										target.DisplayValue = targetPath;
										target.DbType = eDbType.FilePaths;
										this.jHt<ulong>(target, pathHash, eDbType.FilePaths, eScanArea.FileSystem, record);
									}
								}
								scanFile = null;
								return true;
							}
						}
					}
					scanFile = null;
				}
				catch (Exception ex)
				{
					ltt.nKb(string.Format("Error in {0} - Details {1}", this, ex.Message));
					return false;
				}
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("Error in {0} - Details {1}", this, ex.Message));
				return false;
			}
			return false;
		}

		/// <summary>
		/// Checks MD5, then the PE signature, then the path, and stops at the first hit. Exclusions
		/// are applied exactly as in MoI.
		/// </summary>
		private bool ror(string filePath, ref UiT item, out ulong hash, out eDbType dbType, string archivePath, out oxb<ulong> record)
		{
			record = null;
			hash = 0UL;
			dbType = eDbType.None;
			try
			{
				filePath = filePath.ToLower();
				archivePath = archivePath.ToLower();
				string displayName = filePath;
				if (!string.IsNullOrEmpty(archivePath))
				{
					if (this.IGL.BinarySearch(archivePath) > -1)
					{
						return false;
					}
					if (this.PGd.Count((string excluded) => archivePath.Contains(excluded)) > 0)
					{
						return false;
					}
					displayName = string.Format("{0}-Compressed File-({1})", archivePath, filePath.Substring(filePath.LastIndexOf("\\") + 1));
					item.z5q = ePackedType.CompressedZip;
				}
				if (this.IGL.BinarySearch(filePath) > -1)
				{
					return false;
				}
				if (this.PGd.Count((string excluded) => filePath.Contains(excluded)) > 0)
				{
					return false;
				}
				ulong md5Hash = 0UL;
				ulong signatureHash = 0UL;
				string md5 = string.Empty;
				string signature = string.Empty;
				long size = 0L;
				eFileType fileType = ltt.r0Q(filePath, out size);
				// NONPE files and files at or above CvO bytes skip the hash lookups and go
				// straight to the path check.
				if (!fileType.Equals(eFileType.NONPE) && size < wkC.gk2.MaxHashFileSize)
				{
					// When lEWL holds, the file is left out entirely, path check included.
					if (EngineInterop.SystemCalls.IsProtectedFile(filePath))
					{
						return false;
					}
					md5 = ltt.GetMd5(filePath);
					if (!string.IsNullOrEmpty(md5))
					{
						md5Hash = ltt.i0k(md5);
						record = this.nHN<ulong>(md5Hash, ref this.nAW);
						if (record != null)
						{
							hash = md5Hash;
							item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
							item.Ria = md5;
							item.Value3 = ltt.n0A(filePath);
							item.DisplayValue = displayName;
							item.DbType = eDbType.Md5;
							dbType = eDbType.Md5;
							return true;
						}
					}
					// The signature lookup needs a PE file and a non-empty MD5.
					if (fileType.Equals(eFileType.PE) && !string.IsNullOrEmpty(md5))
					{
						signature = ltt.n0A(filePath);
						if (!string.IsNullOrEmpty(signature))
						{
							signatureHash = ltt.i0k(signature);
							record = this.nHN<ulong>(signatureHash, ref this.FAP);
							if (record != null)
							{
								hash = signatureHash;
								item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
								item.Ria = md5;
								item.Value3 = signature;
								item.DisplayValue = displayName;
								item.DbType = eDbType.FileSignature;
								dbType = eDbType.FileSignature;
								return true;
							}
						}
					}
				}
				string normalizedPath = filePath.ToLower();
				this.KtA.Normalize(ref normalizedPath);
				// This path hash comes from i0k, not from the byte hash used in MoI.
				ulong pathHash = ltt.i0k(normalizedPath);
				if (!string.IsNullOrEmpty(normalizedPath))
				{
					record = this.nHN<ulong>(pathHash, ref this.Ktz);
					if (record != null)
					{
						hash = pathHash;
						item.lii = (item.z5q != ePackedType.CompressedZip) ? filePath : archivePath;
						// md5 and signature are empty here when the hash lookups were skipped.
						item.Ria = md5;
						item.Value3 = signature;
						item.DisplayValue = displayName;
						item.DbType = eDbType.FilePaths;
						dbType = eDbType.FilePaths;
						if (ltt.q0z(filePath))
						{
							string targetPath = ltt.GetShortcutTarget(filePath);
							if (!string.IsNullOrEmpty(targetPath) && !EngineInterop.SystemCalls.IsNetworkPath(targetPath) && File.Exists(targetPath))
							{
								UiT target = new UiT();
								target.lii = targetPath;
								target.Ria = ltt.GetMd5(targetPath);
								target.Value3 = string.Empty;
								target.DisplayValue = targetPath;
								target.DbType = eDbType.FilePaths;
								this.jHt<ulong>(target, pathHash, eDbType.FilePaths, eScanArea.FileSystem, record);
							}
						}
						return true;
					}
				}
			}
			catch (Exception ex)
			{
				ltt.nKb(string.Format("Error in {0} - Details {1}", this, ex.Message));
				return false;
			}
			return false;
		}

		public bool aoe(ref ICollection<ulong> values, ulong value)
		{
			// Only an exact List<ulong> or HashSet<ulong> is searched, and any other collection
			// type returns false. A List must be sorted ascending.
			if (values.GetType().Equals(typeof(List<ulong>)))
			{
				return (values as List<ulong>).BinarySearch(value) > -1;
			}
			if (values.GetType().Equals(typeof(HashSet<ulong>)))
			{
				return values.Contains(value);
			}
			return false;
		}
	}
}
