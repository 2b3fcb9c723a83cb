/*
 * Sets up a scan engine's helper objects and collections, then turns command-line switches into
 * engine settings. The constructor creates the collaborators and collections, registers ten
 * members of this class with WqH, and fills three sorted string lists through Pqc. GCb clears six
 * scan flags and then passes each argument to IsValidParam, which lowercases it and records its
 * effect in fields and in the shared Srg.Rr9 settings. Several switches depend on earlier ones
 * through HAn, gAd, oAJ and yOk, so the order of the arguments can change whether a command line
 * is accepted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CCj;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using ProcessPrivileges;
using Task = Microsoft.Win32.TaskScheduler.Task;

namespace CCj
{
    public partial class GCh
    {
        /// <summary>
        /// Any exception inside the try block is logged, not thrown, so construction always
        /// finishes; fields assigned before the failing step keep their values and the rest stay at
        /// their defaults.
        /// </summary>
        public GCh()
        {
            this.iqM = new EvO.NvA();
            this.Pqc = new v51.H5f();
            this.Jq9 = new KF9.RFc();
            this.Yqg = new W28.z2p();
            this.xq5 = new Y7l.H7a();
            this.wqu = new F9r.y9e();
            this.Gq2 = new fU0.iUm();
            this.WqH = new nJl.rJa();
            this.MqL = new e3V.q3O();
            this.Dq7 = new laKM.RaKF();
            // Four of these lookups are keyed by ulong and four by string; all of them start empty
            // here.
            this.uqC = new Dictionary<ulong, List<PN1.ENf>>();
            this.zqY = new Dictionary<ulong, List<PN1.ENf>>();
            this.Eqd = new Dictionary<ulong, List<PN1.ENf>>();
            this.dqh = new Dictionary<ulong, List<PN1.ENf>>();
            this.Nqj = new Dictionary<string, List<PN1.ENf>>();
            this.Hqb = new Dictionary<string, List<PN1.ENf>>();
            this.xqq = new Dictionary<string, List<PN1.ENf>>();
            this.OqA = new Dictionary<string, List<PN1.ENf>>();
            this.VAl = string.Empty;
            // HAn starts as DeepScan, not None, so switches that test HAn != None see a scan type
            // even when no scan switch was given.
            this.HAn = EUU.rUw.eScanType.DeepScan;
            this.wOD = string.Empty;
            this.gOI = string.Empty;
            this.qOS = string.Empty;
            this.nOi = EUU.rUw.eCurrentAction.None;
            this.yOy = new List<string>();
            this.UOf = new List<string>();
            this.vO1 = new List<string>();
            this.IOF = new Dictionary<string, ElsQ>();

            try
            {
                // HashSet or List is chosen once, from the value of Srg.Rr9.H4t when the object is
                // built; a later /config switch changes H4t but not these six collections.
                if (Srg.Rr9.H4t.Equals(EUU.rUw.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE))
                {
                    this.iqn = new HashSet<aEw.uEQ<ulong>>();
                    this.fqs = new HashSet<aEw.uEQ<ulong>>();
                    this.NqQ = new HashSet<aEw.uEQ<ulong>>();
                    this.Hq3 = new HashSet<aEw.uEQ<ulong>>();
                    this.Qqw = new HashSet<aEw.uEQ<string>>();
                    this.LqU = new HashSet<aEw.uEQ<string>>();
                }
                else
                {
                    this.iqn = new List<aEw.uEQ<ulong>>();
                    this.fqs = new List<aEw.uEQ<ulong>>();
                    this.NqQ = new List<aEw.uEQ<ulong>>();
                    this.Hq3 = new List<aEw.uEQ<ulong>>();
                    this.Qqw = new List<aEw.uEQ<string>>();
                    this.LqU = new List<aEw.uEQ<string>>();
                }

                // These ten calls hand members of this class to WqH, one registration method each,
                // before any scan switch is parsed.
                this.WqH.TCi(this.gdi);
                this.WqH.XJj(this.IdD);
                this.WqH.bJA(this.zd8);
                this.WqH.qJt(this.Dd0);
                this.WqH.JC6(this.Ddm);
                this.WqH.BCR(this.SdI);
                this.WqH.aCp(this.rdG);
                this.WqH.DCI(this.SdS);
                this.WqH.sCk(this.Sdk);
                this.WqH.pCr(this.SdP);

                // This literal is stored in VAl as given and is not read anywhere else in this
                // file.
                this.VAl = "asp123cmdscan";
                this.Dq7.yaKU(this.mdr);

                // Pqc fills the three lists through ref, and each list is then sorted with the
                // default string comparer.
                this.Pqc.ju1(ref this.UOf);
                this.Pqc.euf(ref this.yOy);
                this.Pqc.suZ(ref this.vO1);
                this.UOf.Sort();
                this.yOy.Sort();
                this.vO1.Sort();
            }
            catch (Exception e)
            {
                // The message names the engine and its constructor so a startup failure can be
                // told apart from a switch-parsing failure.
                this.Pqc.g5Q(string.Format("cScanEngine|cScanEngine()|error:{0}", e.Message));
            }
        }

        /// <summary>
        /// Returns TRUE if params are valid else FALSE if invalid.
        /// </summary>
        /// <param name="args">Parameters passed to app.</param>
        /// <returns></returns>
        public bool GCb(string[] args)
        {
            // Only these six scan flags are cleared; the quarantine, log and ignore-list fields
            // and HAn keep whatever values they already hold.
            this.wAU = false;
            this.qAs = false;
            this.KO0 = false;
            this.gAQ = false;
            this.TAw = false;
            this.mA3 = false;

            // Checking stops at the first invalid argument, so later switches are not applied. An
            // empty array returns true with no settings changed.
            for (int i = 0; i < args.Length; i++)
            {
                // A new list is built for each call; IsValidParam uses only its Count, the total
                // number of arguments.
                if (!this.IsValidParam(args[i], args.ToList()))
                    return false;
            }

            return true;
        }

        private bool IsValidParam(string strParam, List<string> lstParams)
        {
            // The whole argument is lowercased, including any path or value after "=".
            strParam = strParam.ToLower();

            // let me allow user to use both - or / to specify a parameter - convert - to /            
            if (strParam.IndexOf("-") == 0)
                strParam = "/" + strParam.Substring(1).ToLower();

            if (ECA(strParam, "config", "configuration"))
            {
                // "/config=1" selects system performance and "/config=2" application performance;
                // any other value, or no "=", returns false.
                int equals = strParam.IndexOf("=");
                if (equals != -1)
                {
                    string config = strParam.Substring(equals + 1);
                    if (config == "1")
                    {
                        Srg.Rr9.H4t = EUU.rUw.eLoadConfiguration.BEST_SYSTEM_PERFORMANCE;
                        return true;
                    }
                    else if (config == "2")
                    {
                        Srg.Rr9.H4t = EUU.rUw.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;
                        return true;
                    }
                }

                return false;
            }
            else if (strParam.Equals("/deepscan") || strParam.Equals("/ds"))
            {
                // Deep scan turns on four scan flags and always targets the system drive root.
                this.HAn = EUU.rUw.eScanType.DeepScan;
                this.mA3 = true;
                this.TAw = true;
                this.gAQ = true;
                this.qAs = true;

                // With systemdrive set to "C:", kO8 becomes "C:\"; if the variable is missing, the
                // concatenation gives just "\".
                this.kO8 = Environment.GetEnvironmentVariable("systemdrive") + "\\";

                // The switch is valid only if Pqc.qux accepts the path; qux also writes TOP
                // through out.
                return this.Pqc.qux(this.kO8, out this.TOP);
            }
            else if (strParam.Equals("/u") || strParam.Equals("/update"))
            {
                // Update clears the scan type, so switches that need a scan (/ext, /scancompress,
                // /q) fail if they come after it.
                this.HAn = EUU.rUw.eScanType.None;
                this.KO0 = true;
                return true;
            }
            else if (strParam.Equals("/m") || strParam.Equals("/memory"))
            {
                // The single-area switches (/m, /c, /r, /ws) can be combined: "/m /c" leaves a
                // custom scan with both mA3 and TAw set.
                this.HAn = EUU.rUw.eScanType.CustomScan;
                this.mA3 = true;
                return true;
            }
            else if (strParam.Equals("/c") || strParam.Equals("/cookies"))
            {
                this.HAn = EUU.rUw.eScanType.CustomScan;
                this.TAw = true;
                return true;
            }
            else if (strParam.Equals("/r") || strParam.Equals("/registry"))
            {
                this.HAn = EUU.rUw.eScanType.CustomScan;
                this.gAQ = true;
                return true;
            }
            else if (strParam.Equals("/ws") || strParam.Equals("/windowssettings"))
            {
                this.HAn = EUU.rUw.eScanType.CustomScan;
                this.wAU = true;
                return true;
            }
            else if (strParam.Equals("/qs") || strParam.Equals("/quickscan"))
            {
                // Quick scan writes to the shared Srg.Rr9.R4z settings as well as to this object's
                // flags, so its effect reaches beyond this engine.
                Srg.Rr9.R4z.ScanType = EUU.rUw.eScanType.QuickScan;
                this.HAn = EUU.rUw.eScanType.QuickScan;
                this.mA3 = true;
                this.TAw = true;
                this.gAQ = true;
                this.qAs = true;
                Srg.Rr9.R4z.ScanWindowsSettings = true;
                Srg.Rr9.R4z.dO2(true);
                Srg.Rr9.R4z.ScanRegistry = true;
                Srg.Rr9.R4z.ScanMemory = true;
                Srg.Rr9.R4z.ScanCookies = true;

                // mdV receives the sequence returned by Jdb, copied into an array.
                this.mdV(this.Jdb().ToArray());

                return true;
            }
            else if (ECA(strParam, "sf", "scanfile"))
            {
                // iqM.CEP(true) and qAs are set before the "=" check, so they remain set even when
                // the switch is rejected for having no file path.
                this.HAn = EUU.rUw.eScanType.SingleFileScan;
                int equals = strParam.IndexOf("=");
                this.iqM.CEP(true);
                this.qAs = true;
                if (equals != -1)
                {
                    this.kO8 = strParam.Substring(equals + 1);
                    // Single-file paths are checked with Pqc.GuB, the same check used by /rifile,
                    // while directory switches use Pqc.qux.
                    return this.Pqc.GuB(this.kO8, out this.TOP);
                }
                else
                {
                    return false;
                }
            }
            else if (ECA(strParam, "fs", "files"))
            {
                // Unlike /sf, the path is optional: "/fs" alone scans the system drive root, the
                // same target as deep scan.
                this.HAn = EUU.rUw.eScanType.CustomScan;

                int equals = strParam.IndexOf("=");
                this.iqM.CEP(true);
                this.qAs = true;
                if (equals != -1)
                {
                    this.kO8 = strParam.Substring(equals + 1);
                    return this.Pqc.qux(this.kO8, out this.TOP);
                }
                else
                {
                    this.kO8 = Environment.GetEnvironmentVariable("systemdrive") + "\\";
                    return this.Pqc.qux(this.kO8, out this.TOP);
                }
            }
            else if ((strParam.Equals("/ql") || strParam.Equals("/quarantinelist")) && this.ojq())
            {
                // With HAn still at its DeepScan starting value, "/ql" alone is accepted (Count is
                // 1), but "/l /ql" is rejected because /l leaves HAn unchanged and there are two
                // arguments.
                if (this.HAn != EUU.rUw.eScanType.None && lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                this.FjK(true);
                return true;
            }
            else if (ECA(strParam, "qr", "quarantinerestore") && this.ojq())
            {
                // Restore is refused once /qd has set yOk, and /qd is refused once restore has set
                // oAJ, so only one of the two can be given.
                if (!this.yOk)
                {
                    if (this.HAn != EUU.rUw.eScanType.None && lstParams.Count > 1)
                        return false;

                    this.HAn = EUU.rUw.eScanType.None;
                    this.oAJ = true;

                    // The text after "=" names what to restore; without it HAC is empty.
                    int equals = strParam.IndexOf("=");
                    if (equals != -1)
                        this.HAC = strParam.Substring(equals + 1);
                    else
                        this.HAC = string.Empty;

                    return true;
                }

                return false;
            }
            else if (ECA(strParam, "qd", "quarantinedelete") && this.ojq())
            {
                if (!this.oAJ)
                {
                    // As with restore, this refuses an earlier scan only when more than one
                    // switch is given.
                    if (this.HAn != EUU.rUw.eScanType.None && lstParams.Count > 1)
                        return false;

                    // The delete target is kept in qOS, or an empty string when no "=" is given.
                    this.HAn = EUU.rUw.eScanType.None;
                    this.yOk = true;

                    int equals = strParam.IndexOf("=");
                    if (equals != -1)
                        this.qOS = strParam.Substring(equals + 1);
                    else
                        this.qOS = string.Empty;

                    return true;
                }

                return false;
            }
            else if (ECA(strParam, "q", "quarantine") && this.ojq())
            {
                // /q needs a scan type, either from an earlier scan switch or from HAn's DeepScan
                // starting value; after /u or a quarantine-list switch it is rejected.
                if (this.HAn != EUU.rUw.eScanType.None)
                {
                    this.vAX = true;
                    int equals = strParam.IndexOf("=");
                    if (equals != -1)
                    {
                        this.BAE = strParam.Substring(equals + 1);
                        // A given folder must pass Pqc.Wuy with mode 0, while the log switches
                        // below call Wuy with mode 1.
                        return this.Pqc.Wuy(this.BAE, true, 0);
                    }
                    else
                    {
                        // Without "=", the quarantine location comes from the shared Srg.Rr9.WBH
                        // value.
                        this.BAE = Srg.Rr9.WBH;
                        return true;
                    }
                }

                return false;
            }
            else if ((strParam.Equals("/d") || strParam.Equals("/delete")) && this.ojq())
            {
                // /d only sets OAY; like the other quarantine switches, it is recognised only when
                // ojq() returns true.
                this.OAY = true;
                return true;
            }
            else if (ECA(strParam, "rifile", "removeignorefile"))
            {
                // The ignore-list switches from here to /idir must be the only argument; any
                // second argument makes them invalid.
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;

                int equals = strParam.IndexOf("=");
                if (equals != -1)
                {
                    this.bAT = true;
                    // bAT is set whether or not a file is named; when one is, validity depends on
                    // GuB, which writes UOB.
                    return this.Pqc.GuB(strParam.Substring(equals + 1), out this.UOB);
                }
                else
                {
                    this.bAT = true;
                    return true;
                }
            }
            else if (ECA(strParam, "ridir", "removeignoredirectory"))
            {
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                int equals = strParam.IndexOf("=");
                if (equals != -1)
                {
                    this.yAz = true;
                    // The directory is checked with qux, which writes OO4 through out.
                    return this.Pqc.qux(strParam.Substring(equals + 1), out this.OO4);
                }
                else
                {
                    this.yAz = true;
                    return true;
                }

            }
            else if (ECA(strParam, "ifilelist", "ignorefilelist"))
            {
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                this.jO6 = true;
                return true;
            }
            else if (strParam.Equals("/idirlist") || strParam.Equals("/ignoredirectorylist"))
            {
                // This branch compares the whole string, so "/idirlist=x" does not match it.
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                this.YOa = true;
                return true;
            }
            else if (ECA(strParam, "ifile", "ignorefile"))
            {
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                int equals = strParam.IndexOf("=");
                if (equals != -1)
                {
                    // A value after "=" is required; XOl stores it and bjw(true) is called before
                    // returning true.
                    this.XOl = strParam.Substring(equals + 1);
                    this.bjw(true);
                    return true;
                }

                return false;
            }
            else if (ECA(strParam, "idir", "ignoredirectory"))
            {
                if (lstParams.Count > 1)
                    return false;

                this.HAn = EUU.rUw.eScanType.None;
                int equals = strParam.IndexOf("=");
                if (equals != -1)
                {
                    // Works like /ifile: FOR keeps the directory and UjX(true) is called; without
                    // "=" the switch is rejected.
                    this.FOR = strParam.Substring(equals + 1);
                    this.UjX(true);
                    return true;
                }

                return false;
            }
            else if (ECA(strParam, "xl", "xmllog"))
            {
                int equals = strParam.IndexOf("=");
                // JAh is set as soon as the switch is seen, even if the path check below fails.
                this.JAh = true;

                if (equals != -1)
                {

                    this.gOp = strParam.Substring(equals + 1);
                    // Mode 1 is the same check used for the text and JSON log paths.
                    bool xmlConfigPathValid = this.Pqc.Wuy(this.gOp, true, 1);

                    /* 
                     * aspscan /xl = clears out the existing file before writing
                     * aspscan /xl(without file name) = clears out the existing file before writing to a new file
                     */
                    if (xmlConfigPathValid)
                    {
                        if (File.Exists(this.gOp))
                        {
                            try
                            {
                                // Opening with FileMode.Truncate sets an existing file's length to
                                // zero; closing it right away leaves an empty file for the writer.
                                FileStream fs = new FileStream(this.gOp, FileMode.Truncate, FileAccess.ReadWrite, FileShare.Read);
                                fs.Close();
                            }
                            catch (Exception e)
                            {
                                // A failure to clear the file is only logged, and the switch still
                                // counts as valid.
                                this.Pqc.g5Q(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, strParam, e.Message));
                            }

                        }
                        return true;
                    }

                    return false;
                }
                else
                {
                    // The default name uses the current time, where hh is a 12-hour hour with no
                    // AM/PM marker, giving a name like aspcmd_<MM-dd-yy-hhmmss>.xml in the system
                    // drive root.
                    this.gOp = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + DateTime.Now.ToString("MM-dd-yy-hhmmss") + ".xml");                    
                    return true;
                }
            }
            else if (ECA(strParam, "lr", "logresults"))
            {

                // gAd is shared with /l, so a second /lr, or any mix of /lr and /l, is rejected.
                if (this.gAd)
                    return false;

                int equals = strParam.IndexOf("=");
                this.iqM.CEP(true);
                this.gAd = true;
                // YAb is false for /lr and true for /l, which is the only difference between their
                // effects here.
                this.YAb = false;

                if (equals != -1)
                {
                    string logPath = strParam.Substring(equals + 1);
                    // The path is passed to iqM and stored in gOW before it is validated, so a
                    // rejected path is still recorded.
                    this.iqM.tEx(logPath);
                    this.gOW = logPath;
                    bool bLogResultPathValid = this.Pqc.Wuy(this.gOW, true, 1);

                    if (bLogResultPathValid)
                    {
                        if (File.Exists(this.gOW))
                        {
                            try
                            {
                                // Other processes may read and write during truncation here, while
                                // the XML and JSON branches allow only reading.
                                FileStream fs = new FileStream(this.gOW, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite);
                                fs.Close();
                            }
                            catch (Exception e)
                            {
                                this.Pqc.g5Q(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, strParam, e.Message));
                            }

                        }
                        return true;
                    }

                    return false;
                }
                else
                {
                    string logPath = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + DateTime.Now.ToString("MM-dd-yy-hhmmss") + ".log");
                    this.iqM.tEx(logPath);
                    this.gOW = logPath;
                    return true;
                }
            }
            else if (ECA(strParam, "l", "log"))
            {
                int equals = strParam.IndexOf("=");

                // equals is found first, but the gAd check runs before any field changes, so a
                // repeated log switch changes nothing.
                if (this.gAd)
                    return false;

                this.YAb = true;
                this.iqM.CEP(true);
                this.gAd = true;

                /* 
                 * aspscan /l = clears out the existing file before writing
                 * aspscan /l(without file name) = clears out the existing file before writing to a new file
                 */
                if (equals != -1)
                {
                    string logPath = strParam.Substring(equals + 1);
                    this.iqM.tEx(logPath);
                    this.gOW = logPath;
                    bool bLogPathValid = this.Pqc.Wuy(this.gOW, true, 1);

                    if (bLogPathValid)
                    {
                        if (File.Exists(this.gOW))
                        {
                            try
                            {
                                FileStream fs = new FileStream(this.gOW, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite);
                                fs.Close();
                            }
                            catch (Exception e)
                            {
                                this.Pqc.g5Q(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, strParam, e.Message));
                            }

                        }
                        return true;
                    }

                    return false;
                }
                else
                {
                    string logPath = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + DateTime.Now.ToString("MM-dd-yy-hhmmss") + ".log");
                    this.iqM.tEx(logPath);
                    this.gOW = logPath;
                    return true;
                }
            }
            else if (ECA(strParam, "extexclude", "extexclude"))
            {

                // Unlike /ext, this needs either HAn == None or at least two arguments:
                // "/extexclude=x" alone is rejected while HAn still holds DeepScan.
                if (this.HAn != EUU.rUw.eScanType.None && lstParams.Count < 2)
                    return false;

                int equals = strParam.IndexOf("=");

                if (equals != -1)
                {
                    var ext = strParam.Substring(equals + 1);
                    // Pqc.Muk turns the raw extension text into the value kept in gOI for
                    // exclusion.
                    this.gOI = this.Pqc.Muk(ext);
                    return true;
                }

                return false;

            }
            else if (ECA(strParam, "ext", "ext"))
            {
                // /ext and /scancompress need a scan type already set, so they fail after /u or
                // the list and ignore switches.
                if (this.HAn == EUU.rUw.eScanType.None)
                    return false;

                int equals = strParam.IndexOf("=");

                if (equals != -1)
                {
                    var ext = strParam.Substring(equals + 1);
                    this.wOD = this.Pqc.Muk(ext);
                    return true;
                }

                return false;
            }
            else if (strParam.Equals("/scancompress"))
            {
                // Only the exact lowercase form "/scancompress" matches; there is no short form.
                if (this.HAn == EUU.rUw.eScanType.None)
                    return false;

                this.mOm = true;
                return true;
            }
            else if (ECA(strParam, "jl", "jsonlog"))
            {
                // The JSON log follows the XML log steps: the flag is set first, a given path is
                // checked with Wuy mode 1 and an existing file is emptied.
                int equals = strParam.IndexOf("=");
                this.iAj = true;

                if (equals != -1)
                {

                    this.GOK = strParam.Substring(equals + 1);
                    bool jsonConfigPathValid = this.Pqc.Wuy(this.GOK, true, 1);

                    if (jsonConfigPathValid)
                    {
                        if (File.Exists(this.GOK))
                        {
                            try
                            {
                                FileStream fs = new FileStream(this.GOK, FileMode.Truncate, FileAccess.ReadWrite, FileShare.Read);
                                fs.Close();
                            }
                            catch (Exception e)
                            {
                                this.Pqc.g5Q(string.Format("{0}|IsValidParam({1})|clear log file|error:{2}", this, strParam, e.Message));
                            }

                        }
                        return true;
                    }

                    return false;
                }
                else
                {
                    // The default JSON file is named the same way as the XML and text logs, ending
                    // in ".json".
                    this.GOK = Path.Combine(Environment.GetEnvironmentVariable("systemdrive") + "\\", "aspcmd_" + DateTime.Now.ToString("MM-dd-yy-hhmmss") + ".json");
                    return true;
                }
            }

            // Any argument that matches no branch makes GCb return false for the whole command
            // line.
            return false;
        }
    }
}
