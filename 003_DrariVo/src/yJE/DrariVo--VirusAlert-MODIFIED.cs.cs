/*
 * Validates one command-line option, already split from the argument list, and records its effect
 * in fields of wJQ and in the shared IOR.FOu settings. PJH lowercases the option, turns a leading
 * slash into a dash, and then tests it against a chain of option names. The first branch that
 * matches decides the result. Options of the form name:value take everything after the first colon
 * as their value. Some branches look at pParams.Count or at flags set by earlier calls, so the
 * order in which the caller passes options can change which ones are accepted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;

namespace yJE
{
    public partial class wJQ
    {
        /// <summary>
        /// Parses the specified parameter.
        /// </summary>
        /// <param name="pParameter">The parameter.</param>
        /// <param name="pParams">The parameter list.</param>
        private bool PJH(string pParameter, List<string> pParams)
        {
            // initialize the parameter log flag
            var lParameterLogged = true;

            // clean the parameter string (standardize case)
            var lParam = pParameter.ToLower();

            // check if the param starts with a slash
            if (lParam.IndexOf(new Char[] { '/' }[0]) == 0)
            {
                // replace the leading slash with a dash
                lParam = "-" + lParam.Substring(1).ToLower();
            }

            // process params accordingly
            if (this.cJy(lParam, "-quick", "/quick"))
            {
                // check for load configuration mode
                var lConfigPos = lParam.IndexOf(':');
                // A bare "-quick" with no colon is rejected, so a mode is required.
                if (lConfigPos != -1)
                {
                    var lBootUPmode = lParam.Substring(lConfigPos + 1);
                    // "clean" maps to BEST_SYSTEM_PERFORMANCE and "scan" to
                    // BEST_APPLICATION_PERFORMANCE in the global configuration. Any other text
                    // leaves that setting unchanged and rejects the option.
                    if (lBootUPmode == "clean")
                    {
                        IOR.FOu.MZ3 = qmW.GmM.eLoadConfiguration.BEST_SYSTEM_PERFORMANCE;
                    }
                    else if (lBootUPmode == "scan")
                    {
                        IOR.FOu.MZ3 = qmW.GmM.eLoadConfiguration.BEST_APPLICATION_PERFORMANCE;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
                else
                {
                    lParameterLogged = false;
                }
            }
            else if (lParam.Equals("-configure") || lParam.Equals("-config"))
            {
                // Chooses DeepScan, turns on four flags and targets the Windows system32 folder
                // built from the windir environment variable. The result depends on whether
                // Wfm.WPs accepts that folder and fills wMn.
                this.vbu = qmW.GmM.eScanType.DeepScan;
                this.VbU = this.Ybf = this.Kbv = this.tbR = true;
                this.SMG = System.Environment.GetEnvironmentVariable("windir") + "\\system32\\";
                lParameterLogged = this.Wfm.WPs(this.SMG, out this.wMn);
            }
            else if (lParam.Equals("-scan") || lParam.Equals("/scan"))
            {
                // Sets no scan type and only raises JM4. Later branches that require vbu to be
                // other than None will therefore still reject when they follow this option.
                this.vbu = qmW.GmM.eScanType.None;
                this.JM4 = true;
                lParameterLogged = true;
            }
            else if (lParam.Equals("-cmd") || lParam.Equals("/cmd"))
            {
                // The -cmd, -monitor, -standalone and -custom branches each select CustomScan and
                // raise one separate flag. When several of them are given, all their flags end up
                // set.
                this.vbu = qmW.GmM.eScanType.CustomScan;
                this.VbU = true;
                lParameterLogged = true;
            }
            else if (lParam.Equals("-monitor") || lParam.Equals("/monitor"))
            {
                this.vbu = qmW.GmM.eScanType.CustomScan;
                this.Ybf = true;
                lParameterLogged = true;
            }
            else if (lParam.Equals("-standalone") || lParam.Equals("/standalone"))
            {
                this.vbu = qmW.GmM.eScanType.CustomScan;
                this.Kbv = true;
                lParameterLogged = true;
            }
            else if (lParam.Equals("-custom") || lParam.Equals("/custom"))
            {
                this.vbu = qmW.GmM.eScanType.CustomScan;
                this.zbb = true;
                lParameterLogged = true;
            }
            else if (lParam.Equals("-full") || lParam.Equals("/full"))
            {
                // Assigns FullScan both to the shared YZ2 settings and to the local scan type, so
                // the two agree. It then enables settings, registry, memory and cookie scanning,
                // plus whatever oMj(true) turns on, and passes the GRd() collection to fRY as an
                // array. This branch accepts unconditionally.
                IOR.FOu.YZ2.ScanType = this.vbu = qmW.GmM.eScanType.FullScan;
                this.VbU = this.Ybf = this.Kbv = this.tbR = true;
                IOR.FOu.YZ2.ScanWindowsSettings = true;
                IOR.FOu.YZ2.oMj(true);
                IOR.FOu.YZ2.ScanRegistry = true;
                IOR.FOu.YZ2.ScanMemory = true;
                IOR.FOu.YZ2.ScanCookies = true;
                this.fRY(this.GRd().ToArray());
                lParameterLogged = true;
            }
            else if (this.cJy(lParam, "-singlefile", "/singlefile"))
            {
                this.vbu = qmW.GmM.eScanType.SingleFileScan;
                // The value after the colon becomes SMG. Acceptance then depends on Wfm.HPj, the
                // same check the -skip branch uses for its path, rather than the folder check WPs.
                // The JfD.asP call runs even when no colon is present.
                var lDelimiter = lParam.IndexOf(':');
                this.JfD.asP(this.tbR = true);
                if (lDelimiter != -1)
                {
                    this.SMG = lParam.Substring(lDelimiter + 1);
                    lParameterLogged = this.Wfm.HPj(this.SMG, out this.wMn);
                }
                else
                {
                    lParameterLogged = false;
                }
            }
            else if (this.cJy(lParam, "-deepscan", "/deepscan"))
            {
                this.vbu = qmW.GmM.eScanType.CustomScan;
                // Works like -configure but lets the caller name the folder. "-deepscan:d:\data"
                // checks "d:\data"; a bare "-deepscan" falls back to system32.
                var lDelimiter = lParam.IndexOf(':');
                this.JfD.asP(this.tbR = true);
                if (lDelimiter != -1)
                {
                    this.SMG = lParam.Substring(lDelimiter + 1);
                    lParameterLogged = this.Wfm.WPs(this.SMG, out this.wMn);
                }
                else
                {
                    this.SMG = System.Environment.GetEnvironmentVariable("windir") + "\\system32\\";
                    lParameterLogged = this.Wfm.WPs(this.SMG, out this.wMn);
                }
            }
            else if ((lParam.Equals("-watchdog") || lParam.Equals("/watchdog")) && aUH())
            {
                // Rejected when a scan type is already chosen and the list holds more than one
                // entry. If accepted, it clears the scan type and calls nvF(true).
                if (this.vbu != qmW.GmM.eScanType.None && pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    this.nvF(true);
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-restart", "/restart") && aUH())
            {
                // nM8 is set only by the branch for "-antiviral", so -restart and that branch
                // exclude each other. Whichever of the two is processed first is accepted, and the
                // other returns false.
                if (this.nM8)
                {
                    lParameterLogged = false;
                }
                else if (this.vbu != qmW.GmM.eScanType.None && pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    this.qbT = true;
                    // The optional text after the colon is kept in obx; without a colon obx is set
                    // to empty rather than left with an earlier value.
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.obx = lParam.Substring(lDelimiter + 1);
                    }
                    else
                    {
                        this.obx = string.Empty;
                    }
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-watchdog", "-antiviral") && aUH())
            {
                // qbT is the flag set by an accepted -restart, which is the other half of that
                // mutual exclusion. This branch also refuses any scan type already chosen,
                // whatever the list size.
                if (this.qbT)
                {
                    lParameterLogged = false;
                }
                else if (this.vbu != qmW.GmM.eScanType.None)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    this.nM8 = true;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        // The optional value is stored in vM3, with the empty string when no colon
                        // is present.
                        this.vM3 = lParam.Substring(lDelimiter + 1);
                    }
                    else
                    {
                        this.vM3 = string.Empty;
                    }
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-quarantine", "-q") && aUH())
            {
                // Quarantine needs a scan type chosen by an earlier option; on its own it returns
                // false. A given folder is checked by Wfm.gPq with a final argument of 0. Without
                // a value the folder falls back to IOR.FOu.VAT.
                if (this.vbu == qmW.GmM.eScanType.None)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.XbW = true;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.zbg = lParam.Substring(lDelimiter + 1);
                        lParameterLogged = this.Wfm.gPq(zbg, true, 0);
                    }
                    else
                    {
                        this.zbg = IOR.FOu.VAT;
                        lParameterLogged = true;
                    }
                }
            }
            else if ((lParam.Equals("-schedule") || lParam.Equals("/schedule")) && aUH())
            {
                // Only raises Qbz, and it is accepted only when aUH() also returns true, as for
                // the other branches guarded by aUH().
                this.Qbz = true;
                lParameterLogged = true;
            }
            else if (this.cJy(lParam, "-skip", "/skip"))
            {
                // -skip, -target, -noprompt, -browsers, -loaddll and -unloaddll are accepted only
                // when pParams has at most one entry, so each must be the only option given. Each
                // resets the scan type to None.
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.iMl = true;
                        // iMl is set whether or not a path follows. With a path, acceptance
                        // depends on Wfm.HPj and the result lands in kMo.
                        lParameterLogged = this.Wfm.HPj(lParam.Substring(lDelimiter + 1), out this.kMo);
                    }
                    else
                    {
                        this.iMl = true;
                        lParameterLogged = true;
                    }
                }
            }
            else if (this.cJy(lParam, "-target", "/target"))
            {
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.cM5 = true;
                        // As with -skip, cM5 is set in both cases; a given folder is checked with
                        // WPs into rMa.
                        lParameterLogged = this.Wfm.WPs(lParam.Substring(lDelimiter + 1), out this.rMa);
                    }
                    else
                    {
                        this.cM5 = true;
                        lParameterLogged = true;
                    }

                }
            }
            else if (this.cJy(lParam, "-noprompt", "/noprompt"))
            {
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    this.dMc = true;
                    lParameterLogged = true;
                }
            }
            else if (lParam.Equals("-browsers") || lParam.Equals("/browsers"))
            {
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    this.TMB = true;
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-loaddll", "/loaddll"))
            {
                // The DLL name after the colon is required; a bare "-loaddll" is rejected before
                // nvf is called. The -unloaddll branch mirrors this, using oM1 and fvW.
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.nM6 = lParam.Substring(lDelimiter + 1);
                        this.nvf(true);
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
            }
            else if (this.cJy(lParam, "-unloaddll", "/unloaddll"))
            {
                if (pParams.Count > 1)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.vbu = qmW.GmM.eScanType.None;
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        this.oM1 = lParam.Substring(lDelimiter + 1);
                        this.fvW(true);
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }

            }
            else if (this.cJy(lParam, "-log", "/log"))
            {
                var lDelimiter = lParam.IndexOf(':');
                // PMQ is raised before the value is checked, so it stays true even when the path
                // check fails and the option is rejected.
                this.PMQ = true;
                if (lDelimiter != -1)
                {
                    this.mMA = lParam.Substring(lDelimiter + 1);
                    // gPq is called with 1 as its last argument here, as it is for the favorites,
                    // quarantined and wirelshark outputs, and with 0 in the quarantine branch.
                    if (this.Wfm.gPq(mMA, true, 1))
                    {
                        if (File.Exists(mMA))
                        {
                            // Opening an existing file with FileMode.Truncate and closing it at
                            // once empties the old log. If that fails, the error goes to APH and
                            // the option is still accepted with the file unchanged.
                            try
                            {
                                var lFileStream = new FileStream(this.mMA, FileMode.Truncate, FileAccess.ReadWrite, FileShare.Read);
                                lFileStream.Close();
                            }
                            catch (Exception lExcept)
                            {
                                this.Wfm.APH(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::PJH({1}): Unable to open log file w/ exclusive file lock due to error: {2}", this, lParam, lExcept.Message));
                            }
                        }
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
                else
                {
                    // The default path is TEMP\Logs\log followed by a yyMMdd_HHmmss timestamp and
                    // ".txt". For example, "log" + "240315_142530" + ".txt". The folder is only
                    // combined into a path here, not created.
                    this.mMA = Path.Combine(System.Environment.GetEnvironmentVariable("TEMP") + "\\Logs", "log" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".txt");
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-favorites", "/favorites"))
            {
                var lDelimiter = lParam.IndexOf(':');
                // MMV is shared with -quarantined, so only the first of these two report options
                // is accepted. The second finds MMV already true and returns false.
                if (this.MMV)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.JfD.asP(this.MMV = true);
                    // xMd tells the two report modes apart: it is false for -favorites and true
                    // for -quarantined. Both modes write to the path in CMO.
                    this.xMd = false;
                    if (lDelimiter != -1)
                    {
                        // CMO is passed to JfD.Esa before the path check, so JfD receives the path
                        // even when gPq then rejects it.
                        this.JfD.Esa(this.CMO = lParam.Substring(lDelimiter + 1));
                        if (this.Wfm.gPq(CMO, true, 1))
                        {
                            if (File.Exists(CMO))
                            {
                                try
                                {
                                    // This truncation shares the file with FileShare.ReadWrite,
                                    // while -log and -wirelshark share only Read. A failure here
                                    // is logged and the option is still accepted.
                                    var lFileStream = new FileStream(this.CMO, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite);
                                    lFileStream.Close();
                                }
                                catch (Exception lExcept)
                                {
                                    this.Wfm.APH(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::PJH({1}): Unable to open log file w/ exclusive file lock due to error: {2}", this, lParam, lExcept.Message));
                                }
                            }
                            lParameterLogged = true;
                        }
                        else
                        {
                            lParameterLogged = false;
                        }
                    }
                    else
                    {
                        // The default report name uses the prefix "nwad" and the same TEMP\Logs
                        // folder and timestamp pattern as the log file.
                        this.JfD.Esa(this.CMO = Path.Combine(System.Environment.GetEnvironmentVariable("TEMP") + "\\Logs", "nwad" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".txt"));
                        lParameterLogged = true;
                    }
                }
            }
            else if (this.cJy(lParam, "-quarantined", "/quarantined"))
            {
                var lDelimiter = lParam.IndexOf(':');
                if (this.MMV)
                {
                    lParameterLogged = false;
                }
                else
                {
                    // The -quarantined branch repeats the -favorites logic, except that it sets
                    // xMd to true before raising MMV.
                    this.xMd = true;
                    this.JfD.asP(this.MMV = true);
                    if (lDelimiter != -1)
                    {
                        this.JfD.Esa(this.CMO = lParam.Substring(lDelimiter + 1));
                        if (this.Wfm.gPq(CMO, true, 1))
                        {
                            if (File.Exists(CMO))
                            {
                                try
                                {
                                    var lFileStream = new FileStream(this.CMO, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite);
                                    lFileStream.Close();
                                }
                                catch (Exception lExcept)
                                {
                                    this.Wfm.APH(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::PJH({1}): Unable to open log file w/ exclusive file lock due to error: {2}", this, lParam, lExcept.Message));
                                }
                            }
                            lParameterLogged = true;
                        }
                        else
                        {
                            lParameterLogged = false;
                        }
                    }
                    else
                    {
                        this.JfD.Esa(this.CMO = Path.Combine(System.Environment.GetEnvironmentVariable("TEMP") + "\\Logs", "nwad" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".txt"));
                        lParameterLogged = true;
                    }
                }
            }
            else if (this.cJy(lParam, "-qdll", "/qdll"))
            {
                // The guard is the reverse of the single-option rule. It rejects only when a scan
                // type is set and the list has fewer than two entries. The filter after the colon
                // is converted by Wfm.HP7 into nMh.
                if (this.vbu != qmW.GmM.eScanType.None && pParams.Count < 2)
                {
                    lParameterLogged = false;
                }
                else
                {
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        var lFilter = lParam.Substring(lDelimiter + 1);
                        this.nMh = this.Wfm.HP7(lFilter);
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
            }
            else if (this.cJy(lParam, "-nukelnk", "/nukelnk"))
            {
                // -nukelnk needs a scan type chosen earlier and a required value after the colon.
                // That value is converted by Wfm.HP7 into wMZ, the same conversion used by -qdll.
                if (this.vbu == qmW.GmM.eScanType.None)
                {
                    lParameterLogged = false;
                }
                else
                {
                    var lDelimiter = lParam.IndexOf(':');
                    if (lDelimiter != -1)
                    {
                        var lPath = lParam.Substring(lDelimiter + 1);
                        this.wMZ = this.Wfm.HP7(lPath);
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
            }
            else if (lParam.Equals("-hosts"))
            {
                // -hosts is matched exactly with no value part, so "-hosts:x" falls through to the
                // final else and is rejected. An accepted -hosts also needs a scan type already
                // chosen.
                if (this.vbu == qmW.GmM.eScanType.None)
                {
                    lParameterLogged = false;
                }
                else
                {
                    this.lML = true;
                    lParameterLogged = true;
                }
            }
            else if (this.cJy(lParam, "-wirelshark", "/wirelshark"))
            {
                var lDelimiter = lParam.IndexOf(':');
                // JME is raised before the value is checked, as PMQ is for -log. The handling of
                // an explicit path matches -log but stores it in uMF.
                this.JME = true;
                if (lDelimiter != -1)
                {
                    this.uMF = lParam.Substring(lDelimiter + 1);
                    if (this.Wfm.gPq(uMF, true, 1))
                    {
                        if (File.Exists(uMF))
                        {
                            try
                            {
                                var lFileStream = new FileStream(this.uMF, FileMode.Truncate, FileAccess.ReadWrite, FileShare.Read);
                                lFileStream.Close();
                            }
                            catch (Exception lExcept)
                            {
                                this.Wfm.APH(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}::PJH({1}): Unable to open log file w/ exclusive file lock due to error: {2}", this, lParam, lExcept.Message));
                            }
                        }
                        lParameterLogged = true;
                    }
                    else
                    {
                        lParameterLogged = false;
                    }
                }
                else
                {
                    // The default capture file uses the prefix "scsubs" in TEMP\Logs with the same
                    // timestamp pattern.
                    this.uMF = Path.Combine(System.Environment.GetEnvironmentVariable("TEMP") + "\\Logs", "scsubs" + DateTime.Now.ToString("yyMMdd_HHmmss") + ".txt");
                    lParameterLogged = true;
                }
            }
            else // no defined param
            {
                // Unknown options reach this branch, and so do -watchdog, -restart, -quarantine
                // and -schedule when aUH() returns false.
                lParameterLogged = false;
            }

            // return the result
            return lParameterLogged;
        }
    }
}
