/*
 * Exposes the wJQ instance's events and its settings and state flags. Each event keeps its
 * handlers in a private delegate field that is combined and removed under a lock on the instance,
 * so that field is null until a handler is added and again after the last one is removed. Most
 * properties are plain get/set pairs over private fields. A few instead forward to other objects
 * (WfC, Xfj) or to a static value on FOu. isCustomPath and getIsCloneBackup push a new value to
 * several collaborators around storing it.
 */
namespace yJE
{
    using IOR;
    using qmW.GmM;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public partial class wJQ
    {
        /// <summary>
        /// Explicit accessors let the invocation list in rba be updated under
        /// MethodImplOptions.Synchronized, which locks on this wJQ instance. Without the lock, two
        /// threads subscribing at once could each read the same old list, and one handler would be
        /// lost. Other code that locks on this instance will contend with these subscriptions.
        /// </summary>
        public event cEOM EndCleanCurrentMachine
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine with a null rba yields just value, so the first subscription
                // needs no special case. Adding the same handler twice puts it in the list twice.
                rba = (cEOM) Delegate.Combine(rba, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops only the last matching occurrence and returns null when
                // the list becomes empty, so rba must be null-checked before it is invoked.
                // Removing a handler that is not present leaves rba unchanged.
                rba = (cEOM) Delegate.Remove(rba, value);
            }
        }

        /// <summary>
        /// Same locked pattern as EndCleanCurrentMachine, with the list held in Cbi.
        /// </summary>
        public event VEOg ScanFilesFound
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Cbi = (VEOg) Delegate.Combine(Cbi, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Cbi = (VEOg) Delegate.Remove(Cbi, value);
            }
        }

        /// <summary>
        /// Handlers for ScanFilesProgress live in Vbr and are added and removed under the same
        /// instance lock.
        /// </summary>
        public event hEOW ScanFilesProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Vbr = (hEOW) Delegate.Combine(Vbr, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Vbr = (hEOW) Delegate.Remove(Vbr, value);
            }
        }

        public event VEOS ScanProgressCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                VbK = (VEOS) Delegate.Combine(VbK, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                VbK = (VEOS) Delegate.Remove(VbK, value);
            }
        }

        public event dEO0 ScanUpdateAdviced
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                kb7 = (dEO0) Delegate.Combine(kb7, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                kb7 = (dEO0) Delegate.Remove(kb7, value);
            }
        }

        /// <summary>
        /// StartCleanCurrentMachine and EndCleanCurrentMachine keep separate lists (IbC and rba),
        /// so subscribing to one does not subscribe to the other.
        /// </summary>
        public event AEFy StartCleanCurrentMachine
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                IbC = (AEFy) Delegate.Combine(IbC, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                IbC = (AEFy) Delegate.Remove(IbC, value);
            }
        }

        public event DEFH StartScanCurrentMachine
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dbj = (DEFH) Delegate.Combine(dbj, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dbj = (DEFH) Delegate.Remove(dbj, value);
            }
        }

        /// <summary>
        /// UMempReOBackukClientsCompleted and UMempRecoveryBackupClientsCompleted are separate
        /// events with separate fields (dbD and obm). A handler added to one is not called through
        /// the other.
        /// </summary>
        public event gEOx UMempReOBackukClientsCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                dbD = (gEOx) Delegate.Combine(dbD, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                dbD = (gEOx) Delegate.Remove(dbD, value);
            }
        }

        public event jEOz UMempRecoveryBackupClientsCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                obm = (jEOz) Delegate.Combine(obm, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                obm = (jEOz) Delegate.Remove(obm, value);
            }
        }

        public event nEFV UPDATERcleanupEscanProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                hbI = (nEFV) Delegate.Combine(hbI, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                hbI = (nEFV) Delegate.Remove(hbI, value);
            }
        }

        public event SEFE UPDATERcleanupEscanVDBProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                tbw = (SEFE) Delegate.Combine(tbw, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                tbw = (SEFE) Delegate.Remove(tbw, value);
            }
        }

        public event iEFd UPDATERinstalledEscanProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                pbs = (iEFd) Delegate.Combine(pbs, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                pbs = (iEFd) Delegate.Remove(pbs, value);
            }
        }

        /// <summary>
        /// This event is distinct from UPDATEserusDiskResult: this one stores its handlers in cbk,
        /// that one in Ybe, and the two lists are never merged here.
        /// </summary>
        public event tEFQ UPDATERserusDiskResult
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                cbk = (tEFQ) Delegate.Combine(cbk, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                cbk = (tEFQ) Delegate.Remove(cbk, value);
            }
        }

        public event vEOT UPDATEserusDiskResult
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                Ybe = (vEOT) Delegate.Combine(Ybe, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                Ybe = (vEOT) Delegate.Remove(Ybe, value);
            }
        }

        public event KEF9 UPDATEuOnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                jbq = (KEF9) Delegate.Combine(jbq, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                jbq = (KEF9) Delegate.Remove(jbq, value);
            }
        }

        /// <summary>
        /// The getter and setter pass the list reference itself, not a copy. A caller that adds to
        /// the returned list changes the stored UMP directly, and setting null makes later reads
        /// return null.
        /// </summary>
        public List<string> listPathOnStartScan
        {
            get
            {
                return this.UMP;
            }
            set
            {
                this.UMP = value;
            }
        }

        public List<string> listSerusProbDisk
        {
            get
            {
                return this.xMN;
            }
            set
            {
                this.xMN = value;
            }
        }

        public List<string> listUpdaterProbFile
        {
            get
            {
                return this.oMi;
            }
            set
            {
                this.oMi = value;
            }
        }

        /// <summary>
        /// The array reference is stored as given, so elements changed through it afterwards are
        /// visible to every reader of ParameterString.
        /// </summary>
        public string[] ParameterString
        {
            get
            {
                return this.wMn;
            }
            set
            {
                this.wMn = value;
            }
        }

        public eScanType ScanType
        {
            get
            {
                return this.vbu;
            }
            set
            {
                this.vbu = value;
            }
        }

        /// <summary>
        /// This is a plain stored flag with no lock or volatile access. Setting it only records the
        /// value and starts or stops nothing by itself.
        /// </summary>
        public bool wasCancelCurrentScan
        {
            get
            {
                return this.tbR;
            }
            set
            {
                this.tbR = value;
            }
        }

        public bool wasCancelCurrentUpdateScan
        {
            get
            {
                return this.Kbv;
            }
            set
            {
                this.Kbv = value;
            }
        }

        public bool getIsHaspassive
        {
            get
            {
                return this.VbU;
            }
            set
            {
                this.VbU = value;
            }
        }

        public bool isCancelDeleting
        {
            get
            {
                return this.Ybf;
            }
            set
            {
                this.Ybf = value;
            }
        }

        public bool getIsAutoSerusDisk
        {
            get
            {
                return this.zbb;
            }
            set
            {
                this.zbb = value;
            }
        }

        public bool getIsGetTDSSKitKav10
        {
            get
            {
                return this.PbM;
            }
            set
            {
                this.PbM = value;
            }
        }

        public bool getIsDownLoadSerusDisk
        {
            get
            {
                return this.XbW;
            }
            set
            {
                this.XbW = value;
            }
        }

        public bool getIsCancelOnExit
        {
            get
            {
                return this.Qbz;
            }
            set
            {
                this.Qbz = value;
            }
        }

        public bool isScanRoutine
        {
            get
            {
                return this.MMV;
            }
            set
            {
                this.MMV = value;
            }
        }

        public bool isAutoCleanUp
        {
            get
            {
                return this.PMQ;
            }
            set
            {
                this.PMQ = value;
            }
        }

        public bool isCancelMEMScan
        {
            get
            {
                return this.xMd;
            }
            set
            {
                this.xMd = value;
            }
        }

        public string EmailtextBox
        {
            get
            {
                return this.uMF;
            }
            set
            {
                this.uMF = value;
            }
        }

        public string KKeyEnglishText
        {
            get
            {
                return this.SMG;
            }
            set
            {
                this.SMG = value;
            }
        }

        public string KeyKoreanText
        {
            get
            {
                return this.CMO;
            }
            set
            {
                this.CMO = value;
            }
        }

        public string MemberCheckDelText
        {
            get
            {
                return this.mMA;
            }
            set
            {
                this.mMA = value;
            }
        }

        /// <summary>
        /// getCustomPath is backed by JME and is independent of isCustomPath, which uses AMy.
        /// Setting one does not update the other.
        /// </summary>
        public bool getCustomPath
        {
            get
            {
                return this.JME;
            }
            set
            {
                this.JME = value;
            }
        }

        public bool isCustomPath
        {
            get
            {
                return this.AMy;
            }
            set
            {
                // GfJ.eQE8 is called before AMy is stored, so if that call throws, AMy keeps its
                // old value. bfw.ar2 and Ifk.ANm run only after the store. The getter reads AMy
                // alone and does not query these three objects back.
                this.GfJ.eQE8(value);
                this.AMy = value;
                this.bfw.ar2(value);
                this.Ifk.ANm(value);
            }
        }

        /// <summary>
        /// No field in wJQ backs this flag. Reads go to WfC.HCz and writes to WfC.OqV, so the value
        /// is whatever WfC holds, including changes made directly on WfC.
        /// </summary>
        public bool MAPUPDATE
        {
            get
            {
                return this.WfC.HCz();
            }
            set
            {
                this.WfC.OqV(value);
            }
        }

        /// <summary>
        /// Like MAPUPDATE, but the state lives in Xfj, with PmN to read and vmo to write.
        /// </summary>
        public bool getImport
        {
            get
            {
                return this.Xfj.PmN();
            }
            set
            {
                this.Xfj.vmo(value);
            }
        }

        public bool getIsStopWazzTune
        {
            get
            {
                return this.lMH;
            }
            set
            {
                this.lMH = value;
            }
        }

        public string getPref_BackBeforeScanFolder
        {
            get
            {
                // A null or empty zbg is replaced with FOu.VAT and kept, so the default is filled
                // in on the first read that finds nothing stored. For example, setting this
                // property to null and then reading it back returns FOu.VAT rather than null.
                if (string.IsNullOrEmpty(this.zbg))
                {
                    this.zbg = FOu.VAT;
                }
                return this.zbg;
            }
            set
            {
                this.zbg = value;
            }
        }

        public string getPref_RecoveryBackupFolder
        {
            get
            {
                // Unlike getPref_BackBeforeScanFolder, no default is filled in here, so this can
                // return null or an empty string.
                return this.PbS;
            }
            set
            {
                this.PbS = value;
            }
        }

        public bool getPref_isAdBlockActive
        {
            get
            {
                return this.ib0;
            }
            set
            {
                this.ib0 = value;
            }
        }

        public bool getPref_isCloseEnable
        {
            get
            {
                return this.qbT;
            }
            set
            {
                this.qbT = value;
            }
        }

        public string getPref_processkillOnProgress
        {
            get
            {
                return this.obx;
            }
            set
            {
                this.obx = value;
            }
        }

        public string ValuesText
        {
            get
            {
                return this.nMh;
            }
            set
            {
                this.nMh = value;
            }
        }

        public string KLvalueText
        {
            get
            {
                return this.wMZ;
            }
            set
            {
                this.wMZ = value;
            }
        }

        public bool getPref_isAutoPCCleanup
        {
            get
            {
                return this.lML;
            }
            set
            {
                this.lML = value;
            }
        }

        public bool getIsAUTOUPDATEEscan
        {
            get
            {
                return this.JM4;
            }
            set
            {
                this.JM4 = value;
            }
        }

        public bool getIsExportTXT
        {
            get
            {
                return this.nM8;
            }
            set
            {
                this.nM8 = value;
            }
        }

        public string getExportPath
        {
            get
            {
                return this.vM3;
            }
            set
            {
                this.vM3 = value;
            }
        }

        /// <summary>
        /// CurrentAction only stores the enum value; setting it raises no event.
        /// </summary>
        public eCurrentAction CurrentAction
        {
            get
            {
                return this.DM2;
            }
            set
            {
                this.DM2 = value;
            }
        }

        public bool getIsCloneBackup
        {
            get
            {
                return this.uM9;
            }
            set
            {
                // GfJ.BQE2 runs before uM9 is stored, and WfC.DCJ and Xfj.RmK run after, following
                // the same ordering as isCustomPath. An exception from one call skips the calls
                // after it.
                this.GfJ.BQE2(value);
                this.uM9 = value;
                this.WfC.DCJ(value);
                this.Xfj.RmK(value);
            }
        }

        /// <summary>
        /// This property reads and writes the static FOu.MZ3, so the value is shared by every wJQ
        /// instance and by any other code using FOu.MZ3. Setting it through one instance changes it
        /// for all of them.
        /// </summary>
        public eLoadConfiguration eLoadConfiguration_Config
        {
            get
            {
                return FOu.MZ3;
            }
            set
            {
                FOu.MZ3 = value;
            }
        }

        public bool getIsCleanupAll
        {
            get
            {
                return this.gMY;
            }
            set
            {
                this.gMY = value;
            }
        }

        public bool getIsEscanPlusUpdate
        {
            get
            {
                return this.LMt;
            }
            set
            {
                this.LMt = value;
            }
        }

        /// <summary>
        /// getisPasscrypt (dMc) and getIsPasswordCrypt (TMB) are separate flags; setting one leaves
        /// the other as it was.
        /// </summary>
        public bool getisPasscrypt
        {
            get
            {
                return this.dMc;
            }
            set
            {
                this.dMc = value;
            }
        }

        public bool getIsPasswordCrypt
        {
            get
            {
                return this.TMB;
            }
            set
            {
                this.TMB = value;
            }
        }

        public bool getisDownloadKitSelfExt
        {
            get
            {
                return this.AMp;
            }
            set
            {
                this.AMp = value;
            }
        }

        /// <summary>
        /// wasCancelCurrentProduct is a separate flag from wasCancelCurrentScan and
        /// wasCancelCurrentUpdateScan, and each is set and cleared independently.
        /// </summary>
        public bool wasCancelCurrentProduct
        {
            get
            {
                return this.uM7;
            }
            set
            {
                this.uM7 = value;
            }
        }
    }
}
