/*
 * Builds and wires up the state a wJQ instance needs, then checks a batch of string items. The
 * constructor creates helper objects, empty lookup tables keyed by ulong and string, zeroed
 * counters and the default DeepScan mode. It then picks HashSet or List storage from the load
 * configuration, passes delegates wrapping this instance's methods to WfC and GfJ, and fills and
 * sorts three string lists through Wfm. SJd clears six flags and then runs PJH on every item,
 * stopping at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

namespace yJE
{
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"), FileIOPermission(SecurityAction.Demand, Unrestricted = true), RegistryPermission(SecurityAction.Demand, Unrestricted = true)]
    public partial class wJQ
    {
        public wJQ()
        {
            // Runs before any field of this instance is assigned.
            IEJ6.jEJB.PE0K();
            JfD = new lst.KsY();
            Wfm = new pXU.mXv();
            ufI = new C8S.Q8W();
            Ifk = new cN3.VN8();
            bfw = new lrZ.FrG();
            Nfs = new W2C.y2j();
            Xfj = new Gm3.jm8();
            WfC = new tCO.OC1();
            kfq = new gD5.zDl();
            GfJ = new BQEF.qQEO();
            // These stay null if the try block below throws before the collection choice is made.
            yfu = null;
            afR = null;
            hfv = null;
            tfU = null;
            cff = null;
            ffb = null;
            OfM = null;
            HfW = null;
            IfS = null;
            Jfg = null;
            Rf0 = null;
            ffT = null;
            Vfx = new Dictionary<ulong, List<jIe.sI7>>();
            Efz = new Dictionary<ulong, List<jIe.sI7>>();
            vbV = new Dictionary<ulong, List<jIe.sI7>>();
            IbQ = new Dictionary<ulong, List<jIe.sI7>>();
            MbE = new Dictionary<string, List<jIe.sI7>>();
            Tbd = new Dictionary<string, List<jIe.sI7>>();
            LbH = new Dictionary<string, List<jIe.sI7>>();
            oby = new Dictionary<string, List<jIe.sI7>>();
            WbY = 0;
            obt = 0;
            Jbl = 0;
            Ub5 = 0;
            cbc = 0;
            ObB = 0;
            tb6 = string.Empty;
            xbZ = null;
            kb4 = null;
            vbu = qmW.GmM.eScanType.DeepScan;
            wMZ = string.Empty;
            nMh = string.Empty;
            vM3 = string.Empty;
            DM2 = qmW.GmM.eCurrentAction.None;
            wMn = null;
            mMX = null;
            UMP = null;
            xMN = null;
            kMo = null;
            rMa = null;
            OMr = new List<string>();
            pMK = new List<string>();
            oMi = new List<string>();
            cMe = new Dictionary<string, wJQ.fEFY>();
            kMD = false;
            try
            {
                // With the best-performance setting the six collections become HashSets, which
                // have fast lookups and drop duplicates. Otherwise they become Lists, which keep
                // insertion order and duplicates. The fields accept both types, so code using them
                // relies only on what the two share.
                bool bestPerformance = IOR.FOu.MZ3.Equals(qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE);
                if (bestPerformance)
                {
                    yfu = new HashSet<LsM.tsf<ulong>>();
                    afR = new HashSet<LsM.tsf<ulong>>();
                    hfv = new HashSet<LsM.tsf<ulong>>();
                    tfU = new HashSet<LsM.tsf<ulong>>();
                    cff = new HashSet<LsM.tsf<string>>();
                    ffb = new HashSet<LsM.tsf<string>>();
                }
                else
                {
                    yfu = new List<LsM.tsf<ulong>>();
                    afR = new List<LsM.tsf<ulong>>();
                    hfv = new List<LsM.tsf<ulong>>();
                    tfU = new List<LsM.tsf<ulong>>();
                    cff = new List<LsM.tsf<string>>();
                    ffb = new List<LsM.tsf<string>>();
                }
                // Each call wraps a method of this instance in a delegate type nested in tCO.OC1
                // and passes it to WfC.
                WfC.xq2(new tCO.OC1.LE1R(vun));
                WfC.tqE(new tCO.OC1.AE1k(Nuh));
                WfC.Xqy(new tCO.OC1.fE1w(AuZ));
                WfC.dqt(new tCO.OC1.BE1s(tu8));
                WfC.zqc(new tCO.OC1.nE1j(du4));
                WfC.Eq1(new tCO.OC1.qE1C(YuL));
                WfC.EqA(new tCO.OC1.tE1q(Nu2));
                WfC.Fqh(new tCO.OC1.KE1J(yup));
                WfC.Fq8(new tCO.OC1.VE1u(Vu3));
                WfC.zqP(new tCO.OC1.dE1v(wuX));
                tb6 = hECL.BECh.EECs(-1422680504 ^ -1422773544);
                GfJ.mQEo(new BQEF.qQEO.iEZe(guN));
                // Wfm fills these lists through ref parameters. They are sorted afterwards with
                // the default string comparer.
                Wfm.BPu(ref pMK);
                Wfm.kPJ(ref OMr);
                Wfm.GPR(ref oMi);
                pMK.Sort();
                OMr.Sort();
                oMi.Sort();
            }
            catch (Exception ex)
            {
                // Any failure in the setup above is reported through Wfm.APH with the exception
                // message appended. The constructor does not rethrow, so the object may be left
                // partly set up.
                Wfm.APH(hECL.BECh.EECs(-1503739752 ^ -1503867112) + ex.Message);
            }
        }

        public bool SJd(string[] items)
        {
            // The six flags are cleared at the start of every call, so nothing set by an earlier
            // call carries over.
            this.Kbv = false;
            this.Ybf = false;
            this.tbR = false;
            this.JM4 = false;
            this.VbU = false;
            this.zbb = false;
            // An empty array returns true without calling PJH, and a null array throws here. Each
            // PJH call gets the current item and a fresh list copy of the whole array.
            for (int i = 0; i < items.Length; i++)
            {
                bool flag = this.PJH(items[i], items.ToList<string>());
                if (!flag)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
