/*
 * Saves collections and dictionaries to files and reads them back, using either binary
 * serialization or XML. Some binary files are DES-encrypted with a key and IV both taken from
 * AVo.gVH.r8E. Binary files are named after the eDbType value plus ".bin", or "1.bin" for plain
 * lists. They are written under dataManager.cDH(), while plain lists and dictionaries are read
 * from appHelper.pKp(). The load methods fill a HashSet or List through dataManager and store it
 * encrypted. DeserializeData decrypts it and, when the stored type does not match the AVo.gVH.Lv1
 * setting, converts it and rewrites the file. Most methods log exceptions through appHelper.nKb
 * and return false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using p6u.m6y;
using WpJ;
using hxy;
using gDm;
using O0X;
using System.Diagnostics;

namespace DrariVo.Helpers
{
	public class cSerializer
	{
		/// <summary>
		/// Writes the list unencrypted to name plus "1.bin" (for example "X1.bin"), so it never
		/// collides with the encrypted "X.bin" files. The list is not reassigned despite being
		/// passed by ref.
		/// </summary>
		public bool SerializeList<T>(ref List<T> EList, p6u.m6y.eDbType name)
		{
			bool flag = false;
			try
			{
				string filePath = Path.Combine(this.dataManager.cDH(), name.ToString() + "1.bin");
				// FileMode.Create truncates any existing file first, so a Serialize failure leaves
				// a partial file behind and the method returns false.
				using (Stream stream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(stream, EList);
					flag = true;
				}
			}
			catch (Exception ex)
			{
				this.appHelper.nKb("cSerializer|SerializeData(Dictionary<TKey, TValue>)|error :" + ex.Message);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Produces the same encrypted format that DeserializeData decrypts, into the same name
		/// plus ".bin" path that SerializeCollection uses.
		/// </summary>
		public bool SerializeHashSet<T>(ref HashSet<T> GHash, p6u.m6y.eDbType name)
		{
			bool flag = false;
			try
			{
				DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
				// DES needs exactly 8 key bytes and 8 IV bytes; if the ASCII bytes of the setting
				// have another length, the setter throws and the method logs and returns false.
				descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
				descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
				using (Stream stream = File.Open(Path.Combine(this.dataManager.cDH(), name.ToString() + ".bin"), FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					// The CryptoStream is disposed before the file stream, which writes the final
					// padded block; closing the file first would cut off the last block.
					using (CryptoStream cryptoStream = new CryptoStream(stream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Serialize(cryptoStream, GHash);
						flag = true;
					}
				}
				descryptoServiceProvider.Clear();
			}
			catch (Exception ex)
			{
				this.appHelper.nKb("cSerializer|SerializeData|error :" + ex.Message);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Takes the interface type so that either a HashSet or a List can be stored; the runtime
		/// type is kept in the file and later drives the conversion in DeserializeData.
		/// </summary>
		public bool SerializeCollection<T>(ref ICollection<T> gCollection, p6u.m6y.eDbType name)
		{
			bool flag = false;
			try
			{
				DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
				descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
				descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
				using (Stream stream = File.Open(Path.Combine(this.dataManager.cDH(), name.ToString() + ".bin"), FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					using (CryptoStream cryptoStream = new CryptoStream(stream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						binaryFormatter.Serialize(cryptoStream, gCollection);
						flag = true;
					}
				}
				descryptoServiceProvider.Clear();
			}
			catch (Exception ex)
			{
				this.appHelper.nKb("cSerializer|SerializeData(ICollection)|error :" + ex.Message);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// The collection type follows Lv1: a HashSet for BEST_APPLICATION_PERFORMANCE, otherwise a
		/// List, so a later DeserializeData under the same setting needs no conversion. True means
		/// TD1 filled the collection; SerializeCollection's own result is not consulted.
		/// </summary>
		public bool LoadAndSerialize<T>(p6u.m6y.eDbType Op)
		{
			ICollection<oxb<T>> gCollection = null;
			if (AVo.gVH.Lv1 == eLoadConfiguration.BEST_APPLICATION_PERFORMANCE)
			{
				gCollection = new HashSet<oxb<T>>();
			}
			else
			{
				gCollection = new List<oxb<T>>();
			}
			bool result;
			if (this.dataManager.TD1<T>(ref gCollection, Op))
			{
				this.SerializeCollection<oxb<T>>(ref gCollection, Op);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same flow as LoadAndSerialize, except that XDic is handed by ref to bD3 together with
		/// the collection.
		/// </summary>
		public bool LoadAndSerializeGrouped<T>(p6u.m6y.eDbType name, ref Dictionary<int, List<T>> XDic)
		{
			ICollection<oxb<T>> gCollection = null;
			if (AVo.gVH.Lv1 == eLoadConfiguration.BEST_APPLICATION_PERFORMANCE)
			{
				gCollection = new HashSet<oxb<T>>();
			}
			else
			{
				gCollection = new List<oxb<T>>();
			}
			bool result;
			if (this.dataManager.bD3<T>(ref gCollection, name, ref XDic))
			{
				this.SerializeCollection<oxb<T>>(ref gCollection, name);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Writes unencrypted to name plus ".bin" in cDH(), the same file name the encrypted
		/// collection methods use for that eDbType, so one overwrites the other.
		/// </summary>
		public bool SerializeDictionary<TKey, TValue>(ref Dictionary<TKey, TValue> gDictionary, p6u.m6y.eDbType name)
		{
			bool flag = false;
			try
			{
				string filePath = Path.Combine(this.dataManager.cDH(), name.ToString() + ".bin");
				using (Stream stream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();
					binaryFormatter.Serialize(stream, gDictionary);
					flag = true;
				}
			}
			catch (Exception ex)
			{
				this.appHelper.nKb("cSerializer|SerializeData(Dictionary<TKey, TValue>)|error :" + ex.Message);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Looks in cDH() first, then the application base directory, and returns false without
		/// logging if neither has the file. With Delete set, it only removes the found file and
		/// still returns false.
		/// </summary>
		public bool DeserializeData<T>(ref ICollection<T> gCollection, p6u.m6y.eDbType name, bool Delete)
		{
			bool result = false;
			try
			{
				bool flag = false;
				string text = Path.Combine(this.dataManager.cDH(), name.ToString() + ".bin");
				if (!File.Exists(text))
				{
					text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name.ToString() + ".bin");
					if (!File.Exists(text))
					{
						return false;
					}
				}
				if (Delete)
				{
					File.Delete(text);
				}
				else
				{
					DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
					descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
					descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(AVo.gVH.r8E);
					using (Stream stream = File.Open(text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						lock (stream)
						{
							using (CryptoStream cryptoStream = new CryptoStream(stream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Read))
							{
								BinaryFormatter binaryFormatter = new BinaryFormatter();
								// A file that holds something other than an ICollection<T> fails
								// this cast; the exception is logged and false is returned.
								ICollection<T> collection = (ICollection<T>)binaryFormatter.Deserialize(cryptoStream);
								// For example, with BEST_APPLICATION_PERFORMANCE set and a stored
								// List of three items of which two are equal, the caller gets a
								// HashSet of two, and flag triggers a rewrite as a HashSet. Under
								// any other setting a stored HashSet is copied into a List
								// instead.
								if (AVo.gVH.Lv1.Equals(eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
								{
									if (collection.GetType().Equals(typeof(List<T>)))
									{
										gCollection = new HashSet<T>(collection);
										// The original collection is emptied once its items are
										// copied, so only the converted collection still holds
										// them.
										collection.Clear();
										collection = null;
										flag = true;
									}
									else
									{
										gCollection = collection;
									}
								}
								else if (collection.GetType().Equals(typeof(HashSet<T>)))
								{
									gCollection = new List<T>(collection);
									collection.Clear();
									collection = null;
									flag = true;
								}
								else
								{
									gCollection = collection;
								}
							}
						}
						stream.Dispose();
					}
					result = true;
					descryptoServiceProvider.Clear();
					// The rewrite runs after the read streams are closed, because
					// SerializeCollection reopens the path with FileMode.Create. It always writes
					// to cDH(), even when the file was found in the base directory.
					if (flag)
					{
						this.SerializeCollection<T>(ref gCollection, name);
					}
				}
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - DeserializeData {1}", this, ex.Message));
				result = false;
			}
			// Runs on every path except the early return for a missing file, which leaves the
			// method before this point.
			GC.Collect();
			// Only placeholder {1} appears in the format, so the first argument is ignored.
			this.appHelper.nKb(string.Format("- DeserializeData {1}", this, "after calling pending finailzer" + name.ToString()));
			return result;
		}

		/// <summary>
		/// Reads plain binary with no decryption, matching SerializeDictionary's format, but from
		/// appHelper.pKp() rather than cDH(). A missing file returns false without logging.
		/// </summary>
		public bool DeserializeDictionary<TKey, TValue>(ref Dictionary<TKey, TValue> gDictionary, p6u.m6y.eDbType name)
		{
			bool result = false;
			try
			{
				string path = Path.Combine(this.appHelper.pKp(), name.ToString() + ".bin");
				if (File.Exists(path))
				{
					using (Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						gDictionary = (Dictionary<TKey, TValue>)binaryFormatter.Deserialize(stream);
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - ScanFileSystem {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Counterpart of SerializeList: reads name plus "1.bin" from appHelper.pKp() with no
		/// decryption.
		/// </summary>
		public bool DeserializeList<T>(ref List<T> gCollection, p6u.m6y.eDbType name)
		{
			bool result = false;
			try
			{
				string path = Path.Combine(this.appHelper.pKp(), name.ToString() + "1.bin");
				if (File.Exists(path))
				{
					using (Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						BinaryFormatter binaryFormatter = new BinaryFormatter();
						gCollection = (List<T>)binaryFormatter.Deserialize(stream);
					}
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - ScanFileSystem {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Wraps the dictionary in Dpm and lets SerializeToXml write that wrapper.
		/// </summary>
		public bool SerializeDictionaryToXml<TKey, TValue>(Dictionary<TKey, TValue> aDic, string aFileName)
		{
			Dpm<TKey, TValue> data = new Dpm<TKey, TValue>(aDic);
			return this.SerializeToXml<TKey, TValue>(data, aFileName);
		}

		public bool SerializeToXml<TKey, TValue>(Dpm<TKey, TValue> aDic, string aFileName)
		{
			bool result;
			try
			{
				string fileName = aFileName;
				// A name without a backslash counts as bare and goes under pKK(). Then ".xml" is
				// added if there is no extension, so "settings" becomes pKK()\settings.xml, while
				// "C:\x\a.cfg" stays as given.
				if (!fileName.Contains("\\"))
				{
					fileName = Path.Combine(this.appHelper.pKK(), aFileName);
				}
				if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
				{
					fileName = fileName + ".xml";
				}
				Trace.WriteLine(fileName);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(Dpm<TKey, TValue>));
				TextWriter textWriter = new StreamWriter(fileName);
				xmlSerializer.Serialize(textWriter, aDic);
				textWriter.Close();
				textWriter.Dispose();
				result = true;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - SerializeToXML {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Copies the entries read into a new dictionary; on failure aDic is left unchanged.
		/// </summary>
		public bool DeserializeDictionaryFromXml<TKey, TValue>(ref Dictionary<TKey, TValue> aDic, string aFileName)
		{
			Dpm<TKey, TValue> dpm = null;
			bool result;
			if (this.DeserializeFromXml<TKey, TValue>(ref dpm, aFileName))
			{
				aDic = new Dictionary<TKey, TValue>(dpm);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool DeserializeFromXml<TKey, TValue>(ref Dpm<TKey, TValue> aDic, string aFileName)
		{
			bool result;
			try
			{
				string text = aFileName;
				string mfileRoot = string.Empty;
				if (!text.Contains("\\"))
				{
					text = Path.Combine(this.appHelper.pKK(), aFileName);
				}
				if (string.IsNullOrEmpty(Path.GetExtension(text)))
				{
					text = text + ".xml";
				}
				XmlDocument xmlDocument = new XmlDocument();
				// The whole document is loaded once just to read the root element's name. That
				// name is given to XmlRootAttribute below, so files with any root name deserialize
				// into Dpm.
				xmlDocument.Load(text);
				// LastChild is taken as the root; if a comment or other node follows the root
				// element, the cast throws and the method logs and returns false.
				mfileRoot = ((XmlElement)xmlDocument.LastChild).Name;
				xmlDocument = null;
				// CheckCharacters set to false lets the reader accept characters outside the XML
				// character range instead of failing on them.
				XmlReaderSettings settings = new XmlReaderSettings
				{
					CheckCharacters = false
				};
				using (TextReader textReader = new StreamReader(text))
				{
					using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
					{
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(Dpm<TKey, TValue>), new XmlRootAttribute(mfileRoot));
						aDic = (Dpm<TKey, TValue>)xmlSerializer.Deserialize(xmlReader);
					}
				}
				text = null;
				mfileRoot = null;
				result = true;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - DeserializeFromXML {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Unlike the public methods, this throws on bad input instead of logging, and uses the
		/// default root name for T.
		/// </summary>
		private static T DeserializeFromXMLString<T>(string xmlString)
		{
			XmlReaderSettings settings = new XmlReaderSettings
			{
				CheckCharacters = false
			};
			T result;
			using (StringReader stringReader = new StringReader(xmlString))
			{
				using (XmlReader xmlReader = XmlReader.Create(stringReader, settings))
				{
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
					result = (T)((object)xmlSerializer.Deserialize(xmlReader));
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves the file name the same way as SerializeToXml and writes T compactly, without
		/// indentation.
		/// </summary>
		public bool SerializeObjectToXml<T>(T aObject, string aFileName)
		{
			bool result;
			try
			{
				string fileName = aFileName;
				if (!fileName.Contains("\\"))
				{
					fileName = Path.Combine(this.appHelper.pKK(), aFileName);
				}
				if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
				{
					fileName = fileName + ".xml";
				}
				Trace.WriteLine(fileName);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				using (StreamWriter streamWriter = new StreamWriter(fileName))
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(streamWriter, new XmlWriterSettings
					{
						Indent = false,
						NewLineOnAttributes = false
					}))
					{
						xmlSerializer.Serialize(xmlWriter, aObject);
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - SerializeObjectToXML {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns an empty string on failure. With includeXmlDeclaration false, it leaves out both
		/// the declaration and the xsi/xsd namespace attributes, through an empty namespace map.
		/// </summary>
		public string SerializeObjectToXmlString<T>(T aObject, bool includeXmlDeclaration = true)
		{
			string empty = string.Empty;
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
				using (StringWriter stringWriter = new StringWriter())
				{
					using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, new XmlWriterSettings
					{
						Indent = false,
						NewLineOnAttributes = false,
						OmitXmlDeclaration = !includeXmlDeclaration
					}))
					{
						if (!includeXmlDeclaration)
						{
							XmlSerializerNamespaces xmlSerializerNamespaces = new XmlSerializerNamespaces();
							xmlSerializerNamespaces.Add("", "");
							xmlSerializer.Serialize(xmlWriter, aObject, xmlSerializerNamespaces);
						}
						else
						{
							xmlSerializer.Serialize(xmlWriter, aObject);
						}
						empty = stringWriter.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - SerializeObjectToXML {1}", this, ex.Message));
			}
			return empty;
		}

		/// <summary>
		/// Resolves the name like the other XML methods; on failure aObject keeps its previous
		/// value and false is returned.
		/// </summary>
		public bool DeserializeObjectFromXml<T>(ref T aObject, string aFileName)
		{
			bool result;
			try
			{
				string fileName = aFileName;
				if (!fileName.Contains("\\"))
				{
					fileName = Path.Combine(this.appHelper.pKK(), aFileName);
				}
				if (string.IsNullOrEmpty(Path.GetExtension(fileName)))
				{
					fileName = fileName + ".xml";
				}
				XmlReaderSettings settings = new XmlReaderSettings
				{
					CheckCharacters = false
				};
				using (TextReader textReader = new StreamReader(fileName))
				{
					using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
					{
						XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
						aObject = (T)((object)xmlSerializer.Deserialize(xmlReader));
					}
				}
				result = true;
			}
			catch (Exception ex)
			{
				this.appHelper.nKb(string.Format("Error in {0} - DeserializeObjectFromXML {1}", this, ex.Message));
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Supplies the binary data folder (cDH) and the fill methods TD1 and bD3; each cSerializer
		/// creates its own instance.
		/// </summary>
		private xDq dataManager = new xDq();

		/// <summary>
		/// Supplies the read folder (pKp), the XML folder (pKK) and nKb, which receives every error
		/// message.
		/// </summary>
		private M0N appHelper = new M0N();
	}
}
