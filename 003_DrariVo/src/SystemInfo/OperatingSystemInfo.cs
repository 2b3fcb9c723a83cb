/*
 * Wraps a WMI operating-system object and also keeps its OEMStringArray property, flattened to one
 * lower-case string by the base class's ConvertToString; ToString returns the base properties
 * text.
 */
using System;
using System.Management;

namespace SystemInfo
{
    class OperatingSystemInfo: WmiObject
    {
        public string OEMStringArray
        {
            get
            {
                return this.oemStringArray;
            }
            set
            {
                this.oemStringArray = value;
            }
        }

        public OperatingSystemInfo(ManagementBaseObject managementObject) : base(managementObject)
        {
            object oemStrings = managementObject["OEMStringArray"];

            // When the property is absent or null, OEMStringArray stays null.
            if (oemStrings != null)
            {
                this.OEMStringArray = ConvertToString(oemStrings).ToLower();
            }
        }

        public override string ToString()
        {
            string text = GetPropertiesText();

            return text;
        }

        private string oemStringArray;
    }
}
