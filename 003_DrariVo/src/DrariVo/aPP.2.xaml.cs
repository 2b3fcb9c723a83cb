/*
 * Starts the WPF application as a single instance and turns command-line switches into AvSettings
 * flags plus a lowercased argument list, AvSettings.ContinueApplication. Application_Startup loads
 * license values into Program.NEDg and then either shows one standalone nag and returns early, or
 * builds the splash and MainWindow. After that it adjusts the "_PM" scheduled task, shows or
 * closes the window, and picks notifier popups from the argument list.
 * SignalExternalCommandLineArgs receives a later argument list through ISingleInstanceApp and acts
 * on the existing _mwAPCC, so Application_Startup must have created that window first. Failures
 * are caught and their text is passed to OB3.cBM.
 */
namespace DrariVo
{
    using AVo;
    using DPkW;
    using gPCY;
    using gPdg;
    using gPkG;
    using IPAP;
    using KPeD;
    using Microsoft.Win32;
    using p6u.m6y;
    using qPdj;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;
    using UP29;
    using YBY;
    using yPsZ;

    public partial class App : Application, ISingleInstanceApp
    {
        /// <summary>
        /// These Win32 imports are used only by ShowExistingWindow to restore another process's
        /// main window and bring it forward.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// This is the single main window, set in Application_Startup;
        /// SignalExternalCommandLineArgs calls into it without a null check.
        /// </summary>
        private MainWindow _mwAPCC;
        /// <summary>
        /// Read by Application_DispatcherUnhandledException to decide whether UI-thread exceptions
        /// are swallowed.
        /// </summary>
        private bool _isExiting;

        /// <summary>
        /// Created with initiallyOwned true under the same name as UniqueMutexName, so building an
        /// App requests ownership of that named mutex.
        /// </summary>
        private readonly Mutex oMut = new Mutex(true, "50CBC81E-75B7-4D0B-B092-364476CA1B11");
        /// <summary>
        /// Defaults to "en" and is changed only through the Culture property.
        /// </summary>
        private string _culture = "en";
        private const string UniqueMutexName = "50CBC81E-75B7-4D0B-B092-364476CA1B11";

        public App()
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }

        public string Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        /// <summary>
        /// WPF windows require a single-threaded apartment, so the entry point is marked STAThread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            try
            {
                // Passes the mutex name; the returned list is checked for CmdLine_First before any
                // App exists.
                var args = SingleInstance<App>.InitializeAsFirstInstance(UniqueMutexName);
                if (args != null && args.Count > 0)
                {
                    // When CmdLine_First is present, MPeT.APeU.BPeI() runs and the process exits
                    // with code 0, so the rest of Main never runs.
                    if (args.Contains(clsAPCC.CmdLine_First))
                    {
                        MPeT.APeU.BPeI();
                        if (System.Windows.Application.Current != null)
                        {
                            System.Windows.Application.Current.Shutdown(0);
                        }
                        Environment.Exit(0);
                    }
                }

                // Only the first instance builds the App; Run blocks until the application shuts
                // down, and Cleanup runs only after that.
                if (SingleInstance<App>.IsFirstInstance(UniqueMutexName))
                {
                    App app = new App();
                    app.InitializeComponent();
                    app.Run();

                    SingleInstance<App>.Cleanup();
                }

            }
            catch (Exception ex)
            {
                // Only the stack trace text is passed on; Main then returns normally.
                OB3.cBM("App|Main()|Exception :" + ex.StackTrace);
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            int index;
            int result;
            int num3;

            try
            {
                // Registered first so that failures anywhere later in startup reach
                // CurrentDomain_UnhandledException.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Program.bScheduleStarted = false;
                Program.mPki();

                // Each argument is tested against every switch independently, so one argument can
                // set several flags. All comparisons are on lowercase text except the second and
                // third spellings of the startup-nag switch, which are compared case-sensitively.
                for (index = 0; index < e.Args.Length; index++)
                {
                    // This is a substring match, so "/freetrial=1" also turns trial mode on.
                    if (e.Args[index].ToLower().Contains("freetrial"))
                    {
                        AvSettings.IsTrial = true;
                        azS.fz6.rzk(6);
                    }
                    if (e.Args[index].ToLower() == "/sco")
                    {
                        Program.bScheduleStarted = true;
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                    }
                    if (e.Args[index].ToLower() == "/sco")
                    {
                        Program.bScheduleStarted = true;
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                    }
                    if (e.Args[index].ToLower() == "/startup")
                    {
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsStartupLaunch = true;
                    }
                    if (e.Args[index].ToLower() == "autolaunch")
                    {
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsStartupLaunch = true;
                    }
                    if (e.Args[index].ToLower() == "/autoscan")
                    {
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsAutomatic = true;
                    }
                    if (e.Args[index].ToLower() == "/startupcountnag" || e.Args[index] == "/startupsegrattedcountnag" || e.Args[index] == "/startup50pernag")
                    {
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsVistaLaunchNag = true;
                    }
                    if (e.Args[index].ToLower() == "/countnag")
                    {
                        AvSettings.IsLaunchCountNag = true;
                    }
                    if (e.Args[index].ToLower() == "/segrattedcountnag")
                    {
                        AvSettings.IsLaunchCountNagSeg = true;
                    }
                    if (e.Args[index].ToLower() == "/50pernag")
                    {
                        AvSettings.IsLaunch50perNag = true;
                    }
                    if (e.Args[index].ToLower() == "/startupnag")
                    {
                        AvSettings.IsReturnedLaunchNag = true;
                    }
                    // Every argument is stored lowercased whether or not it matched a switch;
                    // later checks use Contains on this list.
                    AvSettings.ContinueApplication.Add(e.Args[index].ToString().ToLower());
                    OB3.cBM("Curent Param List: " + e.Args[index].ToString().ToLower());
                }
                // Looks for the first entry that starts with CmdLine_Countdown_Seconds and parses
                // the text after the first '=' as seconds. For example, "...=5" blocks the UI
                // thread for 5000 ms. Text that does not parse gives 0, as does an entry with no
                // '=', because IndexOf returns -1 and Substring(0) yields the whole non-numeric
                // string.
                int num7 = AvSettings.ContinueApplication.FindIndex(o => o.ToLower().StartsWith(clsAPCC.CmdLine_Countdown_Seconds.ToLower()));
                if (num7 > -1)
                {
                    string s = AvSettings.ContinueApplication[num7];
                    string idStr = s.Substring(s.IndexOf('=') + 1);
                    if (!int.TryParse(idStr, out num3))
                    {
                        num3 = 0;
                    }
                    Thread.Sleep(num3 * 1000);
                }
                // The four license results are copied into Program.NEDg before any window reads
                // them, and the manager is then dropped.
                LicenseTypeManager licenseTypeManager = new LicenseTypeManager();
                Program.NEDg.cEDn(licenseTypeManager.VPk4());
                Program.NEDg.RED6(licenseTypeManager.Expired());
                Program.NEDg.qED4(licenseTypeManager.iPk6());
                Program.NEDg.Key = licenseTypeManager.kPkl();
                licenseTypeManager = null;
                // Each standalone nag creates its own MainWindow, clears its flag and returns,
                // skipping the splash, scheduled-task handling and normal Show. Only the first set
                // flag, in this order, runs.
                if (AvSettings.IsLaunchCountNag)
                {
                    _mwAPCC = new MainWindow();
                    _mwAPCC.Run_CountNagUI_Standalone();
                    AvSettings.IsLaunchCountNag = false;
                    return;
                }
                if (AvSettings.IsLaunchCountNagSeg)
                {
                    _mwAPCC = new MainWindow();
                    _mwAPCC.Run_CountNag2nd_Standalone();
                    AvSettings.IsLaunchCountNagSeg = false;
                    return;
                }
                if (AvSettings.IsLaunch50perNag)
                {
                    _mwAPCC = new MainWindow();
                    _mwAPCC.RunFiftyPercentageDiscountedNag();
                    AvSettings.IsLaunch50perNag = false;
                    return;
                }
                if (AvSettings.IsReturnedLaunchNag)
                {
                    _mwAPCC = new MainWindow();
                    _mwAPCC.RunLaunchNagUI();
                    AvSettings.IsReturnedLaunchNag = false;
                    return;
                }
                // The same test, !oED9() || rEDl(), also gates the silent-start flag and the
                // scheduled-task branch further down.
                if (!Program.NEDg.oED9() || Program.NEDg.rEDl())
                {
                    // Only for a Vista-style launch nag that was neither automatic nor a startup
                    // launch, and only with the virus DB present: the "_PM" task is updated and
                    // the process exits at once.
                    if (!(AvSettings.IsAutomatic || AvSettings.IsStartupLaunch) && AvSettings.IsVistaLaunchNag && AVHandler.g_theVirusDBManager.IsVirusDBPresent())
                    {
                        _mwAPCC = new MainWindow();
                        _mwAPCC.UpdateScheduledTaskStartup("_PM");
                        System.Windows.Forms.Application.Exit();
                        Environment.Exit(0);
                    }
                }
                // When set, startup runs silently: no splash is shown and the main window is
                // closed instead of shown. Either a startup launch under the license test or the
                // "/slnt" argument sets it.
                bool flag = false;
                if (AvSettings.IsStartupLaunch && (!Program.NEDg.oED9() || Program.NEDg.rEDl()))
                {
                    flag = true;
                }
                if (AvSettings.ContinueApplication.Contains("/slnt"))
                {
                    flag = true;
                }
                // When the splash is shown, the stopwatch times MainWindow construction and the
                // remainder up to 1500 ms is slept; for example, 400 ms of construction gives a
                // 1100 ms sleep. In silent mode the stopwatch never starts, so elapsed is 0 and
                // the full 1500 ms is still slept.
                Stopwatch stopwatch = new Stopwatch();
                DrariVoSplash drariVoSplash = new DrariVoSplash();
                if (!flag)
                {
                    drariVoSplash.Show();
                    stopwatch.Start();
                }
                this._mwAPCC = new MainWindow();
                stopwatch.Stop();
                result = 1500 - (int)stopwatch.ElapsedMilliseconds;
                if (result > 0)
                {
                    Thread.Sleep(result);
                }
                drariVoSplash.Close();
                drariVoSplash = null;
                // Under the license test, a startup launch with the virus DB present and a
                // non-null LPAW.iPAd() calls UpdateScheduledTaskStartup when VPAI() is not "en",
                // and YP8I otherwise. A Vista-style nag launch updates the task. When the test
                // fails, the "_PM" task is deleted.
                if (!Program.NEDg.oED9() || Program.NEDg.rEDl())
                {
                    if (AvSettings.IsStartupLaunch)
                    {
                        if (AVHandler.g_theVirusDBManager.IsVirusDBPresent() && null != LPAW.iPAd())
                        {
                            if (LPAW.iPAd().VPAI().ToLower() != "en")
                            {
                                this._mwAPCC.UpdateScheduledTaskStartup("_PM");
                            }
                            else
                            {
                                this._mwAPCC.YP8I("_PM");
                            }
                        }
                    }
                    else if (AvSettings.IsVistaLaunchNag && AVHandler.g_theVirusDBManager.IsVirusDBPresent())
                    {
                        this._mwAPCC.UpdateScheduledTaskStartup("_PM");
                    }
                }
                else
                {
                    this._mwAPCC.DeleteScheduleTask("_PM");
                }
                if (flag)
                {
                    this._mwAPCC.CloseMainWindow(false);
                }
                else
                {
                    // Topmost is turned on and then off around Show and Activate so the window
                    // comes to the front without staying above other windows.
                    this._mwAPCC.Topmost = true;
                    this._mwAPCC.Show();
                    this._mwAPCC.Activate();
                    this._mwAPCC.Topmost = false;
                }

                // Among the notifier keys, the first match in this order wins, and the default
                // popup is used when none is present; RunPackageBLogicManager(false) follows in
                // every case.
                if (AvSettings.ContinueApplication.Contains("firebuynow"))
                {
                    if (AvSettings.ContinueApplication.Contains("notifierattentionnag"))
                    {
                        this._mwAPCC.ShowNotifierPopup("notifierattentionnag");
                    }
                    else if (AvSettings.ContinueApplication.Contains("notifiertrayissuesfoundnag"))
                    {
                        this._mwAPCC.ShowNotifierPopup("notifiertrayissuesfoundnag");
                    }
                    else if (AvSettings.ContinueApplication.Contains("notifiertraynagdisc50"))
                    {
                        this._mwAPCC.ExpressScanBK50PerNagNotifierPopup("notifiertraynagdisc50");
                    }
                    else
                    {
                        this._mwAPCC.ShowNotifierPopup();
                    }
                    this._mwAPCC.RunPackageBLogicManager(false);
                }
                // Checked independently of the popup logic, so "/afterupdate" runs after any
                // popup.
                if (AvSettings.ContinueApplication.Contains("/afterupdate"))
                {
                    this._mwAPCC.RunAfterUpdate();
                }
            }
            catch (Exception ex)
            {
                // Only the message is passed on; startup stops at the failing step, which can
                // leave no window shown.
                OB3.cBM("App|Application_Startup()|Exception :" + ex.Message);
            }
        }

        /// <summary>
        /// Unlike Application_Startup, arguments are added as given without lowercasing, so the
        /// later Contains checks are case-sensitive here.
        /// </summary>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            bool result;
            try
            {
                Program.bScheduleStarted = false;
                for (int i = 0; i < args.Count; i++)
                {
                    if (args[i].ToLower() == "/sco")
                    {
                        Program.bScheduleStarted = true;
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                    }
                    if (args[i].ToLower() == "/startup")
                    {
                        Program.bScheduleStarted = false;
                        AvSettings.IsFirstRun = true;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsStartupLaunch = true;
                    }
                    if (args[i].ToLower() == "autolaunch")
                    {
                        Program.bScheduleStarted = false;
                        AvSettings.IsBackgroundMode = true;
                        AvSettings.IsStartupLaunch = true;
                    }
                    if (args[i].ToLower() == "/countnag")
                    {
                        AvSettings.IsLaunchCountNag = true;
                    }
                    if (args[i].ToLower() == "/segrattedcountnag")
                    {
                        AvSettings.IsLaunchCountNagSeg = true;
                    }
                    if (args[i].ToLower() == "/50pernag")
                    {
                        AvSettings.IsLaunch50perNag = true;
                    }
                    // Every argument other than "/startupnag" resets this flag, so it survives
                    // only when "/startupnag" comes last. For example, {"/startupnag","/x"} ends
                    // with it false.
                    if (args[i].ToLower() == "/startupnag")
                    {
                        AvSettings.IsReturnedLaunchNag = true;
                    }
                    else
                    {
                        AvSettings.IsReturnedLaunchNag = false;
                    }
                    AvSettings.ContinueApplication.Add(args[i].ToString());
                }
                // When the window is minimized, the count nag runs and the method returns false.
                // Otherwise the "_PM" task is recreated by a delete followed by an update, and
                // processing continues.
                if (AvSettings.IsLaunchCountNag)
                {
                    if (_mwAPCC.WindowState == WindowState.Minimized)
                    {
                        _mwAPCC.Run_CountNagUI_Standalone();
                        AvSettings.IsLaunchCountNag = false;
                        return false;
                    }
                    else
                    {
                        _mwAPCC.DeleteScheduleTask("_PM");
                        _mwAPCC.UpdateScheduledTaskStartup("_PM");
                    }

                }
                if (AvSettings.IsLaunchCountNagSeg)
                {
                    if (_mwAPCC.WindowState == WindowState.Minimized)
                    {
                        _mwAPCC.Run_CountNag2nd_Standalone();
                        AvSettings.IsLaunchCountNagSeg = false;
                        return false;
                    }
                    else
                    {
                        _mwAPCC.DeleteScheduleTask("_PM");
                        _mwAPCC.UpdateScheduledTaskStartup("_PM");
                    }

                }

                // Unlike the other nags, this one runs whatever the window state and always ends
                // the call with false.
                if (AvSettings.IsReturnedLaunchNag)
                {
                    _mwAPCC.RunLaunchNagUI();
                    AvSettings.IsReturnedLaunchNag = false;
                    return false;
                }
                if (AvSettings.IsLaunch50perNag)
                {
                    if (_mwAPCC.WindowState == WindowState.Minimized)
                    {
                        _mwAPCC.RunFiftyPercentageDiscountedNag();
                        AvSettings.IsLaunch50perNag = false;
                        return false;
                    }
                    else
                    {
                        _mwAPCC.DeleteScheduleTask("_PM");
                        _mwAPCC.UpdateScheduledTaskStartup("_PM");
                    }
                }
                // The popup choice matches Application_Startup, but a live update also runs first.
                if (AvSettings.ContinueApplication.Contains("firebuynow"))
                {
                    if (AvSettings.ContinueApplication.Contains("notifierattentionnag"))
                    {
                        _mwAPCC.ShowNotifierPopup("notifierattentionnag");
                    }
                    else if (AvSettings.ContinueApplication.Contains("notifiertrayissuesfoundnag"))
                    {
                        _mwAPCC.ShowNotifierPopup("notifiertrayissuesfoundnag");
                    }
                    else if (AvSettings.ContinueApplication.Contains("notifiertraynagdisc50"))
                    {
                        _mwAPCC.ExpressScanBK50PerNagNotifierPopup("notifiertraynagdisc50");
                    }
                    else
                    {
                        _mwAPCC.ShowNotifierPopup();
                    }
                    _mwAPCC.RunLiveUpdate();
                    _mwAPCC.RunPackageBLogicManager(false);
                }
                else if (AvSettings.ContinueApplication.Contains("autoscan"))
                {
                    OB3.cBM("SignalExternalCommandLineArgs - autoscan");
                    _mwAPCC.RunLiveUpdate();
                    _mwAPCC.RunExpressScan(true);
                }
                else
                {
                    // The fallback when no popup or scan argument is present.
                    _mwAPCC.RunResultsProcessing();
                    _mwAPCC.RunAudit();
                }
            }
            catch (Exception ex)
            {
                // Any exception gives false; the early nag paths also return false, and every
                // other completed path returns true.
                OB3.cBM("App|SignalExternalCommandLineArgs()|Exception :" + ex.Message);
                result = false;
                return result;
            }
            return true;
        }

        /// <summary>
        /// Acts only when OB3.gB4() reports eOS.Win10. It opens HKCU AppCompatFlags\Layers for
        /// writing, creating the key if it is missing, and sets a value named by the executable
        /// path to "~ DPIUNAWARE", which is Windows' per-application DPI compatibility setting.
        /// Errors go to clsAPCC.BPeA.fei, and the finally block only clears the local reference.
        /// </summary>
        public static void CreateDPIScalingKeyWin10()
        {
            eOS osName = OB3.gB4();
            RegistryKey key = null;
            if (osName == eOS.Win10)
            {
                try
                {
                    try
                    {
                        key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                        if (key == null)
                        {
                            key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");
                        }
                        if (key != null)
                        {
                            key.SetValue(System.Windows.Forms.Application.ExecutablePath, "~ DPIUNAWARE", RegistryValueKind.String);
                        }
                    }
                    catch (Exception ex)
                    {
                        clsAPCC.BPeA.fei("CreateDPIScalingKeyWin10", ex);
                    }
                }
                finally
                {
                    key = null;
                }
            }
        }

        /// <summary>
        /// Lists processes sharing the current process name, including this one, and restores and
        /// focuses the first that has a non-zero main window handle; 1 is SW_SHOWNORMAL.
        /// </summary>
        private void ShowExistingWindow()
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
                Process[] array = processesByName;
                Process process;
                for (int i = 0; i < array.Length; i++)
                {
                    process = array[i];
                    if (process.MainWindowHandle != IntPtr.Zero)
                    {
                        //win32 calls
                        ShowWindow(process.MainWindowHandle, 1);
                        SetForegroundWindow(process.MainWindowHandle);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("App|ShowExistingWindow()|Exception :" + ex.Message);
            }
        }

        /// <summary>
        /// Passes both the message and the stack trace of the unhandled exception to OB3.cBM.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // When ExceptionObject is not an Exception, the cast yields null and reading
                // Message throws into the catch below, which then reports that exception instead.
                Exception exception = e.ExceptionObject as Exception;
                OB3.cBM("App|CurrentDomain_UnhandledException()|Exception :" + exception.Message);
                OB3.cBM("App|CurrentDomain_UnhandledException()|Exception :" + exception.StackTrace);
            }
            catch (Exception ex)
            {
                OB3.cBM("App|CurrentDomain_UnhandledException()|Exception :" + ex.Message);
            }
        }

        public bool IsExiting
        {
            get
            {
                return _isExiting;
            }
            set
            {
                _isExiting = value;
            }
        }

        /// <summary>
        /// While IsExiting is true, UI-thread exceptions are marked handled so shutdown can
        /// continue. Otherwise Handled stays false and WPF's default handling applies. The stack
        /// trace is passed on in both cases.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                if (IsExiting)
                {
                    OB3.cBM("App|Application_DispatcherUnhandledException() - 1 |Exception :" + e.Exception.StackTrace);
                    e.Handled = true;
                }
                else
                {
                    OB3.cBM("App|Application_DispatcherUnhandledException() - 2 |Exception :" + e.Exception.StackTrace);
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                OB3.cBM("App|Application_DispatcherUnhandledException() -3 |Exception :" + ex.StackTrace);
            }

        }
    }
}
