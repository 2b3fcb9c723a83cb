using System.Runtime.InteropServices;

namespace ckX
{
    /// <summary>
    /// One entry of the driver-updater SDK's exclusion list.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct pkk
    {
        /// <summary>Driver name.</summary>
        public string Dkw;
    }
}
