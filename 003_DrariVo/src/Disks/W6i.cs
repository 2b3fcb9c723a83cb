using System;
using System.Management;

namespace Disks
{
    /// <summary>The system's disks: whether one of them is a solid-state drive.</summary>
    public static class W6i
    {
        /// <summary>
        /// True when a physical disk reports itself a solid-state drive (MediaType 4 of
        /// MSFT_PhysicalDisk, Windows 8 and later); model is that disk's name, empty when none is.
        /// </summary>
        public static bool Q6a(out string model)
        {
            model = string.Empty;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\Microsoft\Windows\Storage", "SELECT FriendlyName, MediaType FROM MSFT_PhysicalDisk"))
                {
                    foreach (ManagementBaseObject disk in searcher.Get())
                    {
                        if (Convert.ToInt32(disk["MediaType"]) == 4)
                        {
                            model = Convert.ToString(disk["FriendlyName"]);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("W6i|Q6a()|Exception :" + ex.Message);
            }
            return false;
        }
    }
}
