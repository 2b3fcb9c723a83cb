/*
 * Holds one set of scan options: a scan type, an unnamed flag, four switches for cookies,
 * registry, memory and Windows settings, and a list of string-to-number pairs. Every property
 * reads and writes its own backing field directly, with no checks.
 */
using System.Collections.Generic;
using System.Diagnostics;
using qmW;

namespace KMI {
	public class wMm {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private GmM.eScanType zMg;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool eM0;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool uMT;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool rMx;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool PMz;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool DWV;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<KeyValuePair<string, int>> uWQ;

		public GmM.eScanType ScanType {
			get {
				return zMg;
			}
			set {
				zMg = value;
			}
		}

		public bool TMu
		{
			get
			{
				return eM0;
			}
			set
			{
				eM0 = value;
			}
		}

		public bool ScanCookies
		{
			get
			{
				return uMT;
			}
			set
			{
				uMT = value;
			}
		}

		public bool ScanRegistry
		{
			get
			{
				return rMx;
			}
			set
			{
				rMx = value;
			}
		}

		public bool ScanMemory
		{
			get
			{
				return PMz;
			}
			set
			{
				PMz = value;
			}
		}

		public bool ScanWindowsSettings
		{
			get
			{
				return DWV;
			}
			set
			{
				DWV = value;
			}
		}

		public List<KeyValuePair<string, int>> KMo
		{
			get
			{
				return uWQ;
			}
			set
			{
				uWQ = value;
			}
		}

		/// <summary>
		/// A new instance does a DeepScan with TMu set to true and all four area switches turned
		/// off. KMo starts as an empty list rather than null, so callers can add pairs without
		/// creating it first.
		/// </summary>
		public wMm()
		{
			ScanType = GmM.eScanType.DeepScan;
			TMu = true;
			ScanCookies = ScanRegistry = ScanMemory = ScanWindowsSettings = false;
			KMo = new List<KeyValuePair<string, int>>();
		}
	}
}
