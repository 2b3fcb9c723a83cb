/*
 * Wraps a WMI management object, with all behaviour left to the WmiObject base.
 */
using System.Management;

namespace SystemInfo
{
    class OSRecoveryConfigurationDataBasicBlockingOperatingSystemDevice : WmiObject
    {
        public OSRecoveryConfigurationDataBasicBlockingOperatingSystemDevice(ManagementBaseObject managementObject) : base(managementObject)
        {
            

        }
    }
}
