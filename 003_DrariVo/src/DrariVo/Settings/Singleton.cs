namespace DrariVo.Settings
{
    /// <summary>
    /// The chosen interface language (gqNH.AqN5) as these screens ask for it.
    /// </summary>
    public class Singleton
    {
        private readonly gqNH.AqN5 language;

        private Singleton(gqNH.AqN5 language)
        {
            this.language = language;
        }

        /// <summary>Null until a language is chosen (the splash sets it).</summary>
        public static Singleton getObject()
        {
            gqNH.AqN5 current = gqNH.AqN5.rqZp();
            return current == null ? null : new Singleton(current);
        }

        /// <summary>The language code, such as "en" or "de".</summary>
        public string getLanguage()
        {
            return language.bqZC();
        }
    }
}
