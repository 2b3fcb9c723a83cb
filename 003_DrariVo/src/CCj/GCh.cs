/*
 * Holds the state of a partial class and provides thread-safe subscribe and unsubscribe methods
 * for its delegate-typed fields. The state includes collections of uEQ values keyed by ulong or
 * string, and dictionaries mapping those keys to lists of ENf. It also holds integer counters
 * exposed through paired get/set methods, flags and strings, and two enum-typed fields. Each
 * add/remove method pair updates one delegate field with a lock-free compare-and-swap loop, so
 * concurrent subscribers never lose each other's handlers. The class-level attributes demand full
 * trust, unrestricted file access and unrestricted registry access from callers; these checks are
 * enforced only where code access security is active, as on the .NET Framework.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Threading;
using v51;
using KF9;
using W28;
using Y7l;
using F9r;
using fU0;
using nJl;
using e3V;
using laKM;
using EvO;
using xXO;
using RwG;
using B3W;
using SgO;
using sZI;
using W48;
using oRD;
using FJK;
using eNh;
using N9u;
using cLp;
using x8p;
using g1P;
using pvw;
using bAv;
using CvY;
using XkB;
using zu8;
using V5H;
using Y5J;
using w8D;
using qpY;
using O4e;
using LK6;
using IhH;
using gZr;
using w6g;
using fRP;
using uIt;
using xVH;
using Pkv;
using EUU;
using ZGp;
using aEw;
using Ug1;
using RGv;
using uX4;
using J1N;
using mj6;
using ENI;
using HZd;
using fXd;
using Eou;
using jIK;
using mJf;
using Auk;
using lYB;
using nl9;
using B5p;
using Q4r;
using lYg;
using MlJ;
using aZN;
using WxE;
using Ixj;
using dLM;
using PxL;
using shg;
using MP3;
using MEe;
using NGd;
using rXH;
using pCl;
using cz0;
using Cu5;
using d7I;
using CH1;
using E0D;
using kaa;
using w5x;
using t0P;
using c0U;
using hAd;
using pbx;
using kRk;
using mnO;
using YAX;
using Q3f;
using DXE;
using iOE;
using XrR;
using KWj;
using GZx;
using SZy;
using Rxw;
using U_A;
using Cki;
using mWM;
using FkR;
using KJR;
using mMM;
using Ycf;
using mAy;
using BWB;
using ldo;
using M7g;
using KNd;
using PN1;
using kXs;
using ISM;

namespace CCj
{
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [FileIOPermission(SecurityAction.Demand, Unrestricted = true)]
    [RegistryPermission(SecurityAction.Demand, Unrestricted = true)]
    public partial class GCh
    {
        private NvA iqM;

        private H5f Pqc;

        private RFc Jq9;

        private z2p Yqg;

        private H7a xq5;

        private y9e wqu;

        private iUm Gq2;

        private rJa WqH;

        private q3O MqL;

        private RaKF Dq7;

        /// <summary>
        /// Four collections typed over ulong and three over string. They are declared as
        /// ICollection, so any collection implementation can be assigned to them.
        /// </summary>
        private ICollection<uEQ<ulong>> iqn;

        private ICollection<uEQ<ulong>> fqs;

        private ICollection<uEQ<ulong>> NqQ;

        private ICollection<uEQ<ulong>> Hq3;

        private ICollection<uEQ<string>> Qqw;

        private ICollection<uEQ<string>> LqU;

        private ICollection<uEQ<string>> nqN;

        private List<ENf> LqX;

        private List<eXn> Cqv;

        private List<ulong> NqE;

        private List<ulong> Mqo;

        private List<string> qqJ;

        /// <summary>
        /// Eight lookup tables, four keyed by ulong and four by string, each mapping a key to a
        /// list of ENf. A key that has not been added has no entry, so a plain indexer read of it
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ulong, List<ENf>> uqC;

        private Dictionary<ulong, List<ENf>> zqY;

        private Dictionary<ulong, List<ENf>> Eqd;

        private Dictionary<ulong, List<ENf>> dqh;

        private Dictionary<string, List<ENf>> Nqj;

        private Dictionary<string, List<ENf>> Hqb;

        private Dictionary<string, List<ENf>> xqq;

        private Dictionary<string, List<ENf>> OqA;

        /// <summary>
        /// Returns the same dictionary instance held in Nqj, not a copy. Anything a caller adds or
        /// removes through the returned reference changes this object's state directly.
        /// </summary>
        public Dictionary<string, List<ENf>> QdB()
        {
            Dictionary<string, List<ENf>> nqj = this.Nqj;
            return nqj;
        }

        /// <summary>
        /// Replaces the Nqj reference wholesale without checking the argument, so passing null
        /// leaves the field null and later calls to QdB return null.
        /// </summary>
        public void Id4(Dictionary<string, List<ENf>> value)
        {
            this.Nqj = value;
        }

        /// <summary>
        /// Works like QdB but for OqA. It hands out the live instance, so changes made through it
        /// are seen by every other holder of that reference.
        /// </summary>
        public Dictionary<string, List<ENf>> Ndf()
        {
            Dictionary<string, List<ENf>> oqA = this.OqA;
            return oqA;
        }

        /// <summary>
        /// Replaces the OqA reference outright. Earlier callers of Ndf keep the old dictionary and
        /// will not see the new one.
        /// </summary>
        public void dd1(Dictionary<string, List<ENf>> value)
        {
            this.OqA = value;
        }

        /// <summary>
        /// Static, so all GCh instances share this single counter. It starts at 0 when the type is
        /// first used, and FdF/bdM read and write it for every instance at once.
        /// </summary>
        private static int dqO = 0;

        /// <summary>
        /// Six per-instance integer counters. Each starts at 0 by language default and is read and
        /// written only through its paired get/set methods below.
        /// </summary>
        private int oqV;

        private int jqt;

        private int CqT;

        private int eqz;

        private int tA6;

        private int wAa;

        /// <summary>
        /// Reads the shared static counter with no locking. A concurrent bdM call on another thread
        /// may or may not be reflected in the value returned.
        /// </summary>
        public static int FdF()
        {
            int num = GCh.dqO;
            return num;
        }

        /// <summary>
        /// Overwrites the shared counter for all instances. This is a plain assignment rather than
        /// an increment, so two callers that each read, add and write back can lose one of the
        /// updates.
        /// </summary>
        public static void bdM(int value)
        {
            GCh.dqO = value;
        }

        /// <summary>
        /// Each getter/setter pair from here to adE wraps one private int directly, with no
        /// validation or range check. Any int value, including negatives, is stored as given.
        /// </summary>
        public int Dd9()
        {
            int num = this.oqV;
            return num;
        }

        public void Sdg(int value)
        {
            this.oqV = value;
        }

        public int Ud2()
        {
            int num = this.jqt;
            return num;
        }

        public void ldH(int value)
        {
            this.jqt = value;
        }

        public int Pd7()
        {
            int num = this.CqT;
            return num;
        }

        public void Fdn(int value)
        {
            this.CqT = value;
        }

        public int KdQ()
        {
            int num = this.eqz;
            return num;
        }

        public void sd3(int value)
        {
            this.eqz = value;
        }

        public int edU()
        {
            int num = this.tA6;
            return num;
        }

        public void EdN(int value)
        {
            this.tA6 = value;
        }

        public int ldv()
        {
            int num = this.wAa;
            return num;
        }

        public void adE(int value)
        {
            this.wAa = value;
        }

        private string VAl;

        /// <summary>
        /// DebuggerBrowsable(Never) on the delegate fields hides them from the debugger's variable
        /// views. The values can still be reached through the add/remove methods, or by invoking
        /// the delegates.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private slsD lAR;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private QlsI zAW;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private alsm vAK;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Gls0 KAp;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private vlsk WA8;

        /// <summary>
        /// Unlike the delegate fields around it, this uo5 field and CA0 carry no debugger-hiding
        /// attribute, so they appear normally in the debugger.
        /// </summary>
        private uo5 KAD;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ElsS bAI;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private QlsG FAm;

        private uo5 CA0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Tlsi uAk;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private flsP rAS;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Xlse jAG;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private hlsr dAi;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private olsx GAP;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SlsB jAe;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Rls4 XAr;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private alsy tAx;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Rlsf CAB;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private fls1 PA4;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PlsZ WAy;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UlsF SAf;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private UlsM IA1;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Rlsc jAZ;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private yls9 HAF;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private zlsg qAM;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Cls5 TAc;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Clsu PA9;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Tls2 UAg;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private rlsH nA5;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private JlsL NAu;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Xls7 EA2;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Clsn lAH;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Xlss sAL;

        /// <summary>
        /// Public static, so one value is shared by every instance and can be changed by any code
        /// outside the class.
        /// </summary>
        public static bool JA7;

        /// <summary>
        /// Public instance field of the nested eScanType enum. Until assigned, it holds the enum
        /// value whose underlying number is zero.
        /// </summary>
        public EUU.rUw.eScanType HAn;

        /// <summary>
        /// The explicit false here, like vAX and pOG, matches the language default. Most other bool
        /// fields also start false, but OAY and zAq are initialised to true.
        /// </summary>
        private bool qAs = false;

        private bool gAQ;

        private bool mA3;

        private bool TAw;

        private bool wAU;

        private bool lAN;

        private bool vAX = false;

        private string fAv = null;

        private string BAE = null;

        private bool HAo;

        private bool oAJ;

        private string HAC;

        /// <summary>
        /// One of only two bool fields that start as true. Code that relies on default-false
        /// behaviour for every flag would misread this one.
        /// </summary>
        private bool OAY = true;

        private bool gAd;

        private bool JAh;

        private bool iAj;

        private bool YAb;

        /// <summary>
        /// Also starts true. Together with OAY, these are the only bool fields in this declaration
        /// that do not begin false.
        /// </summary>
        private bool zAq = true;

        private bool BAA;

        private bool oAO;

        private bool xAV;

        private bool nAt;

        private bool bAT;

        private bool yAz;

        private bool jO6;

        private bool YOa;

        private string XOl;

        private string FOR;

        private string gOW;

        private string GOK;

        private string gOp;

        private string kO8;

        private string wOD;

        private string gOI;

        private bool mOm;

        private bool KO0;

        private bool yOk;

        /// <summary>
        /// Like fAv and BAE, this string is explicitly null. Any string field without an
        /// initializer is also null, so code reading these must handle null before using string
        /// members.
        /// </summary>
        private string qOS = null;

        private bool pOG = false;

        /// <summary>
        /// Holds the nested eCurrentAction enum value. It starts at the value whose underlying
        /// number is zero until it is assigned.
        /// </summary>
        private EUU.rUw.eCurrentAction nOi;

        /// <summary>
        /// The string arrays and string lists in this group have no initializers, so they are null
        /// until assigned. Enumerating them before assignment throws NullReferenceException.
        /// </summary>
        private string[] TOP;

        private List<string> FOe;

        private List<string> SOr;

        private List<string> JOx;

        private string[] UOB;

        private string[] OO4;

        private List<string> yOy;

        private List<string> UOf;

        private List<string> vO1;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool SOZ;

        /// <summary>
        /// Public dictionary from string to ElsQ. It has no initializer in this declaration, so it
        /// stays null until some code assigns it.
        /// </summary>
        public Dictionary<string, ElsQ> IOF;

        public bool pOM;

        /// <summary>
        /// Adds a handler to lAR without a lock. It reads the current delegate, builds a combined
        /// one, and publishes it only if no other thread has changed lAR in the meantime, retrying
        /// otherwise. Every add/remove method below follows this pattern.
        /// </summary>
        public void TjV(slsD value)
        {
            slsD seen = this.lAR;
            slsD expected;
            do
            {
                // The snapshot this attempt is based on. It is refreshed from CompareExchange's
                // return value whenever another thread won the race.
                expected = seen;
                // Delegates are immutable, so Combine builds a new invocation list and leaves
                // expected untouched. Combine(null, h) gives h, and Combine(x, null) gives x
                // unchanged. Combining a handler already present adds a second entry, so it will
                // run twice.
                slsD updated = (slsD)Delegate.Combine(expected, value);
                // This writes updated only if lAR still refers to expected, and always returns
                // what was there before. For example, thread A reads H1 and builds H1+H2, while
                // thread B stores H1+H3 first. A's exchange then fails and returns H1+H3, so A
                // retries and stores H1+H3+H2.
                seen = Interlocked.CompareExchange(ref this.lAR, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Removes a handler from lAR using the same retry loop. The loop ends by reference
        /// comparison rather than Equals, because delegate Equals compares invocation lists, while
        /// CompareExchange compares references.
        /// </summary>
        public void Sjt(slsD value)
        {
            slsD seen = this.lAR;
            slsD expected;
            do
            {
                expected = seen;
                // Remove drops the last occurrence of value's invocation list, so H1+H2+H1 minus
                // H1 gives H1+H2. Removing the only handler yields null. Removing a handler that
                // is absent returns expected itself, so the exchange stores the same reference and
                // the loop exits.
                slsD updated = (slsD)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.lAR, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Same lock-free add loop, applied to zAW. Handlers run in the order they were combined,
        /// so the earliest subscriber is called first.
        /// </summary>
        public void Kjz(QlsI value)
        {
            QlsI seen = this.zAW;
            QlsI expected;
            do
            {
                expected = seen;
                QlsI updated = (QlsI)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.zAW, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Unsubscribes from zAW. Passing a handler that was never added leaves the field
        /// unchanged.
        /// </summary>
        public void Wb6(QlsI value)
        {
            QlsI seen = this.zAW;
            QlsI expected;
            do
            {
                expected = seen;
                QlsI updated = (QlsI)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.zAW, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds a handler to vAK with the compare-and-swap retry. Under contention this may loop
        /// several times, but each pass starts from the latest value.
        /// </summary>
        public void Dbl(alsm value)
        {
            alsm seen = this.vAK;
            alsm expected;
            do
            {
                expected = seen;
                alsm updated = (alsm)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.vAK, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void jbR(alsm value)
        {
            alsm seen = this.vAK;
            alsm expected;
            do
            {
                expected = seen;
                alsm updated = (alsm)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.vAK, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for KAp. A null value combines to no change, so the exchange stores the same
        /// reference and returns at once.
        /// </summary>
        public void PbK(Gls0 value)
        {
            Gls0 seen = this.KAp;
            Gls0 expected;
            do
            {
                expected = seen;
                Gls0 updated = (Gls0)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.KAp, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void ibp(Gls0 value)
        {
            Gls0 seen = this.KAp;
            Gls0 expected;
            do
            {
                expected = seen;
                Gls0 updated = (Gls0)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.KAp, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to WA8. Concurrent additions on different fields do not interfere, because each
        /// loop compares and swaps only its own field.
        /// </summary>
        public void ObD(vlsk value)
        {
            vlsk seen = this.WA8;
            vlsk expected;
            do
            {
                expected = seen;
                vlsk updated = (vlsk)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.WA8, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void jbI(vlsk value)
        {
            vlsk seen = this.WA8;
            vlsk expected;
            do
            {
                expected = seen;
                vlsk updated = (vlsk)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.WA8, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for bAI. A handler added twice must be removed twice before it stops being
        /// called.
        /// </summary>
        public void db0(ElsS value)
        {
            ElsS seen = this.bAI;
            ElsS expected;
            do
            {
                expected = seen;
                ElsS updated = (ElsS)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.bAI, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void bbk(ElsS value)
        {
            ElsS seen = this.bAI;
            ElsS expected;
            do
            {
                expected = seen;
                ElsS updated = (ElsS)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.bAI, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to FAm by retrying until the exchange finds the value it started from.
        /// </summary>
        public void ebG(QlsG value)
        {
            QlsG seen = this.FAm;
            QlsG expected;
            do
            {
                expected = seen;
                QlsG updated = (QlsG)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.FAm, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void Ebi(QlsG value)
        {
            QlsG seen = this.FAm;
            QlsG expected;
            do
            {
                expected = seen;
                QlsG updated = (QlsG)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.FAm, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for uAk, with the same ordering rule: the new handler is appended after those
        /// already present.
        /// </summary>
        public void Sbe(Tlsi value)
        {
            Tlsi seen = this.uAk;
            Tlsi expected;
            do
            {
                expected = seen;
                Tlsi updated = (Tlsi)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.uAk, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void Ybr(Tlsi value)
        {
            Tlsi seen = this.uAk;
            Tlsi expected;
            do
            {
                expected = seen;
                Tlsi updated = (Tlsi)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.uAk, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to rAS. If another thread removes a handler mid-attempt, the failed exchange
        /// returns the shortened list and the retry combines onto that list.
        /// </summary>
        public void fbB(flsP value)
        {
            flsP seen = this.rAS;
            flsP expected;
            do
            {
                expected = seen;
                flsP updated = (flsP)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.rAS, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void Jb4(flsP value)
        {
            flsP seen = this.rAS;
            flsP expected;
            do
            {
                expected = seen;
                flsP updated = (flsP)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.rAS, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for jAG.
        /// </summary>
        public void rbf(Xlse value)
        {
            Xlse seen = this.jAG;
            Xlse expected;
            do
            {
                expected = seen;
                Xlse updated = (Xlse)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.jAG, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void lb1(Xlse value)
        {
            Xlse seen = this.jAG;
            Xlse expected;
            do
            {
                expected = seen;
                Xlse updated = (Xlse)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.jAG, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to dAi with the same lock-free retry.
        /// </summary>
        public void tbF(hlsr value)
        {
            hlsr seen = this.dAi;
            hlsr expected;
            do
            {
                expected = seen;
                hlsr updated = (hlsr)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.dAi, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void TbM(hlsr value)
        {
            hlsr seen = this.dAi;
            hlsr expected;
            do
            {
                expected = seen;
                hlsr updated = (hlsr)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.dAi, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for GAP.
        /// </summary>
        public void lb9(olsx value)
        {
            olsx seen = this.GAP;
            olsx expected;
            do
            {
                expected = seen;
                olsx updated = (olsx)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.GAP, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void mbg(olsx value)
        {
            olsx seen = this.GAP;
            olsx expected;
            do
            {
                expected = seen;
                olsx updated = (olsx)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.GAP, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to jAe. Readers of jAe see either the old list or the new one, never a partially
        /// built list, because only a complete delegate is published.
        /// </summary>
        public void Lbu(SlsB value)
        {
            SlsB seen = this.jAe;
            SlsB expected;
            do
            {
                expected = seen;
                SlsB updated = (SlsB)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.jAe, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void Qb2(SlsB value)
        {
            SlsB seen = this.jAe;
            SlsB expected;
            do
            {
                expected = seen;
                SlsB updated = (SlsB)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.jAe, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for XAr.
        /// </summary>
        public void JbL(Rls4 value)
        {
            Rls4 seen = this.XAr;
            Rls4 expected;
            do
            {
                expected = seen;
                Rls4 updated = (Rls4)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.XAr, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void ab7(Rls4 value)
        {
            Rls4 seen = this.XAr;
            Rls4 expected;
            do
            {
                expected = seen;
                Rls4 updated = (Rls4)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.XAr, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Adds to tAx with the compare-and-swap retry.
        /// </summary>
        public void Xbs(alsy value)
        {
            alsy seen = this.tAx;
            alsy expected;
            do
            {
                expected = seen;
                alsy updated = (alsy)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.tAx, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        public void FbQ(alsy value)
        {
            alsy seen = this.tAx;
            alsy expected;
            do
            {
                expected = seen;
                alsy updated = (alsy)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.tAx, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for CAB.
        /// </summary>
        public void Mbw(Rlsf value)
        {
            Rlsf seen = this.CAB;
            Rlsf expected;
            do
            {
                expected = seen;
                Rlsf updated = (Rlsf)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.CAB, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Removes from CAB. Once the last handler is removed, CAB becomes null, so invoking it
        /// needs a null check.
        /// </summary>
        public void nbU(Rlsf value)
        {
            Rlsf seen = this.CAB;
            Rlsf expected;
            do
            {
                expected = seen;
                Rlsf updated = (Rlsf)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.CAB, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Add loop for PA4, following the same pattern as every add method above.
        /// </summary>
        public void ybX(fls1 value)
        {
            fls1 seen = this.PA4;
            fls1 expected;
            do
            {
                expected = seen;
                fls1 updated = (fls1)Delegate.Combine(expected, value);
                seen = Interlocked.CompareExchange(ref this.PA4, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }

        /// <summary>
        /// Removes from PA4, ending the paired add/remove methods. Removing a handler that is not
        /// subscribed is a harmless no-op here.
        /// </summary>
        public void kbv(fls1 value)
        {
            fls1 seen = this.PA4;
            fls1 expected;
            do
            {
                expected = seen;
                fls1 updated = (fls1)Delegate.Remove(expected, value);
                seen = Interlocked.CompareExchange(ref this.PA4, updated, expected);
            }
            while (!ReferenceEquals(seen, expected));
        }
    }
}
