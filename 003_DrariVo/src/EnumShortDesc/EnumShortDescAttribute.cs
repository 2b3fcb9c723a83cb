/*
 * Carries one string per enum member, set by the constructor and read-only afterward; hEnumText's
 * GetEnumShortDesc overloads return its Value.
 */
using System;

namespace EnumShortDesc
{
	/// <summary>
	/// Attribute holding the short description of an enum value.
	/// </summary>
	internal class EnumShortDescAttribute : System.Attribute
	{
		private string m_sShortDesc;
		//------------------
		public EnumShortDescAttribute(string enumShortDesc)
		{ 
			//------------
            m_sShortDesc = enumShortDesc;
		}

		//----------------------
		public string Value
		{
			get { return m_sShortDesc; }
		}
	}
}
