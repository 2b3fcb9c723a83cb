using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    /// <summary>
    /// Details-view header margin; only "ru", "fr" and "de" override the left offset of 26.
    /// </summary>
    public class LanguageHeaderMarginViewDetailsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    result = new Thickness(26, 0, 0, 7);


                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "ru":
                                result = new Thickness(15, 0, 0, 7);
                                break;
                            case "fr":
                                result = new Thickness(20, 0, 0, 7);
                                break;
                            // "de" moves the header to 105, far to the right of the other
                            // languages.
                            case "de":
                                result = new Thickness(105, 0, 0, 7);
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
