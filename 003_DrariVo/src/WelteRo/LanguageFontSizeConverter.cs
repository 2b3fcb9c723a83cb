/*
 * Returns a font size chosen from the lowercased string that AqN5.rqZp().YqNf() gives; the bound
 * value and the parameter are ignored.
 */
using System;
using System.Windows.Data;
using gqNH;

namespace WelteRo
{
    public class LanguageFontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // 13 is the result for "en", for "ja", for any code not listed, when rqZp() returns
            // null, and when any call throws, since the catch below swallows every exception.
            int size = 13;
            try
            {
                if (AqN5.rqZp() != null)
                {
                    if (AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        string language;
                        // Example: "RU" lowercases to "ru" and gives 9; "es" or "it" give 10,
                        // "ptbr" gives 11, and "no" or "da" give 12.
                        switch ((language = AqN5.rqZp().YqNf().ToLower()))
                        {
                            case "ru":
                                size = 9;
                                break;

                            case "sv":
                            case "fi":
                            case "ptbr":
                                size = 11;
                                break;

                            case "ja":
                                break;

                            case "es":
                            case "it":
                                size = 10;
                                break;

                            case "de":
                            case "fr":
                            case "nl":
                                size = 11;
                                break;

                            case "no":
                            case "da":
                                size = 12;
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }
            return size;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack hands the value back unchanged.
            return value;
        }
    }
}
