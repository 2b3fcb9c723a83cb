/*
 * Supplies a WPF binding with a margin Thickness picked by the active UI language, ignoring the
 * bound value entirely. Convert starts from zero, switches to an English baseline once
 * Program.languagemanager exists, then lets the language code override that baseline; any
 * exception leaves whichever value was last assigned.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelteRo
{
    public class LanguageDUMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = new Thickness(0, 0, 0, 0);

            try
            {
                //This is a "catch all" if the Program Language Manager is not defined! We will simply set the default value to be used...
                if (Program.languagemanager != null)
                {
                    // English baseline, also used for any code not listed below: left -10, bottom
                    // 2. Because it is assigned before the code is read, a null code or a throw
                    // from the manager still yields this value rather than zero.
                    result = new Thickness(-10, 0, 0, 2);


                    //If not using English, apply more the stacker Margin, if not English
                    if (Program.languagemanager.GetActiveLanguageCode().ToLower() != "en")
                    {

                        // Codes are lowercased first, so "DE" matches "de"; unmatched codes fall
                        // through with the baseline.
                        switch (Program.languagemanager.GetActiveLanguageCode().ToLower())
                        {
                            case "de":
                                result = new Thickness(-9, 0, 0, 0);
                                break;
                            // "ru" and "ja" break without assignment and so keep the English
                            // baseline.
                            case "ru":
                                break;
                            case "ja":
                                break;
                            case "fr":
                            case "es":
                                result = new Thickness(-20, 0, 0, 2);
                                break;
                            case "it":
                                result = new Thickness(-30, 0, 0, 0);
                                break;
                            case "nl":
                            case "fi":
                            case "sv":
                            case "ptbr":
                                result = new Thickness(-25, 0, 0, 0);
                                break;
                            case "no":
                                result = new Thickness(-19, 0, 0, 0);
                                break;
                            case "da":
                                result = new Thickness(-19, 0, 0, 2);
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
