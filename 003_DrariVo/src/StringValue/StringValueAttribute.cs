/*
 * Attribute that stores the single string passed to its constructor and exposes it unchanged
 * through the read-only Value property.
 */
using System;

namespace StringValue
{
	/// <summary>
	/// Attribute holding a string value.
	/// </summary>
	internal class StringValueAttribute : System.Attribute
	{
		private string m_sValue;
		//------------------
		public StringValueAttribute(string stringValue)
		{ 
			//------------
            m_sValue = stringValue;
		}

		//----------------------
		public string Value
		{
			get { return m_sValue; }
		}
	}
}
