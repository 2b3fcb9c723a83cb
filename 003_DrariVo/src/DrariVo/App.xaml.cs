using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using Microsoft.Win32;

namespace DrariVo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public class App : System.Windows.Application, QqqC.Pqq2, System.Windows.Markup.IComponentConnector
    {
        private string languageCode = "en";

        private bool _contentLoaded;

        private i6kl.MainWindow mainWindow;

        private readonly System.Threading.Mutex singleInstanceMutex = new System.Threading.Mutex(true, "50CBC81E-75B7-4D0B-B092-364476CA1B11");

        static App()
        {
            gSXj.kSXC.BSXE();
            gSXj.kSXC.BSXE();
        }

        public App()
        {
            try
            {
            }
            catch (Exception) { }
        }

        [STAThread]
        public static void Main()
        {
            try
            {
                System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
                oSwT.HSwG.mSjp();
                System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(GlobalThreadExceptionHandler);
                System.AppDomain currentDomain = System.AppDomain.CurrentDomain;
                currentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(Application_UnhandledException);
                IList<string> arguments = Lqqo.Fqqj<App>.pqqu("50CBC81E-75B7-4D0B-B092-364476CA1B11");
                bool flag = arguments != null && arguments.Count > 0;
                if (flag)
                {
                    bool hasExitArgument = arguments.Contains(F6tU.h6tV.t6tF);
                    bool flag2 = hasExitArgument;
                    if (flag2)
                    {
                        bool flag3 = System.Windows.Application.Current != null;
                        if (flag3)
                        {
                            System.Windows.Application.Current.Shutdown(0);
                        }
                        System.Environment.Exit(0);
                    }
                    bool hasDelayArgument = arguments.Contains(cqVA.pqVB.LqDs);
                    if (hasDelayArgument)
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                bool flag4 = Lqqo.Fqqj<App>.tqqP("50CBC81E-75B7-4D0B-B092-364476CA1B11");
                if (flag4)
                {
                    App app = new App();
                    app.InitializeComponent();
                    app.Run();
                    Lqqo.Fqqj<App>.KqqJ();
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|Main()|Exception :" + ex.StackTrace);
            }
        }

        private void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            try
            {
                cqVA.pqVB.bScheduleStarted = false;
                cqVA.pqVB.qqVp();
                for (int i = 0; i < e.Args.Length; i++)
                {
                    bool flag = e.Args[i].ToLower().Contains("freetrial");
                    if (flag)
                    {
                        s6WG.E6Ww.v6kD = true;
                        K6qD.m6qU.r6q7(6);
                    }
                    bool arg = e.Args[i].ToLower() == "/sco";
                    if (arg)
                    {
                        cqVA.pqVB.bScheduleStarted = true;
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;

                    }
                    bool arg3 = e.Args[i].ToLower() == "/sco";
                    if (arg3)
                    {
                        cqVA.pqVB.bScheduleStarted = true;
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                    }
                    bool arg4 = e.Args[i].ToLower() == "/startup";
                    if (arg4)
                    {
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.V6W1 = true;
                    }
                    bool arg5 = e.Args[i].ToLower() == "autolaunch";
                    if (arg5)
                    {
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.V6W1 = true;
                    }

                    bool arg6 = e.Args[i].ToLower() == "/autoscan";
                    if (arg6)
                    {
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.x6Wm = true;

                    }
                    bool arg7 = false;
                    if ((!(e.Args[i].ToLower() == "/startupcountnag")) && (!(e.Args[i] == "/startupsegrattedcountnag")))
                    {
                        arg7 = (e.Args[i] == "/startup50pernag");
                    }
                    else
                    {
                        arg7 = true;
                    }
                    bool flag3 = arg7;
                    if (flag3)
                    {
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.b6k6 = true;
                    }
                    bool inviteCountingNag = e.Args[i].ToLower() == "/countnag";
                    if (inviteCountingNag)
                    {
                        s6WG.E6Ww.e6kZ = true;
                    }
                    bool inviteSegrattedCountingNag = e.Args[i].ToLower() == "/segrattedcountnag";
                    if (inviteSegrattedCountingNag)
                    {
                        s6WG.E6Ww.g6kd = true;
                    }
                    bool invite50Campaign = e.Args[i].ToLower() == "/50pernag";
                    if (invite50Campaign)
                    {
                        s6WG.E6Ww.b6kV = true;
                    }
                    bool inviteNagMessage = e.Args[i].ToLower() == "/startupnag";
                    if (inviteNagMessage)
                    {
                        s6WG.E6Ww.F6kU = true;
                    }
                    bool arg9 = e.Args[i].ToLower() == "autoscandu";
                    if (arg9)
                    {
                        s6WG.E6Ww.o6WI = true;
                        s6WG.E6Ww.Q6WY = true;
                    }
                    bool arg10 = e.Args[i].ToLower() == "showoccresults";
                    if (arg10)
                    {
                        s6WG.E6Ww.o6k9 = true;
                    }
                    bool arg11 = e.Args[i].ToLower() == "tabresult";
                    if (arg11)
                    {
                        s6WG.E6Ww.Q6WY = true;
                    }
                    bool arg12 = e.Args[i].ToLower() == "settings";
                    if (arg12)
                    {
                        s6WG.E6Ww.D6Wz = true;
                    }
                    s6WG.E6Ww.G6kN.Add(e.Args[i].ToString().ToLower());
                    bDP.yDo.YDJ("Curent Param List: " + e.Args[i].ToString().ToLower());
                }
                int arg13 = s6WG.E6Ww.G6kN.FindIndex((string x) => x.ToLower().StartsWith(F6tU.h6tV.b6tp.ToLower()));
                bool flag4 = arg13 > -1;
                if (flag4)
                {
                    string text = s6WG.E6Ww.G6kN[arg13];
                    string value = text.Substring(text.IndexOf('=') + 1);
                    int num = default(int);
                    bool flag5 = !int.TryParse(value, out num);
                    if (flag5)
                    {
                        num = 0;
                    }
                    System.Threading.Thread.Sleep(num * 1000);
                }

                VqdP.wqdo licenseUtil = new VqdP.wqdo();
                cqVA.pqVB.GSUt.oSUk(licenseUtil.VqVN());
                cqVA.pqVB.GSUt.XSUB(licenseUtil.Expired());
                cqVA.pqVB.GSUt.JSUw(licenseUtil.dqVV());
                cqVA.pqVB.GSUt.Key = licenseUtil.iqVd();
                licenseUtil = null;

                // A nag switch shows only its nag, over a main window that is made and not shown.
                if (s6WG.E6Ww.e6kZ || s6WG.E6Ww.g6kd || s6WG.E6Ww.b6kV)
                {
                    mainWindow = new i6kl.MainWindow();
                    if (s6WG.E6Ww.e6kZ)
                    {
                        mainWindow.ShowTrayCountNag();
                    }
                    else if (s6WG.E6Ww.g6kd)
                    {
                        mainWindow.ShowSegregatedCountNag();
                    }
                    else
                    {
                        mainWindow.Show50PerTrayNag();
                    }
                    return;
                }

                bool isHideSplash = false;
                bool flag6 = s6WG.E6Ww.V6W1 && !i6kl.MainWindow.D6XU();
                if (flag6)
                {
                    isHideSplash = true;
                }
                bool flag7 = s6WG.E6Ww.G6kN.Contains("/slnt");
                if (flag7)
                {
                    isHideSplash = true;
                }
                Stopwatch stopwatch = new Stopwatch();
                E6fZ.G6fN splashForm = new E6fZ.G6fN();
                bool flag8 = !isHideSplash;
                if (flag8)
                {
                    splashForm.Show();
                    stopwatch.Start();
                }
                mainWindow = new i6kl.MainWindow();
                stopwatch.Stop();
                int num2 = 1500 - (int)stopwatch.ElapsedMilliseconds;
                bool flag9 = num2 > 0;
                if (flag9)
                {
                    System.Threading.Thread.Sleep(num2);
                }
                splashForm.Close();
                splashForm = null;

                bool flag10 = isHideSplash;
                if (flag10)
                {
                    mainWindow.f6sq(false);
                }
                else
                {
                    mainWindow.Topmost = true;
                    mainWindow.Show();
                    mainWindow.Activate();
                    mainWindow.Topmost = false;
                }
                bool isDriverUpdaterResultOn = s6WG.E6Ww.Q6WY;
                if (isDriverUpdaterResultOn)
                {
                    mainWindow.T6AR("TbDriverUpdater", false, true);
                }
                bool isOccResultOn = s6WG.E6Ww.o6k9;
                if (isOccResultOn)
                {
                    mainWindow.T6AR("TbOneClickCare", false, true);
                }
                bool isDUScanEnable = s6WG.E6Ww.o6WI;
                if (isDUScanEnable)
                {
                    mainWindow.N6Ap(false);
                }
                bool isSettingsOn = s6WG.E6Ww.D6Wz;
                if (isSettingsOn)
                {
                    mainWindow.H6Td(null, null);
                }
                bool isFireBuyNow = s6WG.E6Ww.G6kN.Contains("firebuynow");
                if (isFireBuyNow)
                {
                    bool flag23 = s6WG.E6Ww.G6kN.Contains("apc_notifierattentionnag-btnupgradenow");
                    if (flag23)
                    {
                        mainWindow.R6sm("apc_notifierattentionnag-btnupgradenow", null, false);
                    }
                    else
                    {
                        bool flag24 = s6WG.E6Ww.G6kN.Contains("apc_notifierissuesfoundnag-btnfixallitems");
                        if (flag24)
                        {
                            mainWindow.R6sm("apc_notifierissuesfoundnag-btnfixallitems", null, false);
                        }
                        else
                        {
                            bool flag25 = s6WG.E6Ww.G6kN.Contains("apc_notifier50additionaldiscountnag-btnfixallitems");
                            if (flag25)
                            {
                                mainWindow.R6sm("apc_notifier50additionaldiscountnag-btnfixallitems", null, true);
                            }
                            else
                            {
                                bool flag26 = s6WG.E6Ww.G6kN.Contains("apc_notifieraduoutdateddriversbluenag-btnupdateall");
                                if (flag26)
                                {
                                    mainWindow.R6sm("apc_notifieraduoutdateddriversbluenag-btnupdateall", null, false);
                                }
                                else
                                {
                                    bool flag27 = s6WG.E6Ww.G6kN.Contains("apc_notifieradunewdriversaddednag-btnscandrivers");
                                    if (flag27)
                                    {
                                        mainWindow.R6sm("apc_notifieradunewdriversaddednag-btnscandrivers", null, false);
                                    }
                                    else
                                    {
                                        bool flag28 = s6WG.E6Ww.G6kN.Contains("apc_notifieraduoutdateddriversbluenag-tabresult");
                                        if (flag28)
                                        {
                                            mainWindow.R6sm("apc_notifieraduoutdateddriversbluenag-tabresult", null, false);
                                        }
                                        else
                                        {
                                            bool flag29 = s6WG.E6Ww.G6kN.Contains("apc_notifieradu50bluesalenag-tabresult");
                                            if (flag29)
                                            {
                                                mainWindow.R6sm("apc_notifieradu50bluesalenag-tabresult", null, true);
                                            }
                                            else
                                            {
                                                bool flag30 = s6WG.E6Ww.G6kN.Contains("apc_notifiertraylimitedtimeoffernag-btnfixnow");
                                                if (flag30)
                                                {
                                                    mainWindow.R6sm("apc_notifiertraylimitedtimeoffernag-btnfixnow", null, true);
                                                }
                                                else
                                                {
                                                    bool flag31 = !s6WG.E6Ww.G6kN.Contains("autoscandu") && !s6WG.E6Ww.G6kN.Contains("showoccresults");
                                                    if (flag31)
                                                    {
                                                        mainWindow.R6sm(null, null, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    bool flag32 = !s6WG.E6Ww.G6kN.Contains("tabresult") && !s6WG.E6Ww.G6kN.Contains("autoscandu") && !s6WG.E6Ww.G6kN.Contains("showoccresults");
                    if (flag32)
                    {
                        mainWindow.V6B7(false);
                    }
                }
                bool cara = s6WG.E6Ww.G6kN.Contains("/afterupdate");
                if (cara)
                {
                    mainWindow.M6kf();
                    mainWindow.k6bm(null, null);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|Application_Startup()|Exception :" + ex.Message);
                // Without a main window nothing is left on screen, so the program says why and ends.
                if (mainWindow == null)
                {
                    System.Windows.MessageBox.Show(ex.Message);
                    Shutdown();
                }
            }
        }

        private static void GlobalThreadExceptionHandler(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                Exception exception = null;
                exception = e.Exception;
                bDP.yDo.YDJ("CRASH 2 : " + System.Convert.ToString(exception));
                StackTrace st = new StackTrace(exception, true);
                StackFrame frame = st.GetFrame(0);
                int line = frame.GetFileLineNumber();
                bDP.yDo.YDJ("CRASH 2 - Line Number: " + line);
                bDP.yDo.YDJ("CRASH 2 - StackTrace: " + st);
                if (!System.Diagnostics.EventLog.SourceExists("APC"))
                {
                    System.Diagnostics.EventLog.CreateEventSource("APC", "Application");
                }
                var log = new System.Diagnostics.EventLog();
                log.Source = "APC";
                log.WriteEntry(exception.Message + "\n\nStack Trace:\n" + exception.StackTrace);

                log = null;
                HandleAppCrash();
            }
            catch (AccessViolationException hope)
            {
                bDP.yDo.YDJ(string.Format("{0} GlobalThreadExceptionHandler :Error {1}", "App", hope.Message.ToString()));
            }
            catch (OutOfMemoryException hope3)
            {
                bDP.yDo.YDJ(string.Format("{0} GlobalThreadExceptionHandler :Error {1}", "App", hope3.Message.ToString()));
                GC.Collect();
            }
            catch (StackOverflowException hope2)
            {
                bDP.yDo.YDJ(string.Format("{0} GlobalThreadExceptionHandler {1}", "App", hope2.Message.ToString()));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("CRASH 2 - Exception : " + System.Convert.ToString(ex));
            }
        }

        private static void Application_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = (Exception)e.ExceptionObject;
                bDP.yDo.YDJ("App|Application_UnhandledException()|Exception :" + exception.Message);
                bDP.yDo.YDJ("App|Application_UnhandledException()|Exception :" + exception.InnerException);
                bDP.yDo.YDJ("App|Application_UnhandledException()|Exception Runtime terminating: {0}" + e.IsTerminating);
                HandleAppCrash();
            }
            catch (AccessViolationException hope)
            {
                bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException :Error {1}", "App", hope.Message.ToString()));
            }
            catch (OutOfMemoryException hope8)
            {
                bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException :Error {1}", "App", hope8.Message.ToString()));
                GC.Collect();
            }
            catch (StackOverflowException hope2)
            {
                bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException {1}", "App", hope2.Message.ToString()));
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|Application_UnhandledException()|Error :" + ex.Message);
            }
        }

        public static void HandleAppCrash()
        {
            try
            {
                s6WG.E6Ww.P6WT("apprestarted", "1", RegistryValueKind.String);
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, "delay2Sec");
                s6WG.E6Ww.P6WT("APPCP", "0", RegistryValueKind.String);
                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0} handleAppCrash :Error {1}", "App", ex.Message.ToString()));
            }
        }

        public static void CreateDPIScalingKeyWin10()
        {
            pee.pex.eOS oS = pee.pex.eOS.other;
            oS = bDP.yDo.qDa();
            bool flag = oS == pee.pex.eOS.Win10;
            if (flag)
            {
                string text = string.Empty;
                RegistryKey registryKey = null;
                try
                {
                    registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                    bool flag2 = registryKey == null;
                    if (flag2)
                    {
                        registryKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers");
                    }
                    bool flag3 = registryKey != null;
                    if (flag3)
                    {
                        registryKey.SetValue(System.Windows.Forms.Application.ExecutablePath, "~ DPIUNAWARE", RegistryValueKind.String);
                    }
                }
                catch (Exception ex)
                {
                    F6tU.h6tV.k6tA.YVq("CreateDPIScalingKeyWin10", ex);
                }
                finally
                {
                    text = null;
                    registryKey = null;
                }
            }
        }

        public bool SignalExternalCommandLineArgs(IList<string> arg)
        {
            try
            {
                cqVA.pqVB.bScheduleStarted = false;
                s6WG.E6Ww.o6WI = false;
                s6WG.E6Ww.Q6WY = false;
                s6WG.E6Ww.o6k9 = false;
                s6WG.E6Ww.D6Wz = false;
                s6WG.E6Ww.e6kZ = s6WG.E6Ww.g6kd = s6WG.E6Ww.b6kV = false;
                s6WG.E6Ww.G6kN.Clear();
                mainWindow.s6BB();
                for (int i = 0; i < arg.Count; i++)
                {
                    bool isScheduled = arg[i].ToLower() == "/sco";
                    if (isScheduled)
                    {
                        cqVA.pqVB.bScheduleStarted = true;
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                    }
                    bool flag = arg[i].ToLower() == "/startup";
                    if (flag)
                    {
                        cqVA.pqVB.bScheduleStarted = false;
                        s6WG.E6Ww.D6Wr = true;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.V6W1 = true;
                    }
                    bool flag2 = arg[i].ToLower() == "autolaunch";
                    if (flag2)
                    {
                        cqVA.pqVB.bScheduleStarted = false;
                        s6WG.E6Ww.P6WO = true;
                        s6WG.E6Ww.V6W1 = true;
                    }
                    bool flag7 = arg[i].ToLower() == "/countnag";
                    if (flag7)
                    {
                        s6WG.E6Ww.e6kZ = true;
                    }
                    bool flag8 = arg[i].ToLower() == "/segrattedcountnag";
                    if (flag8)
                    {
                        s6WG.E6Ww.g6kd = true;
                    }
                    bool flag9 = arg[i].ToLower() == "/50pernag";
                    if (flag9)
                    {
                        s6WG.E6Ww.b6kV = true;
                    }
                    bool flag10 = arg[i].ToLower() == "/startupnag";
                    if (flag10)
                    {
                        s6WG.E6Ww.F6kU = true;
                    }
                    else
                    {
                        s6WG.E6Ww.F6kU = false;
                    }
                    bool flag11 = arg[i].ToLower() == "autoscandu";
                    if (flag11)
                    {
                        s6WG.E6Ww.o6WI = true;
                        s6WG.E6Ww.Q6WY = true;
                    }
                    bool flag12 = arg[i].ToLower() == "tabresult";
                    if (flag12)
                    {
                        s6WG.E6Ww.Q6WY = true;
                    }
                    bool flag13 = arg[i].ToLower() == "showoccresults";
                    if (flag13)
                    {
                        s6WG.E6Ww.o6k9 = true;
                    }
                    bool flag14 = arg[i].ToLower() == "settings";
                    if (flag14)
                    {
                        s6WG.E6Ww.D6Wz = true;
                    }
                    s6WG.E6Ww.G6kN.Add(arg[i].ToString().ToLower());
                }
                // A nag switch shows only its nag, as at the first launch (the nag task runs the program again).
                if (s6WG.E6Ww.e6kZ || s6WG.E6Ww.g6kd || s6WG.E6Ww.b6kV)
                {
                    if (s6WG.E6Ww.e6kZ)
                    {
                        mainWindow.ShowTrayCountNag();
                    }
                    else if (s6WG.E6Ww.g6kd)
                    {
                        mainWindow.ShowSegregatedCountNag();
                    }
                    else
                    {
                        mainWindow.Show50PerTrayNag();
                    }
                    return true;
                }
                bool isDriverUpdaterResultOn = s6WG.E6Ww.Q6WY;
                if (isDriverUpdaterResultOn)
                {
                    mainWindow.I6XL();
                    mainWindow.T6AR("TbDriverUpdater", false, true);
                }
                bool isDUScanEnable = s6WG.E6Ww.o6WI;
                if (isDUScanEnable)
                {
                    mainWindow.I6XL();
                    mainWindow.N6Ap(false);
                }
                bool isOccResultOn = s6WG.E6Ww.o6k9;
                if (isOccResultOn)
                {
                    mainWindow.I6XL();
                    mainWindow.T6AR("TbOneClickCare", false, true);
                }
                bool isSettingsOn = s6WG.E6Ww.D6Wz;
                if (isSettingsOn)
                {
                    mainWindow.I6XL();
                    mainWindow.H6Td(null, null);
                }
                bool flag21 = s6WG.E6Ww.G6kN.Contains("firebuynow");
                if (flag21)
                {
                    bool flag22 = s6WG.E6Ww.G6kN.Contains("apc_notifierattentionnag-btnupgradenow");
                    if (flag22)
                    {
                        mainWindow.R6sm("apc_notifierattentionnag-btnupgradenow", null, false);
                    }
                    else
                    {
                        bool flag23 = s6WG.E6Ww.G6kN.Contains("apc_notifierissuesfoundnag-btnfixallitems");
                        if (flag23)
                        {
                            mainWindow.R6sm("apc_notifierissuesfoundnag-btnfixallitems", null, false);
                        }
                        else
                        {
                            bool flag24 = s6WG.E6Ww.G6kN.Contains("apc_notifier50additionaldiscountnag-btnfixallitems");
                            if (flag24)
                            {
                                mainWindow.R6sm("apc_notifier50additionaldiscountnag-btnfixallitems", null, true);
                            }
                            else
                            {
                                bool flag25 = s6WG.E6Ww.G6kN.Contains("apc_notifieraduoutdateddriversbluenag-btnupdateall");
                                if (flag25)
                                {
                                    mainWindow.R6sm("apc_notifieraduoutdateddriversbluenag-btnupdateall", null, false);
                                }
                                else
                                {
                                    bool flag26 = s6WG.E6Ww.G6kN.Contains("apc_notifieradunewdriversaddednag-btnscandrivers");
                                    if (flag26)
                                    {
                                        mainWindow.R6sm("apc_notifieradunewdriversaddednag-btnscandrivers", null, false);
                                    }
                                    else
                                    {
                                        bool flag27 = s6WG.E6Ww.G6kN.Contains("apc_notifieraduoutdateddriversbluenag-tabresult");
                                        if (flag27)
                                        {
                                            mainWindow.R6sm("apc_notifieraduoutdateddriversbluenag-tabresult", null, false);
                                        }
                                        else
                                        {
                                            bool flag28 = s6WG.E6Ww.G6kN.Contains("apc_notifieradu50bluesalenag-tabresult");
                                            if (flag28)
                                            {
                                                mainWindow.R6sm("apc_notifieradu50bluesalenag-tabresult", null, false);
                                            }
                                            else
                                            {
                                                bool flag29 = s6WG.E6Ww.G6kN.Contains("apc_notifiertraylimitedtimeoffernag-btnfixnow");
                                                if (flag29)
                                                {
                                                    mainWindow.R6sm("apc_notifiertraylimitedtimeoffernag-btnfixnow", null, true);
                                                }
                                                else
                                                {
                                                    bool flag30 = !s6WG.E6Ww.G6kN.Contains("autoscandu") && !s6WG.E6Ww.G6kN.Contains("showoccresults");
                                                    if (flag30)
                                                    {
                                                        mainWindow.R6sm(null, null, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    mainWindow.I6XL();

                    bool flag31 = !s6WG.E6Ww.G6kN.Contains("tabresult") && !s6WG.E6Ww.G6kN.Contains("autoscandu") && !s6WG.E6Ww.G6kN.Contains("showoccresults");
                    if (flag31)
                    {
                        mainWindow.V6B7(false);
                    }
                }
                else if (s6WG.E6Ww.G6kN.Contains("autoscan"))
                {
                    bDP.yDo.YDJ("SignalExternalCommandLineArgs - autoscan");
                    mainWindow.I6XL();
                    mainWindow.U6XR(true);
                }
                else
                {
                    mainWindow.d6Bu();
                    mainWindow.n6XK();
                }
                return true;
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|SignalExternalCommandLineArgs()|Exception :" + ex.Message);
                return false;
            }
        }

        private void ShowExistingWindow()
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
                Process[] array = processesByName;
                for (int i = 0; i < array.Length; i++)
                {
                    Process process = array[i];
                    bool flag = process.MainWindowHandle != System.IntPtr.Zero;
                    if (flag)
                    {
                        ShowWindow(process.MainWindowHandle, 1);
                        SetForegroundWindow(process.MainWindowHandle);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|ShowExistingWindow()|Exception :" + ex.Message);
            }
        }

        public bool IsClosing { get; set; }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                try
                {
                    e.Handled = true;
                    bDP.yDo.YDJ("App|Application_DispatcherUnhandledException()|Exception :" + e.Exception.Message);
                    bDP.yDo.YDJ("App|Application_DispatcherUnhandledException()|Exception :" + e.Exception.InnerException);
                    HandleAppCrash();
                }
                catch (AccessViolationException hope)
                {
                    bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException :Error {1}", "App", hope.Message.ToString()));
                }
                catch (OutOfMemoryException hope3)
                {
                    bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException :Error {1}", "App", hope3.Message.ToString()));
                    GC.Collect();
                }
                catch (StackOverflowException hope2)
                {
                    bDP.yDo.YDJ(string.Format("{0} Application_UnhandledException {1}", "App", hope2.Message.ToString()));
                }
                catch (Exception ex)
                {
                    bDP.yDo.YDJ("App|Application_UnhandledException()|Error :" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("App|Application_DispatcherUnhandledException() -3 |Exception :" + ex.StackTrace);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            base.Startup += new System.Windows.StartupEventHandler(this.Application_Startup);
            base.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(this.Application_DispatcherUnhandledException);
            bool flag = this._contentLoaded;
            if (!flag)
            {
                this._contentLoaded = true;
                System.Uri resourceLocater = new System.Uri("/DrariVo;component/app.xaml", System.UriKind.Relative);
                System.Windows.Application.LoadComponent(this, resourceLocater);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }

        #region Win32 API's

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        public string LanguageCode
        {
            get
            {
                return languageCode;
            }
            set
            {
                languageCode = value;
            }
        }
    }
}
