/*
 * Part of the main window that holds two row types for registry and file scan results, the flow
 * that offers an update, and many small callbacks that refresh the scan tabs. The callbacks read
 * counters through hQMj.gQMs and hQcn.QQc2 and, from them, show or hide each area's ScanningGif,
 * switch Stop/Rescan/Clean buttons, set a tab's Tag badge (null when the count is zero) and fill
 * txtNoItemfound. Finish callbacks lower hQMj.gQMs.RQgP by one and call kQ1P(true, false) when
 * that area's flag (WQ3n, dQ3X or KQ3o) is set. UpdateAvailable asks the user, then runs
 * background worker zQ4q while the modal VQed dialog hQ83 is open.
 */
#pragma warning disable 1591

namespace aQ6A {
    using lQeH;
    using LQqO;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media.Imaging;

    public partial class MainWPF : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {

        /// <summary>
        /// Holds one registry finding as plain get/set properties. It implements no
        /// change-notification interface, so a bound view does not see values changed after the
        /// item is shown.
        /// </summary>
        public class RegistryScanItem
        {
            string _ItemScanArea;
            public string ItemScanArea { get { return _ItemScanArea; } set { _ItemScanArea = value; } }
            string _DetectedItem;
            public string DetectedItem { get { return _DetectedItem; } set { _DetectedItem = value; } }
            string _ScanArea;
            public string ScanArea { get { return _ScanArea; } set { _ScanArea = value; } }
            string _ItemKey;
            public string ItemKey { get { return _ItemKey; } set { _ItemKey = value; } }
            string _ItemValueName;
            public string ItemValueName { get { return _ItemValueName; } set { _ItemValueName = value; } }
            int _rcBin;
            public int rcBin { get { return _rcBin; } set { _rcBin = value; } }
            BitmapImage _icon;
            public BitmapImage icon { get { return _icon; } set { _icon = value; } }
        }

        /// <summary>
        /// Holds one file finding. FileSize and DateModified are strings, so any sort on them
        /// compares text, not numbers or dates.
        /// </summary>
        public class FileScanItem
        {
            string _ItemScanArea;
            public string ItemScanArea { get { return _ItemScanArea; } set { _ItemScanArea = value; } }
            string _DetectedItem;
            public string DetectedItem { get { return _DetectedItem; } set { _DetectedItem = value; } }
            string _ScanArea;
            public string ScanArea { get { return _ScanArea; } set { _ScanArea = value; } }
            BitmapImage _icon;
            public BitmapImage icon { get { return _icon; } set { _icon = value; } }
            string _FileSize;
            public string FileSize { get { return _FileSize; } set { _FileSize = value; } }
            string _DateModified;
            public string DateModified { get { return _DateModified; } set { _DateModified = value; } }
            string _FullFilePath;
            public string FullFilePath { get { return _FullFilePath; } set { _FullFilePath = value; } }

        }

        /// <summary>
        /// Brings the window forward, asks whether to update, and then runs zQ4q while dialog hQ83
        /// stays open. It returns early when certain windows are open, when the answer is not Yes,
        /// when LQxe.yQx7.iQzA() is false, or when the worker is busy.
        /// </summary>
        private void UpdateAvailable()
        {
            // Setting Topmost to true and then false raises the window above others without
            // leaving it pinned there.
            if (WindowState == System.Windows.WindowState.Minimized)
            {
                if (!this.IsVisible)

                    Show();
                WindowState = System.Windows.WindowState.Normal;

                Activate();
                Topmost = true;
                Topmost = false;
                this.Focus();
            }

            // Nothing happens while any window of the listed types is open; the loop returns on
            // the first match.
            foreach (System.Windows.Window window in Application.Current.Windows)
            {
                if (window is WelteRo.Forms.Settings || window is iQq1 || window is VQed || window is eQ7A.mQ7F || window is mQif.aQiU)
                {
                    return;
                }
            }

            // Only MessageBoxResult.Yes goes on. No, or closing the box, ends the method.
            if (iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(1311654094 << 3 ^ 1903307680)), hQMj.gQMs.CQMW(), MessageBoxButton.YesNo, iQq1.MessageBoxImage.Question, false) != MessageBoxResult.Yes)
                return;

            // When the check fails, the failure notice is handed to IQ6v, and neither the dialog
            // nor the worker is started.
            if (!LQxe.yQx7.iQzA())
            {
                IQ6v(new Action(ShowUpdateCheckFailed));

                return;
            }

            // A BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called
            // while it is busy. This guard returns before any dialog is built.
            if (zQ4q.IsBusy)
                return;

            QQ6z(this);


            // A new dialog is built on each call and owned by this window, so it stays above it.
            hQ83 = new VQed();
            hQ83.Owner = this;
            hQ83.Activate();
            // The label text depends on whether the lower-cased KQUz() equals a fixed string. Both
            // formats use RQga. When yQf7() returns null, the label keeps its default text.
            if (cQUb.MQUf.yQf7() != null)
            {
                if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114331224))
                    hQ83.lblNewAppVersion.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-385934304 ^ -386111388)), hQMj.gQMs.RQga);
                else
                    hQ83.lblNewAppVersion.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-1069958030 ^ -1069889514)), hQMj.gQMs.RQga);
            }

            hQ83.btnUpdateClose.Visibility = Visibility.Visible;
            // The handler is removed before it is added, so GQAn runs once per MouseDown.
            hQ83.btnUpdateClose.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(GQAn);


            hQ83.btnUpdateClose.MouseDown += new System.Windows.Input.MouseButtonEventHandler(GQAn);
            MQ3U = false;

            zQ4q.WorkerReportsProgress = true;

            // AQAX runs on the worker thread, and mQAP runs when the work ends.
            zQ4q.DoWork += new System.ComponentModel.DoWorkEventHandler(AQAX);
            zQ4q.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(mQAP);

            // The worker starts before ShowDialog, because ShowDialog blocks this method until
            // hQ83 closes.
            zQ4q.RunWorkerAsync();

            hQ83.ShowDialog();

        }

        /// <summary>
        /// Shows an OK-only box with title JQSr and the Asterisk icon. The notices below use the
        /// same shape and differ only in the loaded text.
        /// </summary>
        void ShowUpdateCheckFailed()
        {
            iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391116594)), hQMj.gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }

        void ShowLoggedNotice()
        {
            iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033396112)), hQMj.gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
            // After the box closes, writes a line formatted with this window's Name through
            // u1n.l12.b1X.
            u1n.l12.b1X(string.Format(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037737156), this.Name));

        }

        void ShowFirstNotice()
        {
            iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3445828)), hQMj.gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }

        void ShowSecondNotice()
        {
            iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(-1182414675 ^ -1182504995)), hQMj.gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }

        /// <summary>
        /// Only delegates to LQ6L.
        /// </summary>
        void CompleteAction()
        {
            LQ6L();
        }

        void ShowThirdNotice()
        {
            iQq1.VQqX(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(376761963 ^ 376957091)), hQMj.gQMs.JQSr, MessageBoxButton.OK, iQq1.MessageBoxImage.Asterisk, false);
        }

        /// <summary>
        /// Clears lQgS before LQ6L runs, so LQ6L sees the flag as false.
        /// </summary>
        void ResetFlagAndComplete()
        {
            hQMj.gQMs.lQgS = false;

            LQ6L();

        }

        /// <summary>
        /// True when no entry in mQpd has the same DetectedItem, and true for an empty list. String
        /// == is ordinal and case-sensitive, so an entry "a" does not match an item "A".
        /// </summary>
        bool IsNotInItemListA(EEXy BR4y)
        {
            return !mQpd.Any(SR4S => SR4S.DetectedItem == BR4y.DetectedItem);
        }

        /// <summary>
        /// Same test as IsNotInItemListA, run against EQpE.
        /// </summary>
        bool IsNotInItemListB(EEXy XR4U)
        {
            return !EQpE.Any(SR4S => SR4S.DetectedItem == XR4U.DetectedItem);
        }

        void ShowJunkScanning()
        {
            WQ4O.ScanningGif.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Switches the junk tab from scanning to finished: Stop is hidden, Rescan is shown and
        /// Clean is enabled. Unlike FinishJunkScan, it does no counter work.
        /// </summary>
        void FinishJunkScanButtons()
        {
            mQ4X.JunkStopScanBtn.Visibility = Visibility.Collapsed;
            mQ4X.JunkRescanBtn.Visibility = Visibility.Visible;
            mQ4X.JunkCleanBtn.IsEnabled = true;

        }

        /// <summary>
        /// Writes the invalid-registry count into xQ42 as a coloured run (kQ8a) followed by a
        /// loaded label, and sets TbInvalidRegistry.Tag. Counts 0 and 1 take the else branch, and
        /// larger counts the first. Example: eQck 0 gives Tag null, 1 gives Tag 1, 5 gives Tag 5.
        /// </summary>
        void UpdateInvalidRegistryCount()
        {
            if (hQcn.QQc2.eQck > 1)
            {
                // When xQ42 is null, the text is skipped but the Tag is still updated.
                if (xQ42 != null)
                {
                    xQ42.txtInvalidRegEntries.Inlines.Clear();
                    xQ42.txtInvalidRegEntries.Inlines.Add(new Run(hQcn.QQc2.eQck + hECL.BECh.EECs(978155497 << 5 ^ 1236199134)) { Foreground = kQ8a });

                    if (hQcn.QQc2.eQck <= 1)
                        xQ42.txtInvalidRegEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-2101895058 ^ -2102036086))));
                    else
                        xQ42.txtInvalidRegEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-581889995 ^ -581711307))));
                }


                TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
            }
            else
            {
                if (xQ42 != null)
                {
                    xQ42.txtInvalidRegEntries.Inlines.Clear();
                    xQ42.txtInvalidRegEntries.Inlines.Add(new Run(hQcn.QQc2.eQck + hECL.BECh.EECs(-581889995 ^ -581891125)) { Foreground = kQ8a });
                    if (hQcn.QQc2.eQck <= 1)
                        xQ42.txtInvalidRegEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73499183))));
                    else
                        xQ42.txtInvalidRegEntries.Inlines.Add(new Run(HQb2.uQbp.LoadString(hECL.BECh.EECs(-568599570 ^ -568786450))));
                }
                if (hQcn.QQc2.eQck == 0)
                {
                    TbInvalidRegistry.Tag = null;
                }
                else
                {
                    TbInvalidRegistry.Tag = hQcn.QQc2.eQck;
                }

            }
        }
        void ShowRecycleBinScanningIfItems()
        {

            if (pQ4A != null && hQMj.gQMs.XQ0E > 0)
                pQ4A.ScanningGif.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Rebuilds the recycle bin tab header through WQ1B with aQg8 minus TQgI, formatted by ELZ,
        /// the same formatter used for ItemSize. Example: aQg8 1000 and TQgI 400 pass 600 to ELZ.
        /// The badge is cleared and the gif hidden.
        /// </summary>
        void ResetRecycleBinTab()
        {
            TbRecycleBin.Tag = null;
            TbRecycleBin.Content = WQ1B(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087701044), System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.aQg8 - hQMj.gQMs.TQgI)));

            if (pQ4A != null)
                pQ4A.ScanningGif.Visibility = Visibility.Collapsed;
        }

        void ShowOtherAreaScanning()
        {

            if (AQ4h != null && hQMj.gQMs.gQgu > 0)
                AQ4h.ScanningGif.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Swaps the tab content to BQ4n. The Tag here holds the formatted size string, not a
        /// number as on the other tabs.
        /// </summary>
        void ShowRecycleBinResults()
        {

            TbRecycleBin.Content = BQ4n;
            if (hQMj.gQMs.TQgI == 0)
            {
                TbRecycleBin.Tag = null;
            }
            else
            {
                TbRecycleBin.Tag = System.Convert.ToString(ghW.nhM.ELZ(hQMj.gQMs.TQgI));
            }
        }



        void ShowOldDownloadsResults()
        {

            TbOldDownloadedFiles.Content = OQ4p;

            if (hQMj.gQMs.KQgD == 0)
            {
                TbOldDownloadedFiles.Tag = null;
            }
            else
            {
                // The Tag holds the raw count KQgD, so the badge shows the number.
                TbOldDownloadedFiles.Tag = hQMj.gQMs.KQgD;
            }
        }

        void ShowStartupResults()
        {
            // vQKi runs before the tab's content and badge are set.
            MQ4K.vQKi();

            if (hQMj.gQMs.OQg9 == 0)
            {
                TbStartup.Tag = null;
            }
            else
            {
                TbStartup.Tag = hQMj.gQMs.OQg9;
            }
            TbStartup.Content = MQ4K;

            // Tests < 1, while the Tag test above tests == 0. A count of -1 therefore sets Tag to
            // -1 and also shows the no-item text.
            if (hQMj.gQMs.OQg9 < 1)
            {

                MQ4K.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109825580));
                MQ4K.txtNoItemfound.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same pattern as ShowStartupResults for UQgt, but with no refresh call first.
        /// </summary>
        void ShowUninstallResults()
        {


            TbUninstall.Content = IQ43;
            if (hQMj.gQMs.UQgt == 0)
            {
                TbUninstall.Tag = null;
            }
            else
            {
                TbUninstall.Tag = hQMj.gQMs.UQgt;
            }

            if (hQMj.gQMs.UQgt < 1)
            {
                IQ43.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(~-840260243 ^ 840413906));
                IQ43.txtNoItemfound.Visibility = Visibility.Visible;
            }



        }

        /// <summary>
        /// Ends a junk scan. When WQ3n is set, RQgP drops by one on each call (3 becomes 2) and
        /// kQ1P(true, false) runs. The no-item text appears only when pQgU &lt; 1 and WQ3n is set.
        /// </summary>
        void FinishJunkScan()
        {
            mQ4X.JunkStopScanBtn.Visibility = Visibility.Collapsed;
            mQ4X.JunkRescanBtn.Visibility = Visibility.Visible;
            mQ4X.JunkCleanBtn.IsEnabled = true;

            if (WQ3n)
            {
                hQMj.gQMs.RQgP = hQMj.gQMs.RQgP - 1;
                kQ1P(true, false);
            }

            if (hQMj.gQMs.pQgU < 1)
            {
                if (WQ3n)
                {
                    if (mQ4X != null)
                    {
                        mQ4X.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(391004589 + -812945615) ^ -421832546));
                        mQ4X.txtNoItemfound.Visibility = Visibility.Visible;
                    }
                }
            }
        }


        void ShowTempScanning()
        {
            uQ4F.ScanningGif.Visibility = Visibility.Visible;

        }

        void FinishTempScanButtons()
        {
            bQ4P.TempStopScanBtn.Visibility = Visibility.Collapsed;
            bQ4P.TempRescanBtn.Visibility = Visibility.Visible;
            bQ4P.TempCleanBtn.IsEnabled = true;

        }

        /// <summary>
        /// Temp-file version of FinishJunkScan, gated by dQ3X with count IQg0. Each call with dQ3X
        /// set lowers RQgP again.
        /// </summary>
        void FinishTempScan()
        {
            bQ4P.TempStopScanBtn.Visibility = Visibility.Collapsed;
            bQ4P.TempRescanBtn.Visibility = Visibility.Visible;
            bQ4P.TempCleanBtn.IsEnabled = true;

            if (dQ3X)
            {
                hQMj.gQMs.RQgP = hQMj.gQMs.RQgP - 1;
                kQ1P(true, false);
            }

            if (hQMj.gQMs.IQg0 < 1)
            {
                if (dQ3X)
                {
                    if (bQ4P != null)
                    {
                        bQ4P.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(1035437447 ^ 1035300295));
                        bQ4P.txtNoItemfound.Visibility = Visibility.Visible;
                    }
                }
            }
        }


        void HideTempScanning()
        {
            uQ4F.ScanningGif.Visibility = Visibility.Collapsed;

        }

        void ShowRecycleBinScanning()
        {
            pQ4A.ScanningGif.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Calls lQZP, then pQZw with the size TQgI, then hides the gif. pQ4A must be set, because
        /// none of these lines check it for null.
        /// </summary>
        void FinishRecycleBinScan()
        {

            lQZP();
            pQZw(pQ4A, hQMj.gQMs.TQgI);

            pQ4A.ScanningGif.Visibility = Visibility.Collapsed;


        }


        /// <summary>
        /// Fills the recycle bin's count and size text when pQ4A exists. Counts above 1 use the
        /// first format, and 0 or 1 use the second. Example: XQ0E 2 takes the first, and XQ0E 1
        /// takes the second. The Tag and pQZw update whether or not pQ4A is null.
        /// </summary>
        void UpdateRecycleBinDetails()
        {


            if (pQ4A != null)
            {
                if (hQMj.gQMs.XQ0E > 1)
                {
                    pQ4A.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677509828)), System.Convert.ToString(hQMj.gQMs.XQ0E));


                }
                else
                {


                    pQ4A.ItemViewDetails.Text = string.Format(HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390174578)), System.Convert.ToString(hQMj.gQMs.XQ0E));
                }
                pQ4A.ItemSize.Text = ghW.nhM.ELZ(hQMj.gQMs.TQgI);


            }

            if (hQMj.gQMs.TQgI == 0)
            {
                TbRecycleBin.Tag = null;
            }
            else
            {
                TbRecycleBin.Tag = ghW.nhM.ELZ(hQMj.gQMs.TQgI);
            }


            pQZw(pQ4A, hQMj.gQMs.TQgI);

        }

        void ShowAipScanning()
        {
            if (WQ4Z != null)
                WQ4Z.ScanningGif.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Ends the AIP scan. YQos runs first, and then, with KQ3o set, RQgP is decremented and
        /// kQ1P(true, false) is called. The no-item text is shown when QQ0d &lt; 1.
        /// </summary>
        void FinishAipScan()
        {
            if (NQ4o != null)
            {
                NQ4o.YQos();
            }


            if (KQ3o)
            {
                hQMj.gQMs.RQgP = hQMj.gQMs.RQgP - 1;
                kQ1P(true, false);
            }

            if (hQMj.gQMs.QQ0d < 1)
            {
                if (KQ3o)
                {
                    if (NQ4o != null)
                    {
                        NQ4o.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(-1672092188 ^ 1746207213 ^ -196998071));
                        NQ4o.txtNoItemfound.Visibility = Visibility.Visible;
                    }
                }
            }


        }

        /// <summary>
        /// Shows the AIP gif and calls QQow. Each step is skipped when its control is null.
        /// </summary>
        void StartAipScan()
        {

            if (WQ4Z != null)
                WQ4Z.ScanningGif.Visibility = Visibility.Visible;

            if (NQ4o != null)
            {
                NQ4o.QQow();
            }


        }

        /// <summary>
        /// Same as the end of FinishAipScan without the RQgP decrement. Here the text is set after
        /// the text block is made visible.
        /// </summary>
        void UpdateAipNoItems()
        {
            if (NQ4o != null)
            {
                NQ4o.YQos();
            }

            if (hQMj.gQMs.QQ0d < 1)
            {
                if (KQ3o)
                {
                    if (NQ4o != null)
                    {
                        NQ4o.txtNoItemfound.Visibility = Visibility.Visible;
                        NQ4o.txtNoItemfound.Text = HQb2.uQbp.LoadString(hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113728127));


                    }
                }
            }
        }

        /// <summary>
        /// Clean is enabled only when zQgL &gt; 0. With zero, its current IsEnabled state is left
        /// as it is.
        /// </summary>
        void StopAipScan()
        {

            if (WQ4Z != null)
                WQ4Z.ScanningGif.Visibility = Visibility.Collapsed;

            if (NQ4o != null)
            {
                NQ4o.wQoD();

                if (hQMj.gQMs.zQgL > 0)
                    NQ4o.AIPCleanBtn.IsEnabled = true;

                NQ4o.AIPStopScanBtn.Visibility = Visibility.Collapsed;
                NQ4o.AIPRescanBtn.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Calls dQZo with true.
        /// </summary>
        void TriggerRefresh()
        {

            dQZo(true);

        }

        void ShowAipScanningIfItems()
        {
            if (WQ4Z != null && hQMj.gQMs.QQ0d > 0)
                WQ4Z.ScanningGif.Visibility = Visibility.Visible;

        }

        void HideAipScanning()
        {
            if (WQ4Z != null)
                WQ4Z.ScanningGif.Visibility = Visibility.Collapsed;
        }



        /// <summary>
        /// Shows gifs only and never hides one. For the registry, junk, recycle bin and temp areas,
        /// a gif shows when the area has items and the value vQ4R returns for that area is below
        /// XQg3. Example: with XQg3 100, a value of 100 leaves the gif unchanged. Other-area and
        /// AIP gifs need only a count above zero.
        /// </summary>
        void ShowActiveScanningGifs()
        {
            if (AQ4h != null && hQMj.gQMs.gQgu > 0)
                AQ4h.ScanningGif.Visibility = Visibility.Visible;

            if (MQ4G != null && hQcn.QQc2.eQck > 0)
            {
                if (vQ4R.uQQe() < hQMj.gQMs.XQg3)
                    MQ4G.ScanningGif.Visibility = Visibility.Visible;

            }

            if (WQ4O != null && hQMj.gQMs.pQgU > 0)
            {
                if (vQ4R.VQQI() < hQMj.gQMs.XQg3)
                    WQ4O.ScanningGif.Visibility = Visibility.Visible;
            }

            if (pQ4A != null && hQMj.gQMs.XQ0E > 0)
            {
                if (vQ4R.pQQK() < hQMj.gQMs.XQg3)
                    pQ4A.ScanningGif.Visibility = Visibility.Visible;
            }

            if (uQ4F != null && hQMj.gQMs.IQg0 > 0)
            {
                if (vQ4R.TQQs() < hQMj.gQMs.XQg3)
                    uQ4F.ScanningGif.Visibility = Visibility.Visible;
            }

            if (WQ4Z != null && hQMj.gQMs.QQ0d > 0)
                WQ4Z.ScanningGif.Visibility = Visibility.Visible;
        }

        void ShowJunkScanningIfItems()
        {

            if (WQ4O != null && hQMj.gQMs.pQgU > 0)
                WQ4O.ScanningGif.Visibility = Visibility.Visible;
        }

        void HideJunkScanning()
        {


            if (WQ4O != null)
                WQ4O.ScanningGif.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Calls bQ4P.LQoE without a null check, so bQ4P must exist. The gif shows only when IQg0
        /// &gt; 0.
        /// </summary>
        void StartTempScan()
        {


            bQ4P.LQoE();

            if (uQ4F != null && hQMj.gQMs.IQg0 > 0)
                uQ4F.ScanningGif.Visibility = Visibility.Visible;

        }




        /// <summary>
        /// Hides the other-area gif when AQ4h exists and makes no change when it does not.
        /// </summary>
        void HideOtherAreaScanning()
        {


            if (AQ4h != null)
                AQ4h.ScanningGif.Visibility = Visibility.Collapsed;
        }
    }
}
#pragma warning restore 1591
