/*
 * Drives the anti-spyware scan part of the window: it pushes result totals to other objects,
 * switches the scan panel between its scanning and idle layouts, and builds and launches scans.
 * Da4z records the scan time and resets per-scan state. It then joins the enabled scan switches,
 * an "@" and a semicolon-separated list of folders into one string and passes it to paya. Vay6
 * turns the stored scan type Qa59 and the string in Va5g into an argument array, checks any
 * selected paths and hands the array to bayS. The methods share state through fields such as fa5q,
 * fa5c and ba5o and through flags on VlSF.hlSZ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Win32;


namespace Zenvobex
{
    public partial class Lard : Window
    {
        /// <summary>
        /// Adds up the number of entries in every list held by fa9j.Ndf(), then passes that total
        /// to four setters on fa9j and to CCj.GCh.bdM. For example, keys holding lists of 3 and 2
        /// entries give 5 to each setter.
        /// </summary>
        public void Ma4A()
        {
            try
            {
                // Ndf() is called again in each Sum below. A null result skips all the updates
                // rather than throwing.
                if (fa9j != null && fa9j.Ndf() != null)
                {
                    fa9j.EdN(fa9j.Ndf().Sum((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count));
                    fa9j.adE(fa9j.Ndf().Sum((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count));
                    fa9j.Fdn(fa9j.Ndf().Sum((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count));
                    fa9j.sd3(fa9j.Ndf().Sum((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count));
                    CCj.GCh.bdM(fa9j.Ndf().Sum((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count));

                    // The three checks below read different counts from fa9j but run the same
                    // body.
                    if (fa9j.edU() > 0)
                    {
                        var newAllConditions = fa9j.Ndf().ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value);
                        newAllConditions.Where((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count == 0).ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value).Clear();
                        newAllConditions = null;
                    }

                    if (fa9j.Pd7() > 0)
                    {
                        var newAllConditions = fa9j.Ndf().ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value);
                        newAllConditions.Where((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count == 0).ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value).Clear();
                        newAllConditions = null;
                    }

                    if (fa9j.KdQ() > 0)
                    {
                        var newAllConditions = fa9j.Ndf().ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value);
                        newAllConditions.Where((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value.Count == 0).ToDictionary((KeyValuePair<string, List<PN1.ENf>> pair) => pair.Key, (KeyValuePair<string, List<PN1.ENf>> pair) => pair.Value).Clear();
                        newAllConditions = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the operation name and the exception message, and are
                // not rethrown.
                nagS.xkT("SetAllCounts() ", ex.Message);
            }
        }

        /// <summary>
        /// Sets ba5o when the status text of the update equals the localized low-disk message. Da4z
        /// clears ba5o again when the next scan starts.
        /// </summary>
        public void xa4O(Eou.uo5 update)
        {
            try
            {
                string status = update.Gos();
                // The match is exact string equality, so it depends on the text returned for this
                // resource key.
                if (status == klkx.Hlkr.LoadString("IDS_SE_UPDATE_ERR_LOWDISK"))
                {
                    ba5o = true;
                }

                raxE(delegate
                {
                });
                if (ba5o)
                {
                    // Blocks the calling thread for six seconds on every call while ba5o stays
                    // true. On the UI thread this freezes the window for that time.
                    Thread.Sleep(6000);
                }
            }
            catch (Exception ex)
            {
                da5w.g5Q("DisplayStatus | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the scan view into its in-progress layout and creates the view on first use.
        /// The cleaning case uses different titles and disables the action buttons.
        /// </summary>
        public void wa4V(bool isCleaning, Lard.eFixAllModule module = Lard.eFixAllModule.None)
        {
            try
            {
                if (Ia91 == null)
                {
                    Ia91 = new WavT.favt();
                }

                VlSF.hlSZ.clel = false;
                // VleB takes the value returned by FaF7 each time the busy layout is shown.
                VlSF.hlSZ.VleB = FaF7();
                Ia91.ScanHeader.Visibility = Visibility.Collapsed;
                Ia91.ScanningPanel.Visibility = Visibility.Visible;

                if (isCleaning)
                {
                    Ia91.AnalyzingPC.Text = klkx.Hlkr.LoadString("IDS_OCC_CLEANING_TITILE");
                    Ia91.ScanProgressDesc.Text = klkx.Hlkr.LoadString("STR_MSG_CLEANING_DESC");
                    // The chained assignment sets btnCleanNow to false and then gives that same
                    // false to btnRescan. Both buttons stay off until ia4T enables them again.
                    Ia91.btnRescan.IsEnabled = (Ia91.btnCleanNow.IsEnabled = false);
                    raxE(delegate
                    {
                    });
                }
                else
                {
                    Ia91.AnalyzingPC.Text = klkx.Hlkr.LoadString("STR_MSG_Scanning_HEADER");
                }
            }
            catch (Exception ex)
            {
                da5w.g5Q("DisplayStatus | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when none of the eleven listed flags is set. One of them is fa5q,
        /// which Da4z sets when it starts a scan, so the view is not reset while a scan marked by
        /// this window is under way.
        /// </summary>
        private bool Fa4t()
        {
            return !VlSF.hlSZ.tlP4 && !VlSF.hlSZ.MliM && !VlSF.hlSZ.NliF && !VlSF.hlSZ.kliZ && !VlSF.hlSZ.ali1 && !fa5q && !VlSF.hlSZ.Blic && !VlSF.hlSZ.UlPy && !VlSF.hlSZ.Tli9 && !VlSF.hlSZ.Ilig && !VlSF.hlSZ.Cli5;
        }

        /// <summary>
        /// Puts the scan view back into its idle layout and enables both buttons, but only when
        /// Fa4t reports that no listed operation is busy. Otherwise the current layout stays. A
        /// refresh request also runs raxE.
        /// </summary>
        public void ia4T(bool refresh, Lard.eFixAllModule module = Lard.eFixAllModule.None)
        {
            try
            {
                if (Ia91 == null)
                {
                    Ia91 = new WavT.favt();
                }

                if (Fa4t())
                {
                    Ia91.ScanHeader.Visibility = Visibility.Visible;
                    Ia91.ScanningPanel.Visibility = Visibility.Collapsed;
                    Ia91.btnRescan.IsEnabled = (Ia91.btnCleanNow.IsEnabled = true);
                }

                if (refresh)
                {
                    raxE(delegate
                    {
                    });
                }
            }
            catch (Exception ex)
            {
                da5w.g5Q("DisplayStatus | Exception | " + ex.Message);
            }
        }

        /// <summary>
        /// Starts a scan. It stores the scan time under "ScanDateTime" with a string kind, resets
        /// the counter rlem and the flags, and sets fa5q so that ia4T keeps the busy layout.
        /// </summary>
        public void Da4z(bool startedByUser = true)
        {
            try
            {
                if (ha9Q == null)
                {
                    ha9Q = new aav8.Javp();
                }

                Uaef.Saey.cae1("ScanDateTime", DateTime.Now, RegistryValueKind.String);
                VlSF.hlSZ.rlem = 0L;
                iax1(true);
                VlSF.hlSZ.UlPy = false;
                fa5q = true;
                VlSF.hlSZ.ulev = false;
                ha9Q.LavS(true, "");

                // Both branches below perform the same steps. Only the text logged by their inner
                // catch differs.
                iFM.tFF.eSetupType setupType = VlSF.hlSZ.QlG6();

                if (setupType == iFM.tFF.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                {
                    if (fa9j != null)
                    {
                        fa9j.zhC(false);
                    }
                    VlSF.hlSZ.nle5 = false;

                    // When jleL is set, the method returns here with fa5q already true and nle5
                    // cleared, so no scan string is built.
                    if (VlSF.hlSZ.jleL)
                    {
                        return;
                    }

                    ha9Q.eav0(true);
                    raxE(delegate
                    {
                    });
                    // Clears the per-scan state, including the low-disk flag ba5o read by xa4O,
                    // before the new scan string is built.
                    Ba5J = startedByUser;
                    ba5o = false;
                    Ea5N = false;
                    BagI = string.Empty;
                    Srg.Rr9.e4T.fVa();
                    string scanOptions = string.Empty;
                    Lard.Iaua = Lard.APCAction.ASPScan;
                    EagX = iFM.tFF.eASPScan.ScanStarted;
                    // Each enabled option adds one switch followed by a semicolon. With cookies
                    // and registry on and the rest off, the string becomes "/c;/r;" and then
                    // "/c;/r;@" after the separator.
                    if (Srg.Rr9.R4z.ScanCookies)
                    {
                        scanOptions += "/c;";
                    }
                    if (Srg.Rr9.R4z.ScanMemory)
                    {
                        scanOptions += "/m;";
                    }
                    if (Srg.Rr9.R4z.ScanRegistry)
                    {
                        scanOptions += "/r;";
                    }
                    if (Srg.Rr9.R4z.zOu())
                    {
                        scanOptions += "/fs;";
                    }
                    if (Srg.Rr9.R4z.ScanWindowsSettings)
                    {
                        scanOptions += "/ws;";
                    }
                    scanOptions += "@";

                    string scanPaths = string.Empty;
                    // Folders are listed only when the file-system switch is present. Without it
                    // the final string is just the switches, "@" and ";".
                    if (scanOptions.Contains("/fs;"))
                    {
                        scanPaths = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        scanPaths = scanPaths + ";" + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        // Removing " (x86)" turns a path such as "C:\Program Files (x86)" into
                        // "C:\Program Files", so both program folders are listed. When the path
                        // has no such suffix, the same folder appears twice.
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "");
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.System);
                        // The public desktop is added only when the PUBLIC variable is set. A
                        // failure while reading it is logged and drops just that entry.
                        try
                        {
                            string environmentVariable = Environment.GetEnvironmentVariable("PUBLIC");
                            if (!string.IsNullOrEmpty(environmentVariable))
                            {
                                scanPaths = scanPaths + ";" + Path.Combine(environmentVariable, "desktop");
                            }
                        }
                        catch (Exception ex)
                        {
                            nagS.xkT("StartASP_Scan() - inner desktop (public) path 123 ", ex.Message);
                        }
                    }
                    paya(scanOptions + scanPaths + ";", "CustomScan");
                }

                else
                {
                    if (fa9j != null)
                    {
                        fa9j.zhC(false);
                    }

                    VlSF.hlSZ.nle5 = false;

                    if (VlSF.hlSZ.jleL)
                    {
                        return;
                    }

                    ha9Q.eav0(true);
                    raxE(delegate
                    {
                    });
                    Ba5J = startedByUser;
                    ba5o = false;
                    Ea5N = false;
                    BagI = string.Empty;
                    Srg.Rr9.e4T.fVa();
                    string scanOptions = string.Empty;
                    Lard.Iaua = Lard.APCAction.ASPScan;
                    EagX = iFM.tFF.eASPScan.ScanStarted;
                    if (Srg.Rr9.R4z.ScanCookies)
                    {
                        scanOptions += "/c;";
                    }
                    if (Srg.Rr9.R4z.ScanMemory)
                    {
                        scanOptions += "/m;";
                    }
                    if (Srg.Rr9.R4z.ScanRegistry)
                    {
                        scanOptions += "/r;";
                    }
                    if (Srg.Rr9.R4z.zOu())
                    {
                        scanOptions += "/fs;";
                    }
                    if (Srg.Rr9.R4z.ScanWindowsSettings)
                    {
                        scanOptions += "/ws;";
                    }
                    scanOptions += "@";

                    string scanPaths = string.Empty;
                    if (scanOptions.Contains("/fs;"))
                    {
                        scanPaths = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        scanPaths = scanPaths + ";" + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "");
                        scanPaths = scanPaths + ";" + Environment.GetFolderPath(Environment.SpecialFolder.System);
                        try
                        {
                            string environmentVariable2 = Environment.GetEnvironmentVariable("PUBLIC");
                            if (!string.IsNullOrEmpty(environmentVariable2))
                            {
                                scanPaths = scanPaths + ";" + Path.Combine(environmentVariable2, "desktop");
                            }
                        }
                        catch (Exception ex2)
                        {
                            nagS.xkT("StartASP_Scan() - inner desktop (public) path ", ex2.Message);
                        }
                    }
                    paya(scanOptions + scanPaths + ";", "CustomScan");
                }
            }
            catch (Exception ex3)
            {
                nagS.xkT("StartASP_Scan() ", ex3.Message);
            }
        }

        /// <summary>
        /// Builds the argument list for the external scan from Qa59 and Va5g and passes it to bayS.
        /// fa5c is set while this runs and is cleared if an invalid path stops the launch.
        /// </summary>
        private void Vay6()
        {
            try
            {
                if (VlSF.hlSZ.jleL)
                {
                    return;
                }

                fa5c = true;
                // The value from IrT is passed in each argument list as "/jl=…".
                string jobLogValue = Srg.Rr9.IrT();
                if (ja5s == null)
                {
                    ja5s = new B0O.X0A();
                }

                // Scan types not handled in the switch keep this single "NA" argument.
                string[] arguments = new string[1]
                {
                    "NA"
                };
                switch (Qa59)
                {
                    case iFM.tFF.eASPScanType.GCT_VPS:
                        arguments = new string[3]
                        {
                    "/update",
                    "/qs",
                    "/jl=" + jobLogValue
                        };
                        break;
                    case iFM.tFF.eASPScanType.GCT_OTP_TROUBLESHOOTER:
                        {
                            string scanTargets = string.Empty;
                            // Trailing semicolons are removed from Va5g. A null or empty Va5g
                            // gives "/ds=" with nothing after it.
                            if (!string.IsNullOrEmpty(Va5g))
                            {
                                scanTargets = Va5g.TrimEnd(';');
                            }

                            arguments = new string[3]
                            {
                        "/update",
                        "/ds=" + scanTargets,
                        "/jl=" + jobLogValue
                            };
                            break;
                        }
                    case iFM.tFF.eASPScanType.GCT_GET_TO_CLEAN:
                        {
                            // Va5g must contain an "@". Without one, parts[1] throws and the outer
                            // catch logs the error. For "/c;/r;@C:\a;C:\b;", selectedPaths is
                            // "C:\a;C:\b" and the options are "/c" and "/r".
                            string[] parts = Va5g.Split('@');
                            string selectedPaths = parts[1].TrimEnd(';');
                            // Empty pieces are dropped and any entry that is exactly "cookies" is
                            // removed. The other switches are kept as they are.
                            string[] options = parts[0].Split(new char[]
                            {
                        ';'
                            }, StringSplitOptions.RemoveEmptyEntries).Where((string option) => option != "cookies").ToArray();
                            // With no folders selected, the "/fs=" argument is left out and only
                            // the update and log arguments remain.
                            if (string.IsNullOrEmpty(selectedPaths))
                            {
                                arguments = new string[2]
                                {
                            "/update",
                            "/jl=" + jobLogValue
                                };
                            }
                            else
                            {
                                try
                                {
                                    string[] paths = selectedPaths.Split(';');
                                    for (int i = 0; i < paths.Length; i++)
                                    {
                                        string path = paths[i];
                                        // Stops at the first path that Grz rejects. It shows the
                                        // localized invalid-path message, clears ea55 and fa5c,
                                        // and returns without starting the scan.
                                        if (!Srg.Rr9.Grz(path))
                                        {
                                            BZq.IZb notice = new BZq.IZb();
                                            notice.HZO(false);
                                            notice.DZT(klkx.Hlkr.LoadString("IDS_MSG_ASP_INVALID_PATH"));

                                            ea55 = false;
                                            MessageBox.Show(notice.JZt(), VlSF.hlSZ.UliX, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                            notice = null;

                                            fa5c = false;
                                            return;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception while checking paths is only logged, and the
                                    // scan still goes ahead with the "/fs=" argument.
                                    di2.ciu.IiH("Exception | startASPScan() - DirectoryInfo | " + ex.Message);
                                }

                                arguments = new string[3]
                                {
                            "/update",
                            "/fs=" + selectedPaths,
                            "/jl=" + jobLogValue
                                };
                            }

                            // The switches from before the "@" are added after the fixed
                            // arguments. For the example above this gives "/update",
                            // "/fs=C:\a;C:\b", "/jl=…", "/c", "/r".
                            arguments = arguments.Concat(options).ToArray();
                            break;
                        }
                }

                // fa9j.chx(false) is called before the launch, so fa9j must be set by this point.
                // Unlike in Ma4A, it is not checked for null here.
                fa9j.chx(false);
                // bayS receives the finished argument array, and the method ends whatever it
                // returns.
                if (!bayS(arguments))
                {
                    return;
                }
            }
            catch (Exception ex2)
            {
                // Any other failure while building or launching is logged with the method name,
                // and fa5c keeps its current value.
                nagS.xkT("startASPScan() ", ex2.Message);
            }
        }
    }
}
