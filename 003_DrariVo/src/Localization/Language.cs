/*
 * Describes one UI language and lets one instance act as a catalogue that builds the
 * supported-language list, restores the selected language code and level from the Windows
 * registry, writes them back, and publishes the chosen entry in the static User_Language. Setup
 * drives the sequence: AddLanguages fills Languages, LoadSettings fills Current_Code and
 * Current_Level, SaveSettings persists them, and a predicate then picks the matching entry.
 * Per-language data sits in plain properties, while the Current_* properties hold the catalogue
 * instance's selection state. Exceptions inside Setup and its helpers are caught and passed as
 * formatted messages to l12.b1X or QQc2.IQce.ucg rather than propagated.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using IEJ6;
using hQMj;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using vEJF;
using hQcn;
using System.ComponentModel;
using hECL;
using WelteRo.Properties;
using IOR;
using u1n;
namespace Localization
{
    /// <summary>
    /// Each instance carries one language's descriptive data. The instance on which Setup runs also
    /// owns the Languages catalogue and the Current_* selection, so a single class serves as both
    /// list entry and list holder.
    /// </summary>
    public class Language
    {
        #region Properties

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string code;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string displayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string flagShort;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string flagLong;

        /// <summary>
        /// Ordering weight for the entry; AddLanguages assigns values from 10 to 12.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int relativeOrder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int relativeOrderLeft;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LanguageIdentifier languageType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool enabled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image flag;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string betaPassword;

        /// <summary>
        /// Set only by the ten-argument constructor; entries built by AddLanguages use the
        /// nine-argument one, so their level stays 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int level;

        /// <summary>
        /// Per-instance catalogue, created empty by every constructor; only the instance that runs
        /// Setup fills it, so entry instances keep an empty list.
        /// </summary>
        private List<Language> languages;

        /// <summary>
        /// Static, so a single selected language is shared by every instance in the process; it
        /// stays null until Setup finds a match.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Language userLanguage;

        /// <summary>
        /// Selected language code; LoadSettings fills it, SaveSettings persists it, and MatchesCode
        /// compares entries against it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string currentCode;

        /// <summary>
        /// Selected level, loaded from and saved to the registry as a DWORD alongside Current_Code.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int currentLevel;

        /// <summary>
        /// Read only by MatchesTypeId as the numeric value of a LanguageIdentifier; it stays 0
        /// unless assigned through Current_TypeId.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int currentTypeId;

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        
        public string FlagShort
        {
            get
            {
                return flagShort;
            }
            set
            {
                flagShort = value;
            }
        }

        
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        
        public string FlagLong
        {
            get
            {
                return flagLong;
            }
            set
            {
                flagLong = value;
            }
        }

        
        public int RelativeOrder
        {
            get
            {
                return relativeOrder;
            }
            set
            {
                relativeOrder = value;
            }
        }

        
        public int RelativeOrderLeft
        {
            get
            {
                return relativeOrderLeft;
            }
            set
            {
                relativeOrderLeft = value;
            }
        }

        
        public LanguageIdentifier LanguageType
        {
            get
            {
                return languageType;
            }
            set
            {
                languageType = value;
            }
        }

        
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        
        public Image Flag
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
            }
        }

        
        public string BetaPassword
        {
            get
            {
                return betaPassword;
            }
            set
            {
                betaPassword = value;
            }
        }
        
        
        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
        
        
        /// <summary>
        /// The getter hands out the live list rather than a copy, so AddLanguages' calls to Add
        /// mutate the catalogue itself; assigning null here would make those calls throw.
        /// </summary>
        public List<Language> Languages
        {
            get
            {
                List<Language> list = languages;
                return list;
            }
            set
            {
                languages = value;
            }
        }

        
        /// <summary>
        /// Static accessor for the process-wide selection written by Setup; reading it before Setup
        /// succeeds yields null.
        /// </summary>
        public static Language User_Language
        {
            get
            {
                return userLanguage;
            }
            set
            {
                userLanguage = value;
            }
        }

        
        public string Current_Code
        {
            get
            {
                return currentCode;
            }
            set
            {
                currentCode = value;
            }
        }

        
        public int Current_Level
        {
            get
            {
                return currentLevel;
            }
            set
            {
                currentLevel = value;
            }
        }

        
        public int Current_TypeId
        {
            get
            {
                return currentTypeId;
            }
            set
            {
                currentTypeId = value;
            }
        }

        
        /// <summary>
        /// Numeric identifiers for languages, each tagged with a short code in a Description
        /// attribute. Several members share one code (32 and 33, 69 and 70, 76 and 77, 87 and 88),
        /// so a code does not map back to a unique member. Nothing in this class reads the
        /// attributes; the numeric values are what MatchesTypeId parses.
        /// </summary>
        public enum LanguageIdentifier
        {
            [Description("af")] Lang_Afrikaans = 1,
            [Description("sq")] Lang_Albanian = 2,
            [Description("ar-ae")] Lang_Arabic__U_A_E__ = 3,
            [Description("ar-bh")] Lang_Arabic__Bahrain_ = 4,
            [Description("ar-dz")] Lang_Arabic__Algeria_ = 5,
            [Description("ar-eg")] Lang_Arabic__Egypt_ = 6,
            [Description("ar-iq")] Lang_Arabic__Iraq_ = 7,
            [Description("ar-jo")] Lang_Arabic__Jordan_ = 8,
            [Description("ar-kw")] Lang_Arabic__Kuwait_ = 9,
            [Description("ar-lb")] Lang_Arabic__Lebanon_ = 10,
            [Description("ar-ly")] Lang_Arabic__Libya_ = 11,
            [Description("ar-ma")] Lang_Arabic__Morocco_ = 12,
            [Description("ar-om")] Lang_Arabic__Oman_ = 13,
            [Description("ar-qa")] Lang_Arabic__Qatar_ = 14,
            [Description("ar-sa")] Lang_Arabic__Saudi_Arabia_ = 15,
            [Description("ar-sy")] Lang_Arabic__Syria_ = 16,
            [Description("ar-tn")] Lang_Arabic__Tunisia_ = 17,
            [Description("ar-ye")] Lang_Arabic__Yemen_ = 18,
            [Description("eu")] Lang_Basque = 19,
            [Description("be")] Lang_Belarusian = 20,
            [Description("bg")] Lang_Bulgarian = 21,
            [Description("ca")] Lang_Catalan = 22,
            [Description("zh-cn")] Lang_Chinese__PRC_ = 23,
            [Description("zh-hk")] Lang_Chinese__Hong_Kong_SAR_ = 24,
            [Description("zh-sg")] Lang_Chinese__Singapore_ = 25,
            [Description("zh-tw")] Lang_Chinese__Taiwan_ = 26,
            [Description("hr")] Lang_Croatian = 27,
            [Description("cs")] Lang_Czech = 28,
            [Description("da")] Lang_Danish = 29,
            [Description("nl")] Lang_Dutch__Standard_ = 30,
            [Description("nl-be")] Lang_Dutch__Belgium_ = 31,
            [Description("en")] Lang_English__Caribbean_ = 32,
            [Description("en")] Lang_English = 33,
            [Description("en-au")] Lang_English__Australia_ = 34,
            [Description("en-bz")] Lang_English__Belize_ = 35,
            [Description("en-ca")] Lang_English__Canada_ = 36,
            [Description("en-gb")] Lang_English__United_Kingdom_ = 37,
            [Description("en-ie")] Lang_English__Ireland_ = 38,
            [Description("en-jm")] Lang_English__Jamaica_ = 39,
            [Description("en-nz")] Lang_English__New_Zealand_ = 40,
            [Description("en-tt")] Lang_English__Trinidad_ = 41,
            [Description("en-us")] Lang_English__United_States_ = 42,
            [Description("en-za")] Lang_English__South_Africa_ = 43,
            [Description("et")] Lang_Estonian = 44,
            [Description("fo")] Lang_Faeroese = 45,
            [Description("fa")] Lang_Farsi = 46,
            [Description("fi")] Lang_Finnish = 47,
            [Description("fr")] Lang_French__Standard_ = 48,
            [Description("fr-be")] Lang_French__Belgium_ = 49,
            [Description("fr-ca")] Lang_French__Canada_ = 50,
            [Description("fr-ch")] Lang_French__Switzerland_ = 51,
            [Description("fr-lu")] Lang_French__Luxembourg_ = 52,
            [Description("gd")] Lang_Gaelic__Scotland_ = 53,
            [Description("de")] Lang_German__Standard_ = 54,
            [Description("de-at")] Lang_German__Austria_ = 55,
            [Description("de-ch")] Lang_German__Switzerland_ = 56,
            [Description("de-li")] Lang_German__Liechtenstein_ = 57,
            [Description("de-lu")] Lang_German__Luxembourg_ = 58,
            [Description("el")] Lang_Greek = 59,
            [Description("he")] Lang_Hebrew = 60,
            [Description("hi")] Lang_Hindi = 61,
            [Description("hu")] Lang_Hungarian = 62,
            [Description("is")] Lang_Icelandic = 63,
            [Description("id")] Lang_Indonesian = 64,
            [Description("ga")] Lang_Irish = 65,
            [Description("it")] Lang_Italian__Standard_ = 66,
            [Description("it-ch")] Lang_Italian__Switzerland_ = 67,
            [Description("ja")] Lang_Japanese = 68,
            [Description("ko")] Lang_Korean = 69,
            [Description("ko")] Lang_Korean__Johab_ = 70,
            [Description("lv")] Lang_Latvian = 71,
            [Description("lt")] Lang_Lithuanian = 72,
            [Description("mk")] Lang_Macedonian__FYROM_ = 73,
            [Description("ms")] Lang_Malaysian = 74,
            [Description("mt")] Lang_Maltese = 75,
            [Description("no")] Lang_Norwegian__Nynorsk_ = 76,
            [Description("no")] Lang_Norwegian__Bokmal_ = 77,
            [Description("pl")] Lang_Polish = 78,
            [Description("pt")] Lang_Portuguese__Portugal_ = 79,
            [Description("ptbr")] Lang_Portuguese__Brazil_ = 80,
            [Description("rm")] Lang_Rhaeto_Romanic = 81,
            [Description("ro")] Lang_Romanian = 82,
            [Description("ro-mo")] Lang_Romanian__Republic_of_Moldova_ = 83,
            [Description("ru")] Lang_Russian = 84,
            [Description("ru-mo")] Lang_Russian__Republic_of_Moldova_ = 85,
            [Description("sz")] Lang_Sami__Lappish_ = 86,
            [Description("sr")] Lang_Serbian__Cyrillic_ = 87,
            [Description("sr")] Lang_Serbian__Latin_ = 88,
            [Description("sk")] Lang_Slovak = 89,
            [Description("sl")] Lang_Slovenian = 90,
            [Description("sb")] Lang_Sorbian = 91,
            [Description("es")] Lang_Spanish__Spain_ = 92,
            [Description("es-ar")] Lang_Spanish__Argentina_ = 93,
            [Description("es-bo")] Lang_Spanish__Bolivia_ = 94,
            [Description("es-cl")] Lang_Spanish__Chile_ = 95,
            [Description("es-co")] Lang_Spanish__Colombia_ = 96,
            [Description("es-cr")] Lang_Spanish__Costa_Rica_ = 97,
            [Description("es-do")] Lang_Spanish__Dominican_Republic_ = 98,
            [Description("es-ec")] Lang_Spanish__Ecuador_ = 99,
            [Description("es-gt")] Lang_Spanish__Guatemala_ = 100,
            [Description("es-hn")] Lang_Spanish__Honduras_ = 101,
            [Description("es-mx")] Lang_Spanish__Mexico_ = 102,
            [Description("es-ni")] Lang_Spanish__Nicaragua_ = 103,
            [Description("es-pa")] Lang_Spanish__Panama_ = 104,
            [Description("es-pe")] Lang_Spanish__Peru_ = 105,
            [Description("es-pr")] Lang_Spanish__Puerto_Rico_ = 106,
            [Description("es-py")] Lang_Spanish__Paraguay_ = 107,
            [Description("es-sv")] Lang_Spanish__El_Salvador_ = 108,
            [Description("es-uy")] Lang_Spanish__Uruguay_ = 109,
            [Description("es-ve")] Lang_Spanish__Venezuela_ = 110,
            [Description("sx")] Lang_Sutu = 111,
            [Description("sv")] Lang_Swedish = 112,
            [Description("sv-fi")] Lang_Swedish__Finland_ = 113,
            [Description("th")] Lang_Thai = 114,
            [Description("ts")] Lang_Tsonga = 115,
            [Description("tn")] Lang_Tswana = 116,
            [Description("tr")] Lang_Turkish = 117,
            [Description("uk")] Lang_Ukrainian = 118,
            [Description("ur")] Lang_Urdu = 119,
            [Description("ve")] Lang_Venda = 120,
            [Description("vi")] Lang_Vietnamese = 121,
            [Description("xh")] Lang_Xhosa = 122,
            [Description("ji")] Lang_Yiddish = 123,
            [Description("zu")] Lang_Zulu = 124
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs once, before the type is first used, so BECh.uEC7 is called before any Language
        /// member or constructor.
        /// </summary>
        static Language()
        {
            BECh.uEC7();
        }

        /// <summary>
        /// Parameterless form for the catalogue instance: only the empty Languages list is created,
        /// leaving every other field at its default.
        /// </summary>
        public Language()
        {
            jEJB.PE0K();
            languages = new List<Language>();
        }

        
        /// <summary>
        /// Full form that also sets Level. Neither constructor sets Enabled or RelativeOrderLeft,
        /// so these stay false and 0.
        /// </summary>
        public Language(string pCode, string pDisplayName, string pFlagShort, string pName, string pFlagLong, int pRelativeOrder, LanguageIdentifier pLanguageType, Image pFlag, string pBetaPassword, int pLevel)
        {
            jEJB.PE0K();
            languages = new List<Language>();
            Code = pCode;
            DisplayName = pDisplayName;
            FlagShort = pFlagShort;
            Name = pName;
            FlagLong = pFlagLong;
            RelativeOrder = pRelativeOrder;
            LanguageType = pLanguageType;
            Flag = pFlag;
            BetaPassword = pBetaPassword;
            Level = pLevel;
        }

        
        /// <summary>
        /// Same as the ten-argument form minus Level, which therefore stays 0; AddLanguages uses
        /// this form.
        /// </summary>
        public Language(string pCode, string pDisplayName, string pFlagShort, string pName, string pFlagLong, int pRelativeOrder, LanguageIdentifier pLanguageType, Image pFlag, string pBetaPassword)
        {
            jEJB.PE0K();
            languages = new List<Language>();
            Code = pCode;
            DisplayName = pDisplayName;
            FlagShort = pFlagShort;
            Name = pName;
            FlagLong = pFlagLong;
            RelativeOrder = pRelativeOrder;
            LanguageType = pLanguageType;
            Flag = pFlag;
            BetaPassword = pBetaPassword;
        }

        
        /// <summary>
        /// Reads the stored selection in two passes: a base key under the current user, then a
        /// second key whose values override the first only when a marker value exists. Each pass
        /// has its own catch, so a failure in one does not stop the other.
        /// </summary>
        public void LoadSettings()
        {
            // Starting code, kept when neither key supplies one; num likewise starts at 0.
            string code = BECh.EECs(-492996452 ^ -493041048);
            int num = 0;
            try
            {
                // Opened read-only (second argument false); a missing key returns null and this
                // pass then changes nothing.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(FOu.IAo() + BECh.EECs((-143771532 + -1136448815) ^ -1280101461), false);
                if (registryKey != null)
                {
                    // Missing values fall back to an empty string and 0. A stored level that is
                    // not numeric makes Convert.ToInt32 throw, so the catch runs with code already
                    // updated but Current_Level and Current_Code untouched.
                    code = Convert.ToString(registryKey.GetValue(BECh.EECs(-1051235386 ^ -1051379012), string.Empty));
                    num = Convert.ToInt32(registryKey.GetValue(BECh.EECs(1868497485 >> 6 ^ 29306247), 0));
                    Current_Level = num;
                    Current_Code = code;
                }
            }
            catch (Exception ex)
            {
                l12.b1X(string.Format(BECh.EECs(1372389571 ^ 1372141975), BECh.EECs(-1409255214 ^ -1409007338), ex.Message));
            }
            try
            {
                RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey(FOu.IAo() + BECh.EECs(1717021237 ^ 1716910811), false);
                if (registryKey2 != null)
                {
                    // Reads from this key only if it has a value whose name, lowercased, equals a
                    // fixed string, so a key without that value cannot override the first pass.
                    if (!string.IsNullOrEmpty(registryKey2.GetValueNames().FirstOrDefault((string x) => x.ToLower() == BECh.EECs(~483723239 ^ -483496582))))
                    {
                        code = Convert.ToString(registryKey2.GetValue(BECh.EECs(-955516151 ^ 47848162 ^ -975982447), string.Empty));
                        num = Convert.ToInt32(registryKey2.GetValue(BECh.EECs(-1064581710 ^ -1064725444), 0));
                    }
                }
                // These run even when the second key is absent, restating the local code and num.
                // Example: the first key holds level 2 and the second key is missing, so
                // Current_Level stays 2. If neither key exists, the selection becomes the starting
                // code and 0.
                Current_Level = num;
                Current_Code = code;
            }
            catch (Exception ex2)
            {
                l12.b1X(string.Format(BECh.EECs(-984449870 ^ -984601300), BECh.EECs(2142345303 ^ 2142609811), ex2.Message));
            }
        }

        
        /// <summary>
        /// Writes Current_Code as a string and Current_Level as a DWORD to a current-user key and a
        /// local-machine key, creating either if missing, then updates a third key only if it
        /// already holds the marker value. The outer try catches exceptions raised outside the
        /// inner blocks, including from the inner catch handlers themselves.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                try
                {
                    // Replaces an empty code with a fixed default before anything is written, so
                    // this method can change Current_Code, which Setup reads right after.
                    if (string.IsNullOrEmpty(Current_Code))
                    {
                        Current_Code = BECh.EECs(1902352182 ^ -833897428 ^ -1087792658);
                    }
                    // Opened writable; CreateSubKey below runs only when OpenSubKey returned null.
                    RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(gQMs.MQWg() + BECh.EECs((1509023872 - 394720724) ^ 1114159682), true);
                    if (registryKey == null)
                    {
                        registryKey = Registry.CurrentUser.CreateSubKey(gQMs.MQWg() + BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859805691));
                    }
                    if (registryKey != null)
                    {
                        registryKey.SetValue(BECh.EECs(-385934304 ^ -386052774), Current_Code, RegistryValueKind.String);
                        registryKey.SetValue(BECh.EECs(2076698684 ^ 2076555698), Current_Level, RegistryValueKind.DWord);
                    }
                    // Writing under LocalMachine usually needs elevated rights. A denial throws
                    // into the catch below after the current-user values were already written, so
                    // the two locations can differ.
                    RegistryKey registryKey2 = Registry.LocalMachine.OpenSubKey(gQMs.MQWg() + BECh.EECs(2144439853 ^ 2144591555), true);
                    if (registryKey2 == null)
                    {
                        registryKey2 = Registry.LocalMachine.CreateSubKey(gQMs.MQWg() + BECh.EECs((-2078429004 - -2081917568) ^ 3632090));
                    }
                    if (registryKey2 != null)
                    {
                        registryKey2.SetValue(BECh.EECs(376761963 ^ 376880913), Current_Code, RegistryValueKind.String);
                        registryKey2.SetValue(BECh.EECs(-1409255214 ^ -1409144484), Current_Level, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex)
                {
                    QQc2.IQce.ucg(string.Format(BECh.EECs((1527180256 - 1480616643) ^ 46452973), this, ex.Message));
                }
                try
                {
                    // Updates only an existing setting: when the key or the marker value is absent
                    // nothing is written, so this block never creates the setting.
                    RegistryKey registryKey3 = Registry.CurrentUser.OpenSubKey(gQMs.MQWg() + BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896620653), true);
                    if (registryKey3 != null && !string.IsNullOrEmpty(registryKey3.GetValueNames().FirstOrDefault((string x) => x.ToLower() == BECh.EECs(~-939776427 ^ 940002504))))
                    {
                        registryKey3.SetValue(BECh.EECs(-1690912978 ^ -1691031980), Current_Code, RegistryValueKind.String);
                        registryKey3.SetValue(BECh.EECs(-581889995 ^ -581746245), Current_Level, RegistryValueKind.DWord);
                    }
                }
                catch (Exception ex2)
                {
                    QQc2.IQce.ucg(string.Format(BECh.EECs(-253297773 << 2 ^ -1013335024), this, ex2.Message));
                }
            }
            catch (Exception ex3)
            {
                QQc2.IQce.ucg(string.Format(BECh.EECs(~979156240 ^ -979300311), this, ex3.Message));
            }
        }

        
        /// <summary>
        /// Order matters: the catalogue must exist before selection, and LoadSettings must precede
        /// SaveSettings so the save writes back the loaded values rather than the empty initial
        /// ones. AddLanguages appends without clearing, so a second call duplicates every entry;
        /// First still returns the earliest match.
        /// </summary>
        public void Setup()
        {
            try
            {
                AddLanguages();
                LoadSettings();
                SaveSettings();
                // SaveSettings may have replaced an empty code with its default, so this branch
                // sees the code after saving, not the one loaded.
                if (string.IsNullOrEmpty(Current_Code))
                {
                    // Selects by numeric type id. First throws InvalidOperationException when
                    // nothing matches; the catch then reports it and User_Language keeps its
                    // previous value.
                    Language.User_Language = Languages.Where(MatchesTypeId).First();
                }
                else
                {
                    // Case-insensitive code match, e.g. a stored "EN" selects an entry whose Code
                    // is "en"; no match throws and is reported the same way.
                    Language.User_Language = Languages.Where(MatchesCode).First();
                }
            }
            catch (Exception ex)
            {
                l12.b1X(string.Format(BECh.EECs(-1502959142 ^ -1502703568), BECh.EECs(~979156240 ^ -978879701), ex.Message));
            }
        }

        
        /// <summary>
        /// Appends thirteen entries, each with strings from BECh.EECs, a relative order, a
        /// LanguageIdentifier, a flag image from Resources and a string passed as BetaPassword. All
        /// use the nine-argument constructor, so Level is 0. An exception part-way stops the
        /// remaining additions but keeps those already added.
        /// </summary>
        private void AddLanguages()
        {
            try
            {
                Languages.Add(new Language(BECh.EECs(1922003088 + -769976085 ^ 1152072591), BECh.EECs(2086800401 + -285767151 ^ 1801301018), BECh.EECs(1801452870 ^ 1801176844), BECh.EECs(~1706490082 ^ -1706214017), BECh.EECs(1989783208 ^ 1990038748), 12, LanguageIdentifier.Lang_English, Resources.english_flag, BECh.EECs(358271008 >> 3 ^ 45048710)));
                Languages.Add(new Language(BECh.EECs(2110526742 ^ 2110721780), BECh.EECs(1426010200 << 2 ^ 1408826310), BECh.EECs(1216175568 ^ 1215915798), BECh.EECs(880383394 ^ 880652156), BECh.EECs(-1422680504 ^ -1422416836), 11, LanguageIdentifier.Lang_Danish, Resources.danish_flag, BECh.EECs(1216175568 ^ 1215915838)));
                Languages.Add(new Language(BECh.EECs(1557195697 ^ 1557149843), BECh.EECs(703877632 ^ 703621392), BECh.EECs(1617951909 ^ 1617676189), BECh.EECs(1580054642 ^ 1579778850), BECh.EECs(1580054642 ^ 1579778566), 11, LanguageIdentifier.Lang_Dutch__Standard_, Resources.dutch_flag, BECh.EECs(358271008 >> 3 ^ 45048410)));
                Languages.Add(new Language(BECh.EECs(1192335614 ^ 1192395556), BECh.EECs(-1075924626 ^ -1076196848), BECh.EECs(1426010200 << 2 ^ 1408826052), BECh.EECs(1035437447 ^ 1035189819), BECh.EECs(-194339393 ^ -194074677), 10, LanguageIdentifier.Lang_French__Standard_, Resources.french_flag, BECh.EECs(-193179289 ^ -193434965)));
                Languages.Add(new Language(BECh.EECs(1029432289 ^ 1029240843), BECh.EECs(-193532184 ^ 1439023018 ^ -1581815124), BECh.EECs(-581889995 ^ -581620697), BECh.EECs(-303919300 >> 1 ^ -151684172), BECh.EECs(1902352182 ^ -833897428 ^ -1087630994), 10, LanguageIdentifier.Lang_German__Standard_, Resources.german_flag, BECh.EECs(-492996452 ^ -493271898)));
                Languages.Add(new Language(BECh.EECs(~-1545980779 ^ 1546047640), BECh.EECs(1216175568 ^ 1215914380), BECh.EECs(-1268569845 ^ -544406487 ^ 1810502054), BECh.EECs(1240669900 ^ 1240932944), BECh.EECs(880383394 ^ 880652246), 10, LanguageIdentifier.Lang_Italian__Standard_, Resources.italian_flag, BECh.EECs((1527180256 - 1480616643) ^ 46316979)));
                Languages.Add(new Language(BECh.EECs(1349317165 ^ 1349511655), BECh.EECs(2142345303 ^ 2142610565), BECh.EECs(-1268569845 ^ -544406487 ^ 1810502096), BECh.EECs(-1916858157 ^ 1550256586 ^ -774101997), BECh.EECs(2076698684 ^ 2076430920), 12, LanguageIdentifier.Lang_Japanese, Resources.japanese_flag, BECh.EECs(-764505011 << 4 ^ 653097422)));
                Languages.Add(new Language(BECh.EECs(2131299451 ^ 2131367809), BECh.EECs(-1064581710 ^ -1064306442), BECh.EECs(881368910 << 2 ^ -769245102), BECh.EECs(1426010200 << 2 ^ 1408826594), BECh.EECs(1315733187 << 2 ^ 968212856), 10, LanguageIdentifier.Lang_Norwegian__Nynorsk_, Resources.norwegian_flag, BECh.EECs(-1852618802 << 4 ^ 422592888)));
                Languages.Add(new Language(BECh.EECs(1192335614 ^ 1192439402), BECh.EECs(-303919300 >> 1 ^ -151684514), BECh.EECs(-918912688 ^ -918634666), BECh.EECs((-1715264717 + -263343556) ^ -1978340533), BECh.EECs(-1672092188 ^ 1746207213 ^ -196813187), 11, LanguageIdentifier.Lang_Portuguese__Brazil_, Resources.portuguese_flag, BECh.EECs(1426010200 << 2 ^ 1408827228)));
                Languages.Add(new Language(BECh.EECs(-1690912978 ^ -1690981588), BECh.EECs(-1240878308 ^ -1240625798), BECh.EECs(-132609970 ^ -132335934), BECh.EECs(1315733187 << 2 ^ 968213928), BECh.EECs(608453493 ^ -296661541 ^ -904842022), 11, LanguageIdentifier.Lang_Spanish__Spain_, Resources.spanish_flag, BECh.EECs(~-1545980779 ^ 1545729500)));
                Languages.Add(new Language(BECh.EECs(-1777102957 ^ -655281762 ^ 1323405501), BECh.EECs(~-939776427 ^ 940042096), BECh.EECs(722169064 ^ 722424808), BECh.EECs(-799053754 ^ -799320226), BECh.EECs(-1182414675 ^ -1182666023), 11, LanguageIdentifier.Lang_Swedish, Resources.swedish_flag, BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942220146)));
                Languages.Add(new Language(BECh.EECs(-193532184 ^ 1439023018 ^ -1582281400), BECh.EECs(-764505011 << 4 ^ 653097886), BECh.EECs(-266048011 ^ -266317179), BECh.EECs(1315733187 << 2 ^ 968213636), BECh.EECs(-385934304 ^ -386193836), 11, LanguageIdentifier.Lang_Finnish, Resources.finnish_flag, BECh.EECs(919184007 ^ -140047460 ^ -1049979263)));
                Languages.Add(new Language(BECh.EECs(-564397374 ^ -564600560), BECh.EECs(-1916858157 ^ 1550256586 ^ -774101337), BECh.EECs(1315733187 << 2 ^ 968213736), BECh.EECs(390290024 ^ 390555028), BECh.EECs(-1478573388 ^ -1478821696), 11, LanguageIdentifier.Lang_Russian, Resources.russian_flag, BECh.EECs(196081577 ^ 195803047)));
            }
            catch (Exception ex)
            {
                l12.b1X(string.Format(BECh.EECs(-1409255214 ^ -1409007304), BECh.EECs(2110526742 ^ 2110270674), ex.Message));
            }
        }
        
        /// <summary>
        /// Enum.Parse accepts the numeric text: Current_TypeId 33 gives "33", which parses to
        /// Lang_English and matches that entry. A number with no named member still parses to that
        /// raw value, so no entry matches and First in Setup throws.
        /// </summary>
        private bool MatchesTypeId(Language i)
        {
            return i.LanguageType == (LanguageIdentifier)Enum.Parse(typeof(LanguageIdentifier), Current_TypeId.ToString());
        }

        
        /// <summary>
        /// Lowercases both sides before comparing. An entry whose Code is null throws
        /// NullReferenceException here, which Setup's catch reports.
        /// </summary>
        private bool MatchesCode(Language i)
        {
            return i.Code.ToLower() == Current_Code.ToLower();
        }
        #endregion
    }
}
