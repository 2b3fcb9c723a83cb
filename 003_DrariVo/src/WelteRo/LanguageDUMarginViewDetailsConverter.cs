using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    /// <summary>
    /// Language-driven margin; only "ru", "it", "fr" and "nl" override the (16,0,0,2) default, and
    /// all other codes, including "de", keep it.
    /// </summary>
    public class LanguageDUMarginViewDetailsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    result = new Thickness(16, 0, 0, 2);


                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "ru":
                                // Bottom margin stays at 2 for "ru" and "fr", but is 0 for "it"
                                // and "nl".
                                result = new Thickness(-5, 0, 0, 2);
                                break;
                            case "it":
                                result = new Thickness(-10, 0, 0, 0);
                                break;
                            case "fr":
                                result = new Thickness(10, 0, 0, 2);
                                break;
                            case "nl":
                                result = new Thickness(10, 0, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Returns the value unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }


    }
}
