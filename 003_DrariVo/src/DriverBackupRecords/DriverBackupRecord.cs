using System.Runtime.InteropServices;

namespace DriverBackupRecords
{
    /// <summary>
    /// One driver backup as the driver-updater SDK lists it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DriverBackupRecord
    {
        /// <summary>Path of the backup archive.</summary>
        public string Path;
        /// <summary>Name of the backup.</summary>
        public string Name;
    }
}
