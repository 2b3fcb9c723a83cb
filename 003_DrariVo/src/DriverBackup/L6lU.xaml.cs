using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;

namespace DriverBackup
{
    /// <summary>
    /// Interaction logic for DriverBackupProgress.xaml
    /// </summary>
    public partial class L6lU : System.Windows.Window
    {
        #region REGIONS
        /// <summary>
        /// A WinForms timer raises Tick on the thread that started it, so t6lk must run on
        /// the UI thread for PrintTimer to touch controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Seconds left before the automatic reboot. It is never reset, so a second call to
        /// t6lk on the same window resumes from where the countdown stopped.
        /// </summary>
        int totalSeconds = 59;

        public L6lU()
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
                if (gqNH.AqN5.rqZp() != null)
                {
                    if (gqNH.AqN5.rqZp().YqNf().ToLower() != "en")
                    {
                        // The locale is lowercased, so the case labels must stay lowercase.
                        string locale = gqNH.AqN5.rqZp().YqNf().ToLower();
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
                i6kl.MainWindow.h6CL.U62d.wV9("MultilingualChnages() | Exception - ", ex.Message);
            }
        }

        /// <summary>
        /// Stops the countdown before closing, so a pending tick cannot reach BtnRestart_Click
        /// after the user has already left the window.
        /// </summary>
        private void CloseWindowAndStopTimer()
        {
            i6kl.MainWindow.W6XH(() =>
            {
                try
                {
                    StopTimer();
                    // The main window is undimmed before this window closes.
                    i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                    this.Close();
                }
                catch (Exception Ex)
                {
                    i6kl.MainWindow.h6CL.U62d.wV9("CloseWindowAndStopTimer", Ex.Message);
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
                i6kl.MainWindow.W6XH(() =>
               {
                   StopTimer();
                   i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                   this.Close();
               });
            }
            catch (Exception Ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("CloseICon_MouseDown", Ex.Message);
            }
        }

       
       
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is asked or cancelled unless the driver updater and its progress window
                // are still there.
                if (i6kl.MainWindow.h6CL.driverUpdater != null && i6kl.MainWindow.h6CL.driverUpdater.P6u1 != null)
                {
                    // Stays false when neither a backup nor a restore is running, so clicking
                    // Cancel then does nothing.
                    bool isCancel = false;
                    if (s6WG.E6Ww.l6Wh())
                    {
                        i6kl.MainWindow.W6XH(() =>
                            {
                                // The same confirmation text is used for both backup and restore.
                                isCancel = i6kl.MainWindow.h6CL.ShowChoiceDialog(this, vqdk.IqdW.LoadString("IDS_BACKUP_CANCEL_CONFORM"), true, false);
                            });
                    }
                    else if (s6WG.E6Ww.W6Wy())
                    {
                        i6kl.MainWindow.W6XH(() =>
                        {
                            isCancel = i6kl.MainWindow.h6CL.ShowChoiceDialog(this, vqdk.IqdW.LoadString("IDS_BACKUP_CANCEL_CONFORM"), true, false);
                        });
                    }
                    if (isCancel)
                    {
                        // Cancelling runs only after the user confirms in the force-closing
                        // prompt.
                        i6kl.MainWindow.h6CL.driverUpdater.CancelOperation();
                    }
                }
            }
            catch (Exception Ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("BtnCancel_Click" , Ex.Message);
            }
        }


        private void BtnFinishRegisterNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While a backup or restore is running, the upgrade offer opens over this window
                // and the window stays open so the operation keeps reporting progress.
                if ((s6WG.E6Ww.l6Wh()) || (s6WG.E6Ww.W6Wy()))
                {
                    i6kl.MainWindow.W6XH(() =>
                    {
                        i6kl.MainWindow.E62n = "UpgradeNowDriverUpdaterNag";
                        i6kl.MainWindow.h6CL.O6Tw(sender, e);
                });
                }
                else
                {
                    // Once the work is finished, this window is dismissed, leaving only the upgrade
                    // offer in view.
                    CloseWindowAndStopTimer();
                    i6kl.MainWindow.W6XH(() =>
                    {
                        i6kl.MainWindow.E62n = "UpgradeNowDriverUpdaterNag";
                        i6kl.MainWindow.h6CL.O6Tw(sender, e);
                    });
                }
            }
            catch (Exception Ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("BtnFinishRegisterNow_Click ", Ex.Message);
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

                i6kl.MainWindow.h6CL.U62d.cV6("Rescue Center: Driver Restore Dialog - Rebooting System");
                i6kl.MainWindow.h6CL.w6C0.Ujo(6);

            }
            catch (Exception Ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("BtnRestart_Click", Ex.Message);
            }
        }
        /// <summary>
        /// Starts the countdown timer before rebooting the system.
        /// </summary>
        public void t6lk()
        {
            // Each call creates a new timer without stopping an earlier one, so this should run
            // only once per window.
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(PrintTimer);
            timer.Interval = 1000;
            timer.Start();
            i6kl.MainWindow.W6XH(() => { 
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
                // system reboots, about 59 seconds after t6lk.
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
                    i6kl.MainWindow.W6XH(() =>
                    {
                        txtSaveWork.Text = GetCustomText(totalSeconds);
                    });
                }
            }
            catch (Exception Ex)
            {
                i6kl.MainWindow.h6CL.U62d.wV9("PrintTimer", Ex.Message);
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
                return string.Format(vqdk.IqdW.LoadString("IDS_DU_RESTORE_RESTART_TIMER_STRING"), string.Format("(00:{0})", s));
            else
                return string.Format(vqdk.IqdW.LoadString("IDS_DU_RESTORE_RESTART_TIMER_STRING"), string.Format("(00:0{0})", s));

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
                i6kl.MainWindow.h6CL.U62d.wV9("BtnRestartlater_Click ", Ex.Message);
            }
        }
        /// <summary>
        /// Safe to call before t6lk, because the timer is still null then.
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
                i6kl.MainWindow.h6CL.U62d.wV9("StopTimer() ", Ex.Message);
            }

        }
       
        #endregion
    }
}
