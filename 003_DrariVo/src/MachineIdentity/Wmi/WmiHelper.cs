/*
 * WMI reading and hashing helpers. QueryProperties runs a WMI query and reads the named properties
 * of each result through GetPropertyValue, returning normalized non-empty values. Sha1Hex turns
 * text into a lowercase hex SHA-1 digest. Errors are swallowed and yield partial or empty results.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.Text;
namespace MachineIdentity.Wmi
{
    class WmiHelper
    {
        /// <summary>
        /// Values come object by object, and within each object in propertyNames order. A failing
        /// query returns whatever was collected before the error.
        /// </summary>
        public static List<string> QueryProperties(string query, List<string> propertyNames)
        {
            List<string> values = new List<string>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection results = searcher.Get())
                {
                    foreach (ManagementObject item in results)
                    {
                        foreach (string propertyName in propertyNames)
                        {
                            try
                            {
                                // A null property value comes back null, because
                                // Convert.ChangeType of null to string gives null. ToLower then
                                // throws, and the catch below skips that property.
                                var value = GetPropertyValue(item, propertyName, string.Empty).ToLower().Trim();
                                if (!string.IsNullOrEmpty(value))
                                {
                                    values.Add(value);
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (Exception) { }
            return values;
        }
        /// <summary>
        /// Returns defaultValue for a null item, a missing property (the indexer throws) or a value
        /// that cannot be converted to T.
        /// </summary>
        public static T GetPropertyValue<T>(ManagementObject item, string propertyName, T defaultValue)
        {
            if (item == null)
            {
                return defaultValue;
            }
            try { var raw = item.Properties[propertyName].Value; return (T)Convert.ChangeType(raw, typeof(T)); }
            catch (Exception) { }
            return defaultValue;
        }
        /// <summary>
        /// The text is hashed as UTF-16 bytes; null or empty input returns an empty string, as does
        /// any error.
        /// </summary>
        public static string Sha1Hex(string text)
        {
            string result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    byte[] data = Encoding.Unicode.GetBytes(text);
                    using (SHA1 sha1 = SHA1.Create())
                    {
                        sha1.TransformFinalBlock(data, 0, data.Length);
                        byte[] hash = sha1.Hash;
                        // BitConverter gives uppercase byte pairs such as "0A-FF-..." for the
                        // 20-byte hash; the next lines remove a fixed substring and lowercase the
                        // result.
                        result = BitConverter.ToString(hash);
                        result = result.Replace(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391053334), string.Empty);
                        if (!string.IsNullOrEmpty(result))
                        {
                            result = result.ToLower();
                        }
                    }
                }
            }
            catch (Exception) { }
            return result;
        }
    }
}
