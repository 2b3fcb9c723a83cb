/*
 * Holds the display settings for each interface language and chooses the active language, storing
 * that choice in the Windows registry. Each LPAW instance describes one language: its code,
 * display name, ini file, font, flag image and enum id. One instance also acts as the loader.
 * f_LoadLanguageDetails fills that instance's LanguageList with built-in entries, reads LangCode
 * and LangId from a per-user "lang" registry key, writes them back to the per-user and
 * machine-wide keys, and puts the matching entry in the static CurrentLanguage that every instance
 * shares. Each stage catches and logs its own exceptions instead of throwing, so after loading
 * CurrentLanguage can still be null or keep an earlier value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;

namespace IPAP
{
    /// <summary>
    /// One language entry, and also the object that loads the entry list and keeps it in the
    /// registry; the list and registry members only matter on the instance that
    /// f_LoadLanguageDetails runs on.
    /// </summary>
    public class LPAW
    {
        /// <summary>
        /// Numbers the known languages from 1 to 124, with a lowercase language code in each
        /// Description attribute; no member has the value 0.
        /// </summary>
        public enum LanguageIdentifier
        {
            /// <summary>
            /// Description codes are not unique, so going from a code back to a member is
            /// ambiguous; "en", "ko", "no" and "sr" each appear on two members.
            /// </summary>
            [Description("af")]
            Lang_Afrikaans = 1,
            [Description("sq")]
            Lang_Albanian = 2,
            [Description("ar-ae")]
            Lang_Arabic__U_A_E__ = 3,
            [Description("ar-bh")]
            Lang_Arabic__Bahrain_ = 4,
            [Description("ar-dz")]
            Lang_Arabic__Algeria_ = 5,
            [Description("ar-eg")]
            Lang_Arabic__Egypt_ = 6,
            [Description("ar-iq")]
            Lang_Arabic__Iraq_ = 7,
            [Description("ar-jo")]
            Lang_Arabic__Jordan_ = 8,
            [Description("ar-kw")]
            Lang_Arabic__Kuwait_ = 9,
            [Description("ar-lb")]
            Lang_Arabic__Lebanon_ = 10,
            [Description("ar-ly")]
            Lang_Arabic__Libya_ = 11,
            [Description("ar-ma")]
            Lang_Arabic__Morocco_ = 12,
            [Description("ar-om")]
            Lang_Arabic__Oman_ = 13,
            [Description("ar-qa")]
            Lang_Arabic__Qatar_ = 14,
            [Description("ar-sa")]
            Lang_Arabic__Saudi_Arabia_ = 15,
            [Description("ar-sy")]
            Lang_Arabic__Syria_ = 16,
            [Description("ar-tn")]
            Lang_Arabic__Tunisia_ = 17,
            [Description("ar-ye")]
            Lang_Arabic__Yemen_ = 18,
            [Description("eu")]
            Lang_Basque = 19,
            [Description("be")]
            Lang_Belarusian = 20,
            [Description("bg")]
            Lang_Bulgarian = 21,
            [Description("ca")]
            Lang_Catalan = 22,
            [Description("zh-cn")]
            Lang_Chinese__PRC_ = 23,
            [Description("zh-hk")]
            Lang_Chinese__Hong_Kong_SAR_ = 24,
            [Description("zh-sg")]
            Lang_Chinese__Singapore_ = 25,
            [Description("zh-tw")]
            Lang_Chinese__Taiwan_ = 26,
            [Description("hr")]
            Lang_Croatian = 27,
            [Description("cs")]
            Lang_Czech = 28,
            [Description("da")]
            Lang_Danish = 29,
            [Description("nl")]
            Lang_Dutch__Standard_ = 30,
            [Description("nl-be")]
            Lang_Dutch__Belgium_ = 31,
            /// <summary>
            /// Shares "en" with Lang_English below, so looking up this code gives two candidates.
            /// </summary>
            [Description("en")]
            Lang_English__Caribbean_ = 32,
            [Description("en")]
            Lang_English = 33,
            [Description("en-au")]
            Lang_English__Australia_ = 34,
            [Description("en-bz")]
            Lang_English__Belize_ = 35,
            [Description("en-ca")]
            Lang_English__Canada_ = 36,
            [Description("en-gb")]
            Lang_English__United_Kingdom_ = 37,
            [Description("en-ie")]
            Lang_English__Ireland_ = 38,
            [Description("en-jm")]
            Lang_English__Jamaica_ = 39,
            [Description("en-nz")]
            Lang_English__New_Zealand_ = 40,
            [Description("en-tt")]
            Lang_English__Trinidad_ = 41,
            [Description("en-us")]
            Lang_English__United_States_ = 42,
            [Description("en-za")]
            Lang_English__South_Africa_ = 43,
            [Description("et")]
            Lang_Estonian = 44,
            [Description("fo")]
            Lang_Faeroese = 45,
            [Description("fa")]
            Lang_Farsi = 46,
            [Description("fi")]
            Lang_Finnish = 47,
            [Description("fr")]
            Lang_French__Standard_ = 48,
            [Description("fr-be")]
            Lang_French__Belgium_ = 49,
            [Description("fr-ca")]
            Lang_French__Canada_ = 50,
            [Description("fr-ch")]
            Lang_French__Switzerland_ = 51,
            [Description("fr-lu")]
            Lang_French__Luxembourg_ = 52,
            [Description("gd")]
            Lang_Gaelic__Scotland_ = 53,
            [Description("de")]
            Lang_German__Standard_ = 54,
            [Description("de-at")]
            Lang_German__Austria_ = 55,
            [Description("de-ch")]
            Lang_German__Switzerland_ = 56,
            [Description("de-li")]
            Lang_German__Liechtenstein_ = 57,
            [Description("de-lu")]
            Lang_German__Luxembourg_ = 58,
            [Description("el")]
            Lang_Greek = 59,
            [Description("he")]
            Lang_Hebrew = 60,
            [Description("hi")]
            Lang_Hindi = 61,
            [Description("hu")]
            Lang_Hungarian = 62,
            [Description("is")]
            Lang_Icelandic = 63,
            [Description("id")]
            Lang_Indonesian = 64,
            [Description("ga")]
            Lang_Irish = 65,
            [Description("it")]
            Lang_Italian__Standard_ = 66,
            [Description("it-ch")]
            Lang_Italian__Switzerland_ = 67,
            [Description("ja")]
            Lang_Japanese = 68,
            [Description("ko")]
            Lang_Korean = 69,
            [Description("ko")]
            Lang_Korean__Johab_ = 70,
            [Description("lv")]
            Lang_Latvian = 71,
            [Description("lt")]
            Lang_Lithuanian = 72,
            [Description("mk")]
            Lang_Macedonian__FYROM_ = 73,
            [Description("ms")]
            Lang_Malaysian = 74,
            [Description("mt")]
            Lang_Maltese = 75,
            [Description("no")]
            Lang_Norwegian__Nynorsk_ = 76,
            [Description("no")]
            Lang_Norwegian__Bokmal_ = 77,
            [Description("pl")]
            Lang_Polish = 78,
            [Description("pt")]
            Lang_Portuguese__Portugal_ = 79,
            /// <summary>
            /// Written as "ptbr" without a hyphen, the same text f_LoadLanguageList uses as the
            /// Brazilian Portuguese FileName, which LangIsMatch compares against the stored
            /// LangCode.
            /// </summary>
            [Description("ptbr")]
            Lang_Portuguese__Brazil_ = 80,
            [Description("rm")]
            Lang_Rhaeto_Romanic = 81,
            [Description("ro")]
            Lang_Romanian = 82,
            [Description("ro-mo")]
            Lang_Romanian__Republic_of_Moldova_ = 83,
            [Description("ru")]
            Lang_Russian = 84,
            [Description("ru-mo")]
            Lang_Russian__Republic_of_Moldova_ = 85,
            [Description("sz")]
            Lang_Sami__Lappish_ = 86,
            [Description("sr")]
            Lang_Serbian__Cyrillic_ = 87,
            [Description("sr")]
            Lang_Serbian__Latin_ = 88,
            [Description("sk")]
            Lang_Slovak = 89,
            [Description("sl")]
            Lang_Slovenian = 90,
            [Description("sb")]
            Lang_Sorbian = 91,
            [Description("es")]
            Lang_Spanish__Spain_ = 92,
            [Description("es-ar")]
            Lang_Spanish__Argentina_ = 93,
            [Description("es-bo")]
            Lang_Spanish__Bolivia_ = 94,
            [Description("es-cl")]
            Lang_Spanish__Chile_ = 95,
            [Description("es-co")]
            Lang_Spanish__Colombia_ = 96,
            [Description("es-cr")]
            Lang_Spanish__Costa_Rica_ = 97,
            [Description("es-do")]
            Lang_Spanish__Dominican_Republic_ = 98,
            [Description("es-ec")]
            Lang_Spanish__Ecuador_ = 99,
            [Description("es-gt")]
            Lang_Spanish__Guatemala_ = 100,
            [Description("es-hn")]
            Lang_Spanish__Honduras_ = 101,
            [Description("es-mx")]
            Lang_Spanish__Mexico_ = 102,
            [Description("es-ni")]
            Lang_Spanish__Nicaragua_ = 103,
            [Description("es-pa")]
            Lang_Spanish__Panama_ = 104,
            [Description("es-pe")]
            Lang_Spanish__Peru_ = 105,
            [Description("es-pr")]
            Lang_Spanish__Puerto_Rico_ = 106,
            [Description("es-py")]
            Lang_Spanish__Paraguay_ = 107,
            [Description("es-sv")]
            Lang_Spanish__El_Salvador_ = 108,
            [Description("es-uy")]
            Lang_Spanish__Uruguay_ = 109,
            [Description("es-ve")]
            Lang_Spanish__Venezuela_ = 110,
            [Description("sx")]
            Lang_Sutu = 111,
            [Description("sv")]
            Lang_Swedish = 112,
            [Description("sv-fi")]
            Lang_Swedish__Finland_ = 113,
            [Description("th")]
            Lang_Thai = 114,
            [Description("ts")]
            Lang_Tsonga = 115,
            [Description("tn")]
            Lang_Tswana = 116,
            [Description("tr")]
            Lang_Turkish = 117,
            [Description("uk")]
            Lang_Ukrainian = 118,
            [Description("ur")]
            Lang_Urdu = 119,
            [Description("ve")]
            Lang_Venda = 120,
            [Description("vi")]
            Lang_Vietnamese = 121,
            [Description("xh")]
            Lang_Xhosa = 122,
            [Description("ji")]
            Lang_Yiddish = 123,
            [Description("zu")]
            Lang_Zulu = 124,
        }

        private string fileName;
        /// <summary>
        /// Backs DisplayName, the text shown for the language, for example "Deutsch (German)".
        /// </summary>
        private string interfaceName;
        private string iniFilename;
        /// <summary>
        /// Backs Name, the lowercase word given in f_LoadLanguageList, for example "german".
        /// </summary>
        private string iniInterfaceName;
        private string applicationFont;
        private int applicationFontSize;
        /// <summary>
        /// Only the ten-argument constructor sets this; entries built with the nine-argument
        /// constructor keep 0.
        /// </summary>
        private int spellCheckerDictionaryId;
        private LanguageIdentifier applicationLanguageId;
        private bool enabled;
        private Image flagGraphic;
        private string flagFilename;
        private int flagId;
        /// <summary>
        /// Created by the field initializer under every constructor, so it starts out empty and not
        /// null; each call that loads entries appends to it and never clears it.
        /// </summary>
        private List<LPAW> languageList = new List<LPAW>();
        /// <summary>
        /// Static, so one selected language is shared by all instances, not just the loader that
        /// set it.
        /// </summary>
        private static LPAW currentLanguage;
        /// <summary>
        /// Language code read from and written to the registry; LangIsMatch compares it against
        /// each entry's FileName.
        /// </summary>
        private string langCode;
        /// <summary>
        /// Numeric id stored next to LangCode in the registry as a DWORD; it defaults to 0 when the
        /// registry has no value.
        /// </summary>
        private int langId;
        /// <summary>
        /// Besides its own meaning, LangIsInteger reads this number as a LanguageIdentifier value,
        /// so setting it also decides which entry that fallback selects.
        /// </summary>
        private int treeHierarchyWidth;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// The public name does not match the field: DisplayName reads and writes interfaceName.
        /// </summary>
        public string DisplayName
        {
            get { return interfaceName; }
            set { interfaceName = value; }
        }

        public string IniFilename
        {
            get { return iniFilename; }
            set { iniFilename = value; }
        }

        /// <summary>
        /// Name reads and writes iniInterfaceName, not a field called name.
        /// </summary>
        public string Name
        {
            get { return iniInterfaceName; }
            set { iniInterfaceName = value; }
        }

        public string ApplicationFont
        {
            get { return applicationFont; }
            set { applicationFont = value; }
        }

        public int ApplicationFontSize
        {
            get { return applicationFontSize; }
            set { applicationFontSize = value; }
        }

        public int SpellCheckerDictionaryId
        {
            get { return spellCheckerDictionaryId; }
            set { spellCheckerDictionaryId = value; }
        }

        public LanguageIdentifier ApplicationLanguageId
        {
            get { return applicationLanguageId; }
            set { applicationLanguageId = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public Image FlagGraphic
        {
            get { return flagGraphic; }
            set { flagGraphic = value; }
        }

        public string FlagFilename
        {
            get { return flagFilename; }
            set { flagFilename = value; }
        }

        public int FlagId
        {
            get { return flagId; }
            set { flagId = value; }
        }

        /// <summary>
        /// The setter replaces the whole list, so a null assigned here makes the next loading call
        /// throw; f_LoadLanguageDetails catches and logs that.
        /// </summary>
        public List<LPAW> LanguageList
        {
            get { return languageList; }
            set { languageList = value; }
        }

        /// <summary>
        /// Set by f_LoadLanguageDetails to the entry chosen from the loader's list; readers get
        /// whatever was assigned last, from any instance.
        /// </summary>
        public static LPAW CurrentLanguage
        {
            get { return currentLanguage; }
            set { currentLanguage = value; }
        }

        public string LangCode
        {
            get { return langCode; }
            set { langCode = value; }
        }

        public int LangId
        {
            get { return langId; }
            set { langId = value; }
        }

        public int TreeHierarchyWidth
        {
            get { return treeHierarchyWidth; }
            set { treeHierarchyWidth = value; }
        }

        /// <summary>
        /// Leaves every field at its default apart from the empty LanguageList, which is what a
        /// loader instance needs before f_LoadLanguageDetails.
        /// </summary>
        public LPAW()
        {
            // Default constructor.
        }

        /// <summary>
        /// Copies the ten descriptive values unchanged; Enabled, FlagId, LangCode, LangId and
        /// TreeHierarchyWidth keep their defaults.
        /// </summary>
        public LPAW(string fileName, string interfaceName, string iniFilename, string iniInterfaceName, string applicationFont, int applicationFontSize, 
            LanguageIdentifier applicationLanguageId, Image flagGraphic, string flagFilename, int spellCheckerDictionaryId)
        {
            FileName = fileName;
            DisplayName = interfaceName;
            IniFilename = iniFilename;
            Name = iniInterfaceName;
            ApplicationFont = applicationFont;
            ApplicationFontSize = applicationFontSize;
            ApplicationLanguageId = applicationLanguageId;
            FlagGraphic = flagGraphic;
            FlagFilename = flagFilename;
            SpellCheckerDictionaryId = spellCheckerDictionaryId;
        }

        /// <summary>
        /// Same as the ten-argument constructor but without a spell checker dictionary, so
        /// SpellCheckerDictionaryId stays 0; f_LoadLanguageList uses this form for every entry.
        /// </summary>
        public LPAW(string fileName, string interfaceName, string iniFilename, string iniInterfaceName, string applicationFont, int applicationFontSize,
            LanguageIdentifier applicationLanguageId, Image flagGraphic, string flagFilename)
        {
            FileName = fileName;
            DisplayName = interfaceName;
            IniFilename = iniFilename;
            Name = iniInterfaceName;
            ApplicationFont = applicationFont;
            ApplicationFontSize = applicationFontSize;
            ApplicationLanguageId = applicationLanguageId;
            FlagGraphic = flagGraphic;
            FlagFilename = flagFilename;
        }

        /// <summary>
        /// Loads LangCode and LangId from the per-user registry in two passes, so a value read by
        /// the first pass survives when the second pass fails.
        /// </summary>
        public void GetLanguageFromRegistry()
        {
            // Fallbacks used when the key is absent: the code becomes "en" and the id 0.
            var langCode = "en";
            var langId = 0;
            RegistryKey lang;
            RegistryKey langKey;
            try
            {
                try
                {
                    // Opened read-only under the path built by AVo.gVH.PwF(); when the key does
                    // not exist, OpenSubKey returns null and nothing is assigned here.
                    lang = Registry.CurrentUser.OpenSubKey(AVo.gVH.PwF() + "\\lang", false);
                    if ((lang != null))
                    {
                        // A missing LangCode value reads as string.Empty, which replaces the "en"
                        // fallback with an empty code.
                        langCode = Convert.ToString(lang.GetValue("LangCode", string.Empty));
                        // A missing LangId reads as 0, and Convert.ToInt32 throws FormatException
                        // on a non-numeric string value; the catch below logs that and the second
                        // pass still runs.
                        langId = Convert.ToInt32(lang.GetValue("LangId", 0));
                        LangId = langId;
                        LangCode = langCode;
                    }
                }
                catch (Exception ex)
                {
                    // Logs with the "Inner Control" tag and lets execution continue to the second
                    // read, so a failure in the first pass does not stop the method.
                    YBY.OB3.cBM(string.Format("{0}|GetLanguageFromRegistry()|Inner Control |Error:{1}", "cLanguageSettings", ex.Message));
                }
                // Reopens the same path; this time the outcome also depends on a LangId value
                // existing, checked just below.
                langKey = Registry.CurrentUser.OpenSubKey(AVo.gVH.PwF() + "\\lang", false);
                // Passes only when some value name equals "langid" in any letter case; if none
                // does, First throws InvalidOperationException, the outer catch logs it, and the
                // properties keep what the first pass gave them.
                if ((langKey != null) &&
                    (!string.IsNullOrEmpty(langKey.GetValueNames().Where(x => x.ToLower() == "langid").First())))
                {
                    langCode = Convert.ToString(langKey.GetValue("LangCode", string.Empty));
                    langId = Convert.ToInt32(langKey.GetValue("LangId", 0));
                }
                // Reached when no exception occurred; with no key at all this stores the
                // fallbacks, LangId 0 and LangCode "en".
                LangId = langId;
                LangCode = langCode;
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("{0}|GetLanguageFromRegistry()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }

        /// <summary>
        /// Writes the current LangCode and LangId to the per-user "lang" key and then to the
        /// machine-wide one, creating each key if needed; each part has its own error handling.
        /// </summary>
        public void SetLanguageFromRegistry()
        {
            RegistryKey lang;
            RegistryKey langLocalMachine;
            try
            {
                try
                {
                    // Replacing an empty or null code with "en" here comes before any registry
                    // call, so after this method LangCode is never empty, even if every write
                    // fails.
                    if (string.IsNullOrEmpty(LangCode))
                    {
                        LangCode = "en";
                    }
                    // Opened writable because SetValue needs write access; the path comes from
                    // gPkG.GPkA.ePiy().
                    lang = Registry.CurrentUser.OpenSubKey(gPkG.GPkA.ePiy() + "\\lang", true);
                    if ((lang == null))
                    {
                        // CreateSubKey opens the key for writing when it already exists and
                        // creates any missing parent keys.
                        lang = Registry.CurrentUser.CreateSubKey(gPkG.GPkA.ePiy() + "\\lang");
                    }
                    if ((lang != null))
                    {
                        // The code is stored as a string value and the id as a DWORD; for example
                        // LangCode "de" and LangId 54 store "de" and 54.
                        lang.SetValue("LangCode", LangCode, RegistryValueKind.String);
                        lang.SetValue("LangId", LangId, RegistryValueKind.DWord);
                    }
                    // Writes under HKEY_LOCAL_MACHINE usually need administrator rights; without
                    // them Windows throws, and the catch below logs it. The per-user writes above
                    // have already finished by then.
                    langLocalMachine = Registry.LocalMachine.OpenSubKey(gPkG.GPkA.ePiy() + "\\lang", true);
                    if ((langLocalMachine == null))
                    {
                        langLocalMachine = Registry.LocalMachine.CreateSubKey(gPkG.GPkA.ePiy() + "\\lang");
                    }
                    if ((langLocalMachine != null))
                    {
                        langLocalMachine.SetValue("LangCode", LangCode, RegistryValueKind.String);
                        langLocalMachine.SetValue("LangId", LangId, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    // Formatting this into the message uses object.ToString, which gives the type
                    // name "IPAP.LPAW", because the class does not override it.
                    KPeD.zPeL.BPeA.nef(string.Format("{0}|SetLanguageFromRegistry()|LocalMachine|Error:{1}", this, ex.Message));
                }
                // A second per-user write in its own try, so a failure of the machine-wide write
                // does not prevent it.
                try
                {
                    lang = Registry.CurrentUser.OpenSubKey(gPkG.GPkA.ePiy() + "\\lang", true);
                    // Writes again only when a value named "langid" (any letter case) already
                    // exists; if none exists, First throws and the catch below logs it with the
                    // CurrentUser tag.
                    if ((lang != null) &&
                        (!string.IsNullOrEmpty(lang.GetValueNames().Where(x => x.ToLower() == "langid").First())))
                    {
                        lang.SetValue("LangCode", LangCode, RegistryValueKind.String);
                        lang.SetValue("LangId", LangId, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    KPeD.zPeL.BPeA.nef(string.Format("{0}|SetLanguageFromRegistry()|CurrentUser|Error:{1}", this, ex.Message));
                }
            }
            catch (Exception ex)
            {
                // Catches anything the two inner blocks let through; the method never throws to
                // its caller.
                KPeD.zPeL.BPeA.nef(string.Format("{0}|SetLanguageFromRegistry()|Error:{1}", this, ex.Message));
            }
        }

        /// <summary>
        /// The entry point for language setup: builds the list, syncs the registry, then chooses
        /// CurrentLanguage. The order matters because the choice reads the list and the LangCode
        /// that the registry steps leave behind.
        /// </summary>
        public void f_LoadLanguageDetails()
        {
            try
            {
                // Appends the 13 built-in entries, so calling this method again on the same
                // instance duplicates them; First below still picks the earliest copy.
                f_LoadLanguageList();
                // Reads LangCode and LangId from the registry into this instance.
                GetLanguageFromRegistry();
                // Writes the values just read back to the registry, with "en" taking the place of
                // an empty code.
                SetLanguageFromRegistry();

                // After SetLanguageFromRegistry, LangCode holds either the code found in the
                // registry or "en".
                if (string.IsNullOrEmpty(LangCode))
                {
                    // Selects by number: the entry whose ApplicationLanguageId equals
                    // TreeHierarchyWidth read as a LanguageIdentifier.
                    CurrentLanguage = LanguageList.Where(LangIsInteger).First();
                }
                else
                {
                    // Selects the first entry whose FileName matches LangCode ignoring case; if
                    // none matches, for example a stored "pt-br" against the list's "ptbr", First
                    // throws InvalidOperationException and the catch below logs it, leaving
                    // CurrentLanguage unchanged.
                    CurrentLanguage = LanguageList.Where(LangIsMatch).First();
                }
            }
            catch (Exception ex)
            {
                // Catches every failure of the three steps and the selection, so callers are not
                // told that CurrentLanguage was not set.
                YBY.OB3.cBM(string.Format("{0}|f_LoadLanguageDetails()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }

        /// <summary>
        /// Appends the full set of 13 languages. FileName doubles as the code that LangIsMatch
        /// compares, and font sizes range from 10 to 12.
        /// </summary>
        private void f_LoadLanguageList()
        {
            try
            {
                // English comes first, so any lookup that stops at the first match prefers it over
                // later entries.
                LanguageList.Add(new LPAW("en", "English", "apc_en.ini", "english", "Arial", 12, LanguageIdentifier.Lang_English, WelteRo.Properties.Resources.english_flag, "english_flag.bmp"));
                LanguageList.Add(new LPAW("da", "Dansk (Danish)", "apc_da.ini", "danish", "Arial", 11, LanguageIdentifier.Lang_Danish, WelteRo.Properties.Resources.danish_flag, "danish_flag.bmp"));
                LanguageList.Add(new LPAW("nl", "Nederlands (Dutch)", "apc_nl.ini", "dutch", "Arial", 11, LanguageIdentifier.Lang_Dutch__Standard_, WelteRo.Properties.Resources.dutch_flag, "dutch_flag.bmp"));
                LanguageList.Add(new LPAW("fr", "Français (French)", "apc_fr.ini", "french", "Arial", 10, LanguageIdentifier.Lang_French__Standard_, WelteRo.Properties.Resources.french_flag, "french_flag.bmp"));
                LanguageList.Add(new LPAW("de", "Deutsch (German)", "apc_de.ini", "german", "Arial", 10, LanguageIdentifier.Lang_German__Standard_, WelteRo.Properties.Resources.german_flag, "german_flag.bmp"));
                LanguageList.Add(new LPAW("it", "Italiano (Italian)", "apc_it.ini", "italian", "Arial", 10, LanguageIdentifier.Lang_Italian__Standard_, WelteRo.Properties.Resources.italian_flag, "italian_flag.bmp"));
                LanguageList.Add(new LPAW("ja", "日本語 (Japanese)", "apc_ja.ini", "japanese", "Arial", 12, LanguageIdentifier.Lang_Japanese, WelteRo.Properties.Resources.japanese_flag, "japanese_flag.bmp"));
                // Norwegian is tagged with the Nynorsk enum member, although its Description code
                // "no" is the same as Bokmal's.
                LanguageList.Add(new LPAW("no", "Norsk (Norwegian)", "apc_no.ini", "norwegian", "Arial", 10, LanguageIdentifier.Lang_Norwegian__Nynorsk_, WelteRo.Properties.Resources.norwegian_flag, "norwegian_flag.bmp"));
                // FileName "ptbr" is the code that registry values must match, while the ini file
                // name uses "pt-br".
                LanguageList.Add(new LPAW("ptbr", "Português Brasileiro (Portuguese)", "apc_pt-br.ini", "portuguese", "Arial", 11, LanguageIdentifier.Lang_Portuguese__Brazil_, WelteRo.Properties.Resources.portuguese_flag, "portuguese_flag.bmp"));
                LanguageList.Add(new LPAW("es", "Español (Spanish)", "apc_es.ini", "spanish", "Arial", 11, LanguageIdentifier.Lang_Spanish__Spain_, WelteRo.Properties.Resources.spanish_flag, "spanish_flag.bmp"));
                LanguageList.Add(new LPAW("sv", "Svenska (Swedish)", "apc_sv.ini", "swedish", "Arial", 11, LanguageIdentifier.Lang_Swedish, WelteRo.Properties.Resources.swedish_flag, "swedish_flag.bmp"));
                LanguageList.Add(new LPAW("fi", "Suomi (Finnish)", "apc_fi.ini", "finnish", "Arial", 11, LanguageIdentifier.Lang_Finnish, WelteRo.Properties.Resources.finnish_flag, "finnish_flag.bmp"));
                LanguageList.Add(new LPAW("ru", "Русский (Russian)", "apc_ru.ini", "russian", "Arial", 11, LanguageIdentifier.Lang_Russian, WelteRo.Properties.Resources.russian_flag, "russian_flag.bmp"));
            }
            catch (Exception ex)
            {
                // If a resource lookup throws partway through, the entries added before it stay in
                // the list and the failure is logged with the same tag text that
                // f_LoadLanguageDetails uses.
                YBY.OB3.cBM(string.Format("{0}|f_LoadLanguageDetails()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }

        /// <summary>
        /// Appends a smaller set of four languages (English, French, German, Japanese), built the
        /// same way as in f_LoadLanguageList and added to the same list.
        /// </summary>
        private void f_LoadLanguageListAntiM()
        {
            try
            {
                LanguageList.Add(new LPAW("en", "English", "apc_en.ini", "english", "Arial", 12, LanguageIdentifier.Lang_English, WelteRo.Properties.Resources.english_flag, "english_flag.bmp"));
                LanguageList.Add(new LPAW("fr", "Français (French)", "apc_fr.ini", "french", "Arial", 10, LanguageIdentifier.Lang_French__Standard_, WelteRo.Properties.Resources.french_flag, "french_flag.bmp"));
                LanguageList.Add(new LPAW("de", "Deutsch (German)", "apc_de.ini", "german", "Arial", 10, LanguageIdentifier.Lang_German__Standard_, WelteRo.Properties.Resources.german_flag, "german_flag.bmp"));
                LanguageList.Add(new LPAW("ja", "日本語 (Japanese)", "apc_ja.ini", "japanese", "Arial", 12, LanguageIdentifier.Lang_Japanese, WelteRo.Properties.Resources.japanese_flag, "japanese_flag.bmp"));
            }
            catch (Exception ex)
            {
                YBY.OB3.cBM(string.Format("{0}|f_LoadLanguageDetails()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }

        /// <summary>
        /// Predicate for the numeric fallback in f_LoadLanguageDetails; it compares each entry's
        /// enum id with TreeHierarchyWidth.
        /// </summary>
        private bool LangIsInteger(LPAW l)
        {
            // Enum.Parse accepts a numeric string even when no member has that value. For example,
            // a TreeHierarchyWidth of 33 parses to Lang_English and picks the English entry, while
            // 0 gives a value that no entry carries.
            return l.ApplicationLanguageId == (LanguageIdentifier)Enum.Parse(typeof(LanguageIdentifier), TreeHierarchyWidth.ToString());
        }

        /// <summary>
        /// Predicate for the usual lookup in f_LoadLanguageDetails; it compares codes without
        /// regard to letter case.
        /// </summary>
        private bool LangIsMatch(LPAW l)
        {
            // Both sides are lowercased, so a stored "DE" matches the entry "de"; a null LangCode
            // or FileName throws NullReferenceException here.
            return l.FileName.ToLower() == LangCode.ToLower();
        }

    }
}
