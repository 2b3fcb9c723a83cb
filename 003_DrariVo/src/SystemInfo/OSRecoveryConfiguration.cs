/*
 * Wraps a WMI recovery-configuration object; ToString returns only the base class's properties
 * text.
 */
using System.Management;

namespace SystemInfo
{
    class OSRecoveryConfiguration : WmiObject
    {
        public OSRecoveryConfiguration(ManagementBaseObject managementObject) : base(managementObject)
        {
            
        }

        public override string ToString()
        {
            string text = GetPropertiesText();

            return text;
        }
    }
}
