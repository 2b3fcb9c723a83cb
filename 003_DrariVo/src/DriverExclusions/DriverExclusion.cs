using System.Runtime.InteropServices;

namespace DriverExclusions
{
    /// <summary>
    /// One entry of the driver-updater SDK's exclusion list.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DriverExclusion
    {
        /// <summary>Driver name.</summary>
        public string driverName;
    }
}
