/*
 * Holds the results of one scan as plain mutable values: log path, found, fixed and ignored
 * counts, date and time, mode, version numbers, objects scanned and elapsed time. Nothing is
 * computed or checked here. Callers set each value and read it back later, in any order. Some
 * values are reached through properties and others only through paired Get/Set methods, which must
 * be called by name.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ScanReports
{
	public class ScanSummary
	{
		/// <summary>
		/// The found count has no property, only this method pair. The value is stored as given,
		/// negatives included.
		/// </summary>
		[SpecialName]
		public int GetTotalFoundCount()
		{
			return this.totalFoundCount;
		}

		[SpecialName]
		public void SetTotalFoundCount(int a)
		{
			this.totalFoundCount = a;
		}

		/// <summary>
		/// Every string starts empty and every number starts at zero, so a summary read before
		/// anything is set gives empty text rather than null. The setters accept null, so this
		/// holds only until a caller stores one.
		/// </summary>
		public ScanSummary()
		{
			this.logPath = string.Empty;
			this.totalFoundCount = 0;
			this.scanDateTime = string.Empty;
			this.scanMode = 0;
			this.totalFixedCount = 0;
			this.ignoredCount = 0;
			this.dbVersion = 0;
			this.engineVersion = 0;
			this.objectScanned = 0;
			this.timeElapsed = string.Empty;
		}

		public string LogPath
		{
			get
			{
				return this.logPath;
			}
			set
			{
				this.logPath = value;
			}
		}

		[SpecialName]
		public string GetScanDateTime()
		{
			return this.scanDateTime;
		}

		[SpecialName]
		public void SetScanDateTime(string a)
		{
			this.scanDateTime = a;
		}

		[SpecialName]
		public int GetScanMode()
		{
			return this.scanMode;
		}

		[SpecialName]
		public void SetScanMode(int a)
		{
			this.scanMode = a;
		}

		public int TotalFixedCount
		{
			get
			{
				return this.totalFixedCount;
			}
			set
			{
				this.totalFixedCount = value;
			}
		}

		[SpecialName]
		public int GetIgnoredCount()
		{
			return this.ignoredCount;
		}

		[SpecialName]
		public void SetIgnoredCount(int a)
		{
			this.ignoredCount = a;
		}

		public int DbVersion
		{
			get
			{
				return this.dbVersion;
			}
			set
			{
				this.dbVersion = value;
			}
		}

		[SpecialName]
		public int GetEngineVersion()
		{
			return this.engineVersion;
		}

		[SpecialName]
		public void SetEngineVersion(int a)
		{
			this.engineVersion = a;
		}

		public int ObjectScanned
		{
			get
			{
				return this.objectScanned;
			}
			set
			{
				this.objectScanned = value;
			}
		}

		public string TimeElapsed
		{
			get
			{
				return this.timeElapsed;
			}
			set
			{
				this.timeElapsed = value;
			}
		}

		/// <summary>
		/// All backing fields are hidden from the debugger. Values kept only behind method pairs
		/// (found count, date time, mode, ignored count, engine version) therefore show up only
		/// when their getter is called.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string logPath;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int totalFoundCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string scanDateTime;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int scanMode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int totalFixedCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int ignoredCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int dbVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int engineVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int objectScanned;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string timeElapsed;
	}
}
