/*
 * Runs a single-instance WPF application whose behavior is chosen by command-line arguments. Main
 * handles one exit-only argument, then builds and runs an App only when gQC8<App>.zQC2 reports a
 * first instance. ApplicationStartup turns each argument into static flags on FQB5.PQBl, stores it
 * in the shared AQBs list, and loads license values into hQMj.gQMs.IEwF. It then either performs
 * one window action and returns, or builds the main window behind a loader dialog and shows it or
 * starts it hidden. SignalExternalCommandLineArgs handles a later launch's arguments against the
 * stored mainWindow and adds to the same flags and list, and failures are logged through
 * u1n.l12.b1X rather than rethrown.
 */
using System.Windows;

using System.Windows.Threading;
using System.Collections.Generic;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Interop;
using hQcn;
using TQCp;
using System.Runtime.InteropServices;

namespace DrariVo
{
    /// <inheritdoc cref="Application" />
    /// <event cref="System.Windows.Application.Startup">Occurs on application start.</event>
    public partial class App : System.Windows.Application, nQC4.VQCL
    {
        /// <summary>
        /// Field initializers run as each App is constructed, and initiallyOwned is true, so the
        /// constructing thread requests ownership of this named mutex at once.
        /// </summary>
        private readonly System.Threading.Mutex singleInstanceMutex =
            new System.Threading.Mutex(true, hECL.BECh.EECs(-1378006452 << 2 ^ -1216901270));

        /// <summary>
        /// Assigned during ApplicationStartup and then used by SignalExternalCommandLineArgs; a
        /// null value here is what the startup catch block tests to decide whether to show a
        /// message box and shut down.
        /// </summary>
        private aQ6A.BQ6F mainWindow;

        /// <summary>
        /// Default text returned by AppIdentifier until the setter replaces it.
        /// </summary>
        private string appIdentifier = hECL.BECh.EECs(1240669900 ^ 1240640568);

        /// <summary>
        /// Win32 call used by BringExistingInstanceToFront after ShowWindow, to move the found
        /// window in front of other windows.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(System.IntPtr hWnd);

        /// <summary>
        /// Win32 call; BringExistingInstanceToFront passes 1 (SW_SHOWNORMAL), which restores a
        /// minimized window to its normal size and position.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(System.IntPtr hWnd, int nCmdShow);

        /// <inheritdoc />
        /// <summary>
        ///     De Constructor
        /// </summary>
        public App()
        {
            try
            {
            }
            catch (System.Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        ///     Gets or sets the application identifier text.
        /// </summary>
        public string AppIdentifier
        {
            get { return appIdentifier; }
            set { appIdentifier = value; }
        }

        /// <summary>
        ///     Gets or sets whether unhandled dispatcher exceptions are marked as handled.
        /// </summary>
        public bool HandleDispatcherExceptions { get; set; }

        /// <summary>
        ///     The application's main entry point.
        /// </summary>
        [System.STAThread]
        public static void Main()
        {
            try
            {
                // The argument list comes from gQC8<App>.aQCX; the property pattern below is false
                // for both a null and an empty list, so neither reaches Contains.
                System.Collections.Generic.IList<string> args = TQCp.gQC8<App>.aQCX(hECL.BECh.EECs(-764505011 << 4 ^ 652993162));

                if (args is {Count: > 0})
                {
                    if (args.Contains(hQcn.QQc2.kQcm))
                    {
                        // When the kQcm argument is present, oQ5W runs and the process exits
                        // before any single-instance check or App is created.
                        wQ5M.UQ5b.oQ5W();
                        // Application.Current stays null until an App is constructed, which has
                        // not happened yet on this path, so the check keeps Shutdown from running
                        // on null; Environment.Exit(0) ends the process either way.
                        if (Current != null)
                        {
                            Current.Shutdown(0);
                        }

                        System.Environment.Exit(0);
                    }
                }

                // When zQC2 returns false, Main falls through and returns without creating an App,
                // so a second launch ends here.
                var isFirstInstance = TQCp.gQC8<App>.zQC2(hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934849456)); 
                if (isFirstInstance)
                {
                    var application = new App();
                    application.InitializeComponent();
                    // Run blocks until the application shuts down; WQCn runs after it returns and
                    // is skipped if Run throws, because the catch below takes over.
                    application.Run();

                    // Allow single instance code to perform cleanup operations
                    TQCp.gQC8<App>.WQCn();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception in Main is logged with its stack trace only, after which Main
                // returns and the process ends.
                u1n.l12.b1X(hECL.BECh.EECs(-799053754 ^ -799158560) + ex.StackTrace);
            }
        }

        private void ApplicationStartup(object sender, System.Windows.StartupEventArgs e)
        {
            try
            {
                // Unhandled Exceptions 
                System.AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

                // Reset before the loop so that only a matching argument in this launch can set it
                // to true.
                hQMj.gQMs.bScheduleStarted = false;

                // COMMAND-LINE ARGUMENTS -------------------------------------------
                // Process command line args
                hQMj.gQMs.PQMJ();
                // Each argument is tested against every check independently rather than through
                // else-if, so one argument can set the flags of several checks if their strings
                // match.
                for (int i = 0; i != e.Args.Length; ++i)
                {
                    // Unlike the checks below, this one uses Contains, so a substring match
                    // anywhere in the lowercased argument is enough.
                    if (e.Args[i].ToLower().Contains(hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151872941)))
                    {
                        FQB5.PQBl.dQBu = true;
                        izp.rz3.azm(6);
                    }

                    if (e.Args[i].ToLower() == hECL.BECh.EECs(-1754425009 >> 4 ^ -109805704))
                    {
                        hQMj.gQMs.bScheduleStarted = true;
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                    }

                    // No Warning Window Schedule with GUI - launched by schedule
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(-1422680504 ^ -1422837596))
                    {
                        hQMj.gQMs.bScheduleStarted = true;
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                    }

                    // No Warning Window Schedule no GUI
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(376761963 ^ 376850579))
                    {
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.HQBa = true;
                    }

                    if (e.Args[i].ToLower() == hECL.BECh.EECs(1617951909 ^ 1617797205))
                    {
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.HQBa = true;
                    }

                    if (e.Args[i].ToLower() == hECL.BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934826238))
                    {
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.nQBr = true;
                    }

                    // The first comparison lowercases the argument, but the other two compare it
                    // unchanged, so those two match case-sensitively.
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(1349317165 ^ 1349408033) ||
                        e.Args[i] == hECL.BECh.EECs(-1240878308 ^ -1240787924) ||
                        e.Args[i] == hECL.BECh.EECs(~979156240 ^ -979245687))
                    {
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.MQBK = true;
                    }

                    // request elevation
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(-1378006452 << 2 ^ -1216901446))
                    {
                        FQB5.PQBl.fQBj = true;
                    }

                    // close elevation window
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(-1069958030 ^ -1069868078))
                    {
                        FQB5.PQBl.zQBC = true;
                    }

                    // process message kill
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(~-1963404881 ^ 1963297176))
                    {
                        FQB5.PQBl.NQBq = true;
                    }

                    // cmd line call to kill a process
                    if (e.Args[i].ToLower() == hECL.BECh.EECs(~1635110988 ^ -1635219347))
                    {
                        FQB5.PQBl.yQBJ = true;
                    }

                    // Every argument is recorded lowercased and logged, matched or not; later
                    // checks use AQBs.Contains on these lowercased entries.
                    FQB5.PQBl.AQBs.Add(e.Args[i].ToString().ToLower());
                    u1n.l12.b1X(hECL.BECh.EECs(-1542796188 ^ -1542952036) + e.Args[i].ToString().ToLower());
                }

                // Check for a delay
                int delayIndex = FQB5.PQBl.AQBs.FindIndex(x => x.ToLower().StartsWith(hQcn.QQc2.GQcI.ToLower()));
                if (delayIndex > -1)
                {
                    string sValue = FQB5.PQBl.AQBs[delayIndex];

                    // Takes the text after the first '='; without one, IndexOf returns -1, so
                    // Substring(0) keeps the whole argument, the parse fails and the delay becomes
                    // 0.
                    string sDelay = sValue.Substring(sValue.IndexOf('=') + 1);
                    if (!int.TryParse(sDelay, out var iMilliSec))
                    {
                        iMilliSec = 0;
                    }

                    // The parsed number is multiplied by 1000, so an argument ending in "=5"
                    // blocks this thread for 5000 ms before startup continues.
                    System.Threading.Thread.Sleep(iMilliSec * 1000);
                }

                // Four license values are copied into hQMj.gQMs.IEwF before any window is created,
                // so even the one-shot window actions below run with them set.
                OQbf.aQbU newLicense = new OQbf.aQbU();

                hQMj.gQMs.IEwF.AEwG(newLicense.CQMn());
                hQMj.gQMs.IEwF.hEw3(newLicense.Expired());
                hQMj.gQMs.IEwF.JEwL(newLicense.aQMN());
                hQMj.gQMs.IEwF.Key = newLicense.vQMP();

                newLicense = null;

                // This code is for calling for elevation
                if (FQB5.PQBl.fQBj)
                {
                    mainWindow = new aQ6A.BQ6F();
                    mainWindow.dQA7();
                    FQB5.PQBl.fQBj = false;

                    return;
                }

                // This code is for calling close elevation window
                if (FQB5.PQBl.zQBC)
                {
                    mainWindow = new aQ6A.BQ6F();
                    mainWindow.cQAN();
                    FQB5.PQBl.zQBC = false;

                    return;
                }

                // This code is for calling process message to kill process
                if (FQB5.PQBl.NQBq)
                {
                    mainWindow = new aQ6A.BQ6F();
                    mainWindow.aQAm();
                    FQB5.PQBl.NQBq = false;

                    return;
                }

                // cmd line used to kill a process
                if (FQB5.PQBl.yQBJ)
                {
                    mainWindow = new aQ6A.BQ6F();
                    mainWindow.QQAM();
                    FQB5.PQBl.yQBJ = false;

                    return;
                }

                // The test !lEwA() || PEw8() is repeated here, for bStartup and after the loader,
                // each time with a fresh call on IEwF.
                if (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())
                {
                    // Reached when MQBK is set and neither nQBr nor HQBa is; if eSn() is true,
                    // MQAb runs on a new window and the process exits with code 0 before the
                    // normal window is shown.
                    if (!(FQB5.PQBl.nQBr || FQB5.PQBl.HQBa) && FQB5.PQBl.MQBK)
                    {
                        if (IOR.FOu.aZp.eSn())
                        {
                            mainWindow = new aQ6A.BQ6F();
                            mainWindow.MQAb(hECL.BECh.EECs(978155497 << 5 ^ 1236176772));
                            System.Windows.Forms.Application.Exit();
                            System.Environment.Exit(0);
                        }
                    }
                }

                // bStartup is true when HQBa is set and the license test passes, or when AQBs
                // holds the given entry; it suppresses the loader dialog and starts the main
                // window through iQ1E(false) instead of showing it.
                var bStartup = false;
                if (FQB5.PQBl.HQBa)
                {
                    if (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())
                    {
                        bStartup = true;
                    }
                }

                if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(-932041209 ^ -932149723)))
                {
                    bStartup = true;
                }

                // The loader is kept up for at least 1500 ms in total: if building the main window
                // took 400 ms the thread sleeps 1100 ms, and if it took 2000 ms the delay is
                // negative and no sleep happens.
                var stopWatch = new System.Diagnostics.Stopwatch();
                var startupDlg = new eQ7d.FQ7E();
                if (!bStartup)
                {
                    // show the loader window
                    startupDlg.Show();
                    stopWatch.Start();
                }

                mainWindow = new aQ6A.BQ6F();

                // When bStartup is true the stopwatch was never started, so ElapsedMilliseconds is
                // 0 and the full 1500 ms sleep still takes place.
                stopWatch.Stop();
                var delayMilliSec = 1500 - (int) stopWatch.ElapsedMilliseconds;
                if (delayMilliSec > 0)
                {
                    System.Threading.Thread.Sleep(delayMilliSec);
                }

                // close loading dialog
                startupDlg.Close();
                startupDlg = null;

                // After the main window exists, a passing license test routes to MQAb or GQAW for
                // HQBa, or to MQAb for MQBK, each only when eSn() is true; a failing test instead
                // calls DeleteScheduleTask.
                if (!hQMj.gQMs.IEwF.lEwA() || hQMj.gQMs.IEwF.PEw8())
                {
                    if (FQB5.PQBl.HQBa)
                    {
                        if (IOR.FOu.aZp.eSn())
                        {
                            // yQf7() is called again for KQUz after the null check, so the
                            // comparison relies on the second call also returning a non-null
                            // object.
                            if (cQUb.MQUf.yQf7() != null)
                            {
                                if (cQUb.MQUf.yQf7().KQUz().ToLower() != hECL.BECh.EECs(-121654585 ^ -121765837))
                                {
                                    mainWindow.MQAb(hECL.BECh.EECs(-132609970 ^ -132580630));
                                }
                                else
                                {
                                    mainWindow.GQAW(hECL.BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114281992));
                                }
                            }
                        }
                    }
                    else if (FQB5.PQBl.MQBK)
                    {
                        if (IOR.FOu.aZp.eSn())
                        {
                            mainWindow.MQAb(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73607535));
                        }
                    }
                }
                else
                {
                    mainWindow.DeleteScheduleTask(hECL.BECh.EECs(400957237 >> 3 ^ 50114882));
                }

                if (bStartup)
                {
                    mainWindow.iQ1E(false);
                }
                else
                {
                    // Setting Topmost around Show and Activate lifts the window above others once,
                    // then clears it so the window is not kept pinned on top.
                    mainWindow.Topmost = true;
                    mainWindow.Show();
                    mainWindow.Activate();
                    mainWindow.Topmost = false;
                }

                // Checks run on the lowercased AQBs entries, and the else-if chain picks the first
                // match; tQ1C with no argument covers the case where none of the three is present,
                // and YQAR(false) follows in every case.
                if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902914716)))
                {
                    if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(~-1002102642 ^ 1001944889)))
                    {
                        mainWindow.tQ1C(hECL.BECh.EECs(1902352182 ^ -833897428 ^ -1087732910));
                    }
                    else if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(-194339393 ^ -194497077)))
                    {
                        mainWindow.tQ1C(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73528255));
                    }
                    else if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(~-939776427 ^ 939618566)))
                    {
                        mainWindow.yQ1q(hECL.BECh.EECs(-799053754 ^ -799162134));
                    }
                    else
                    {
                        mainWindow.tQ1C();
                    }

                    mainWindow.YQAR(false);
                }

                if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(2142345303 ^ 2142449805)))
                {
                    mainWindow.KQ6Z();
                }
            }
            catch (System.Exception ex)
            {
                // Only the exception message is logged here, not the stack trace.
                u1n.l12.b1X(hECL.BECh.EECs(-2101895058 ^ -2102065000) + ex.Message);
                // Without a main window nothing is left on screen, so the program says why and ends.
                if (mainWindow == null)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                    Shutdown();
                }
            }
        }

        private void CurrentDomainUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject need not be an Exception; in that case ex is null, reading
                // ex.Message throws, and the catch below logs that second exception instead.
                var ex = e.ExceptionObject as System.Exception;

                u1n.l12.b1X(hECL.BECh.EECs(unchecked(310109674 + 723481454) ^ 1033498652) + ex.Message);
                u1n.l12.b1X(hECL.BECh.EECs(-955516151 ^ 47848162 ^ -976009041) + ex.StackTrace);
            }
            catch (System.Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503893028) + ex.Message);
            }
        }

        /// <summary>
        ///     Writes this executable's registry value on Windows 10.
        /// </summary>
        public static void ConfigureWindows10Registry()
        {
            // The initial value is overwritten at once by the result of P1D, so the registry write
            // happens only when that call reports Win10.
            qmW.GmM.eOS OS = qmW.GmM.eOS.other;

            OS = u1n.l12.P1D();
            if (OS == qmW.GmM.eOS.Win10)
            {
                string sKeyValue = string.Empty;
                Microsoft.Win32.RegistryKey regKey = null;

                try
                {
                    // Opens the subkey for writing under HKEY_CURRENT_USER; if it is missing,
                    // CreateSubKey is called with its own path, and the write is skipped if both
                    // calls give null.
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391160918), true);

                    if (regKey == null)
                    {
                        regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(hECL.BECh.EECs(-1572253437 ^ -1572079441));
                    }

                    if (regKey != null)
                    {
                        // The value name is the full path of the running executable, so each
                        // install location gets its own value under the key.
                        regKey.SetValue(System.Windows.Forms.Application.ExecutablePath, hECL.BECh.EECs(-437295454 ^ -437400426),
                            Microsoft.Win32.RegistryValueKind.String);
                    }
                }
                catch (System.Exception ex)
                {
                    // Registry errors are passed to Oc0 together with the exception and are not
                    // rethrown to the caller.
                    hQcn.QQc2.IQce.Oc0(hECL.BECh.EECs(-1075924626 ^ -1076094146), ex);
                }
                finally
                {
                    sKeyValue = null;
                    regKey = null;
                }
            }
        }

        /// <summary>
        ///     Handles the command-line arguments passed on by another launch of the program.
        /// </summary>
        /// <param name="args">Other launch's args.</param>
        /// <returns>False when the request was handled and the window is not to be brought forward.</returns>
        public bool SignalExternalCommandLineArgs(System.Collections.Generic.IList<string> args)
        {
            try
            {
                // Both flags are reset so that state left by earlier calls cannot carry over; the
                // other action flags are cleared only when their action runs.
                hQMj.gQMs.bScheduleStarted = false;
                FQB5.PQBl.yQBJ = false;
                for (int i = 0; i != args.Count; ++i)
                {
                    if (args[i].ToLower() == hECL.BECh.EECs(-905931215 << 5 ^ 1074815180))
                    {
                        hQMj.gQMs.bScheduleStarted = true;
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                    }

                    // No Warning Window Schedule End User
                    if (args[i].ToLower() == hECL.BECh.EECs(1426010200 << 2 ^ 1409181592))
                    {
                        hQMj.gQMs.bScheduleStarted = false;
                        FQB5.PQBl.lQBN = true;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.HQBa = true;
                    }

                    // No Warning Window Schedule with GUI - launched by schedule
                    if (args[i].ToLower() == hECL.BECh.EECs(-905931215 << 5 ^ 1074830032))
                    {
                        // Unlike the matching check in ApplicationStartup, this one sets WQBo and
                        // HQBa but not lQBN, and it clears bScheduleStarted.
                        hQMj.gQMs.bScheduleStarted = false;
                        FQB5.PQBl.WQBo = true;
                        FQB5.PQBl.HQBa = true;
                    }

                    // External Request Elevation Window
                    if (args[i].ToLower() == hECL.BECh.EECs(1152919668 ^ 1153077246))
                    {
                        FQB5.PQBl.fQBj = true;
                    }

                    // External Request Close Elevation Window
                    if (args[i].ToLower() == hECL.BECh.EECs(2110526742 ^ 2110698166))
                    {
                        FQB5.PQBl.zQBC = true;
                    }

                    // External Request to Process Message Kill
                    if (args[i].ToLower() == hECL.BECh.EECs(639307425 ^ 639215977))
                    {
                        FQB5.PQBl.NQBq = true;
                    }

                    // yQBJ is cleared before the loop, so any matching argument sets it.
                    if (args[i].ToLower() == hECL.BECh.EECs(-1182414675 ^ -1182306445))
                    {
                        FQB5.PQBl.yQBJ = true;
                    }

                    // Arguments are added without lowercasing, unlike at startup, and the list is
                    // not cleared here, so entries from startup and from earlier calls also count
                    // in the Contains checks below.
                    FQB5.PQBl.AQBs.Add(args[i].ToString());
                }

                // A minimized window runs the elevation action and returns false. Otherwise the
                // schedule task is deleted and MQAb runs, fQBj stays set, and execution continues
                // to the later checks.
                if (FQB5.PQBl.fQBj)
                {
                    // if the window is already minimized then bring up the elevation window
                    if (mainWindow.WindowState == System.Windows.WindowState.Minimized)
                    {
                        mainWindow.dQA7();
                        FQB5.PQBl.fQBj = false;

                        return false;
                    }

                    mainWindow.DeleteScheduleTask(hECL.BECh.EECs(unchecked(-(1064581710)) ^ -1064585450));
                    mainWindow.MQAb(hECL.BECh.EECs(1557195697 ^ 1557174549));
                }

                if (FQB5.PQBl.zQBC)
                {
                    if (mainWindow.WindowState == System.Windows.WindowState.Minimized)
                    {
                        mainWindow.cQAN();
                        FQB5.PQBl.zQBC = false;

                        return false;
                    }

                    mainWindow.DeleteScheduleTask(hECL.BECh.EECs(-1777102957 ^ -655281762 ^ 1323486377));
                    mainWindow.MQAb(hECL.BECh.EECs(639307425 ^ 639335429));
                }

                // This action always returns false after QQAM, so the NQBq and AQBs checks below
                // do not run for that call.
                if (FQB5.PQBl.yQBJ)
                {
                    mainWindow.QQAM();
                    FQB5.PQBl.yQBJ = false;
                    return false;
                }

                if (FQB5.PQBl.NQBq)
                {
                    if (mainWindow.WindowState == System.Windows.WindowState.Minimized)
                    {
                        mainWindow.aQAm();
                        FQB5.PQBl.NQBq = false;

                        return false;
                    }

                    mainWindow.DeleteScheduleTask(hECL.BECh.EECs(unchecked(1984771549 - 891640157) ^ 1093119524));
                    mainWindow.MQAb(hECL.BECh.EECs(1315733187 << 2 ^ 967936424));
                }

                // Same selection as in ApplicationStartup, with rQ6K called before YQAR(false).
                if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774196951)))
                {
                    if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(unchecked(667014037 + 515275649) ^ 1182459742)))
                    {
                        mainWindow.tQ1C(hECL.BECh.EECs(1868497485 >> 6 ^ 29348929));
                    }
                    else if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(unchecked(2086800401 + -285767151) ^ 1801141846)))
                    {
                        mainWindow.tQ1C(hECL.BECh.EECs(639307425 ^ 639215317));
                    }
                    else if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(2147257168 ^ 2147361788)))
                    {
                        mainWindow.yQ1q(hECL.BECh.EECs(807844602 << 2 ^ -1063763132));
                    }
                    else
                    {
                        mainWindow.tQ1C();
                    }

                    mainWindow.rQ6K();
                    mainWindow.YQAR(false);
                }
                else
                {
                    // Without the first entry, the presence of this second entry selects rQ6K and
                    // NQ6w(true); when neither is present, yQAS and JQ6r run instead.
                    if (FQB5.PQBl.AQBs.Contains(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73527631)))
                    {
                        u1n.l12.b1X(hECL.BECh.EECs(204081473 ^ -139022988 ^ -73527635));
                        mainWindow.rQ6K();
                        mainWindow.NQ6w(true);
                    }
                    else
                    {
                        mainWindow.yQAS();
                        mainWindow.JQ6r();
                    }
                }
            }
            catch (System.Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(978155497 << 5 ^ 1236031436) + ex.Message);

                // A failure while handling the arguments is logged and reported as false, the same
                // value returned for a handled one-shot request.
                return false;
            }

            // True is returned when no one-shot action ended the call early.
            return true;
        }

        private void BringExistingInstanceToFront()
        {
            // this
            // 1. restores a minimized window
            // 2. brings a non-minimized app window to the foreground
            try
            {
                // The search by process name includes the current process, and the first process
                // with a non-zero main window handle is restored and brought forward; the loop
                // stops there.
                System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(current.ProcessName);

                foreach (System.Diagnostics.Process process in processes)
                {
                    if (process.MainWindowHandle != System.IntPtr.Zero)
                    {
                        ShowWindow(process.MainWindowHandle, 1);
                        SetForegroundWindow(process.MainWindowHandle);
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                u1n.l12.b1X(hECL.BECh.EECs(-1900102786 ^ -1153706344 ^ 898090664) + ex.Message);
            }
        }

        private void ApplicationDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // HandleDispatcherExceptions is false by default, so an exception is logged and
                // left unhandled, and it keeps propagating; setting it to true makes the
                // dispatcher swallow the exception after logging.
                if (HandleDispatcherExceptions)
                {
                    u1n.l12.b1X(hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280063265) + e.Exception.StackTrace);
                    e.Handled = true;
                }
                else
                {
                    u1n.l12.b1X(hECL.BECh.EECs(unchecked(918127470 - 899143994) ^ 19072552) + e.Exception.StackTrace);
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                // Only a failure inside the logging itself reaches here, and it is logged with its
                // stack trace.
                u1n.l12.b1X(hECL.BECh.EECs(-385934304 ^ -386027330) + ex.StackTrace);
            }
        }
    }
}
