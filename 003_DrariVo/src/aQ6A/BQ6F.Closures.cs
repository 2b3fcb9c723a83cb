/*
 * Nested helper classes of the BQ6F window that hold the state a callback needs. They refresh
 * junk-file and temp-file scan results, start clean and scan runs through DQpG, build and show
 * tray nag windows, tick a countdown popup, open pages, send events, drive hidden WebBrowser
 * controls, and test program lists against each other. Most of them keep an Owner reference to the
 * window, or JEaM in AEav, and read or write its panels, nag window and timers, plus static state
 * in BQ6F and hQMj.gQMs. Their public fields must be assigned before Run, Show or OnTick is
 * called, because those methods read the fields without checks. Each constructor shown here calls
 * IEJ6.jEJB.PE0K() and does nothing else.
 */
using aQNx;
using dQiq;
using HQb2;
using hQcn;
using LQot;
using QQpZ;
using TQ7Y;
using u1n;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace aQ6A
{
    public partial class BQ6F : Window, IComponentConnector, IStyleConnector
    {
        private sealed partial class AEav
        {
            /// <summary>
            /// Runs only when aEaf (used as the item count) or sEab (used as the size) is nonzero.
            /// The temp-file version needs both, so a count of 3 with a size of 0 still updates the
            /// display here but not there.
            /// </summary>
            internal void UpdateJunkScanStatus()
            {
                bool hasResults = this.aEaf != 0L || this.sEab != 0L;
                if (hasResults)
                {
                    // Takes the result-display branch when the static nQ3D is SCAction.Scan or
                    // oQ3m is APCAction.SCScan. Otherwise it only writes progress into the MQ8t
                    // cleaning view.
                    bool isScanning = BQ6F.nQ3D == BQ6F.SCAction.Scan || BQ6F.oQ3m == BQ6F.APCAction.SCScan;
                    if (isScanning)
                    {
                        long itemCount = this.aEaf;
                        long totalSize = this.sEab;
                        // With both gQMs flags set, the count and the size pass through kQca
                        // before they are shown. Only the transformed count is stored in pQgU
                        // later; YQgf gets the raw sEab.
                        if (hQMj.gQMs.lQgS && hQMj.gQMs.sQgg)
                        {
                            itemCount = hQcn.QQc2.kQca(itemCount);
                            totalSize = hQcn.QQc2.kQca(totalSize);
                        }
                        // When the result item WQ4O is null, only its own text is skipped. The
                        // TbJunkCleaner tag, the mQ4X panel and the globals are still updated.
                        bool hasResultItem = this.JEaM.WQ4O != null;
                        if (hasResultItem)
                        {
                            this.JEaM.WQ4O.ItemSize.Text = Convert.ToString(ghW.nhM.ELZ(totalSize));
                            // A count above 1 picks the plural key HomeTempFilesTotalItem. A count
                            // of 1 or 0 falls to HomeTempFileTotalItem. The count string is passed
                            // as the format argument.
                            bool isPlural = itemCount > 1L;
                            if (isPlural)
                            {
                                this.JEaM.WQ4O.ItemViewDetails.Text = string.Format(uQbp.LoadString("HomeTempFilesTotalItem"), Convert.ToString(itemCount));
                            }
                            else
                            {
                                this.JEaM.WQ4O.ItemViewDetails.Text = string.Format(uQbp.LoadString("HomeTempFileTotalItem"), Convert.ToString(itemCount));
                            }
                            // pQZw gets the result item together with the count that is displayed,
                            // which may be the transformed one.
                            this.JEaM.pQZw(this.JEaM.WQ4O, itemCount);
                        }
                        this.JEaM.TbJunkCleaner.Tag = Convert.ToString(ghW.nhM.ELZ(totalSize));
                        // The mQ4X panel is created on the first result and reused on later calls,
                        // so its text is rewritten in place.
                        bool needsPanel = this.JEaM.mQ4X == null;
                        if (needsPanel)
                        {
                            this.JEaM.mQ4X = new PQoY();
                        }
                        // The inlines are cleared first so that repeated progress updates replace
                        // the line instead of appending more runs.
                        this.JEaM.mQ4X.txtJunkEntries.Inlines.Clear();
                        // The count run uses the window's kQ8a brush and ends in a space that
                        // separates it from the label run added next.
                        this.JEaM.mQ4X.txtJunkEntries.Inlines.Add(new Run(Convert.ToString(itemCount) + " ")
                        {
                            Foreground = this.JEaM.kQ8a
                        });
                        // This test is the exact complement of the plural test above, so counts of
                        // 0 and 1 both get the singular HomeTempFile label.
                        bool isSingle = itemCount <= 1L;
                        if (isSingle)
                        {
                            this.JEaM.mQ4X.txtJunkEntries.Inlines.Add(new Run(uQbp.LoadString("HomeTempFile")));
                        }
                        else
                        {
                            this.JEaM.mQ4X.txtJunkEntries.Inlines.Add(new Run(uQbp.LoadString("HomeTempFilesFound")));
                        }
                        this.JEaM.mQ4X.tbRecoverspace.Text = uQbp.LoadString("homeTxtCleanerpace2") + " ";
                        this.JEaM.mQ4X.tbJunkTotalSize.Text = Convert.ToString(ghW.nhM.ELZ(totalSize));
                        // The globals are written before XQF4 runs, so XQF4 can read the new count
                        // and size.
                        hQMj.gQMs.pQgU = itemCount;
                        hQMj.gQMs.YQgf = this.sEab;
                        this.JEaM.XQF4();
                    }
                    else
                    {
                        // In the non-scan branch, the label HomeTempFile0 is drawn in #559BB2 and
                        // followed by the raw aEaf in #999999, never the kQca-transformed value.
                        // Nothing is drawn when MQ8t is null.
                        bool hasCleaningView = this.JEaM.MQ8t != null;
                        if (hasCleaningView)
                        {
                            this.JEaM.MQ8t.lblCleaningPath.Visibility = Visibility.Visible;
                            this.JEaM.MQ8t.lblCleaningPath.Inlines.Clear();
                            this.JEaM.MQ8t.lblCleaningPath.Inlines.Add(new Run(uQbp.LoadString("HomeTempFile0") + " ")
                            {
                                Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#559BB2"))
                            });
                            this.JEaM.MQ8t.lblCleaningPath.Inlines.Add(new Run(Convert.ToString(this.aEaf) + " ")
                            {
                                Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#999999"))
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AEav for temp files. It writes to uQ4F, TbTempFiles, the bQ4P panel and the
        /// globals IQg0 and zQgT, and it shows results only when both the count and the size are
        /// nonzero.
        /// </summary>
        private sealed class TempFilesProgress
        {
            public long ItemCount;

            public long TotalSize;

            public BQ6F Owner;

            public TempFilesProgress()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void UpdateTempScanStatus()
            {
                // Both values must be nonzero: 5 items with size 0 leave every widget unchanged.
                bool hasResults = this.ItemCount != 0L && this.TotalSize != 0L;
                if (hasResults)
                {
                    // Same action test as the junk version, except that oQ3m is matched against
                    // APCAction.TempScan.
                    bool isScanning = BQ6F.nQ3D == BQ6F.SCAction.Scan || BQ6F.oQ3m == BQ6F.APCAction.TempScan;
                    if (isScanning)
                    {
                        long itemCount = this.ItemCount;
                        long totalSize = this.TotalSize;
                        // When both flags are set, the shown numbers pass through kQca.
                        if (hQMj.gQMs.lQgS && hQMj.gQMs.sQgg)
                        {
                            itemCount = hQcn.QQc2.kQca(itemCount);
                            totalSize = hQcn.QQc2.kQca(totalSize);
                        }
                        // uQ4F is the temp-file result item. When it is null, only its own text
                        // and the pQZw call are skipped.
                        bool hasResultItem = this.Owner.uQ4F != null;
                        if (hasResultItem)
                        {
                            this.Owner.uQ4F.ItemSize.Text = Convert.ToString(ghW.nhM.ELZ(totalSize));
                            bool isPlural = itemCount > 1L;
                            if (isPlural)
                            {
                                this.Owner.uQ4F.ItemViewDetails.Text = string.Format(uQbp.LoadString("HomeTempFilesTotalItem"), Convert.ToString(itemCount));
                            }
                            else
                            {
                                this.Owner.uQ4F.ItemViewDetails.Text = string.Format(uQbp.LoadString("HomeTempFileTotalItem"), Convert.ToString(itemCount));
                            }
                            this.Owner.pQZw(this.Owner.uQ4F, itemCount);
                        }
                        this.Owner.TbTempFiles.Tag = Convert.ToString(ghW.nhM.ELZ(totalSize));
                        // The FQNT panel in bQ4P is created lazily, like mQ4X, and kept on the
                        // owner for later calls.
                        bool needsPanel = this.Owner.bQ4P == null;
                        if (needsPanel)
                        {
                            this.Owner.bQ4P = new FQNT();
                        }
                        this.Owner.bQ4P.txtTempEntries.Inlines.Clear();
                        this.Owner.bQ4P.txtTempEntries.Inlines.Add(new Run(Convert.ToString(itemCount) + " ")
                        {
                            Foreground = this.Owner.kQ8a
                        });
                        // Counts of 0 and 1 take the singular label; anything above 1 takes
                        // HomeTempFilesFound.
                        bool isSingle = itemCount <= 1L;
                        if (isSingle)
                        {
                            this.Owner.bQ4P.txtTempEntries.Inlines.Add(new Run(uQbp.LoadString("HomeTempFile")));
                        }
                        else
                        {
                            this.Owner.bQ4P.txtTempEntries.Inlines.Add(new Run(uQbp.LoadString("HomeTempFilesFound")));
                        }
                        this.Owner.bQ4P.tbRecoverspaceTemp.Text = uQbp.LoadString("homeTxtCleanerpace2") + " ";
                        this.Owner.bQ4P.tbTempTotalSize.Text = Convert.ToString(ghW.nhM.ELZ(totalSize));
                        // IQg0 gets the displayed count, and zQgT gets the untransformed TotalSize
                        // field rather than the local totalSize.
                        hQMj.gQMs.IQg0 = itemCount;
                        hQMj.gQMs.zQgT = this.TotalSize;
                        this.Owner.XQF4();
                    }
                    else
                    {
                        // In the non-scan branch, the label is drawn in #86C122, not the junk
                        // version's #559BB2, and is followed by the raw ItemCount in #999999.
                        bool hasCleaningView = this.Owner.MQ8t != null;
                        if (hasCleaningView)
                        {
                            this.Owner.MQ8t.lblCleaningPath.Visibility = Visibility.Visible;
                            this.Owner.MQ8t.lblCleaningPath.Inlines.Clear();
                            this.Owner.MQ8t.lblCleaningPath.Inlines.Add(new Run(uQbp.LoadString("HomeTempFile0") + " ")
                            {
                                Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#86C122"))
                            });
                            this.Owner.MQ8t.lblCleaningPath.Inlines.Add(new Run(Convert.ToString(this.ItemCount) + " ")
                            {
                                Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#999999"))
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Carries a mode into a clean run. Run first calls sQpa when enabled, then uQpL, then the
        /// owner's IQG0.
        /// </summary>
        private sealed class CleanStarter
        {
            public int Mode;

            public BQ6F Owner;

            public CleanStarter()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void Run()
            {
                // sQpa runs only while DQpG.HQpD is true, and it receives QQc2.vQcw, QQc2.eQcs and
                // the owner's MQFn before uQpL is called.
                bool isEnabled = DQpG.HQpD;
                if (isEnabled)
                {
                    DQpG.sQpa(QQc2.vQcw, QQc2.eQcs, this.Owner.MQFn);
                }
                // Two fresh StringBuilders are filled from gQMs.wQWb() and l12.H1N(), then passed
                // with Mode and the owner's SQ8U.
                DQpG.uQpL(new StringBuilder(hQMj.gQMs.wQWb()), new StringBuilder(l12.H1N()), this.Mode, this.Owner.SQ8U);
                // IQG0 is called only after uQpL returns. An exception from uQpL skips it, since
                // nothing here catches.
                this.Owner.IQG0();
            }
        }

        /// <summary>
        /// Starts a scan with the given Mode. Any exception thrown while starting is logged and
        /// swallowed.
        /// </summary>
        private sealed class ScanStarter
        {
            public int Mode;

            public BQ6F Owner;

            public ScanStarter()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void Run()
            {
                try
                {
                    // The second mode argument of StartRCPScan is always 0 here.
                    int userMode = 0;
                    // xQ4e is emptied and QQc2.eQck reset to 0 before the scan starts, so the new
                    // scan begins from an empty collection and a zero counter.
                    this.Owner.xQ4e.Clear();
                    QQc2.eQck = 0L;
                    DQpG.StartRCPScan(QQc2.vQcw, QQc2.eQcs, this.Mode, userMode, this.Owner.SQ8U, this.Owner.nQ8v);
                }
                catch (Exception ex)
                {
                    // The exception is passed to CQSi.Oc0 with a fixed tag string and not
                    // rethrown, so the caller cannot tell that the start failed.
                    hQMj.gQMs.CQSi.Oc0("MainAndFixAll\\BQ6F-owidkz.gp", ex);
                }
            }
        }

        /// <summary>
        /// Builds and shows a tray nag window for NagEvent and ProgramName, keeping one nag window
        /// at a time in the owner's kQ86.
        /// </summary>
        private sealed class TrayNagPresenter
        {
            public BQ6F Owner;

            public eTrayNagEvents NagEvent;

            public bool Postpone;

            public string ProgramName;

            public TrayNagPresenter()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// Replaces any open nag with a new WQ79. The exception is a postponed startup alert
            /// arriving while the open window's tag is 5: in that case it only schedules a retry
            /// through RQ3b.
            /// </summary>
            internal void Show()
            {
                bool hasOpenNag = this.Owner.kQ86 != null;
                if (hasOpenNag)
                {
                    bool isStartupAfterShownNag;
                    // Only a StartupAlert event reads the open window's Tag, which a previous Show
                    // stored as the int value of its event.
                    if (this.NagEvent == eTrayNagEvents.StartupAlert)
                    {
                        int shownNagTag = (int)this.Owner.kQ86.Tag;
                        isStartupAfterShownNag = (shownNagTag == 5);
                    }
                    else
                    {
                        isStartupAfterShownNag = false;
                    }
                    // Postponing needs all three: a StartupAlert event, an open window tagged 5,
                    // and Postpone true. Any other combination closes the old window.
                    bool postpone = isStartupAfterShownNag && this.Postpone;
                    if (postpone)
                    {
                        // The owner's RQ3b timer gets Interval 27000. Its Elapsed handler sQAw is
                        // removed before being added so that repeated postpones keep one
                        // subscription. ProgramName is kept in dQ3M, and the method returns
                        // without touching the open window.
                        this.Owner.RQ3b.Interval = 27000.0;
                        this.Owner.RQ3b.Elapsed -= this.Owner.sQAw;
                        this.Owner.RQ3b.Elapsed += this.Owner.sQAw;
                        this.Owner.RQ3b.Enabled = true;
                        this.Owner.RQ3b.Start();
                        BQ6F.dQ3M = this.ProgramName;
                        return;
                    }
                    // The old window is closed and cleared before a replacement is created, so two
                    // nag windows are never both referenced.
                    this.Owner.kQ86.Close();
                    this.Owner.kQ86 = null;
                }
                this.Owner.kQ86 = new WQ79();
                // The Tag records the event as an int so that the next Show can compare it.
                this.Owner.kQ86.Tag = (int)this.NagEvent;
                this.Owner.kQ86.lblAppName.Text = uQbp.LoadString("appName");
                this.Owner.kQ86.txtRecommended.Text = uQbp.LoadString("AppTemStrTransNagHeading") + ":";
                this.Owner.kQ86.lnkUpgrade.Text = uQbp.LoadString("AppStrModuleUpgraded");
                // All four vQ4R values must be at least gQMs.XQg3 for the button to read
                // AppTemStrTransNagHeading. If any one is lower, it reads AppTemStrTransNagUpgBtn.
                bool allModulesUpgraded = this.Owner.vQ4R.uQQe() >= hQMj.gQMs.XQg3 && this.Owner.vQ4R.TQQs() >= hQMj.gQMs.XQg3 && this.Owner.vQ4R.VQQI() >= hQMj.gQMs.XQg3 && this.Owner.vQ4R.pQQK() >= hQMj.gQMs.XQg3;
                if (allModulesUpgraded)
                {
                    this.Owner.kQ86.BtnNagRunScan.Content = uQbp.LoadString("AppTemStrTransNagHeading");
                }
                else
                {
                    this.Owner.kQ86.BtnNagRunScan.Content = uQbp.LoadString("AppTemStrTransNagUpgBtn");
                }
                this.Owner.kQ86.EventsNagProgramName.Inlines.Clear();
                // The generic program line is a 13-point normal-weight prefix run in #5c5c5c,
                // followed by ProgramName as a plain inline.
                this.Owner.kQ86.EventsNagProgramName.Inlines.Add(new Run(uQbp.LoadString("AppTexRunTransNagForText") + " ")
                {
                    Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#5c5c5c")),
                    FontWeight = FontWeights.Normal,
                    FontSize = 13.0
                });
                this.Owner.kQ86.EventsNagProgramName.Inlines.Add(this.ProgramName);
                BQ6F.eTrayNagEvents nagEvent = this.NagEvent;
                BQ6F.Nags shownNag;
                // Each case sets the icon, heading and description, stores the nag name in
                // BQ6F.zQ8n, and reports it through kQG9 with the Show action. An event value
                // matching no case keeps the generic content and skips zQ8n and kQG9.
                switch (nagEvent)
                {
                    case BQ6F.eTrayNagEvents.CorruptedJunkFileFound:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/jankFounded.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertHeading");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertHeading1");
                        // Only the junk case rebuilds the program line, using a lighter #c5c5c5
                        // for the prefix.
                        this.Owner.kQ86.EventsNagProgramName.Inlines.Clear();
                        this.Owner.kQ86.EventsNagProgramName.Inlines.Add(new Run(uQbp.LoadString("AppTexRunTransNagForText") + " ")
                        {
                            Foreground = ((SolidColorBrush)new BrushConverter().ConvertFrom("#c5c5c5")),
                            FontWeight = FontWeights.Normal,
                            FontSize = 13.0
                        });
                        this.Owner.kQ86.EventsNagProgramName.Inlines.Add(this.ProgramName);
                        shownNag = BQ6F.Nags.NagEventJunkFound;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventJunkFound.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case BQ6F.eTrayNagEvents.CorruptedProgramFound:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/problems.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertProblems");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertProblem1");
                        shownNag = BQ6F.Nags.NagEventProgramCrached;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventProgramCrached.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case BQ6F.eTrayNagEvents.DeviceAdded:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/problems.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertNew");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertNew1");
                        shownNag = BQ6F.Nags.NagEventNewDeviceAlert;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventNewDeviceAlert.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case BQ6F.eTrayNagEvents.StartupAlert:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/startup.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertStartup");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertStartup1");
                        shownNag = BQ6F.Nags.NagEventStartupAlert;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventStartupAlert.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    // DriversAlert is reported as NagEventSoftwareInstallAlert, and AppAlert below
                    // as NagEventSoftwareUninstallAlert.
                    case BQ6F.eTrayNagEvents.DriversAlert:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/driver.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertrevu");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertrevu1");
                        shownNag = BQ6F.Nags.NagEventSoftwareInstallAlert;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventSoftwareInstallAlert.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                    case BQ6F.eTrayNagEvents.AppAlert:
                        this.Owner.kQ86.EventsNagIcon.Source = new BitmapImage(new Uri("Media/Result/SoftManager.png", UriKind.Relative));
                        this.Owner.kQ86.EventsNagHeading.Text = uQbp.LoadString("AppStrTranTalTransAlertsotft");
                        this.Owner.kQ86.EventsNagDesc.Text = uQbp.LoadString("AppStrTranTalTransAlertsotft1");
                        shownNag = BQ6F.Nags.NagEventSoftwareUninstallAlert;
                        BQ6F.zQ8n = shownNag.ToString();
                        this.Owner.kQG9(BQ6F.Nags.NagEventSoftwareUninstallAlert.ToString(), BQ6F.AppActions.Show.ToString(), true, true, "", "", "", "", "");
                        break;
                }
                // NQAk runs after the content is filled in and before the handlers are attached
                // and the window is shown.
                this.Owner.NQAk();
                // Each handler is removed before it is added, which keeps a single subscription on
                // the window per handler.
                this.Owner.kQ86.BtnNagRunScan.Click -= this.Owner.SQAC;
                this.Owner.kQ86.BtnNagRunScan.Click += this.Owner.SQAC;
                this.Owner.kQ86.lnkUpgrade.MouseDown -= this.Owner.bQAJ;
                this.Owner.kQ86.lnkUpgrade.MouseDown += this.Owner.bQAJ;
                this.Owner.kQ86.CloseICon.MouseDown -= this.Owner.VQAq;
                this.Owner.kQ86.CloseICon.MouseDown += this.Owner.VQAq;
                // The window is activated and made topmost before Show, so it appears above other
                // windows.
                this.Owner.kQ86.Activate();
                this.Owner.kQ86.Topmost = true;
                this.Owner.kQ86.Show();
            }
        }

        private sealed class CountdownTicker
        {
            public TimeSpan Remaining;

            public BQ6F Owner;

            public CountdownTicker()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// The clock text updates only while the eQ8c popup exists. When Remaining reaches
            /// zero, it stops kQ8L, deletes the scheduled task, reports Nag50PerTray with
            /// CloseFromTimerElapsed, and closes and clears the popup.
            /// </summary>
            internal void OnTick(object sender, EventArgs e)
            {
                bool hasPopup = this.Owner.eQ8c != null;
                if (hasPopup)
                {
                    // Minutes and seconds are not zero-padded: 1 minute 5 seconds shows as "1:5",
                    // and the final tick shows "0:0".
                    this.Owner.eQ8c.tbk_clock.Text = string.Format("{0}:{1}", this.Remaining.Minutes, this.Remaining.Seconds);
                    // The zero check comes after the text update, so the popup shows "0:0" on the
                    // tick that closes it.
                    bool isElapsed = this.Remaining == TimeSpan.Zero;
                    if (isElapsed)
                    {
                        this.Owner.kQ8L.Stop();
                        this.Owner.DeleteScheduleTask("\\DrariVoTray_CPUOverUsed");
                        this.Owner.kQG9(BQ6F.Nags.Nag50PerTray.ToString(), BQ6F.AppActions.CloseFromTimerElapsed.ToString(), true, true, "", "", "", "", "");
                        this.Owner.eQ8c.Close();
                        this.Owner.eQ8c = null;
                    }
                }
                // Remaining drops by one second on every call, even when there is no popup, so
                // 00:00:02 becomes 00:00:01.
                this.Remaining = this.Remaining.Add(TimeSpan.FromSeconds(-1.0));
            }
        }

        /// <summary>
        /// Opens a page, sends an event, or both, as chosen by the OpenPage and SendEvent flags.
        /// </summary>
        private sealed class PageOpener
        {
            public bool OpenPage;

            public BQ6F Owner;

            public string Url;

            public string Param1;

            public string Param2;

            public string Param3;

            public string Param4;

            public string Param5;

            public string Param6;

            public bool SendEvent;

            public PageOpener()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void Run()
            {
                bool openPage = this.OpenPage;
                if (openPage)
                {
                    // A null or empty Url makes bQG5 build the address from the CleanMyPCUrl app
                    // setting, where a missing key becomes an empty string through
                    // Convert.ToString, plus Param1 to Param6. The result goes to VQGt with false.
                    this.Owner.VQGt(string.IsNullOrEmpty(this.Url) ? this.Owner.bQG5(Convert.ToString(ConfigurationManager.AppSettings["CleanMyPCUrl"]), this.Param1, this.Param2, this.Param3, this.Param4, this.Param5, this.Param6) : this.Url, false);
                }
                bool sendEvent = this.SendEvent;
                if (sendEvent)
                {
                    // Only Param1 and Param2 are sent with the event, under a fixed string.
                    this.Owner.jQGB("file:///D:/Projects/sProductMainScan/BQ6F-owidkz.gp", new object[]
                    {
                        this.Param1,
                        this.Param2
                    });
                }
            }
        }

        /// <summary>
        /// Navigates a WinForms WebBrowser that is never placed in a form, with its
        /// DocumentCompleted event routed to the owner's rQGl.
        /// </summary>
        private sealed class HiddenBrowserNavigator
        {
            public bool RefreshFirst;

            public BQ6F Owner;

            public string Url;

            public HiddenBrowserNavigator()
            {
                IEJ6.jEJB.PE0K();
            }

            internal void Run()
            {
                bool refreshFirst = this.RefreshFirst;
                if (refreshFirst)
                {
                    // gQMs.qQWG() is called before the browser is created only when RefreshFirst
                    // is set.
                    hQMj.gQMs.qQWG();
                }
                System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
                webBrowser.DocumentCompleted += this.Owner.rQGl;
                // Script errors are suppressed so that pages with script problems raise no
                // dialogs.
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(this.Url);
            }
        }

        private sealed class EventSender
        {
            public BQ6F Owner;

            public string EventName;

            public object[] Arguments;

            public EventSender()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// The object parameter matches a one-object callback signature; the state is ignored,
            /// and the stored EventName and Arguments go to SQG6.
            /// </summary>
            internal void Run(object state)
            {
                this.Owner.SQG6(this.EventName, this.Arguments);
            }
        }

        private sealed class TrackingRequest
        {
            public string Category;

            public string Action;

            public string Label;

            public int Value;

            public BQ6F Owner;

            public TrackingRequest()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// The URL comes from fQGO built from Category, Action, Label and Value, and is loaded
            /// in a hidden WebBrowser that reports to rQGl. Any exception from building the URL or
            /// navigating is swallowed silently.
            /// </summary>
            internal void Run()
            {
                System.Windows.Forms.WebBrowser webBrowser = null;
                try
                {
                    try
                    {
                        string browserUrl = BQ6F.fQGO(this.Category, this.Action, this.Label, this.Value);
                        webBrowser = new System.Windows.Forms.WebBrowser();
                        webBrowser.DocumentCompleted += this.Owner.rQGl;
                        webBrowser.ScriptErrorsSuppressed = true;
                        webBrowser.Navigate(browserUrl);
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    // Only the local reference is cleared; the browser and its rQGl subscription
                    // are left as they are.
                    webBrowser = null;
                }
            }
        }

        private sealed class CleanNagPresenter
        {
            public string ItemCountText;

            public BQ6F Owner;

            public CleanNagPresenter()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// A new QQiC is created on every call and shows ItemCountText. Its clean button is
            /// wired to the owner's OQGw before the window is activated, made topmost and shown.
            /// </summary>
            internal void Show()
            {
                QQiC cleanNag = new QQiC();
                cleanNag.lblTotalItemCount.Text = this.ItemCountText;
                cleanNag.BtnNagCleanNow.Click -= this.Owner.OQGw;
                cleanNag.BtnNagCleanNow.Click += this.Owner.OQGw;
                cleanNag.Activate();
                cleanNag.Topmost = true;
                cleanNag.Show();
            }
        }

        /// <summary>
        /// Holds two EEXy sequences and supplies predicates that test one element against them.
        /// </summary>
        private sealed class ProgramListComparer
        {
            public IEnumerable<BQ6F.EEXy> First;

            public IEnumerable<BQ6F.EEXy> Second;

            public ProgramListComparer()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// Wraps the element in an XErz and asks whether any element of First satisfies its
            /// REKV. Any stops at the first match, and an empty First gives false.
            /// </summary>
            internal bool ExistsInFirst(BQ6F.EEXy el2)
            {
                BQ6F.XErz matcher = new BQ6F.XErz();
                matcher.Target = el2;
                return this.First.Any(new Func<BQ6F.EEXy, bool>(matcher.REKV));
            }

            /// <summary>
            /// The negation of an Any over First, using eEKE.IEKd. An empty First makes every
            /// element count as missing.
            /// </summary>
            internal bool MissingFromFirst(BQ6F.EEXy el2)
            {
                BQ6F.eEKE matcher = new BQ6F.eEKE();
                matcher.jEKH = el2;
                return !this.First.Any(new Func<BQ6F.EEXy, bool>(matcher.IEKd));
            }

            /// <summary>
            /// Same pattern against Second, using NEKy.cEK9. An empty Second gives true.
            /// </summary>
            internal bool MissingFromSecond(BQ6F.EEXy el2)
            {
                BQ6F.NEKy matcher = new BQ6F.NEKy();
                matcher.XEKY = el2;
                return !this.Second.Any(new Func<BQ6F.EEXy, bool>(matcher.cEK9));
            }
        }

        private sealed class ProgramMatcher
        {
            public BQ6F.EEXy Target;

            public ProgramMatcher()
            {
                IEJ6.jEJB.PE0K();
            }

            /// <summary>
            /// Two entries match only when name, version and oEX5() are all equal under ==.
            /// </summary>
            internal bool Matches(BQ6F.EEXy el1)
            {
                return el1.name == this.Target.name && el1.version == this.Target.version && el1.oEX5() == this.Target.oEX5();
            }
        }

        private sealed class OtherProgramMatcher
        {
            public BQ6F.EEXy Target;

            public OtherProgramMatcher()
            {
                IEJ6.jEJB.PE0K();
            }

            internal bool Matches(BQ6F.EEXy el1)
            {
                // Applies the same three-part equality test as ProgramMatcher.
                return el1.name == this.Target.name && el1.version == this.Target.version && el1.oEX5() == this.Target.oEX5();
            }
        }

        private sealed partial class XErz
        {
            /// <summary>
            /// Set by ExistsInFirst before REKV is used as the predicate over First.
            /// </summary>
            public BQ6F.EEXy Target;

            public XErz()
            {
                IEJ6.jEJB.PE0K();
            }
        }
    }
}
