using System;
using System.Xml.Serialization;

namespace DriverExclusions
{
    /// <summary>
    /// One device of the driver exclusion list (a "device" element of the list's XML file).
    /// </summary>
    [Serializable]
    public class ExcludedDevice
    {
        /// <summary>Device name.</summary>
        public string E63G { get; set; }

        public string HardwareIdentifier { get; set; }

        /// <summary>The device name under the list's other spelling.</summary>
        [XmlIgnore]
        public string driverName { get { return E63G; } set { E63G = value; } }

        /// <summary>The hardware id under the list's other spelling.</summary>
        [XmlIgnore]
        public string hardwareID { get { return HardwareIdentifier; } set { HardwareIdentifier = value; } }

        public string installedVersion { get; set; }

        public string latestAvailableVersion { get; set; }
    }
}
