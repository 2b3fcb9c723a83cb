/*
 * Small delegate targets filter, project and mark scan results kept as string-keyed groups of UiT
 * lists, usually by their V5g scan area and Bio action. Each tab setter class captures its inputs
 * in fields and builds a new ItemsGifState with a count or size text and a GIF flag, which Apply
 * stores in one tab's Tag. A generic enumerator walks a WPF visual tree depth-first, handing each
 * subtree to the owner's FindVisualChildren. CleanCompletedLayout switches the clean-completed
 * screen between a restart layout and a plain Done layout, rewiring button handlers so each stays
 * subscribed once. RestartCountdown counts down once per tick and, in "Repair" mode, triggers a
 * set of owner calls when the count reaches zero.
 */
using ScanResults;
using GifStates;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using cqVA;
using vqdk;

namespace i6kl
{
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        private sealed partial class CachedLambdas
        {
            /// <summary>
            /// True only for file-system items whose action is neither Quarantine nor Ignored, so
            /// items already quarantined or ignored drop out.
            /// </summary>
            internal bool OqfG(UiT y)
            {
                return y.Bio != pee.pex.eActionType.Quarantine && y.Bio != pee.pex.eActionType.Ignored && y.V5g == pee.pex.eScanArea.FileSystem;
            }

            /// <summary>
            /// Keeps only groups whose list has at least one item; a group with an empty list is
            /// rejected.
            /// </summary>
            internal bool vqfT(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value.Count > 0;
            }

            /// <summary>
            /// The key and list selectors here and below return the pair's own string and list
            /// reference, not copies, so later changes to the list show through the projected
            /// value.
            /// </summary>
            internal string kqfB(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> CqfA(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal string aqfb(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            /// <summary>
            /// Builds a new list with only the group's memory-area items that are not quarantined
            /// or ignored; the group's own list is left as it was, and an empty group yields an
            /// empty list.
            /// </summary>
            internal List<UiT> SqfF(KeyValuePair<string, List<UiT>> x)
            {
                IEnumerable<UiT> items = x.Value;
                Func<UiT, bool> predicate;
                // The predicate delegate is built on first use and stored in the static RqrW
                // field, so later calls reuse one delegate over Instance.Iqfp instead of
                // allocating a new one.
                if ((predicate = MainWindow.CachedLambdas.RqrW) == null)
                {
                    predicate = (MainWindow.CachedLambdas.RqrW = new Func<UiT, bool>(MainWindow.CachedLambdas.Instance.Iqfp));
                }
                return Enumerable.ToList<UiT>(Enumerable.Where<UiT>(items, predicate));
            }

            /// <summary>
            /// Memory-area counterpart of OqfG: excludes Quarantine and Ignored actions and keeps
            /// only V5g equal to Memory.
            /// </summary>
            internal bool Iqfp(UiT y)
            {
                return y.Bio != pee.pex.eActionType.Quarantine && y.Bio != pee.pex.eActionType.Ignored && y.V5g == pee.pex.eScanArea.Memory;
            }

            internal bool qqf7(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value.Count > 0;
            }

            internal string Jqf2(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> PqfC(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal void zqfj()
            {
            }

            /// <summary>
            /// Ordinal, case-sensitive comparison: only the exact string "/fs" is rejected, so
            /// "/FS" passes.
            /// </summary>
            internal bool JqfR(string c)
            {
                return c != "/fs";
            }

            /// <summary>
            /// Decides a group's area from its first item alone, so the list must not be empty or
            /// the indexer throws; mixed-area groups are classed by that first item.
            /// </summary>
            internal bool dqfo(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value[0].V5g == pee.pex.eScanArea.WindowsSettings;
            }

            internal string cqfP(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> KqfJ(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            /// <summary>
            /// Exact complement of dqfo, with the same non-empty precondition; one of the two is
            /// true for any non-empty group.
            /// </summary>
            internal bool Pqfu(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value[0].V5g != pee.pex.eScanArea.WindowsSettings;
            }

            internal string fqf3(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> Aqfn(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal string gqf0(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> cqfx(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            /// <summary>
            /// Each area test below is paired with an identity selector that returns the same UiT
            /// instance, so a projection built on it yields the original objects, not copies.
            /// </summary>
            internal bool Kqfe(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.Cookies;
            }

            internal UiT sqfi(UiT x)
            {
                return x;
            }

            internal bool Cqf5(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.WindowsSettings;
            }

            internal UiT DqfH(UiT x)
            {
                return x;
            }

            internal bool oqfa(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.Registry;
            }

            internal UiT fqfE(UiT x)
            {
                return x;
            }

            internal bool zqfM(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.RegistryValueData;
            }

            internal UiT kqfh(UiT x)
            {
                return x;
            }

            /// <summary>
            /// Accepts items from either the file-system or the memory area and rejects every other
            /// area.
            /// </summary>
            internal bool Cqfv(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.FileSystem || x.V5g == pee.pex.eScanArea.Memory;
            }

            internal UiT Hqfl(UiT x)
            {
                return x;
            }

            internal void aqfy()
            {
                MainWindow.t67y.ryM(true);
            }

            /// <summary>
            /// Resets one item's action to NoActionTaken; KqfQ below marks it Skipped instead.
            /// </summary>
            internal void mqff(UiT x)
            {
                x.Bio = pee.pex.eActionType.NoActionTaken;
            }

            internal void KqfQ(UiT x)
            {
                x.Bio = pee.pex.eActionType.Skipped;
            }

            internal string Qqfr(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            /// <summary>
            /// Same caching pattern as SqfF, using the static oqra field, but filters on action
            /// only: items of any area pass unless quarantined or ignored.
            /// </summary>
            internal List<UiT> mqfO(KeyValuePair<string, List<UiT>> x)
            {
                IEnumerable<UiT> items = x.Value;
                Func<UiT, bool> predicate;
                if ((predicate = MainWindow.CachedLambdas.oqra) == null)
                {
                    predicate = (MainWindow.CachedLambdas.oqra = new Func<UiT, bool>(MainWindow.CachedLambdas.Instance.yqf1));
                }
                return Enumerable.ToList<UiT>(Enumerable.Where<UiT>(items, predicate));
            }

            internal bool yqf1(UiT item)
            {
                return item.Bio != pee.pex.eActionType.Quarantine && item.Bio != pee.pex.eActionType.Ignored;
            }

            internal bool Fqfm(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value.Count > 0;
            }

            internal string MqfI(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> PqfY(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            /// <summary>
            /// Tags every item in the group through a ScanItemGroupTagger holding the pair, then
            /// returns true regardless, so a filter built on it keeps every group and runs only for
            /// the side effect.
            /// </summary>
            internal bool Eqfz(KeyValuePair<string, List<UiT>> x)
            {
                var closure = new MainWindow.ScanItemGroupTagger();
                closure.Group = x;
                closure.Group.Value.ForEach(new Action<UiT>(closure.Tag));
                return true;
            }

            /// <summary>
            /// Reads the threat level from the group's first item only, so the list must be
            /// non-empty and the other items' levels are not consulted.
            /// </summary>
            internal short kqQ9(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value[0].ThreatLevel;
            }

            internal string JqQ6(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> hqQq(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal string hqQS(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> kqQc(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal string iqQK(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            internal List<UiT> wqQL(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value;
            }

            internal bool hqQ8(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.Registry;
            }

            internal UiT nqQg(UiT x)
            {
                return x;
            }

            internal bool nqQ4(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.RegistryValueData;
            }

            internal UiT aqQN(UiT x)
            {
                return x;
            }

            internal bool aqQZ(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.Memory;
            }

            internal UiT UqQd(UiT x)
            {
                return x;
            }

            internal bool fqQV(UiT x)
            {
                return x.V5g == pee.pex.eScanArea.FileSystem;
            }

            internal UiT AqQU(UiT x)
            {
                return x;
            }

            /// <summary>
            /// Both this and mqQt empty the shared static junkResultItems collection.
            /// </summary>
            internal void JqQD()
            {
                MainWindow.junkResultItems.Clear();
            }

            internal void mqQt()
            {
                MainWindow.junkResultItems.Clear();
            }

            /// <summary>
            /// Projects a row to its byte size, for example when summing or ordering rows by size.
            /// </summary>
            internal long VqQW(MainWindow.FileResultRow x)
            {
                return x.GetSize();
            }

            internal long eqQk(MainWindow.FileResultRow x)
            {
                return x.GetSize();
            }

            internal void zqQX()
            {
            }

            /// <summary>
            /// All three must match: source "Application Error", entry type Error and event id
            /// 1000; an entry matching two of them is rejected.
            /// </summary>
            internal bool rqQs(EventLogEntry e)
            {
                return e.Source == "Application Error" && e.EntryType == EventLogEntryType.Error && e.EventID == 1000;
            }

            /// <summary>
            /// Projects an entry to the time it was generated, for example for ordering matches by
            /// time.
            /// </summary>
            internal DateTime SqQw(EventLogEntry e)
            {
                return e.TimeGenerated;
            }

            internal string SqQG(MainWindow.InstalledProgram x)
            {
                return x.name;
            }

            internal string nqQT(MainWindow.InstalledProgram c)
            {
                return c.version;
            }

            internal string fqQB(MainWindow.InstalledProgram x)
            {
                return x.name;
            }

            internal string zqQA(MainWindow.InstalledProgram c)
            {
                return c.version;
            }

            /// <summary>
            /// Unlike SqQG, calling ToString on name throws if name is null instead of passing the
            /// null through.
            /// </summary>
            internal string qqQb(MainWindow.InstalledProgram x)
            {
                return x.name.ToString();
            }

            internal string SqQF(MainWindow.InstalledProgram x)
            {
                return x.name.ToString();
            }

            internal string cqQp(MainWindow.InstalledProgram x)
            {
                return x.name.ToString();
            }

            /// <summary>
            /// Empties the shared static tempResultItems collection.
            /// </summary>
            internal void iqQ7()
            {
                MainWindow.tempResultItems.Clear();
            }

            internal void YqQ2()
            {
            }

            internal string XqQC(KeyValuePair<string, List<UiT>> x)
            {
                return x.Key;
            }

            /// <summary>
            /// Counts the group's items; an empty group gives 0.
            /// </summary>
            internal int OqQj(KeyValuePair<string, List<UiT>> x)
            {
                return x.Value.Count;
            }
        }

        /// <summary>
        /// Captures the owner and GIF flag so Apply can run later; the item text comes from
        /// GetItemString over the stored count with the same flag.
        /// </summary>
        private sealed class SystemStatusTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbSystemStatus;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetItemString(cqVA.pqVB.hqtU, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                // A fresh ItemsGifState is assigned, not the old one mutated, so Tag changes
                // reference and WPF raises its property-changed notice for anything bound to it.
                tab.Tag = tabStatus;
            }
        }

        /// <summary>
        /// Shared state for OccTabTagSetter, which reads Owner and ShowGif through it.
        /// </summary>
        private sealed class OccTabState
        {
            public MainWindow Owner;

            public bool ShowGif;
        }

        /// <summary>
        /// Takes its text ready-made in ItemsText instead of formatting it in Apply, while the GIF
        /// flag comes from the shared State.
        /// </summary>
        private sealed class OccTabTagSetter
        {
            public string ItemsText;

            public MainWindow.OccTabState State;

            internal void Apply()
            {
                TabItem tab = this.State.Owner.TbOneClickCare;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.ItemsText;
                tabStatus.bGifShow = this.State.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class DriverTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbDriverUpdater;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetItemString(cqVA.pqVB.QqW7, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class JunkTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbJunkCleaner;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetSizeString(cqVA.pqVB.KqUA(), this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class TempTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbTempFiles;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetSizeString(cqVA.pqVB.cqUp(), this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class MalwareTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbMalwareProtection;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetItemString(cqVA.pqVB.BqW4, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class IdentityTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbIdentityProtection;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetItemString(cqVA.pqVB.cqWp, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class StartupTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbStartup;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetAppCountString(cqVA.pqVB.fqtt, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class UninstallTabTagSetter
        {
            public MainWindow Owner;

            public bool ShowGif;

            internal void Apply()
            {
                TabItem tab = this.Owner.TbUninstall;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetAppCountString(cqVA.pqVB.Xqtk, this.ShowGif);
                tabStatus.bGifShow = this.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class SpaceManagerTabState
        {
            public MainWindow Owner;

            public bool ShowGif;
        }

        /// <summary>
        /// Formats its captured Size through GetItemString, not GetSizeString, and reads owner and
        /// flag from the shared State object.
        /// </summary>
        private sealed class SpaceManagerTabTagSetter
        {
            public long Size;

            public MainWindow.SpaceManagerTabState State;

            internal void Apply()
            {
                TabItem tab = this.State.Owner.TbSpaceManager;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.State.Owner.GetItemString(this.Size, this.State.ShowGif);
                tabStatus.bGifShow = this.State.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        private sealed class AppManagerTabState
        {
            public MainWindow Owner;

            public bool ShowGif;
        }

        private sealed class AppManagerTabTagSetter
        {
            public long Count;

            public MainWindow.AppManagerTabState State;

            internal void Apply()
            {
                TabItem tab = this.State.Owner.TbAppManager;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.State.Owner.GetItemString(this.Count, this.State.ShowGif);
                tabStatus.bGifShow = this.State.ShowGif;
                tab.Tag = tabStatus;
            }
        }

        /// <summary>
        /// Captures size and flag in a new setter at call time and passes its Apply to W6XH, so the
        /// values written are those given here even if Apply runs later.
        /// </summary>
        public void UpdateScanSize(long size, bool isScanning) { W6XH(new DiskAnalyzerTabTagSetter { Owner = this, Size = size, IsScanning = isScanning }.Apply); }

        /// <summary>
        /// Unlike the other setters, the flag is named IsScanning and drives both the size text and
        /// the GIF, and the tab is read from the static h6CL field, not from Owner.
        /// </summary>
        private sealed class DiskAnalyzerTabTagSetter
        {
            public MainWindow Owner;

            public long Size;

            public bool IsScanning;

            internal void Apply()
            {
                TabItem tab = MainWindow.h6CL.TbDiskAnalyzer;
                ItemsGifState tabStatus = new ItemsGifState();
                tabStatus.ItemsStr = this.Owner.GetSizeString(this.Size, this.IsScanning);
                tabStatus.bGifShow = this.IsScanning;
                tab.Tag = tabStatus;
            }
        }

        /// <summary>
        /// Stamps each item of one group with the group key and chooses its action from the owner's
        /// manual-fix mode.
        /// </summary>
        private sealed class ItemActionSetter
        {
            public KeyValuePair<string, List<UiT>> Group;

            public MainWindow Owner;

            internal void Apply(UiT Item)
            {
                Item.Identifier = this.Group.Key;
                // Text after the first dot, or the whole key when there is no dot, since IndexOf
                // gives -1 and -1 + 1 is 0; for example "Reg.Run" gives "Run" and "Run" stays
                // "Run".
                string keySuffix = this.Group.Key.Substring(this.Group.Key.IndexOf(".") + 1);
                // In manual-fix mode only the group matching h6j4, by suffix or by full key, stays
                // actionable and every other group is marked Skipped; outside that mode all items
                // get NoActionTaken.
                if (this.Owner.bManualFix)
                {
                    if (keySuffix == this.Owner.h6j4 || Item.Identifier == this.Owner.h6j4)
                    {
                        Item.Bio = pee.pex.eActionType.NoActionTaken;
                    }
                    else
                    {
                        Item.Bio = pee.pex.eActionType.Skipped;
                    }
                }
                else
                {
                    Item.Bio = pee.pex.eActionType.NoActionTaken;
                }
                // Runs last, so WindowsSettings items end up NoActionTaken even when the
                // manual-fix branch chose Skipped.
                if (Item.V5g == pee.pex.eScanArea.WindowsSettings)
                {
                    Item.Bio = pee.pex.eActionType.NoActionTaken;
                }
            }
        }

        /// <summary>
        /// Lazy depth-first enumerator over a visual tree: it yields each direct child that is a T,
        /// then that child's matches from FindVisualChildren, and for a non-T child only that
        /// child's matches.
        /// </summary>
        private sealed class b<T> : IEnumerable<T>, IEnumerable, IEnumerator<T>, IDisposable, IEnumerator where T : DependencyObject
        {
            /// <summary>
            /// State values: 0 not started, 1 just yielded a matching child, 2 just yielded an item
            /// from a subtree, -3 inside a subtree enumerator, -1 finished or between steps, -2 an
            /// enumerable not yet enumerated.
            /// </summary>
            private int state;

            private T current;

            /// <summary>
            /// Thread that built the object; GetEnumerator reuses this instance only on that
            /// thread.
            /// </summary>
            private int initialThreadId;

            private DependencyObject depObj;

            /// <summary>
            /// Root passed in when the enumerable is built; GetEnumerator copies it into depObj,
            /// which MoveNext walks.
            /// </summary>
            public DependencyObject ay;

            /// <summary>
            /// Owner whose FindVisualChildren is called for each subtree.
            /// </summary>
            public MainWindow az;

            private int childIndex;

            private DependencyObject child;

            private IEnumerator<T> childEnumerator;

            private T childItem;

            /// <summary>
            /// The initial state decides whether the object acts as a fresh enumerable or as an
            /// enumerator already handed out.
            /// </summary>
            [DebuggerHidden]
            public b(int initialState)
            {
                this.state = initialState;
                this.initialThreadId = Environment.CurrentManagedThreadId;
            }

            /// <summary>
            /// Only states -3 and 2 hold a live child enumerator, so only they need it disposed;
            /// the empty try keeps the release inside a finally.
            /// </summary>
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                int currentState = this.state;
                // Other states own no child enumerator, so Dispose does nothing for them.
                if (currentState == -3 || currentState == 2)
                {
                    try
                    {
                    }
                    finally
                    {
                        this.DisposeChildEnumerator();
                    }
                }
            }

            /// <summary>
            /// Each return sets finished first, so the finally below disposes only when an
            /// exception leaves the method.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                bool finished = false;
                try
                {
                    switch (this.state)
                    {
                        // First call: a null root ends at once with false and no items; otherwise
                        // scanning starts at child 0.
                        case 0:
                            this.state = -1;
                            if (this.depObj == null)
                            {
                                finished = true;
                                return false;
                            }
                            this.childIndex = 0;
                            break;
                        // The previous call yielded a matching child; now its own subtree is
                        // walked before moving to the next sibling.
                        case 1:
                            this.state = -1;
                            // State -1 is set before the recursive call and -3 only after it, so
                            // Dispose skips the enumerator if FindVisualChildren throws here.
                            this.childEnumerator = this.az.FindVisualChildren<T>(this.child).GetEnumerator();
                            this.state = -3;
                            break;
                        // The previous call yielded from a subtree; the stored item is cleared and
                        // the same subtree enumerator is resumed.
                        case 2:
                            this.state = -3;
                            this.childItem = default(T);
                            break;
                        default:
                            finished = true;
                            return false;
                    }
                    // Drains the current subtree enumerator, then advances through siblings until
                    // a match is found or the children run out.
                    while (true)
                    {
                        if (this.state == -3)
                        {
                            if (this.childEnumerator.MoveNext())
                            {
                                this.childItem = this.childEnumerator.Current;
                                this.current = this.childItem;
                                this.state = 2;
                                finished = true;
                                return true;
                            }
                            // Subtree exhausted: release it and step to the next sibling index.
                            this.DisposeChildEnumerator();
                            this.childEnumerator = null;
                            this.child = null;
                            this.childIndex++;
                        }
                        // Child count is read again on every pass, so children added or removed
                        // while enumerating change where the walk stops.
                        if (this.childIndex >= VisualTreeHelper.GetChildrenCount(this.depObj))
                        {
                            finished = true;
                            return false;
                        }
                        this.child = VisualTreeHelper.GetChild(this.depObj, this.childIndex);
                        // A matching child is yielded before its descendants, giving pre-order;
                        // for example, with T being Button, a Button nested in a Button yields the
                        // outer one first.
                        if (this.child != null && this.child is T)
                        {
                            this.current = (T)((object)this.child);
                            this.state = 1;
                            finished = true;
                            return true;
                        }
                        // Children that are not a T, including null ones, are passed on to
                        // FindVisualChildren and only their descendants can be yielded.
                        this.childEnumerator = this.az.FindVisualChildren<T>(this.child).GetEnumerator();
                        this.state = -3;
                    }
                }
                finally
                {
                    // finished is still false only when an exception is unwinding, so the live
                    // subtree enumerator is released on that path.
                    if (!finished)
                    {
                        ((IDisposable)this).Dispose();
                    }
                }
            }

            /// <summary>
            /// Sets state to -1 before disposing, so a second Dispose call finds no live state and
            /// does not dispose again.
            /// </summary>
            private void DisposeChildEnumerator()
            {
                this.state = -1;
                if (this.childEnumerator != null)
                {
                    this.childEnumerator.Dispose();
                }
            }

            T IEnumerator<T>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Restarting is not supported; a new walk needs a new GetEnumerator call.
            /// </summary>
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// The first enumeration on the building thread reuses this object, saving an
            /// allocation; any other call gets a fresh enumerator sharing az, so two enumerations
            /// do not clash.
            /// </summary>
            [DebuggerHidden]
            IEnumerator<T> IEnumerable<T>.GetEnumerator()
            {
                MainWindow.b<T> enumerator;
                if (this.state == -2 && this.initialThreadId == Environment.CurrentManagedThreadId)
                {
                    this.state = 0;
                    enumerator = this;
                }
                else
                {
                    // The copy starts in state 0 with the same owner, and its root is set just
                    // below.
                    enumerator = new MainWindow.b<T>(0)
                    {
                        az = this.az
                    };
                }
                enumerator.depObj = this.ay;
                return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<T>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// Lays out the clean-completed screen. When ShowRestart is set, the screen offers restart now or
        /// restart later. Otherwise it shows a plain Done screen.
        /// </summary>
        private sealed class CleanCompletedLayout
        {
            public bool ShowRestart;

            public MainWindow Owner;

            /// <summary>
            /// Both branches set the same controls so that either layout fully replaces the other
            /// when Apply runs again with the other flag.
            /// </summary>
            internal void Apply()
            {
                if (this.ShowRestart)
                {
                    this.Owner.ucCleanCompleted.btnRestartlater.Visibility = Visibility.Visible;
                    this.Owner.ucCleanCompleted.stkPnlCleanCompletedDUNote.Visibility = Visibility.Visible;
                    this.Owner.ucCleanCompleted.txtSuccessCleaned.Visibility = Visibility.Collapsed;
                    // Moves the note panel into grid row 2 of the restart layout; the other branch
                    // collapses the panel and leaves its row as it was.
                    Grid.SetRow(this.Owner.ucCleanCompleted.stkPnlCleanCompletedDUNote, 2);
                    this.Owner.ucCleanCompleted.rdNote.Height = new GridLength(10.0);
                    this.Owner.ucCleanCompleted.rdFooter.Height = new GridLength(240.0);
                    this.Owner.ucCleanCompleted.tbCleanCaption2.Visibility = Visibility.Visible;
                    this.Owner.ucCleanCompleted.tbCleanCaption.VerticalAlignment = VerticalAlignment.Top;
                    this.Owner.ucCleanCompleted.tbCleanCaption.Margin = new Thickness(5.0, 7.0, 0.0, 0.0);
                    this.Owner.ucCleanCompleted.tbCleanCaption.FontSize = 22.0;
                    this.Owner.ucCleanCompleted.txtDone.Text = IqdW.LoadString("IDS_DRIVER_DETAILS_RESTART_NOW");
                    this.Owner.ucCleanCompleted.txtRestartLater.Text = IqdW.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                    this.Owner.ucCleanCompleted.txtRestartLater.Text = IqdW.LoadString("IDS_DU_RESTART_DIALOG_BTN_RESTART_LATER");
                    this.Owner.ucCleanCompleted.txtCleanCompletedNote.Text = IqdW.LoadString("IDS_CLEAN_COMPLETED_NOTE");
                    this.Owner.MakeLinkLabelInALine();
                    this.Owner.ucCleanCompleted.tbCleanCaption2.Text = IqdW.LoadString("IDS_CLEAN_COMPLETED_HEADER_CAPTION");
                    this.Owner.ucCleanCompleted.txtSuccessCleaned.Text = IqdW.LoadString("IDS_CLEAN_COMPLETED_MESSAGE_RESTART");
                    // Both handlers are removed before ReStartPCBtn_Click is added, so Done ends
                    // with exactly one restart handler however many times Apply runs; removing an
                    // absent handler does nothing.
                    this.Owner.ucCleanCompleted.btnDone.Click -= new RoutedEventHandler(this.Owner.A6ss);
                    this.Owner.ucCleanCompleted.btnDone.Click -= new RoutedEventHandler(this.Owner.ReStartPCBtn_Click);
                    this.Owner.ucCleanCompleted.btnDone.Click += new RoutedEventHandler(this.Owner.ReStartPCBtn_Click);
                    this.Owner.ucCleanCompleted.btnDone.Margin = new Thickness(0.0, 8.0, 30.0, -5.0);
                    // Remove-then-add keeps exactly one A6ss handler on Restart later across
                    // repeated calls.
                    this.Owner.ucCleanCompleted.btnRestartlater.Click -= new RoutedEventHandler(this.Owner.A6ss);
                    this.Owner.ucCleanCompleted.btnRestartlater.Click += new RoutedEventHandler(this.Owner.A6ss);
                    return;
                }
                // Plain layout: collapses the restart-only controls and restores the caption, row
                // heights and margins.
                this.Owner.ucCleanCompleted.tbCleanCaption.VerticalAlignment = VerticalAlignment.Center;
                this.Owner.ucCleanCompleted.tbCleanCaption2.Visibility = Visibility.Collapsed;
                this.Owner.ucCleanCompleted.btnRestartlater.Visibility = Visibility.Collapsed;
                this.Owner.ucCleanCompleted.stkPnlCleanCompletedDUNote.Visibility = Visibility.Collapsed;
                this.Owner.ucCleanCompleted.txtSuccessCleaned.Visibility = Visibility.Visible;
                this.Owner.ucCleanCompleted.rdNote.Height = new GridLength(60.0);
                this.Owner.ucCleanCompleted.rdFooter.Height = new GridLength(180.0);
                this.Owner.ucCleanCompleted.tbCleanCaption.Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                this.Owner.ucCleanCompleted.tbCleanCaption.FontSize = 24.0;
                this.Owner.ucCleanCompleted.txtDone.Text = IqdW.LoadString("IDS_DONE");
                this.Owner.ucCleanCompleted.txtSuccessCleaned.Text = IqdW.LoadString("IDS_CLEAN_COMPLETED_MESSAGE");
                this.Owner.ucCleanCompleted.btnDone.Margin = new Thickness(0.0, 8.0, 30.0, -15.0);
                // On this path Done is wired to A6ss. Any ReStartPCBtn_Click handler left from an earlier
                // restart setup is removed here.
                this.Owner.ucCleanCompleted.btnDone.Click -= new RoutedEventHandler(this.Owner.ReStartPCBtn_Click);
                this.Owner.ucCleanCompleted.btnDone.Click -= new RoutedEventHandler(this.Owner.A6ss);
                this.Owner.ucCleanCompleted.btnDone.Click += new RoutedEventHandler(this.Owner.A6ss);
            }
        }

        /// <summary>
        /// Shared by the countdown: Mode selects behavior, and only "Repair" updates the screen and
        /// acts at zero.
        /// </summary>
        private sealed class RestartCountdownContext
        {
            public string Mode;

            public MainWindow Owner;
        }

        private sealed partial class RestartCountdown
        {
            public TimeSpan Remaining;

            public MainWindow.RestartCountdownContext Context;

            /// <summary>
            /// Shows the remaining time first and then subtracts one second, so the first tick
            /// shows the starting value; Remaining is decremented on every tick whatever the mode.
            /// </summary>
            internal void OnTick(object a, EventArgs c)
            {
                // Ordinal comparison with "Repair", and skipped entirely while ucCleanCompleted is
                // null, though the countdown still advances.
                if (this.Context.Mode == "Repair" && this.Context.Owner.ucCleanCompleted != null)
                {
                    // Shows only the minutes and seconds parts as two digits each; for example 1
                    // min 5 s gives "01:05", and any hours part is not shown.
                    string text = string.Format("{0:D2}:{1:D2}", this.Remaining.Minutes, this.Remaining.Seconds);
                    this.Context.Owner.ucCleanCompleted.TimerText.Text = string.Format(IqdW.LoadString("IDS_MSG_RESULT_Second"), text);
                    // Exact equality, so zero is reached only when the starting value is a whole
                    // number of seconds; a start of 1.5 s goes 1.5, 0.5, -0.5 and never matches.
                    if (this.Remaining == TimeSpan.Zero)
                    {
                        // The timer is stopped before the follow-up calls, so this block runs once
                        // per countdown.
                        this.Context.Owner.restartCountdownTimer.Stop();
                        this.Context.Owner.X62q.z6qi(1L);
                        this.Context.Owner.b6Bl(MainWindow.Nags.NagResultRestartNowCall.ToString(), MainWindow.AppActions.RestartByTimeElapsed.ToString(), true, true, "", "", "", "", "");
                        this.Context.Owner.U62d.cV6("SPC Malware Scan - Rebooting System");
                        this.Context.Owner.w6C0.Ujo(6);
                    }
                }
                this.Remaining = this.Remaining.Add(TimeSpan.FromSeconds(-1.0));
            }
        }
    }
}
