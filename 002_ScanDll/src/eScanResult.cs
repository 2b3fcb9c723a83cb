namespace ScanDll
{
    /// <summary>
    /// What PeFileReader.GetHeaderInformation and cScanFile.ScanFile report. The program's files
    /// name the same values under other names; those stand here as aliases of the same values.
    /// </summary>
    public enum eScanResult
    {
        /// <summary>The file could not be read or is no PE file.</summary>
        None = 0,
        NotScanned = None,

        /// <summary>The headers were read, so a signature was made.</summary>
        SignatureSuccess = 1,
        eBad = SignatureSuccess,
        TrustedFile = SignatureSuccess,
        Signed = SignatureSuccess,
        VirusDetected = SignatureSuccess,
        MalwareDetected = SignatureSuccess,

        /// <summary>The file is larger than cGlobal.nMaxFileSize, so it was not read.</summary>
        FileExcluded = 2,
        BadFile = FileExcluded,
        IsoSigned = FileExcluded
    }
}
