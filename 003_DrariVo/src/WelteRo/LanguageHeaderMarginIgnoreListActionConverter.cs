using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    /// <summary>
    /// Ignore-list action header; the left offset is 51, and "ru" removes it to 0. The top margin
    /// of 1 stays for both.
    /// </summary>
    public class LanguageHeaderMarginIgnoreListActionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Zero margin on every side if the manager is null or a call throws.
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    result = new Thickness(51, 1, 0, 0);
                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "ru":
                                result = new Thickness(0, 1, 0, 0);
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
