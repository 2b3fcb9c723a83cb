/*
 * Holds a scan's options as settable properties. The constructor turns every switch on, picks
 * DeepScan and starts an empty quarantine list. IsFileScanOn reads back AIToggle.
 */
using System.Collections.Generic;

namespace DrariVo.Module
{
    public class ScanSettings
    {
        public ScanSettings()
        {
            ScanType = pee.pex.eScanType.DeepScan;
            AIToggle = true;
            ScanRegistry = true;
            ScanMemory = true;
            ScanWindowsSettings = true;
            ScanCookies = true;
            // Starts empty rather than null, so callers can add entries without a null check.
            Quarentined = new List<KeyValuePair<string, int>>();
        }
        public pee.pex.eScanType ScanType { get; set; }
        public bool AIToggle { get; set; }
        public bool ScanCookies { get; set; }
        public bool ScanRegistry { get; set; }
        public bool ScanMemory { get; set; }
        public bool ScanWindowsSettings { get; set; }
        public List<KeyValuePair<string, int>> Quarentined { get; set; }

        /// <summary>The file scan switch (AIToggle), under the name the main window uses.</summary>
        public bool IsFileScanOn()
        {
            return AIToggle;
        }
    }
}
