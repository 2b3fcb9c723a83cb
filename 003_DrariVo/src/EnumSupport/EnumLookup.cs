/*
 * Resolves text to an enum value by reflection, matching an XmlEnum name where a member has one
 * and the member name otherwise, and returning the text itself or null on a miss.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;


namespace EnumSupport
{
    public static class EnumLookup
    {
        public static object FindValue(String name, Type enumType, bool keepInputOnMiss = true)
        {
            // Exact value match
            FieldInfo[] fields = enumType.GetFields();
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo field = fields[index];

                // Identify description attribute
                XmlEnumAttribute xmlEnum = Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute)) as XmlEnumAttribute;
                // A member that has an XmlEnum attribute never matches by its code name, only by
                // the attribute's name.
                if (xmlEnum == null)
                    if (field.Name == name)
                        return field.GetValue(null);
                    else
                        continue;

                // Test for matching description
                if (xmlEnum.Name == name)
                    return field.GetValue(null);
            }

            // Fallback - Keep current value
            return keepInputOnMiss ? name : null;
        }
    }
}
