/*
 * Attribute carrying one string per enum member, fixed at construction and read through Value;
 * hEnumText.GetEnumSecondaryText returns it.
 */
using System;

namespace EnumSecondaryText
{
	/// <summary>
	/// Attribute holding a secondary text of an enum value.
	/// </summary>
	internal class EnumSecondaryTextAttribute : System.Attribute
	{
		private string m_sText;
		//------------------
		public EnumSecondaryTextAttribute(string enumText)
		{ 
			//------------
            m_sText = enumText;
		}

		//----------------------
		public string Value
		{
			get { return m_sText; }
		}
	}
}
