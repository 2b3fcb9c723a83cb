/*
 * Converts any object to a requested type, with special handling for Guid, Boolean, enums,
 * XElement, DateTime, string and nullable types, and Convert.ChangeType with the invariant culture
 * for everything else. TryConvert wraps the conversion and turns null input or any exception into
 * false with a default result, while ConvertTo lets failures throw.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.Net.NetworkInformation;

using System.Xml.Serialization;
using System.Windows;
using System.Windows.Data;
using System.ComponentModel.Design;

namespace ValueConversion
{
    // General toolkit utilities
    public static class TypeConversion
    {
        public static bool TryConvert<T>(object value, out T result)
        {
            result = default(T);

            if (value == null) return false;
            try
            {
                result = (T)ConvertValue(value, typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static T ConvertTo<T>(object value)
        {
            return (T)ConvertValue(value, typeof(T));

        }

        public static object ConvertValue(object value, Type targetType)
        {
            if (value == null) return null;

            // A value already of the target type comes back as is, so a Boolean true skips the
            // text test below.
            if (targetType.IsInstanceOfType(value))
            {
                return value;
            }
            else if (targetType == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            else if (targetType == typeof(Boolean))
            {
                // Only "1" and "true" in any case give true; any other text, such as "yes" or "0",
                // gives false rather than failing.
                return value.ToString() == "1" || value.ToString().ToLower() == "true";
            }
            else if (targetType.IsEnum)
            {
                // Names resolve through EnumLookup first; on a miss Enum.Parse tries the text,
                // which also accepts numbers such as "2" and throws on anything else.
                object result = EnumSupport.EnumLookup.FindValue(value.ToString(), targetType, false);
                if (result == null)
                    result = Enum.Parse(targetType, value.ToString());

                return result;
            }
            else if (targetType == typeof(System.Xml.Linq.XElement))
            {
                return XElement.Parse(value.ToString());
            }
            else if (targetType == typeof(DateTime) || targetType == typeof(DateTime?))
            {
                // A long is read as ticks; any other value is parsed with the current culture, and
                // a time given without a zone is taken as UTC.
                if (value is long)
                    return new DateTime((long)value);

                return DateTime.Parse(value.ToString(), System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AssumeUniversal);
            }
            else if (targetType == typeof(string))
            {
                return value.ToString();
            }

            // A Nullable target converts as its underlying type, so int? is handled as int.
            Type underlyingType = Nullable.GetUnderlyingType(targetType);
            if (underlyingType != null)
                return ConvertValue(value, underlyingType);

            return Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
