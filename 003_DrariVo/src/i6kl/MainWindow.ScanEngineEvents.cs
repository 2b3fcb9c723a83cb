/*
 * Builds and opens purchase, renewal, after-install and after-update URLs according to the build
 * type, suspends and resumes two worker objects, and stops all running engines. It also wires the
 * malware engine t67y and the updater M6CC to the handlers that follow. Those handlers share
 * fields with the rest of the class, chiefly t67y, M6CC, scanStopwatch, the scan time P6Co and the
 * log name r6CR. s_InitASP registers every handler, so it has to run first. The scan-start handler
 * restarts scanStopwatch, the scan-finished handler turns it into P6Co, and the
 * quarantine-finished handler passes P6Co on to X1Q. Most methods catch their own exceptions and
 * either report them through U62d.wV9 or drop them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Win32;

namespace i6kl
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Picks the URL builder by build type: k6WF for IPBUILD, V6Wp for CMPBUILD and M6W7 for
        /// anything else, and only M6W7 also receives the GCf() value. In each branch a true HSUT()
        /// chooses RenewalUrl and a false one chooses PriceUrl. The built URL goes straight to
        /// Process.Start, so it opens with whatever handler the system has for it. Any exception,
        /// including one from Process.Start, is caught and passed to U62d.wV9 under the
        /// FireBuyNowOrRenewLink label, so the caller never sees an error.
        /// </summary>
        public void a6sz(string source = null, string extra = null)
        {
            try
            {
                string d = this.w6C0.GCf();
                switch (getBuildType())
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                            Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.RenewalUrl, source, extra, false, false));
                        else
                            Process.Start(s6WG.E6Ww.k6WF(y6kj.j6kC.PriceUrl, source, extra, false, false));
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                            Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.RenewalUrl, source, extra, false, false));
                        else
                            Process.Start(s6WG.E6Ww.V6Wp(y6kj.j6kC.PriceUrl, source, extra, false, false));
                        break;
                    default:
                        if (cqVA.pqVB.GSUt.HSUT())
                            Process.Start(s6WG.E6Ww.M6W7(y6kj.j6kC.RenewalUrl, source, d, extra));
                        else
                            Process.Start(s6WG.E6Ww.M6W7(y6kj.j6kC.PriceUrl, source, d, extra));
                        break;
                }

            }
            catch (Exception ee)
            {
                U62d.wV9("FireBuyNowOrRenewLink() ", ee.Message);
            }
        }

        /// <summary>
        /// Builds a URL like a6sz, but returns it instead of opening it, and uses the caller's url
        /// as the base in place of the fixed renewal or price address. IPBUILD goes through k6WF
        /// and CMPBUILD through V6Wp, with null for the extra argument and both option flags passed
        /// on. Any other build uses w6Wb with the GCf() value and an empty last argument.
        /// </summary>
        public string o6w9(string url, string source = null, bool firstOption = false, bool secondOption = false)
        {
            // Returned as is when an exception fires before a branch assigns it, so callers should
            // treat an empty string as a failed build.
            string result = string.Empty;
            try
            {
                string tuid = this.w6C0.GCf();
                switch (getBuildType())
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                            result = s6WG.E6Ww.k6WF(url, source, null, firstOption, secondOption);
                        else
                            result = s6WG.E6Ww.k6WF(url, source, null, firstOption, secondOption);
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        if (cqVA.pqVB.GSUt.HSUT())
                            result = s6WG.E6Ww.V6Wp(url, source, null, firstOption, secondOption);
                        else
                            result = s6WG.E6Ww.V6Wp(url, source, null, firstOption, secondOption);
                        break;
                    default:
                        result = s6WG.E6Ww.w6Wb(url, source, tuid, null, firstOption, secondOption, "");
                        break;
                }
            }
            catch (Exception ee)
            {
                // Uses the same label as a6sz, so entries from the two methods can't be told apart
                // by label alone.
                U62d.wV9("FireBuyNowOrRenewLink() ", ee.Message);
            }

            return result;
        }

        /// <summary>
        /// Opens the after-install page once setup has finished. AFTINSTS decides how it is shown:
        /// "1" uses the in-app LoadUrlForTrackingSilently view, and any other value, including a missing one, uses the
        /// default handler.
        /// </summary>
        public void y6w6(string source = null)
        {
            try
            {
                string url = string.Empty;


                string NOLNK = "0";
                NOLNK = s6WG.E6Ww.S6WC("AFTINSTS");
                string tuid = this.w6C0.GCf();
                // IPBUILD and CMPBUILD hand AfterInstallUrl and the fixed source "AfterInstall" to
                // k6WF or V6Wp. The default branch assembles the query string itself.
                switch (getBuildType())
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        url = s6WG.E6Ww.k6WF(y6kj.j6kC.AfterInstallUrl, "AfterInstall", null, false, false);
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        url = s6WG.E6Ww.V6Wp(y6kj.j6kC.AfterInstallUrl, "AfterInstall", null, false, false);
                        break;
                    default:
                        string languageCode = string.Empty;
                        // Opens the "lang" subkey under the wkC.gk2.ps8() path in HKLM read-only.
                        // OpenSubKey returns null for a missing key, so that case leaves
                        // languageCode empty instead of throwing.
                        RegistryKey languageCodeKey = Registry.LocalMachine.OpenSubKey(wkC.gk2.ps8() + "\\lang", false);
                        if (languageCodeKey != null)
                        {
                            languageCode = Convert.ToString(languageCodeKey.GetValue("LangCode", string.Empty));
                        }
                        languageCodeKey = null;
                        // utm_source, utm_campaign, affiliateid and utm_medium come from MqVj.
                        // utm_content, utm_term and page are the fixed "AfterInstall", "Setup" and
                        // "install", x-cid is RqUa(), and q6WR() is appended with no separator. If
                        // AfterInstallUrl ends in "?", the "&" after {0} yields "?&utm_source=",
                        // which the check below turns into "?utm_source=".
                        url = string.Format("{0}&utm_source={1}&utm_campaign={2}&affiliateid={3}&utm_medium={4}&utm_content={5}&utm_term={6}&page={7}&x-cid={8}{9}", y6kj.j6kC.AfterInstallUrl, cqVA.pqVB.MqVj("utm_source"), cqVA.pqVB.MqVj("utm_campaign"), cqVA.pqVB.MqVj("affiliateid"), cqVA.pqVB.MqVj("utm_medium"), "AfterInstall", "Setup", "install", cqVA.pqVB.RqUa(), s6WG.E6Ww.q6WR());
                        languageCode = null;
                        break;
                }


                // Runs after every branch, so a builder result whose query begins with "&" is
                // normalized as well. Replace changes every occurrence, not only the first.
                if (url.Contains("?&"))
                {
                    url = url.Replace("?&", "?");
                }

                // B6W2 receives the URL together with the bqZC() value from gqNH.AqN5.rqZp(), and
                // its result replaces url, so the launch below uses the rewritten form.
                url = s6WG.E6Ww.B6W2(url, gqNH.AqN5.rqZp().bqZC());
                //Launch Url
                if (NOLNK == "1")
                {
                    this.LoadUrlForTrackingSilently(url, true);
                }
                else
                {
                    Process.Start(url);
                }

                // Both timestamps are recorded only once the URL has launched without throwing:
                // UTC ticks as text through o6SA, then local time text through I6qH. A failure
                // earlier in the method jumps to the catch and records neither.
                K6qD.m6qU.o6SA(DateTime.UtcNow.Ticks.ToString());
                this.X62q.I6qH(DateTime.Now.ToString());
                NOLNK = null;
                url = null;
            }
            catch (Exception ee)
            {
                // Reports under the same FireBuyNowOrRenewLink label as a6sz and o6w9.
                U62d.wV9("FireBuyNowOrRenewLink() ", ee.Message);
            }
        }

        /// <summary>
        /// Follows the same path as y6w6 for the after-update page. AFTUPDTS takes the place of
        /// AFTINSTS when choosing between LoadUrlForTrackingSilently ("1") and Process.Start (any
        /// other value). IPBUILD and CMPBUILD receive AfterUpdateUrl with the source "AfterUpdate".
        /// Unlike y6w6 it records no timestamps and reads no registry value. Before building the
        /// URL it writes the stored version from w6C0 straight back through SetStoredVersion.
        /// Errors are reported under the FireAfterUpdateURL label.
        /// </summary>
        public void M6kf(string source = null)
        {
            try
            {
                string url = string.Empty;


                string NOLNK = "0";
                NOLNK = s6WG.E6Ww.S6WC("AFTUPDTS");
                string tuid = this.w6C0.GCf();
                wbp.NbF.eBuildType buildType = getBuildType();
                string storedValue = this.w6C0.GetStoredVersion();
                this.w6C0.SetStoredVersion(storedValue);
                switch (buildType)
                {
                    case wbp.NbF.eBuildType.IPBUILD:
                        url = s6WG.E6Ww.k6WF(y6kj.j6kC.AfterUpdateUrl, "AfterUpdate", null, false, false);
                        break;
                    case wbp.NbF.eBuildType.CMPBUILD:
                        url = s6WG.E6Ww.V6Wp(y6kj.j6kC.AfterUpdateUrl, "AfterUpdate", null, false, false);
                        break;
                    default:
                        string languageCode = string.Empty;
                        // This format has no "&" after {0}, so AfterUpdateUrl itself has to end
                        // with the separator before utm_source: a base ending in "?" gives
                        // "?utm_source=...". The fixed utm_content, utm_term and page values are
                        // the same ones y6w6 uses.
                        url = string.Format("{0}utm_source={2}&utm_campaign={3}&affiliateid={4}&utm_medium={5}&utm_content={6}&utm_term={7}&page={8}&x-cid={9}{10}", y6kj.j6kC.AfterUpdateUrl, languageCode, cqVA.pqVB.MqVj("utm_source"), cqVA.pqVB.MqVj("utm_campaign"), cqVA.pqVB.MqVj("affiliateid"), cqVA.pqVB.MqVj("utm_medium"), "AfterInstall", "Setup", "install", cqVA.pqVB.RqUa(), s6WG.E6Ww.q6WR());
                        break;
                }

                //After update URL
                if (url.Contains("?&"))
                {
                    url = url.Replace("?&", "?");
                }
                // Applied after the "?&" cleanup, so B6W2 receives the cleaned URL.
                url = s6WG.E6Ww.B6W2(url, gqNH.AqN5.rqZp().bqZC());
                if (NOLNK == "1")
                {
                    this.LoadUrlForTrackingSilently(url, true);
                }
                else
                {
                    Process.Start(url);
                }
                NOLNK = null;
                url = null;
            }
            catch (Exception ee)
            {
                U62d.wV9("FireAfterUpdateURL() ", ee.Message);
            }
        }

        /// <summary>
        /// Resumes the S6Cr worker when the field is set; a null field makes the call do nothing.
        /// Any exception from Resume is caught and reported, so callers never see it.
        /// </summary>
        private void ResumeWorkerThread()
        {
            try
            {
                if (S6Cr != null)
                {
                    this.S6Cr.Resume();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("ResumeWorkerThread() ", ee.Message);
            }
        }

        /// <summary>
        /// Acts on o6CO, the worker paired with SuspendWorkerThreadASP, while ResumeWorkerThread
        /// and SuspendWorkerThread act on S6Cr.
        /// </summary>
        private void ResumeWorkerThreadASP()
        {
            try
            {
                if (o6CO != null)
                {
                    o6CO.Resume();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("ResumeWorkerThreadASP() ", ee.Message);
            }
        }

        /// <summary>
        /// Null-safe like the other three worker helpers. An exception from Suspend is reported
        /// under this method's label and not rethrown.
        /// </summary>
        private void SuspendWorkerThreadASP()
        {
            try
            {
                if (o6CO != null)
                {
                    o6CO.Suspend();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("SuspendWorkerThreadASP() ", ee.Message);
            }
        }

        /// <summary>
        /// Counterpart of ResumeWorkerThread on the same S6Cr field, so the two calls are expected
        /// to alternate on one worker.
        /// </summary>
        private void SuspendWorkerThread()
        {
            try
            {
                if (this.S6Cr != null)
                {
                    this.S6Cr.Suspend();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("SuspendWorkerThread() ", ee.Message);
            }
        }

        /// <summary>
        /// Stops every running scan. The ALLScanStatus flag and the three shared stop flags are set
        /// first, so they are already visible while each engine is told to stop.
        /// </summary>
        private void stopscan()
        {
            try
            {
                // Writes "1" as a string-kind value named ALLScanStatus through P6WT.
                s6WG.E6Ww.P6WT("ALLScanStatus", "1", RegistryValueKind.String);

                cqVA.pqVB.PqWo = true;
                cqVA.pqVB.DqWi = true;
                RCPStopRequested = true;
                // Each engine is null-checked on its own, so one that was never created is skipped
                // while the others still get their stop. If one stop call throws, the remaining
                // calls and SetMalwareTabItemsValue(false) are skipped by the jump to the catch.
                if (t67y != null)
                {
                    t67y.ryM(true);
                }

                if (this.driverUpdater != null)
                {
                    driverUpdater.CancelOperation();
                }

                if (M6CC != null)
                {
                    M6CC.SetStop(true);
                }
                SetMalwareTabItemsValue(false);
            }
            catch (Exception ee)
            {
                U62d.wV9("stopscan() ", ee.Message);
            }
        }

        /// <summary>
        /// Clears one-off schedules through the settings store (DeleteRepeatSchedule), and with
        /// them the settings window's scheduled-scan flag.
        /// </summary>
        public void DeleteRepeatSchedule()
        {
            try
            {
                // Only a true return clears IsScheduledScanSet. A false return or an exception
                // leaves the flag as it was.
                if (wkC.gk2.nwz.DeleteRepeatSchedule())
                {
                    WelteRo.Forms.Settings.IsScheduledScanSet = false;
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("DeleteRepeatSchedule() ", ee.Message);
            }
        }

        #region < ASP 4.0 Codes >

        /// <summary>
        /// Creates the scan engine and hooks every callback. Several events share one handler: oScanEngine_oIgnoreListMessage
        /// and oScanEngine_oScanResultLoadCriteriaEvent each serve two events, and oScanEngine_oAskQuestionYesNo is attached through both AddDialogRequiredHandler and AddAskQuestionYesNoHandler.
        /// </summary>
        private void s_InitASP()
        {
            try
            {
                // Every call replaces t67y with a new engine, and the handlers below are added to
                // that new instance.
                t67y = new MalwareScan.zhy();
                // Quarantine permission, an empty scan type and a false wkC.gk2.Fwo are set before
                // any handler is attached.
                t67y.SetQuarantineAllowed(true);
                t67y.SelectedScanType = pee.pex.eScanType.None;
                wkC.gk2.Fwo = false;
                t67y.AddScanStartedHandler(new MalwareScan.zhy.ScanStartedHandler(oScanEngine_oScanStartingEvent));
                t67y.AddScanFinishedHandler(new MalwareScan.zhy.ScanFinishedHandler(oScanEngine_oShowScanFinishedEvent));
                t67y.AddItemFoundHandler(new MalwareScan.zhy.ItemFoundHandler(oScanEngine_oResultFoundEvent));
                t67y.AddScanProgressHandler(new MalwareScan.zhy.ScanProgressHandler(oScanEngine_oShowScanProgress));
                t67y.AddQuarantineListHandler(new MalwareScan.zhy.QuarantineListHandler(oScanEngine_oQuarantineListEvent));
                t67y.AddDeleteProgressHandler(new MalwareScan.zhy.DeleteProgressHandler(oScanEngine_oDeleteProgress));
                t67y.AddQuarantineRestoreFinishedHandler(new MalwareScan.zhy.QuarantineRestoreFinishedHandler(oScanEngine_oQuarantineRestoreFinished));
                t67y.AddScanSummaryHandler(new MalwareScan.zhy.ScanSummaryHandler(D6wl));
                t67y.AddRegistryFoundHandler(new MalwareScan.zhy.RegistryFoundHandler(oScanEngine_oRegistryFoundEventArgs));
                t67y.AddMemoryFoundHandler(new MalwareScan.zhy.MemoryFoundHandler(oScanEngine_oMemoryFoundEventArgs));
                t67y.AddFileFoundHandler(new MalwareScan.zhy.FileFoundHandler(oScanEngine_oFileFoundEventArgs));
                t67y.AddWindowsSettingFoundHandler(new MalwareScan.zhy.WindowsSettingFoundHandler(oScanEngine_oWinSettingsFoundEventArgs));
                t67y.AddCookieFoundHandler(new MalwareScan.zhy.CookieFoundHandler(oScanEngine_oCookieFoundEventArgs));
                t67y.AddQuarantineAddFinishedHandler(new MalwareScan.zhy.QuarantineAddFinishedHandler(oScanEngine_oShowQuarantineProgressFinishedEvent));
                t67y.AddQuarantineAddProgressHandler(new MalwareScan.zhy.QuarantineAddProgressHandler(oScanEngine_oQuarantineAddProgress));
                t67y.AddDialogRequiredHandler(new MalwareScan.zhy.QuarantineDialogRequiredHandler(oScanEngine_oAskQuestionYesNo));
                t67y.AddUpdateProgressHandler(new MalwareScan.zhy.UpdateProgressHandler(oScanEngine_oUpdateProgress));
                t67y.AddDeleteCompletedHandler(new MalwareScan.zhy.DeleteCompletedHandler(oScanEngine_oShowScanDeleteFinished));
                t67y.AddIgnoreListAddMessageHandler(new MalwareScan.zhy.IgnoreListAddMessageHandler(oScanEngine_oIgnoreListMessage));
                t67y.AddIgnoreListRemoveMessageHandler(new MalwareScan.zhy.IgnoreListRemoveMessageHandler(oScanEngine_oIgnoreListMessage));
                t67y.AddFileIgnoreListHandler(new MalwareScan.zhy.FileIgnoreListHandler(oScanEngine_oScanResultLoadCriteriaEvent));
                t67y.AddFolderIgnoreListHandler(new MalwareScan.zhy.FolderIgnoreListHandler(oScanEngine_oScanResultLoadCriteriaEvent));
                t67y.AddQuarantineRestoreInitializedHandler(new MalwareScan.zhy.QuarantineRestoreInitializedHandler(oScanEngine_oQuarantineRestoreInitialized));
                t67y.AddQuarantineDeleteProgressHandler(new MalwareScan.zhy.QuarantineDeleteProgressHandler(oScanEngine_oQuarantineDeleteProgress));
                t67y.AddRestartRequiredHandler(new MalwareScan.zhy.QuarantineRestartRequiredHandler(oScanEngine_oRestartRequired));
                t67y.AddQuarantineDeleteFinishedHandler(new MalwareScan.zhy.QuarantineDeleteFinishedHandler(oScanEngine_oQuarantineDeleteFinished));
                t67y.AddQuarantineRestoreProgressHandler(new MalwareScan.zhy.QuarantineRestoreProgressHandler(oScanEngine_oQuarantineRestoreProgress));
                t67y.IQi(new MalwareScan.zhy.Pq3T(Q6wD));

                // An existing M6CC is reused, but the six updater registrations below still run on
                // every call of s_InitASP.
                if (M6CC == null)
                {
                    M6CC = new Updates.Updater();
                }

                M6CC.AddUpdateFinishedHandler(new Updates.Updater.UpdateFinishedHandler(oUpdator_oShowUpdateFinishedEvent));
                M6CC.AddAppendTextHandler(new Updates.Updater.AppendTextHandler(oUpdator_oShowUpdateStatusEvent));

                M6CC.AddUpdateProgressHandler(new Updates.Updater.UpdateProgressHandler(this.oUpdator_oUpdateProgress));
                M6CC.AddSleepLockHandler(new Updates.Updater.SleepLockHandler(this.oUpdator_oSleepLock));
                M6CC.AddDownloadProgressHandler(new Updates.Updater.DownloadProgressHandler(this.oUpdator_oDownloadProgress));
                M6CC.AddCompleteProgressHandler(new Updates.Updater.CompleteProgressHandler(this.oUpdator_oShowUpdateInstallEvent));

                t67y.AddAskQuestionYesNoHandler(new MalwareScan.zhy.QuarantineQuestionHandler(oScanEngine_oAskQuestionYesNo));
            }
            catch (Exception ee)
            {
                // A throw part-way through leaves t67y in place with only the handlers that were
                // added before the failure.
                U62d.wV9("s_InitASP() ", ee.Message);
            }
        }

        #endregion

        #region - Pc Scan Methods -

        /// <summary>
        /// Runs the HideUpdateCloseButton UI action, then shows the message with its flag always false, whatever
        /// value was passed in.
        /// </summary>
        public void oUpdator_oShowUpdateInstallEvent(string message, bool flag)
        {
            try
            {
                // The close button is hidden through W6XH before the status is built and shown.
                W6XH(new Action(this.HideUpdateCloseButton));
                ProgressReports.ProgressReport messageObj = new ProgressReports.ProgressReport();
                messageObj.SetMessage(message);
                messageObj.SetShowProgress(false);
                this.DisplayStatus(messageObj);
            }
            catch (Exception ee)
            {
                U62d.wV9("oUpdator_oShowUpdateInstallEvent() ", ee.Message);
            }
        }

        /// <summary>
        /// Passes the updater's report unchanged to DisplayStatus. Any exception is dropped without
        /// being reported, as in the other updater progress handlers.
        /// </summary>
        public void oUpdator_oDownloadProgress(ProgressReports.ProgressReport message)
        {
            try
            {
                this.DisplayStatus(message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the ShowUpdateCloseButton UI action before showing the message; the flag argument is not used.
        /// </summary>
        public void oUpdator_oSleepLock(ProgressReports.ProgressReport message, bool flag)
        {
            try
            {
                W6XH(new Action(this.ShowUpdateCloseButton));
                this.DisplayStatus(message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same pass-through as oUpdator_oDownloadProgress, for the updater's general progress
        /// reports.
        /// </summary>
        public void oUpdator_oUpdateProgress(ProgressReports.ProgressReport message)
        {
            try
            {
                this.DisplayStatus(message);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike oUpdator_oShowUpdateInstallEvent, the flag goes through to SetShowProgress, so
        /// the updater decides whether progress is shown.
        /// </summary>
        public void oUpdator_oShowUpdateStatusEvent(string message, bool flag)
        {
            try
            {
                ProgressReports.ProgressReport msgToDisplayObj = new ProgressReports.ProgressReport();
                msgToDisplayObj.SetMessage(message);
                msgToDisplayObj.SetShowProgress(flag);
                this.DisplayStatus(msgToDisplayObj);
            }
            catch (Exception)
            {
            }
        }

        private static void Q6wD(string value)
        {
        }

        private static void oScanEngine_oQuarantineRestoreProgress(ProgressReports.ProgressReport message)
        {
        }

        private static void oScanEngine_oQuarantineDeleteFinished(string value)
        {
        }

        private static void oScanEngine_oRestartRequired(string value)
        {
        }

        private static void oScanEngine_oQuarantineDeleteProgress(ProgressReports.ProgressReport message)
        {
        }

        private static void oScanEngine_oQuarantineRestoreInitialized(string value)
        {
        }



        /// <summary>
        /// Writes one line per item, then a summary line. For example, items ["a", "b"] give two
        /// lines followed by "\r\n2 Items found". GetLogResults() supplies I6w3's force argument
        /// and is read again for each line. A null list throws inside the try and is dropped, so
        /// nothing is written.
        /// </summary>
        private static void oScanEngine_oScanResultLoadCriteriaEvent(List<string> items)
        {
            try
            {
                foreach (string current in items)
                {
                    MainWindow.I6w3(current, MainWindow.t67y.GetLogResults());
                }
                MainWindow.I6w3(string.Format("\r\n{0} Items found", items.Count), MainWindow.t67y.GetLogResults());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the counts, writes the found items to the log named by r6CR and passes totals
        /// to X1Q. totalCount sums the lists, so two categories holding 2 and 3 items give 5. X1Q
        /// also receives slb(), a code of 0 when slb() is 0 or less and 3 otherwise (slb() = 4
        /// gives 3), Fl7() and the scan time P6Co.
        /// </summary>
        private void oScanEngine_oShowQuarantineProgressFinishedEvent(bool finished)
        {
            try
            {
                this.SetAllCounts();
                Dictionary<string, List<ScanResults.UiT>> foundItems = t67y.blT();
                int totalCount = foundItems.Sum(x => x.Value.Count);
                ResultLogs.W7k logWriter = new ResultLogs.W7k();
                // A name is made only while r6CR is empty, so later finishes keep writing to the
                // same log. The name has the form log_dd-MM-yy_hh-mm-ss, and hh is a 12-hour
                // clock, so 2 a.m. and 2 p.m. give the same hour digits.
                if (string.IsNullOrEmpty(r6CR))
                {
                    r6CR = "log_" + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss");
                }
                // blT() is called again here instead of reusing foundItems, so the log gets
                // whatever the engine returns at this moment.
                logWriter.F70<string, List<ScanResults.UiT>>(t67y.blT(), r6CR);
                wkC.gk2.nwz.X1Q(r6CR, MalwareScan.zhy.slb(), totalCount, true, MalwareScan.zhy.slb() <= 0 ? 0 : 3, t67y.Fl7(), P6Co);
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oShowQuarantineProgressFinishedEvent() ", ee.Message);
            }
            // Outside the try, so this runs even when an earlier step has thrown.
            MainWindow.I6w3("Quarantine Finished", true);
        }

        private static void oScanEngine_oQuarantineAddProgress(ProgressReports.ProgressReport message)
        {
        }

        private static void oScanEngine_oUpdateProgress(ProgressReports.ProgressReport message)
        {
        }

        private static void oScanEngine_oShowScanDeleteFinished(bool finished)
        {
            try
            {
                MainWindow.I6w3("Delete Finished", true);
            }
            catch (Exception)
            {
            }
        }

        private void oScanEngine_oIgnoreListMessage(string value)
        {

        }

        /// <summary>
        /// Always returns true, because the only statement in the try can't throw. Both the
        /// dialog-required and the yes/no registrations in s_InitASP therefore answer yes to every
        /// question without showing anything.
        /// </summary>
        private static bool oScanEngine_oAskQuestionYesNo(string value)
        {
            bool result = false;
            try
            {
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Formats one detection log line with the timestamp ({5}) first. Zip-packed items log DisplayValue
        /// in place of lii, and registry items instead log lii\Ria\rih as a path.
        /// </summary>
        private static void oScanEngine_oResultFoundEvent(ScanResults.UiT item)
        {
            try
            {
                // Registry hits use their own line shape: lii, Ria and Value3 joined by
                // backslashes, with no Md5, Sign or md5hash fields.
                if (item.DbType == pee.pex.eDbType.Registry)
                {
                    MainWindow.I6w3(string.Format("{5}\t detected:{4}\t\t{0}:\t{1}\\{2}\\{3}", new object[]
                    {
                        item.DbType,
                        item.lii,
                        item.Ria,
                        item.Value3,
                        item.Identifier,
                        DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff")
                    }), true);
                }
                else if (item.DbType == pee.pex.eDbType.Folders || item.DbType == pee.pex.eDbType.FileSignature || item.DbType == pee.pex.eDbType.Md5)
                {
                    // For Folders, FileSignature and Md5 hits the type column is the literal
                    // "File" instead of the DbType name. CompressedZip picks DisplayValue, any
                    // other packing picks lii.
                    if (item.z5q == pee.pex.ePackedType.CompressedZip)
                    {
                        MainWindow.I6w3(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
                        {
                            "File",
                            item.DisplayValue,
                            item.Ria,
                            item.Value3,
                            item.Identifier,
                            DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
                            item.Value4
                        }), true);
                    }
                    else
                    {
                        MainWindow.I6w3(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
                        {
                            "File",
                            item.lii,
                            item.Ria,
                            item.Value3,
                            item.Identifier,
                            DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
                            item.Value4
                        }), true);
                    }
                }
                else if (item.z5q == pee.pex.ePackedType.CompressedZip)
                {
                    // Any other database type shows the DbType name in the type column, with the
                    // same DisplayValue or lii choice by packing.
                    MainWindow.I6w3(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
                    {
                        item.DbType,
                        item.DisplayValue,
                        item.Ria,
                        item.Value3,
                        item.Identifier,
                        DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
                        item.Value4
                    }), true);
                }
                else
                {
                    MainWindow.I6w3(string.Format("{5}\t detected:{4}\t{0}:{1}\tMd5:{2}\tSign:{3}\tmd5hash:{6}", new object[]
                    {
                        item.DbType,
                        item.lii,
                        item.Ria,
                        item.Value3,
                        item.Identifier,
                        DateTime.Now.ToString("MM-dd-yyyy:hh:mm:ffff"),
                        item.Value4
                    }), true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows scan progress, refreshes the malware count and passes the message text to the ucMalwareResults
        /// view when it exists.
        /// </summary>
        private void oScanEngine_oShowScanProgress(ProgressReports.ProgressReport message)
        {
            try
            {
                // DisplayStatus runs first, so the status line updates even if the count refresh
                // or the results view throws afterwards.
                this.DisplayStatus(message);
                long totalItem = cqVA.pqVB.BqW4;
                string tmsg = message.GetMessage();
                // Runs through W6XH on every progress report, so the count display refreshes as
                // often as the engine reports.
                setMalwareCount();

                if (ucMalwareResults != null)
                {
                    // The text DisplayStatus just showed also goes to the results view, which is
                    // skipped while ucMalwareResults is null.
                    ucMalwareResults.ShowScanningMessage(true, tmsg);
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oShowScanProgress() ", ee.Message);
            }
        }

        /// <summary>
        /// Writes a three-line block per item (Identifier, DbType in lower case, DisplayValue), or
        /// a single "No Items Found" line for an empty list. For example, DbType Registry prints as
        /// "registry". A null list throws and is dropped.
        /// </summary>
        private static void oScanEngine_oQuarantineListEvent(List<ScanResults.UiT> items)
        {
            try
            {
                if (items.Count > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        MainWindow.I6w3(string.Format("spywarename : {0}\r\ntype : {1}\r\nItem : {2}", items[i].Identifier, items[i].DbType.ToString().ToLower(), items[i].DisplayValue), MainWindow.t67y.GetLogResults());
                    }
                }
                else
                {
                    MainWindow.I6w3("No Items Found\r\n", MainWindow.t67y.GetLogResults());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike most handlers here, it has no try/catch, so an exception goes back to whoever
        /// raised the event.
        /// </summary>
        private static void oScanEngine_oQuarantineRestoreFinished(string message)
        {
            MainWindow.I6w3(message, true);
        }

        public void oScanEngine_oDeleteProgress(ProgressReports.ProgressReport message)
        {
            // Also has no try/catch: an exception from DisplayStatus reaches the engine's caller.
            this.DisplayStatus(message);
        }

        private void S6wa(ScanResults.UiT item)
        {
        }

        private void L6wM(string value)
        {

        }

        /// <summary>
        /// Blocks the calling thread, polling every 200 ms until znx() turns false, then clears the
        /// updater state. The message is shown only if IsStopRequested() is false.
        /// </summary>
        public void oUpdator_oShowUpdateFinishedEvent(string message, bool flag, bool completed)
        {
            try
            {
                // The wait has no timeout. While IsPaused() stays true, the thread that raised
                // this event stays in the loop.
                while (MainWindow.M6CC.IsPaused())
                {
                    Thread.Sleep(200);
                }
                // NsO and CurrentProgress are cleared whether or not a stop was requested; only
                // showing the message depends on IsStopRequested().
                wkC.gk2.NsO = false;
                MainWindow.M6CC.CurrentProgress = null;
                if (!MainWindow.M6CC.IsStopRequested())
                {
                    ProgressReports.ProgressReport msgToDisplayObj = new ProgressReports.ProgressReport();
                    msgToDisplayObj.SetMessage(message);
                    msgToDisplayObj.SetShowProgress(flag);
                    this.DisplayStatus(msgToDisplayObj);
                }
            }
            catch (Exception)
            {
            }
        }

        public void DriverUpdaterUpdateCompleted()
        {
            try
            {
                // Runs FinishDriverUpdate through W6XH. An exception from W6XH is reported under
                // this method's label.
                W6XH(new Action(this.FinishDriverUpdate));
            }
            catch (Exception ee)
            {
                U62d.wV9("DriverUpdaterUpdateCompleted() ", ee.Message);
            }
        }

        /// <summary>
        /// After the update finishes, the h6cg counter is raised by 1 before enableDisableTabs runs and the D6cb
        /// counter by 1 after it.
        /// </summary>
        public void Y6wF()
        {
            try
            {
                W6XH(new Action(this.HideDriverScanningGif));
                this.X62q.N6c4(this.X62q.h6cg() + 1);
                this.enableDisableTabs(true, true);
                this.X62q.G6cF(this.X62q.D6cb() + 1);
                this.SetDUTabItemsValue(false);
            }
            catch (Exception ee)
            {
                // Reports under the DriverUpdaterUpdateCompleted label, not Y6wF's own name.
                U62d.wV9("DriverUpdaterUpdateCompleted() ", ee.Message);
            }
        }

        public void setDUCount()
        {
            try
            {
                // Only queues ShowDriverCount through W6XH. The count itself is read by that
                // action, not here.
                W6XH(new Action(this.ShowDriverCount));
            }
            catch (Exception ee)
            {
                U62d.wV9("setDUCount() ", ee.Message);
            }
        }

        private void setMalwareCount()
        {
            try
            {
                // Shared by all the found-item handlers and the progress handler, so every
                // detection event leads to one ShowMalwareCount call.
                W6XH(new Action(this.ShowMalwareCount));
            }
            catch (Exception ee)
            {
                U62d.wV9("setMalwareCount() ", ee.Message);
            }
        }

        public void setMalwareCategoryScannedTB()
        {
            try
            {
                if (this.ucMalwareResults != null)
                {
                    int aipDetectCount = cqVA.pqVB.MqVF();
                    // The heading's inlines are cleared before the localized
                    // IDS_HEADER_NEW_Malware_DESC text is added, so repeated calls don't stack
                    // text.
                    this.ucMalwareResults.TxtAppHeading2.Inlines.Clear();
                    this.ucMalwareResults.TxtAppHeading2.Inlines.Add(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Malware_DESC"));
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("setCategoryScannedTB() ", ee.Message);
            }
        }

        public void setIdentityCategoryScannedTB()
        {
            try
            {
                if (this.ucIdentityProtector != null)
                {
                    int aipDetectCount = cqVA.pqVB.XqVb();
                    this.ucIdentityProtector.TxtAppHeading2.Inlines.Clear();
                    // Same clear-then-add order as the malware heading, using
                    // IDS_HEADER_NEW_Identity_DESC on ucIdentityProtector.
                    this.ucIdentityProtector.TxtAppHeading2.Inlines.Add(vqdk.IqdW.LoadString("IDS_HEADER_NEW_Identity_DESC"));
                }
            }
            catch (Exception ee)
            {
                // Reports under the same setCategoryScannedTB label as the malware version.
                U62d.wV9("setCategoryScannedTB() ", ee.Message);
            }
        }

        public void setAIPCount()
        {
            try
            {
                W6XH(new Action(this.ShowIdentityCount));
            }
            catch (Exception ee)
            {
                U62d.wV9("setAIPCount() ", ee.Message);
            }
        }



        private void oScanEngine_oFileFoundEventArgs(int index, ref ScanResults.UiT item, ulong size)
        {
            try
            {
                // A Skipped item leaves the count alone. Any other item copies the engine's slb()
                // total into BqW4, so BqW4 mirrors the engine's count instead of being incremented
                // here.
                if (item.Bio != pee.pex.eActionType.Skipped)
                {
                    cqVA.pqVB.BqW4 = MalwareScan.zhy.slb();
                    long totalItem = cqVA.pqVB.BqW4;
                    setMalwareCount();

                    // Passes empty text, so the results view shows its scanning state without a
                    // file message.
                    if (ucMalwareResults != null) { ucMalwareResults.ShowScanningMessage(true, ""); }
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oFileFoundEventArgs() ", ee.Message);
            }
        }

        private void oScanEngine_oMemoryFoundEventArgs(int index, ref ScanResults.UiT item, ulong size)
        {
            try
            {
                if (item.Bio != pee.pex.eActionType.Skipped)
                {
                    if (item.Bio != pee.pex.eActionType.Skipped)
                    {
                        // A FilePaths hit whose entry has an GetCount() of exactly 1 is marked, and
                        // the global total goes down by one. An entry above 1 with oq3e() set is
                        // unmarked, and the total is unchanged.
                        if (item.DbType == pee.pex.eDbType.FilePaths)
                        {
                            // An Identifier missing from SpywareCounts, or an entry whose
                            // GetCount() is 0, changes nothing. Example: a count of 1 with slb()
                            // at 7 marks the entry and sets the total to 6. A count of 3 with
                            // oq3e() true only calls rq3i(false).
                            if (t67y.SpywareCounts.ContainsKey(item.Identifier))
                            {
                                if (t67y.SpywareCounts[item.Identifier].GetCount() == 1)
                                {
                                    t67y.SpywareCounts[item.Identifier].rq3i(true);
                                    MalwareScan.zhy.SetInfectionCount(MalwareScan.zhy.slb() - 1);
                                }
                                else if (t67y.SpywareCounts[item.Identifier].GetCount() > 1 && t67y.SpywareCounts[item.Identifier].oq3e())
                                {
                                    t67y.SpywareCounts[item.Identifier].rq3i(false);
                                }
                            }
                        }
                    }
                    // Copied after the FilePaths adjustment, so BqW4 already includes any
                    // decrement made above.
                    cqVA.pqVB.BqW4 = MalwareScan.zhy.slb();
                    long totalItem = cqVA.pqVB.BqW4;
                    setMalwareCount();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oMemoryFoundEventArgs() ", ee.Message);
            }
        }

        private void oScanEngine_oRegistryFoundEventArgs(int index, ref ScanResults.UiT item, string path)
        {
            try
            {
                // Same Skipped filter and count copy as the file handler; the path argument isn't
                // read.
                if (item.Bio != pee.pex.eActionType.Skipped)
                {
                    cqVA.pqVB.BqW4 = MalwareScan.zhy.slb();
                    long totalItem = cqVA.pqVB.BqW4;
                    setMalwareCount();
                }
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oRegistryFoundEventArgs() ", ee.Message);
            }
        }

        private void oScanEngine_oWinSettingsFoundEventArgs(int index, ref WindowsSettingEntries.WindowsSettingEntry setting)
        {
            try
            {
                // Has no Skipped check, so every Windows-setting hit refreshes BqW4 and the count
                // display.
                cqVA.pqVB.BqW4 = MalwareScan.zhy.slb();
                long totalItem = cqVA.pqVB.BqW4;
                setMalwareCount();
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oWinSettingsFoundEventArgs() ", ee.Message);
            }
        }

        private void oScanEngine_oCookieFoundEventArgs(int index, ref ScanResults.UiT item, string path)
        {
            try
            {
                // Like the Windows-setting handler, it refreshes for every cookie hit without
                // checking the item's action.
                cqVA.pqVB.BqW4 = MalwareScan.zhy.slb();
                long totalItem = cqVA.pqVB.BqW4;
                setMalwareCount();
            }
            catch (Exception ee)
            {
                U62d.wV9("oScanEngine_oCookieFoundEventArgs() ", ee.Message);
            }
        }
        #endregion

        #region < common local log methods >
        public static void I6w3(string message, bool force = false)
        {
        }
        #endregion

        #region - New Event Methods -

        public static void oScanEngine_oScanStartingEvent(bool started)
        {
            try
            {
                // The shared stopwatch is created on first use. Reset followed by Start makes each
                // scan's timing begin at zero, even if a previous run was still being timed.
                if (MainWindow.scanStopwatch == null)
                {
                    MainWindow.scanStopwatch = new System.Diagnostics.Stopwatch();
                }
                MainWindow.scanStopwatch.Reset();
                MainWindow.scanStopwatch.Start();
                
            }
            catch (Exception)
            {
            }
        }

        public static void oScanEngine_oShowScanFinishedEvent(bool finished)
        {
            try
            {
                // With no stopwatch, P6Co keeps the text from the previous scan. Example: an
                // elapsed time of 1 h 2 min 5 s gives "01:02:05".
                if (MainWindow.scanStopwatch != null)
                {
                    MainWindow.scanStopwatch.Stop();
                    TimeSpan scantime = MainWindow.scanStopwatch.Elapsed;
                    P6Co = string.Format("{0:00}:{1:00}:{2:00}", scantime.Hours, scantime.Minutes, scantime.Seconds);
                }
            }
            catch (Exception ee)
            {
                // Errors here go to bDP.yDo.YDJ instead of U62d.wV9.
                bDP.yDo.YDJ("oScanEngine_oShowScanFinishedEvent | Error | " + ee.Message);
            }
        }
        #endregion
        public bool Q67V()
        {
            return this.I6CP;
        }

        public void U67U(bool value)
        {
            this.I6CP = value;
        }

        public Dictionary<string, List<ScanResults.UiT>> GetMalwareResultsCopy()
        {
            // Returns the stored dictionary itself, so changes the caller makes are visible
            // through malwareResultsCopy.
            return this.malwareResultsCopy;
        }

        public void SetMalwareResultsCopy(Dictionary<string, List<ScanResults.UiT>> value)
        {
            // Stores the reference the caller passes, null included, without copying it.
            this.malwareResultsCopy = value;
        }
    }
}
