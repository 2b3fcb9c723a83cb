/*
 * Carries one event record as mutable values: an ID, a path, a status number and a shield type.
 * Callers fill it through properties and Get/Set methods and read it back unchanged.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ShieldEvents
{
	public class ShieldEvent
	{
		/// <summary>
		/// A new event starts with ID and status at zero, an empty path and shield type UNKNOWN. An
		/// event that was never filled in therefore reads as unknown rather than as a real type.
		/// </summary>
		public ShieldEvent()
		{
			this.eventId = 0;
			this.path = string.Empty;
			this.status = 0;
			this.shieldType = EUU.rUw.eShieldType.UNKNOWN;
		}

		public int EventID
		{
			get
			{
				return this.eventId;
			}
			set
			{
				this.eventId = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		[SpecialName]
		public int GetStatus()
		{
			return this.status;
		}

		[SpecialName]
		public void SetStatus(int a)
		{
			this.status = a;
		}

		[SpecialName]
		public EUU.rUw.eShieldType GetShieldType()
		{
			return this.shieldType;
		}

		[SpecialName]
		public void SetShieldType(EUU.rUw.eShieldType a)
		{
			this.shieldType = a;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int eventId;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string path;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int status;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EUU.rUw.eShieldType shieldType;
	}
}
