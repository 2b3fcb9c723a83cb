/*
 * Holds one string on a member; EnumHelper.GetStringValue reads it from enum fields.
 */
using System;

namespace StringValueAttributes
{
	internal class StringValueAttribute : Attribute
	{
		private string value;

		public StringValueAttribute(string a)
		{
			this.value = a;
		}

		public string Value
		{
			get
			{
				return this.value;

			}
		}
	}
}
