using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using static pee.pex;

namespace MalwareScan
{
    public partial class zhy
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

        public void RemoveAskQuestionYesNoHandler(QuarantineQuestionHandler handler) { RemoveHandler(ref AskQuestionYesNo, handler); }
        public void AddCookieFoundHandler(CookieFoundHandler handler) { AddHandler(ref mAX, handler); }
        public void RemoveCookieFoundHandler(CookieFoundHandler handler) { RemoveHandler(ref mAX, handler); }
        public void AddFileFoundHandler(FileFoundHandler handler) { AddHandler(ref lA7, handler); }
        public void RemoveFileFoundHandler(FileFoundHandler handler) { RemoveHandler(ref lA7, handler); }
        public void AddRegistryFoundHandler(RegistryFoundHandler handler) { AddHandler(ref NAt, handler); }
        public void RemoveRegistryFoundHandler(RegistryFoundHandler handler) { RemoveHandler(ref NAt, handler); }
        public void AddMemoryFoundHandler(MemoryFoundHandler handler) { AddHandler(ref SAA, handler); }
        public void RemoveMemoryFoundHandler(MemoryFoundHandler handler) { RemoveHandler(ref SAA, handler); }
        public void AddWindowsSettingFoundHandler(WindowsSettingFoundHandler handler) { AddHandler(ref eAG, handler); }
        public void RemoveWindowsSettingFoundHandler(WindowsSettingFoundHandler handler) { RemoveHandler(ref eAG, handler); }
        public void AddIgnoreListAddMessageHandler(IgnoreListAddMessageHandler handler) { AddHandler(ref fAk, handler); }
        public void RemoveIgnoreListAddMessageHandler(IgnoreListAddMessageHandler handler) { RemoveHandler(ref fAk, handler); }
        public void AddIgnoreListRemoveMessageHandler(IgnoreListRemoveMessageHandler handler) { AddHandler(ref iAf, handler); }
        public void RemoveIgnoreListRemoveMessageHandler(IgnoreListRemoveMessageHandler handler) { RemoveHandler(ref iAf, handler); }
        public void AddFileIgnoreListHandler(FileIgnoreListHandler handler) { AddHandler(ref MAi, handler); }
        public void RemoveFileIgnoreListHandler(FileIgnoreListHandler handler) { RemoveHandler(ref MAi, handler); }
        public void AddFolderIgnoreListHandler(FolderIgnoreListHandler handler) { AddHandler(ref JAc, handler); }
        public void RemoveFolderIgnoreListHandler(FolderIgnoreListHandler handler) { RemoveHandler(ref JAc, handler); }
        public void Yto(rEwR handler) { AddHandler(ref OAQ, handler); }
        public void stN(rEwR handler) { RemoveHandler(ref OAQ, handler); }
        // The public events are subscribed through these, under the names the main window calls.
        public void AddScanStartedHandler(ScanStartedHandler handler) { ScanStarted += handler; }
        public void AddScanFinishedHandler(ScanFinishedHandler handler) { ScanFinished += handler; }
        public void AddItemFoundHandler(ItemFoundHandler handler) { ItemFound += handler; }
        public void AddScanProgressHandler(ScanProgressHandler handler) { ScanProgress += handler; }
        public void AddQuarantineListHandler(QuarantineListHandler handler) { QuarantineListLoaded += handler; }
        public void AddDeleteProgressHandler(DeleteProgressHandler handler) { DeleteProgress += handler; }
        public void AddQuarantineRestoreFinishedHandler(QuarantineRestoreFinishedHandler handler) { QuarantineRestoreFinished += handler; }
        public void AddScanSummaryHandler(ScanSummaryHandler handler) { ScanSummary += handler; }
        public void AddQuarantineAddFinishedHandler(QuarantineAddFinishedHandler handler) { QuarantineAddFinished += handler; }
        public void AddQuarantineAddProgressHandler(QuarantineAddProgressHandler handler) { QuarantineAddProgressChanged += handler; }
        public void AddDialogRequiredHandler(QuarantineDialogRequiredHandler handler) { eAl += handler; }
        public void AddUpdateProgressHandler(UpdateProgressHandler handler) { UpdateProgress += handler; }
        public void AddDeleteCompletedHandler(DeleteCompletedHandler handler) { DeleteCompleted += handler; }
        public void AddQuarantineRestoreInitializedHandler(QuarantineRestoreInitializedHandler handler) { QuarantineRestoreInitialized += handler; }
        public void AddQuarantineDeleteProgressHandler(QuarantineDeleteProgressHandler handler) { QuarantineDeleteProgressChanged += handler; }
        public void AddRestartRequiredHandler(QuarantineRestartRequiredHandler handler) { RestartRequired += handler; }
        public void AddQuarantineDeleteFinishedHandler(QuarantineDeleteFinishedHandler handler) { QuarantineDeleteFinished += handler; }
        public void AddQuarantineRestoreProgressHandler(QuarantineRestoreProgressHandler handler) { QuarantineRestoreProgressChanged += handler; }
        public void IQi(Pq3T handler) { Event17 += handler; }
        public void AddAskQuestionYesNoHandler(QuarantineQuestionHandler handler) { AskQuestionYesNo += handler; }

        public List<string> SNr() { return IGL; }
        public void INe(List<string> value) { IGL = value; }
        public List<string> kN2() { return eGD; }
        public void rNB(List<string> value) { eGD = value; }
        public List<string> eNR() { return WGo; }
        public void QNw(List<string> value) { WGo = value; }
        public string[] dNv() { return oG6; }
        public void uNq(string[] value) { oG6 = value; }
        public eScanType ScanType {
            get { return UOJ; } set { UOJ = value; }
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
        public bool MyW() { return sGu; }
        public void Vyk(bool value) { sGu = value; }
        public bool zys() { return UGC; }
        public void eNd(bool value) { UGC = value; }
        public bool oyT() { return FG2; }
        public void YNN(bool value) { FG2 = value; }
        public bool tyb() { return eGB; }
        public void JNt(bool value) { eGB = value; }
        public bool sNG() { return jGR; }
        public void UNk(bool value) { jGR = value; }
        public string xyj() { return xGK; }
        public void ENc(string value) { xGK = value; }
        public string ANh() { return IGp; }
        public void bNz(string value) { IGp = value; }
        public string MXP() { return QG0; }
        public void DXE(string value) { QG0 = value; }
        public string Ayx() { return yGF; }
        public void xXy(string value) { yGF = value; }
        public bool Ty5() { return XGV; }
        public void jXT(bool value) { XGV = value; }
        public bool TyE() { return hG8; }
        /// <summary>
        /// Besides storing the flag, this passes it on to ith, Utk and ttG, so all of them see the
        /// same value.
        /// </summary>
        public void ryM(bool value) { ith.SetStopped(value); hG8 = value; Utk.Abort = value; ttG.Cancel = value; }
        /// <summary>
        /// This flag is not stored here; dtc holds it.
        /// </summary>
        public bool IsQuarantineStopped() { return dtc.IsStopped(); }
        public void SetQuarantineStopped(bool value) { dtc.SetStopped(value); }
        public bool dXR() { return Yti.ueW(); }
        public void AXw(bool value) { Yti.Gek(value); }
        public bool UXv() { return vGw; }
        public void dXq(bool value) { vGw = value; }

        /// <summary>
        /// Lazy default: a null or empty value is filled from cqVA.pqVB.Rqtd on the first read and
        /// kept, so later reads return that value even if the shared setting changes.
        /// </summary>
        public string EXO() { if( string.IsNullOrEmpty( UGT ) ) { UGT = cqVA.pqVB.Rqtd; } return UGT; }
        public void RX1(string value) { UGT = value; }
        public string vf9() { return AGU; }
        public void wf6(string value) { AGU = value; }
        public bool rX0() { return UGI; }
        public void HXK(bool value) { UGI = value; }
        public bool CXp() { return eGr; }
        public void eXg(bool value) { eGr = value; }
        public string WXn() { return KGe; }
        public void aXj(string value) { KGe = value; }
        public string fX4() { return EG9; }
        public void UXa(string value) { EG9 = value; }
        public string sX6() { return MGg; }
        public void EXS(string value) { MGg = value; }
        public bool TXD() { return dGn; }
        public void YXx(bool value) { dGn = value; }
        public bool tfw() { return MGj; }
        public void xXH(bool value) { MGj = value; }
        public bool fXN() { return eGs; }
        public void xXX(bool value) { eGs = value; }
        public string VXt() { return MG4; }
        public void AXA(string value) { MG4 = value; }
        public eCurrentAction EXk() { return nGl; }
        public void RXf(eCurrentAction value) { nGl = value; }
        public bool lXc() { return DGv; }
        /// <summary>
        /// Besides storing the flag, this passes it on to ith, dtc and Yti.
        /// </summary>
        public void YXQ(bool value) { ith.SetPaused(value); DGv = value; dtc.SetPaused(value); Yti.Yew(value); }
        /// <summary>
        /// This reads and writes the shared wkC.gk2 setting. The constructor picks the collection
        /// type from it, so a change only affects instances created afterwards.
        /// </summary>
        public eLoadConfiguration GetLoadConfiguration() { return wkC.gk2.IwY; }
        public void SetLoadConfiguration(eLoadConfiguration value) { wkC.gk2.IwY = value; }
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
        public void Lfr(bool value) { rGN = value; }

        public zhy()
        {
            // The components are built outside the try, so ltt already exists for the error
            // logging in the catch.
            dt7 = new gDm.xDq();
            ltt = new EngineSupport.M0N();
            KtA = new SignaturePaths.PathNormalizer();
            ttG = new Archiving.ZipArchiver();
            Utk = new RarArchives.cUnrar();
            Atf = new SignatureCache.cYD();
            Yti = new SpywareDeletion.cDeleteSpyware();
            dtc = new Quarantine.cQuarantineSpyware();
            GtQ = new e0m.W01();
            ith = new RestrictedSettings.yPEp();

            try 
            {
                // BEST_APPLICATION_PERFORMANCE selects HashSets, which drop duplicates and keep no
                // order. Every other setting uses Lists, which keep insertion order and
                // duplicates.
                if( wkC.gk2.IwY.Equals( eLoadConfiguration.BEST_APPLICATION_PERFORMANCE ) )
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
                dtc.DialogRequired += OnDialogRequired;
                dtc.QuarantineAddProgressChanged += OnQuarantineAddProgressChanged;
                dtc.QuarantineAddFinished += OnQuarantineAddFinished;
                dtc.QuarantineRestoreInitialized += OnQuarantineRestoreInitialized;
                dtc.QuarantineDeleteProgressChanged += OnQuarantineDeleteProgressChanged;
                dtc.QuarantineRestoreFinished += OnQuarantineRestoreFinished;
                dtc.QuarantineDeleteFinished += OnQuarantineDeleteFinished;
                dtc.QuarantineRestoreProgressChanged += OnQuarantineRestoreProgressChanged;
                dtc.RestartRequired += OnRestartRequired;
                dtc.AskQuestionYesNo += OnAskQuestionYesNo;
                iAY = "asp123cmdscan";
                ith.SetFoundHandler( OnWindowsSettingFound );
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
        public bool phQ(string[] arrIncludePaths)
         {
             // These six flags are cleared before each check, including one that fails early.
             wG5 = false; XGW = false; MGj = false; sGP = false; UGb = false; OGE = false;
             for( int i = 0; i < arrIncludePaths.Length; i++ ) {
                 // Each path is checked against the whole set of chosen paths, passed as a list
                 // that is built anew on every pass.
                 if( IsValidParam( arrIncludePaths[i], arrIncludePaths.ToList() ) == false ) {
                    return false;
                 }
             }
             return true;
         }
    }
}
