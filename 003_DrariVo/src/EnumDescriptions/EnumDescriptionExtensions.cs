/*
 * Maps enum values to display text and enumerates every member of an enum type as a typed
 * sequence, using reflection. GetDescription and ToDescription use the same steps: each looks up
 * the public field named after the value and returns the text of its first DescriptionAttribute,
 * falling back to the member name. GetValues rebuilds each member as T after first checking that T
 * derives directly from System.Enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EnumDescriptions
{
    public static class EnumDescriptionExtensions
    {
        public static string GetDescription(this Enum value)
        {
            string result = value.ToString();
            // The value must be a single named member, because GetField is looked up by the
            // ToString() name; a combined flags value or an undefined number produces a name with
            // no matching field, so the call fails. Attributes inherited from elsewhere are not
            // considered.
            object[] customAttributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (customAttributes != null && customAttributes.Length > 0)
            {
                // If several DescriptionAttributes are present, only the first returned one is
                // used.
                DescriptionAttribute descriptionAttribute = (DescriptionAttribute)customAttributes[0];
                result = descriptionAttribute.Description;
            }
            return result;
        }

        public static string ToDescription(this Enum value)
        {
            string result = value.ToString();
            object[] customAttributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (customAttributes != null && customAttributes.Length > 0)
            {
                DescriptionAttribute descriptionAttribute = (DescriptionAttribute)customAttributes[0];
                result = descriptionAttribute.Description;
            }
            return result;
        }

        public static IEnumerable<T> GetValues<T>()
        {
            Type type = typeof(T);
            // Only a type whose direct base is System.Enum passes this check, so a non-enum T
            // fails here before any conversion.
            if (type.BaseType != typeof(Enum))
            {
                throw new ArgumentException("T must be of type System.Enum");
            }
            Array values = Enum.GetValues(type);
            List<T> list = new List<T>(values.Length);
            foreach (object value in values)
            {
                // Each boxed member is converted to its underlying integer and parsed back by its
                // text, so a member with value 2 becomes the number 2, then "2", then the member
                // again, typed as T.
                object number = Convert.ChangeType(value, Enum.GetUnderlyingType(type));
                list.Add((T)Enum.Parse(type, number.ToString()));
            }
            return list;
        }
    }
}
