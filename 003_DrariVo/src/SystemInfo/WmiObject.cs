using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Text;

namespace SystemInfo
{
    /// <summary>
    /// Base of the records read from WMI (BIOS, operating system, recovery settings): keeps the
    /// WMI object and gives its properties as text.
    /// </summary>
    abstract class WmiObject
    {
        private readonly ManagementBaseObject managementObject;

        protected WmiObject(ManagementBaseObject managementObject)
        {
            this.managementObject = managementObject;
        }

        /// <summary>
        /// A missing value gives default(T).
        /// </summary>
        protected static T GetPropertyValue<T>(ManagementBaseObject managementObject, string propertyName)
        {
            object value = managementObject[propertyName];
            if (value == null)
                return default(T);
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// An array, such as OEMStringArray, gives its items joined by ", ".
        /// </summary>
        protected static string ConvertToString(object value)
        {
            if (value == null)
                return string.Empty;
            if (value is string || !(value is IEnumerable))
                return value.ToString();
            List<string> items = new List<string>();
            foreach (object item in (IEnumerable)value)
                items.Add(ConvertToString(item));
            return string.Join(", ", items);
        }

        /// <summary>
        /// One "Name: value" line for each property of the WMI object.
        /// </summary>
        protected string GetPropertiesText()
        {
            StringBuilder builder = new StringBuilder();
            foreach (PropertyData property in managementObject.Properties)
                builder.AppendLine(property.Name + ": " + ConvertToString(property.Value));
            return builder.ToString().TrimEnd();
        }
    }
}
