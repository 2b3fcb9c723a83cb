/*
 * Holds one code string on a member; EnumHelper.GetCodeValue reads it back from enum fields by
 * reflection.
 */
using System;

namespace CodeValueAttributes
{
	internal class CodeValueAttribute : Attribute
	{
		private string value;

		public CodeValueAttribute(string a)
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
