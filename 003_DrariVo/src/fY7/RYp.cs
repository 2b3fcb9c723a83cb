namespace fY7
{
    /// <summary>
    /// The last scan as the settings database keeps it (LastScanLog): its date, what it found,
    /// what it fixed, the threat level, the objects scanned, the time it took and its log file.
    /// </summary>
    public class RYp
    {
        private int status;
        private int problemsFound;
        private string scanDate;
        private int fixedCount;
        private int threatLevel;

        public int TotalFixedCount { get; set; }
        public string LogPath { get; set; }
        public int DbVersion { get; set; }
        public int ObjectScanned { get; set; }
        public string TimeElapsed { get; set; }

        /// <summary>1 when the scan found something, 2 when it found nothing, 0 before any scan.</summary>
        public void PT3(int value)
        {
            status = value;
        }

        /// <summary>The problems the scan found.</summary>
        public int yYj()
        {
            return problemsFound;
        }

        public void mTH(int value)
        {
            problemsFound = value;
        }

        /// <summary>The date of the scan, as shown ("not scanned yet" before any scan).</summary>
        public string cYP()
        {
            return scanDate;
        }

        public void pTn(string value)
        {
            scanDate = value;
        }

        /// <summary>The problems fixed after that scan.</summary>
        public int yYM()
        {
            return fixedCount;
        }

        public void MTY(int value)
        {
            fixedCount = value;
        }

        /// <summary>
        /// The items of that scan the user chose to ignore; LastScanLog keeps no such count, so it
        /// is 0 (as ScanReports.ScanSummary's, which nothing sets either).
        /// </summary>
        public int GetIgnoredCount()
        {
            return 0;
        }

        /// <summary>The threat level of the scan.</summary>
        public int GetThreatLevel()
        {
            return threatLevel;
        }

        public void pTv(int value)
        {
            threatLevel = value;
        }
    }
}
