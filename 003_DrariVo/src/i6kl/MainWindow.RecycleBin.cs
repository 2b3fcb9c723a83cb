using System;
using System.ComponentModel;
using System.Windows;
using Microsoft.Win32;

namespace i6kl
{
    // The recycle-bin tab: its screen RecycleBinCleaner.UCRecycleBin and the clean and rescan handlers the other
    // version's window has for it (DPvI, QPvr, GPve, LPv2), under this window's names.
    public partial class MainWindow
    {
        internal RecycleBinCleaner.UCRecycleBin jPOD;

        // The recycle bin's card on the one-click care results.
        internal ScanItemViews.ucScanItems recycleBinScanItem;

        /// <summary>
        /// RBCleanBtn_Click: a registered copy empties the bin once the user confirms; any other
        /// copy gets the upgrade nag, as the junk and temp cleans do.
        /// </summary>
        private void RBCleanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!D6XU())
                {
                    G6Bo(cqVA.pqVB.pqWF, "UpgradeNowRecycleBinNag");
                }
                else if (Y6GT(vqdk.IqdW.LoadString("IDS_MSG_SURE_TO_CLEAN_RB")))
                {
                    CleanRecycleBin(false);
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("UCRecycleBin | RBCleanBtn_Click() | Exception - ", ex.Message);
            }
        }

        /// <summary>Empties the bin on a worker; updateView reports the clean to the scan state.</summary>
        private void CleanRecycleBin(bool updateView = true)
        {
            try
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += RecycleBinClean_DoWork;
                worker.RunWorkerAsync(updateView);
            }
            catch (Exception ex)
            {
                U62d.wV9("UCRecycleBin | RBCleanBtn_Click() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Empties the bin, lists it again and keeps what went (count tqtP, size gqtu) for the
        /// clean-completed view; the counts and sizes go to the registry as after a scan.
        /// </summary>
        private void RecycleBinClean_DoWork(object sender, DoWorkEventArgs args)
        {
            try
            {
                bool updateView = (bool)args.Argument;
                if (updateView)
                {
                    enableDisableTabs(false, true);
                }
                cqVA.pqVB.tqtP = cqVA.pqVB.pqWF;
                cqVA.pqVB.gqtu = cqVA.pqVB.NqW9;
                if (jPOD != null)
                {
                    jPOD.SetButtonsEnabled(false);
                }
                RemoveRBJunk();
                if (jPOD != null)
                {
                    jPOD.LoadRecycleBin(false);
                    jPOD.SetButtonsEnabled(true);
                }
                // What a rescan still finds was not cleaned.
                if (cqVA.pqVB.pqWF > 0 && cqVA.pqVB.tqtP > cqVA.pqVB.pqWF)
                {
                    cqVA.pqVB.tqtP = cqVA.pqVB.tqtP - cqVA.pqVB.pqWF;
                }
                else if (cqVA.pqVB.pqWF > 0 && cqVA.pqVB.pqWF >= cqVA.pqVB.tqtP)
                {
                    cqVA.pqVB.tqtP = cqVA.pqVB.pqWF - cqVA.pqVB.tqtP;
                }
                cqVA.pqVB.gqtu = Math.Max(0L, cqVA.pqVB.gqtu - cqVA.pqVB.NqW9);
                W6XH(delegate
                {
                    TbRecycleBin.Tag = null;
                    TbRecycleBin.Content = LoadCleanCompletedControl("RB", cqVA.pqVB.gqtu);
                });
                X62q.N6c4(X62q.h6cg() + 1);
                if (updateView)
                {
                    enableDisableTabs(true, true);
                }
                s6WG.E6Ww.P6WT("RecycleCount", cqVA.pqVB.pqWF, RegistryValueKind.String);
                s6WG.E6Ww.P6WT("RecycleSize", cqVA.pqVB.NqW9, RegistryValueKind.String);
                j6AJ();
            }
            catch (Exception ex)
            {
                U62d.wV9("UCRecycleBin | BgRecycleBin_Clean_DoWork() | Exception - ", ex.Message);
            }
        }

        /// <summary>RBRescanBtn_Click: lists the bin again; an empty bin says so.</summary>
        private void RBRescanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                jPOD.txtNoItemfound.Visibility = Visibility.Collapsed;
                jPOD.SetButtonsEnabled(false);
                jPOD.LoadRecycleBin(false);
                jPOD.SetButtonsEnabled(true);
                TbRecycleBin.Content = jPOD;
                displayRBProgress();
                if (cqVA.pqVB.pqWF < 1)
                {
                    jPOD.txtNoItemfound.Text = vqdk.IqdW.LoadString("IDS_MSG_RESULT_REPAIR_NO_ITEM_FOUND");
                    jPOD.txtNoItemfound.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                U62d.wV9("UCRecycleBin | RBRescanBtn_Click() | Exception - ", ex.Message);
            }
        }
    }
}
