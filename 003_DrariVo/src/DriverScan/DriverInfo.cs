/*
 * Holds one driver record as a mutable value type whose public properties map one to one onto
 * named XML elements, so XmlSerializer can write and read it. Each property only reads or writes
 * its backing field, with no checks. Because it is a struct, a copy taken from a collection or
 * returned by a method is independent, and setting a property on that copy leaves the stored
 * record unchanged.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DriverScan
{
	/// <summary>
	/// Serializable makes the backing fields the unit for runtime serialization, while
	/// XmlSerializer works through the public properties.
	/// </summary>
	[Serializable]
	public struct DriverInfo
	{
		/// <summary>
		/// Fields are hidden from the debugger so watch windows show each value once, through its
		/// property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string hardwareIdentifier;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string updateDeviceMatchingId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string guidPath;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string md5;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string infPath;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string infDate;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string infVersion;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string reason;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string enumLocation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long driverRank;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int signer;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int deviceErrorCode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private uint installErrorCode;

		/// <summary>
		/// The element names, not the property names, define the XML format. Several differ in case
		/// or spelling (guidPath, enumLoc, UpdateDeviceMatchingID), so renaming one stops existing
		/// documents from reading back.
		/// </summary>
		[XmlElement("HardwareIdentifier")]
		public string HardwareIdentifier
		{
			get
			{
				return hardwareIdentifier;
			}
			set
			{
				hardwareIdentifier = value;
			}
		}

		[XmlElement("UpdateDeviceMatchingID")]
		public string UpdateDeviceMatchingId
		{
			get
			{
				return updateDeviceMatchingId;
			}
			set
			{
				updateDeviceMatchingId = value;
			}
		}

		[XmlElement("guidPath")]
		public string GuidPath
		{
			get
			{
				return guidPath;
			}
			set
			{
				guidPath = value;
			}
		}

		[XmlElement("MD5")]
		public string Md5
		{
			get
			{
				return md5;
			}
			set
			{
				md5 = value;
			}
		}

		[XmlElement("InfPath")]
		public string InfPath
		{
			get
			{
				return infPath;
			}
			set
			{
				infPath = value;
			}
		}

		[XmlElement("InfDate")]
		public string InfDate
		{
			get
			{
				return infDate;
			}
			set
			{
				infDate = value;
			}
		}

		[XmlElement("InfVersion")]
		public string InfVersion
		{
			get
			{
				return infVersion;
			}
			set
			{
				infVersion = value;
			}
		}

		[XmlElement("Reason")]
		public string Reason
		{
			get
			{
				return reason;
			}
			set
			{
				reason = value;
			}
		}

		[XmlElement("enumLoc")]
		public string EnumLocation
		{
			get
			{
				return enumLocation;
			}
			set
			{
				enumLocation = value;
			}
		}

		/// <summary>
		/// Numeric properties are always written, even at their default of 0. A null string
		/// property writes no element, and a missing element leaves the default on read.
		/// </summary>
		[XmlElement("DriverRank")]
		public long DriverRank
		{
			get
			{
				return driverRank;
			}
			set
			{
				driverRank = value;
			}
		}

		[XmlElement("Signer")]
		public int Signer
		{
			get
			{
				return signer;
			}
			set
			{
				signer = value;
			}
		}

		[XmlElement("DeviceErrorCode")]
		public int DeviceErrorCode
		{
			get
			{
				return deviceErrorCode;
			}
			set
			{
				deviceErrorCode = value;
			}
		}

		/// <summary>
		/// Stored unsigned, unlike DeviceErrorCode, so codes at or above 2^31 stay positive.
		/// </summary>
		[XmlElement("InstallErrorCode")]
		public uint InstallErrorCode
		{
			get
			{
				return installErrorCode;
			}
			set
			{
				installErrorCode = value;
			}
		}
	}
}
