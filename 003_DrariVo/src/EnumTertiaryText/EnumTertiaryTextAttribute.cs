/*
 * Attribute carrying one string per enum member, fixed at construction and read through Value;
 * hEnumText.GetEnumTertiaryText returns it.
 */
using System;

namespace EnumTertiaryText
{
	/// <summary>
	/// Attribute holding a third text of an enum value.
	/// </summary>
	internal class EnumTertiaryTextAttribute : System.Attribute
	{
		private string m_sText;
		//------------------
		public EnumTertiaryTextAttribute(string enumText)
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
