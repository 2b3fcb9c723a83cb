/*
 * Drives the main window's startup, license-state refresh and scan start. On load, WP27 fades the
 * window in and runs the online check fP2x on the worker iP1P and the startup work rPwL on kPOz.
 * For the NL_ONE_TIME_EMAIL_REGISTER setup it also applies the free-trial gate and starts an
 * autoscan when the launch arguments ask for one, and the lP2D timer handler reruns fP2x later.
 * sP2Z copies the values of a new dPGz into gPkG.GPkA.NEDg, and pP2d writes its Key, rEDl and oED9
 * results to the registry; cP26, fP2x, rP2o and MP2i branch on those same oED9 and rEDl results.
 * FP2N brings the window forward and then either confirms and starts a scheduled scan through WP2c
 * or parses launch arguments with rP2o. WP2c clears old results with YP2Q and KP2z before marking
 * gPJG as Scan and starting the scan steps.
 */
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using WelteRo.Forms;
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace UP29
{
    public partial class vP2g : System.Windows.Window, IComponentConnector, IStyleConnector
    {
		/// <summary>
		/// Picks the license tab content and the stored registration flag from the current license
		/// state, after refreshing that state. The first branch runs when oED9 is false or rEDl is
		/// true (the values pP2d saves as "Registered" and "Expired"). Any exception is logged
		/// under the setFreeAndRegisteredTabs label and the remaining steps are skipped.
		/// </summary>
		public void cP26()
		{
            // sP2Z runs before the state tests below, so oED9 and rEDl are read from values just
            // copied from a new dPGz rather than from an older check.
            try
            {
                //Reset Global var
                sP2Z();
                gPON = null;
                qPOo = null;

                // Example: oED9 true and rEDl false takes the else branch; oED9 false, or rEDl
                // true, takes this one.
                if (!gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
                {
                    //Refresh tab with license information
                    rPB5(new Action(FPqh));

                    // The same Mf6 result feeds both SPWq, as the string "1" or "0", and QPee, as
                    // a bool, so the two stores agree after this call.
                    if (AVo.gVH.fvJ.Mf6() == true)
                    {
                        QP1b.SPWq("1");//SetDB Registartion
                        MPeT.APeU.QPee(true);
                    }
                    else
                    {
                        QP1b.SPWq("0");//SetDB Registartion

                        MPeT.APeU.QPee(false);
                    }
                }
                else
                {
                    //Refresh tab with license information
                    rPB5(new Action(nPqz));
                    // In this state the stored string, the tfS flag and QPee are all forced off,
                    // whatever Mf6 returned.
                    jP2l();

                    QP1b.SPWq("0");//SetDB Registartion
                    AVo.gVH.fvJ.tfS(false);

                    MPeT.APeU.QPee(false);
                }
            }
            catch (Exception ex)
            { IP12.nef("setFreeAndRegisteredTabs() | " + ex.Message); }
        }
		        /// <summary>
		        /// Stores the current local time as day, month and four-digit year without
		        /// separators, then 24-hour hours, minutes and seconds. Any exception from pPWv is
		        /// swallowed without logging.
		        /// </summary>
		        public void IP2S()
        {
            try
            { QP1b.pPWv(DateTime.Now.ToString("ddMMyyyy HH:mm:ss")); }
            catch (Exception)
            { }
        }
		        /// <summary>
		        /// Collapsed rather than Hidden, so the utility-kit panel also gives up its layout
		        /// space when the flag is false.
		        /// </summary>
		        public void hP2L(bool bIsPcRescureReg)
        {
            try
            {
                if (bIsPcRescureReg)
                    pnlSettingUK.Visibility = Visibility.Visible;
                else
                    pnlSettingUK.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            { IP12.nef("showHideUtilityKit() | " + ex.Message); }
        }
		/// <summary>
		/// Timer tick that reruns the background activation check. The IsBusy test matters because
		/// RunWorkerAsync throws InvalidOperationException while the worker is still running, so a
		/// tick that arrives during a check is simply dropped.
		/// </summary>
		private void lP2D(object oSender, ElapsedEventArgs e)
        {
            try
            {
                if (!(iP1P.IsBusy))
                {
                    iP1P.WorkerReportsProgress = true;
                    // Removing before adding keeps exactly one fP2x subscription, even though this
                    // tick and WP27 both subscribe each time they start the worker. Without the -=
                    // every tick would add another handler, and fP2x would run once per
                    // accumulated subscription on each RunWorkerAsync.
                    iP1P.DoWork -= new DoWorkEventHandler(fP2x);
                    iP1P.DoWork += new DoWorkEventHandler(fP2x);
                    iP1P.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                IP12.nef("oTimerActivationCheck_Elapsed() | " + ex.Message);
            }
        }

		/// <summary>
		/// DoWork handler, so it runs on the worker's thread rather than the UI thread. The online
		/// check runs only when oED9 or rEDl is true. A zero result turns the periodic timer mP1s
		/// on; any other result turns it off, after first running iPkL and refreshing state when
		/// bPk9 accepts the returned action.
		/// </summary>
		private void fP2x(object sender, DoWorkEventArgs e)
        {
            DPkW.dPGz pMDetect = null;
            try
            {
                pMDetect = new DPkW.dPGz();
                if (gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
                {
                    IntPtr cSwHwnd = IntPtr.Zero;
                    // These starting values are replaced, because nPkg fills all three out
                    // arguments.
                    p6u.m6y.eKeyActionToTake bAction = p6u.m6y.eKeyActionToTake.KEY_RESERVED;
                    int iTreatment = 0, iUsesDayRemaining = 0;

                    IP12.nef("Silent Check Online Activation");
                    int iResult = pMDetect.nPkg(gPkG.GPkA.NEDg.Key, cSwHwnd, 33, p6u.m6y.eVerificationTime.AppLaunch, out bAction, out iTreatment, out iUsesDayRemaining);
                    // Only a result of exactly zero counts as success here; every non-zero value
                    // takes the failure path.
                    if (0 == iResult)
                    {
                        //Start the timer for the periodic scanning
                        mP1s.Enabled = true;
                    }
                    else
                    {
                        // bPk9 decides from the returned action whether iPkL runs; the sP2Z right
                        // after it stores the state that iPkL leaves behind.
                        if (pMDetect.bPk9(bAction))
                        {
                            pMDetect.iPkL();
                            sP2Z();
                        }
                        mP1s.Enabled = false;
                    }
                }

                // Refreshes and saves the state whether or not the online check ran, so the
                // registry reflects this pass. An exception earlier in the try skips this refresh
                // and is only logged.
                sP2Z();
            }
            catch (Exception ex)
            { IP12.nef(string.Format("{0}|oBgCheckActivation_DoWork()|Error:{1}", this.Name, ex.Message)); }

            pMDetect = null;
        }

        /// <summary>
        /// Copies three values from a new dPGz into gPkG.GPkA.NEDg and then persists them. The
        /// order matters: pP2d reads NEDg, so it must run after the three setters or it would save
        /// the previous values. It is called from both the UI thread (cP26) and the worker thread
        /// (fP2x).
        /// </summary>
        public void sP2Z()
        {
            try
            {
                DPkW.dPGz pMDetect = new DPkW.dPGz();
                gPkG.GPkA.NEDg.cEDn(pMDetect.VPk4());
                gPkG.GPkA.NEDg.RED6(pMDetect.Expired());
                gPkG.GPkA.NEDg.qED4(pMDetect.iPk6());
                pP2d();

                pMDetect = null;
            }
            catch (Exception ex)
            { IP12.nef(string.Format("{0}|GetArmDLLStatus()|Error:{1}", this.Name, ex.Message)); }
        }
		/// <summary>
		/// Writes the same three values through both MRI and yRy under identical value names.
		/// Convert.ToInt32 on a bool gives 1 for true and 0 for false, so "Expired" and
		/// "Registered" are stored as DWORD 0 or 1 while "Key" stays a string. If one of the six
		/// writes throws, the writes after it are skipped and the error is logged.
		/// </summary>
		public void pP2d()
        {
            try
            {
                //Save Activation Setting
                AVo.gVH.MRI("Key", gPkG.GPkA.NEDg.Key, RegistryValueKind.String);
                AVo.gVH.MRI("Expired", Convert.ToInt32(gPkG.GPkA.NEDg.rEDl()), RegistryValueKind.DWord);
                AVo.gVH.MRI("Registered", Convert.ToInt32(gPkG.GPkA.NEDg.oED9()), RegistryValueKind.DWord);

                AVo.gVH.yRy("Key", gPkG.GPkA.NEDg.Key, RegistryValueKind.String);
                AVo.gVH.yRy("Expired", Convert.ToInt32(gPkG.GPkA.NEDg.rEDl()), RegistryValueKind.DWord);
                AVo.gVH.yRy("Registered", Convert.ToInt32(gPkG.GPkA.NEDg.oED9()), RegistryValueKind.DWord);
            }
            catch (Exception ex)
            { IP12.nef(string.Format("{0}|SaveRegistrationSettings()|exception:{1}", this, ex.Message)); }
        }
		/// <summary>
		/// After Bkg, and only when AutoLaunch is set, looks in the Task Scheduler root folder for
		/// a task named by pth or by the fixed name in the second check. dkx and
		/// SaveGeneralSettings run only when neither name is found, so an existing task with either
		/// name is left alone. The name comparison uses string.Equals, which is exact and
		/// case-sensitive.
		/// </summary>
		private void rP2H()
        {
            try
            {
                AVo.gVH.fvJ.Bkg();

                //Set Scheduler
                if (AVo.gVH.fvJ.AutoLaunch)
                {
                    TaskService taskService = new TaskService();
                    if ((taskService.RootFolder.Tasks.Count((Task t) => AVo.gVH.fvJ.pth.Equals(t.Name)) == 0) && (taskService.RootFolder.Tasks.Count((Task t) => "AdvancedPCwpf".Equals(t.Name)) == 0))
                    {
                        AVo.gVH.fvJ.dkx();
                        AVo.gVH.fvJ.SaveGeneralSettings();
                    }
                }
            }
            catch (Exception ex)
            { IP12.gek("LoadGeneralSettings()", ex.Message); }
        }
		/// <summary>
		/// Turns the launch arguments into flags. uv8 is rebuilt as a new lowercased list, so the
		/// checks below match regardless of case but still need the whole argument. Example:
		/// "AutoScan" becomes "autoscan" and matches, while "/autoscan" does not.
		/// </summary>
		private void rP2o()
        {
            try
            {
                //Main Params parsing
                AVo.gVH.uv8 = gPCY.LPC3.tPCQ.Select(sArg => sArg.ToLower()).ToList();

                // Trace: registered and not expired gives true; unregistered or expired with an
                // empty or null JPPj also gives true; unregistered or expired with a non-empty
                // JPPj gives false and skips the autoscan block entirely.
                bool isDefaultDBPath = true;
                if (!gPkG.GPkA.NEDg.oED9() || gPkG.GPkA.NEDg.rEDl())
                {
                    if (QP1b.JPPj() == null || QP1b.JPPj() == "")
                    {
                        isDefaultDBPath = true;
                    }
                    else
                    {
                        isDefaultDBPath = false;
                    }
                }
                else
                {
                    isDefaultDBPath = true;
                }

                if (isDefaultDBPath == true)
                {

                    if ((AVo.gVH.uv8.Contains("autoscan")) || (AVo.gVH.uv8.Contains("sco")))
                    {

                        // kP1n ends up disabled only for an unregistered user when aPEu returns
                        // "1"; every other path enables it. All three paths write the same
                        // AutoScanLaunch value.
                        if (!gPkG.GPkA.NEDg.oED9())
                        {
                            //Disable auto launch for unregistred user
                            if (QP1b.aPEu() == "1")
                            {
                                kP1n.Enabled = false;

                                gPCY.LPC3.YPCM("AutoScanLaunch", 1, RegistryValueKind.String);
                            }
                            else
                            {
                                kP1n.Enabled = true;

                                gPCY.LPC3.YPCM("AutoScanLaunch", 1, RegistryValueKind.String);
                            }
                        }
                        else
                        {
                            kP1n.Enabled = true;

                            gPCY.LPC3.YPCM("AutoScanLaunch", 1, RegistryValueKind.String);
                        }
                    }
                }

                // The "autolaunch" argument sets nP1A. When BPWT reports 1, it also resets that
                // value to 0 and clears the stored scan status.
                if (AVo.gVH.uv8.Contains("autolaunch"))
                {
                    nP1A = true;

                    if (QP1b.BPWT() == 1)
                    {
                        QP1b.PPWI(0);

                        gPCY.LPC3.YPCM("RCPScanStatus", "0", RegistryValueKind.String);
                    }
                }
            }
            catch (Exception ex)
            {
                IP12.gek("f_CheckAutoScanAndLaunch()", ex.Message);
            }
        }	
		/// <summary>
		/// Brings the window forward and routes a launch or scheduler trigger. The stored argument
		/// list is cleared up front. A minimized window is only restored unless a scheduled scan
		/// has started. The method then stops early if another scan is already in progress or the
		/// window is mid-scan or mid-clean. Otherwise it either confirms and starts the scheduled
		/// scan or closes Settings and reparses the arguments.
		/// </summary>
		public void FP2N()
        {
            try
            {
                ShowInTaskbar = true;
                Opacity = 1;

                //Clearing schedule settings after launching one time
                gPCY.LPC3.tPCQ.Clear();

                if (WindowState == WindowState.Minimized)
                {
                    if (!this.IsVisible)
                        this.Show();

                    // Setting Topmost true and straight back to false raises the window above
                    // others without leaving it pinned on top.
                    base.WindowState = WindowState.Normal;
                    base.Activate();
                    base.Topmost = true;
                    base.Topmost = false;
                    base.Focus();

                    // For a minimized window without a scheduled scan, restoring it is all this
                    // call does; the scan and argument handling below are skipped.
                    if (!gPkG.GPkA.bScheduleStarted)
                        return;
                }
                else if (!this.IsVisible)
                {
                    this.Show();
                    base.WindowState = WindowState.Normal;
                }

                //Checking whether already any scan is in progress upon the scheduler scan starting
                if (EPRh() && gPCY.LPC3.JPCf)
                {
                    // A non-null action text is lowercased before being joined into the message; a
                    // null or empty one is appended as it is.
                    string sAlreadyScanAction = gPCY.LPC3.GPCi;
                    if (!string.IsNullOrEmpty(sAlreadyScanAction))
                    {
                        sAlreadyScanAction = sAlreadyScanAction.ToLower();
                    }

                    LPH3.EPHJ.aPHa(
                        this,
                        (hPGs.BPGj.LoadString("Main_lblAlreadyProgressScan").ToString() + gPCY.LPC3.dPCc) + sAlreadyScanAction,
                        gPCY.LPC3.dPCc,
                        MessageBoxButton.OK,
                        LPH3.EPHJ.MessageBoxImage.Asterisk,
                        false);
                    return;
                }

                //Seems like we cannot start a routine AVP scan when another operation is already in progress
                if (gPJG == SCAction.Scan || gPJG == SCAction.Clean)
                {
                    return;
                }

                if (gPkG.GPkA.bScheduleStarted)
                {
                    #region Close any setting window open and confirm immidiate scan

                    //Close settings first
                    foreach (var objWindow in Application.Current.Windows)
                    {
                        // JPBR(this) runs before each Settings window is closed, so it is called
                        // once per open Settings window.
                        if (objWindow is Settings)
                        {
                            JPBR(this);
                            ((Settings)objWindow).Close();
                        }
                    }

                    kPBY();
                    // The scan starts only on a Yes; any other answer leaves the state untouched
                    // apart from the closed Settings windows and kPBY.
                    if (LPH3.EPHJ.aPHa(this, hPGs.BPGj.LoadString("IDS_MSG_ConfirmSchedule"), gPkG.GPkA.KPfb(), MessageBoxButton.YesNo, LPH3.EPHJ.MessageBoxImage.Question, false) == MessageBoxResult.Yes)
                    {
                        gPCY.LPC3.rPCA = false;

                        IP12.nef("f_ScheduleStarted() : Calling Schedule Case");
                        NPVI();
                        YP1y = false;
                        // rPCA and YP1y are cleared before WP2c(true) starts the scan, and NPVI
                        // runs first.
                        WP2c(true);
                    }

                    #endregion  
                }
                else
                {
                    string sActionStatus = Convert.ToString(gPCY.LPC3.EPCK("BackupRestore_Status", ""));
                    // A stored status of exactly "1" stops here, before Settings windows are
                    // closed or arguments parsed; BP2k resets this value to "0".
                    if (!string.IsNullOrEmpty(sActionStatus) && sActionStatus == "1")
                        return;

                    #region Set Result of previous scan

                    //Close settings first
                    foreach (var objWindow in Application.Current.Windows)
                    {
                        if (objWindow is Settings)
                        {
                            JPBR(this);
                            ((Settings)objWindow).Close();
                        }
                    }

                    rP2o();

                    #endregion                  
                }

            }
            catch (Exception ex)
            { IP12.gek("f_ScheduleStarted()", ex.Message); }
        }
		/// <summary>
		/// Brings the window forward the same way FP2N does, but without any scan, schedule or
		/// argument handling. A visible, non-minimized window is left as it is.
		/// </summary>
		public void EP2X()
        {
            try
            {
                if (WindowState == WindowState.Minimized)
                {
                    if (!this.IsVisible)
                        this.Show();

                    base.WindowState = WindowState.Normal;
                    base.Activate();
                    base.Topmost = true;
                    base.Topmost = false;
                    base.Focus();
                }
                else
                {
                    if (!this.IsVisible)
                    {
                        this.Show();
                        base.WindowState = WindowState.Normal;
                    }
                }
            }
            catch (Exception ex)
            { IP12.gek("showMe()", ex.Message); }
        }
		/// <summary>
		/// CLR wrapper over the dependency property KPJr and holding no state of its own. GetValue
		/// returns the effective value, which can come from a default, a style or a binding. WPF
		/// bindings and XAML set KPJr directly and bypass these accessors, so logic placed here
		/// would not run in those cases.
		/// </summary>
		public ImageSource Image
        {
            get
            {
                ImageSource result = (ImageSource)base.GetValue(KPJr);
                return result;
            }
            set
            {
                base.SetValue(KPJr, value);
            }
        }
		/// <summary>
		/// Loaded handler. It fades the window in over one second, starts the activation check and
		/// the startup worker, and for the NL_ONE_TIME_EMAIL_REGISTER setup applies the trial gate
		/// before any silent clean or autoscan. All failures are logged under the Window_Loaded
		/// label.
		/// </summary>
		private void WP27(object sender, RoutedEventArgs e)
        {
            try
            {
                DoubleAnimation da = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(1));
                this.BeginAnimation(OpacityProperty, da);

                #region Startup act based on license and other settings

                // Same guarded start as the timer tick: the -=/+= pair keeps a single fP2x
                // handler, and IsBusy avoids the exception RunWorkerAsync throws on a running
                // worker.
                if (!(iP1P.IsBusy))
                {
                    iP1P.WorkerReportsProgress = true;
                    iP1P.DoWork -= new DoWorkEventHandler(fP2x);
                    iP1P.DoWork += new DoWorkEventHandler(fP2x);
                    iP1P.RunWorkerAsync();
                }

                ePh9.uPhg.PPhn();

                // A "firstinstall" launch argument skips the startup worker run; its handlers are
                // still attached below.
                bool bIsStartupWorkNeeded = true;
                if (AVo.gVH.uv8.Contains("firstinstall"))
                {
                    bIsStartupWorkNeeded = false;
                }

                // The worker is created lazily and reused on later calls.
                if (kPOz == null)
                {
                    kPOz = new BackgroundWorker();
                }

                kPOz.WorkerReportsProgress = true;
                kPOz.DoWork += new DoWorkEventHandler(rPwL);
                kPOz.RunWorkerCompleted += new RunWorkerCompletedEventHandler(aP2t);
                //If Scan is in progress then don't run the background thread
                if (!kPOz.IsBusy && bIsStartupWorkNeeded)
                {
                    // The run needs both an idle worker and a launch without "firstinstall". When
                    // it finishes, aP2t runs.
                    kPOz.RunWorkerAsync();
                }

                #endregion

                #region Check forced upgrade trial limitation and its handling

                // Example with rPcn 3: counters 3, 4, 3 and 5 all reach the limit, so the nag
                // shows and the method returns before the silent clean and autoscan below. With 3,
                // 4, 2 and 5 the third is short, so loading continues.
                if (H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER == gPkG.GPkA.uPf9())
                {

                    //Check forced upgrade trial limitation and its handling
                    if (QP1b.zPPA() >= gPkG.GPkA.rPcn && QP1b.wPPQ() >= gPkG.GPkA.rPcn && QP1b.tPPf() >= gPkG.GPkA.rPcn && QP1b.GPPX() >= gPkG.GPkA.rPcn)
                    {
                        //Compact Message box to inform
                        BPvw(eTrialNag.FreeTrialOver);
                        return;
                    }

                    //Silent free scanning and cleaning call
                    if (AVo.gVH.cww() != "1" && gPkG.GPkA.APcA.IsServerInformedForFreeCleaning != 1)
                    {
                        IP8b(true);
                    }

                    #region Startup AutoScan

                    //AUTO SCAN ON LAUNCH/////

                    if (AVo.gVH.uv8.Contains("autoscan") || AVo.gVH.uv8.Contains("sco"))
                    {
                        jP2n();
                    }

                    #endregion
                }

                #endregion
            }
            catch (Exception ex)
            { IP12.gek("Window_Loaded()", ex.Message); }
        }
        /// <summary>
        /// Completion handler for kPOz. tPvv runs only when N81 is false, hPi9 is false and the raw
        /// argument list has neither "/afterupdate" nor "/startupnag". These argument checks use
        /// tPCQ as given, not the lowercased uv8, so their case must match exactly. Exceptions are
        /// swallowed without logging.
        /// </summary>
        private void aP2t(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (AVo.gVH.N81 == false)
                {
                    if ((!gPCY.LPC3.tPCQ.Contains("/afterupdate")) && (!gPCY.LPC3.tPCQ.Contains("/startupnag")) && (!gPkG.GPkA.hPi9))
                    {
                        tPvv();
                    }
                }
            }
            catch (Exception)
            { }
        }
		/// <summary>
		/// Timer tick that hands qPmW to rPB5 rather than calling it directly; a failure is logged
		/// under the oTimerStartAutoScan label.
		/// </summary>
		private void fP2A(object oSender, ElapsedEventArgs e)
        {
            try
            {
                rPB5(new Action(qPmW));
            }
            catch (Exception ex) { IP12.gek("oTimerStartAutoScan_Elapsed() |", ex.Message); }
        }
		/// <summary>
		/// Returns the executing assembly's file version string. The [0] index throws
		/// IndexOutOfRangeException when the attribute is absent, and nothing here catches it.
		/// </summary>
		public static string IP2G()
        {
            string sVersion = ((System.Reflection.AssemblyFileVersionAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), true)[0]).Version;
            return sVersion;
        }
		 /// <summary>
		 /// Loads the multi-language data and sends the notifications. The `as` cast yields null
		 /// when Application.Current is not an oPCy.UPC5, so the SPCV call then throws. Any throw
		 /// before the last line skips the later steps, including resetting BackupRestore_Status to
		 /// "0", which FP2N checks before parsing arguments.
		 /// </summary>
		 private void BP2k()
        {
            try
            {
                //Load dll
                IPAP.LPAW objMulti = new IPAP.LPAW();
                objMulti.RPA5();
                // Created after RPA5 so that iPAd is read once the data is loaded.
                hPGs.BPGj objevt = new hPGs.BPGj(IPAP.LPAW.iPAd());

                AVo.gVH.fvJ.Jfh(objMulti.WPAN());
                (Application.Current as oPCy.UPC5).SPCV(objMulti.WPAN());
                AVo.gVH.fvJ.fiP(objMulti.KPAt());

                //Sending Notification
                objevt.sPGS();
                objevt.GPGx();

                objevt = null;
                gPCY.LPC3.YPCM("BackupRestore_Status", "0", RegistryValueKind.String);
            }
            catch (Exception ex)
            { IP12.gek("f_fillLanguageBar()", ex.Message); }
        }
		/// <summary>
		/// Hands wPmP to rPB5; WP2c calls this while preparing a scan.
		/// </summary>
		private void iP2f()
        {
            try
            {
                rPB5(new Action(wPmP));
            }
            catch (Exception ex)
            { IP12.gek("InitializationControl()", ex.Message); }
        }
		/// <summary>
		/// Rebuilds totals and the tab tags from saved results. The registered-and-unexpired block
		/// and the FullTrial block can both run when both hold; NPOH is then created once by its
		/// null check, but iPpc and bPRB may run twice. The NL_ONE_TIME_EMAIL_REGISTER case only
		/// runs bPRB.
		/// </summary>
		private void MP2i()
        {
            try
            {
                VPRv();
                TPRq();
                HPRl();

                if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
                {
                    if (gPkG.GPkA.MPkf() > 0)
                    {
                        bPRB();
                    }

                    if (NPOH == null)
                        NPOH = new sPpf.QPpk(this);
                    NPOH.iPpc();

                    //Show up trial ribbon
                    if (gPkG.GPkA.RPQ2 == 0)
                        TbIdentityProtection.Tag = null;
                    else
                        TbIdentityProtection.Tag = gPkG.GPkA.RPQ2;
                }

                H1A.M1t.eSetupType eUsageType = gPkG.GPkA.uPf9();
                if (eUsageType == H1A.M1t.eSetupType.FullTrial)
                {
                    if (gPkG.GPkA.MPkf() > 0)
                    {
                        bPRB();
                    }

                    if (NPOH == null)
                        NPOH = new sPpf.QPpk(this);
                    NPOH.iPpc();

                    //Show up trial ribbon
                    if (gPkG.GPkA.RPQ2 == 0)
                        TbIdentityProtection.Tag = null;
                    else
                        TbIdentityProtection.Tag = gPkG.GPkA.RPQ2;
                }

                if (eUsageType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (gPkG.GPkA.MPkf() > 0)
                    {
                        bPRB();
                    }
                }

                AVo.gVH.fvJ.Bkg();

                // RecycleSize is read as a string. A non-numeric value makes ToInt64 throw, and
                // the catch then skips the totals, the tags, YPq2 and RPVs.
                string sRecyleSize = Convert.ToString(gPCY.LPC3.EPCK("RecycleSize", "0"));
                gPkG.GPkA.HPcX = Convert.ToInt64(sRecyleSize);
                gPkG.GPkA.SPQC = Convert.ToInt32(gPCY.LPC3.EPCK("RecycleCount", 0));

                // Example with oPcc 2, fPcz 3, nPQu 4, SPQC 5, tPei 6 and RPQ2 7: registered and
                // unexpired gives 27, the NL_ONE_TIME_EMAIL_REGISTER branch gives 20 (no RPQ2),
                // and any other state gives 18 (neither RPQ2 nor oPcc).
                gPkG.GPkA.HPcB = 0;
                if (gPkG.GPkA.NEDg.oED9() && !gPkG.GPkA.NEDg.rEDl())
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei + gPkG.GPkA.RPQ2;
                }
                else if (AVo.gVH.t8m == p6u.m6y.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.oPcc + gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;
                }
                else
                {
                    gPkG.GPkA.HPcB = gPkG.GPkA.fPcz + gPkG.GPkA.nPQu + gPkG.GPkA.SPQC + KPeD.zPeL.tPei;
                }

                // Example: 100 + 200 + 300 gives 600.
                gPkG.GPkA.UPcv = gPkG.GPkA.zPQW + gPkG.GPkA.UPQU + gPkG.GPkA.HPcX;

                #region ToolTip Of JunkCleaner BackgroundApp TempFile RecycleBin RegistryCleaning Uninstaller

                // A zero clears each tag to null instead of storing 0. Size tags hold the text
                // from rm8, while count tags hold the number itself.
                if (gPkG.GPkA.zPQW == 0)
                    TbJunkCleaner.Tag = null;
                else
                    TbJunkCleaner.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.zPQW));

                if (gPkG.GPkA.UPQU == 0)
                {
                    TbTempFiles.Tag = null;
                }
                else
                {
                    TbTempFiles.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.UPQU));
                }

                if (gPkG.GPkA.HPcX == 0)
                    TbRecycleBin.Tag = null;
                else
                    TbRecycleBin.Tag = Convert.ToString(OqG.PqA.rm8(gPkG.GPkA.HPcX));

                if (KPeD.zPeL.tPei == 0)
                    TbInvalidRegistry.Tag = null;
                else
                    TbInvalidRegistry.Tag = KPeD.zPeL.tPei;

                if (gPkG.GPkA.rPc8 == 0)
                    TbUninstall.Tag = null;
                else
                    TbUninstall.Tag = gPkG.GPkA.rPc8;

                if (gPkG.GPkA.CPco == 0)
                    TbOldDownloadedFiles.Tag = null;
                else
                    TbOldDownloadedFiles.Tag = gPkG.GPkA.CPco;

                if (gPkG.GPkA.aPcR == 0)
                    TbStartup.Tag = null;
                else
                    TbStartup.Tag = gPkG.GPkA.aPcR;

                #endregion

                YPq2();
                RPVs();
            }
            catch (Exception ex) { IP12.gek("f_LoadPreviousResultData()", ex.Message); }
        }
		/// <summary>
		/// Starts a full scan. It first applies the same four-counter gate as WP27, here for every
		/// setup type, then clears stored flags and old results and marks the window as scanning.
		/// It finally runs the scan steps, with iPRW and PPvH depending on ePQ5 and the setup type.
		/// Errors are logged under the f_StartScanPc label.
		/// </summary>
		public void WP2c(bool bIsFromAVPTab = true)
        {
            try
            {
                if (QP1b.zPPA() >= gPkG.GPkA.rPcn && QP1b.wPPQ() >= gPkG.GPkA.rPcn && QP1b.tPPf() >= gPkG.GPkA.rPcn && QP1b.GPPX() >= gPkG.GPkA.rPcn)
                {
                    //Compact Message box to inform
                    BPvw(eTrialNag.FreeTrialOver);
                    return;
                }

                // gPJ6 is cleared and the TbOneClickCare tab is updated only when the call comes
                // from that tab; FP2N passes true explicitly.
                gPJ6 = false;
                if (bIsFromAVPTab)
                {
                    pPvu("TbOneClickCare", false, false);
                }

                //reset stop scan flag
                if (aPJY != null)
                    aPJY.Stop = false;

                AVo.gVH.gvj = false;
                AVo.gVH.jvs = false;

                // Resets the stored launch and scan status and the QP1b counters before the scan,
                // so values left from an earlier run are not read back.
                gPCY.LPC3.YPCM("AutoScanLaunch", 0, RegistryValueKind.String);

                //RCP Settings to Zero void cleaning/startup from scanning
                gPCY.LPC3.YPCM("RCPScanStatus", "0", RegistryValueKind.String);
                QP1b.pPPL(0);
                QP1b.oPPZ(0);

                iP2f();

                if (hPJB != null)
                    hPJB.Text = hPGs.BPGj.LoadString("IDS_NOTIFY_ICON_SCAN");

                // Old results must be cleared before gPJG is set, because the reset code works
                // from the previous totals and panels.
                YP2Q();

                DP1I = string.Empty;
                // From this point FP2N treats the window as busy and ignores new scan triggers.
                gPJG = SCAction.Scan;
                WP1r = true;

                zPOG = ScanTypeArea.SC;

                KP2z();

                // C8J is set only when the launch arguments contain both "firstinstall" and
                // "autoscan".
                if (AVo.gVH.uv8.Contains("firstinstall") && AVo.gVH.uv8.Contains("autoscan"))
                    AVo.gVH.C8J = true;
                else
                    AVo.gVH.C8J = false;

                YPBx(false, false);
                PP1Z = H1A.M1t.eASPScan.None;

                #region Scan Call

                // Both branches run FPvb, ePvs, StartRCPScan and zPvD in the same order. With ePQ5
                // set, iPRW runs only for FullTrial or NL_ONE_TIME_EMAIL_REGISTER and PPvH only
                // for FullTrial; without it, both run for every setup type.
                if (gPkG.GPkA.ePQ5)
                {
                    FPvb(false);
                    ePvs(false);
                    StartRCPScan();
                    zPvD();

                    H1A.M1t.eSetupType eUsageType = gPkG.GPkA.uPf9();
                    if (eUsageType == H1A.M1t.eSetupType.FullTrial)
                    {
                        iPRW(false);
                        PPvH(false);
                    }
                    else if (eUsageType == H1A.M1t.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        iPRW(false);
                    }

                }
                else
                {
                    FPvb(false);
                    ePvs(false);
                    StartRCPScan();
                    zPvD();

                    iPRW(false);
                    PPvH(false);
                }

                #endregion

            }
            catch (Exception ex)
            { IP12.gek("f_StartScanPc()", ex.Message); }
        }            
		/// <summary>
		/// Zeroes the totals, empties the result collections and resets each result panel before a
		/// scan. Each panel and collection is null-checked, so a panel that has not been created
		/// yet is skipped instead of throwing.
		/// </summary>
		private void YP2Q()
        {
            try
            {
                long lTotalJunkSize = 0;
                KPeD.zPeL.tPei = 0;
                gPkG.GPkA.fPcz = 0;
                gPkG.GPkA.oPcc = 0;
                // lTotalJunkSize is 0, so HPcB starts the scan at zero.
                gPkG.GPkA.HPcB = lTotalJunkSize;

                qPJA.Clear();
                oPJi.Clear();
                MPJt.Clear();
                OPOA.Clear();

                gP1T = 0;
                gPkG.GPkA.RPQ2 = 0;

                // These collections are cleared in place, not replaced, so any existing references
                // to them see the emptied lists.
                if ((Jvx.rvD.uqg == null) == false)
                    Jvx.rvD.uqg.Clear();

                if ((Jvx.rvD.Yq9 == null) == false)
                    Jvx.rvD.Yq9.Clear();

                if (oPOk != null)
                {
                    if ((oPOk.Koo() == null) == false)
                        oPOk.Koo().Clear();
                }

                gPkG.GPkA.pPcw = 0;

                // tPei was zeroed above, so with the values as reset this sets the tag to null.
                if (KPeD.zPeL.tPei == 0)
                    TbInvalidRegistry.Tag = null;
                else
                    TbInvalidRegistry.Tag = KPeD.zPeL.tPei;

                if (CPOn != null)
                {
                    CPOn.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), KPeD.zPeL.tPei);
                    OPvc(CPOn, 0);
                }

                if (tPOp != null)
                {
                    tPOp.ItemSize.Text = Convert.ToString(OqG.PqA.rm8(Convert.ToInt64(0)));
                    tPOp.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(0));
                    // tPvQ runs on the panel only when tPPf() has reached rPcn, the same counter
                    // the free-trial gate checks; the panel is reset with OPvc either way.
                    if (!(QP1b.tPPf() < gPkG.GPkA.rPcn))
                        tPvQ(tPOp);
                    OPvc(tPOp, 0);
                }
                TbJunkCleaner.Tag = null;

                if (pPOg != null)
                {
                    pPOg.ItemSize.Text = Convert.ToString(OqG.PqA.rm8(Convert.ToInt64(0)));
                    pPOg.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(0));
                    if (!(QP1b.wPPQ() < gPkG.GPkA.rPcn))
                        tPvQ(pPOg);
                    OPvc(pPOg, 0);
                }
                TbTempFiles.Tag = null;

                //Malware Protection check
                if (gPkG.GPkA.oPcc == 0)
                    TbMalwareProtection.Tag = null;
                else
                    TbMalwareProtection.Tag = gPkG.GPkA.oPcc;

                if (uPOs != null)
                {
                    // oPcc was zeroed above, so the singular message format is the one chosen
                    // here.
                    if (gPkG.GPkA.oPcc > 1)
                        uPOs.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), Convert.ToString(gPkG.GPkA.oPcc));
                    else
                        uPOs.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEM"), Convert.ToString(gPkG.GPkA.oPcc));
                    OPvc(uPOs, 0);
                }

                //Identity Protection
                if (gPkG.GPkA.RPQ2 == 0)
                    TbIdentityProtection.Tag = null;
                else
                    TbIdentityProtection.Tag = gPkG.GPkA.RPQ2;

                if (fPOj != null)
                {
                    fPOj.ItemViewDetails.Text = string.Format(hPGs.BPGj.LoadString("IDS_MSG_RESULT_REPAIR_ITEMS"), gPkG.GPkA.RPQ2);
                    OPvc(fPOj, 0);
                }
            }
            catch (Exception ex)
            { IP12.gek("clearResultsBeforeStartingScan()", ex.Message); }
        }
		/// <summary>
		/// Clears two GPkA flags and passes false to oPOk.kXe when oPOk exists. A missing oPOk is
		/// skipped rather than treated as an error.
		/// </summary>
		private void zP2h()
        {
            try
            {
                gPkG.GPkA.wPQw = false;
                gPkG.GPkA.UPQR = false;

                if (oPOk != null)
                {
                    oPOk.kXe(false);
                }
            }
            catch (Exception ex)
            { IP12.gek("InitializationCleanControls()", ex.Message); }
        }
        /// <summary>
        /// Zeroes six GPkA counters and the total HPcB; WP2c runs this before starting a scan.
        /// </summary>
        private void KP2z()
        {
            try
            {
                gPkG.GPkA.gPcp = 0;
                gPkG.GPkA.DPc3 = 0;
                gPkG.GPkA.HPcY = 0;
                gPkG.GPkA.zPcK = 0;
                gPkG.GPkA.NPc0 = 0;
                gPkG.GPkA.vPcV = 0;

                gPkG.GPkA.HPcB = 0;
            }
            catch (Exception ex)
            { IP12.gek("f_ResetValues()", ex.Message); }
        }
         /// <summary>
         /// Same as KP2z except that HPcB keeps its value. Both log under the same f_ResetValues
         /// label, so a log line does not show which of the two failed.
         /// </summary>
         private void bPBW()
        {
            try
            {
                gPkG.GPkA.gPcp = 0;
                gPkG.GPkA.DPc3 = 0;
                gPkG.GPkA.HPcY = 0;
                gPkG.GPkA.zPcK = 0;
                gPkG.GPkA.NPc0 = 0;
                gPkG.GPkA.vPcV = 0;
            }
            catch (Exception ex)
            { IP12.gek("f_ResetValues()", ex.Message); }
        }
    }
}
