using System.Collections.Generic;

namespace ScanDll
{
    /// <summary>
    /// Settings the program gives the scanner before a scan, and the scanner's shared logger.
    /// </summary>
    public static class cGlobal
    {
        /// <summary>Folder the unpacker writes unpacked copies to.</summary>
        public static string ExtractionPath;

        /// <summary>The external unpacker, run as: exe "source" "ExtractionPath" "name".</summary>
        public static string UnpackerExePath;

        public static string LogPath;

        public static string LogFileName = "ScanDll.log";

        /// <summary>Set by cScanFile.ScanFileForAllDetails.</summary>
        public static bool GetAllDetails;

        /// <summary>Entry-point signatures (as cScanFile.Signature) of setup programs.</summary>
        public static List<ulong> lsSetupSignatures;

        /// <summary>Strings whose presence in a file marks it as a setup program.</summary>
        public static List<string> lsSetupStrings;

        /// <summary>Files larger than this many bytes are not read; 0 means no limit.</summary>
        public static long nMaxFileSize;

        private static cLogger m_oLogger;

        /// <summary>
        /// A cLogger takes LogPath when it is made, so a new one is made whenever LogPath has
        /// changed since, and the log goes where the program last pointed it.
        /// </summary>
        public static cLogger oLogger
        {
            get
            {
                if (m_oLogger == null || m_oLogger.LogPath != LogPath)
                {
                    m_oLogger = new cLogger();
                }
                return m_oLogger;
            }
        }
    }
}
