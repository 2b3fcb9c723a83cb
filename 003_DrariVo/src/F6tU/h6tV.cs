using System.IO;

namespace F6tU
{
    /// <summary>
    /// The program's constants and shared state: its launch switches, its common key, its logger,
    /// the files of the driver updater and the progress of a driver backup or restore.
    /// </summary>
    public static class h6tV
    {
        /// <summary>The argument that ends the program at once.</summary>
        public static string t6tF = "/exit";

        /// <summary>The argument "delay=N" that makes the program wait N seconds before starting.</summary>
        public static string b6tp = "delay=";

        /// <summary>The logger of the program's classes: it writes the program's log file.</summary>
        public static JdY.RdI k6tA = new JdY.RdI();

        /// <summary>The program's key shared by all users, below HKEY_LOCAL_MACHINE.</summary>
        public static string GetCommonKey()
        {
            return cqVA.pqVB.GqUe();
        }

        /// <summary>A string of the interface.</summary>
        public static string LoadString(string key)
        {
            return vqdk.IqdW.LoadString(key);
        }

        /// <summary>A size or count as shown: never below zero.</summary>
        public static long NotBelowZero(long value)
        {
            return value < 0 ? 0 : value;
        }

        #region Driver updater

        /// <summary>The folder of the driver updater's files, under the program's data folder.</summary>
        public static string DriversFolder
        {
            get { return Path.Combine(bDP.yDo.DataFolder(), "Drivers"); }
        }

        /// <summary>The drivers found by the last scan.</summary>
        public static string ScannedDriversFile
        {
            get { return Path.Combine(DriversFolder, "scanned.dat"); }
        }

        /// <summary>The drivers chosen for update, by position.</summary>
        public static string SelectedDriversFile
        {
            get { return Path.Combine(DriversFolder, "selected.dat"); }
        }

        /// <summary>The drivers backed up.</summary>
        public static string BackupDriversFile
        {
            get { return Path.Combine(DriversFolder, "backup.dat"); }
        }

        /// <summary>The exclusion list of the driver updater: the devices whose updates are not listed.</summary>
        public static string DeviceExclusionsFile
        {
            get { return Path.Combine(DriversFolder, "devices.xml"); }
        }

        /// <summary>The identifier the driver updater's SDK is called with: the program's name.</summary>
        public static string SdkIdentifier()
        {
            return cqVA.pqVB.ProductName;
        }

        /// <summary>
        /// The marks the driver-updater SDK puts in a driver's status text (IWs.BWF) for the four
        /// kinds of driver the updater tracks apart. The SDK defines them; its stand-in gives
        /// no status text, so they stay unset here.
        /// </summary>
        public static string P6tP;
        public static string x6tJ;
        public static string x6tu;
        public static string L6t3;

        /// <summary>The positions of the driver being worked on.</summary>
        public static int W6tn;
        public static int Y6t0;
        public static int k6tx;
        public static int o6te;

        public static bool F6tH;
        public static bool I6th;
        public static bool U6ti;
        public static bool Y6t5;
        public static bool c6tE;
        public static bool m6tv;
        public static bool u6tM;
        public static bool u6ta;

        /// <summary>The progress of a driver backup or restore: how many are done of how many.</summary>
        public static DriverProgress q6tl = new DriverProgress();

        public class DriverProgress
        {
            private int done;
            private int total;

            public int NqhL()
            {
                return done;
            }

            public void SetDone(int value)
            {
                done = value;
            }

            public int vqhS()
            {
                return total;
            }

            /// <summary>Starts a run of total drivers: none done yet.</summary>
            public void Start(int value)
            {
                total = value;
                done = 0;
            }
        }

        #endregion
    }
}
