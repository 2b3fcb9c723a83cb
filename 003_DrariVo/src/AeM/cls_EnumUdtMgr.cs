using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AeM
{
    /// <summary>
    /// Holds the display name of an enum member; read by TiK.IiN.
    /// </summary>
    class YeE : Attribute
    {
        string mValue;
        public YeE(string pValue)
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

namespace CeO
{

    /// <summary>
    /// Holds a window class name per browser member; read by TiK.yiV.
    /// </summary>
    class Fer : Attribute
    {
        string mValue;
        public Fer(string pValue)
        {
            this.mValue = pValue;
        }
        public string Value
        {
            get { return mValue; }
        }
    }
}

namespace PeY
{

    /// <summary>
    /// Holds the executable file name per browser member; read by TiK.KiU and matched against WMI
    /// process names.
    /// </summary>
    class YeI : Attribute
    {
        string mValue;
        public YeI(string pValue)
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
namespace IiL
{

    /// <summary>
    /// Each getter reads one attribute type from an enum member and falls back to the member name
    /// when it is absent. Example: eBrowserExeName.chrome gives "chrome.exe" from KiU and "Chrome"
    /// from IiN.
    /// </summary>
    public class TiK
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
        public static TEnum yig<TEnum>(string pValue)
        {
            // Case-insensitive; an unknown name throws instead of returning a default.
            return (TEnum)Enum.Parse(typeof(TEnum), pValue, true);
        }
        public static string IiN(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            AeM.YeE[] oAttributes = (AeM.YeE[])field.GetCustomAttributes(typeof(AeM.YeE), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
        public static string ViZ<TAttribute>(Enum value)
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
        public static string yiV(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            CeO.Fer[] oAttributes = (CeO.Fer[])field.GetCustomAttributes(typeof(CeO.Fer), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }

        public static string KiU(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            PeY.YeI[] oAttributes = (PeY.YeI[])field.GetCustomAttributes(typeof(PeY.YeI), false);
            if (oAttributes.Length > 0)
            {
                return oAttributes[0].Value;
            }
            return value.ToString();
        }
        public static string ViD(Enum value)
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
