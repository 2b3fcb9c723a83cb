/*
 * Runs the cleaning jobs for four result categories and builds the right-click menus for their
 * result grids. Each category has a starter that resets shared figures, prepares its page and
 * launches a BackgroundWorker, a DoWork handler that performs the clean off the UI thread, and a
 * RunWorkerCompleted handler that writes a summary grid, bumps counters and restores buttons. The
 * Boolean passed to RunWorkerAsync travels back through e.Result: true means a single interactive
 * clean, false means the batch started from runCleanProcess. Batch mode wraps each clean in
 * GetTotalCount(false, true) and then GetTotalCount(true, true). State is shared through gCleanVar
 * and QP1b, whose per-category status counts are compared with gCleanVar.MaxFreeCleaningCount
 * before a clean or rescan may start.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.ComponentModel;
using System.Windows.Threading;
using System.Security;
using System.Security.Principal;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using APCSC;
using System.Security.Cryptography;
using GetHWID;
using System.Web;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Windows.Media;
using System.ServiceProcess;
using System.Windows.Markup;

namespace UP29
{
    public partial class MainForm : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Zeroes g_AIPRecovSize on every call, so a positive value seen later in
        /// oBgCleanAIP_RunWorkerCompleted can only come from the clean started here. A worker is
        /// launched only when detection found at least one AIP item, and unlike CleanJunk and
        /// CleanTmpBrowse there is no confirmation prompt, even when bChk is true.
        /// </summary>
        private void CleanAIP(bool bChk = true)
        {
            try
            {
                gCleanVar.g_AIPRecovSize = 0;

                // With nothing detected no worker runs and no page is touched. Only the counter in
                // the else branch moves.
                if (gCleanVar.g_TotalAIP_Detected > 0)
                {
                    // Dispatcher.Invoke blocks until the delegate has run, so NPOH exists and its
                    // clean button is disabled before RunWorkerAsync is reached.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        if (NPOH == null)
                            NPOH = new VSSC.AIP(this);
                        NPOH.AIPCleanBtn.IsEnabled = false;
                    }));

                    // In batch mode (bChk false) GetTotalCount(false, true) opens the pair that
                    // the completed handler closes with GetTotalCount(true, true). In interactive
                    // mode only the clean statuses are reset.
                    if (!bChk)
                    {
                        GetTotalCount(false, true);
                    }
                    else
                    {
                        resetAllCleanStatusOnly();
                    }

                    BackgroundWorker oBgCleanAIP = new System.ComponentModel.BackgroundWorker();
                    oBgCleanAIP.WorkerReportsProgress = true;
                    // On a newly created worker these removals have nothing to detach, so each
                    // handler ends up attached exactly once by the additions that follow.
                    oBgCleanAIP.DoWork -= oBgCleanAIP_DoWork;
                    oBgCleanAIP.RunWorkerCompleted -= oBgCleanAIP_RunWorkerCompleted;

                    oBgCleanAIP.DoWork += oBgCleanAIP_DoWork;
                    oBgCleanAIP.RunWorkerCompleted += oBgCleanAIP_RunWorkerCompleted;
                    // The mode flag is the worker's argument. DoWork copies it into e.Result, and
                    // the completed handler reads it there to decide whether to call GetTotalCount
                    // again.
                    oBgCleanAIP.RunWorkerAsync(bChk);
                }
                else
                {
                    // The SS clean counter advances even when there was nothing to clean, matching
                    // the increment oBgCleanAIP_RunWorkerCompleted makes. A skipped AIP clean
                    // therefore counts the same as a finished one towards g_SSCleanCounter.
                    QP1b.g_SSCleanCounter = QP1b.g_SSCleanCounter + 1;
                }
            }
            catch (Exception e)
            {
                // Any failure while starting is logged, and no worker is left running because
                // RunWorkerAsync is the last step in the try block.
                IP12.ErrorLog("CleanAIP()", e.Message);
            }
        }

        /// <summary>
        /// Runs NPOH.CleanAIP on the worker thread. Because every exception is caught here, the
        /// worker always completes with e.Error null, so reading e.Result in the completed handler
        /// does not rethrow.
        /// </summary>
        void oBgCleanAIP_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (NPOH == null)
                {
                    // CleanAIP has already created the page on the UI thread before starting this
                    // worker, so this no longer runs.
                    NPOH = new VSSC.AIP(this);
                }
                // Set before the clean, so the mode flag reaches the completed handler even if
                // the clean throws.
                e.Result = e.Argument;
                // The cast is safe as long as CleanAIP is the only starter, since it always passes
                // a bool.
                NPOH.CleanAIP((bool)e.Argument);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanAIP_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Runs after the AIP worker finishes, on the thread that started it when that thread has a
        /// dispatcher. It puts the AIP page back into its idle state: clean enabled, rescan shown,
        /// stop hidden and data cleared. It writes a summary only when g_AIPRecovSize is positive,
        /// and always counts the clean in g_SSCleanCounter.
        /// </summary>
        void oBgCleanAIP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                String ResultItemCount;
                if (NPOH == null)
                {
                    NPOH = new VSSC.AIP(this);
                }
                NPOH.AIPCleanBtn.IsEnabled = true;
                NPOH.AIPRescanBtn.Visibility = System.Windows.Visibility.Visible;
                NPOH.AIPStopScanBtn.Visibility = System.Windows.Visibility.Collapsed;
                NPOH.ClearData();
                // A value of zero, for example when the clean removed nothing, skips the summary
                // and leaves TbIdentityProtection showing whatever it held before.
                if (gCleanVar.g_AIPRecovSize > 0)
                {
                    // The AIP page is placed in the tab while FormatFileSize runs. The summary
                    // grid then replaces it further down.
                    TbIdentityProtection.Content = NPOH;
                    FormatFileSize();

                    ResultItemCount = string.Format(
                                                           LocResouce.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS")
                                                           , Convert.ToString(gCleanVar.g_AIPRecovSize)
                                                           );
                    // Chooses the plural resource when more than one item was repaired. Inside the
                    // positive check the singular one is used only when the value is exactly 1,
                    // for example 1 gives IDS_MSG_RESULT_REPAIR_ITEM and 3 gives
                    // IDS_MSG_RESULT_REPAIR_ITEMS.
                    if (gCleanVar.g_AIPRecovSize > 1)
                    {
                        ResultItemCount = string.Format(
                                                               LocResouce.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS")
                                                               , Convert.ToString(gCleanVar.g_AIPRecovSize)
                                                               );
                    }
                    else
                    {
                        ResultItemCount = string.Format(
                                                               LocResouce.LoadString("IDS_MSG_RESULT_REPAIR_ITEM")
                                                               , Convert.ToString(gCleanVar.g_AIPRecovSize)
                                                               );
                    }

                    // The summary is always built with the fixed size text "0 bytes", whatever
                    // g_AIPRecovSize holds.
                    TbIdentityProtection.Content = CreateSummaryDataGrid("AIP", "0 bytes");

                    // g_TotalScanCounter grows only on the path where something was recovered.
                    QP1b.g_TotalScanCounter += 1;
                }
                QP1b.g_SSCleanCounter += 1;

                InvokeOnUIThread(new Action(() =>
                {
                    DoEventsMainWindow();
                }));

                // Only the batch path, which passed false, closes its GetTotalCount pair here.
                // Interactive cleans skip this call.
                if (!(bool)e.Result)
                {
                    GetTotalCount(true, true);
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanAIP_RunWorkerCompleted()", ex.Message);
            }
        }

        private void AIPStopScanBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stopping is delegated entirely to StopAIPScan. This handler only guards against
                // and logs exceptions.
                StopAIPScan();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("AIPStopScanBtn_Click()", ex.Message);
            }
        }

        private void btnRescan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The nag replaces the rescan only when all four status counts have reached the
                // limit. For example, with a limit of 1 and counts of 1, 1, 1 and 0, the last test
                // fails and Rescan(true) runs.
                if(QP1b.g_SSCleanStatus >= gCleanVar.MaxFreeCleaningCount && 
                    QP1b.g_TempCleanStatus >= gCleanVar.MaxFreeCleaningCount && 
                    QP1b.g_JunkCleanStatus >= gCleanVar.MaxFreeCleaningCount && 
                    QP1b.g_RCPCleanStatus >= gCleanVar.MaxFreeCleaningCount)
                {
                    NagShow(eTrialNag.FreeTrialOver);
                    return;
                }

                Rescan(true);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("btnRescan_Click()", ex.Message);
            }
        }

        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the free-trial-over nag unconditionally, with no license or counter check.
                NagShow(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("btnRescan_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Pumps the main window's pending UI work through DoEventsMainWindow on the UI thread. It
        /// is called when the batch clean starts.
        /// </summary>
        private void startAllGifWhileCleaning()
        {
            try
            {
                InvokeOnUIThread(new Action(() =>
                {
                    DoEventsMainWindow();
                }));
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("startAllGifWhileCleaning()", ex.Message);
            }
        }

        private void btnCleanNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An expired system skips all of the branches below and falls through to the
                // free-trial-over nag. Every unexpired path returns before reaching it.
                if(!gCleanVar.objSystemInfo.IsExpired())
                {
                    if (gOSInfo.g_bFreeCleanCheck)
                    {
                        // The clean is diverted to ResetUserStatus(true) only when both markers
                        // differ from 1. If either the free-clean flag is "1" or the machine info
                        // reports 1, the clean runs.
                        if (FreeCleanInfo.GetFreeCleanFlag() != "1" &&
                            gCleanVar.objMachineInfo.IsServerInformedForFreeCleaning != 1)
                        {
                            ResetUserStatus(true);
                        }
                        else
                        {
                            runCleanProcess();
                        }
                    }
                    else
                    {
                        runCleanProcess();
                    }                        
                    return;
                }

                NagShow(eTrialNag.FreeTrialOver);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("btnCleanNow_Click()", ex.Message);
            }
        }

        /// <summary>
        /// Confirms, then starts the batch clean. A backup worker runs first, and its completed
        /// handler launches each category's clean in batch mode.
        /// </summary>
        private void runCleanProcess()
        {
            try
            {
                MessageBoxResult PromptResult = APCMsgBox.PelrevoMsgBox.Show(this,
                                                          LocResouce.LoadString("IDS_MSG_DeleteFile_All"),
                                                          gOSInfo.g_strHomeTitle,
                                                          MessageBoxButton.YesNo, APCMsgBox.PelrevoMsgBox.MessageBoxImage.Question, false);
                // Any answer other than Yes leaves everything untouched.
                if (PromptResult == MessageBoxResult.Yes)
                {
                    // The statuses are reset and the opening GetTotalCount(false, true) call is
                    // made before the backup starts. The stop button stays hidden until the backup
                    // worker completes and shows it again.
                    FreeNag();
                    resetAllCleanStatusOnly();
                    GetTotalCount(false, true);                    
                    DPOF.btnStopScan.Visibility = Visibility.Collapsed;

                    BackgroundWorker oBgCreateBackUp = new BackgroundWorker();
                    oBgCreateBackUp.DoWork += oBgCreateBackUp_DoWork;
                    oBgCreateBackUp.RunWorkerCompleted += oBgCreateBackUp_RunWorkerCompleted;
                    // The backup DoWork handler does not read e.Argument.
                    oBgCreateBackUp.RunWorkerAsync(1000);                    
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("runCleanProcess(): ", ex.Message);
            }
        }

        /// <summary>
        /// Runs CreateBackupAndIndividualClean on the worker thread. Failures are caught and
        /// logged, so the completed handler still runs and the category cleans still start after a
        /// failed backup.
        /// </summary>
        private void oBgCreateBackUp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CreateBackupAndIndividualClean();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCreateBackUp_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Starts the batch clean once the backup step is over. Each category starter is called
        /// with false, so none of them prompts and each one closes its own GetTotalCount pair when
        /// its worker completes.
        /// </summary>
        private void oBgCreateBackUp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                startAllGifWhileCleaning();
                DPOF.btnStopScan.Visibility = Visibility.Visible;
                // The stop flag is cleared before any clean starts. Otherwise a stop left over
                // from an earlier run would make DeleteAllItems_SC, RemoveTempFiles and the
                // completed handlers treat this run as stopped.
                gCleanVar.g_StopWorcker = false;

                // Restarts the SS counter. Each junk, temp and AIP completion, and a CleanAIP call
                // that finds nothing, adds one to it.
                QP1b.g_SSCleanCounter = 0;
                
                resetAllCleanStatusOnly();

                // CleanJunk and CleanTmpBrowse return as soon as their workers start, or straight
                // away when their status count is at the limit. The cleans therefore overlap, and
                // their completed handlers may run in any order.
                CleanJunk(false);
                CleanTmpBrowse(false);
                StartRCPClean(false, true);

                RefreshHomeScreen(true);

                // AIP is cleaned only on a registered, unexpired system or a FullTrial
                // installation. NL_ONE_TIME_EMAIL_REGISTER gets only the nag count check, and any
                // other license type gets neither.
                if (gCleanVar.objSystemInfo.IsRegistered() && !gCleanVar.objSystemInfo.IsExpired())
                {
                    NagCountChk(false);
                    CleanAIP(false);
                }
                else
                {
                    SetupType eInstallationType = gCleanVar.GetGlobalLicenseType();
                    if(eInstallationType == SetupType.FullTrial)
                    {
                        NagCountChk(false);
                        CleanAIP(false);
                    }
                    else if (eInstallationType == SetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        NagCountChk(false);
                    }
                }             
                
                // Runs right after the cleans are started, before any of their completed handlers,
                // each of which calls it again.
                CheckForFreeTrialCount();                
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCreateBackUp_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Cleans the junk category. bChk true is the interactive path, which resets statuses and
        /// asks for confirmation. bChk false is the batch path, which does neither.
        /// </summary>
        void CleanJunk(Boolean bChk = true)
        {
            try
            {
                // The recovered size is zeroed before the limit check, so it also reads 0 when the
                // clean is refused.
                gCleanVar.g_JunkTotalSizeRecovered = 0;

                // Once g_JunkCleanStatus reaches MaxFreeCleaningCount, this returns without a
                // prompt, a worker or a UI change.
                if (QP1b.g_JunkCleanStatus >= gCleanVar.MaxFreeCleaningCount)
                {
                    return;
                }

                if (bChk)
                {
                    resetAllCleanStatusOnly();
                    MessageBoxResult PromptResult = APCMsgBox.PelrevoMsgBox.Show(this,
                                                            LocResouce.LoadString("STR_MSG_CLEANING_Junk"),
                                                            gOSInfo.g_strHomeTitle,
                                                            MessageBoxButton.YesNo);
                    // Any result other than No continues with the clean.
                    if (PromptResult == MessageBoxResult.No)
                        return;
                    // The stop and rescan buttons are switched only when the junk page already
                    // exists. A page created just below starts with its default buttons.
                    if (pPOx != null)
                    {
                        pPOx.JunkRescanBtn.Visibility = Visibility.Collapsed;
                        pPOx.JunkStopScanBtn.Visibility = Visibility.Visible;
                        pPOx.JunkStopScanText.Text = LocResouce.LoadString("IDS_MSG_Cancel_Clean");
                    }
                }

                if (pPOx == null)
                {
                    pPOx = new VSSC.ConJunkScan();
                }

                // Blanks the previous results and disables cleaning while the worker runs. The
                // completed handler decides whether cleaning is enabled again.
                pPOx.JunkCleanBtn.IsEnabled = false;

                pPOx.txtJunkEntries.Text = "";
                pPOx.tbJunkTotalSize.Text = "";
                pPOx.tbRecoverspace.Text = ""; 
                pPOx.JunkResultListView.ItemsSource = null;

                TbJunkCleaner.Content = pPOx;

                pPOx.ClearData();

                // txtJunkEntries stays collapsed until the completed handler makes it visible
                // again.
                Dispatcher.Invoke(new Action(() =>
                {
                    txtJunkEntries.Visibility = Visibility.Collapsed;
                }));

                BackgroundWorker oBgCleanJunk = new System.ComponentModel.BackgroundWorker();
                oBgCleanJunk.WorkerReportsProgress = true;
                oBgCleanJunk.DoWork += oBgCleanJunk_DoWork;
                oBgCleanJunk.RunWorkerCompleted += oBgCleanJunk_RunWorkerCompleted;
                // The mode flag rides through the worker as its argument and comes back as
                // e.Result.
                oBgCleanJunk.RunWorkerAsync(bChk);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("CleanJunk() ", ex.Message);
            }
        }

        /// <summary>
        /// Snapshots the totals before deleting. If the run is stopped, the completed handler
        /// subtracts what is still left from these snapshots.
        /// </summary>
        private void oBgCleanJunk_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // QP1b.g_JunkTotalSizeCleaned stays at zero until the completed handler copies the
                // final recovered size into it.
                QP1b.g_JunkTotalSizeCleaned = 0;

                gCleanVar.g_JunkTotalSizeRecovered = gCleanVar.g_SCTotalFilesSize;
                gCleanVar.g_RecoverSpaceSize = gCleanVar.g_JunkTotalCleanableSize;

                // Set before the delete, so the flag reaches the completed handler even if
                // DeleteAllItems_SC throws.
                e.Result = e.Argument;

                DeleteAllItems_SC((bool)e.Argument);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanJunk_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Shows the registration nag, then records "UpgradeNowFromHome" in sP1S.
        /// strCleanMasterShowHideTab receives that value, so the assignment must stay ahead of that
        /// call.
        /// </summary>
        private void btnBuyNow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                NagShow(eTrialNag.NagRegistration, AppActions.Show.ToString());
                sP1S = "UpgradeNowFromHome";
                strCleanMasterShowHideTab(sP1S, DP1D);
                ResetUserStatus(false);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("btnBuyNow_Click_1()", ex.Message);
            }
        }

        private void APCTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Writes a fixed entry through IP12.ErrorLog on every selection change. Nothing
                // else happens.
                IP12.ErrorLog("APCTabControl_SelectionChanged():", "Called Hua h");
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("APCTabControl_SelectionChanged()", ex.Message);
            }
        }

        private void pnlNotRegister_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clicking the not-registered panel opens the UnlockProVersion nag.
                NagShow(eTrialNag.UnlockProVersion);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("pnlNotRegister_MouseLeftButtonDown()", ex.Message);
            }
        }

        private void lblMoreDetailsRCP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The RCP and Temp "more details" labels both open the RCP card, passing null sender
            // and arguments.
            bSelectedRCPCard_Click(null, null);
        }

        private void lblMoreDetailsTemp_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bSelectedRCPCard_Click(null, null);
        }

        private void lblMoreDetailsJunk_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The Junk and AIP "more details" labels both open the SC card.
            bSelectedSCCard_Click(null, null);
        }

        private void lblMoreDetailsAIP_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            bSelectedSCCard_Click(null, null);
        }

        /// <summary>
        /// Finishes a junk clean: it works out the recovered size, replaces the tab content with
        /// the "SC" summary, advances the SS counter and g_JunkCleanStatus, and returns the junk
        /// page to its scan state.
        /// </summary>
        void oBgCleanJunk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                long lRecoverSpaceSize;
                if (pPOx == null)
                {
                    pPOx = new VSSC.ConJunkScan();
                }

                // These two calls run before the stop adjustment below, so they see the totals as
                // DoWork and DeleteAllItems_SC left them.
                ResetJunkRecoveredData();
                UpdateJunkDashBoardDetails();

                if(gCleanVar.g_StopWorcker)
                {
                    // On a stopped run the recovered figure becomes the distance between the
                    // snapshot and what is still left. For example, a snapshot of 500 with 120
                    // still counted gives 380. Math.Abs keeps the result non-negative whichever
                    // value is larger.
                    gCleanVar.g_JunkTotalSizeRecovered = Math.Abs(gCleanVar.g_JunkTotalSizeRecovered - gCleanVar.g_SCTotalFilesSize);
                    gCleanVar.g_RecoverSpaceSize = Math.Abs(gCleanVar.g_RecoverSpaceSize - gCleanVar.g_JunkTotalCleanableSize);
                }

                lRecoverSpaceSize = (long)gCleanVar.g_RecoverSpaceSize;
                // The size shown is passed through getRecoverSpaceSizeLite only when g_bIsColapsed
                // is set and the system is unregistered or expired. Otherwise the raw value is
                // formatted.
                if (gCleanVar.g_bIsColapsed)
                {
                    if (gCleanVar.objSystemInfo.IsRegistered() == false || gCleanVar.objSystemInfo.IsExpired())
                    {
                        lRecoverSpaceSize = CleanSummary.getRecoverSpaceSizeLite(lRecoverSpaceSize);
                    }
                }
                // The QP1b copy is taken after the stop adjustment, so it holds the adjusted
                // figure.
                QP1b.g_JunkTotalSizeCleaned = gCleanVar.g_JunkTotalSizeRecovered;
                TbJunkCleaner.Tag = null;
                TbJunkCleaner.Content = CreateSummaryDataGrid("SC", GCleaner.FormatBytes(lRecoverSpaceSize));

                QP1b.g_SSCleanCounter = QP1b.g_SSCleanCounter + 1;

                InvokeOnUIThread(new Action(() =>
                {
                    DoEventsMainWindow();
                    txtJunkEntries.Visibility = Visibility.Visible;                  
                }));

                // Only the batch path closes its GetTotalCount pair here.
                if (!(bool)e.Result)
                {
                    GetTotalCount(true, true);
                }

                // Each completed junk clean counts once towards the free limit. For example, with
                // a limit of 2, a third CleanJunk call returns at its status check.
                QP1b.g_JunkCleanStatus = QP1b.g_JunkCleanStatus + 1;

                if (pPOx != null)
                {
                    pPOx.JunkRescanBtn.Visibility = Visibility.Visible;
                    pPOx.JunkStopScanBtn.Visibility = Visibility.Collapsed;
                    pPOx.JunkStopScanText.Text = LocResouce.LoadString("IDS_MSG_Cancel_Scan");
                    // After a finished run that was not stopped, DeleteAllItems_SC has cleared
                    // MPJt, so the clean button stays disabled. After a stop MPJt keeps its
                    // entries and the button is enabled again.
                    if (MPJt.Count > 0)
                    {
                        pPOx.JunkCleanBtn.IsEnabled = true;
                    }
                    else
                    {
                        pPOx.JunkCleanBtn.IsEnabled = false;
                    }
                }

                CheckForFreeTrialCount();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanJunk_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Does the junk delete on the worker thread. A g_SCTotalFilesSize of zero or less skips
        /// everything here, including the batch-mode GetTotalCount call, although the completed
        /// handler still runs.
        /// </summary>
        void DeleteAllItems_SC(bool blChk)
        {
            try
            {
                if (gCleanVar.g_SCTotalFilesSize > 0)
                {
                    if (!blChk)
                    {
                        GetTotalCount(false, true);
                    }

                    // Both lists are emptied before the preparation calls and are later passed to
                    // SC.DeleteAllItems.
                    HPJz.Clear();
                    DP3W.Clear();

                    // Resets the deleted-size total and RPJf before the clean, the same way
                    // RemoveTempFiles does.
                    gCleanVar.g_TotalFilesSizeDeleted = 0;
                    RPJf = false;

                    PrepareSCClean();
                    LoadSCExclusions();

                    try
                    {
                        ScanResults.JunkFiles.Clear();
                        ScanResults.JunkDatabases.Clear();

                        Setup_SC();
                        CCleaner SC = new CCleaner();

                        // With g_IsCare set, both lists are emptied again right before
                        // DeleteAllItems, so that call receives them empty.
                        if (gCleanVar.g_IsCare)
                        {
                            HPJz.Clear();
                            DP3W.Clear();
                        }

                        SC.DeleteAllItems(HPJz, DP3W);
                        SC = null;
                        // The size and the result list are cleared only after DeleteAllItems
                        // returns and the run was not stopped. If it throws, the inner catch
                        // leaves both as they were.
                        if (!gCleanVar.g_StopWorcker)
                        {
                            gCleanVar.g_SCTotalFilesSize = 0;
                            MPJt.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the delete itself are logged under the "- inner" tag. Errors
                        // from the preparation steps reach the outer catch.
                        IP12.ErrorLog("deleteAllItems_SC() - inner", ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("deleteAllItems_SC()", ex.Message);
            }
        }

        /// <summary>
        /// Cleans the temp category with the same flow as CleanJunk, including the status limit,
        /// the prompt on the interactive path and the mode flag carried through the worker. The
        /// batch-mode GetTotalCount(false, true) call is made in the DoWork handler rather than in
        /// the clean routine.
        /// </summary>
        private void CleanTmpBrowse(Boolean bChk = true)
        {
            try
            {
                // Zeroed before the limit check, so it reads 0 even when the clean is refused.
                gCleanVar.g_TotalFilesSizeRemoved = 0;

                if (QP1b.g_TempCleanStatus >= gCleanVar.MaxFreeCleaningCount)
                {
                    return;
                }

                if (bChk)
                {
                    resetAllCleanStatusOnly();
                    MessageBoxResult PromptResult = APCMsgBox.PelrevoMsgBox.Show(this,
                                                            LocResouce.LoadString("IDS_MSG_DeleteFile_All"),
                                                            gOSInfo.g_strHomeTitle,
                                                            MessageBoxButton.YesNo);
                    // Only an explicit No cancels the clean.
                    if (PromptResult == MessageBoxResult.No)
                        return;

                    if (uPOZ != null)
                    {
                        uPOZ.TempRescanBtn.Visibility = Visibility.Collapsed;
                        uPOZ.TempStopScanBtn.Visibility = Visibility.Visible;
                        uPOZ.TempStopScanText.Text = LocResouce.LoadString("IDS_MSG_Cancel_Clean");
                    }
                }

                if (uPOZ == null)
                {
                    uPOZ = new VSSC.ConTempScan();
                }

                uPOZ.TempCleanBtn.IsEnabled = false;

                uPOZ.txtTempEntries.Text = "";
                uPOZ.tbTempTotalSize.Text = "";
                uPOZ.tbRecoverspaceTemp.Text = "";
                uPOZ.TempResultListView.ItemsSource = null;

                TbTempFiles.Content = uPOZ;

                // Pumps pending window work and hides txtTempEntries synchronously before the
                // worker starts.
                Dispatcher.Invoke(new Action(() =>
                {
                    DoEventsMainWindow();
                    txtTempEntries.Visibility = Visibility.Collapsed;
                }));

                BackgroundWorker oBgCleanTemp = new System.ComponentModel.BackgroundWorker();
                oBgCleanTemp.WorkerReportsProgress = true;

                oBgCleanTemp.DoWork += oBgCleanTemp_DoWork;
                oBgCleanTemp.RunWorkerCompleted += oBgCleanTemp_RunWorkerCompleted;
                oBgCleanTemp.RunWorkerAsync(bChk);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("CleanTempFile() ", ex.Message);
            }
        }

        /// <summary>
        /// Snapshots the temp totals and then removes the files on the worker thread. Unlike the
        /// junk path, the GetTotalCount call happens here even when there is nothing to remove.
        /// </summary>
        private void oBgCleanTemp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                gCleanVar.g_TotalFilesSizeRemoved = gCleanVar.g_TotalTempFileSize;
                gCleanVar.g_TempFilesSizeCleaned = gCleanVar.g_TempTotalCleanableSize;

                if (!(bool)e.Argument)
                {
                    GetTotalCount(false, true);
                }

                // e.Result is set after GetTotalCount, so the flag reaches the completed handler
                // whenever only RemoveTempFiles fails.
                e.Result = e.Argument;

                RemoveTempFiles();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanTemp_DoWork()", ex.Message);
            }
        }

        /// <summary>
        /// Finishes a temp clean in the same steps as the junk completed handler, using the temp
        /// totals, the "Temp" summary, g_TempCleanStatus and TPJc.
        /// </summary>
        private void oBgCleanTemp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (uPOZ == null)
                {
                    uPOZ = new VSSC.ConTempScan();
                }

                ResetRecoveredData();
                UpdateCleanerDashBoardDetails();

                if(gCleanVar.g_StopWorcker)
                {
                    // On a stopped run each figure becomes the snapshot minus what is still
                    // counted, made non-negative. For example, a snapshot of 800 with 300 left
                    // gives 500.
                    gCleanVar.g_TotalFilesSizeRemoved = Math.Abs(gCleanVar.g_TotalFilesSizeRemoved - gCleanVar.g_TotalTempFileSize);
                    gCleanVar.g_TempFilesSizeCleaned = Math.Abs(gCleanVar.g_TempFilesSizeCleaned - gCleanVar.g_TempTotalCleanableSize);
                }

                // The displayed size comes from the cleanable-size snapshot, not from
                // g_TotalFilesSizeRemoved.
                long lRecoverSpaceSize = gCleanVar.g_TempFilesSizeCleaned;
                if (gCleanVar.g_bIsColapsed)
                {
                    if (gCleanVar.objSystemInfo.IsRegistered() == false || gCleanVar.objSystemInfo.IsExpired())
                    {
                        lRecoverSpaceSize = CleanSummary.getRecoverSpaceSizeLite(lRecoverSpaceSize);
                    }
                }
                TbTempFiles.Tag = null;
                TbTempFiles.Content = CreateSummaryDataGrid("Temp", GCleaner.FormatBytes(lRecoverSpaceSize));

                QP1b.g_SSCleanCounter = QP1b.g_SSCleanCounter + 1;

                InvokeOnUIThread(new Action(() =>
                {
                    DoEventsMainWindow();
                }));

                if (!(bool)e.Result)
                {
                    GetTotalCount(true, true);
                }

                // Counts this clean towards the limit that CleanTmpBrowse and btnRescan_Click
                // check.
                QP1b.g_TempCleanStatus = QP1b.g_TempCleanStatus + 1;

                if (uPOZ != null)
                {
                    uPOZ.TempRescanBtn.Visibility = Visibility.Visible;
                    uPOZ.TempStopScanBtn.Visibility = Visibility.Collapsed;
                    uPOZ.TempStopScanText.Text = LocResouce.LoadString("IDS_MSG_Cancel_Scan");
                    // TPJc is cleared by RemoveTempFiles only on an unstopped run, so the clean
                    // button comes back only after a stop.
                    if (TPJc.Count > 0)
                    {
                        uPOZ.TempCleanBtn.IsEnabled = true;
                    }
                    else
                    {
                        uPOZ.TempCleanBtn.IsEnabled = false;
                    }
                }
               
                CheckForFreeTrialCount();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("oBgCleanTemp_RunWorkerCompleted()", ex.Message);
            }
        }

        /// <summary>
        /// Prepares yP3P through SetupTempFiles and passes it to CleanTempFiles. No size check
        /// guards it, unlike DeleteAllItems_SC.
        /// </summary>
        void RemoveTempFiles()
        {
            try
            {
                yP3P.Clear();

                gCleanVar.g_TotalFilesSizeDeleted = 0;
                RPJf = false;

                SetupTempFiles();

                try
                {
                    ScanResults.TempFiles.Clear();
                    CCleaner objTemp = new CCleaner();
                    // With g_IsCare set, yP3P is emptied after setup, so CleanTempFiles receives
                    // an empty list.
                    if (gCleanVar.g_IsCare)
                    {
                        yP3P.Clear();
                    }
                    objTemp.CleanTempFiles(yP3P);
                    objTemp = null;

                    // Reset only after CleanTempFiles returns and the run was not stopped. If it
                    // throws, the size and TPJc keep their values.
                    if (!gCleanVar.g_StopWorcker)
                    {
                        gCleanVar.g_TotalTempFileSize = 0;
                        TPJc.Clear();
                    }
                }
                catch (Exception ex)
                {
                    IP12.ErrorLog("RemoveTempFiles() - inner", ex.Message);
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("RemoveTempFiles()", ex.Message);
            }
        }

        /// <summary>
        /// Builds a three-item menu for RCP rows. When _bRCPDisabled is true, the GotoKey and
        /// AddtoExclusion items are disabled and get no Click handler, while the description item
        /// stays active. An exception returns whatever has been added so far, never null.
        /// </summary>
        private ContextMenu f_FillRCPContextMenuList(Boolean _bRCPDisabled = false)
        {
            ContextMenu _cm = new ContextMenu();
            try
            {
                List<MenuItem> ListObjMenu = new List<MenuItem>();
                MenuItem myMenuItem = new MenuItem();
                myMenuItem.Header = LocResouce.LoadString("IDS_MSG_DATAGRIDROW_CONTEXT_MENU_RCP_GOTOKEY");
                myMenuItem.Name = "GotoKey";
                if (_bRCPDisabled)
                    myMenuItem.IsEnabled = false;
                else
                    myMenuItem.Click += m_GotoKey;
                MenuItem myMenuItem1 = new MenuItem();
                myMenuItem1.Header = LocResouce.LoadString("IDS_MSG_DATAGRIDROW_CONTEXT_MENU_RCP_Copy_Description");
                myMenuItem1.Name = "CopyDescription";
                // This item's handler is m_GotoFolder, which copies the selected row's ItemKey to
                // the clipboard.
                myMenuItem1.Click += m_GotoFolder;

                MenuItem myMenuItem2 = new MenuItem();
                myMenuItem2.Header = LocResouce.LoadString("IDS_MSG_DATAGRIDROW_CONTEXT_MENU_RCP_ADDTOEXCLUSION");
                myMenuItem2.Name = "AddtoExclusion";
                if (_bRCPDisabled)
                    myMenuItem2.IsEnabled = false;
                else
                    myMenuItem2.Click += m_GotoExclusion;

                ListObjMenu.Add(myMenuItem);
                ListObjMenu.Add(myMenuItem1);
                ListObjMenu.Add(myMenuItem2);
                // Items appear in list order: GotoKey, the description copy, then AddtoExclusion.
                foreach (MenuItem o in ListObjMenu)
                {
                    _cm.Items.Add(o);
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("f_FillRCPContextMenuList() ", ex.Message);
            }

            return _cm;
        }

        /// <summary>
        /// Reads the key, value name and product type from the first selected cell's RCPResult and
        /// hands them to Regedit. Nothing opens without a selection or when the key is empty, and
        /// an item that is not an RCPResult makes the cast throw into the catch.
        /// </summary>
        void m_GotoKey(object sender, RoutedEventArgs e)
        {
            try
            {
                String _strSelectedRow = string.Empty;
                String _strSelectedValueName = string.Empty;
                int _intSelectedType = 0;

                if (SPOL.RCPResultListView.SelectedCells.Count > 0)
                {
                    Microsoft.Windows.Controls.DataGridCellInfo _selCell = SPOL.RCPResultListView.SelectedCells[0];

                    _strSelectedRow = ((RCPResult)(_selCell.Item)).ItemKey;

                    
                    _selCell = SPOL.RCPResultListView.SelectedCells[0];

                    _strSelectedValueName = ((RCPResult)(_selCell.Item)).ItemValueName;

                    
                    _selCell = SPOL.RCPResultListView.SelectedCells[0];

                    _intSelectedType = ((RCPResult)(_selCell.Item)).getProdType();

                    if (!String.IsNullOrEmpty(_strSelectedRow))
                    {
                        ExtensionMethods.minUtilities.Regedit(new StringBuilder(_strSelectedRow), new StringBuilder(_strSelectedValueName), _intSelectedType);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("m_GotoKey() ", ex.Message);
            }
        }

        /// <summary>
        /// Copies the selected row's ItemKey to the clipboard through the jP3m field. With no
        /// selection, the value jP3m already holds is copied.
        /// </summary>
        void m_GotoFolder(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SPOL.RCPResultListView.SelectedCells.Count > 0)
                {
                    Microsoft.Windows.Controls.DataGridCellInfo _selCell = SPOL.RCPResultListView.SelectedCells[0];

                    jP3m = ((RCPResult)(_selCell.Item)).ItemKey;
                }
                    System.Windows.Clipboard.SetText(jP3m);
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("m_GotoFolder() ", ex.Message);
            }
        }

        void m_GotoExclusion(object sender, RoutedEventArgs e)
        {
            try
            {
                // gP1B is set before addtoRCPExclusionList runs, so that call sees it as true.
                gP1B = true;
                addtoRCPExclusionList();
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("m_GotoExclusion() ", ex.Message);
            }
        }

        /// <summary>
        /// Chooses the result grid's context menu at the moment of the right click. It finds the
        /// cell under the pointer, then, by the current category in tPOh, either installs a fresh
        /// menu or sets ContextMenu to null so that no menu opens for that click.
        /// </summary>
        private void dgCleanup_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            Microsoft.Windows.Controls.DataGrid _dgCleanup;
            Microsoft.Windows.Controls.DataGridCell __cell = null;
           
            try
            {                    
                resetCleanAllBtnAnimation();
                _dgCleanup = sender as Microsoft.Windows.Controls.DataGrid;
                
                try
                {
                    // HitTest returns null when nothing is hit, and then _r.VisualHit throws. The
                    // inner catch logs this and leaves __cell null, which clears the menu below.
                    HitTestResult _r = VisualTreeHelper.HitTest(sender as Visual, e.GetPosition(sender as IInputElement));
                    DependencyObject _dep = VisualTreeHelper.GetParent(_r.VisualHit);
                    // Walks up the visual tree until it meets the DataGridCell that contains the
                    // hit. A click on a header or on empty space ends with null.
                    while (_dep != null && !(_dep is Microsoft.Windows.Controls.DataGridCell))
                    {
                        _dep = VisualTreeHelper.GetParent(_dep);
                    }
                    __cell = _dep as Microsoft.Windows.Controls.DataGridCell;
                }
                catch (Exception ex)
                {
                    IP12.ErrorLog("dg_MouseRightButtonUp() - Inner", ex.Message);
                }

                if (tPOh == eScannerCategory.RCP)
                {
                    if (CleanSummary.g_RCPItemCount > 0)
                    {
                        if (__cell != null)
                        {
                            RCPResult _record = (RCPResult)__cell.DataContext;

                            // ItemScanArea is compared in lower case, so "Shortcuts" and
                            // "SHORTCUTS" both get the menu with its key and exclusion items
                            // disabled.
                            if (_record != null && _record.ItemScanArea.ToLower() == "shortcuts")
                            {
                                _dgCleanup.ContextMenu = f_FillRCPContextMenuList(true);
                            }
                            else
                            {
                                _dgCleanup.ContextMenu = f_FillRCPContextMenuList(false);
                            }
                        }
                        else
                        {
                            _dgCleanup.ContextMenu = null;
                        }
                    }
                    else
                    {
                        _dgCleanup.ContextMenu = null;
                    }
                }
                else if (tPOh == eScannerCategory.Junk)
                {
                    if (MPJt.Count > 0)
                    {
                        if (__cell != null)
                        {
                            FileResult _record = (FileResult)__cell.DataContext;
                            if (_record != null)
                            {
                                // DNS Cache and Clipboard rows never get a menu. The test uses
                                // ItemScanArea, while the checks after it use ScanArea.
                                if (_record.ItemScanArea == "DNS Cache" || _record.ItemScanArea == "Clipboard")
                                {
                                    _dgCleanup.ContextMenu = null;
                                    return;
                                }

                                if (IsCCleanerScanArea(_record.ScanArea))
                                {
                                    _dgCleanup.ContextMenu = null;
                                    return;
                                }
                                
                                String _strScanArea = _record.ScanArea;
                                String _strFilePath = _record.GetFilePath();
                                try
                                {
                                    // A row with a scan area gets the menu only when its file
                                    // exists on disk. A row with an empty scan area gets it
                                    // without any file check.
                                    if (!String.IsNullOrEmpty(_strScanArea))
                                    {                                                                              
                                        // FileInfo throws on a null, empty or malformed path, and
                                        // the catch then clears the menu. An empty path under a
                                        // non-empty scan area therefore shows no menu.
                                        FileInfo _file = new FileInfo(_strFilePath);
                                        if (_file.Exists)
                                        {
                                            _dgCleanup.ContextMenu = f_FillContextMenuList();
                                        }
                                        else
                                        {
                                            _dgCleanup.ContextMenu = null;
                                        }
                                    }
                                    else
                                    {
                                        _dgCleanup.ContextMenu = f_FillContextMenuList();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _dgCleanup.ContextMenu = null;
                                }
                            }
                            else
                            {
                                // A cell whose DataContext is null still receives the full file
                                // menu.
                                _dgCleanup.ContextMenu = f_FillContextMenuList();
                            }
                        }
                        else
                        {
                            _dgCleanup.ContextMenu = null;
                        }
                    }
                    else
                    {
                        _dgCleanup.ContextMenu = null;
                    }
                }
                else if (tPOh == eScannerCategory.Temp)
                {
                    // Same rules as the junk branch, gated on TPJc instead of MPJt.
                    if (TPJc.Count > 0)
                    {
                        if (__cell != null)
                        {
                            FileResult _record = (FileResult)__cell.DataContext;
                            if (_record != null)
                            {
                                if (_record.ItemScanArea == "DNS Cache" || _record.ItemScanArea == "Clipboard")
                                {
                                    _dgCleanup.ContextMenu = null;
                                    return;
                                }

                                if (IsCCleanerScanArea(_record.ScanArea))
                                {
                                    _dgCleanup.ContextMenu = null;
                                    return;
                                }

                                String _strScanArea = _record.ScanArea;
                                String _strFilePath = _record.GetFilePath();
                                try
                                {
                                    if (!String.IsNullOrEmpty(_strScanArea))
                                    {
                                        FileInfo _file = new FileInfo(_strFilePath);
                                        if (_file.Exists)
                                        {
                                            _dgCleanup.ContextMenu = f_FillContextMenuList();
                                        }
                                        else
                                        {
                                            _dgCleanup.ContextMenu = null;
                                        }
                                    }
                                    else
                                    {
                                        _dgCleanup.ContextMenu = f_FillContextMenuList();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    _dgCleanup.ContextMenu = null;
                                }
                            }
                            else
                            {
                                _dgCleanup.ContextMenu = f_FillContextMenuList();
                            }
                        }
                        else
                        {
                            _dgCleanup.ContextMenu = null;
                        }
                    }
                    else
                    {
                        _dgCleanup.ContextMenu = null; 
                    }
                }
                else
                {
                    // Categories other than RCP, Junk and Temp never get a menu.
                    _dgCleanup.ContextMenu = null;                    
                }
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("dg_MouseRightButtonUp() ", ex.Message);
            }
        }

        private void btnRegisternow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Records "UpgradeNowFromSetting" in sP1S before the nag panels are reset and the
                // left panel is shown.
                sP1S = "UpgradeNowFromSetting";
                ResetNagPanels();
                ShowHidePanel("LeftPanel");
            }
            catch (Exception ex)
            {
                IP12.ErrorLog("btnRegisternow_Click_1()", ex.Message);
            }
        }
    }
}
