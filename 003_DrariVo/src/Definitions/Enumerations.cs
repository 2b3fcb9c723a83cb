/*
 * Declares two enumerations nested in one class. LanguageIdentifier numbers 124 languages and
 * regional variants from 1 upward, and each member carries a Description attribute holding a short
 * lowercase code such as "en-us". eRegistryKeys numbers 25 cleaning options from 0 to 24. Every
 * value is written out explicitly, so the numbers stay fixed whatever the order of declaration.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;


namespace Definitions
{
    /// <summary>
    /// The class holds nothing but the two enums, so callers refer to them as nested types, e.g.
    /// Enumerations.LanguageIdentifier.
    /// </summary>
    public class Enumerations
    {
        /// <summary>
        /// No member has the value 0, so default(LanguageIdentifier) is an unnamed value.
        /// EnumLookup reads XmlEnum attributes, not Description, so converting text to this type
        /// through TypeConversion matches member names such as "Lang_Greek" or numbers such as
        /// "59", not codes such as "el".
        /// </summary>
        public enum LanguageIdentifier
        {
            // Afrikaans
            // Albanian
            [Description("af")]
            Lang_Afrikaans = 1,
            /// <summary>
            /// A base language with no regional variant carries a bare two-letter code and no
            /// hyphenated region part.
            /// </summary>
            [Description("sq")]
            Lang_Albanian = 2,

            // Arabic languages
            [Description("ar-ae")]
            Lang_Arabic__U_A_E__ = 3,
            /// <summary>
            /// Regional codes join the base code and a two-letter region with a hyphen, here "ar"
            /// and "bh".
            /// </summary>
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
            /// <summary>
            /// Yemen closes the Arabic block, sixteen consecutive values from 3 through 18, all
            /// with the "ar-" prefix.
            /// </summary>
            [Description("ar-ye")]
            Lang_Arabic__Yemen_ = 18,

            // Basque, Belarusian, Bulgarian, Catalan
            [Description("eu")]
            Lang_Basque = 19,
            [Description("be")]
            Lang_Belarusian = 20,
            [Description("bg")]
            Lang_Bulgarian = 21,
            [Description("ca")]
            Lang_Catalan = 22,

            // Sino languages
            [Description("zh-cn")]
            Lang_Chinese__PRC_ = 23,
            /// <summary>
            /// Chinese appears only in regional form, values 23 through 26; no member carries a
            /// bare "zh" code.
            /// </summary>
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

            // Dutch
            [Description("nl")]
            Lang_Dutch__Standard_ = 30,
            /// <summary>
            /// A regional variant follows its base entry, here "nl" at 30 and then "nl-be" at 31.
            /// </summary>
            [Description("nl-be")]
            Lang_Dutch__Belgium_ = 31,

            // English languages
            [Description("en")]
            Lang_English__Caribbean_ = 32,
            /// <summary>
            /// Shares the code "en" with Lang_English__Caribbean_ just above, so the code alone
            /// cannot tell these two members apart; only their values 32 and 33 differ.
            /// </summary>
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
            /// <summary>
            /// The English block holds twelve members, 32 through 43, and only its first two share
            /// a code.
            /// </summary>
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

            // Francophone
            [Description("fr")]
            Lang_French__Standard_ = 48,
            /// <summary>
            /// French runs from 48 to 52, with the bare "fr" first and four regional codes after
            /// it.
            /// </summary>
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

            // Germanic languages
            [Description("de")]
            Lang_German__Standard_ = 54,
            /// <summary>
            /// German follows the same pattern, "de" at 54 and regional forms up to 58.
            /// </summary>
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

            // Italian languages
            [Description("it")]
            Lang_Italian__Standard_ = 66,
            /// <summary>
            /// Italian has just the base "it" at 66 and one regional form at 67.
            /// </summary>
            [Description("it-ch")]
            Lang_Italian__Switzerland_ = 67,

            [Description("ja")]
            Lang_Japanese = 68,
            [Description("ko")]
            Lang_Korean = 69,
            /// <summary>
            /// Korean and its Johab variant both carry "ko", at values 69 and 70.
            /// </summary>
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

            // Norwegian, Polish
            [Description("no")]
            Lang_Norwegian__Nynorsk_ = 76,
            /// <summary>
            /// Both Norwegian members carry "no", so only the values 76 and 77 separate them.
            /// </summary>
            [Description("no")]
            Lang_Norwegian__Bokmal_ = 77,

            [Description("pl")]
            Lang_Polish = 78,
            [Description("pt")]
            Lang_Portuguese__Portugal_ = 79,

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
            /// <summary>
            /// The Romanian and Russian Moldova variants both use the region part "mo".
            /// </summary>
            [Description("ru-mo")]
            Lang_Russian__Republic_of_Moldova_ = 85,

            [Description("sz")]
            Lang_Sami__Lappish_ = 86,

            [Description("sr")]
            Lang_Serbian__Cyrillic_ = 87,
            /// <summary>
            /// Both Serbian members carry "sr"; the values 87 and 88 are the only difference
            /// between them.
            /// </summary>
            [Description("sr")]
            Lang_Serbian__Latin_ = 88,

            [Description("sk")]
            Lang_Slovak = 89,
            [Description("sl")]
            Lang_Slovenian = 90,
            [Description("sb")]
            Lang_Sorbian = 91,

            // Castillian / Spanish-speaking
            [Description("es")]
            Lang_Spanish__Spain_ = 92,
            /// <summary>
            /// Spanish is the largest block, nineteen members from 92 through 110; every one except
            /// the base "es" has a hyphenated region.
            /// </summary>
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
            /// <summary>
            /// Zulu holds the highest value, 124; because every value is explicit, a member added
            /// anywhere needs its own unused number.
            /// </summary>
            [Description("zu")]
            Lang_Zulu = 124
        }

        /// <summary>
        /// Unlike LanguageIdentifier, this enum names the value 0 as DeletePermanently, so
        /// default(eRegistryKeys) equals that member.
        /// </summary>
        public enum eRegistryKeys
        {
            // Has to match existing order
            DeletePermanently = 0,
            ExcludedFiles = 1,
            ExcludedFolders = 2,
            BackupFilesOfWindows = 3,
            DownloadedProgramFiles = 4,
            RecentlyUsedProgramsDocumentSettings = 5,
            LogFilesActivityTraces = 6,
            UnnecessaryFilesDotNet = 7,
            UnnecessaryFilesWPFFont = 8,
            TemporaryFiles = 9,
            ThumbnailCache = 10,
            ReportAndLogFiles = 11,
            OldPrefetchData = 12,
            /// <summary>
            /// Values rise by one with no gaps, so each option's number is its position in the
            /// list.
            /// </summary>
            NetworkPasswords = 13,
            OtherExplorerMRUs = 14,
            SearchAutoComplete = 15,
            TaskbarJumplist = 16,
            ChkdskFileFragments = 17,
            Clipboard = 18,
            DesktopShortcuts = 19,
            DNSCache = 20,
            MemoryDumps = 21,
            StartMenuShortcuts = 22,
            WindowsErrorReporting = 23,
            /// <summary>
            /// WindowsLogFiles holds the last value, 24.
            /// </summary>
            WindowsLogFiles = 24
        }
    }
}
