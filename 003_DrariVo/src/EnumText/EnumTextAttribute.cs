/*
 * Carries one string per enum member, set by the constructor and read through Value;
 * hEnumText.GetEnumText returns it.
 */
using System;

namespace EnumText
{
	/// <summary>
	/// Attribute holding the text of an enum value.
	/// </summary>
	internal class EnumTextAttribute : System.Attribute
	{
		private string m_sText;
		//------------------
		public EnumTextAttribute(string enumText)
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
