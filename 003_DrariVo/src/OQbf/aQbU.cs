/*
 * Wraps a native library, apcsys.dll, whose exports are bound by ordinal, and exposes managed
 * methods for license keys: key normalisation, key verification, activation, trial and
 * subscription status, stored values, and removal of stored license data from disk and the
 * registry. Most public methods call one native export inside a try block, log any exception
 * through the logger field, and return false, 0 or an empty string, so a failed call looks the
 * same as a negative answer. vQM4 is the central flow: it normalises the key with eQML, fills a
 * KeyVerificationInfo from the state in hQMj.gQMs.IEwF, and passes it to the native verifier. It
 * then reads the key action back and may request online activation. The instance constructor calls
 * IEJ6.jEJB.PE0K before creating the logger, and the static constructor calls hECL.BECh.uEC7
 * before the type is first used.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace OQbf
{
	public class aQbU
	{
		/// <summary>
		/// Sequential Unicode layout marshals the fields in declaration order, with each ByValTStr
		/// string as a fixed-size inline UTF-16 buffer. Reordering fields or changing any SizeConst
		/// changes the memory the native verifier reads. The struct is passed by ref, so values the
		/// native side writes, such as KeyAction, PendingAction and ResultValue, come back to the
		/// caller.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct KeyVerificationInfo
		{
			public IntPtr WindowHandle;

			/// <summary>
			/// UnmanagedType.Bool marshals as a 4-byte Win32 BOOL rather than one byte, which keeps
			/// the following int fields at fixed offsets.
			/// </summary>
			[MarshalAs(UnmanagedType.Bool)]
			public bool IsRegistration;

			[MarshalAs(UnmanagedType.Bool)]
			public bool Flag;

			public int ProductCode;

			public int Option;

			public int Reserved1;

			public int RegistrationStatus;

			public int PendingAction;

			public int KeyAction;

			public int Reserved2;

			public int Setting;

			public int Reserved3;

			public int Reserved4;

			public int ResultValue;

			/// <summary>
			/// The marshaller truncates a longer key to fit this 96-character inline buffer instead
			/// of failing.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string Key;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string HostTag;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
			public string Extra1;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Identifier;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Extra2;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
			public string Extra3;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string LogPath;
		}

		/// <summary>
		/// Expired casts the raw int from GetTrialStatus to this enum, so only these exact values
		/// are matched; any other code leaves Expired returning false.
		/// </summary>
		public enum eSYS_TRIAL_VERSION_STATUS
		{
			STATUS_EVAL_VERSION_EXPIRED = 181991,
			STATUS_SUBSCRIPTION_EXPIRED = 162997,
			STATUS_SUBSCRIPTION_ACTIVATION_FAILED = 324931,
			STATUS_EVAL_PERIOD_REMAINING = 648973,
			STATUS_SUBSCRIPTION_REMAINING = 1896161
		}

		/// <summary>
		/// Created in the instance constructor. Every catch block logs through it, and vQM4 passes
		/// its McW() result to the native verifier as LogPath.
		/// </summary>
		private lcM.Ucb logger;

		/// <summary>
		/// Each import binds by ordinal ("#n"), not by name, so the number must match the DLL's
		/// export table. A missing ordinal throws EntryPointNotFoundException on first call, which
		/// the wrapping methods catch and log.
		/// </summary>
		[DllImport("apcsys.dll", EntryPoint = "#2", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ReadStoredValue(int index, byte[] buffer, int size);

		[DllImport("apcsys.dll", EntryPoint = "#4", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool WriteStoredValue(int index, string value);

		[DllImport("apcsys.dll", EntryPoint = "#5", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall5();

		[DllImport("apcsys.dll", EntryPoint = "#6", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool RequestOnlineActivation();

		[DllImport("apcsys.dll", EntryPoint = "#8", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int GetCounterValue();

		[DllImport("apcsys.dll", EntryPoint = "#9", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr NativeCall9();

		[DllImport("apcsys.dll", EntryPoint = "#11", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int GetSecondaryCounterValue();

		[DllImport("apcsys.dll", EntryPoint = "#12", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr NativeCall12();

		[DllImport("apcsys.dll", EntryPoint = "#13", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr GetUserNamePointer();

		[DllImport("apcsys.dll", EntryPoint = "#14", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall14(string first, string second);

		[DllImport("apcsys.dll", EntryPoint = "#15", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall15();

		[DllImport("apcsys.dll", EntryPoint = "#16", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall16();

		[DllImport("apcsys.dll", EntryPoint = "#17", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall17();

		[DllImport("apcsys.dll", EntryPoint = "#18", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall18();

		[DllImport("apcsys.dll", EntryPoint = "#3", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall3();

		[DllImport("apcsys.dll", EntryPoint = "#19", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool NativeCall19(string first, string second);

		[DllImport("apcsys.dll", EntryPoint = "#20", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr GetValuePointer(string name);

		/// <summary>
		/// The struct goes by ref so the verifier's outputs land in the caller's copy; VerifyKey
		/// always passes IntPtr.Zero as the second argument.
		/// </summary>
		[DllImport("apcsys.dll", EntryPoint = "#22", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.Cdecl, ThrowOnUnmappableChar = true)]
		internal static extern bool NativeVerifyKey(ref KeyVerificationInfo info, IntPtr reserved);

		[DllImport("apcsys.dll", EntryPoint = "#23", CharSet = CharSet.Unicode, ExactSpelling = true, ThrowOnUnmappableChar = true)]
		internal static extern IntPtr GetInfoPointer();

		[DllImport("apcsys.dll", EntryPoint = "#29", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int GetRemainingValue();

		[DllImport("apcsys.dll", EntryPoint = "#30", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern IntPtr GetKeyPointer();

		[DllImport("apcsys.dll", EntryPoint = "#31", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ActivateKey(string key);

		[DllImport("apcsys.dll", EntryPoint = "#32", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool CheckActivation();

		[DllImport("apcsys.dll", EntryPoint = "#33", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern bool ApplyKey(string key);

		[DllImport("apcsys.dll", EntryPoint = "#34", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int GetTrialStatus();

		[DllImport("apcsys.dll", EntryPoint = "#35", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int RefreshStatus();

		[DllImport("apcsys.dll", EntryPoint = "#36", ExactSpelling = true, CharSet = CharSet.Unicode)]
		internal static extern int NativeCall36();

		/// <summary>
		/// Reads the native string as ANSI, unlike UserName, vQMP and YQMk, which use
		/// PtrToStringAuto (Unicode on Windows). Returns an empty string when the pointer is zero
		/// or the call throws.
		/// </summary>
		public string RQMG()
		{
			string text = string.Empty;
			try
			{
				IntPtr intPtr = GetInfoPointer();
				if (intPtr != IntPtr.Zero)
				{
					text = Marshal.PtrToStringAnsi(intPtr);
					Marshal.Release(intPtr);
				}
			}
			catch (Exception ex)
			{
				logger.HcS(hECL.BECh.EECs(400957237 >> 3 ^ 49841848), ex.Message);
			}
			return text;
		}

		/// <summary>
		/// Returns true only when native verification succeeds; only then does vQM4 read the output
		/// fields of info.
		/// </summary>
		internal bool VerifyKey(ref KeyVerificationInfo info)
		{
			bool flag = NativeVerifyKey(ref info, IntPtr.Zero);
			return flag;
		}

		/// <summary>
		/// The key must not be null, because ToUpper runs before the try block. After upper-casing,
		/// up to three prefixes are stripped in sequence, so one key can lose more than one prefix.
		/// For example, a 12-character key that matches the first check becomes 9 characters, and
		/// if those 9 then match the second check they become 5.
		/// </summary>
		public string eQML(string key)
		{
			string text = key.ToUpper();
			try
			{
				// The Length check keeps a key made only of the prefix from becoming empty. The
				// 3-character cut assumes the prefix is that long.
				if (text.StartsWith(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 18958868)) && text.Length > 3)
				{
					text = text.Substring(3);
				}
				if (text.StartsWith(hECL.BECh.EECs(~-2067873774 ^ 2068150939)) && text.Length > 4)
				{
					text = text.Substring(4);
				}
				if (text.StartsWith(hECL.BECh.EECs(-918912688 ^ -918633262)) && text.Length > 4)
				{
					text = text.Substring(4);
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(~-1545980779 ^ 1545703140), this, ex.Message));
			}
			return text;
		}

		/// <summary>
		/// The return value and state differ by path. A Register call with an empty key returns 0
		/// with state 0. A non-Register call where neither lEwA nor PEw8 holds returns 1 with state
		/// 1 and skips verification. If iQzA is false it returns 0 with state 2. A failed native
		/// check returns 0 with state 0, and a passed one returns 1 with state 1. An exception
		/// returns 0 and leaves the out values as set so far.
		/// </summary>
		public int vQM4(string key, IntPtr handle, int option, qmW.GmM.eVerificationTime verificationTime, out qmW.GmM.eKeyActionToTake keyAction, out int state, out int resultValue)
		{
			resultValue = 0;
			keyAction = qmW.GmM.eKeyActionToTake.KEY_RESERVED;
			state = 2;
			try
			{
				// Registration needs a key. Other verification times skip the native check when
				// neither lEwA nor PEw8 is true.
				if (verificationTime == qmW.GmM.eVerificationTime.Register)
				{
					if (string.IsNullOrEmpty(key))
					{
						state = 0;
						return state;
					}
				}
				else if (!hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
				{
					state = 1;
					return state;
				}
				// A null key on a non-Register path reaches here; eQML then throws
				// NullReferenceException, and the catch below turns it into a 0 return.
				key = eQML(key);
				int result = 0;
				logger.ucg(hECL.BECh.EECs(-178894402 >> 5 ^ -5310589) + LQxe.yQx7.iQzA());
				if (LQxe.yQx7.iQzA())
				{
					KeyVerificationInfo info = default(KeyVerificationInfo);
					info.WindowHandle = handle;
					info.IsRegistration = verificationTime == qmW.GmM.eVerificationTime.Register;
					info.Flag = false;
					info.ProductCode = 13093;
					info.Option = option;
					info.Reserved1 = 0;
					qmW.GmM.eREG_STATUS registrationStatus;
					// PEw8 takes priority. If PEw8 is true the status is EXPIRED whatever lEwA
					// says. lEwA true with PEw8 false gives REGISTERED, and both false gives
					// TRIAL_VERSION.
					if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
					{
						registrationStatus = qmW.GmM.eREG_STATUS.REGISTERED;
					}
					else if (hQMj.gQMs.IEwF.PEw8())
					{
						registrationStatus = qmW.GmM.eREG_STATUS.EXPIRED;
					}
					else
					{
						registrationStatus = qmW.GmM.eREG_STATUS.TRIAL_VERSION;
					}
					info.RegistrationStatus = (int)registrationStatus;
					info.PendingAction = 0;
					info.KeyAction = 0;
					info.Reserved2 = 0;
					// If IEwh's value cannot convert to int, Convert.ToInt32 throws and the outer
					// catch makes the method return 0.
					info.Setting = Convert.ToInt32(hQMj.gQMs.IEwF.IEwh());
					info.Reserved3 = 0;
					info.Reserved4 = 0;
					info.ResultValue = 0;
					info.Key = key;
					// The tag depends only on lEwA, not on PEw8.
					info.HostTag = ((!hQMj.gQMs.IEwF.lEwA()) ? hECL.BECh.EECs(-492996452 ^ -493273758) : hECL.BECh.EECs(639307425 ^ 639219727));
					info.Extra1 = string.Empty;
					// Throws into the outer catch if wQWb returns null.
					info.Identifier = hQMj.gQMs.wQWb().ToLower().Replace(hECL.BECh.EECs(1349317165 ^ 1349291517), "");
					info.Extra2 = string.Empty;
					info.Extra3 = string.Empty;
					info.LogPath = logger.McW();
					// On failure, resultValue and keyAction keep their defaults of 0 and
					// KEY_RESERVED.
					if (!VerifyKey(ref info))
					{
						state = 0;
					}
					else
					{
						resultValue = info.ResultValue;
						// Enum.Parse accepts any numeric string, so a code the enum does not
						// define still becomes an eKeyActionToTake value rather than throwing.
						keyAction = (qmW.GmM.eKeyActionToTake)Enum.Parse(typeof(qmW.GmM.eKeyActionToTake), info.KeyAction.ToString());
						logger.ucg(hECL.BECh.EECs(~1706490082 ^ -1706213103) + keyAction);
						qmW.GmM.eKeyActionToTake pendingAction = (qmW.GmM.eKeyActionToTake)Enum.Parse(typeof(qmW.GmM.eKeyActionToTake), info.PendingAction.ToString());
						state = 1;
						result = 1;
						// result is already 1, so a Register call leaves it unchanged.
						if (verificationTime == qmW.GmM.eVerificationTime.Register)
						{
							result = 1;
						}
						else if (info.RegistrationStatus != 0 && hQMj.gQMs.IEwF.PEw8() && (WQM8(pendingAction) || WQM8(keyAction)) && hQMj.gQMs.TQWq() == qmW.GmM.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED)
						{
							RequestOnlineActivation();
						}
					}
				}
				else
				{
					result = 0;
				}
				return result;
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1240878308 ^ -1240598894), this, ex.Message));
			}
			return 0;
		}

		/// <summary>
		/// True only for action codes 2, 5, 6, 8, 10 and 15, the set vQM4 uses to decide on online
		/// activation. GQMp returns the exact negation of this method.
		/// </summary>
		public bool WQM8(qmW.GmM.eKeyActionToTake action)
		{
			bool result = false;
			switch ((int)action)
			{
			case 2:
			case 5:
			case 6:
			case 8:
			case 10:
			case 15:
				result = true;
				break;
			}
			return result;
		}

		/// <summary>
		/// False for codes 2 through 10 and for 15. It differs from GQMp only on 3, 4, 7 and 9. For
		/// example, code 4 gives GQM3 false but GQMp true.
		/// </summary>
		public bool GQM3(qmW.GmM.eKeyActionToTake action)
		{
			bool result = true;
			switch ((int)action)
			{
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 15:
				result = false;
				break;
			}
			return result;
		}

		public bool GQMp(qmW.GmM.eKeyActionToTake action)
		{
			bool result = true;
			switch ((int)action)
			{
			case 2:
			case 5:
			case 6:
			case 8:
			case 10:
			case 15:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// Codes 2 and 6 share one text. Codes 21 to 25 return the decoded string directly, while
		/// the other listed codes use it as a key for HQb2.uQbp.LoadString. Any unlisted code
		/// returns an empty string.
		/// </summary>
		public string HQM2(qmW.GmM.ACTIVATION_MESSAGES message)
		{
			string text = string.Empty;
			try
			{
				switch ((int)message)
				{
				case 2:
				case 6:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037938412));
					break;
				case 3:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2131299451 ^ 2131577365));
					break;
				case 4:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73866591));
					break;
				case 5:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(421240864 ^ 421521076));
					break;
				case 8:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196828569));
					break;
				case 9:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(2142345303 ^ 2142625337));
					break;
				case 15:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898009300));
					break;
				case 21:
					text = hECL.BECh.EECs(1660997191 ^ 1661241519);
					break;
				case 22:
					text = hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114549744);
					break;
				case 23:
					text = hECL.BECh.EECs(-2101895058 ^ -2102139086);
					break;
				case 24:
					text = hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421660798);
					break;
				case 25:
					text = hECL.BECh.EECs(1660997191 ^ 1661241627);
					break;
				case 26:
					text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037938198));
					break;
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(~483723239 ^ -483475532), ex.Message));
			}
			return text;
		}

		/// <summary>
		/// Returns false both when the native check says no and when the call throws.
		/// </summary>
		public bool CQMn()
		{
			bool result = false;
			try
			{
				result = CheckActivation();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(2076698684 ^ 2076422092), ex.Message));
			}
			return result;
		}

		public string UserName()
		{
			string text = string.Empty;
			try
			{
				IntPtr intPtr = GetUserNamePointer();
				if (intPtr != IntPtr.Zero)
				{
					text = Marshal.PtrToStringAuto(intPtr);
					Marshal.Release(intPtr);
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604571743), ex.Message));
			}
			return text;
		}

		/// <summary>
		/// The native int is widened to long. A 0 result can mean either a real 0 or a failed call.
		/// </summary>
		public long IQMX()
		{
			long result = 0L;
			try
			{
				result = GetCounterValue();
			}
			catch (Exception ex)
			{
				logger.HcS(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19260004), ex.Message);
			}
			return result;
		}

		/// <summary>
		/// A non-empty value from hQMj.gQMs.OQMf takes priority; Convert.ToString turns a null
		/// object into an empty string. The native key is read only when that value is empty and
		/// CQMn reports activation.
		/// </summary>
		public string vQMP()
		{
			string text = string.Empty;
			try
			{
				text = Convert.ToString(hQMj.gQMs.OQMf(hECL.BECh.EECs(-581889995 ^ -581879385)));
				if (string.IsNullOrEmpty(text) && CQMn())
				{
					IntPtr intPtr = GetKeyPointer();
					if (intPtr != IntPtr.Zero)
					{
						text = Marshal.PtrToStringAuto(intPtr);
						// The pointer is passed to Marshal.Release only when the read string is
						// non-empty.
						if (!string.IsNullOrEmpty(text))
						{
							Marshal.Release(intPtr);
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1409255214 ^ -1409011552), ex.Message));
			}
			return text;
		}

		/// <summary>
		/// Widens the native int to long. Returns 0 when the call throws.
		/// </summary>
		public long aQMN()
		{
			int num = 0;
			try
			{
				num = GetRemainingValue();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323759249), ex.Message));
			}
			return num;
		}

		public bool Expired()
		{
			bool result = false;
			try
			{
				// Both expired codes give true. Every other value, including codes outside the
				// enum and failed calls, leaves the result false.
				eSYS_TRIAL_VERSION_STATUS status = (eSYS_TRIAL_VERSION_STATUS)GetTrialStatus();
				switch (status)
				{
				case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_EXPIRED:
				case eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_VERSION_EXPIRED:
					result = true;
					break;
				case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_ACTIVATION_FAILED:
				case eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_PERIOD_REMAINING:
				case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_REMAINING:
					result = false;
					break;
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(421240864 ^ 421521640), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Removes stored license data in four steps. The inner try lets registry cleanup continue
		/// after a folder deletion failure. An exception in any registry step skips the remaining
		/// steps. Writing under LocalMachine needs elevated rights, and a denial is caught and
		/// logged.
		/// </summary>
		public void eQMo()
		{
			try
			{
				try
				{
					string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -935216392));
					if (Directory.Exists(text))
					{
						Directory.Delete(text, recursive: true);
					}
				}
				catch (Exception ex)
				{
					logger.ucg(string.Format(hECL.BECh.EECs(1717021237 ^ 1716773685), ex.Message));
				}
				// The subkey is opened read-only only to test that it exists. Deletion goes
				// through its parent opened for writing; if that parent is missing, the null
				// reference throws into the outer catch.
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(string.Format(hECL.BECh.EECs(1152919668 ^ 1152931672), hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037934862), hECL.BECh.EECs(-509315241 ^ -509591643).ToLower()), writable: false);
				if (registryKey != null)
				{
					RegistryKey registryKey2 = Registry.LocalMachine.OpenSubKey(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864693252), writable: true);
					registryKey2.DeleteSubKeyTree(hECL.BECh.EECs(1660997191 ^ 1661241013).ToLower());
					registryKey2.Close();
					registryKey.Close();
				}
				registryKey = Registry.CurrentUser.OpenSubKey(string.Format(hECL.BECh.EECs(2147257168 ^ 2147284092), hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88704115), hECL.BECh.EECs(703877632 ^ 703601394).ToLower()), writable: false);
				if (registryKey != null)
				{
					RegistryKey registryKey3 = Registry.CurrentUser.OpenSubKey(hECL.BECh.EECs(-1618007840 ^ -1149081445 ^ 604571943), writable: true);
					registryKey3.DeleteSubKeyTree(hECL.BECh.EECs(~-1545980779 ^ 1545700248).ToLower());
					registryKey3.Close();
					registryKey.Close();
				}
				// Registry.DeleteValue throws when the value is absent, and the outer catch logs
				// this.
				registryKey = Registry.LocalMachine.OpenSubKey(string.Format(hECL.BECh.EECs(-2128544891 ^ -2128472847), hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1504015932), hQMj.gQMs.kQMM(), hQMj.gQMs.JQSr), writable: true);
				if (registryKey != null)
				{
					registryKey.DeleteValue(hECL.BECh.EECs(-2128544891 ^ -2128517763));
					registryKey.Close();
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1852618802 << 4 ^ 422589840), ex.Message));
			}
		}

		/// <summary>
		/// Calls RefreshStatus and then GetTrialStatus and discards both results. Always returns
		/// false.
		/// </summary>
		public bool BQMa()
		{
			bool result = false;
			try
			{
				RefreshStatus();
				GetTrialStatus();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-984449870 ^ -984206034), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Only key reaches the native call; name, option and extraOption are unused. On success it
		/// sets AEwG(true) and hEw3(false), which vQM4 reads through the lEwA and PEw8 checks.
		/// </summary>
		public bool fQMr(string name, string key, bool option, bool extraOption = false)
		{
			bool flag = false;
			try
			{
				flag = ActivateKey(key);
				if (flag)
				{
					hQMj.gQMs.IEwF.AEwG(true);
					hQMj.gQMs.IEwF.hEw3(false);
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73863707), ex.Message));
			}
			return flag;
		}

		/// <summary>
		/// Ignores all its arguments and returns the same native check as CQMn, but logs a
		/// different message.
		/// </summary>
		public bool DQMK(string name, string key, bool option)
		{
			bool result = false;
			try
			{
				result = CheckActivation();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-1872507336 ^ -1872263192), ex.Message));
			}
			return result;
		}

		public bool IQMi()
		{
			bool result = false;
			try
			{
				result = NativeCall18();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390533224), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Only key is passed to the native call; name and option are unused.
		/// </summary>
		public bool AQM7(string name, string key, bool option)
		{
			bool result = false;
			try
			{
				result = ApplyKey(key);
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113555467), ex.Message));
			}
			return result;
		}

		public bool GQMe()
		{
			bool result = false;
			try
			{
				result = NativeCall3();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859409777), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Allocates size bytes for the native call to fill. A negative size throws inside the try,
		/// so the method returns false. The bytes are decoded with the system default encoding, and
		/// Trim(new char[1]) strips NUL padding from both ends. Assigning value in finally sets the
		/// out parameter on every path, including exceptions.
		/// </summary>
		public bool aQMD(int index, out string value, int size)
		{
			bool flag = false;
			string text = string.Empty;
			try
			{
				byte[] array = new byte[size];
				flag = ReadStoredValue(index, array, size);
				if (flag)
				{
					text = Encoding.Default.GetString(array);
					if (!string.IsNullOrEmpty(text))
					{
						text = text.Trim(new char[1]);
					}
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19259542), ex.Message));
			}
			finally
			{
				value = text;
			}
			return flag;
		}

		/// <summary>
		/// Returns the native result. Returns false if the call throws.
		/// </summary>
		public bool HQMm(int index, string value)
		{
			bool result = false;
			try
			{
				result = WriteStoredValue(index, value);
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73863453), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Widens the native int to long. Returns 0 on failure.
		/// </summary>
		public long QQMI()
		{
			long result = 0L;
			try
			{
				result = GetSecondaryCounterValue();
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064333640), ex.Message));
			}
			return result;
		}

		/// <summary>
		/// Returns an empty string when the pointer is zero. This method does not call
		/// Marshal.Release, unlike UserName.
		/// </summary>
		public string YQMk(string name)
		{
			string text = string.Empty;
			try
			{
				IntPtr intPtr = GetValuePointer(name);
				if (intPtr != IntPtr.Zero)
				{
					text = Marshal.PtrToStringAuto(intPtr);
				}
			}
			catch (Exception ex)
			{
				logger.ucg(string.Format(hECL.BECh.EECs(-253297773 << 2 ^ -1012947688), ex.Message));
			}
			return text;
		}

		public aQbU()
		{
			// PE0K runs before the logger is created, so any failure in it leaves no logger in
			// place.
			IEJ6.jEJB.PE0K();
			logger = new lcM.Ucb();
		}

		static aQbU()
		{
			// The runtime runs this once, before the first instance is built or any static member
			// is used.
			hECL.BECh.uEC7();
		}
	}
}
