/*
 * Wraps a WMI operating-system object and adds nothing to WmiObject.
 */
using System.Management;

namespace SystemInfo
{
    class OS
        : WmiObject
    {
        public OS(ManagementBaseObject managementObject)
            : base(managementObject)
        {
        }
    }
}
