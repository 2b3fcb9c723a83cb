/*
 * Collects adapter hardware addresses by asking each device driver directly rather than reading
 * them from WMI. GetAdapterMacAddresses lists physical adapters through WMI, builds a device path
 * from each PNP device ID and passes it to QueryMacAddress. GetAllMacAddresses does the same for
 * every interface ID reported by NetworkInterface. QueryMacAddress opens the device through
 * NativeMethods, requests six address bytes with DeviceIoControl, and returns them as
 * dash-separated lowercase hex or as an empty string. The two public methods format their results
 * differently: one returns a list of strings without dashes, the other returns a single
 * "||"-joined string that keeps the dashes.
 */
using Interop;
using SystemInfo;
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;

namespace NetworkInfo
{
    class MacAddressReader
    {
        public static List<string> GetAdapterMacAddresses()
        {
            List<string> macAddresses = null;

            // The query excludes adapters without a MAC address and any whose PNPDeviceID starts
            // with ROOT or USB, leaving only devices enumerated on other buses.
            const string query =
                         "SELECT * FROM Win32_NetworkAdapter " +
                         "WHERE (MACAddress IS NOT NULL) " +
                         "AND (NOT (PNPDeviceID LIKE 'ROOT%')) " +
                         "AND (NOT (PNPDeviceID LIKE 'USB%'))";
            
            const string pnpDeviceIdProperty = "PNPDeviceID";
            const string captionProperty = "Caption";
            const string descriptionProperty = "Description";
            const string physicalAdapterProperty = "PhysicalAdapter";
            const string systemNameProperty = "SystemName";
            const string macAddressProperty = "MACAddress";
            const string permanentAddressProperty = "PermanentAddress";
            const string productNameProperty = "ProductName";
            try
            {
                macAddresses = new List<string>();

                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection adapters = searcher.Get())
                    {
                        foreach (ManagementObject adapter in adapters)
                        {
                            try
                            {
                                // If the property is null, ToLower throws. The per-adapter catch
                                // below then skips that adapter silently.
                                string PNPDeviceID = WmiHelper.GetPropertyValue<string>(adapter, pnpDeviceIdProperty, string.Empty).ToLower().Trim();

                                try
                                {
                                    string SystemName = WmiHelper.GetPropertyValue<string>(adapter, systemNameProperty, string.Empty);
                                    string Caption = WmiHelper.GetPropertyValue<string>(adapter, captionProperty, string.Empty);
                                    string Description = WmiHelper.GetPropertyValue<string>(adapter, descriptionProperty, string.Empty);
                                    string ProductName = WmiHelper.GetPropertyValue<string>(adapter, productNameProperty, string.Empty);
                                    string PhysicalAdapter = WmiHelper.GetPropertyValue<string>(adapter, physicalAdapterProperty, string.Empty);
                                    string MACAddress = WmiHelper.GetPropertyValue<string>(adapter, macAddressProperty, string.Empty);
                                    string PermanentAddress = WmiHelper.GetPropertyValue<string>(adapter, permanentAddressProperty, string.Empty);

                                    StringBuilder sb = new StringBuilder("\r\n============" +
                                        "\r\nNetworkAdpater:" +
                                        "\r\n============");

                                    sb.Append(string.Format("\r\nSystemName:{0}", SystemName));
                                    sb.Append(string.Format("\r\nCaption:{0}", Caption));
                                    sb.Append(string.Format("\r\nDescription:{0}", Description));
                                    sb.Append(string.Format("\r\nProductName:{0}", ProductName));
                                    sb.Append(string.Format("\r\nPhysicalAdapter:{0}", PhysicalAdapter));
                                    sb.Append(string.Format("\r\nMACAddress:{0}", MACAddress));
                                    sb.Append(string.Format("\r\nPermanentAddress:{0}", PermanentAddress));
                                    sb.Append(string.Format("\r\nPNPDeviceID:{0}", PNPDeviceID));
                                    sb.Append("\r\n============");

                                    sb.Remove(0, sb.Length - 1);
                                    sb = null;
                                }
                                catch { }

                                // Only adapters with a non-empty device ID reach the driver query,
                                // and isPnpDeviceId is set so the ID is rewritten into a device
                                // interface path.
                                if (!string.IsNullOrEmpty(PNPDeviceID))
                                {
                                    string macAddress = QueryMacAddress(PNPDeviceID, true);

                                    if (!string.IsNullOrEmpty(macAddress))
                                        macAddresses.Add(macAddress.Replace("-", ""));
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }

            // The list is created at the start of the try block, so the method returns an empty
            // list rather than null when the query fails or finds nothing.
            return macAddresses;
        }

        /// <summary>
        /// Exceptions from building the path or from the native calls are not caught here. They
        /// reach the caller after the finally block closes the handle.
        /// </summary>
        private static string QueryMacAddress(string deviceId, bool isPnpDeviceId = false)
        {
            const uint GENERIC_READ = 0x80000000;
            const uint GENERIC_WRITE = 0x40000000;
            const uint FILE_SHARE_READ = 0x1;
            const uint FILE_SHARE_WRITE = 0x2;
            const uint OPEN_EXISTING = 3;
            const uint INVALID_HANDLE_VALUE = 0xFFFFFFFF;
            const uint IOCTL_NDIS_QUERY_GLOBAL_STATS = 0x00170002;
            const int OID_802_3_PERMANENT_ADDRESS = 0x01010101;

            string retVal = string.Empty;

            UInt32 handle = 0;

            try
            {
                // For a PNP ID, the GUID suffix is appended before backslashes become '#'. For
                // example, "pci\ven_1\3&ab" becomes "\\.\pci#ven_1#3&ab#{...}". A plain ID such as
                // a NetworkInterface.Id is used unchanged after the "\\.\" prefix.
                string devicePath =
                        @"\\.\" +

                        (
                            !isPnpDeviceId
                             ? deviceId
                             : (deviceId + @"#{ad498944-762f-11d0-8dcb-00c04fc3358c}").Replace(@"\", "#")
                        );

                handle = NativeMethods.CreateFile(devicePath, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, 0x0, OPEN_EXISTING, 0x0, 0x0);

                if (handle != INVALID_HANDLE_VALUE)
                {
                    byte[] buffer = new byte[6];

                    uint bytesReturned = 0;

                    int oid = OID_802_3_PERMANENT_ADDRESS;

                    // The OID is passed as the four-byte input buffer, and the output buffer has
                    // exactly six bytes, one per address octet.
                    int result = NativeMethods.DeviceIoControl(handle, IOCTL_NDIS_QUERY_GLOBAL_STATS, ref oid, sizeof(int), buffer, 6, ref bytesReturned, 0x0);

                    // A zero result leaves retVal empty, and the caller treats an empty string as
                    // "no address".
                    if (result != 0)
                    {
                        string hexByte = string.Empty;

                        foreach (byte value in buffer)
                        {
                            // Each byte becomes two lowercase hex digits; for example, 10 becomes
                            // "a" and is padded to "0a".
                            hexByte = Convert.ToString(value, 16).PadLeft(2, '0');

                            retVal += "-" + hexByte;

                            hexByte = string.Empty;
                        }

                        // Each byte was prefixed with a dash, so trimming the leading one yields
                        // "0a-1b-2c-3d-4e-5f".
                        if (!string.IsNullOrEmpty(retVal))
                            retVal = retVal.TrimStart(new char[] { '-' });
                    }
                }
            }
            finally
            {
                // Because this runs in the finally block, an opened handle is released on both the
                // success and the exception paths.
                if (handle != 0)
                    NativeMethods.CloseHandle(handle);
            }

            return retVal;
        }

        /// <summary>
        /// Returns an empty string when no interface yields an address. Interfaces whose query
        /// fails with an exception stop the whole loop, because nothing here catches it.
        /// </summary>
        public static string GetAllMacAddresses()
        {

            StringBuilder sb = new StringBuilder();

            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

            for (int i = 0; i < interfaces.Length; i++)
            {
                NetworkInterface networkInterface = interfaces[i];

                string mac = string.Empty;

                // The isPnpDeviceId flag is left false, so the interface ID is used directly as
                // the device name.
                mac = QueryMacAddress(networkInterface.Id);

                if (!string.IsNullOrEmpty(mac))
                    sb.AppendFormat("||{0}", mac);
            }

            // Each entry was prefixed with "||", so two addresses build "||aa-..||bb-.." and
            // dropping the first two characters leaves "aa-..||bb-..".
            string result = sb.Length >= 2 ? sb.Remove(0, 2).ToString() : string.Empty;

            return result;
        }
    }
}
