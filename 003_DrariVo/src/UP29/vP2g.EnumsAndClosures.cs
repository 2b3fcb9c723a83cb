/*
 * Defines the enums, delegates and struct nested in the window class vP2g, plus small private
 * classes that each hold captured values and a back-reference to the window and run one piece of
 * work against it. That work updates result panels after temp and identity scans, starts an RCP
 * scan, builds or reuses an event alert window, counts down a timer window, sends requests through
 * a hidden web browser, and shows a cleaning prompt. Many of these methods read or write shared
 * static state on gPkG.GPkA, KPeD.zPeL and vP2g (gPJG, MPJk, DP1D, yP3T), so what they do depends
 * on what the window set beforehand. The name-match classes serve as predicates for LINQ Any over
 * iEKV sequences, comparing by name alone or by name, version and lEKq.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace UP29
{
    public partial class vP2g : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// None is zero, so a default value means no action. Each scan kind has a matching Complete
        /// value. IEn5 compares MPJk against TempScan.
        /// </summary>
        public enum APCAction
        {
            None = 0,
            SCScan,
            TempScan,
            RBScan,
            RCPScan,
            AIPScan,
            ASPScan,
            SCScanComplete,
            TempScanComplete,
            RBScanComplete,
            RCPScanComplete,
            AIPScanComplete,
            ASPScanComplete
        }

        /// <summary>
        /// These values reach zP8O as strings through ToString(), which yields the member name.
        /// Renaming a member therefore changes the text that is passed on.
        /// </summary>
        public enum AppActions
        {
            Show,
            BTN_BuyNow,
            BTN_ActivateNow,
            BTN_Back,
            RestartByTimeElapsed,
            BTN_RestartNow,
            BTN_CancelLink,
            BTN_ShowDetails,
            BTN_FinishLink,
            BTN_Close,
            BTN_Finish,
            BTN_RegisterNow,
            BTN_CleanNow,
            BTN_FixNowItems,
            BTN_OkGotIt,
            BTN_ActivateNow_NagFreeRCPCleanDone,
            BTN_ActivateNow_NagReachFreeCleanLimit,
            BTN_ActivateNow_NagRCPZeroOnCleaning,
            BTN_ActivateNow_NagBeforeExit,
            BTN_ActivateNow_PurchaseOnFreeClean,
            CloseFromTimerElapsed,
            BTN_Show,
            BTN_ActivateNowLink,
            BTN_EnterLicenseKey,
            BTN_Click,
            BTN_InstantActivateNow,
            BTN_UpgradeNow,
            BTN_RUN_FULL_SCAN,
            BTN_Unlock_PRO,
            BTN_Settings
        }

        private enum BtnFixAllItemPos
        {
            Top,
            Bottom
        }

        /// <summary>
        /// Both parameters are long, so the first one carries a number.
        /// </summary>
        public delegate void MEMz(long strAnyStringText, long junkSize);

        /// <summary>
        /// Member names become strings through ToString() and are stored in DP1D or passed to zP8O.
        /// Each name therefore also serves as an identifier outside this enum.
        /// </summary>
        public enum Nags
        {
            NagFreeClean,
            NagRepairSummary,
            NagResult,
            NagResultRestartNowCall,
            NagVIPExclusiveOffer,
            NagFreeCleanRoundOne,
            NagExitFromTray,
            NagRegistration,
            NagCleaningProcess,
            NagUpdateDownloading,
            NagSegratedCountTray,
            NagCountTray,
            Nag50PerTray,
            NagAfterRegister,
            NagFreeRCPCleanDone,
            NagRCPZeroOnCleaning,
            NagBeforeExit,
            NagPaddleInstantActivation,
            NagReachFreeCleanLimit,
            NagPurchaseNowOnFreeClean,
            NagUpgradeNow,
            NagEvents,
            NagCenterOnStrtup,
            NagFreeTrialOver,
            NagUpgradeToPRO,
            NagEventJunkFound,
            NagEventProgramCrached,
            NagEventNewDeviceAlert,
            NagEventStartupAlert,
            NagEventSoftwareInstallAlert,
            NagEventSoftwareUninstallAlert,
            NagEventSoftwareUpdateAlert
        }

        /// <summary>
        /// LOW is explicitly zero, so default(RCPDamageLevel) is LOW, not NOERRORS. NOERRORS is 3.
        /// </summary>
        public enum RCPDamageLevel
        {
            DAMAGE_LEVEL_LOW = 0,
            DAMAGE_LEVEL_MEDIUM,
            DAMAGE_LEVEL_HIGH,
            DAMAGE_LEVEL_NOERRORS
        }

        private delegate void REKF(int nItemFound, object[] itemFoundArray);

        /// <summary>
        /// Each value is a distinct power of two, so the flags can be combined with bitwise OR. For
        /// example, NOCONFIRMATION | NOSOUND gives 5. The names match the flags taken by the
        /// Windows shell call that empties the Recycle Bin.
        /// </summary>
        private enum RecycleFlag
        {
            SHERB_NOCONFIRMATION = 1,
            SHERB_NOPROGRESSUI = 2,
            SHERB_NOSOUND = 4
        }

        /// <summary>
        /// IEn5 compares gPJG against Scan to choose between filling in scan results and showing
        /// cleaning progress.
        /// </summary>
        public enum SCAction
        {
            None,
            Scan,
            Clean
        }

        public enum ScanTypeArea
        {
            None,
            ASP,
            SC,
            RCP,
            Startup,
            WebProtection,
            TemporaryFiles
        }

        /// <summary>
        /// The values are implicit, 0 through 10 in declaration order, unlike the explicit
        /// numbering of eTab.
        /// </summary>
        public enum Tabs
        {
            OneClickCare,
            JunkCleaner,
            TemporaryFiles,
            RecycleBin,
            InvalidRegistry,
            StatupManager,
            UninstallApps,
            OldDownloads,
            MalwareProtetion,
            IdentityProtection,
            SettingsPanel
        }

        /// <summary>
        /// Because this is a struct, assigning it copies all five fields together.
        /// </summary>
        public struct cE0b
        {
            public dE0W DE05;
            public dE0W xE0y;
            public dE0W UE0u;
            public dE0W TE0U;
            public dE0W QE0T;
        }

        /// <summary>
        /// NotScanned is zero, so an uninitialized status reads as not scanned.
        /// </summary>
        public enum e25PerScanStatus : int
        {
            NotScanned = 0,
            Scan = 1,
            Clean = 2,
            Abort = 3
        }

        public enum eAIPScan : int
        {
            None = 0,
            ScanStarted = 1,
            ScanCompleted = 2
        }

        private delegate void eEMW(string tabName, bool enable);

        public enum eRCPScanArea : int
        {
            Scan = 0,
            Clean = 1
        }

        public enum eScannerCategory : int
        {
            Malware = 0,
            Junk = 1,
            RCP = 2,
            WP = 3,
            Temp = 4
        }

        private enum eSoftwareEvent : int
        {
            Update = 0,
            Install = 1,
            Uninstall = 2
        }

        /// <summary>
        /// Casts must use these explicit numbers, not declaration order. The implicit members run
        /// OneClickCare 2 through InvalidRegistry 6. Then 7 is skipped, Startup is 8, Uninstall 9
        /// is declared after OldDownloads 10, 11 is unused, and Malware 12 comes after Identity 13.
        /// </summary>
        public enum eTab : int
        {
            TbSystemStatus = 1,
            TbOneClickCare,
            TbJunk,
            TbTemp,
            TbRecycleBin,
            TbInvalidRegistry,
            TbStartup = 8,
            TbOldDownloads = 10,
            TbUninstall = 9,
            TbIdentity = 13,
            TbMalware = 12,
            TbRescueCentre = 14
        }

        private sealed partial class EEnb
        {
            /// <summary>
            /// Treats EEny as an item count and LEnu as a size. In scan mode these values fill the
            /// result panels and summary. In clean mode EEny is shown as a cleaning-progress
            /// figure.
            /// </summary>
            internal void IEn5()
            {
                bool flag;
                // Both values must be nonzero. A zero in either one skips every update below.
                if (this.EEny != (long)0)
                {
                    flag = (this.LEnu != (long)0 ? true : false);
                }
                else
                {
                    flag = false;
                }

                if (flag)
                {
                    bool flag1;
                    // Scan mode is chosen when gPJG is Scan, or when MPJk is TempScan even though
                    // gPJG is not.
                    if (vP2g.gPJG != vP2g.SCAction.Scan)
                    {
                        flag1 = (vP2g.MPJk == vP2g.APCAction.TempScan ? true : false);
                    }
                    else
                    {
                        flag1 = true;
                    }

                    if (flag1)
                    {
                        long itemCount = this.EEny;
                        long num = this.LEnu;
                        bool flag2;
                        // Only when both ePQ5 and vPQy are set are the count and size passed
                        // through XPeo before display. Otherwise the raw values are shown.
                        if (gPkG.GPkA.ePQ5)
                        {
                            flag2 = (gPkG.GPkA.vPQy ? true : false);
                        }
                        else
                        {
                            flag2 = false;
                        }

                        if (flag2)
                        {
                            itemCount = KPeD.zPeL.XPeo(itemCount);
                            num = KPeD.zPeL.XPeo(num);
                        }

                        // The result panel pPOg may not exist yet. In that case only the tab tag
                        // and the summary panel are updated.
                        if (this.aEnU.pPOg != null)
                        {
                            this.aEnU.pPOg.ItemSize.Text = Convert.ToString(OqG.PqA.rm8(num));
                            // Counts of 0 or 1 use the singular string and anything above 1 uses
                            // the plural. For example, 1 gives the REPAIR_ITEM text and 7 gives
                            // REPAIR_ITEMS.
                            if (itemCount <= (long)1)
                            {
                                this.aEnU.pPOg.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(itemCount));
                            }
                            else
                            {
                                this.aEnU.pPOg.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(itemCount));
                            }
                            // OPvc receives the same count that was displayed, after any XPeo
                            // transform.
                            this.aEnU.OPvc(this.aEnU.pPOg, itemCount);
                        }

                        // The tab Tag holds the size formatted by rm8, stored as a string.
                        this.aEnU.TbTempFiles.Tag = Convert.ToString(OqG.PqA.rm8(num));
                        // The summary panel is created on demand so it can be filled even before
                        // anything else has built it.
                        if (this.aEnU.uPOZ == null)
                        {
                            this.aEnU.uPOZ = new UPp8.hPpw();
                        }

                        // Clearing first keeps repeated calls from stacking duplicate runs in the
                        // text block.
                        this.aEnU.uPOZ.txtTempEntries.Inlines.Clear();
                        System.Windows.Documents.InlineCollection inlines = this.aEnU.uPOZ.txtTempEntries.Inlines;
                        // The count is drawn in the window brush GP1o, and the item label follows
                        // it as a separate run.
                        Run run = new Run(string.Concat(Convert.ToString(itemCount), " "));
                        run.Foreground = this.aEnU.GP1o;
                        inlines.Add(run);
                        if (itemCount <= (long)1)
                        {
                            this.aEnU.uPOZ.txtTempEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                        }
                        else
                        {
                            this.aEnU.uPOZ.txtTempEntries.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                        }

                        this.aEnU.uPOZ.tbRecoverspaceTemp.Text = string.Concat(hPGs.BPGj.LoadString("IDS_STR_RECOVERABLE_SPACE"), " : ");
                        this.aEnU.uPOZ.tbTempTotalSize.Text = Convert.ToString(OqG.PqA.rm8(num));
                        // nPQu stores the count as displayed, possibly transformed. UPQU stores
                        // the raw LEnu rather than num.
                        gPkG.GPkA.nPQu = itemCount;
                        gPkG.GPkA.UPQU = this.LEnu;
                        // KPRa runs after both values are stored, so it sees the new totals.
                        this.aEnU.KPRa();
                    }
                    else if (this.aEnU.aP1J != null)
                    {
                        this.aEnU.aP1J.lblCleaningPath.Visibility = Visibility.Visible;
                        this.aEnU.aP1J.lblCleaningPath.Inlines.Clear();
                        System.Windows.Documents.InlineCollection inlines1 = this.aEnU.aP1J.lblCleaningPath.Inlines;
                        Run run1 = new Run(string.Concat(hPGs.BPGj.LoadString("IDS_MSG_CleaningPath"), " "));
                        // A new brush is parsed from the hex string on each call. The label text
                        // is white, and the count uses a second color.
                        run1.Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#FFFFFF");
                        inlines1.Add(run1);
                        System.Windows.Documents.InlineCollection inlines2 = this.aEnU.aP1J.lblCleaningPath.Inlines;
                        // In clean mode EEny is shown raw, without the XPeo transform.
                        Run run2 = new Run(string.Concat(Convert.ToString(this.EEny), " "));
                        run2.Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#82CAF6");
                        inlines2.Add(run2);
                    }
                }
            }
        }

        /// <summary>
        /// Holds an int and the window for a deferred call into kP3j.tP3n.
        /// </summary>
        private sealed class WEnT
        {
            public int rEnr;

            public vP2g PEne;

            public WEnT()
            {
            }

            internal void iEnI()
            {
                // When wP3G is set, ePRD is registered through YP3o before cP34 runs, so the
                // callback is in place first.
                if (kP3j.tP3n.wP3G)
                {
                    kP3j.tP3n.YP3o(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, new kP3j.tP3n.bEjY(this.PEne.ePRD));
                }

                // Each call builds fresh StringBuilders from BPiP and oBK and passes them with
                // rEnr and the window's gPJy.
                kP3j.tP3n.cP34(new System.Text.StringBuilder(gPkG.GPkA.BPiP()), new System.Text.StringBuilder(YBY.OB3.oBK()), this.rEnr, this.PEne.gPJy);
                // cPvC runs only after cP34 returns.
                this.PEne.cPvC();
            }
        }

        private sealed class NEnC
        {
            public int IEnB;

            public vP2g eEnV;

            public NEnC()
            {
            }

            /// <summary>
            /// Starts an RCP scan using the area value IEnB.
            /// </summary>
            internal void fEn2()
            {
                try
                {
                    // OPOA is cleared and tPei is reset to zero so the new scan starts from an
                    // empty list and a zero counter.
                    this.eEnV.OPOA.Clear();
                    KPeD.zPeL.tPei = (long)0;
                    // The fourth argument is always 0. The window's gPJy and YPJ5 are passed
                    // through unchanged.
                    kP3j.tP3n.StartRCPScan(KPeD.zPeL.qPec, KPeD.zPeL.IPeQ, this.IEnB, 0, this.eEnV.gPJy, this.eEnV.YPJ5);
                }
                catch (Exception exception)
                {
                    // Any failure is logged under the name StartRCPScan and is not rethrown, so
                    // the caller carries on.
                    gPkG.GPkA.mPiZ.fei("StartRCPScan", exception);
                }
            }
        }

        private sealed class hEnR
        {
            public vP2g dEn8;

            public vP2g.eTrayNagEvents xEnv;

            public bool uEnq;

            public string BEnm;

            public hEnR()
            {
            }

            /// <summary>
            /// Shows an alert window for event xEnv, naming BEnm. If a matching startup alert is
            /// already open, it reuses that window instead.
            /// </summary>
            internal void uEnw()
            {
                // The window field holds one alert at a time. An existing alert is either kept and
                // its timer restarted, or it is closed and replaced.
                if (this.dEn8.CP1K != null)
                {
                    bool tag;
                    if (this.xEnv == vP2g.eTrayNagEvents.StartupAlert)
                    {
                        // Tag holds the int value of the event the window was built for, as set
                        // below. This check asks whether that value is 5. The cast requires Tag to
                        // be a boxed int.
                        tag = (int)this.dEn8.CP1K.Tag == 5;
                    }
                    else
                    {
                        tag = false;
                    }

                    // Both operands are bool, so & gives the same result as &&. Both sides are
                    // simply evaluated.
                    if (tag & this.uEnq)
                    {
                        // Restarts the timer eP3U at 27000 ms, which is 27 seconds, with MPwc as
                        // its handler.
                        this.dEn8.eP3U.Interval = 27000;
                        // Removing the handler before adding it keeps exactly one MPwc
                        // subscription, however often this path runs.
                        this.dEn8.eP3U.Elapsed -= new System.Timers.ElapsedEventHandler(this.dEn8.MPwc);
                        this.dEn8.eP3U.Elapsed += new System.Timers.ElapsedEventHandler(this.dEn8.MPwc);
                        this.dEn8.eP3U.Enabled = true;
                        this.dEn8.eP3U.Start();
                        // The newest name is stored in yP3T. No new window is built on this path.
                        vP2g.yP3T = this.BEnm;
                        return;
                    }
                    else
                    {
                        // Otherwise the old alert is closed and released before a new one is
                        // created.
                        this.dEn8.CP1K.Close();
                        this.dEn8.CP1K = null;
                    }
                }
                this.dEn8.CP1K = new mPsN.DPso();
                this.dEn8.CP1K.Tag = (int)this.xEnv;
                this.dEn8.CP1K.lblAppName.Text = hPGs.BPGj.LoadString("IDS_DU_APP_NAME");
                this.dEn8.CP1K.txtRecommended.Text = string.Concat(hPGs.BPGj.LoadString("IDS_UK_PRD_DESC"), ":");
                this.dEn8.CP1K.lnkUpgrade.Text = hPGs.BPGj.LoadString("IDS_EVENTS_NAG_UPGRADE");
                // The button offers a scan if any of the four QP1b values is below rPcn. It offers
                // a purchase only when all four are at or above it.
                if (this.dEn8.QP1b.zPPA() < gPkG.GPkA.rPcn || this.dEn8.QP1b.wPPQ() < gPkG.GPkA.rPcn || this.dEn8.QP1b.tPPf() < gPkG.GPkA.rPcn || this.dEn8.QP1b.GPPX() < gPkG.GPkA.rPcn)
                {
                    this.dEn8.CP1K.BtnNagRunScan.Content = hPGs.BPGj.LoadString("IDS_EVENTS_NAG_SCAN_NOW");
                }
                else
                {
                    this.dEn8.CP1K.BtnNagRunScan.Content = hPGs.BPGj.LoadString("IDS_EVENTS_NAG_PURCHASE");
                }
                this.dEn8.CP1K.EventsNagProgramName.Inlines.Clear();
                System.Windows.Documents.InlineCollection inlines = this.dEn8.CP1K.EventsNagProgramName.Inlines;
                Run run = new Run(string.Concat(hPGs.BPGj.LoadString("IDS_NAME"), ": "));
                run.Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#DFDFDF");
                run.FontWeight = FontWeights.Normal;
                run.FontSize = 13;
                inlines.Add(run);
                // Adding a string to an InlineCollection wraps it in a Run with default
                // formatting, after the styled label.
                this.dEn8.CP1K.EventsNagProgramName.Inlines.Add(this.BEnm);
                vP2g.Nags nag;
                vP2g.AppActions appAction;
                // Each case sets an icon from a relative path, a heading and a description. It
                // then stores the Nags name in DP1D and reports it to zP8O with the Show action.
                // Events without a case get no icon or heading and no zP8O call.
                switch (this.xEnv)
                {
                    case  vP2g.eTrayNagEvents.JunkFoundAlert:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\recycleBin_item.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_RECYCLE_BIN_ALERT");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_RECYCLE_BIN_DESC");
                            // Only the junk alert rebuilds the name line, swapping the Name label
                            // for an items label.
                            this.dEn8.CP1K.EventsNagProgramName.Inlines.Clear();
                            System.Windows.Documents.InlineCollection inlines1 = this.dEn8.CP1K.EventsNagProgramName.Inlines;
                            Run run1 = new Run(string.Concat(hPGs.BPGj.LoadString("IDS_STR_SCAN_JUNK_DETAILS_ITEMS"), ": "));
                            run1.Foreground = (System.Windows.Media.Brush)new BrushConverter().ConvertFrom("#DFDFDF");
                            run1.FontWeight = FontWeights.Normal;
                            run1.FontSize = 13;
                            inlines1.Add(run1);
                            this.dEn8.CP1K.EventsNagProgramName.Inlines.Add(this.BEnm);
                            nag = vP2g.Nags.NagEventJunkFound;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventJunkFound;
                            string str = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                    case  vP2g.eTrayNagEvents.ProgramCrashed:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\applicationCrash.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_PROGRAM_CRASHED");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_PROGRAM_CRASHED_DESC");
                            nag = vP2g.Nags.NagEventProgramCrached;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventProgramCrached;
                            string str1 = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str1, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                    case  vP2g.eTrayNagEvents.NewDeviceAlert:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\new_device_found.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_DEVICE_FOUND");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_DEVICE_FOUND_DESC");
                            nag = vP2g.Nags.NagEventNewDeviceAlert;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventNewDeviceAlert;
                            string str2 = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str2, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                    case  vP2g.eTrayNagEvents.StartupAlert:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\Startup_item.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_STARTUP_FOUND");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_STARTUP_FOUND_DESC");
                            nag = vP2g.Nags.NagEventStartupAlert;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventStartupAlert;
                            string str3 = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str3, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                    case  vP2g.eTrayNagEvents.SoftwareInstallAlert:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\softwareInstall.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_SOFTWARE_INSTALLED");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_SOFTWARE_INSTALLED_DESC");
                            nag = vP2g.Nags.NagEventSoftwareInstallAlert;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventSoftwareInstallAlert;
                            string str4 = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str4, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                    case  vP2g.eTrayNagEvents.SoftwareUninstallAlert:
                        {
                            this.dEn8.CP1K.EventsNagIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Resources\\Latest\\EventsNag\\software_uninstall.png", UriKind.Relative));
                            this.dEn8.CP1K.EventsNagHeading.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_SOFTWARE_UNINSTALLED");
                            this.dEn8.CP1K.EventsNagDesc.Text = hPGs.BPGj.LoadString("IDS_STR_NEW_SOFTWARE_UNINSTALLED_DESC");
                            nag = vP2g.Nags.NagEventSoftwareUninstallAlert;
                            vP2g.DP1D = nag.ToString();
                            vP2g mainWindow = this.dEn8;
                            nag = vP2g.Nags.NagEventSoftwareUninstallAlert;
                            string str5 = nag.ToString();
                            appAction = vP2g.AppActions.Show;
                            mainWindow.zP8O(str5, appAction.ToString(), true, true, "", "", "", "", "");
                            break;
                        }
                }
                // mPwi runs before the handlers are attached and the window is shown.
                this.dEn8.mPwi();
                // Each handler is removed before it is added, so every button and icon keeps a
                // single subscription.
                this.dEn8.CP1K.BtnNagRunScan.Click -= new RoutedEventHandler(this.dEn8.HPwz);
                this.dEn8.CP1K.BtnNagRunScan.Click += new RoutedEventHandler(this.dEn8.HPwz);
                this.dEn8.CP1K.lnkUpgrade.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(this.dEn8.LP8P);
                this.dEn8.CP1K.lnkUpgrade.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.dEn8.LP8P);
                this.dEn8.CP1K.CloseICon.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(this.dEn8.nP8W);
                this.dEn8.CP1K.CloseICon.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.dEn8.nP8W);
                // Activate and Topmost come before Show, so the alert opens in front of other
                // windows.
                this.dEn8.CP1K.Activate();
                this.dEn8.CP1K.Topmost = true;
                this.dEn8.CP1K.Show();
            }
        }

        /// <summary>
        /// Tick state for the countdown window LP1M. fEnJ holds the time still to show.
        /// </summary>
        private sealed class FEnO
        {
            public TimeSpan fEnJ;

            public vP2g SEn3;

            public FEnO()
            {
            }

            /// <summary>
            /// Displays the current remaining time, closes the window when it reaches zero, and
            /// then subtracts one second.
            /// </summary>
            internal void pEn1(object sender, EventArgs e)
            {
                if (this.SEn3.LP1M != null)
                {
                    // Only the minutes component and zero-padded seconds are shown. For example,
                    // 65 s shows as 1:05, while 1 h 5 min shows as 5:00 because hours are dropped.
                    this.SEn3.LP1M.tbk_clock.Text = string.Format("{0}:{1:D2}", this.fEnJ.Minutes, this.fEnJ.Seconds);
                    // Started at 0:03, the ticks show 0:03, 0:02, 0:01 and 0:00. The zero branch
                    // runs on the fourth tick.
                    if (this.fEnJ == TimeSpan.Zero)
                    {
                        // At zero the timer GP14 stops, the scheduled task _PM is deleted, and
                        // Nag50PerTray with CloseFromTimerElapsed is reported. The window is then
                        // closed and cleared.
                        this.SEn3.GP14.Stop();
                        this.SEn3.DeleteScheduleTask("_PM");
                        vP2g mainWindow = this.SEn3;
                        vP2g.Nags nag = vP2g.Nags.Nag50PerTray;
                        string str = nag.ToString();
                        vP2g.AppActions closeFromTimerElapsed = vP2g.AppActions.CloseFromTimerElapsed;
                        mainWindow.zP8O(str, closeFromTimerElapsed.ToString(), true, true, "", "", "", "", "");
                        this.SEn3.LP1M.Close();
                        this.SEn3.LP1M = null;
                    }
                }
                // The decrement runs on every tick, including after zero and when LP1M is null.
                // Once LP1M is cleared, no further display or close happens.
                this.fEnJ = this.fEnJ.Add(TimeSpan.FromSeconds(-1));
            }
        }

        private sealed class TEnY
        {
            public bool UEn0;

            public vP2g PEnK;

            public string HEnF;

            public string REnp;

            public string tEng;

            public string xEn9;

            public string BEnn;

            public string xEnj;

            public string UEns;

            public bool wEn4;

            public TEnY()
            {
            }

            /// <summary>
            /// Runs up to two independent steps, each gated by its own flag.
            /// </summary>
            internal void kEnM()
            {
                if (this.UEn0)
                {
                    vP2g mainWindow = this.PEnK;
                    string trackingUrl = null;
                    // A non-empty HEnF is used as given. Otherwise the value is built by dP8Y from
                    // the NAG_TRACKING app setting and six captured strings.
                    if (string.IsNullOrEmpty(this.HEnF))
                    {
                        trackingUrl = this.PEnK.dP8Y(Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["NAG_TRACKING"]), this.REnp, this.tEng, this.xEn9, this.BEnn, this.xEnj, this.UEns);
                    }
                    else
                    {
                        trackingUrl = this.HEnF;
                    }
                    // The chosen value goes to cP8J with false as the second argument.
                    mainWindow.cP8J(trackingUrl, false);
                }
                if (this.wEn4)
                {
                    // When wEn4 is set, cP80 receives the format {0}-{1} with REnp and tEng. For
                    // example, A and B would format as A-B.
                    this.PEnK.cP80("{0}-{1}", new object[] { this.REnp, this.tEng });
                }
            }
        }

        private sealed class HEna
        {
            public bool KEn6;

            public vP2g xEnS;

            public string GEnL;

            public HEna()
            {
            }

            /// <summary>
            /// When KEn6 is set, dPf0 runs first. Then a WinForms WebBrowser is created, WP83 is
            /// attached to DocumentCompleted, and the browser navigates to GEnL.
            /// </summary>
            internal void bEnl()
            {
                if (this.KEn6)
                {
                    gPkG.GPkA.dPf0();
                }
                System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
                webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.xEnS.WP83);
                // Suppressing script errors keeps the browser from raising error dialogs for page
                // scripts.
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(this.GEnL);
            }
        }

        private sealed class oEnD
        {
            public vP2g eEnZ;

            public string kEnd;

            public object[] wEnH;

            public oEnD()
            {
            }

            /// <summary>
            /// The object parameter fits a thread-pool or timer callback. It is ignored, and kEnd
            /// and wEnH are forwarded to MP8K.
            /// </summary>
            internal void pEnx(object state)
            {
                this.eEnZ.MP8K(this.kEnd, this.wEnH);
            }
        }

        private sealed class pEno
        {
            public string jEnX;

            public string aEn7;

            public string TEnt;

            public int FEnA;

            public vP2g EEnG;

            public pEno()
            {
            }

            /// <summary>
            /// Builds an address with MP8P from three strings and an int, then navigates a new
            /// WebBrowser to it with WP83 handling completion.
            /// </summary>
            internal void EEnN()
            {
                System.Windows.Forms.WebBrowser webBrowser = null;
                try
                {
                    try
                    {
                        string str = vP2g.MP8p(this.jEnX, this.aEn7, this.TEnt, this.FEnA);
                        webBrowser = new System.Windows.Forms.WebBrowser();
                        webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.EEnG.WP83);
                        webBrowser.ScriptErrorsSuppressed = true;
                        webBrowser.Navigate(str);
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    webBrowser = null;
                }
            }
        }

        private sealed class vEnk
        {
            public string SEni;

            public vP2g zEnc;

            public vEnk()
            {
            }

            /// <summary>
            /// Each call creates a new prompt window showing SEni as the item count, wires wP8c to
            /// its clean button, and shows it on top.
            /// </summary>
            internal void iEnf()
            {
                kPsY.OPs3 cleanNag = new kPsY.OPs3();
                cleanNag.lblTotalItemCount.Text = this.SEni;
                cleanNag.BtnNagCleanNow.Click -= new RoutedEventHandler(this.zEnc.wP8c);
                cleanNag.BtnNagCleanNow.Click += new RoutedEventHandler(this.zEnc.wP8c);
                cleanNag.Activate();
                cleanNag.Topmost = true;
                cleanNag.Show();
            }
        }

        /// <summary>
        /// Holds two iEKV sequences. Its methods are per-element predicates that compare names
        /// against them.
        /// </summary>
        private sealed class UEnQ
        {
            public IEnumerable<iEKV> PEjP;

            public IEnumerable<iEKV> DEjE;

            public UEnQ()
            {
            }

            /// <summary>
            /// Returns true when PEjP has any element whose name equals el2's name. For example,
            /// with PEjP names A and B, an el2 named B gives true, and an empty PEjP gives false.
            /// </summary>
            internal bool QEnh(iEKV el2)
            {
                vP2g.SameNameMatch match = new vP2g.SameNameMatch();
                match.element = el2;
                return Enumerable.Any<vP2g.iEKV>(this.PEjP, new Func<vP2g.iEKV, bool>(match.Matches));
            }

            /// <summary>
            /// Returns the negation of the same name test against PEjP. It is true when no element
            /// there shares el2's name, including when PEjP is empty.
            /// </summary>
            internal bool YEnz(iEKV el2)
            {
                vP2g.MissingNameMatch match = new vP2g.MissingNameMatch();
                match.element = el2;
                return !Enumerable.Any<vP2g.iEKV>(this.PEjP, new Func<vP2g.iEKV, bool>(match.Matches));
            }

            /// <summary>
            /// Works like YEnz but tests against DEjE instead of PEjP.
            /// </summary>
            internal bool DEjW(iEKV el2)
            {
                vP2g.AbsentNameMatch match = new vP2g.AbsentNameMatch();
                match.element = el2;
                return !Enumerable.Any<vP2g.iEKV>(this.DEjE, new Func<vP2g.iEKV, bool>(match.Matches));
            }
        }

        private sealed class YEjb
        {
            public vP2g.iEKV OEjy;

            public YEjb()
            {
            }

            /// <summary>
            /// Matches only when name, version and lEKq() all equal those of OEjy. A name match
            /// alone is not enough.
            /// </summary>
            internal bool kEj5(vP2g.iEKV el1)
            {
                bool flag;
                if (el1.name == this.OEjy.name && el1.version == this.OEjy.version)
                {
                    flag = (el1.lEKq() == this.OEjy.lEKq() ? true : false);
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
        }

        private sealed class MEju
        {
            public vP2g.iEKV HEjT;

            public MEju()
            {
            }

            /// <summary>
            /// Uses the same three-part comparison as kEj5, against HEjT.
            /// </summary>
            internal bool sEjU(vP2g.iEKV el1)
            {
                bool flag;
                if (el1.name == this.HEjT.name && el1.version == this.HEjT.version)
                {
                    flag = (el1.lEKq() == this.HEjT.lEKq() ? true : false);
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
        }

        private sealed class SameNameMatch
        {
            public vP2g.iEKV element;

            public SameNameMatch()
            {
            }

            /// <summary>
            /// Compares by name only, so elements differing in version still match.
            /// </summary>
            internal bool Matches(vP2g.iEKV el1)
            {
                return el1.name == this.element.name;
            }
        }

        private sealed class MissingNameMatch
        {
            public vP2g.iEKV element;

            public MissingNameMatch()
            {
            }

            internal bool Matches(vP2g.iEKV el1)
            {
                return el1.name == this.element.name;
            }
        }

        private sealed class AbsentNameMatch
        {
            public vP2g.iEKV element;

            public AbsentNameMatch()
            {
            }

            internal bool Matches(vP2g.iEKV el1)
            {
                return el1.name == this.element.name;
            }
        }

        private sealed class oEj8
        {
            public vP2g.cEMJ rEjq;

            public oEj8()
            {
            }

            /// <summary>
            /// Sets the icon of the held cEMJ from a relative image path.
            /// </summary>
            internal void CEjv()
            {
                this.rEjq.icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("..\\Images\\temp.png", UriKind.Relative));
            }
        }

        private sealed class WEjm
        {
            public vP2g hEj1;

            public int WEjJ;

            public WEjm()
            {
            }

            /// <summary>
            /// Publishes the count WEjJ to RPQ2 first, so the panels below read the new value.
            /// </summary>
            internal void AEjO()
            {
                gPkG.GPkA.RPQ2 = this.WEjJ;
                if (this.hEj1.fPOj != null)
                {
                    // This text always uses the plural string, even for a count of 0 or 1.
                    this.hEj1.fPOj.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), this.WEjJ.ToString());
                    this.hEj1.OPvc(this.hEj1.fPOj, gPkG.GPkA.RPQ2);
                }
                if (this.hEj1.NPOH != null)
                {
                    this.hEj1.NPOH.txtTotalTraces.Inlines.Clear();
                    System.Windows.Documents.InlineCollection inlines = this.hEj1.NPOH.txtTotalTraces.Inlines;
                    Run run = new Run(string.Concat((object)gPkG.GPkA.RPQ2, " "));
                    run.Foreground = this.hEj1.GP1o;
                    inlines.Add(run);
                    // The traces label uses singular for 0 or 1 and plural above, so 1 gives the
                    // Item text.
                    if (gPkG.GPkA.RPQ2 <= 1)
                    {
                        this.hEj1.NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("IDS_STR_Item")));
                    }
                    else
                    {
                        this.hEj1.NPOH.txtTotalTraces.Inlines.Add(new Run(hPGs.BPGj.LoadString("string22")));
                    }
                }
                // The tab Tag stores the raw count as a string.
                this.hEj1.TbIdentityProtection.Tag = this.WEjJ.ToString();
            }
        }
    }
}
