namespace WelteRo
{
    /// <summary>
    /// The program's chosen interface language (gqNH.AqN5) as the WelteRo converters reach it;
    /// null until a language is chosen.
    /// </summary>
    public static class Program
    {
        public static gqNH.AqN5 languagemanager
        {
            get
            {
                return gqNH.AqN5.rqZp();
            }
        }

        /// <summary>The code of the chosen language, in lower case ("en", "ptbr").</summary>
        public static string GetActiveLanguageCode(this gqNH.AqN5 language)
        {
            return language.bqZC();
        }
    }
}
