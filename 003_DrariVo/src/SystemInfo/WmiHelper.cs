/*
 * Supplies WMI and hashing helpers that never throw to their callers. Failures are swallowed and
 * turned into default values, empty lists or empty strings. QueryPropertyValues and other callers
 * read properties through GetPropertyValue, so a missing property or one that cannot be converted
 * yields the supplied default.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace SystemInfo
{
    class WmiHelper
    {
        /// <summary>
        /// Returns one flat list holding the listed properties of every matching object, in object
        /// order then property order. Values are lowercased and trimmed, and empty ones are
        /// skipped. A query failure partway through returns whatever was gathered before it.
        /// </summary>
        public static List<string> QueryPropertyValues(string query, List<string> propertyNames)
        {
            List<string> values = new List<string>();

            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    using (ManagementObjectCollection results = searcher.Get())
                    {
                        foreach (ManagementObject managementObject in results)
                        {
                            foreach (string propertyName in propertyNames)
                            {
                                try
                                {
                                    string value;

                                    // A null property makes ToLower throw; the inner catch then
                                    // drops only that single value.
                                    value = GetPropertyValue<string>(managementObject, propertyName, string.Empty).ToLower().Trim();

                                    if (!string.IsNullOrEmpty(value))
                                        values.Add(value);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }

            return values;
        }

        /// <summary>
        /// Returns defaultValue for a null object, a missing property or a failed conversion. A
        /// property whose value is null converts to null rather than to the default.
        /// </summary>
        public static T GetPropertyValue<T>(ManagementObject managementObject, string propertyName, T defaultValue)
        {
            T result = defaultValue;

            try
            {
                object rawValue;

                if (managementObject == null) return defaultValue;

                rawValue = managementObject.Properties[propertyName].Value;

                result = (T)Convert.ChangeType(rawValue, typeof(T));
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Hashes the UTF-16 little-endian bytes of the text with SHA-1 and returns 40 lowercase
        /// hex digits. The result is an empty string for null or empty input or on any error.
        /// </summary>
        public static string ComputeSha1Hex(string text)
        {
            string retVal = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(text))
                {
                    byte[] data = System.Text.Encoding.Unicode.GetBytes(text);

                    using (SHA1 sha1 = SHA1.Create())
                    {
                        sha1.TransformFinalBlock(data, 0, data.Length);

                        byte[] hash = sha1.Hash;

                        retVal = BitConverter.ToString(hash);
                        retVal = retVal.Replace("-", string.Empty);

                        if (!string.IsNullOrEmpty(retVal))
                            retVal = retVal.ToLower();
                    }
                }
            }
            catch { }

            return retVal;
        }

    }
}
