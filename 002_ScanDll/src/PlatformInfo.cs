namespace ScanDll
{
    /// <summary>Processor and file platforms that PeFileReader reports.</summary>
    public static class PlatformInfo
    {
        public enum ePlatform
        {
            X86,
            X64,
            Unknown
        }

        public enum eFilePlateform
        {
            Unknown,
            X86,
            X64
        }
    }
}
