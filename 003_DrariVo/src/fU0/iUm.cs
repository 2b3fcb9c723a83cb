/*
 * Removes a batch of scan findings and reports progress to subscribers as it goes. nUS walks a
 * dictionary of grouped entries and sends each entry down one path according to its scan area:
 * file-system and cookie entries go to cUi, memory entries go to the cleaner and then cUi, and
 * registry entries go to DeleteRegistryItem. The cancelled and paused flags are set through their
 * setter methods while nUS runs and are polled between groups. deletedPaths holds the paths
 * already handed on, so repeats are skipped, and it is dropped when the batch ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fU0
{
    internal partial class iUm
    {
        /// <summary>
        /// Read by nUS before each group, so a cancel takes effect only at the next group boundary,
        /// not partway through a list.
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// While true, nUS sleeps in 200 ms steps on its own thread before starting the next group.
        /// </summary>
        private bool paused;

        /// <summary>
        /// Holds the paths already passed to cleaner.qur in the current batch. nUS creates it if
        /// needed and clears and nulls it in its finally block.
        /// </summary>
        private List<string> deletedPaths;

        /// <summary>
        /// One instance is reused for every progress report, so a handler that keeps a reference
        /// will see its fields overwritten by later reports.
        /// </summary>
        public Eou.uo5 eUL;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private vlnR progressHandler;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private WlnW completedHandler;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private tlnK otherHandler;

        private v51.H5f cleaner;

        private e3V.q3O secondaryHelper;

        public bool SUe()
        {
            bool result = this.cancelled;
            return result;
        }

        public void IUr(bool value)
        {
            this.cancelled = value;
        }

        public bool CUB()
        {
            bool result = this.paused;
            return result;
        }

        public void YU4(bool value)
        {
            this.paused = value;
        }

        /// <summary>
        /// Adds a handler without a lock. It reads the field, builds a combined delegate and swaps
        /// it in only if the field is unchanged, retrying if another thread swapped first. The five
        /// methods that follow use the same pattern.
        /// </summary>
        public void sUf(vlnR handler)
        {
            vlnR current = this.progressHandler;
            vlnR previous;
            do
            {
                previous = current;
                vlnR combined = (vlnR)System.Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.progressHandler, combined, previous);
            }
            while (current != previous);
        }

        public void WU1(vlnR handler)
        {
            vlnR current = this.progressHandler;
            vlnR previous;
            do
            {
                previous = current;
                vlnR remaining = (vlnR)System.Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.progressHandler, remaining, previous);
            }
            while (current != previous);
        }

        public void FUF(WlnW handler)
        {
            WlnW current = this.completedHandler;
            WlnW previous;
            do
            {
                previous = current;
                WlnW combined = (WlnW)System.Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.completedHandler, combined, previous);
            }
            while (current != previous);
        }

        public void SUM(WlnW handler)
        {
            WlnW current = this.completedHandler;
            WlnW previous;
            do
            {
                previous = current;
                WlnW remaining = (WlnW)System.Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.completedHandler, remaining, previous);
            }
            while (current != previous);
        }

        public void WU9(tlnK handler)
        {
            tlnK current = this.otherHandler;
            tlnK previous;
            do
            {
                previous = current;
                tlnK combined = (tlnK)System.Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.otherHandler, combined, previous);
            }
            while (current != previous);
        }

        public void yUg(tlnK handler)
        {
            tlnK current = this.otherHandler;
            tlnK previous;
            do
            {
                previous = current;
                tlnK remaining = (tlnK)System.Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.otherHandler, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Does nothing but the lazy allocation when no progress handler is attached, so
        /// unsubscribed callers pay for no updates. Otherwise it fills the shared eUL and invokes
        /// every subscriber at once.
        /// </summary>
        public void wUk(string message, bool flagValue, string itemName, int current, int total)
        {
            bool flag = this.eUL == null;
            if (flag)
            {
                this.eUL = new Eou.uo5();
            }
            bool flag2 = this.progressHandler != null;
            if (flag2)
            {
                this.eUL.foQ(message);
                this.eUL.Koo(flagValue);
                this.eUL.Ao7(itemName);
                this.eUL.Coj(total);
                this.eUL.MoY(current);
                this.progressHandler(this.eUL);
            }
        }

        /// <summary>
        /// num counts every entry across all groups, including entries whose area matches no
        /// branch, and total is shown as given without being checked. With groups of 2 and 3
        /// entries and total 5, reports run 1/5 up to 5/5 in order. A cancel returns without
        /// raising completion. An exception is logged and also skips completion. The finally block
        /// still clears deletedPaths in both cases.
        /// </summary>
        public void nUS<TKey>(ref Dictionary<TKey, List<PN1.ENf>> items, int total)
        {
            try
            {
                int num = 0;
                // Also covers a second call on the same instance, since the previous run's finally
                // set the list to null.
                if (this.deletedPaths == null)
                {
                    this.deletedPaths = new List<string>();
                }
                foreach (KeyValuePair<TKey, List<PN1.ENf>> item in items)
                {
                    while (this.paused)
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                    bool flag = this.cancelled;
                    if (flag)
                    {
                        return;
                    }
                    foreach (PN1.ENf item2 in item.Value)
                    {
                        num++;
                        EUU.rUw.eScanArea area = item2.CXD;
                        bool flag2;
                        // Cookies short-circuit to true; any other area is true only when it is
                        // FileSystem.
                        if (!area.Equals(EUU.rUw.eScanArea.Cookies))
                        {
                            area = item2.CXD;
                            flag2 = area.Equals(EUU.rUw.eScanArea.FileSystem);
                        }
                        else
                        {
                            flag2 = true;
                        }
                        bool flag3 = flag2;
                        if (flag3)
                        {
                            // This message is a fixed literal, while the memory and registry
                            // branches use the localized IDS_DELETE_PROGRESS format.
                            this.wUk(string.Format("deleting {0} infections ({1}/{2})", item2.KNN, num, total), false, item2.KNN, num, total);
                            this.cUi(item2.KNN);
                            continue;
                        }
                        area = item2.CXD;
                        bool flag4 = area == EUU.rUw.eScanArea.Memory;
                        if (flag4)
                        {
                            this.wUk(string.Format(klkx.Hlkr.LoadString("IDS_DELETE_PROGRESS"), item2.KNN, num, total), false, item2.KNN, num, total);
                            // The entry goes to the cleaner first, and its KNN path is then
                            // recorded and passed on through cUi like a file.
                            this.cleaner.iue(item2);
                            this.cUi(item2.KNN);
                            continue;
                        }
                        area = item2.CXD;
                        // Works out to flag5 being true for Registry or RegistryValueData. Any
                        // other area falls through with no action beyond the num increment.
                        if (!area.Equals(EUU.rUw.eScanArea.Registry))
                        {
                            area = item2.CXD;
                            flag2 = !area.Equals(EUU.rUw.eScanArea.RegistryValueData);
                        }
                        else
                        {
                            flag2 = false;
                        }
                        bool flag5 = !flag2;
                        if (flag5)
                        {
                            // Here the item name in the report is kNE rather than KNN.
                            this.wUk(string.Format(klkx.Hlkr.LoadString("IDS_DELETE_PROGRESS"), item2.KNN, num, total), false, item2.kNE, num, total);
                            this.DeleteRegistryItem(item2);
                        }
                    }
                }
                bool notify = this.completedHandler != null;
                if (notify)
                {
                    this.completedHandler(true);
                }
            }
            catch (Exception ex)
            {
                di2.ciu.IiH("cDeleteSpyware|DeleteItem<T> exception :" + ex);
            }
            finally
            {
                bool flag6 = this.deletedPaths != null;
                if (flag6)
                {
                    this.deletedPaths.Clear();
                    this.deletedPaths = null;
                }
            }
        }

        /// <summary>
        /// Deduplicates within one batch, so two entries with the same path reach cleaner.qur only
        /// once. It depends on deletedPaths being non-null, which nUS and the constructor provide.
        /// </summary>
        internal void cUi(string path)
        {
            bool flag = !this.deletedPaths.Contains(path);
            if (flag)
            {
                this.deletedPaths.Add(path);
                this.cleaner.qur(path);
            }
        }

        /// <summary>
        /// Acts only on entries whose mNz is true. k5J(KNN) supplies the base key. An empty or null
        /// qNC means the whole kNE subkey tree is removed, and otherwise only the value named by
        /// qNC inside kNE is deleted. Any exception is written through cleaner.g5Q with kNE and the
        /// message, so one failing entry does not stop the batch.
        /// </summary>
        private void DeleteRegistryItem(PN1.ENf entry)
        {
            try
            {
                bool isSelected = entry.mNz;
                if (isSelected)
                {
                    string valueName = Convert.ToString(entry.qNC);
                    Microsoft.Win32.RegistryKey registryKey = this.cleaner.k5J(entry.KNN);
                    bool flag = string.IsNullOrEmpty(valueName);
                    if (flag)
                    {
                        bool flag2 = registryKey != null;
                        if (flag2)
                        {
                            // Opening the subkey first skips the delete when kNE does not exist
                            // under the base key.
                            bool flag3 = registryKey.OpenSubKey(entry.kNE) != null;
                            if (flag3)
                            {
                                registryKey.DeleteSubKeyTree(entry.kNE);
                                registryKey.Close();
                            }
                        }
                    }
                    else
                    {
                        // The key is opened writable because DeleteValue needs write access.
                        registryKey = this.cleaner.k5J(entry.KNN).OpenSubKey(entry.kNE, writable: true);
                        bool flag4 = registryKey != null;
                        if (flag4)
                        {
                            // The value is deleted only if it is present.
                            bool flag5 = registryKey.GetValue(valueName) != null;
                            if (flag5)
                            {
                                registryKey.DeleteValue(valueName);
                                registryKey.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.cleaner.g5Q(string.Format("DeleteRegistryItem({0})|error: {1}", entry.kNE, ex.Message));
            }
        }

        /// <summary>
        /// deletedPaths starts as an empty list, and eUL stays null until the first progress
        /// report.
        /// </summary>
        public iUm()
        {
            QR4Z.xR41.mRug();
            this.deletedPaths = new List<string>();
            this.eUL = null;
            this.cleaner = new v51.H5f();
            this.secondaryHelper = new e3V.q3O();
        }

        /// <summary>
        /// Runs once, before the first use of the type.
        /// </summary>
        static iUm()
        {
            yRxH.pRx2.uRxC();
        }
    }
}
