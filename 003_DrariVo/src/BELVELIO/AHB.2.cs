using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using static p6u.m6y;

namespace BELVELIO
{
    public partial class AHB
    {
        /// <summary>
        /// Lock-free subscribe: if another thread swaps the field between the read and the
        /// exchange, the loop retries with the newer list, so no concurrent subscriber is lost.
        /// When the field is null, Combine yields the handler itself.
        /// </summary>
        static void AddHandler<T>(ref T field, T handler) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)handler);
                // The exchange succeeds only if the field still holds the value the combined list
                // was built from; otherwise it returns the newer value, which drives the next
                // pass.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        /// Same retry scheme as AddHandler. Removing a handler that was never added leaves the list
        /// unchanged, so the exchange succeeds and the loop ends after one pass.
        /// </summary>
        static void RemoveHandler<T>(ref T field, T handler) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)handler);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            } while (current != previous);
        }

        public void Otv(tEwu handler) { RemoveHandler(ref XAN, handler); }
        public void wtm(IEwU handler) { AddHandler(ref mAX, handler); }
        public void xtO(IEwU handler) { RemoveHandler(ref mAX, handler); }
        public void QtJ(FEwT handler) { AddHandler(ref lA7, handler); }
        public void gt3(FEwT handler) { RemoveHandler(ref lA7, handler); }
        public void KtM(nEwI handler) { AddHandler(ref NAt, handler); }
        public void ct0(nEwI handler) { RemoveHandler(ref NAt, handler); }
        public void AtF(zEwr handler) { AddHandler(ref SAA, handler); }
        public void Otp(zEwr handler) { RemoveHandler(ref SAA, handler); }
        public void Xt9(IEwe handler) { AddHandler(ref eAG, handler); }
        public void dtn(IEwe handler) { RemoveHandler(ref eAG, handler); }
        public void qts(hEwC handler) { AddHandler(ref fAk, handler); }
        public void wt4(hEwC handler) { RemoveHandler(ref fAk, handler); }
        public void dtl(sEw2 handler) { AddHandler(ref iAf, handler); }
        public void Lt6(sEw2 handler) { RemoveHandler(ref iAf, handler); }
        public void ktL(dEwB handler) { AddHandler(ref MAi, handler); }
        public void NtD(dEwB handler) { RemoveHandler(ref MAi, handler); }
        public void dtZ(EEwV handler) { AddHandler(ref JAc, handler); }
        public void ntd(EEwV handler) { RemoveHandler(ref JAc, handler); }
        public void Yto(rEwR handler) { AddHandler(ref OAQ, handler); }
        public void stN(rEwR handler) { RemoveHandler(ref OAQ, handler); }

        public List<string> SNr() { var result = IGL; return result; }
        public void INe(List<string> value) { IGL = value; }
        public List<string> kN2() { var result = eGD; return result; }
        public void rNB(List<string> value) { eGD = value; }
        public List<string> eNR() { var result = WGo; return result; }
        public void QNw(List<string> value) { WGo = value; }
        public string[] dNv() { var result = oG6; return result; }
        public void uNq(string[] value) { oG6 = value; }
        public eScanType ScanType {
            get { var result = rAz; return result; } set { rAz = value; }
        }
        public bool MNJ() { return XGW; }
        public void PN3(bool value) { XGW = value; }
        public bool KNM() { return sGP; }
        public void dN0(bool value) { sGP = value; }
        public bool jNF() { return OGE; }
        public void hNp(bool value) { OGE = value; }
        public bool PN9() { return UGb; }
        public void ENn(bool value) { UGb = value; }
        public bool jNs() { return wG5; }
        public void NN4(bool value) { wG5 = value; }
        public bool eNl() { return rGy; }
        public void fN6(bool value) { rGy = value; }
        public bool dNL() { return sGu; }
        public void xND(bool value) { sGu = value; }
        public bool sNZ() { return UGC; }
        public void eNd(bool value) { UGC = value; }
        public bool QNo() { return FG2; }
        public void YNN(bool value) { FG2 = value; }
        public bool kN7() { return eGB; }
        public void JNt(bool value) { eGB = value; }
        public bool sNG() { return jGR; }
        public void UNk(bool value) { jGR = value; }
        public string vNi() { var result = xGK; return result; }
        public void ENc(string value) { xGK = value; }
        public string ANh() { var result = IGp; return result; }
        public void bNz(string value) { IGp = value; }
        public string MXP() { var result = QG0; return result; }
        public void DXE(string value) { QG0 = value; }
        public string aX5() { var result = yGF; return result; }
        public void xXy(string value) { yGF = value; }
        public bool tXU() { return XGV; }
        public void jXT(bool value) { XGV = value; }
        public bool DXr() { return hG8; }
        /// <summary>
        /// Besides storing the flag, this passes it on to ith, Utk and ttG, so all of them see the
        /// same value.
        /// </summary>
        public void kXe(bool value) { ith.kPEl(value); hG8 = value; Utk.O9l(value); ttG.qFt(value); }
        /// <summary>
        /// This flag is not stored here; dtc holds it.
        /// </summary>
        public bool bX2() { return dtc.FdC(); }
        public void kXB(bool value) { dtc.Rd2(value); }
        public bool dXR() { return Yti.elD(); }
        public void AXw(bool value) { Yti.elx(value); }
        public bool UXv() { return vGw; }
        public void dXq(bool value) { vGw = value; }

        /// <summary>
        /// Lazy default: a null or empty value is filled from AVo.gVH.Pwc on the first read and
        /// kept, so later reads return that value even if the shared setting changes.
        /// </summary>
        public string EXO() { if( string.IsNullOrEmpty( UGT ) ) { UGT = AVo.gVH.Pwc; } var result = UGT; return result; }
        public void RX1(string value) { UGT = value; }
        public string vX3() { var result = AGU; return result; }
        public void qXY(string value) { AGU = value; }
        public bool rX0() { return UGI; }
        public void HXK(bool value) { UGI = value; }
        public bool CXp() { return eGr; }
        public void eXg(bool value) { eGr = value; }
        public string WXn() { var result = KGe; return result; }
        public void aXj(string value) { KGe = value; }
        public string fX4() { var result = EG9; return result; }
        public void UXa(string value) { EG9 = value; }
        public string sX6() { var result = MGg; return result; }
        public void EXS(string value) { MGg = value; }
        public bool TXD() { return dGn; }
        public void YXx(bool value) { dGn = value; }
        public bool bXd() { return MGj; }
        public void xXH(bool value) { MGj = value; }
        public bool fXN() { return eGs; }
        public void xXX(bool value) { eGs = value; }
        public string VXt() { var result = MG4; return result; }
        public void AXA(string value) { MG4 = value; }
        public eCurrentAction EXk() { var result = nGl; return result; }
        public void RXf(eCurrentAction value) { nGl = value; }
        public bool lXc() { return DGv; }
        /// <summary>
        /// Besides storing the flag, this passes it on to ith, dtc and Yti.
        /// </summary>
        public void YXQ(bool value) { ith.qPEL(value); DGv = value; dtc.nZh(value); Yti.qlH(value); }
        /// <summary>
        /// This reads and writes the shared AVo.gVH setting. The constructor picks the collection
        /// type from it, so a change only affects instances created afterwards.
        /// </summary>
        public eLoadConfiguration nXz() { var result = AVo.gVH.Lv1; return result; }
        public void K7W(eLoadConfiguration value) { AVo.gVH.Lv1 = value; }
        public bool l7E() { return vGq; }
        public void J7b(bool value) { vGq = value; }
        public bool G7y() { return dGm; }
        public void G7u(bool value) { dGm = value; }
        public bool b7T() { return sGJ; }
        public void i7I(bool value) { sGJ = value; }
        public bool l7e() { return TG3; }
        public void F7C(bool value) { TG3 = value; }
        public bool U7B() { return cGa; }
        public void R7V(bool value) { cGa = value; }
        public bool q7w() { return rGN; }
        public void T78(bool value) { rGN = value; }

        public AHB()
        {
            // The components are built outside the try, so ltt already exists for the error
            // logging in the catch.
            dt7 = new gDm.xDq();
            ltt = new O0X.M0N();
            KtA = new t1k.K1G();
            ttG = new IF4.WFs();
            Utk = new N9g.e9p();
            Atf = new pYx.cYD();
            Yti = new el4.Cls();
            dtc = new FZ0.SZM();
            GtQ = new xa1.aaO();
            ith = new GPEg.yPEp();

            try 
            {
                // BEST_APPLICATION_PERFORMANCE selects HashSets, which drop duplicates and keep no
                // order. Every other setting uses Lists, which keep insertion order and
                // duplicates.
                if( AVo.gVH.Lv1.Equals( eLoadConfiguration.BEST_APPLICATION_PERFORMANCE ) )
                {
                    Ktz = new HashSet<hxy.oxb<ulong>>();
                    nAW = new HashSet<hxy.oxb<ulong>>();
                    FAP = new HashSet<hxy.oxb<ulong>>();
                    KAE = new HashSet<hxy.oxb<ulong>>();
                    WAb = new HashSet<hxy.oxb<string>>();
                    GA5 = new HashSet<hxy.oxb<string>>();
                }
                else
                {
                    Ktz = new List<hxy.oxb<ulong>>();
                    nAW = new List<hxy.oxb<ulong>>();
                    FAP = new List<hxy.oxb<ulong>>();
                    KAE = new List<hxy.oxb<ulong>>();
                    WAb = new List<hxy.oxb<string>>();
                    GA5 = new List<hxy.oxb<string>>();
                }
                // The dtc callbacks are registered before the lists load, so they are in place
                // even if a later step throws.
                dtc.xdl( Vo6 );
                dtc.WdV( Io9 );
                dtc.od8( fog );
                dtc.udm( Oos );
                dtc.RdJ( Xoj );
                dtc.edM( son );
                dtc.hdF( Wol );
                dtc.nd9( eoa );
                dtc.ods( to4 );
                dtc.FdL( UoS );
                iAY = "asp123cmdscan";
                ith.DPEH( MoD );
                // The loaders fill these fields by reference. They are sorted only after all three
                // loads succeed.
                ltt.yKX( ref zGH );
                ltt.zKN( ref PGd );
                ltt.UK7( ref WGo );

                zGH.Sort();
                PGd.Sort();
                WGo.Sort();
            }
            catch( Exception ex ) { ltt.nKb( "cScanEngine|cScanEngine()|error:" + ex.Message ); }
        }
        /// <summary>
        /// Returns true only if every path passes xHw; the first failure returns false straight
        /// away. An empty array returns true, and a null array throws.
        /// </summary>
        public bool mHR(string[] arrIncludePaths)
         {
             // These six flags are cleared before each check, including one that fails early.
             wG5 = false; XGW = false; MGj = false; sGP = false; UGb = false; OGE = false;
             for( int i = 0; i < arrIncludePaths.Length; i++ ) {
                 // Each path is checked against the whole set of chosen paths, passed as a list
                 // that is built anew on every pass.
                 if( xHw( arrIncludePaths[i], arrIncludePaths.ToList() ) == false ) {
                    return false;
                 }
             }
             return true;
         }
    }
}
