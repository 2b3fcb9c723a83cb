using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace WelteRo.Converters
{
    /// <summary>
    /// Left margin of 114.5 for every language except "ru", which moves it to 95; the bottom of 7
    /// is the same for both.
    /// </summary>
    public class CleanerActiveContainerMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Zero margin if the language manager is null or a call throws.
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    result = new Thickness(114.5, 0, 0, 7);
                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {
                        // A single-case switch; add further language codes here to give them their
                        // own offset.
                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "ru":
                                result = new Thickness(95, 0, 0, 7);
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
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
