namespace i6kl
{
    using System;

    public partial class MainWindow
    {
        public partial class OfflineFileRow
        {
            /// <summary>
            /// Write-only property: it has no getter, so bindings and code can assign Text but
            /// never read it back.
            /// </summary>
            public string Text
            {
                set { _FileName = value; }
            }
        }

        public class EntryInfo
        {
            public string Name { get; set; }

            public string Value { get; set; }

            public string Path { get; set; }

            public string Details { get; set; }

            public string Status { get; set; }
        }

        public class LogItem
        {
            public string Name { get; set; }

            /// <summary>
            /// Unless assigned, Date stays DateTime.MinValue.
            /// </summary>
            public DateTime Date { get; set; }
        }

        public class ModuleInfo
        {
            /// <summary>
            /// WPF binding paths are case-sensitive, so bindings to this record must use the
            /// lowercase name and version exactly.
            /// </summary>
            public string name { get; set; }

            public string version { get; set; }

            public string Location { get; set; }

            public string Description { get; set; }
        }
    }
}
