using System;
using System.Collections.Generic;
using System.IO;

namespace vqdk
{
    /// <summary>
    /// The interface strings, read from the language files beside the program (apc_en.ini, then
    /// the chosen language's file over it): "KEY=text" lines under [sections]. Keys are looked up
    /// without regard to case; a key that no file holds gives "N/A".
    /// </summary>
    public class IqdW
    {
        public const string Missing = "N/A";

        private static Dictionary<string, string> strings = new Dictionary<string, string>();

        private readonly gqNH.AqN5 language;

        public IqdW(gqNH.AqN5 language)
        {
            this.language = language;
        }

        /// <summary>The folder that holds the language files: the program's own.</summary>
        public static string Folder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Loads the strings: English first, then the chosen language over it.</summary>
        public void LoadStrings()
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            ReadIni(Path.Combine(Folder, "apc_en.ini"), loaded, true);
            if (language != null)
            {
                ReadIni(Path.Combine(Folder, language.IniFileName()), loaded, true);
            }
            strings = loaded;
        }

        /// <summary>Loads the item categories of categories.ini: "key=category|name".</summary>
        public void LoadCategories()
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            ReadIni(Path.Combine(Folder, "categories.ini"), entries, false);
            foreach (KeyValuePair<string, string> entry in entries)
            {
                int separator = entry.Value.IndexOf('|');
                if (separator >= 0)
                {
                    wkC.gk2.ItemCategories[entry.Key] = new KeyValuePair<string, string>(entry.Value.Substring(0, separator), entry.Value.Substring(separator + 1));
                }
            }
        }

        /// <summary>
        /// The text of a key, with the files' "\r\n" and "\t" turned into a line break and a tab.
        /// The strings are loaded on first use when nothing loaded them yet.
        /// </summary>
        public static string LoadString(string key)
        {
            if (strings.Count == 0)
            {
                new IqdW(gqNH.AqN5.rqZp()).LoadStrings();
            }
            string value;
            if (key == null || !strings.TryGetValue(key.ToUpper(), out value))
            {
                return Missing;
            }
            return value.Replace("\\r\\n", Environment.NewLine).Replace("\\t", "\t");
        }

        private static void ReadIni(string path, Dictionary<string, string> into, bool upperKeys)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return;
                }
                foreach (string raw in File.ReadAllLines(path))
                {
                    string line = raw.Trim();
                    int equals = line.IndexOf('=');
                    if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("[") || equals <= 0)
                    {
                        continue;
                    }
                    string key = line.Substring(0, equals).Trim();
                    into[upperKeys ? key.ToUpper() : key] = line.Substring(equals + 1);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("IqdW|ReadIni()|Exception :" + ex.Message);
            }
        }
    }
}
