using System;
using System.Collections.Generic;
using Xceed.FileSystem;
using System.Linq;
using System.Windows.Forms;

namespace HQb2
{
	/// <summary>
	/// Loads and stores localization strings kept in ini files.
	/// </summary>
	public class IniLocalization
	{
		#region Class Variables
		/// <summary>
		/// Stores instance of IniFile class
		/// </summary>
		private static bQUp.gQU3 iniFile;
		private static Dictionary<string, string> values = new Dictionary<string, string>();
		#endregion
		
		#region Constructors and Instantiators
		/// <summary>
		/// Default class constructor. Looks for ini file in the application directory.
		/// </summary>
		public IniLocalization()
		{
			iniFile = new bQUp.gQU3(defaultPath());
		}

		/// <summary>
		/// Overloaded Constructor. Allows specification different ini file in
		/// the application directory.
		/// </summary>
		/// <param name="file">Ini file</param>
		public IniLocalization(cQUb.MQUf file)
		{
			iniFile = new bQUp.gQU3(getPath(file));
		}
		#endregion
		/// <summary>
		/// Gets path of the default ini file in the EXE folder
		/// </summary>
		/// <returns></returns>
		private static string defaultPath()
		{
			string iPath = nO8.xO4.QOp(Application.StartupPath, hECL.BECh.EECs(390290024 ^ 390553634));
			return iPath;
		}

		/// <summary>
		/// Makes ini file path from EXE folder
		/// </summary>
		/// <param name="file">Ini file</param>
		/// <returns></returns>
		private static string getPath(cQUb.MQUf file)
		{
			string iPath = nO8.xO4.QOp(Application.StartupPath, file.lQfH());
			return iPath;
		}

		/// <summary>
		/// Method loads ini file from default directory
		/// </summary>
		public void load()
		{
			bQUp.gQU3 config = new bQUp.gQU3(	nO8.xO4.QOp(Application.StartupPath, hECL.BECh.EECs(1989783208 ^ 1990038754)));
			string[] sections = config.GetSectionNames();

			foreach (string s in sections)
			{
				// As in loadSpecLocalizationFile, keys are upper-cased before merging into the
				// table LoadString reads, and a later value replaces an earlier one for the same key.
				IOR.FOu.hZX = IOR.FOu.hZX
              .Concat(
                  config
                      .DQUK(s)
                      .GroupBy(x => x.Key.ToUpper())
                      .Select(y => y.First())
              )
              .GroupBy(item => item.Key.ToUpper())
              .ToDictionary(g => g.Key, g => g.Last().Value);
			}
		}

		/// <summary>
		/// Method loads localization file into the string dictionary
		/// </summary>
		/// <param name="file">Ini file</param>
		public static bool loadSpecLocalizationFile(cQUb.MQUf file)
		{
			// Failures are logged, never thrown, and the method always returns true, so callers
			// cannot tell from the result whether anything loaded.
			try
			{
				iniFile = new bQUp.gQU3(nO8.xO4.QOp(Application.StartupPath, file.lQfH()));
				var sections = iniFile.GetSectionNames();

				foreach (var section in sections)
				{
					try
					{
						// Keys are upper-cased before merging, and a later value replaces an
						// earlier one for the same key; a failure skips just this section and
						// the others still load.
						IOR.FOu.hZX = IOR.FOu.hZX
							.Concat(
								iniFile
							.DQUK(section)
							.GroupBy(x => x.Key.ToUpper())
							.Select(y => y.First())
						)
						.GroupBy(item => item.Key.ToUpper())
						.ToDictionary(g => g.Key, g => g.Last().Value);
					}
					catch (Exception ex)
					{
						u1n.l12.b1X(hECL.BECh.EECs(1037690962 ^ 1037937454) + ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(hECL.BECh.EECs(281409515 ^ 281130027) + ex.Message);
			}
			return true;
		}

        

		/// <summary>
		/// Method loads current localization file into the string dictionary
		/// </summary>
		public bool loadSpecLocalizationFile()
		{		
			try
			{
				var sections = iniFile.GetSectionNames();

				foreach (string section in sections)
				{
					try
					{
						IOR.FOu.hZX = IOR.FOu.hZX
							.Concat(
								iniFile
							.DQUK(section)
							.GroupBy(x => x.Key.ToUpper())
							.Select(y => y.First())
							)
							.GroupBy(item => item.Key.ToUpper())
							.ToDictionary(g => g.Key, g => g.Last().Value);
					}
					catch (Exception ex)
					{
						u1n.l12.b1X(string.Format(hECL.BECh.EECs(-984449870 ^ -984205128), ex.Message));
					}
				}
			}
			catch (Exception ex)
			{
				u1n.l12.b1X(string.Format(hECL.BECh.EECs(2142345303 ^ 2142352175), ex.Message));
			}
			return true;
		}

        public static void printDictionary()
        {
            var sBuilder = new System.Text.StringBuilder();
            // Inverts the table to value -> keys and keeps only values shared by two or more keys,
            // so the trace lists texts with the same value under different keys.
            var result = IOR.FOu.hZX.ToLookup(item => item.Value, item => item.Key).Where(x => x.Count() > 1);
            foreach (var group in result)
            {
                // Aggregate starts from an empty string and puts the separator before every key,
                // so the joined list begins with the separator.
                var items = group.Aggregate("", (s, v) => s + hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -197066753) + v);
                var msg = hECL.BECh.EECs(-903072428 ^ -903319190) + items + hECL.BECh.EECs(18983476 ^ 19263102) + group.Key;
                sBuilder.AppendLine(msg);
            }
            System.Diagnostics.Trace.WriteLine(sBuilder.ToString());
        }


		/// <summary>
		/// Метод сохраняет файл локализации в ini-файл
		/// </summary>
		public void save()
		{
			var sections = iniFile.GetSectionNames();
			// Every entry is written into the first section of the loaded file; an empty file with
			// no sections makes sections[0] throw.
			foreach (var en in IOR.FOu.hZX)
			{
				LQxe.yQx7.YQxJ(sections[0], en.Key, en.Value, nO8.xO4.QOp(Application.StartupPath, hECL.BECh.EECs( 2109939871 ^ 2110200533)));
			}
		}

        /// <summary>
        /// Gets value for key in last-loaded dictionary
        /// </summary>
        /// <param name="sKey">Ключ для которого надо получить значение</param>
        /// <returns>Значение или строка по умолчанию, если значения не существует</returns>
        public static string LoadString(string sKey)
		{
			// While this stays false, neither branch writes to the logs below.
			bool missingStringStorageNeeded = false;

			// Переводим ключ в верхний регистр
			sKey = sKey.ToUpper();

			// Ищем ключ
			if (IOR.FOu.hZX.ContainsKey(sKey))
			{
				string value = IOR.FOu.hZX[sKey];

				// Если надо - записваем строку в лог
				if(missingStringStorageNeeded)
				{
					try
					{
						IOR.FOu.lAW.TQUo(
							hECL.BECh.EECs(-194339393 ^ -194061855)
							, sKey
							, value);

					}
					catch (Exception ex)
					{
						hQcn.QQc2.IQce.Oc0(
							hECL.BECh.EECs(-1677025593 ^ -1676748119)
							, ex);
					}	
				}

				// Производим замену по правилу - если обнаружено
				if (value.IndexOf(hECL.BECh.EECs(639307425 ^ 639229831)) != -1)
				{
					value = value.Replace(hECL.BECh.EECs(-1182414675 ^ -1182328437), IOR.FOu.mFQ());
				}

				// This substitution calls LoadString recursively; if the looked-up text itself
				// held this placeholder the recursion would not end.
				if (value.IndexOf(hECL.BECh.EECs(-193179289 ^ -192999725)) != -1)
				{
					value = value.Replace(hECL.BECh.EECs(1240669900 ^ 1240482168), LoadString(hECL.BECh.EECs(~1635110988 ^ -1635160057)));
				}

				if (value.IndexOf(hECL.BECh.EECs(1216175568 ^ 1215895894)) != -1)
				{
					value = value.Replace(hECL.BECh.EECs(1002102641 ^ 1002347511), hECL.BECh.EECs(-121654585 ^ -121660407));
				}

				if (value.IndexOf(hECL.BECh.EECs(280075898 ^ 280229418)) != -1)
				{
					value = value.Replace(hECL.BECh.EECs(-1706490083 ^ -1706332339), hECL.BECh.EECs(-638836791 ^ -639083685));
				}

				// These two substitutions are made only when the referenced key was loaded;
				// otherwise the placeholder is left as is.
				if (value.IndexOf(hECL.BECh.EECs(-1503739752 ^ -1504017408)) != -1 && IOR.FOu.hZX.ContainsKey(hECL.BECh.EECs(1033591128 ^ 1033838016)))
				{
					value = value.Replace(hECL.BECh.EECs(1240669900 ^ 1240947284), IOR.FOu.hZX[hECL.BECh.EECs(1033591128 ^ 1033838016)]);
				}

				if (value.IndexOf(hECL.BECh.EECs(-266048011 ^ -266327775)) != -1 && IOR.FOu.hZX.ContainsKey(hECL.BECh.EECs(-1542796188 ^ -1542551376)))
				{
					value = value.Replace(hECL.BECh.EECs(-1885313103 ^ -1885068443), IOR.FOu.hZX[hECL.BECh.EECs(-1542796188 ^ -1542551376)]);
				}

				return value;
			}
			else
			{
				 // Если надо - записваем строку в лог
				if(missingStringStorageNeeded)
				{
					IOR.FOu.tAS.TQUo(hECL.BECh.EECs(-984449870 ^ -984205076), sKey, string.Empty);
				}

				// A missing key is traced by name and a fixed default text is returned instead of
				// throwing.
				System.Diagnostics.Trace.WriteLine(sKey);
				return hECL.BECh.EECs(1963404880 ^ 1963158180);
			}
		}

        /// <summary>
        /// Reads values that hold a separator and stores them as key/value pairs
        /// </summary>
        /// <returns></returns>
        public bool loadToCpp()
        {
            try
            {
                var reader = new bQUp.gQU3(nO8.xO4.QOp(Application.StartupPath, hECL.BECh.EECs(-1978608273 ^ -1978597833)));
                var sections = reader.GetSectionNames();

                foreach (var section in sections)
                {
                    reader.DQUK(section)
                        .ForEach(x =>
                        {
                        // The value is split at the first separator: for "a|b|c" with "|" the pair
                        // is ("a", "b|c"). Values without the separator are skipped.
                        if (x.Value.IndexOf(hECL.BECh.EECs(-1269234395 ^ -1269224531)) != -1)
                        {
                                // A key already present takes the later value.
                                IOR.FOu.nZP[x.Key] = new KeyValuePair<string, string>(
                                                            x.Value.Substring(0, x.Value.IndexOf(hECL.BECh.EECs(-1269234395 ^ -1269224531))),
                                                            x.Value.Substring(x.Value.IndexOf(hECL.BECh.EECs(-1484225169 ^ -1484215321)) + 1)
                                                            );
                            }
                        });
                }
            }
            catch (Exception ex)
            {
                u1n.l12.b1X(string.Format(hECL.BECh.EECs(-1268569845 ^ -544406487 ^ 1810761306), ex.Message));
            }
            return true;
        }

    }
}
