/*
 * Builds lists of selectable interface languages. Each entry pairs a flag bitmap, its bare file
 * name, a display name and a LanguageIdentifier value. An instance works as a holder:
 * LoadLanguageDetails or LoadSupportedLanguageDetails appends entries to that instance's
 * LanguageList. Each entry is itself a cLanguageSettings whose own list stays empty. Neither
 * loader clears the list first, so calling one twice, or calling both, leaves duplicate entries;
 * calling both gives 17. A failure while building an entry is caught and its message passed to
 * bDP.yDo.YDJ, and the entries already added are kept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;


namespace DrariVo

{
    public class cLanguageSettings
    {
        #region

        /// <summary>
        /// Image and ImageName are set independently, and nothing here keeps them in step.
        /// </summary>
        public BitmapImage Image
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Holds only the bare flag file name, such as "german_flag.bmp", not the relative path
        /// used to load Image.
        /// </summary>
        string imageName;
        /// <summary>
        /// The loaders store a display name here, such as "Deutsch (German)", rather than a culture
        /// code.
        /// </summary>
        public string Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        string culture;
        public Definitions.Enumerations.LanguageIdentifier LanguageId
        {
            get { return languageId; }
            set { languageId = value; }
        }

        Definitions.Enumerations.LanguageIdentifier languageId;
        /// <summary>
        /// The getter returns the stored list reference itself, so Add calls made through it change
        /// this instance's own list. The setter replaces that list and accepts null.
        /// </summary>
        public List<cLanguageSettings> LanguageList
        {
            get
            {
                List<cLanguageSettings> list = languageList;
                return list;
            }
            set { languageList = value; }
        }

        public string ImageName
        {
            get { return imageName; }
            set { imageName = value; }
        }

        BitmapImage image;
        List<cLanguageSettings> languageList = new List<cLanguageSettings>();

        #endregion

        /// <summary>
        /// Leaves Image, ImageName and Culture null and LanguageId at the enum's zero value;
        /// LanguageList is still an empty, non-null list.
        /// </summary>
        public cLanguageSettings()
        {

        }

        /// <summary>
        /// Assigns all four values through the properties; the new entry's own LanguageList starts
        /// empty.
        /// </summary>
        public cLanguageSettings(BitmapImage flagImage,
            string flagImageName,
            string cultureName,
            Definitions.Enumerations.LanguageIdentifier language)
        {
            Image = flagImage;
            ImageName = flagImageName;
            Culture = cultureName;
            LanguageId = language;
        }

        /// <summary>
        /// Appends thirteen entries in a fixed order, English first and Russian last, so positions
        /// in LanguageList follow this sequence. Each image URI is relative and points two folders
        /// up into Images, while ImageName repeats only its last segment.
        /// </summary>
        public void LoadLanguageDetails()
        {
            try
            {
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\english_flag.bmp", UriKind.Relative)), @"english_flag.bmp", "English", Definitions.Enumerations.LanguageIdentifier.Lang_English));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\danish_flag.bmp", UriKind.Relative)), @"danish_flag.bmp", "Danske (Danish)", Definitions.Enumerations.LanguageIdentifier.Lang_Danish));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\dutch_flag.bmp", UriKind.Relative)), @"dutch_flag.bmp", "Nederlands (Dutch)", Definitions.Enumerations.LanguageIdentifier.Lang_Dutch__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\french_flag.bmp", UriKind.Relative)), @"french_flag.bmp", "Français (French)", Definitions.Enumerations.LanguageIdentifier.Lang_French__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\german_flag.bmp", UriKind.Relative)), @"german_flag.bmp", "Deutsch (German)", Definitions.Enumerations.LanguageIdentifier.Lang_German__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\italian_flag.bmp", UriKind.Relative)), @"italian_flag.bmp", "Italiano (Italian)", Definitions.Enumerations.LanguageIdentifier.Lang_Italian__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\japanese_flag.bmp", UriKind.Relative)), @"japanese_flag.bmp", "日本語 (Japanese)", Definitions.Enumerations.LanguageIdentifier.Lang_Japanese));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\norwegian_flag.bmp", UriKind.Relative)), @"norwegian_flag.bmp", "Norsk (Norwegian)", Definitions.Enumerations.LanguageIdentifier.Lang_Norwegian__Nynorsk_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\portuguese_flag.bmp", UriKind.Relative)), @"portuguese_flag.bmp", "Português Brasileiro (Portuguese)", Definitions.Enumerations.LanguageIdentifier.Lang_Portuguese__Brazil_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\spanish_flag.bmp", UriKind.Relative)), @"spanish_flag.bmp", "Español (Spanish)", Definitions.Enumerations.LanguageIdentifier.Lang_Spanish__Spain_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\swedish_flag.bmp", UriKind.Relative)), @"swedish_flag.bmp", "Svenska (Swedish)", Definitions.Enumerations.LanguageIdentifier.Lang_Swedish));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\finnish_flag.bmp", UriKind.Relative)), @"finnish_flag.bmp", "Suomi (Finnish)", Definitions.Enumerations.LanguageIdentifier.Lang_Finnish));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\russian_flag.bmp", UriKind.Relative)), @"russian_flag.bmp", "Русский (Russian)", Definitions.Enumerations.LanguageIdentifier.Lang_Russian));
            }
            catch (Exception ex)
            {
                // If one entry throws, the entries before it stay in the list and the rest are
                // skipped. Only the exception message, tagged with the class name, is passed on.
                bDP.yDo.YDJ(string.Format("{0}|f_LoadLanguageDetails()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }

        /// <summary>
        /// Appends a four-entry subset (English, French, German, Japanese), built exactly as the
        /// matching entries in LoadLanguageDetails.
        /// </summary>
        public void LoadSupportedLanguageDetails()
        {
            try
            {
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\english_flag.bmp", UriKind.Relative)), @"english_flag.bmp", "English", Definitions.Enumerations.LanguageIdentifier.Lang_English));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\french_flag.bmp", UriKind.Relative)), @"french_flag.bmp", "Français (French)", Definitions.Enumerations.LanguageIdentifier.Lang_French__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\german_flag.bmp", UriKind.Relative)), @"german_flag.bmp", "Deutsch (German)", Definitions.Enumerations.LanguageIdentifier.Lang_German__Standard_));
                LanguageList.Add(new cLanguageSettings(new BitmapImage(new Uri(@"..\..\Images\japanese_flag.bmp", UriKind.Relative)), @"japanese_flag.bmp", "日本語 (Japanese)", Definitions.Enumerations.LanguageIdentifier.Lang_Japanese));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|f_LoadLanguageDetails()|Error:{1}", "cLanguageSettings", ex.Message));
            }
        }
    }


}
