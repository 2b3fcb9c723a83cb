/*
 * Holds one string key and one string value behind Get and Set methods; both start as null and are
 * hidden from the debugger's variable windows.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DrariVo.Classes
{
	public class KeyValueItem
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string keyText;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string valueText;

		public string GetKey()
		{
			return keyText;
		}

		public void SetKey(string key)
		{
			keyText = key;
		}

		public string GetValue()
		{
			return valueText;
		}

		public void SetValue(string value)
		{
			valueText = value;
		}
	}
}
