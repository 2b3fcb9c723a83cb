/*
 * Loads localized interface strings from INI files in the startup folder into the shared table
 * AVo.gVH.hvM and serves them by key. The static LPtn reference iniFile is shared by all
 * instances. Each constructor and the static LoadStringsFromIni overwrite it, so the instance
 * loader and WriteStringsToIni act on whichever file was set last. Keys are stored upper-cased,
 * and LoadString upper-cases its argument, so lookups ignore case. LoadCategories fills
 * AVo.gVH.Vv0 separately from categories.ini.
 */
using lPtj;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DrariVo
{
    public class clsLanguageIni
    {
        #region " Variables "

        /// <summary>
        /// The field is static, so setting it in any constructor or in LoadStringsFromIni(language)
        /// changes the file every instance reads. It stays null until one of those runs.
        /// </summary>
        static LPtn iniFile = null;
        static Dictionary<string, string> defaultStrings = new Dictionary<string, string>();
        private static string GetDefaultIniPath()
        {
            string path = lVO.aVm.TVJ(Application.StartupPath, "apc_en.ini");
            return path;
        }

        private static string GetLanguageIniPath(IPAP.LPAW language)
        {
            string path = lVO.aVm.TVJ(Application.StartupPath, language.UPAB());
            return path;
        }

        #endregion


        public clsLanguageIni()
        {
            iniFile = new LPtn(GetDefaultIniPath());
        }

        public clsLanguageIni(IPAP.LPAW language)
        {
            iniFile = new LPtn(GetLanguageIniPath(language));
        }

        /// <summary>
        /// Reads apc_en.ini directly rather than iniFile. Within a section, duplicate keys keep
        /// their first value, and keys are compared case-sensitively here. Each section is merged
        /// into defaultStrings with Union.
        /// </summary>
        public void PopulateTable()
        {
            LPtn ini = new LPtn(lVO.aVm.TVJ
                             (Application.StartupPath, "apc_en.ini"));

            string[] sections = ini.GetSectionNames();
            foreach (string section in sections)
            {
                defaultStrings = defaultStrings.Union
                      (ini.TPtx(section).GroupBy(x => x.Key).
                       Select(y => y.First())).
                       ToDictionary(item => item.Key, item => item.Value);
            }
        }


        /// <summary>
        /// Replaces iniFile with the file for language and copies every section into the table. The
        /// table is never cleared, so keys absent from the new file keep an earlier language's
        /// text. The inner catch lets the remaining sections load after one fails. The result is
        /// always true, so it cannot signal failure.
        /// </summary>
        public static bool LoadStringsFromIni(IPAP.LPAW language)
        {
            try
            {
                iniFile = new LPtn(lVO.aVm.TVJ
                             (Application.StartupPath, language.UPAB()));
                string[] sections = iniFile.GetSectionNames();

                foreach (string section in sections)
                {
                    try
                    {
                        // Keys are upper-cased. If "Title" and "TITLE" both occur, the first is kept,
                        // and a key already loaded takes the text from this section.
                        foreach (var item in iniFile.TPtx(section).GroupBy(x => x.Key.ToUpper()).
                           Select(y => y.First()))
                            AVo.gVH.hvM[item.Key.ToUpper()] = item.Value;
                    }
                    catch (Exception ex)
                    {
                        YBY.OB3.cBM(string.Concat("Exception | LoadStringsFromIni |",
                                     ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Concat("Exception | LoadStringsFromIni - 2|",
                             ex.Message));
            }
            return true;
        }

        /// <summary>
        /// Loads the current iniFile the same way. If iniFile is still null, the outer catch logs
        /// the failure and true is still returned.
        /// </summary>
        public bool LoadStringsFromIni()
        {
            try
            {
                string[] sections = iniFile.GetSectionNames();
                foreach (string section in sections)
                {
                    try
                    {
                        foreach (var item in iniFile.TPtx(section).GroupBy(x => x.Key.ToUpper()).Select(y => y.First()))
                            AVo.gVH.hvM[item.Key.ToUpper()] = item.Value;
                    }
                    catch (Exception ex)
                    {
                        YBY.OB3.cBM(string.Format("LoadStringsFromIni()|{0}",
                                     ex.Message));
                    }
                }
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("LoadStringsFromIni()|{0}",
                             ex.Message));
            }
            return true;
        }



        /// <summary>
        /// Reports every text shared by two or more keys, comparing values ordinally and
        /// case-sensitively. Aggregate starts from "" and prefixes each key with ", ", so keys A
        /// and B sharing "OK" give "Key , A, B", a tab, then "value: OK". With no duplicates, an
        /// empty line is traced.
        /// </summary>
        public static void TraceDuplicateValues()
        {
            StringBuilder builder = new StringBuilder();
            var duplicates = AVo.gVH.hvM.ToLookup(x => x.Value, y => y.Key).Where(x => x.Count() > 1);
            using (var enumerator = duplicates.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var group = enumerator.Current;
                    var keys = group.Aggregate("",
                                 (s, v) => s + ", " + v);

                    string line = "Key " + keys + "\tvalue: " + group.Key;
                    builder.AppendLine(line);
                }
            }

            Trace.WriteLine(builder.ToString());
        }

        /// <summary>
        /// Writes every table entry under iniFile's first section name but always into apc_en.ini,
        /// whichever file iniFile points to. It needs iniFile set with at least one section;
        /// otherwise the code throws, uncaught.
        /// </summary>
        public void WriteStringsToIni()
        {
            string[] sections = iniFile.GetSectionNames();

            foreach (KeyValuePair<string, string> entry in AVo.gVH.hvM)
            {
                QPzH.CPzd.VPzi(sections[0], entry.Key, entry.Value,
                             lVO.aVm.TVJ(Application.StartupPath, "apc_en.ini"));
            }
        }



        /// <summary>
        /// A null sKey throws at ToUpper. A missing key is written to Trace and "N/A" is returned.
        /// </summary>
        public static string LoadString(string sKey)
        {
            bool recordKeys = false;
            sKey = sKey.ToUpper();
            if (AVo.gVH.hvM.ContainsKey(sKey))
            {
                string value = AVo.gVH.hvM[sKey];
                if (recordKeys)
                {
                    try
                    {
                        AVo.gVH.PwG.fPtS("COMMON", sKey, value);
                    }
                    catch (Exception ex)
                    {
                        KPeD.zPeL.BPeA.fei("LoadString", ex);
                    }
                }

                //Replace dynamic Tags.
                if (value.IndexOf("IDS_DU_APP_NAME") != -1)
                    value = value.Replace("IDS_DU_APP_NAME", AVo.gVH.zRW());

                // Resolved by a nested LoadString call, so the inserted text has already had its
                // own tags and escapes expanded.
                if (value.IndexOf("IDS_BTN_StartScanNow") != -1)
                    value = value.Replace("IDS_BTN_StartScanNow", LoadString("IDS_BTN_StartScanNow"));

                // Turns a typed backslash-r-backslash-n or backslash-t in the INI text into a real
                // line break or tab.
                if (value.IndexOf("\\r\\n") != -1)
                    value = value.Replace("\\r\\n", Environment.NewLine);

                if (value.IndexOf("\\t") != -1)
                    value = value.Replace("\\t", "\t");

                // The phone texts are read with the indexer, so a missing phone key throws
                // KeyNotFoundException. They are inserted after the escape step, so escapes inside
                // them stay literal.
                if (value.IndexOf("IDS_LIVE_INTERNATIONAL_PHONE") != -1)
                    value = value.Replace("IDS_LIVE_INTERNATIONAL_PHONE",
                        AVo.gVH.hvM["IDS_LIVE_INTERNATIONAL_PHONE"]);
                if (value.IndexOf("IDS_LIVE_PHONE") != -1)
                    value = value.Replace("IDS_LIVE_PHONE", AVo.gVH.hvM["IDS_LIVE_PHONE"]);

                return value;
            }
            else
            {
                if (recordKeys)
                {
                    AVo.gVH.Uwk.fPtS("COMMON", sKey, "");
                }
                Trace.WriteLine(sKey);

                return "N/A";
            }
        }


        /// <summary>
        /// For each entry whose value contains '|', the value is split at the first '|', so
        /// "Scan|Full scan" gives ("Scan", "Full scan"). Entries without '|' are skipped. An
        /// exception stops all remaining entries and sections, and true is still returned.
        /// </summary>
        public bool LoadCategories()
        {
            try
            {
                LPtn ini = new LPtn(lVO.aVm.TVJ(Application.StartupPath, "categories.ini"));
                string[] sections = ini.GetSectionNames();
                foreach (string section in sections)
                {
                    var entries = ini.TPtx(section);
                    entries.ForEach(x =>
                    {
                        if (x.Value.IndexOf("|") != -1)
                            AVo.gVH.Vv0.Add(x.Key,
                                new KeyValuePair<string, string>(
                                    x.Value.Substring(0, x.Value.IndexOf("|")),
                                    x.Value.Substring(x.Value.IndexOf("|") + 1)
                                    ));
                    });
                }
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("LoadStringsFromIni()|{0}", ex.Message));
            }
            return true;
        }
    }
}
