using System.Collections.Generic;

namespace IGA
{
	public class yGt
	{
		public p6u.m6y.eScanType ScanType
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

		public bool aGf()
		{
			return this.scanFiles;
		}

		public void EGi(bool value)
		{
			this.scanFiles = value;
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
		/// Returns the stored list itself, not a copy, so a caller's changes alter these options.
		/// Lku can also store null.
		/// </summary>
		public List<KeyValuePair<string, int>> Tky()
		{
			return this.entries;
		}

		public void Lku(List<KeyValuePair<string, int>> value)
		{
			this.entries = value;
		}

		/// <summary>
		/// By default this is a deep scan of files only. Cookies, registry, memory and Windows
		/// settings are off, and the entry list starts empty rather than null.
		/// </summary>
		public yGt()
		{
			this.ScanType = p6u.m6y.eScanType.DeepScan;
			this.EGi(true);
			this.ScanCookies = this.ScanRegistry = this.ScanMemory = this.ScanWindowsSettings = false;
			this.Lku(new List<KeyValuePair<string, int>>());
		}

		private p6u.m6y.eScanType scanType;

		private bool scanFiles;

		private bool scanCookies;

		private bool scanRegistry;

		private bool scanMemory;

		private bool scanWindowsSettings;

		private List<KeyValuePair<string, int>> entries;
	}
}
