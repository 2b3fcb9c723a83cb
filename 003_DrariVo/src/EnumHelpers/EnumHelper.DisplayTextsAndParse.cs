/*
 * Maps an enum value to text from an attribute on its declared member, and parses names back into
 * enum values. Each lookup turns the value into its member name and fetches that field by
 * reflection. It then reads the first matching attribute, without searching inherited ones, and
 * falls back to the member name when none is applied. The value must be a single named member: a
 * combined flags value or an undefined number has no field of that name, so GetField returns null
 * and the attribute read throws.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace EnumHelpers {
    public partial class EnumHelper {
        public static string GetDisplayText(Enum value) {
            // Example: for a member declared as [DisplayText("Scan now")] ScanNow, ToString gives
            // "ScanNow", that field is found and "Scan now" is returned; without the attribute the
            // result is "ScanNow".
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumDisplayText.DisplayTextAttribute[] attributes = (EnumDisplayText.DisplayTextAttribute[])field.GetCustomAttributes(typeof(EnumDisplayText.DisplayTextAttribute), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Value;
            else
                text = value.ToString();
            return text;
        }

        /// <summary>
        /// Case is ignored, so "scannow" and "SCANNOW" both parse, and a numeric string such as "2"
        /// parses too; an unknown name, null, or a TEnum that is not an enum throws.
        /// </summary>
        public static TEnum ParseEnum<TEnum>(string name) {
            TEnum result = (TEnum)Enum.Parse(typeof(TEnum), name, true);
            return result;
        }

        public static string GetNameText(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            N6C.c6e[] attributes = (N6C.c6e[])field.GetCustomAttributes(typeof(N6C.c6e), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Value;
            else
                text = value.ToString();
            return text;
        }

        /// <summary>
        /// The attribute's Value property is read by reflection, so any attribute type with one works.
        /// </summary>
        public static string GetAttributeText<TAttribute>(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            object[] attributes = field.GetCustomAttributes(typeof(TAttribute), false);
            // If the attribute type has no Value property, or no attribute is applied, the member
            // name is returned; a null Value becomes an empty string through Convert.ToString.
            PropertyInfo property = attributes.Length != 0 ? attributes[0].GetType().GetProperty("Value") : null;
            string text;
            if (property != null)
                text = Convert.ToString(property.GetValue(attributes[0], null));
            else
                text = value.ToString();
            return text;
        }

        public static string GetKeyText(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumKeyText.KeyTextAttribute[] attributes = (EnumKeyText.KeyTextAttribute[])field.GetCustomAttributes(typeof(EnumKeyText.KeyTextAttribute), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Value;
            else
                text = value.ToString();
            return text;
        }

        public static string GetLabelText(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            c6J.g61[] attributes = (c6J.g61[])field.GetCustomAttributes(typeof(c6J.g61), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Value;
            else
                text = value.ToString();
            return text;
        }

        /// <summary>
        /// Reads the Description property of System.ComponentModel.DescriptionAttribute rather than
        /// Value.
        /// </summary>
        public static string GetDescription(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Description;
            else
                text = value.ToString();
            return text;
        }

        public static string GetCodeText(Enum value) {
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumCodeText.CodeTextAttribute[] attributes = (EnumCodeText.CodeTextAttribute[])field.GetCustomAttributes(typeof(EnumCodeText.CodeTextAttribute), false);
            string text;
            if (attributes.Length != 0)
                text = attributes[0].Value;
            else
                text = value.ToString();
            return text;
        }
    }
}
