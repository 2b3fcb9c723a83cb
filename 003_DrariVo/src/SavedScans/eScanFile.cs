namespace SavedScans
{
    /// <summary>
    /// Which saved results JunkScan.JunkScanner.GetManagerScanFigures reads for the overview's startup and uninstall figures: the
    /// scan file that the managers' last scan wrote.
    /// </summary>
    public enum eScanFile
    {
        ScanFile
    }
}
