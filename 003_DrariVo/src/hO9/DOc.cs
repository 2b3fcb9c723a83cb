/*
 * Holds the options for one scan: the scan type, which areas to include, and a list of string and
 * integer pairs. A new instance starts as a deep scan with every area enabled and an empty list,
 * so callers only need to turn off what they do not want.
 */
namespace hO9
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using v51;

	public class DOc
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EUU.rUw.eScanType scanType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool scanMbr;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool scanCookies;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool scanRegistry;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool scanMemory;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool scanWindowsSettings;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<KeyValuePair<string, int>> programsCache;

		public EUU.rUw.eScanType ScanType
		{
			get
			{
				return this.scanType;
			}
			set
			{
				this.scanType = value;
			}
		}

		/// <summary>
		/// zOu and dO2 are the getter and setter for the MBR flag.
		/// </summary>
		public bool zOu()
		{
			return this.scanMbr;
		}

		public void dO2(bool value)
		{
			this.scanMbr = value;
		}

		public bool ScanCookies
		{
			get
			{
				return this.scanCookies;
			}
			set
			{
				this.scanCookies = value;
			}
		}

		public bool ScanRegistry
		{
			get
			{
				return this.scanRegistry;
			}
			set
			{
				this.scanRegistry = value;
			}
		}

		public bool ScanMemory
		{
			get
			{
				return this.scanMemory;
			}
			set
			{
				this.scanMemory = value;
			}
		}

		public bool ScanWindowsSettings
		{
			get
			{
				return this.scanWindowsSettings;
			}
			set
			{
				this.scanWindowsSettings = value;
			}
		}

		/// <summary>
		/// Returns the list itself, not a copy, so changes made by the caller are kept in this
		/// object.
		/// </summary>
		public List<KeyValuePair<string, int>> MON()
		{
			return this.programsCache;
		}

		public void QOX(List<KeyValuePair<string, int>> value)
		{
			this.programsCache = value;
		}

		/// <summary>
		/// Defaults are set through the accessors, so the list is never null unless QOX later
		/// assigns null.
		/// </summary>
		public DOc()
		{
			this.ScanType = EUU.rUw.eScanType.DeepScan;
			this.dO2(true);
			this.ScanRegistry = true;
			this.ScanMemory = true;
			this.ScanWindowsSettings = true;
			this.ScanCookies = true;
			this.QOX(new List<KeyValuePair<string, int>>());
		}
	}
}
