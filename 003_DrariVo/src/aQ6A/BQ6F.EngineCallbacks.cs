/*
 * Hooks a cleaning engine (JQ4m) and a task runner (IQ35) to handler methods on this window, turns
 * detected entries from xQ4e into display items, and reacts to engine events. InitializeEngine
 * must run before any events arrive, because it creates both objects and registers every handler.
 * Most handlers pass an ojC.ljj report to pQOC or run a refresh through IQ6v. The stopwatch zQ3H
 * and the elapsed text IQ36 are shared: OnCleanStarted starts the timing, OnCleanStopped writes
 * IQ36, and OnCleanFinished passes IQ36 on with the saved results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace aQ6A
{
    public partial class BQ6F : System.Windows.Window
    {
        /// <summary>
        /// Each entry in xQ4e produces two jEpb objects. One has a multi-line ScanArea and goes
        /// into the returned list. The other has ScanArea set to the raw key RQpq and goes into
        /// VQ3d. Both get the same check state, so the two lists stay in step.
        /// </summary>
        private ArrayList BuildDetectedItems()
        {
            ArrayList items = new ArrayList();
            try
            {
                // The chained assignment sets all four counters to zero before the rebuild starts.
                bQ8z = EQ3V = IQ3Q = RQ3E = 0;
                // Each call creates a new collection rather than clearing the old one, so anything
                // still holding the previous instance keeps the previous items.
                VQ3d = new System.Collections.ObjectModel.ObservableCollection<jEpb>();

                // If xQ4e is empty, the method returns an empty list and VQ3d stays empty.
                if (xQ4e.Count > 0)
                {
                    foreach (eQpI.kQpm entry in xQ4e)
                    {
                        jEpb item = new jEpb();
                        // Convert.ToInt32 throws on text that is not numeric or is out of range.
                        // The catch below then ends the whole loop, and the method returns only
                        // the items built so far.
                        item.DetectedItem = TQ1S(Convert.ToInt32(entry.VQpk));
                        // When Ihq() is true, ScanArea starts with a label and a status text
                        // before the key. Otherwise it starts directly with RQpq.
                        if (Ahm.lhD.Ihq())
                        {
                            // This is the default status text, and it is replaced only when QQpj
                            // is 0.
                            string statusText = hECL.BECh.EECs(-746689843 ^ -746812937);
                            if (entry.QQpj == 0)
                            {
                                statusText = hECL.BECh.EECs(-895421876 >> 5 ^ -27794216);
                            }
                            // Help-file entries get an extra labelled OQpJ segment between the key
                            // line and the value-name part. All other categories show only the key
                            // and the value name.
                            if (entry.bQpw == RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles)
                            {
                                item.ScanArea = string.Concat(
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(~-2067873774 ^ 2068044983)),
                                    hECL.BECh.EECs(-121654585 ^ -121657031),
                                    statusText,
                                    hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941440037),
                                    entry.RQpq,
                                    Environment.NewLine,
                                    hECL.BECh.EECs(-1677025593 ^ -1676983955),
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(~1635110988 ^ -1635201849)),
                                    hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885311683),
                                    entry.OQpJ,
                                    hECL.BECh.EECs(-1240878308 ^ -1240772480),
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(-1409255214 ^ -1409115276)),
                                    hECL.BECh.EECs(-730138224 ^ -730139876),
                                    !string.IsNullOrEmpty(entry.hQpu) ? entry.hQpu : HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949601921)));
                            }
                            else
                            {
                                item.ScanArea = string.Concat(
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421833852)),
                                    hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064575412),
                                    statusText,
                                    hECL.BECh.EECs(~-1002102642 ^ 1002100221),
                                    entry.RQpq,
                                    Environment.NewLine,
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(1864417120)) ^ -1864522928)),
                                    hECL.BECh.EECs(-132609970 ^ -132611390),
                                    !string.IsNullOrEmpty(entry.hQpu) ? entry.hQpu : HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113725937)));
                            }
                        }
                        else
                        {
                            // These branches build the same layouts as above but without the label
                            // and status prefix.
                            if (entry.bQpw == RQpb.lQpf.RCP_CATEGORIES.rcp_CategoryHelpFiles)
                            {
                                item.ScanArea = string.Concat(
                                    entry.RQpq,
                                    Environment.NewLine,
                                    hECL.BECh.EECs(-194339393 ^ -194297323),
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(-1484225169 ^ -1484102117)),
                                    hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3486136),
                                    entry.OQpJ,
                                    hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801156030),
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(-194339393 ^ -194478567)),
                                    hECL.BECh.EECs(2144439853 ^ 2144437409),
                                    !string.IsNullOrEmpty(entry.hQpu) ? entry.hQpu : HQb2.uQbp.LoadString(hECL.BECh.EECs(1660997191 ^ 1661087113)));
                            }
                            else
                            {
                                item.ScanArea = string.Concat(
                                    entry.RQpq,
                                    Environment.NewLine,
                                    HQb2.uQbp.LoadString(hECL.BECh.EECs(2131299451 ^ 2131488651)),
                                    hECL.BECh.EECs(1660997191 ^ 1660994763),
                                    !string.IsNullOrEmpty(entry.hQpu) ? entry.hQpu : HQb2.uQbp.LoadString(hECL.BECh.EECs(421240864 ^ 421086190)));
                            }
                        }
                        // The scan-area category comes from the entry's bQpw through
                        // hQMj.gQMs.NQWB. The second item copies this value instead of calling
                        // NQWB again.
                        item.ItemScanArea = hQMj.gQMs.NQWB(entry.bQpw);
                        item.ItemKey = entry.RQpq;
                        // Convert.ToString on a string returns that same reference, so this test
                        // matches string.IsNullOrEmpty(entry.hQpu).
                        if (!string.IsNullOrEmpty(Convert.ToString(entry.hQpu)))
                        {
                            item.ItemValueName = entry.hQpu;
                        }
                        else
                        {
                            item.ItemValueName = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941610343));
                        }

                        // QQpj equal to 1 gives check state 0, and any other value gives 1. For
                        // example, QQpj 0 gives 1, QQpj 1 gives 0 and QQpj 2 gives 1.
                        int checkState = entry.QQpj != 1 ? 1 : 0;
                        item.OE2d(checkState);
                        // The Uri is relative, so the image path is resolved against the
                        // application's base.
                        item.icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(hECL.BECh.EECs(-253297773 << 2 ^ -1013380542), UriKind.Relative));
                        items.Add(item);

                        // TQ1S is called a second time rather than reusing item.DetectedItem.
                        // ScanArea here holds only the key, with no label or value text.
                        var listItem = new jEpb
                        {
                            DetectedItem = TQ1S(Convert.ToInt32(entry.VQpk)),
                            ItemScanArea = item.ItemScanArea,
                            ScanArea = entry.RQpq,
                            ItemKey = entry.RQpq
                        };
                        if (!string.IsNullOrEmpty(Convert.ToString(entry.hQpu)))
                        {
                            listItem.ItemValueName = entry.hQpu;
                        }
                        else
                        {
                            listItem.ItemValueName = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46424787));
                        }
                        // The same checkState as the first item is applied, so both lists show an
                        // entry as checked or unchecked alike.
                        listItem.OE2d(checkState);
                        VQ3d.Add(listItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with only the exception message. The method still returns the
                // list as it stood when the failure happened.
                NQ4T.HcS(hECL.BECh.EECs(~-280075899 ^ 280197676), ex.Message);
            }
            return items;
        }

        /// <summary>
        /// Reads and writes dQ31 directly, with no notification or other side effect.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return dQ31;
            }
            set
            {
                dQ31 = value;
            }
        }

        /// <summary>
        /// Returns the IQ3h dictionary itself, so callers that change it change the shared state.
        /// Assigning a new value replaces it outright.
        /// </summary>
        public Dictionary<string, List<jIe.sI7>> CleanedItems
        {
            get
            {
                return IQ3h;
            }
            set
            {
                IQ3h = value;
            }
        }

        /// <summary>
        /// Builds JQ4m, sets its flags and scan type, and registers one handler per engine hook. It
        /// then builds IQ35 and registers the task handlers. Any exception is logged, which can
        /// leave only some of the handlers registered.
        /// </summary>
        private void InitializeEngine()
        {
            try
            {
                JQ4m = new yJE.wJQ();
                IQ35 = new iim.YiD();
                // These settings are applied before any handler is attached.
                JQ4m.nUy(true);
                JQ4m.vbu = qmW.GmM.eScanType.None;
                IOR.FOu.WGx = false;
                // Several hooks share a handler. OnEngineText, OnItemsListed and CanProcess are
                // each registered on two different hooks.
                JQ4m.pUF(OnCleanStarted);
                JQ4m.yUZ(OnCleanStopped);
                JQ4m.mUY(LogItem);
                JQ4m.wU4(OnMessage);
                JQ4m.eUp(LogItems);
                JQ4m.KUX(OnReport);
                JQ4m.uU5(OnLogText);
                JQ4m.XU6(oQOI);
                JQ4m.qf1(OnItemFixed);
                JQ4m.xfA(OnItemRemoved);
                JQ4m.Yfc(OnItemProcessed);
                JQ4m.Ffh(OnEntryProcessed);
                JQ4m.Xft(OnItemUpdated);
                JQ4m.OUK(OnCleanFinished);
                JQ4m.zUo(OnItemSkipped);
                JQ4m.uUe(CanProcess);
                JQ4m.mU0(OnItemIgnored);
                JQ4m.aUz(OnEngineStarted);
                JQ4m.Cf8(OnEngineText);
                JQ4m.if2(OnEngineText);
                JQ4m.RfP(OnItemsListed);
                JQ4m.pfa(OnItemsListed);
                JQ4m.cUI(OnNoticeText);
                JQ4m.fUs(OnItemNotice);
                JQ4m.VUq(OnDetailText);
                JQ4m.uUR(OnProgressText);
                JQ4m.jUf(OnItemInfo);
                JQ4m.VUW(OnStatusText);
                // The task handlers below are attached to the instance created on this line, which
                // is the one stored in IQ35 from then on.
                IQ35 = new iim.YiD();
                IQ35.Xet(OnTaskFinished);
                IQ35.v70(OnTaskMessage);
                IQ35.d7z(OnTaskItem);
                IQ35.eeE(OnTaskUpdate);
                IQ35.rey(OnTaskStatus);
                IQ35.Sec(OnTaskError);
                // CanProcess is registered after the task handlers, as a second filter hook on the
                // engine.
                JQ4m.Rfy(CanProcess);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-437295454 ^ -437419472), ex.Message);
            }
        }

        /// <summary>
        /// Runs dQhW through IQ6v, then sends a report with the message. The report's flag is
        /// always set to false, whatever flag was passed in.
        /// </summary>
        public void OnTaskError(string message, bool flag)
        {
            try
            {
                // The IQ6v call comes before the report is sent, so dQhW is handed off before pQOC
                // sees the error.
                IQ6v(() =>
                         {
                             dQhW();
                         });
                ojC.ljj report = new ojC.ljj();
                report.ojf(message);
                report.njx(false);
                pQOC(report);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(376761963 ^ 376834757), ex.Message);
            }
        }

        /// <summary>
        /// Passes the report straight to pQOC and swallows any exception.
        /// </summary>
        public void OnTaskStatus(ojC.ljj report)
        {
            try
            {
                pQOC(report);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs YQhS through IQ6v and then forwards the report. The flag argument is not read.
        /// </summary>
        public void OnTaskUpdate(ojC.ljj report, bool flag)
        {
            try
            {
                IQ6v(() =>
                         {
                             YQhS();
                         });
                pQOC(report);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards the task item's report unchanged and ignores any failure.
        /// </summary>
        public void OnTaskItem(ojC.ljj report)
        {
            try
            {
                pQOC(report);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps a plain message and its flag into a new report, so pQOC receives the same type as
        /// it does from the other task events.
        /// </summary>
        public void OnTaskMessage(string message, bool flag)
        {
            try
            {
                ojC.ljj report = new ojC.ljj();
                report.ojf(message);
                report.njx(flag);
                pQOC(report);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This handler and the other empty static handlers below are registered in
        /// InitializeEngine, so the engine has a target for those hooks, but they do nothing with
        /// what they receive.
        /// </summary>
        private static void OnStatusText(string text)
        {
        }

        private static void OnItemInfo(ojC.ljj report)
        {
        }

        private static void OnProgressText(string text)
        {
        }

        private static void OnDetailText(string text)
        {
        }

        private static void OnItemNotice(ojC.ljj report)
        {
        }

        private static void OnNoticeText(string text)
        {
        }

        /// <summary>
        /// Writes each line and then a summary line formatted with the line count. The flag for
        /// every write comes from JQ4m.TRi(), which relies on JQ4m already being set. A null list
        /// throws, and the exception is swallowed.
        /// </summary>
        private static void OnItemsListed(System.Collections.Generic.List<string> lines)
        {
            try
            {
                foreach (string line in lines)
                {
                    WriteLog(line, JQ4m.TRi());
                }

                // The format string takes the count as argument 0. A list of 4 lines, for example,
                // passes 4.
                WriteLog(string.Format(hECL.BECh.EECs(-385934304 ^ -385927216), lines.Count), JQ4m.TRi());
            }
            catch (Exception)
            {
            }
        }

        private static void OnItemSkipped(ojC.ljj report)
        {
        }

        private static void OnItemIgnored(ojC.ljj report)
        {
        }

        /// <summary>
        /// The flag argument is ignored, and a fixed text is written with the flag set to true.
        /// </summary>
        private static void OnEngineStarted(bool flag)
        {
            try
            {
                WriteLog(hECL.BECh.EECs(-581889995 ^ -581878789), true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs iQOj, adds up the sizes of all lists in eui(), saves eui() under the name SQ3B, and
        /// then reports the run through VWH with the elapsed text IQ36 set by OnCleanStopped.
        /// </summary>
        private void OnCleanFinished(bool flag)
        {
            try
            {
                iQOj();
                // The total is the sum of Count over the dictionary values. For example, two keys
                // holding 3 and 5 items give 8.
                int totalCount = JQ4m.eui().Sum(entry => entry.Value.Count);
                W2C.y2j store = new W2C.y2j();
                // The name is built from a prefix plus the current time only when SQ3B is empty.
                // Once set, later calls reuse the same name.
                if (string.IsNullOrEmpty(SQ3B))
                {
                    SQ3B = hECL.BECh.EECs(unchecked(-815676369 - 1069636734) ^ -1885319213) + DateTime.Now.ToString(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286494614));
                }

                store.FnH(JQ4m.eui(), SQ3B);
                // The status argument is 3 when MuD() is greater than zero and 0 otherwise. For
                // example, MuD() = 7 passes 3, and MuD() = 0 passes 0.
                IOR.FOu.aZp.VWH(SQ3B, yJE.wJQ.MuD(), totalCount, true, yJE.wJQ.MuD() > 0 ? 3 : 0, JQ4m.uuk(), IQ36);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1660997191 ^ 1661086399), ex.Message);
            }

            // This write sits outside the try, so it runs even when saving or reporting has
            // failed.
            WriteLog(hECL.BECh.EECs(-1441914217 << 5 ^ 1103395140), true);
        }

        /// <summary>
        /// Runs bQhg through IQ6v. Exceptions that reach this point are logged instead of being
        /// passed back to the engine callback.
        /// </summary>
        private void RefreshProgress()
        {
            try
            {
                IQ6v(() =>
                         {
                             bQhg();
                         });
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(976093984 ^ 976021058), ex.Message);
            }
        }

        /// <summary>
        /// Runs aQh0 through IQ6v in the same way RefreshProgress runs bQhg.
        /// </summary>
        private void RefreshSummary()
        {
            try
            {
                IQ6v(() =>
                         {
                             aQh0();
                         });
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281481825), ex.Message);
            }
        }

        /// <summary>
        /// Items whose action is Skipped cause no update. For every other item, the shared counter
        /// gQgu is copied from MuD() and progress is refreshed. The ref item is only read.
        /// </summary>
        private void OnItemProcessed(int index, ref jIe.sI7 item, ulong size)
        {
            try
            {
                if (item.oIJ != qmW.GmM.eActionType.Skipped)
                {
                    hQMj.gQMs.gQgu = yJE.wJQ.MuD();
                    RefreshProgress();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1192335614 ^ 1192459604), ex.Message);
            }
        }

        /// <summary>
        /// Applies the same Skipped rule and counter copy as OnItemProcessed.
        /// </summary>
        private void OnItemRemoved(int index, ref jIe.sI7 item, ulong size)
        {
            try
            {
                if (item.oIJ != qmW.GmM.eActionType.Skipped)
                {
                    hQMj.gQMs.gQgu = yJE.wJQ.MuD();
                    RefreshProgress();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73514553), ex.Message);
            }
        }

        /// <summary>
        /// Applies the same Skipped rule. The text argument is not read.
        /// </summary>
        private void OnItemFixed(int index, ref jIe.sI7 item, string text)
        {
            try
            {
                if (item.oIJ != qmW.GmM.eActionType.Skipped)
                {
                    hQMj.gQMs.gQgu = yJE.wJQ.MuD();
                    RefreshProgress();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1617951909 ^ 1617762971), ex.Message);
            }
        }

        /// <summary>
        /// Unlike the item handlers above, this one updates gQgu and refreshes on every call, with
        /// no Skipped check.
        /// </summary>
        private void OnEntryProcessed(int index, ref vT0.oTg entry)
        {
            try
            {
                hQMj.gQMs.gQgu = yJE.wJQ.MuD();
                RefreshProgress();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976025755), ex.Message);
            }
        }

        /// <summary>
        /// Updates the counter and refreshes on every call, whatever the item's action is.
        /// </summary>
        private void OnItemUpdated(int index, ref jIe.sI7 item, string text)
        {
            try
            {
                hQMj.gQMs.gQgu = yJE.wJQ.MuD();
                RefreshProgress();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898075394), ex.Message);
            }
        }

        public static void WriteLog(string text, bool flag = false)
        {
        }

        /// <summary>
        /// Creates the stopwatch on first use, then resets and restarts it, so each run is timed
        /// from zero.
        /// </summary>
        public static void OnCleanStarted(bool flag)
        {
            try
            {
                if (zQ3H == null)
                {
                    zQ3H = new Stopwatch();
                }
                zQ3H.Reset();
                zQ3H.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// If OnCleanStarted has never run, zQ3H is null and IQ36 keeps its previous value.
        /// </summary>
        public static void OnCleanStopped(bool flag)
        {
            try
            {
                if (zQ3H != null)
                {
                    zQ3H.Stop();
                    TimeSpan elapsed = zQ3H.Elapsed;
                    // Hours is only the hour component, and days are not added to it. For example,
                    // 1 day and 2 hours formats with an hour value of 2.
                    IQ36 = string.Format(hECL.BECh.EECs(~-280075899 ^ 280082498), elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, errors here go to u1n.l12.b1X as one concatenated
                // string.
                u1n.l12.b1X(hECL.BECh.EECs(2144439853 ^ 2144446537) + ex.Message);
            }
        }

        /// <summary>
        /// Picks a format by item type. Registry items use six arguments, starting with the type.
        /// Folder, FileSignature and Md5 items start with a fixed label. All other types start with
        /// the type name. Both of the last two groups add Nkd as a seventh argument.
        /// </summary>
        private static void LogItem(jIe.sI7 item)
        {
            try
            {
                if (item.kIb == qmW.GmM.eDbType.Registry)
                {
                    WriteLog(string.Format(hECL.BECh.EECs(1311654094 << 3 ^ 1903304882), new object[]
                    {
                        item.kIb,
                        item.KIS,
                        item.fIT,
                        item.wkV,
                        item.bII,
                        DateTime.Now.ToString(hECL.BECh.EECs(66614342 ^ 66605898))
                    }), true);
                }
                else
                {
                    // The three database types listed here are treated as file items and get a
                    // fixed label instead of the type name.
                    bool isFileItem = item.kIb == qmW.GmM.eDbType.Folders || item.kIb == qmW.GmM.eDbType.FileSignature || item.kIb == qmW.GmM.eDbType.Md5;
                    if (isFileItem)
                    {
                        // Compressed zip items show zkG in the second position. All other items
                        // show KIS there.
                        if (item.CkO == qmW.GmM.ePackedType.CompressedZip)
                        {
                            WriteLog(string.Format(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1152036417), new object[]
                            {
                                hECL.BECh.EECs(~1706490082 ^ -1706483529),
                                item.zkG,
                                item.fIT,
                                item.wkV,
                                item.bII,
                                DateTime.Now.ToString(hECL.BECh.EECs(2147257168 ^ 2147265628)),
                                item.Nkd
                            }), true);
                        }
                        else
                        {
                            WriteLog(string.Format(hECL.BECh.EECs(66614342 ^ 66605948), new object[]
                            {
                                hECL.BECh.EECs(-730138224 ^ -730145222),
                                item.KIS,
                                item.fIT,
                                item.wkV,
                                item.bII,
                                DateTime.Now.ToString(hECL.BECh.EECs(1948553402 ^ 1948563382)),
                                item.Nkd
                            }), true);
                        }
                    }
                    else
                    {
                        if (item.CkO == qmW.GmM.ePackedType.CompressedZip)
                        {
                            WriteLog(string.Format(hECL.BECh.EECs(~-1963404881 ^ 1963395434), new object[]
                            {
                                item.kIb,
                                item.zkG,
                                item.fIT,
                                item.wkV,
                                item.bII,
                                DateTime.Now.ToString(hECL.BECh.EECs(-178894402 >> 5 ^ -5597887)),
                                item.Nkd
                            }), true);
                        }
                        else
                        {
                            WriteLog(string.Format(hECL.BECh.EECs(421240864 ^ 421234458), new object[]
                            {
                                item.kIb,
                                item.KIS,
                                item.fIT,
                                item.wkV,
                                item.bII,
                                DateTime.Now.ToString(hECL.BECh.EECs(-1422680504 ^ -1422673596)),
                                item.Nkd
                            }), true);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards the report to pQOC and then refreshes progress, so every engine message also
        /// updates the progress display.
        /// </summary>
        private void OnMessage(ojC.ljj report)
        {
            try
            {
                pQOC(report);
                RefreshProgress();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73514235), ex.Message);
            }
        }

        /// <summary>
        /// Writes one line per item containing bII, the type name in lower case, and zkG. An empty
        /// list writes a single fixed line instead. A null list throws, and the exception is
        /// swallowed.
        /// </summary>
        private static void LogItems(System.Collections.Generic.List<jIe.sI7> items)
        {
            try
            {
                if (items.Count > 0)
                {
                    int index = 0;
                    while (index < items.Count)
                    {
                        WriteLog(string.Format(hECL.BECh.EECs(unchecked(-76904745 - -358314260) ^ 281399299), items[index].bII, items[index].kIb.ToString().ToLower(), items[index].zkG), JQ4m.TRi());
                        index++;
                    }
                }
                else
                {
                    // This message is written only when the list is empty.
                    WriteLog(hECL.BECh.EECs(~-840260243 ^ 840266412), JQ4m.TRi());
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes engine log text with the flag always set to true. There is no try, so an
        /// exception here goes back to the engine.
        /// </summary>
        private static void OnLogText(string text)
        {
            WriteLog(text, true);
        }

        /// <summary>
        /// Forwards reports to pQOC with no exception handling, unlike the task handlers.
        /// </summary>
        public void OnReport(ojC.ljj report)
        {
            pQOC(report);
        }

        private void OnItemDetails(jIe.sI7 item)
        {
        }

        private void OnEngineText(string text)
        {
        }

        private void OnEngineNote(string text)
        {
        }

        /// <summary>
        /// Blocks the calling thread, checking c7W() every 200 ms, until it returns false. It then
        /// clears QGG and mez and sends the final message unless a stop was requested. The
        /// completed argument is not read.
        /// </summary>
        public void OnTaskFinished(string message, bool flag, bool completed)
        {
            try
            {
                // The loop has no time limit, so it waits for as long as c7W() keeps returning
                // true.
                while (IQ35.c7W())
                {
                    System.Threading.Thread.Sleep(200);
                }

                IOR.FOu.QGG = false;
                IQ35.mez = null;
                // When Stop is set, the shared state is still reset but no report is sent.
                if (!IQ35.Stop)
                {
                    ojC.ljj report = new ojC.ljj();
                    report.ojf(message);
                    report.njx(flag);
                    pQOC(report);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true for any text, null included, so both filter hooks that use it let every
        /// entry through.
        /// </summary>
        private static bool CanProcess(string text)
        {
            bool result;
            try
            {
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
    }
}
