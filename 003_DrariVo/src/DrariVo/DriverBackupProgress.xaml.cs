using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using DrariVo;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for DriverBackupProgress.xaml
    /// </summary>
    public partial class DriverBackupProgress : System.Windows.Window
    {
        #region REGIONS
        /// <summary>
        /// A WinForms timer raises Tick on the thread that started it, so TimerRestart must run on
        /// the UI thread for PrintTimer to touch controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Seconds left before the automatic reboot. It is never reset, so a second call to
        /// TimerRestart on the same window resumes from where the countdown stopped.
        /// </summary>
        int totalSeconds = 59;

        public DriverBackupProgress()
        {
            InitializeComponent();
            MultilingualChnages();
        }

        /// <summary>
        /// Shrinks or shifts controls whose localized text would not fit at the XAML sizes. Any
        /// locale without a case, including "en", keeps the XAML values.
        /// </summary>
        public void MultilingualChnages()
        {
            try
            {
                if (Variables.g_RegProduct != null)
                {
                    if (Variables.g_RegProduct.get_AppLocale().ToLower() != "en")
                    {
                        // The locale is lowercased, so the case labels must stay lowercase.
                        string locale = Variables.g_RegProduct.get_AppLocale().ToLower();
                        switch (locale)
                        {
                            case "ru":
                            case "fi":
                                btnCancel.FontSize = 10;
                                btnRestart.FontSize = 14;
                                break;
                            case "sv":
                                btnCancel.FontSize = 10;
                                break;
                            case "es":
                                btnCancel.FontSize = 9;
                                break;
                            case "no":
                                btnCancel.FontSize = 10.5;
                                break;
                            case "it":
                                btnCancel.FontSize = 14;
                                break;
                            case "nl":
                                txtSaveWork.FontSize = 13;
                                txtRecommActionDesc.FontSize = 13;
                                btnCancel.FontSize = 14;
                                // In these locales the longer "restart later" caption is pushed
                                // right and up inside its button rather than shrunk.
                                txtRestartLater.Margin = new Thickness(35, 0, 0, 5);
                                btnRestart.FontSize = 13;
                                break;
                            case "da":
                                txtSaveWork.FontSize = 13;
                                txtRecommActionDesc.FontSize = 13;
                                btnCancel.FontSize = 14;
                                txtRestartLater.Margin = new Thickness(35, 0, 0, 5);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A layout failure is only logged, so the window still opens with default font
                // sizes.
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Stops the countdown before closing, so a pending tick cannot reach BtnRestart_Click
        /// after the user has already left the window.
        /// </summary>
        private void CloseWindowAndStopTimer()
        {
            Global.GlobalVariables.UiThreadDispatcher(() =>
            {
                try
                {
                    StopTimer();
                    // The shared reference in Variables is released before this window closes.
                    Variables.objAppWin.CloseWindowUsingRef(Variables.objBackupRestoreProgress);
                    this.Close();
                }
                catch (Exception Ex)
                {
                    Variables.objPCA_D_Logger.WriteExceptionInDebugLog("CloseWindowAndStopTimer", Ex.Message);
                }
            });
        }

        /// <summary>
        /// Raised when Close button from Restore Center progress Window is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseICon_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Global.GlobalVariables.UiThreadDispatcher(() =>
               {
                   StopTimer();
                   Variables.objAppWin.CloseWindowUsingRef(Variables.objBackupRestoreProgress);
                   this.Close();
               });
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("CloseICon_MouseDown", Ex.Message);
            }
        }

       
       
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is asked or cancelled unless both the dialog and this progress window
                // are still registered.
                if (Variables.objAppWin.objBackupRestoreDialog != null && Variables.objBackupRestoreProgress != null)
                {
                    // Stays false when neither a backup nor a restore is running, so clicking
                    // Cancel then does nothing.
                    bool isCancel = false;
                    if (Global.GlobalVariables.IsBackupInProgress())
                    {
                        Global.GlobalVariables.UiThreadDispatcher(() =>
                            {
                                // The same confirmation text is used for both backup and restore.
                                isCancel = Variables.objAppWin.ShowForceClosingWindow(this, Resource.DU.LoadString("IDS_BACKUP_CANCEL_CONFORM"), true, false);
                            });
                    }
                    else if (Global.GlobalVariables.IsRestoreInProgress())
                    {
                        Global.GlobalVariables.UiThreadDispatcher(() =>
                        {
                            isCancel = Variables.objAppWin.ShowForceClosingWindow(this, Resource.DU.LoadString("IDS_BACKUP_CANCEL_CONFORM"), true, false);
                        });
                    }
                    if (isCancel)
                    {
                        // Cancelling runs only after the user confirms in the force-closing
                        // prompt.
                        Variables.objAppWin.objBackupRestoreDialog.CancelBackupRestore();
                    }
                }
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("BtnCancel_Click" , Ex.Message);
            }
        }


        private void BtnFinishRegisterNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                    IDriverMgmt drv = new IDriverMgmt();

                // While a backup or restore is running, the upgrade offer opens over this window
                // and the window stays open so the operation keeps reporting progress.
                if ((Global.GlobalVariables.IsBackupInProgress()) || (Global.GlobalVariables.IsRestoreInProgress()))
                {
                    Global.GlobalVariables.UiThreadDispatcher(() =>
                    {
                        drv.ShowUpdaterInfo("UpgradeNowDriverUpdaterNag");
                });
                }
                else
                {
                    // Once the work is finished, this window and the driver updater window are
                    // both dismissed, leaving only the upgrade offer in view.
                    CloseWindowAndStopTimer();
                    Global.GlobalVariables.UiThreadDispatcher(() =>
                    {
                        drv.ShowUpdaterInfo("UpgradeNowDriverUpdaterNag");
                        Variables.objHomeMenuWin.HideChildWindow(Variables.objDUWin);
                    });
                }
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("BtnFinishRegisterNow_Click ", Ex.Message);
            }
        }
        /// <summary>
        /// Raised when Restart NOw button from Restore Center progress Window is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRestart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is closed and the timer stopped before the reboot request, so no
                // further tick can ask for a second reboot.
                CloseWindowAndStopTimer();

                Variables.objPCA_D_Logger.WriteDriverUpdaterLog("Rescue Center: Driver Restore Dialog - Rebooting System");
                Variables.objClsShutdownManager.ExecuteShutdown(RebootParam.Reboot);

            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("BtnRestart_Click", Ex.Message);
            }
        }
        /// <summary>
        /// Starts the countdown timer before rebooting the system.
        /// </summary>
        public void TimerRestart()
        {
            // Each call creates a new timer without stopping an earlier one, so this should run
            // only once per window.
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(PrintTimer);
            timer.Interval = 1000;
            timer.Start();
            Global.GlobalVariables.UiThreadDispatcher(() => { 
            // The first text is shown at once so the user sees the full count (00:59) before the
            // first tick.
            txtSaveWork.Text = GetCustomText(totalSeconds);
            });
        }
        /// <summary>
        /// Countdown timer before rebooting the system.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintTimer(object sender, EventArgs e)
        {
            try
            {
                // The count goes down before it is checked. After 59 ticks it reaches 0 and the
                // system reboots, about 59 seconds after TimerRestart.
                totalSeconds = totalSeconds - 1;
                if (totalSeconds == 0)
                {
                    // The timer is stopped before the reboot call so the next tick cannot reach 0
                    // again.
                    StopTimer();
                    BtnRestart_Click(null, null);
                }
                else
                {
                    Global.GlobalVariables.UiThreadDispatcher(() =>
                    {
                        txtSaveWork.Text = GetCustomText(totalSeconds);
                    });
                }
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("PrintTimer", Ex.Message);
            }
        }

        /// <summary>
        /// Get the restart countdown text
        /// </summary>
        /// <param name="s">Sec</param>
        /// <returns></returns>
        public string GetCustomText(int s)
        {
            // The seconds are padded by hand to two digits, so 7 shows as "(00:07)" and 42 as
            // "(00:42)". Values over 59 would still show as "00:" followed by the seconds.
            if (s > 9)
                return string.Format(Resource.DU.LoadString("IDS_DU_RESTORE_RESTART_TIMER_STRING"), string.Format("(00:{0})", s));
            else
                return string.Format(Resource.DU.LoadString("IDS_DU_RESTORE_RESTART_TIMER_STRING"), string.Format("(00:0{0})", s));

        }
        /// <summary>
        /// Raised when Restart Later button from Restore Center progress Window is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRestartlater_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseWindowAndStopTimer();
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("BtnRestartlater_Click ", Ex.Message);
            }
        }
        /// <summary>
        /// Safe to call before TimerRestart, because the timer is still null then.
        /// </summary>
        private void StopTimer()
        {
            try
            {
                if (timer != null)
                    timer.Stop();
            }
            catch (Exception Ex)
            {
                Variables.objPCA_D_Logger.WriteExceptionInDebugLog("StopTimer() ", Ex.Message);
            }

        }
       
        #endregion
    }
}
