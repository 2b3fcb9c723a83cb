using System;
using System.IO;

namespace bDP
{
    /// <summary>
    /// The program's log and its folders: every line goes to the log file under the program's
    /// data folder, the same file the JdY.RdI loggers write.
    /// </summary>
    public static class yDo
    {
        public const string LogFolderName = "Logs";
        public const string LogFileName = "APCLog.txt";

        private static readonly object logLock = new object();

        /// <summary>
        /// The program's data folder under the user's application data, created when missing.
        /// </summary>
        public static string DataFolder()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), cqVA.pqVB.GetCompanyName(), cqVA.pqVB.ProductName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The folder of the log file.</summary>
        public static string LogFolder()
        {
            return Path.Combine(DataFolder(), LogFolderName);
        }

        /// <summary>The temporary folder that downloads are saved in.</summary>
        public static string DownloadFolder()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Appends one time-stamped line to the log file. A failure to write is not passed on:
        /// logging never stops the caller.
        /// </summary>
        public static void YDJ(string message)
        {
            try
            {
                lock (logLock)
                {
                    string folder = LogFolder();
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, LogFileName), DateTime.Now + "|" + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes text to a file: the folder is created first when createFolder is set, and the
        /// text is appended when append is set, else the file is replaced.
        /// </summary>
        public static void QDu(string text, string path, bool createFolder, bool append)
        {
            try
            {
                string folder = Path.GetDirectoryName(path);
                if (createFolder && !string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                if (append)
                {
                    File.AppendAllText(path, text);
                }
                else
                {
                    File.WriteAllText(path, text);
                }
            }
            catch (Exception ex)
            {
                YDJ("yDo|QDu()|Exception :" + ex.Message);
            }
        }

        /// <summary>The Windows version the program runs on.</summary>
        public static pee.pex.eOS qDa()
        {
            Version version = Environment.OSVersion.Version;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return pee.pex.eOS.other;
            }
            if (version.Major >= 10)
            {
                return pee.pex.eOS.Windows_10;
            }
            if (version.Major == 6 && version.Minor == 1)
            {
                return pee.pex.eOS.Windows_7;
            }
            if (version.Major == 6 && version.Minor >= 2)
            {
                return pee.pex.eOS.Windows_8;
            }
            return pee.pex.eOS.other;
        }
    }
}
