/*
 * Produces a left-margin Thickness keyed on the active UI language for WPF bindings, disregarding
 * the bound value. A missing language manager gives zero; otherwise the English baseline is set
 * first and a recognised code swaps in a negative left offset, with any exception caught after
 * that assignment.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    public class LanguageMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    // English and unrecognised codes get left 22, bottom 2; every overriding case
                    // below sets bottom to 0.
                    result = new Thickness(22, 0, 0, 2);

                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            // Example: "de" moves from the baseline's left 22 to -9, a 31-unit
                            // shift.
                            case "de":
                                result = new Thickness(-9, 0, 0, 0);
                                break;
                            case "ru":
                                break;
                            case "ja":
                                break;
                            case "fr":
                            case "it":
                            case "es":
                                result = new Thickness(-20, 0, 0, 0);
                                break;
                            case "nl":
                            case "fi":
                            case "sv":
                            case "ptbr":
                                result = new Thickness(-25, 0, 0, 0);
                                break;
                            // "ru" and "ja" above keep the baseline; "no" and "da" share left -19.
                            case "no":
                            case "da":
                                result = new Thickness(-19, 0, 0, 0);
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Returns the value unchanged; there is no reverse mapping from a margin.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }


    }
}
