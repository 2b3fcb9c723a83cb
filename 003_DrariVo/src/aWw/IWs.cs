using System.Runtime.InteropServices;

namespace aWw
{
    /// <summary>
    /// One driver as the driver-updater SDK reports it (scan, update, backup and restore lists).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct IWs
    {
        public string driverName;
        public string category;
        /// <summary>Category number, for the category icon.</summary>
        public int YWe;
        /// <summary>Installed version.</summary>
        public string NWG;
        /// <summary>Provider of the driver.</summary>
        public string wWB;
        /// <summary>Install date as shown.</summary>
        public string RWp;
        /// <summary>Status text the driver's state is read from.</summary>
        public string BWF;
        public int GWz;
        /// <summary>Hardware id.</summary>
        public string YWb;
        /// <summary>Device name of the exclusion list.</summary>
        public string LWj;
        /// <summary>High and low halves of the driver date, and the date they make.</summary>
        public uint lWI;
        public uint NWm;
        public long SWY;
        /// <summary>0 when the driver needs no update.</summary>
        public int TWH;
        public int tW5;
        public int RkS;
        /// <summary>Kind of the driver record (13: not listed for update) and whether it is hidden (1).</summary>
        public uint wWE;
        public int eWa;
        /// <summary>The device instance the driver is installed for.</summary>
        public string DeviceInstanceId;
    }
}
