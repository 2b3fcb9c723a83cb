using System.Runtime.InteropServices;

namespace NkV
{
    /// <summary>
    /// One driver backup as the driver-updater SDK lists it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct Pkd
    {
        /// <summary>Path of the backup archive.</summary>
        public string NkD;
        /// <summary>Name of the backup.</summary>
        public string akU;
    }
}
