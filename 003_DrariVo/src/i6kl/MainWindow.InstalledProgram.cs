namespace i6kl
{
    public partial class MainWindow
    {
        /// <summary>
        /// One installed program of the software-change watch: found in the uninstall entries of
        /// a registry root, compared with the last list by name to tell installs and removals.
        /// </summary>
        public class InstalledProgram
        {
            private string rootName;
            private string publisher;

            public string name { get; set; }

            public string version { get; set; }

            public string FilePath { get; set; }

            /// <summary>Kind of entry, as prefType text (PREF_APP for a program).</summary>
            public string type { get; set; }

            /// <summary>Name of the registry root the entry was read from.</summary>
            public string GetRootName()
            {
                return rootName;
            }

            public void SetRootName(string value)
            {
                rootName = value;
            }

            /// <summary>The Publisher value of the entry.</summary>
            public string GetPublisher()
            {
                return publisher;
            }

            public void SetPublisher(string value)
            {
                publisher = value;
            }
        }
    }
}
