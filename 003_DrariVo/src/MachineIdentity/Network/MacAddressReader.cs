/*
 * Collects hardware addresses of network adapters. GetMacAddresses runs a WMI query over adapters,
 * reads each one's device id and passes it to ReadPermanentAddress. That method opens the matching
 * device, asks its driver for six bytes and formats them as hex. GetAllPermanentAddresses does the
 * same for each System.Net NetworkInterface id and joins the results into one string. An error on
 * one adapter skips only that adapter. MachineId feeds the list from GetMacAddresses into its
 * hash.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
namespace MachineIdentity.Network
{
    internal class MacAddressReader
    {
        public static List<string> GetMacAddresses()
        {
            List<string> addresses = null;
            try
            {
                // These strings are built before the list exists, so a failure here makes the
                // method return null rather than an empty list.
                string adapterQuery = hECL.BECh.EECs(~-280075899 ^ 280359806);
                string property2 = hECL.BECh.EECs(-1484225169 ^ -1484224657);
                string property5 = hECL.BECh.EECs(unchecked(586025064 + 1263120576) ^ 1848891166);
                string property3 = hECL.BECh.EECs(1372389571 ^ 1372390027);
                string deviceIdProperty = hECL.BECh.EECs(-1572253437 ^ -1571995873);
                string property1 = hECL.BECh.EECs(1660997191 ^ 1661247519);
                string property6 = hECL.BECh.EECs(66614342 ^ 66853430);
                string property7 = hECL.BECh.EECs(1868497485 >> 6 ^ 28906113);
                string property4 = hECL.BECh.EECs(~-1545980779 ^ 1546084046);

                addresses = new List<string>();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(adapterQuery))
                using (ManagementObjectCollection adapters = searcher.Get())
                {
                    foreach (ManagementObject adapter in adapters)
                    {

                        try
                        {
                            // An adapter without this property yields an empty string and is
                            // skipped at the check below.
                            var deviceId = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, deviceIdProperty, string.Empty).ToLower().Trim();
                            // Errors while formatting these property values are swallowed and do
                            // not stop the address read for this adapter.
                            try
                            {
                                var value1 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property1, string.Empty);
                                var value2 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property2, string.Empty);
                                var value3 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property3, string.Empty);
                                var value4 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property4, string.Empty);
                                var value5 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property5, string.Empty);
                                var value6 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property6, string.Empty);
                                var value7 = MachineIdentity.Wmi.WmiHelper.GetPropertyValue(adapter, property7, string.Empty);
                                StringBuilder details = new StringBuilder(hECL.BECh.EECs(639307425 ^ 639590413));
                                details.Append(string.Format(hECL.BECh.EECs(-193179289 ^ -193446291), value1));
                                details.Append(string.Format(hECL.BECh.EECs(unchecked(-1715264717 + -263343556) ^ -1978353087), value2));
                                details.Append(string.Format(hECL.BECh.EECs(-1484225169 ^ -1483937245), value3));
                                details.Append(string.Format(hECL.BECh.EECs(1372389571 ^ 1372155825), value4));
                                details.Append(string.Format(hECL.BECh.EECs(-1010377067 << 4 ^ 1013548744), value5));
                                details.Append(string.Format(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -975860179), value6));
                                details.Append(string.Format(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -975860223), value7));
                                details.Append(string.Format(hECL.BECh.EECs(419175247 >> 2 ^ 104560329), deviceId));
                                details.Append(hECL.BECh.EECs(1311654094 << 3 ^ 1903588912));
                                details.Remove(0, details.Length - 1);
                                details = null;
                            }
                            catch (Exception) { }
                            // Only adapters with a device id are sent to the driver.
                            if (!string.IsNullOrEmpty(deviceId))
                            {
                                string address=ReadPermanentAddress(deviceId,true);
                                
                                if (!string.IsNullOrEmpty(address))
                               {
                                    // A fixed substring is removed from each address before it is
                                    // added. Duplicates are kept here; MachineId removes them
                                    // later.
                                    addresses.Add(address.Replace(hECL.BECh.EECs(2110526742 ^ 2110527738),""));
                                   
                                }                                   
                            }
                        }
                        catch (Exception) { }
                    }
                }

            }
            catch (Exception) { }
            return addresses;
        }
        /// <summary>
        /// Builds a device path from a fixed prefix and the name. With isDeviceId, the name gets a
        /// fixed suffix and one fixed substring replaced; otherwise the name is used as is. Returns
        /// an empty string when the device cannot be opened or the request fails.
        /// </summary>
        private static string ReadPermanentAddress(string deviceName,bool isDeviceId=false)
        {
            string address = string.Empty;
           
            uint handle = 0;
            try
            {
                string devicePath = hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1279978715) + (!isDeviceId? deviceName:(deviceName+hECL.BECh.EECs(722169064 ^ 722410628)).Replace(hECL.BECh.EECs(639307425 ^ 639306659),hECL.BECh.EECs(-799053754 ^ -799251426)));
                // 0xC0000000 requests read and write access, share mode 3 lets others read and
                // write, and disposition 3 opens only an existing device.
                handle = MachineIdentity.Native.NativeMethods.CreateFile(devicePath, 0xC0000000u, 3u, 0, 3u, 0, 0);
                if (handle != 4294967295)
                {
                    // The driver fills at most six bytes. The request code and the 4-byte input
                    // value are fixed constants.
                    byte[] buffer = new byte[6];
                    uint bytesReturned = 0;
                    int queryCode = 16843009;                   

                    // A zero return means failure, and address then stays empty.
                    if (MachineIdentity.Native.NativeMethods.DeviceIoControl(handle, 1507330, ref queryCode, 4, buffer, 6, ref bytesReturned, 0) != 0)
                    {

                        string part = string.Empty;
                        foreach (var b in buffer)
                        {
                            // Each byte becomes two lowercase hex digits: 10 gives "a", padded to
                            // "0a", and 255 gives "ff".
                            part = Convert.ToString(b, 16).PadLeft(2, '0');
                            // A separator is prepended before every byte, so the text starts with
                            // one; the TrimStart below removes leading '-' characters.
                            address += hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -903071560) + part;
                            part = string.Empty;                           
                        }
                        if (!string.IsNullOrEmpty(address))
                        {
                            address = address.TrimStart(new char[] { '-' });
                        }
                    }
                }
            }
            finally
            {
                // This runs even when a native call throws. Exceptions are not caught here and
                // reach the caller, which in GetMacAddresses is the per-adapter catch.
                if (handle != 0)
                {
                    MachineIdentity.Native.NativeMethods.CloseHandle(handle);
                }
            }
            return address;
        }
        /// <summary>
        /// Unlike GetMacAddresses, this passes NetworkInterface.Id as the name without the
        /// device-id rewrite and does not catch errors from ReadPermanentAddress.
        /// </summary>
        public static string GetAllPermanentAddresses()
        {
            StringBuilder builder = new StringBuilder();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < interfaces.Length; i++)
            {
                NetworkInterface networkInterface = interfaces[i];
                string address = string.Empty;
                address = ReadPermanentAddress(networkInterface.Id, false);

                if (!string.IsNullOrEmpty(address))
                {
                    builder.AppendFormat(hECL.BECh.EECs(1152919668 ^ 1153194186), address);
                }
            }
            // Drops the first two characters of the joined text when it has at least two; with no
            // addresses the result is an empty string.
            var result = builder.Length >= 2 ? builder.Remove(0, 2).ToString() : builder.ToString();
            return result;
        }

    }
}
