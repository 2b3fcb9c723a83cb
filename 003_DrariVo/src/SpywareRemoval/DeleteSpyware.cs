/*
 * Deletes the items of a scan result grouped in a dictionary of lists and reports progress to
 * subscribed handlers. DeleteItems walks every list and honours pause and cancel flags set from
 * outside. It sends file, cookie and memory items to DeletePath and registry items to
 * DeleteRegistryItem. DeletePath skips paths already handled in the current run, and that record
 * is reset when DeleteItems ends. Progress, finished and question handlers are added and removed
 * with lock-free compare-and-swap loops.
 */
using p6u.m6y;
using System;
using System.Collections.Generic;

namespace SpywareRemoval {
    class DeleteSpyware {
        public delegate void ProgressHandler(sxc.jxi oProgressArgs);

        /// <summary>
        /// Read by DeleteItems only before each dictionary entry, so a cancel or pause takes effect
        /// after the current entry's whole list is done.
        /// </summary>
        private bool cancelRequested;

        private bool paused;

        public delegate bool QuestionHandler(string sQuestion);

        private ProgressHandler progressChanged;

        public delegate void FinishedHandler(bool bFinished);

        private FinishedHandler finished;

        private QuestionHandler questionAsked;

        private List<string> deletedPaths = new List<string>();

        /// <summary>
        /// One instance is reused for every report, so a handler that keeps it sees its fields
        /// change on the next report.
        /// </summary>
        public sxc.jxi progressArgs = null;

        private O0X.M0N systemHelper = new O0X.M0N();

        private xa1.aaO scanHelper = new xa1.aaO();

        public bool GetCancel() {
            return cancelRequested;
        }

        public void SetCancel(bool value) {
            cancelRequested = value;
        }

        public bool GetPaused() {
            return paused;
        }

        public void SetPaused(bool value) {
            paused = value;
        }

        /// <summary>
        /// Swaps in the combined list only if the field still holds the value read; if another
        /// thread changed it meanwhile, the loop retries on the new value, so no concurrent add or
        /// remove is lost. The other five methods use the same loop.
        /// </summary>
        public void AddProgressHandler(ProgressHandler handler) {
            ProgressHandler current = progressChanged;
            ProgressHandler expected;
            do {
                expected = current;
                ProgressHandler combined = (ProgressHandler)Delegate.Combine(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref progressChanged, combined, expected);
            } while (current != expected);
        }

        public void RemoveProgressHandler(ProgressHandler handler) {
            ProgressHandler current = progressChanged;
            ProgressHandler expected;
            do {
                expected = current;
                ProgressHandler combined = (ProgressHandler)Delegate.Remove(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref progressChanged, combined, expected);
            } while (current != expected);
        }

        public void AddFinishedHandler(FinishedHandler handler) {
            FinishedHandler current = finished;
            FinishedHandler expected;
            do {
                expected = current;
                FinishedHandler combined = (FinishedHandler)Delegate.Combine(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref finished, combined, expected);
            } while (current != expected);
        }

        public void RemoveFinishedHandler(FinishedHandler handler) {
            FinishedHandler current = finished;
            FinishedHandler expected;
            do {
                expected = current;
                FinishedHandler combined = (FinishedHandler)Delegate.Remove(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref finished, combined, expected);
            } while (current != expected);
        }

        public void AddQuestionHandler(QuestionHandler handler) {
            QuestionHandler current = questionAsked;
            QuestionHandler expected;
            do {
                expected = current;
                QuestionHandler combined = (QuestionHandler)Delegate.Combine(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref questionAsked, combined, expected);
            } while (current != expected);
        }

        public void RemoveQuestionHandler(QuestionHandler handler) {
            QuestionHandler current = questionAsked;
            QuestionHandler expected;
            do {
                expected = current;
                QuestionHandler combined = (QuestionHandler)Delegate.Remove(expected, handler);
                current = System.Threading.Interlocked.CompareExchange(ref questionAsked, combined, expected);
            } while (current != expected);
        }

        public void ReportProgress(string message, bool isComplete, string currentItem, int current, int total) {
            // Created once on the first call; nothing is filled or sent while no progress handler
            // is subscribed.
            if (progressArgs == null)
                progressArgs = new sxc.jxi();
            if (progressChanged != null) {
                progressArgs.eZb(message);
                progressArgs.xZe(isComplete);
                progressArgs.jZW(currentItem);
                progressArgs.tZw(total);
                progressArgs.dZB(current);

                progressChanged(progressArgs);
            }
        }

        /// <summary>
        /// total only feeds the messages; count rises for every item, including those of other scan
        /// areas, which get no report. Example: entries holding 3 and 2 items with total 5 report
        /// 1/5 up to 5/5.
        /// </summary>
        public void DeleteItems<TKey>(ref Dictionary<TKey, List<ScanResults.FoundItem>> items, int total) {
            try {
                int count = 0;
                using (var enumerator = items.GetEnumerator())
                while (enumerator.MoveNext()) {
                    var entry = enumerator.Current;
                    // Polls every 200 ms while paused; cancel returns without raising finished,
                    // but the finally block still resets deletedPaths.
                    while (paused)
                        System.Threading.Thread.Sleep(200);
                    if (cancelRequested)
                        return;
                    using (var itemEnumerator = entry.Value.GetEnumerator())
                    while (itemEnumerator.MoveNext()) {
                            ScanResults.FoundItem item = itemEnumerator.Current;
                            count++;
                            if (item.ScanArea.Equals(eScanArea.Cookies) || item.ScanArea.Equals(eScanArea.FileSystem)) {
                                // Files and cookies use a fixed English message, the other areas
                                // the IDS_DELETE_PROGRESS resource with the same arguments.
                                ReportProgress(string.Format("deleting {0} infections ({1}/{2})", item.Value1, count, total), false, item.Value1, count, total);
                                DeletePath(item.Value1);
                            } else if (item.ScanArea == eScanArea.Memory) {
                                ReportProgress(string.Format(hPGs.BPGj.LoadString("IDS_DELETE_PROGRESS"), item.Value1, count, total), false, item.Value1, count, total);
                                systemHelper.SKD(item);
                                DeletePath(item.Value1);
                            }
                            else if (item.ScanArea.Equals(eScanArea.Registry) || item.ScanArea.Equals(eScanArea.RegistryValueData)) {
                                // Registry progress passes Value2 as the current item.
                                ReportProgress(string.Format(hPGs.BPGj.LoadString("IDS_DELETE_PROGRESS"), item.Value1, count, total), false, item.Value2, count, total);
                                DeleteRegistryItem(item);
                            }

                        }
                }
                // Raised only after every entry was walked; an exception is logged instead and
                // finished is not raised.
                finished?.Invoke(true);
            } catch (Exception ex) {
                YBY.OB3.cBM(string.Concat("cDeleteSpyware|DeleteItem<T> exception :", ex));
            } finally {
                if (deletedPaths != null) {
                    deletedPaths.Clear();
                    deletedPaths = new List<string>();
                }
            }
        }

        internal void DeletePath(string path) {
            // List.Contains compares ordinally, so "C:\a.exe" and "c:\a.exe" are handled as two
            // paths, while one path listed under two entries reaches RKx once.
            if (!deletedPaths.Contains(path)) {
                deletedPaths.Add(path);
                systemHelper.RKx(path);
            }
        }

        private void DeleteRegistryItem(ScanResults.FoundItem item) {
            try
            {
                if (!item.IsPresent) return;
                string path = System.IO.Path.Combine(item.Value1, item.Value2);
                string valueName = Convert.ToString(item.Value3);
                var key = systemHelper.rKC(item.Value1);
                // An empty Value3 deletes the whole subkey Value2 under the key rKC returns for
                // Value1; otherwise only the named value inside Value2 is deleted. Each happens
                // only if it exists, and errors go to systemHelper.nKb.
                if (string.IsNullOrEmpty(valueName)) {
                    if (key != null && key.OpenSubKey(item.Value2) != null) {
                        key.DeleteSubKeyTree(item.Value2);
                        key.Close();
                    }
                } else {
                    key = systemHelper.rKC(item.Value1).OpenSubKey(item.Value2, true);
                    if (key != null && key.GetValue(valueName) != null) {
                        key.DeleteValue(valueName);
                        key.Close();
                    }
                }
            } catch (Exception ex) {
                systemHelper.nKb(string.Format("DeleteRegistryItem({0})|error: {1}", item.Value2, ex.Message));
            }
        }
    }
}
