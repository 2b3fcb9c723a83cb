/*
 * Turns an enum value into text by reading an attribute from the enum field that has the value's
 * name. Each of the four lookups takes the first attribute of its own type and returns its Value.
 * If the field has no such attribute, the lookup falls back to the name from ToString. The methods
 * share no state and can be called in any order.
 */
using System;
using System.Reflection;
using CodeValueAttributes;
using Iq4I;
using StringValueAttributes;
using Vq4r;

namespace EnumHelpers
{
	public partial class EnumHelper
	{
		public static string GetPrimaryText(Enum value)
		{
			// For a defined single value, ToString gives the member name, so Color.Red looks up
			// the field "Red". An undefined value or a flags combination gives a number or "A, B"
			// instead, GetField returns null and the next line throws NullReferenceException.
			FieldInfo field = value.GetType().GetField(value.ToString());
			vq4m[] array = (vq4m[])field.GetCustomAttributes(typeof(vq4m), false);
			bool flag = array.Length != 0;
			string result;
			if (flag)
			{
				result = array[0].Value;
			}
			else
			{
				// An unannotated member gives its own name, for example "Red", so callers always
				// get a non-null string.
				result = value.ToString();
			}
			return result;
		}

		public static string GetSecondaryText(Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			aq4Q[] array = (aq4Q[])field.GetCustomAttributes(typeof(aq4Q), false);
			bool flag = array.Length != 0;
			string result;
			if (flag)
			{
				result = array[0].Value;
			}
			else
			{
				result = value.ToString();
			}
			return result;
		}

		public static string GetStringValue(Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			StringValueAttribute[] array = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
			bool flag = array.Length != 0;
			string result;
			if (flag)
			{
				result = array[0].Value;
			}
			else
			{
				result = value.ToString();
			}
			return result;
		}

		public static string GetCodeValue(Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			CodeValueAttribute[] array = (CodeValueAttribute[])field.GetCustomAttributes(typeof(CodeValueAttribute), false);
			bool flag = array.Length != 0;
			string result;
			if (flag)
			{
				result = array[0].Value;
			}
			else
			{
				result = value.ToString();
			}
			return result;
		}
	}
}
