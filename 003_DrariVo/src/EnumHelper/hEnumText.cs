/*
 * Turns an enum value into display text by finding the field named by the value and reading the
 * Value of an attribute on that field. Each method looks for one attribute type, or a
 * caller-chosen one in the generic form, and falls back to the value's own name when the field
 * lacks that attribute.
 */
using System;
using System.Reflection;


namespace EnumHelper
{
	/// <summary>
	/// Summary description for hEnumText.
	/// </summary>
	public class hEnumText
	{

		//---------------
		public static string GetEnumText(Enum value)
		{
			// The value must be a single named member, because a number or flag combination with
			// no matching field name makes GetField return null.
			FieldInfo fi = value.GetType().GetField(value.ToString());
			// Inherited attributes are ignored and only the first match counts; for example, a
			// member Red marked with Value "Crimson" yields "Crimson", while an unmarked member
			// yields "Red".
			EnumText.EnumTextAttribute[] attributes = (EnumText.EnumTextAttribute[])fi.GetCustomAttributes(typeof(EnumText.EnumTextAttribute), false);
			//------------
			if (attributes.Length > 0) 
			{ 
				//--------------
				return attributes[0].Value;

			}
			else
			{
				//--------------
				return value.ToString(); 
			}
		}

		//---------------
		public static string GetEnumShortDesc(Enum value)
		{
			FieldInfo fi = value.GetType().GetField(value.ToString());
			EnumShortDesc.EnumShortDescAttribute[] attributes = (EnumShortDesc.EnumShortDescAttribute[])fi.GetCustomAttributes(typeof(EnumShortDesc.EnumShortDescAttribute), false);
			//------------
			if (attributes.Length > 0) 
			{ 
				//--------------
				return attributes[0].Value;

			}
			else
			{
				//--------------
				return value.ToString(); 
			}
		}


		//---------------
		public static string GetEnumShortDesc<TAttribute>(Enum value)
		{
			FieldInfo fi = value.GetType().GetField(value.ToString());
			// TAttribute has no constraint, so the match is handled as a plain object.
			object[] attributes = fi.GetCustomAttributes(typeof(TAttribute), false);
			//------------
			if (attributes.Length > 0) 
			{ 
				//--------------
				// The attribute's Value property is read by reflection, so any attribute type with one works.
				PropertyInfo property = attributes[0].GetType().GetProperty("Value");
				// Without a Value property the name is returned, and a null Value becomes an empty
				// string through Convert.ToString.
				return property != null ? Convert.ToString(property.GetValue(attributes[0], null)) : value.ToString();

			}
			else
			{
				//--------------
				return value.ToString(); 
			}
		}

		//--------------------------------------
		public static string GetEnumSecondaryText(Enum value)
		{
			FieldInfo fi = value.GetType().GetField(value.ToString());
			EnumSecondaryText.EnumSecondaryTextAttribute[] attributes = (EnumSecondaryText.EnumSecondaryTextAttribute[])fi.GetCustomAttributes(typeof(EnumSecondaryText.EnumSecondaryTextAttribute), false);
			//------------
			if (attributes.Length > 0) 
			{ 
				//--------------
				return attributes[0].Value;

			}
			else
			{
				//--------------
				return value.ToString(); 
			}
		}
		//-------------------
		public static string GetEnumTertiaryText(Enum value)
		{
			FieldInfo fi = value.GetType().GetField(value.ToString());
			// This is the same field lookup as the other methods, applied to the tertiary
			// attribute type.
			EnumTertiaryText.EnumTertiaryTextAttribute[] attributes = (EnumTertiaryText.EnumTertiaryTextAttribute[])fi.GetCustomAttributes(typeof(EnumTertiaryText.EnumTertiaryTextAttribute), false);
			//------------
			if (attributes.Length > 0) 
			{ 
				//--------------
				return attributes[0].Value;

			}
			else
			{
				//--------------
				return value.ToString(); 
			}
		}
	}
}
