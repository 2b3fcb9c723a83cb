/*
 * Maps the active UI language to a header margin Thickness for a WPF binding; the bound value,
 * target type and parameter are not used. Convert yields zero when Program.languagemanager is
 * null, otherwise a baseline of bottom 7 whose left offset is replaced per language code;
 * exceptions are swallowed after the baseline is set.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    public class LanguageHeaderMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    // Baseline for English and unlisted codes; every case below also keeps the
                    // bottom at 7 and only shifts the left edge, e.g. "no" moves it 13 units left,
                    // "it" 5 units right.
                    result = new Thickness(0, 0, 0, 7);
                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "de":
                                result = new Thickness(4, 0, 0, 7);
                                break;
                            // "ru", "es" and "ja" all end with the same value as the baseline: the
                            // first two reassign it explicitly, "ja" just breaks.
                            case "ru":
                                result = new Thickness(0, 0, 0, 7);
                                break;
                            case "ja":
                                break;
                            case "sv":
                                result = new Thickness(-5, 0, 0, 7);
                                break;
                            case "no":
                                result = new Thickness(-13, 0, 0, 7);
                                break;
                            case "fr":
                                result = new Thickness(-10, 0, 0, 7);
                                break;
                            case "es":
                                result = new Thickness(0, 0, 0, 7);
                                break;
                            case "it":
                                result = new Thickness(5, 0, 0, 7);
                                break;
                            case "fi":
                                result = new Thickness(-8, 0, 0, 7);
                                break;
                            case "nl":
                                result = new Thickness(-12, 0, 0, 7);
                                break;
                            case "ptbr":
                                result = new Thickness(4, 0, 0, 7);
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// One-way only: hands the incoming value straight back without turning a margin into
        /// anything else.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
