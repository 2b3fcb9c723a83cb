using System;
using Microsoft.Win32;

namespace gqNH
{
    /// <summary>
    /// The interface language: its code and id as the program keeps them under its key's "lang"
    /// subkey (LangCode, LangId), and the language file that holds its strings. The current
    /// language is shared: the splash sets it (SetCurrent) and loads it (bqNM); before that, and in a
    /// start without the splash, it is the stored one.
    /// </summary>
    public class AqN5
    {
        private static AqN5 current;

        private string langCode = "en";
        private int langId;

        /// <summary>The current language; the stored one until one is set.</summary>
        public static AqN5 rqZp()
        {
            if (current == null)
            {
                AqN5 stored = new AqN5();
                stored.bqNM();
                current = stored;
            }
            return current;
        }

        public static void SetCurrent(AqN5 language)
        {
            current = language;
        }

        /// <summary>
        /// Reads the chosen language: the current user's value first, then the machine's (the
        /// setup's); English when neither is stored.
        /// </summary>
        public void bqNM()
        {
            try
            {
                if (!Read(Registry.CurrentUser))
                {
                    Read(Registry.LocalMachine);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("AqN5|bqNM()|Exception :" + ex.Message);
            }
        }

        private bool Read(RegistryKey hive)
        {
            using (RegistryKey key = hive.OpenSubKey(wkC.gk2.ps8() + "\\lang", false))
            {
                string code = key == null ? null : Convert.ToString(key.GetValue("LangCode", string.Empty));
                if (string.IsNullOrEmpty(code))
                {
                    return false;
                }
                langCode = code;
                int.TryParse(Convert.ToString(key.GetValue("LangId", 0)), out langId);
                return true;
            }
        }

        /// <summary>The language code as it is stored.</summary>
        public string YqNf()
        {
            return langCode;
        }

        public void bqZj(string code)
        {
            langCode = code;
        }

        /// <summary>The code of the chosen language, in lower case ("en", "ptbr").</summary>
        public string bqZC()
        {
            return langCode.ToLower();
        }

        /// <summary>The id of the chosen language.</summary>
        public int eqZo()
        {
            return langId;
        }

        /// <summary>The name of the language file: apc_code.ini, "ptbr" being apc_pt-br.ini.</summary>
        public string IniFileName()
        {
            return "apc_" + (bqZC() == "ptbr" ? "pt-br" : bqZC()) + ".ini";
        }
    }
}
