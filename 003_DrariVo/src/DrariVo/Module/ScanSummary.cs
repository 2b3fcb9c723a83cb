/*
 * Carries a finished scan's results as plain get/set properties with no logic; counts start at
 * zero and strings at null until set.
 */
namespace DrariVo.Module
{
    public class ScanSummary
    {
        public string LogPath { get; set; }
        public int ThreatCount { get; set; }
        public string ThreatName { get; set; }
        public int TotalScanCount { get; set; }
        public int TotalFixedCount { get; set; }
        public int TotalThreatCount { get; set; }
        public int DbVersion { get; set; }
        public int AvProductState { get; set; }
        public int ObjectScanned { get; set; }
        public string TimeElapsed { get; set; }
    }
}
