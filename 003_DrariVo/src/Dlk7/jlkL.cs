/*
 * Wraps a native licensing library whose functions are imported by ordinal, and exposes
 * registration, trial, key installation, key validation and online activation to managed code.
 * Most public methods make one native call inside try/catch, log any exception through the logger
 * field and return a default value (false, 0 or an empty string). UlSp is the main path: it checks
 * preconditions, normalizes the key with flSK, fills an xRS3 struct from stored state, passes it
 * by reference through JlSW, and then reads result fields back. dlS8, JlSD and JlSI turn an
 * eKeyActionToTake value into a boolean through fixed tables, and MlSi deletes stored registration
 * data from disk and the registry.
 */
#pragma warning disable 1591

namespace Dlk7
{
    using System;
    using System.Runtime.InteropServices;
    using VlSF;
    using Zenvobex;
    using flBk;

    /// <summary>
    /// Holds no state besides the logger, so each call goes straight to the native library or to
    /// hlSZ; instances can be created freely, and each new one gets its own logger.
    /// </summary>
    public class jlkL
    {

        #region "Structures"
        
        /// <summary>
        /// This enumeration specifies the status of the trial period.
        /// </summary>
        public enum eSYS_TRIAL_VERSION_STATUS
        {
            /// <summary>
            /// Expired casts a raw integer from the native Hlkz call to this enum; an integer equal
            /// to none of these five values falls to the switch default there and counts as not
            /// expired.
            /// </summary>
            STATUS_EVAL_VERSION_EXPIRED = 181991, //Trial Expired
            STATUS_SUBSCRIPTION_EXPIRED = 162997, //Pass expired            
            STATUS_SUBSCRIPTION_ACTIVATION_FAILED = 324931,
            STATUS_EVAL_PERIOD_REMAINING = 648973,     //If trial days are left
            STATUS_SUBSCRIPTION_REMAINING = 1896161    //If Pass period is left
        }

        ///<summary>
        /// This structure holds the data exchanged with the Activate Online function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct xRS3
        {
            /// <summary>
            /// Sequential layout with Unicode strings means the field order, types and SizeConst
            /// values must match the native structure byte for byte; reordering, inserting or
            /// resizing a field shifts every later field the native side reads or writes. UlSp sets
            /// VRSw to the directory pointer it is given.
            /// </summary>
            public IntPtr VRSw;

            /// <summary>
            /// UnmanagedType.Bool marshals each of these as a 4-byte Win32 BOOL rather than a
            /// 1-byte value, which keeps the offsets of the following Int32 fields in place.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool tRSU;

            [MarshalAs(UnmanagedType.Bool)]
            public bool aRSN;

            /// <summary>
            /// UlSp sets LRSX to a fixed constant and jRSv to the edition passed in; mRSE is sent
            /// as 0.
            /// </summary>
            public Int32 LRSX;

            public Int32 jRSv;
            public Int32 mRSE;

            /// <summary>
            /// WRSo carries the eREG_STATUS value as an int on input; UlSp reads it again after the
            /// native call, so the native side may overwrite it.
            /// </summary>
            public Int32 WRSo;
            /// <summary>
            /// GRSJ and RRSC are sent as 0 and read back after the call, each parsed into an
            /// eKeyActionToTake value.
            /// </summary>
            public Int32 GRSJ;
            public Int32 RRSC;            
            public Int32 lRSY;    
            public Int32 BRSd;

            /// <summary>
            /// HRSb is sent as 0 and, after a successful call, copied out of UlSp as
            /// maxAllowedPeriod.
            /// </summary>
            public Int32 DRSh;
            public Int32 YRSj;
            public Int32 HRSb;
            /// <summary>
            /// ByValTStr with SizeConst embeds a fixed character buffer in the struct; with
            /// CharSet.Unicode that is 96 UTF-16 characters including the terminator, and longer
            /// strings are cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
            public string dRSq;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string yRSA;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
            public string QRSO;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string MRSV;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string eRSt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string aRST;

            /// <summary>
            /// NRSz is the largest buffer at 256 characters; UlSp fills it from logger.Okt().
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string NRSz;

        };
        #endregion

        #region Member Variables
        /// <summary>
        /// Created in the constructor and used by every catch block, so each method that catches an
        /// exception logs it and returns its default instead of throwing.
        /// </summary>
        private EkV.UkO logger;
        #endregion

        #region "Native imports"
        /// <summary>
        /// Every import binds to an ordinal export (#2, #4 and so on) instead of a name, so the
        /// ordinals must match the library's export table; a wrong ordinal calls a different
        /// function or fails with EntryPointNotFoundException on first use.
        /// </summary>
        [DllImport("apcsys.dll", EntryPoint = "#2", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool glkn(int p0, byte[] p1, int p2);
        [DllImport("apcsys.dll", EntryPoint = "#4", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool Ulks(int p0, string p1);
        [DllImport("apcsys.dll", EntryPoint = "#5", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool blkQ();
        [DllImport("apcsys.dll", EntryPoint = "#6", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool Klk3();
        [DllImport("apcsys.dll", EntryPoint = "#8", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int Xlkw();
        [DllImport("apcsys.dll", EntryPoint = "#9", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr VlkU();
        [DllImport("apcsys.dll", EntryPoint = "#11", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int alkN();
        [DllImport("apcsys.dll", EntryPoint = "#12", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr tlkX();
        [DllImport("apcsys.dll", EntryPoint = "#13", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr Hlkv();
        [DllImport("apcsys.dll", EntryPoint = "#14", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool hlkE(string p0, string p1);
        [DllImport("apcsys.dll", EntryPoint = "#15", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool Ylko();
        [DllImport("apcsys.dll", EntryPoint = "#16", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool slkJ();
        [DllImport("apcsys.dll", EntryPoint = "#17", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool ulkC();
        [DllImport("apcsys.dll", EntryPoint = "#18", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool elkY();
        [DllImport("apcsys.dll", EntryPoint = "#3", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool Glkd();
        [DllImport("apcsys.dll", EntryPoint = "#19", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool xlkh(string p0, string p1);
        [DllImport("apcsys.dll", EntryPoint = "#20", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr hlkj(string p0);
        /// <summary>
        /// Xlkb is the only import declared with the Cdecl calling convention; the others use the
        /// platform default, so changing either side's convention would unbalance the stack on
        /// 32-bit Windows.
        /// </summary>
        [DllImport("apcsys.dll", EntryPoint = "#22", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, ThrowOnUnmappableChar = true)]
        internal static extern bool Xlkb(ref xRS3 p0, IntPtr p1);
        [DllImport("apcsys.dll", EntryPoint = "#23", ExactSpelling = true, CharSet = CharSet.Unicode, ThrowOnUnmappableChar = true)]
        internal static extern IntPtr Ylkq();
        [DllImport("apcsys.dll", EntryPoint = "#29", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int xlkA();
        [DllImport("apcsys.dll", EntryPoint = "#30", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr JlkO();
        [DllImport("apcsys.dll", EntryPoint = "#31", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool YlkV(string p0);
        [DllImport("apcsys.dll", EntryPoint = "#32", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool flkt();
        [DllImport("apcsys.dll", EntryPoint = "#33", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern bool WlkT(string p0);
        [DllImport("apcsys.dll", EntryPoint = "#34", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int Hlkz();
        [DllImport("apcsys.dll", EntryPoint = "#35", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int RlS6();
        [DllImport("apcsys.dll", EntryPoint = "#36", ExactSpelling = true, CharSet = CharSet.Unicode)]
        internal static extern int ylSa();
        #endregion

        public jlkL()
        {
            // Each instance gets its own logger, which every method below relies on being
            // non-null.
            logger = new EkV.UkO();
        }

        /// <summary>
        /// Returns the string behind the pointer from Ylkq, or an empty string when the pointer is
        /// zero or a call throws.
        /// </summary>
        public string SlSl()
        {
            string result = string.Empty;

            try
            {
                IntPtr pointer = Ylkq();

                if (pointer != IntPtr.Zero)
                {
                    // Reads the native buffer as ANSI, whereas UserName, blSS and VlSf read theirs
                    // with PtrToStringAuto.
                    result = Marshal.PtrToStringAnsi(pointer);

                    Marshal.Release(pointer);
                }
            }
            catch (Exception ex)
            {
                // Logs through xkT with a tag and message, unlike most methods here, which use Jkz
                // with a formatted line.
                logger.xkT("UserName()", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// This function activates the product online.
        /// </summary>
        /// <param name="activationInfo">The information about the activation.</param>
        /// Returns true if succeeded else false
        internal bool JlSW(ref xRS3 activationInfo)
        {
            // The struct is passed by reference so the native side can write results into it,
            // which UlSp reads back; the second argument is always IntPtr.Zero here.
            bool result = Xlkb(ref activationInfo, IntPtr.Zero);
            return result;
        }

        #region "Activate online"
        #region "Process Public keys"
        /// <summary>
        /// Uppercases the key, then strips at most one each of the prefixes "PB-", "PCP-" and
        /// "PSCP" in that order. For example, "pb-pcp-abc" becomes "PB-PCP-ABC", then "PCP-ABC",
        /// then "ABC", and "PSCP1234" becomes "1234".
        /// </summary>
        public string flSK(string key)
        {
            // ToUpper runs before the try block, so a null key throws NullReferenceException to
            // the caller instead of being logged here.
            string normalizedKey = key.ToUpper();

            try
            {
                // The length test keeps the key from becoming empty: "PB-" alone is left as is.
                // The checks run one after another, so one key can lose more than one prefix.
                if (normalizedKey.StartsWith("PB-") && normalizedKey.Length > 3)
                {
                    normalizedKey = normalizedKey.Substring(3);
                }

                if (normalizedKey.StartsWith("PCP-") && normalizedKey.Length > 4)
                {
                    normalizedKey = normalizedKey.Substring(4);
                }

                if (normalizedKey.StartsWith("PSCP") && normalizedKey.Length > 4)
                {
                    normalizedKey = normalizedKey.Substring(4);
                }
            }
            catch (Exception ex)
            {
                this.logger.Jkz(string.Format("{0}|ActivateOnline()|Error:{1}", this, ex.Message));
            }

            return normalizedKey;
        }
        /// <summary>
        /// This function activates the product online.
        /// </summary>
        /// Returns 1 if activation succeeds else 0.
        public int UlSp(string keyCode, IntPtr mpsNDirectory, int edition, EUU.rUw.eVerificationTime eVerification, out EUU.rUw.eKeyActionToTake keyActionToTake, out int outResult, out int maxAllowedPeriod)
        {
            // result changes only after a successful native activation; the early exits return
            // outResult instead, so their return value equals the out value they set.
            int result = 0;
            maxAllowedPeriod = 0;

            keyActionToTake = EUU.rUw.eKeyActionToTake.KEY_RESERVED;
            // outResult starts at 2 and keeps that value when the method leaves through the
            // offline branch or the catch block, so callers can tell those cases apart from an
            // explicit 0 or 1.
            outResult = 2;

            try
            {
                // For a registration call, an empty or null key returns 0 at once with outResult
                // 0, before any native or network work.
                if (eVerification == EUU.rUw.eVerificationTime.Register)
                {
                    if (string.IsNullOrEmpty(keyCode))
                    {
                        outResult = 0;
                        return outResult;
                    }
                }
                else
                {
                    // For other verification times, the method goes on only if hlSZ.xRGe.ERGr() or
                    // SRG1() is true; when both are false, it returns 1 with outResult 1 and no
                    // native activation takes place.
                    if (!hlSZ.xRGe.ERGr() && !hlSZ.xRGe.SRG1())
                    {
                        outResult = 1;
                        return outResult;
                    }
                }


                // Normalizing here means a null key in the non-register path throws inside flSK
                // and lands in the catch below, giving a return of 0 with outResult still 2.
                keyCode = flSK(keyCode);
                this.logger.Jkz("is internet connected " + UlB0.HlBb());
                // UlB0.HlBb() is evaluated twice, once for the log line and once for this
                // decision; when it reports no connection, the method returns 0 and leaves
                // outResult at 2.
                if (UlB0.HlBb())
                {
                    bool isRegister = eVerification == EUU.rUw.eVerificationTime.Register;

                    // Declared without new, so C# definite assignment requires every field to be
                    // set before it is passed by reference; a field added to xRS3 must also be
                    // assigned here or the code will not compile.
                    xRS3 activationInfo;
                    activationInfo.VRSw = mpsNDirectory;
                    activationInfo.tRSU = isRegister;
                    activationInfo.aRSN = false;
                    activationInfo.LRSX = 13093;
                    activationInfo.jRSv = edition;
                    activationInfo.mRSE = 0;
                    // Priority order: Lard.gaxi() true gives REGISTERED, otherwise SRG1() true
                    // gives EXPIRED, otherwise the status stays TRIAL_VERSION.
                    EUU.rUw.eREG_STATUS regStatus = EUU.rUw.eREG_STATUS.TRIAL_VERSION;
                    if (Lard.gaxi())
                    {
                        regStatus = EUU.rUw.eREG_STATUS.REGISTERED;
                    }
                    else if (hlSZ.xRGe.SRG1())
                    {
                        regStatus = EUU.rUw.eREG_STATUS.EXPIRED;
                    }
                    else
                    {
                        regStatus = EUU.rUw.eREG_STATUS.TRIAL_VERSION;
                    }
                    activationInfo.WRSo = (int)regStatus;

                    activationInfo.GRSJ = 0;
                    activationInfo.RRSC = 0;
                    activationInfo.lRSY = 0;
                    // Convert.ToInt32 throws if gRG4() returns something that is not convertible,
                    // which ends the method through the catch with 0.
                    activationInfo.BRSd = Convert.ToInt32(hlSZ.xRGe.gRG4());
                    activationInfo.DRSh = 0;
                    activationInfo.YRSj = 0;
                    activationInfo.HRSb = 0;
                    // The normalized key goes into a 96-character buffer, so any part beyond that
                    // is lost in marshaling.
                    activationInfo.dRSq = keyCode;
                    activationInfo.yRSA = hlSZ.xRGe.ERGr() ? "Registered" : "Trial";
                    activationInfo.QRSO = string.Empty;
                    // Lowercasing before Replace makes the hive prefix match whatever its original
                    // case; for example "HKEY_CURRENT_USER\Software\X" is sent as "software\x".
                    activationInfo.MRSV = hlSZ.ilGQ().ToLower().Replace("hkey_current_user\\", "");
                    activationInfo.eRSt = string.Empty;
                    activationInfo.aRST = string.Empty;
                    activationInfo.NRSz = this.logger.Okt();

                    // On native failure, outResult becomes 0 and control falls through to the
                    // final return 0.
                    if (!JlSW(ref activationInfo))
                    {
                        outResult = 0;
                    }
                    else
                    {
                        maxAllowedPeriod = activationInfo.HRSb;
                        // Enum.Parse on the integer's text accepts any number, even one that is
                        // not a named member, so an unexpected RRSC value parses without error and
                        // just matches no case in dlS8.
                        keyActionToTake = (EUU.rUw.eKeyActionToTake)Enum.Parse(typeof(EUU.rUw.eKeyActionToTake), activationInfo.RRSC.ToString());
                        logger.Jkz("from main activateonline :" + keyActionToTake);
                        EUU.rUw.eKeyActionToTake key_not_registered = (EUU.rUw.eKeyActionToTake)Enum.Parse(typeof(EUU.rUw.eKeyActionToTake), activationInfo.GRSJ.ToString());
                        // Both out and return values report success from here on; nothing below
                        // changes them.
                        outResult = 1;
                        result = 1;
                        if (eVerification == EUU.rUw.eVerificationTime.Register)
                        {
                            result = 1;
                        }
                        else
                        {
                            // The extra native call happens only outside registration, and only if
                            // WRSo (possibly rewritten by the native side) is nonzero, SRG1() is
                            // true, either parsed key action makes dlS8 return true, and
                            // hlSZ.flGu() reports ONLINE_ACTIVATION_NEEDED.
                            if (activationInfo.WRSo != 0)
                            {
                                if (hlSZ.xRGe.SRG1())
                                {
                                    if (dlS8(key_not_registered) || dlS8(keyActionToTake))
                                    {
                                        if (hlSZ.flGu() == EUU.rUw.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED)
                                        {
                                            // The result of Klk3 is ignored; the method still
                                            // returns 1.
                                            Klk3();
                                        }
                                    }
                                }
                            }
                        }
                        return result;
                    }
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                this.logger.Jkz(string.Format("{0}|ActivateOnline()|Error:{1}", this, ex.Message));
            }

            // Reached after a native activation failure or any caught exception.
            return 0;
        }
        #endregion
        #region RealTimeScangetKeyActionToTake false
        /// <summary>
        /// Returns true for KEY_CHECK_ACTIVATION, KEY_PIRATED_UPGRADE, KEY_FALSE_ACTIVATION,
        /// KEY_EXPIRED_ACTIVATION, KEY_PIRATED_AFTER_ACTIVATION and
        /// KEY_MAXIMUM_ALLOWED_ACTIVATION_COUNT_REACHED, and false for every other value, including
        /// unnamed numbers. UlSp uses it to decide whether to call Klk3.
        /// </summary>
        public bool dlS8(EUU.rUw.eKeyActionToTake x)
        {
            // Starts false, so any value not listed in the switch yields false.
            bool flag = false;

            switch (x)
            {
                case EUU.rUw.eKeyActionToTake.KEY_REGISTERED:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_ACTIVATION:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_ACTIVATION:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_ACTIVATION:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_AFTER_ACTIVATION:
                    {
                        flag = true;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE_EXTEND_GRACE_PERIOD:
                    {
                        flag = false;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION_EXTEND_GRACE_PERIOD:
                    {
                        flag = false;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_MAXIMUM_ALLOWED_ACTIVATION_COUNT_REACHED:
                    {
                        flag = true;
                        break;
                    }
                default:
                    break;
            }

            return flag;
        }
        #endregion

        #region RealTimeScan enable true
        /// <summary>
        /// Returns true for KEY_REGISTERED, both EXTEND_GRACE_PERIOD values and any value not
        /// listed; every other listed action gives false.
        /// </summary>
        public bool JlSD(EUU.rUw.eKeyActionToTake x)
        {
            // Starts true, so an unlisted or unnamed action value yields true here, the opposite
            // of dlS8's default.
            bool flag = true;

            switch (x)
            {
                case EUU.rUw.eKeyActionToTake.KEY_REGISTERED:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_AFTER_ACTIVATION:
                    {
                        flag = false;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE_EXTEND_GRACE_PERIOD:
                    {
                        flag = true;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION_EXTEND_GRACE_PERIOD:
                    {
                        flag = true;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_MAXIMUM_ALLOWED_ACTIVATION_COUNT_REACHED:
                    {
                        flag = false;
                        break;
                    }
                default:
                    break;
            }
            return flag;
        }
        #endregion

        #region CustomScandisable

        /// <summary>
        /// For every input, this returns exactly the negation of dlS8: each case listed in both
        /// switches has opposite flags, and unlisted values give true here and false there. A
        /// change to one table without the other breaks that pairing.
        /// </summary>
        public bool JlSI(EUU.rUw.eKeyActionToTake x)
        {
            bool flag = true;

            switch (x)
            {
                case EUU.rUw.eKeyActionToTake.KEY_REGISTERED:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_CHECK_UPGRADE:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_FALSE_UPGRADE:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_ACTIVATION:
                    {
                        flag = false;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_EXPIRED_UPGRADE:
                    {
                        flag = true;
                    }
                    break;
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_AFTER_ACTIVATION:
                    {
                        flag = false;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_UPGRADE_EXTEND_GRACE_PERIOD:
                    {
                        flag = true;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_PIRATED_ACTIVATION_EXTEND_GRACE_PERIOD:
                    {
                        flag = true;
                        break;
                    }
                case EUU.rUw.eKeyActionToTake.KEY_MAXIMUM_ALLOWED_ACTIVATION_COUNT_REACHED:
                    {
                        flag = false;
                        break;
                    }
                default:
                    break;
            }
            return flag;
        }
        #endregion
        /// <summary>
        /// This function returns the message for the status of the activation key.
        /// </summary>
        public string HlSm(EUU.rUw.ACTIVATION_MESSAGES a)
        {
            // Only _errorMsg is returned; _stringResult and _success do not affect the result, so
            // an empty string means the status has no message.
            string _stringResult = string.Empty;
            string _errorMsg = string.Empty;
            bool _success = true;
            try
            {

                // Online and offline variants of the same status share a resource string; many
                // cases only break and leave the message empty.
                switch (a)
                {
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_CONNECTING:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_ACTIVATION_SUCCESSFUL:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_ACTIVATION_SUCCESSFUL:
                        _success = true;
                        _stringResult = string.Empty;
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_EXPIRED:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_EXPIRED:
                        _errorMsg = klkx.Hlkr.LoadString("IDS_MSG_KEY_EXPIRED");
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_FALSE:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEYS_FALSE:
                        _errorMsg = klkx.Hlkr.LoadString("IDS_MSG_KEY_FALSE");
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_BLOCKED:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_BLOCKED:
                        _errorMsg = klkx.Hlkr.LoadString("IDS_MSG_KEY_BLOCKED");
                        break;


                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_DATABASE_NOT_UPDATED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_INTERNET_NOT_CONNECTED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_PIRATED:
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_PIRATED:
                        // Both pirated-key statuses load the IDS_MSG_KEY_FALSE resource, while
                        // MSGSYS_KEY_IS_PIRATED below loads IDS_MSG_KEY_PIRATED.
                        _errorMsg = klkx.Hlkr.LoadString("IDS_MSG_KEY_FALSE");
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_PIRATED_CONSUMER:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_MAXIMUM_ALLOWED_ACTIVATION_COUNT_REACHED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_DISABLE_TWEAKBIT_KB:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_BELONGS_TO_PRO_VERSION:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_KEY_BELONGS_TO_PRO_SUB_VERSION:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_SPECIAL_KEY_IN_CONSUMER_VERSION:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_INSTALLED_VERSION_GREATER_THAN_100:
                        break;


                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFFMSG_ACTIVATION_SUCCESSFUL:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_WAIT_CONNECTING:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_TYPE_TRIAL:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_OFF_MSG_KEY_NOT_REGISTED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.MSG_MAXIMUM_ALLOWED_ACTIVATION_COUNT_OVER:
                        _errorMsg = klkx.Hlkr.LoadString("Maximum_AllowKey_Error");
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.INVALID_KEY_2:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.STATUS_MSG_RENEWALS_NEEDED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.MSGSYS_CLOUD_CONN_FAILED:
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.MSGEVALUATION_KEY_USED:
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.ADVANCED_PASS_EXPIRED_3:
                        {
                            // The ADVANCED_PASS_EXPIRED cases use literal English text rather than
                            // loaded resources, so these messages are not localized.
                            _errorMsg = "This license key has expired. Please purchase a new key.";
                        }
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.ADVANCED_PASS_EXPIRED_2:
                        {
                            _errorMsg = "This license key has been deactivated.";
                        }
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.ADVANCED_PASS_EXPIRED_1:
                        {
                            _errorMsg = "This license key has been deactivated.";
                        }
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.ADVANCED_PASS_EXPIRED_0:
                        {
                            _errorMsg = "This license key has been deactivated.";
                        }
                        break;
                    case EUU.rUw.ACTIVATION_MESSAGES.ADVANCED_PASS_EXPIRED:
                        {
                            _errorMsg = "This license key has been deactivated.";
                        }
                        break;

                    case EUU.rUw.ACTIVATION_MESSAGES.MSGSYS_KEY_IS_PIRATED:
                        _errorMsg = klkx.Hlkr.LoadString("IDS_MSG_KEY_PIRATED");
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("GetActivationMessege()|error:{0}", ex.Message));
            }
            return _errorMsg;
        }

        /// <summary>
        /// This function determines whether the program has been  registered.
        /// </summary>
        /// Returns True- Product is Registered or else False
        public bool WlS0()
        {
            // Calls the same native export, flkt, that rlSr uses; blSS relies on it to decide
            // whether to ask the native library for the key.
            bool registered = false;

            try
            {
                registered = flkt();
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("IsRegistered()|error:{0}", ex.Message));
            }

            return registered;
        }
        /// <summary>
        /// This function returns the user name  the product is registered.
        /// </summary>
        /// Returns The user name.
        public string UserName()
        {
            string result = string.Empty;

            try
            {
                // A zero pointer or an exception leaves the result as an empty string.
                IntPtr pointer = Hlkv();

                if (pointer != IntPtr.Zero)
                {
                    result = Marshal.PtrToStringAuto(pointer);
                    Marshal.Release(pointer);
                }
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("UserName()|error:{0}", ex.Message));
            }

            return result;
        }
        /// <summary>
        /// This function returns the number of days the product has been installed.
        /// </summary>
        public long klSk()
        {
            long days_installed = 0;

            try
            {
                // The native int is widened to long; an exception leaves 0, which the caller
                // cannot tell apart from a real zero.
                days_installed = Xlkw();
            }
            catch (Exception ex)
            {
                logger.xkT("DaysInstalled()", ex.Message);
            }

            return days_installed;
        }
        /// <summary>
        /// This function returns the user key the product is registered with.
        /// </summary>
        ///  Returns The user key
        public string blSS()
        {
            string _userKey = string.Empty;
            bool target_CHECK_TRUE = false;
            // Load the one saved in the system
            try
            {
                // The stored value from hlSZ.klSH("key") takes precedence; the native key is
                // fetched only when that value is empty and WlS0 reports the product registered.
                _userKey = Convert.ToString(hlSZ.klSH("key"));

                if (string.IsNullOrEmpty(_userKey))
                {
                    target_CHECK_TRUE = WlS0();
                }
                else
                {
                    target_CHECK_TRUE = false;
                }

                if (target_CHECK_TRUE)
                {
                    // A zero pointer keeps the empty stored value as the result.
                    IntPtr pointer = JlkO();

                    if (pointer != IntPtr.Zero)
                    {
                        _userKey = Marshal.PtrToStringAuto(pointer);

                        if (!string.IsNullOrEmpty(_userKey))
                        {
                            Marshal.Release(pointer);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("UserKey()|error:{0}", ex.Message));
            }

            return _userKey;
        }

        /// Returns The number of days left for trial period.
        public long NlSG()
        {
            int days_left = 0;
            try
            {
                // Returns 0 on exception, the same value as a trial with no days left.
                days_left = xlkA();
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("DaysLeft()|error:{0}", ex.Message));
            }
            return days_left;
        }

        /// Returns true if the trial period is over or else false
        public bool Expired()
        {
            bool _expired = false;
            int _days_left = 0;
            try
            {
                eSYS_TRIAL_VERSION_STATUS _trial_result;
                // Despite the variable name, Hlkz's result is treated as a status code and cast to
                // eSYS_TRIAL_VERSION_STATUS, not used as a day count.
                _days_left = Hlkz();
                _trial_result = (eSYS_TRIAL_VERSION_STATUS)_days_left;


                // Check for product expired conditions
                switch (_trial_result)
                {
                    // Only the two expired statuses give true; the three remaining-period statuses
                    // and any unmatched value leave the result false.
                    case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_EXPIRED:
                    case eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_VERSION_EXPIRED:
                        {
                            _expired = true;
                            break;
                        }
                    case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_ACTIVATION_FAILED:
                    case eSYS_TRIAL_VERSION_STATUS.STATUS_EVAL_PERIOD_REMAINING:
                    case eSYS_TRIAL_VERSION_STATUS.STATUS_SUBSCRIPTION_REMAINING:
                        {
                            _expired = false;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("Expired()|error:{0}", ex.Message));
            }

            return _expired;
        }
        /// <summary>
        /// This function removes the registration entries of the product from disk and registry.
        /// </summary>
        public void MlSi()
        {
            // Steps run in order: delete the product folder under ApplicationData, delete the
            // lowercased product tree under HKLM\software, do the same under HKCU\software, then
            // delete the "Key" value under software\DlS7()\UliX in HKLM.
            try
            {
                Microsoft.Win32.RegistryKey hKeyRoot;
                // The folder deletion has its own try block, so a file error is logged and the
                // registry steps still run.
                try
                {
                    string sPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Drarotec", "SYAPC");
                    if (System.IO.Directory.Exists(sPath))
                    {
                        System.IO.Directory.Delete(sPath, true);
                    }
                }
                catch (Exception ex)
                {
                    logger.Jkz(string.Format("ResetKey()|unable to delete files |error:{0}", ex.Message));
                }
               
                // Each key is first opened read-only just to test that it exists; the parent is
                // then reopened writable for DeleteSubKeyTree.
                hKeyRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("{0}\\{1}", "software", "SYAPC".ToLower()));

                if (hKeyRoot != null)
                {
                    // Opening HKLM\software writable usually needs administrative rights; an
                    // exception here skips all later steps, including the HKCU cleanup.
                    Microsoft.Win32.RegistryKey hkSoftware = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software", true);
                    hkSoftware.DeleteSubKeyTree("SYAPC".ToLower());
                    hkSoftware.Close();
                    hKeyRoot.Close();
                }

                hKeyRoot = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(string.Format("{0}\\{1}", "software", "SYAPC".ToLower()));

                if (hKeyRoot != null)
                {
                    Microsoft.Win32.RegistryKey hkSoftware = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("software", true);
                    hkSoftware.DeleteSubKeyTree("SYAPC".ToLower());
                    hkSoftware.Close();
                    hKeyRoot.Close();
                }

                hKeyRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format("{0}\\{1}\\{2}", "software", hlSZ.DlS7(), hlSZ.UliX), true);

                if (hKeyRoot != null)
                {
                    // RegistryKey.DeleteValue throws ArgumentException when the value is missing;
                    // that exception is caught and logged by the outer handler.
                    hKeyRoot.DeleteValue("Key");
                    hKeyRoot.Close();
                }
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("ResetKey()|error:{0}", ex.Message));

            }
        }

        /// <summary>
        /// This function sets a expire key to the product.
        /// </summary>
        public bool vlSP()
        {
            bool _success = false;
            try
            {
                // Calls RlS6 and then Hlkz and does not look at either return value.
                RlS6();
                Hlkz();

            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("SetExpireKey()|error:{0}", ex.Message));
            }
            return _success;
        }
        /// <summary>
        /// This function installs a registration key.
        /// </summary>
        /// <param name="_serialKey">A unique key assigned to you when you bought the product.</param>
        /// Returns true if the key was installed sucessfully
        public bool mlSe(string _productName, string _serialKey, bool _bOnLine,bool bPauseRegistration = false)
        {
            bool _install_key = false;
            try
            {
                // The serial key is the only argument passed to the native install call.
                _install_key = YlkV(_serialKey);
                if (_install_key)
                {
                    // On success, two hlSZ.xRGe setters run in this order, with true and then
                    // false; on failure or exception, neither runs.
                    hlSZ.xRGe.bRGx(true);
                    hlSZ.xRGe.PRGZ(false);
                }
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("InstallKey()|error:{0}", ex.Message));
            }
            return _install_key;
        }
        public bool rlSr(string _productName, string _serialKey, bool _bOnLine)
        {
            bool _install_key = false;
            try
            {
                // Returns the same native check as WlS0, and the string and flag arguments are not
                // passed on to it.
                _install_key = flkt();
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("InstallKey()|error:{0}", ex.Message));
            }
            return _install_key;
        }
        /// <summary>
        /// This function removes a registration key.
        /// </summary>
        /// Returns true if successful.

        public bool blSx()
        {
            bool _Uninstall_key = false;
            try
            {
                // Any exception leaves the result false, as does a failed native call.
                _Uninstall_key = elkY();

            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("UninstallKey()|error:{0}", ex.Message));
            }
            return _Uninstall_key;
        }
        /// <summary>
        /// This function determines whether a provided product activation key is valid or not
        /// </summary>
        /// <param name="_serialKey">A serial key to  validate.</param>
        /// Returns TRUE - if valid else FALSE
        public bool flSB(string _productName, string _serialKey, bool _bOnLine)
        {
            bool _is_serial_key = false;
            //Checks wether a given key is valid or not.
            try
            {
                // Only the serial key reaches the native validator; an exception gives false, the
                // same as an invalid key.
                _is_serial_key = WlkT(_serialKey);
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("IsValidKey()|error:{0}", ex.Message));
            }
            return _is_serial_key;
        }
        /// <summary>
        /// This function sets a user defined string.
        /// </summary>
        /// <param name="_key">A user define variable.</param>
        /// <param name="_value">A user define variable value.</param>
        /// Returns False if failed else True.
        public bool NlS4(Int32 _key, String _value)
        {
            bool _success = false;
            try
            {
                // The integer key and the Unicode string value go straight to the native setter;
                // an exception returns false.
                _success = Ulks(_key, _value);
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("SetUserString():error{0}", ex.Message));
            }
            return _success;
        }
        /// <summary>
        /// This function returns total allowed trial period.
        /// </summary>
        /// Returns Total allowed trial period.
        public long PlSy()
        {
            long days_for_trial = 0;
            try
            {
                // Widened from the native int; an exception returns 0.
                days_for_trial = alkN();
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("TotalAllowedTrialPeriod()|error:{0}", ex.Message));
            }
            return days_for_trial;
        }
        /// <summary>
        /// This function returns a value of an environment variable.
        /// </summary>
        /// <param name="_varString">Strig to get its environment value.</param>
        /// Returns The value of the environment variable.
        public string VlSf(string _varString)
        {
            string returnString = string.Empty;
            try
            {
                // The name is marshaled as a Unicode string; a zero pointer or an exception gives
                // an empty string.
                IntPtr result = hlkj(_varString);

                if (result != IntPtr.Zero)
                {
                    returnString = Marshal.PtrToStringAuto(result);
                }
            }
            catch (Exception ex)
            {
                logger.Jkz(string.Format("GetEnvironmentVariable()|error:{0}", ex.Message));
            }
            return returnString;
        }
        #endregion
    }
}
