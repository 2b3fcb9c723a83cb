using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EnumNameAttributes
{
    /// <summary>
    /// Holds the display name of an enum member; read by EnumAttributeReader.GetEnumName.
    /// </summary>
    class EnumNameAttribute : Attribute
    {
        string mValue;
        public EnumNameAttribute(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}
namespace Hey
{
    class Jel : Attribute
    {
        string mValue;
        public Jel(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}

namespace WindowClassAttributes
{

    /// <summary>
    /// Holds a window class name per browser member; read by EnumAttributeReader.GetWindowClass.
    /// </summary>
    class WindowClassAttribute : Attribute
    {
        string mValue;
        public WindowClassAttribute(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}

namespace ExeNameAttributes
{

    /// <summary>
    /// Holds the executable file name per browser member; read by EnumAttributeReader.GetExeName and matched against WMI
    /// process names.
    /// </summary>
    class ExeNameAttribute : Attribute
    {
        string mValue;
        public ExeNameAttribute(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}

//备注
namespace giq
{

    class Ci6 : Attribute
    {
        string mValue;
        public Ci6(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}
namespace EnumAttributeReading
{

    /// <summary>
    /// Each getter reads one attribute type from an enum member and falls back to the member name
    /// when it is absent. Example: eBrowserExeName.chrome gives "chrome.exe" from GetExeName and "Chrome"
    /// from GetEnumName.
    /// </summary>
    public class EnumAttributeReader
    {
        public static string Ui8(Enum value)
        {
            // GetField returns null for a value that is no defined member, such as a combined
            // flags value, so the next line throws.
            FieldInfo field = value.GetType().GetField(value.ToString());
            Hey.Jel[] oAttributes = (Hey.Jel[])field.GetCustomAttributes(typeof(Hey.Jel), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
        //获取枚举
        public static TEnum ParseEnum<TEnum>(string pValue)
        {
            // Case-insensitive; an unknown name throws instead of returning a default.
            return (TEnum)Enum.Parse(typeof(TEnum), pValue, true);
        }
        public static string GetEnumName(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            EnumNameAttributes.EnumNameAttribute[] oAttributes = (EnumNameAttributes.EnumNameAttribute[])field.GetCustomAttributes(typeof(EnumNameAttributes.EnumNameAttribute), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
        public static string GetAttributeValue<TAttribute>(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            // The attribute's Value property is read by reflection, so any attribute type with one works.
            object[] oAttributes = field.GetCustomAttributes(typeof(TAttribute), false);
            if (oAttributes.Length > 0)
            {
                PropertyInfo oProperty = oAttributes[0].GetType().GetProperty("Value");
                if (oProperty != null)
                {
                    return Convert.ToString(oProperty.GetValue(oAttributes[0], null));
                }
            }
            return value.ToString();
        }
        public static string GetWindowClass(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            WindowClassAttributes.WindowClassAttribute[] oAttributes = (WindowClassAttributes.WindowClassAttribute[])field.GetCustomAttributes(typeof(WindowClassAttributes.WindowClassAttribute), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }

        public static string GetExeName(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            ExeNameAttributes.ExeNameAttribute[] oAttributes = (ExeNameAttributes.ExeNameAttribute[])field.GetCustomAttributes(typeof(ExeNameAttributes.ExeNameAttribute), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            System.ComponentModel.DescriptionAttribute[] oAttributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Description;
            }
            return value.ToString();
        }
        public static string Lit(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            giq.Ci6[] oAttributes = (giq.Ci6[])field.GetCustomAttributes(typeof(giq.Ci6), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
    }
}
