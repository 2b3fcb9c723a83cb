/*
 * Runs the cleaning and scanning passes of a WPF window. CleanUnwantedCookies and
 * DoOneTimeRegistryWork each walk a dictionary of item lists. They delete each item or hand it to
 * kQT.xQ0.lEQ, then rebuild rQ3J or TQ3q with only the items not handled, and set HQ3I at the end.
 * Both poll the shared abort flag hQMj.gQMs.yQ0Y, which dQFB sets, and add to the shared counter
 * hQMj.gQMs.JQgy. StartRCPScan and StartRCPClean turn the selected categories into a bit mask with
 * GetRcpCategoryFlags and run the scanners on a new thread. UI work is sent back through IQ6v or
 * Dispatcher.Invoke, and MQFn collects scanner records into xQ4e. Most methods catch every
 * exception and pass its message to NQ4T.HcS.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Input;

namespace aQ6A
{
    
    public partial class BQ6F : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        // Clean unwanted cookies
        private void CleanUnwantedCookies()
        {
            // An exception anywhere up to the end of the pass is logged by the outer catch, and
            // HQ3I is then left unset.
            try
            {
                uBN.mBP objPCCleanAdvBAL = new uBN.mBP();
                bool bDeleteFaveCookies = false;
                // tBW returns the files to clean, grouped under string keys, one list per key.
                Dictionary<string, List<System.IO.FileInfo>> FAVoriteCookiestmp = objPCCleanAdvBAL.tBW();
                
                // rQ3J starts as a copy of the whole map, so a key the loop never reaches (for
                // example after an abort) keeps its full list. The copy shares the same List
                // instances; the lists themselves are not copied.
                rQ3J = new Dictionary<string, List<FileInfo>>(FAVoriteCookiestmp);
                
                // The loop walks the original map, so replacing entries in rQ3J inside the loop
                // does not disturb the enumeration.
                foreach (KeyValuePair<string, List<System.IO.FileInfo>> FAVoriteCookies in FAVoriteCookiestmp)
                {
                    // The abort flag is checked before each key; breaking here leaves every
                    // remaining key in rQ3J with its full list.
                    if (hQMj.gQMs.yQ0Y == true)
                        break;

                    if (bDeleteFaveCookies || FAVoriteCookies.Key == hECL.BECh.EECs(unchecked(-1414265218 - 1938221606) ^ 942512660))
                    {
                        bDeleteFaveCookies = true;
                    }
                    else
                    {
                        bDeleteFaveCookies = false;
                    }
                    
                    List<System.IO.FileInfo> OutFaveCookieList = null;
                    List<System.IO.FileInfo> FoundRecords = new List<System.IO.FileInfo>();
                   
                    // This lookup on the dictionary being enumerated returns the same list as
                    // FAVoriteCookies.Value. It is null only when null was stored under the key.
                    FAVoriteCookiestmp.TryGetValue(FAVoriteCookies.Key, out OutFaveCookieList);
                    if (OutFaveCookieList != null)
                    {
                        try
                        {
                            int iICount = 0;
                            // The system folder path is used below as a prefix test to decide
                            // whether the file needs the WOW64 handling around the delete.
                            string strSysDrive = ghW.nhM.kLr(ghW.nhM.CSIDL.CSIDL_SYSTEM);
                            foreach (FileInfo input in OutFaveCookieList)
                            {
                                if (input != null)
                                {
                                    // Files that the current filter (uQFt) rejects are skipped
                                    // without being counted in JQgy and without being added to
                                    // FoundRecords.
                                    bool bExitWhichFilterMenuSelectedLoop = uQFt(input.FullName);
                                    if(bExitWhichFilterMenuSelectedLoop == false)
                                        continue;

                                    try
                                    {
                                        iICount = iICount + 1;

                                        // An abort inside the file loop still reaches the
                                        // dictionary update below, so files already handled under
                                        // this key are dropped from rQ3J.
                                        if (hQMj.gQMs.yQ0Y == true)
                                            break;

                                        bool bIsWow = false;

                                        // Temporarily disable Wow64
                                        if (input.FullName.StartsWith(strSysDrive))
                                        {
                                            // iLm's result is remembered so that ULI is only
                                            // called when iLm reported true.
                                            bIsWow = ghW.nhM.iLm();
                                        }

                                        try
                                        {
                                            // When vQvj() returns 1 the file is deleted directly;
                                            // any other value sends its path to kQT.xQ0.lEQ. In
                                            // both cases the file counts as handled.
                                            if (iQvk.PQvI.vQvj() == 1)
                                            {
                                                input.Delete();
                                                FoundRecords.Add(input);
                                            }
                                            else
                                            {
                                                kQT.xQ0.lEQ(input.FullName);
                                                FoundRecords.Add(input);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // A failed delete moves on to the next file. That file
                                            // is not added to FoundRecords or counted in JQgy, so
                                            // it stays in rQ3J.
                                            continue;
                                        }

                                        //Enable Wow64
                                        if (bIsWow)
                                        {
                                            ghW.nhM.ULI();
                                        }

                                        // JQgy is a shared running count of handled items; the
                                        // registry pass below adds to the same counter.
                                        hQMj.gQMs.JQgy = hQMj.gQMs.JQgy + 1;
                                    }
                                    catch (Exception ex1)
                                    {
                                        NQ4T.HcS(hECL.BECh.EECs(2109939871 ^ 2109854905), ex1.Message);
                                    }
                                }
                            }

                            {
                                //Update the dictionary
                                rQ3J.Remove(FAVoriteCookies.Key);
                                // Except uses FileInfo's default reference equality. This works
                                // because FoundRecords holds the same instances taken from
                                // OutFaveCookieList. For example, a list of 5 files with 2 handled
                                // leaves 3 under the key.
                                rQ3J.Add(FAVoriteCookies.Key, OutFaveCookieList.Except(FoundRecords).ToList());
                            }
                            
                            strSysDrive = null;
                        }
                        catch (Exception ex3)
                        {
                            NQ4T.HcS(hECL.BECh.EECs(-492996452 ^ -492860230), ex3.Message);
                        }
                    }
                    OutFaveCookieList = null;
                }
                FAVoriteCookiestmp = null;
                // bDeleteFaveCookies stays set once the favorites key has been reached, so any
                // later key does not clear it. A key never reached because of an abort does not
                // set it.
                if (bDeleteFaveCookies == true)
                {
                    // n6d runs once, after all keys, and only when the favorites key was reached
                    // during this pass.
                    objPCCleanAdvBAL.n6d();
                }
                // HQ3I is set whether the pass finished or was aborted.
                HQ3I = true;
                objPCCleanAdvBAL = null;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1373106295 ^ -1372914939), ex.Message);
            }
        }

        // Onetime work for registry paths
        private void DoOneTimeRegistryWork()
        {
            try
            {
                // Same pattern as the cookie pass: the source map comes from bZC.pZj.fhK, and TQ3q
                // starts as a full copy that is narrowed key by key.
                ghW.nhM objQCPNative = new ghW.nhM();
                Dictionary<string, List<DQRs.YQRw>> RegPaths = bZC.pZj.fhK;
                TQ3q = new Dictionary<string, List<DQRs.YQRw>>(RegPaths);
                bZC.pZj objcRegistryCleanup = new bZC.pZj();
                
                foreach (KeyValuePair<string, List<DQRs.YQRw>> RegPath in RegPaths)
                {
                    if (hQMj.gQMs.yQ0Y == true)
                        break;

                    bool bRemoveEmptyKey = false;
                    string strKey = RegPath.Key;
                    if (strKey != null)
                    {
                        // Three keys get special treatment. Two hand their work to a routine of
                        // bZC.pZj (ohH or ihZ) and are removed from TQ3q entirely. The third only
                        // turns on empty-key removal for its own entries.
                        if (strKey == hECL.BECh.EECs(-132609970 ^ -132594268))
                        {
                            objcRegistryCleanup.ohH();
                            TQ3q.Remove(RegPath.Key);
                            continue;
                        }
                        else if (strKey == hECL.BECh.EECs(1426010200 << 2 ^ 1409043836))
                        {
                            bRemoveEmptyKey = true;
                        }
                        else if (strKey == hECL.BECh.EECs(722169064 ^ 722155268))
                        {
                            objcRegistryCleanup.ihZ();
                            TQ3q.Remove(RegPath.Key);
                            continue;
                        }
                    }

                    List<DQRs.YQRw> OutRegPath = null;
                    List<DQRs.YQRw> FoundRecords = new List<DQRs.YQRw>();
                    int processCount = 0;
                    
                    // As in the cookie pass, this returns the list being enumerated; null here
                    // would reach the dictionary update below with no list.
                    RegPaths.TryGetValue(RegPath.Key, out OutRegPath);
                    if (OutRegPath != null)
                    {
                        foreach (DQRs.YQRw reg in OutRegPath)
                        {
                            if (hQMj.gQMs.yQ0Y == true)
                                break;

                            processCount = processCount + 1;
                            if (reg != null)
                            {
                                try
                                {
                                    // Records rejected by the filter (WQFY) are skipped before
                                    // JQgy is incremented, so they are not counted.
                                    bool bExitWhichFilterMenuSelectedLoop = WQFY(reg.FullPath);
                                    if (bExitWhichFilterMenuSelectedLoop == false)
                                        continue;

                                    // The outer prefix test separates registry entries from file
                                    // system paths. The inner prefix tests pick which root hive
                                    // the remainder is opened under.
                                    if (reg.FullPath.StartsWith(hECL.BECh.EECs(unchecked(552781227 + -1455853655) ^ -902905466)))
                                    {
                                        if (reg.FullPath.StartsWith(hECL.BECh.EECs(-132609970 ^ -132638138)))
                                        {
                                            // The prefix length plus one skips the prefix and the
                                            // separator that follows it, leaving the subkey path
                                            // that is opened under the hive.
                                            int lLmax = hECL.BECh.EECs(unchecked(-143771532 + -1136448815) ^ -1280183987).Length;
                                            string strSubPath1 = reg.FullPath.Substring(lLmax + 1);
                                            strSubPath1 = hQMj.gQMs.xQW1(strSubPath1, '!');
                                            // OpenSubKey is asked for write access and returns
                                            // null when the key does not exist. In that case the
                                            // record is not added to FoundRecords and stays in
                                            // TQ3q.
                                            RegistryKey local = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strSubPath1, true);
                                            if (local != null)
                                            {
                                                try
                                                {
                                                    // The value name is the part of reg.Name after the
                                                    // first '!', so "a!b" yields "b". A name with no '!'
                                                    // throws here, and the empty catch keeps the record.
                                                    string strName = reg.Name.Split('!')[1];
                                                    local.DeleteValue(strName);
                                                    FoundRecords.Add(reg);
                                                    strName = null;
                                                }
                                                catch 
                                                {
                                                }
                                            }
                                            local = null;
                                            strSubPath1 = null;
                                        }
                                        else if (reg.FullPath.StartsWith(hECL.BECh.EECs(unchecked(1297646057 + -259955095) ^ 1037799370)))
                                        {
                                            int lLmax = hECL.BECh.EECs(204081473 ^ -139022988 ^ -73481299).Length;
                                            string strSubPath1 = reg.FullPath.Substring(lLmax + 1);//+1 since Slash is to be removed
                                            strSubPath1 = hQMj.gQMs.xQW1(strSubPath1, '!');
                                            RegistryKey local = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(strSubPath1, true);
                                            if (local != null)
                                            {
                                                string strName = reg.Name.Split('!')[1];
                                                try
                                                {
                                                    local.DeleteValue(strName);
                                                    FoundRecords.Add(reg);
                                                }
                                                catch 
                                                {
                                                }
                                            }

                                            //Remove new key if nothing present inside it
                                            if (bRemoveEmptyKey)
                                            {
                                                try
                                                {
                                                    // The key is removed only when it has neither
                                                    // subkeys nor values left. If it could not be
                                                    // opened, local is null, and the exception this
                                                    // raises is swallowed by the empty catch.
                                                    if (local.GetSubKeyNames().Count() == 0 && local.GetValueNames().Count() == 0)
                                                    {
                                                        Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(strSubPath1, false);
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            local = null;
                                            strSubPath1 = null;
                                        }
                                        else if (reg.FullPath.StartsWith(hECL.BECh.EECs(unchecked(-(-88984879)) ^ 88959593)))
                                        {
                                            int lLmax = hECL.BECh.EECs(-1916858157 ^ 1550256586 ^ -774324641).Length;
                                            string strSubPath1 = reg.FullPath.Substring(lLmax + 1);
                                            strSubPath1 = hQMj.gQMs.xQW1(strSubPath1, '!');
                                            RegistryKey local = Microsoft.Win32.Registry.Users.OpenSubKey(strSubPath1, true);
                                            // In the Users branch a single try covers both steps,
                                            // so a failed DeleteValue also skips the empty-key
                                            // check for that record.
                                            try
                                            {
                                                if (local != null)
                                                {
                                                    string strName = reg.Name.Split('!')[1];
                                                    local.DeleteValue(strName);
                                                    FoundRecords.Add(reg);
                                                }

                                                //Remove new key if nothing present inside it
                                                if (bRemoveEmptyKey)
                                                {
                                                    if (local.GetSubKeyNames().Count() == 0 && local.GetValueNames().Count() == 0)
                                                    {
                                                        Microsoft.Win32.Registry.Users.DeleteSubKey(strSubPath1, false);
                                                    }
                                                }
                                            }
                                            catch 
                                            {
                                            }
                                            local = null;
                                            strSubPath1 = null;
                                        }
                                    }
                                    else if (File.Exists(reg.FullPath))
                                    {
                                        try
                                        {
                                            // The same vQvj() switch as the cookie pass chooses
                                            // between a direct delete and kQT.xQ0.lEQ.
                                            if (iQvk.PQvI.vQvj() == 1)//Delete
                                            {
                                                File.Delete(reg.FullPath);
                                            }
                                            else
                                            {
                                                kQT.xQ0.lEQ(reg.FullPath);
                                            }
                                            FoundRecords.Add(reg);
                                        }
                                        catch 
                                        {
                                        }
                                    }
                                    else if (Directory.Exists(reg.FullPath))
                                    {
                                        try
                                        {
                                            if (iQvk.PQvI.vQvj() == 1)//Delete
                                            {
                                                // Directory.Delete without the recursive flag
                                                // removes only an empty directory. A non-empty one
                                                // throws, is swallowed, and stays in TQ3q.
                                                Directory.Delete(reg.FullPath);
                                            }
                                            else
                                            {
                                                kQT.xQ0.lEQ(reg.FullPath);
                                            }
                                            FoundRecords.Add(reg);
                                        }
                                        catch 
                                        {
                                        }
                                    }
                                }
                                catch (Exception ex1)
                                {
                                    NQ4T.HcS(hECL.BECh.EECs(-1484225169 ^ -1484097977), ex1.Message);
                                }
                                // Every non-null record that passes the filter is counted, even
                                // when its delete failed.
                                hQMj.gQMs.JQgy = hQMj.gQMs.JQgy + 1;
                            }
                        }
                    }
                    {
                        //Update the dictionary
                        TQ3q.Remove(RegPath.Key);
                        // Items found in this key are removed from its list; what remains is what
                        // the UI still sees as not cleaned.
                        TQ3q.Add(RegPath.Key, OutRegPath.Except(FoundRecords).ToList());
                    }
                }
                HQ3I = true;
                objcRegistryCleanup = null;
                objQCPNative = null;
                RegPaths = null;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-207905666 + 494406522) ^ 286348070), ex.Message);
            }
        }

        /// <summary>
        /// Sets the abort flag that both cleaning loops check before each key and each item, then
        /// passes the abort-button and click names to kQG9.
        /// </summary>
        private void dQFB(object a, RoutedEventArgs c)
        {
            try
            {               
                hQMj.gQMs.yQ0Y = true;
                
                this.kQG9(qmW.GmM.eUTM_BTN_TYPE.btnAbortCleaning.ToString(), BQ6F.AppActions.BTN_Click.ToString(), true, false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-542684431 ^ -138117785 ^ 677495430), ex.Message);
            }
        }

        // Update the Cleaning status of the Tray Icon
        public void zQF6()
        {
            // Copies the shared status text JQSr into BQ8x when it exists; the scan thread calls
            // this on the UI thread when it finishes.
            try
            {
                if (BQ8x != null)
                {
                    BQ8x.Text = hQMj.gQMs.JQSr;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-918912688 ^ -919047146), ex.Message);
            }
        }

        private void DoNothing()
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(703877632 ^ 704030590), ex.Message);
            }
        }

        // Checks for any Onetime work to be done
        private void CheckOneTimeWork()
        {
            try
            {
                // The prompt appears only when VGF is zero or LG8 is set.
                if (IOR.FOu.VGF == 0u || IOR.FOu.LG8)
                {
                    MessageBoxResult dlgMsgResult = MessageBoxResult.No;
                    IQ6v(new System.Action(() => this.EMResultFromCaption(ref dlgMsgResult)));
                    if (dlgMsgResult == MessageBoxResult.Yes)
                    {
                        // LG8 is cleared before the worker starts, and cleared again when the
                        // worker completes.
                        IOR.FOu.LG8 = false;                        
                        // TQLH runs before the worker starts and sQLy runs right after
                        // RunWorkerAsync returns, not when the work ends. Completion is reported
                        // through pQL9 in the completed handler.
                        IQ6v(new System.Action(this.TQLH));
                        System.ComponentModel.BackgroundWorker QuickCleanOneTimeWorkDoneWorker = new System.ComponentModel.BackgroundWorker();
                        QuickCleanOneTimeWorkDoneWorker.WorkerReportsProgress = true;
                        QuickCleanOneTimeWorkDoneWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(QuickCleanOneTimeWorkDoneWorker_DoWork);
                        QuickCleanOneTimeWorkDoneWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(QuickCleanOneTimeWorkDoneWorker_RunWorkerCompleted);
                        QuickCleanOneTimeWorkDoneWorker.RunWorkerAsync();
                        IQ6v(new System.Action(this.sQLy));
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(1471995345 + -80942551) ^ 1391145538), ex.Message);
            }
        }

        private void QQFF(object a, MouseButtonEventArgs c)
        {
            try
            {
                // BQ4y(false) runs before the one-time check and its prompt.
                BQ4y(false);
                CheckOneTimeWork();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1478573388 ^ -1478740138), ex.Message);
            }
        }

        // Sequence of operation for quick cleanup and onetime work
        private void QuickCleanOneTimeWorkDoneWorker_DoWork(object a, System.ComponentModel.DoWorkEventArgs c)
        {
            try
            {
                // AQO0 runs on the BackgroundWorker's thread, not on the UI thread.
                AQO0();
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-(-390290024)) ^ 390180746), ex.Message);
            }
        }

        // On completion of Cleanup work
        private void QuickCleanOneTimeWorkDoneWorker_RunWorkerCompleted(object a, System.ComponentModel.RunWorkerCompletedEventArgs c)
        {
            try
            {
                // Runs when the worker finishes, including after an exception in DoWork, which the
                // handler there already caught.
                IOR.FOu.LG8 = false;
                IQ6v(new System.Action(this.pQL9));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1409255214 ^ -1409118928), ex.Message);
            }
        }

        // Update the progress bar with status message
        public void yQFZ(long lCurItem, long lTotalItem)
        {
            try
            {
                // The lambda captures both counts, so the UI thread receives the values passed to
                // this call.
                IQ6v(new System.Action(() => this.sQLM(lCurItem, lTotalItem)));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-132609970 ^ -132481428), ex.Message);
            }
        }

        // Paint the initial progress bar before starting the cleanup operation
        public void PQFh(long lCurItem, long lTotalItem)
        {
            try
            {
                // Same forwarding as yQFZ, but for the initial drawing of the progress bar,
                // through DQLE.
                IQ6v(new System.Action(() => this.DQLE(lCurItem, lTotalItem)));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1269234395 ^ -1269042425), ex.Message);
            }
        }

        // Checks whether any scan category is enabled
        private bool IsAnyScanCategoryEnabled()
        {
            // Returns true if at least one of the five category settings is on; returns false when
            // YZ2 is null or reading it throws.
            bool bRetCouponCount = false;
            try
            {
                if (IOR.FOu.YZ2 != null)
                {
                    if (IOR.FOu.YZ2.ScanCookies)
                    {
                        bRetCouponCount = true;
                    }
                    if (IOR.FOu.YZ2.ScanMemory)
                    {
                        bRetCouponCount = true;
                    }
                    if (IOR.FOu.YZ2.ScanRegistry)
                    {
                        bRetCouponCount = true;
                    }
                    if (IOR.FOu.YZ2.BMs())
                    {
                        bRetCouponCount = true;
                    }
                    if (IOR.FOu.YZ2.ScanWindowsSettings)
                    {
                        bRetCouponCount = true;
                    }
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1441914217 << 5 ^ 1103537280), ex.Message);
            }
            return bRetCouponCount;
        }

        public void XQF4()
        {
            try
            {
                // The total xQgH is the sum of the per-category counts plus eQck. gQgu is included
                // in the first branch and, in the else path, only for the
                // NL_ONE_TIME_EMAIL_REGISTER setup type. QQ0d is included only in the first
                // branch.
                if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    hQMj.gQMs.xQgH = hQMj.gQMs.gQgu +
                        hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 +
                        hQMj.gQMs.XQ0E + hQcn.QQc2.eQck + hQMj.gQMs.QQ0d;
                }
                else
                {
                    if (IOR.FOu.tG4 == qmW.GmM.eSetupType.NL_ONE_TIME_EMAIL_REGISTER)
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.gQgu + hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                    }
                    else
                    {
                        hQMj.gQMs.xQgH = hQMj.gQMs.pQgU + hQMj.gQMs.IQg0 + hQMj.gQMs.XQ0E + hQcn.QQc2.eQck;
                    }
                }

                // xQgl is summed separately from xQgH before GQLY shows the values on the UI
                // thread.
                hQMj.gQMs.xQgl = hQMj.gQMs.YQgf + hQMj.gQMs.zQgT + hQMj.gQMs.TQgI;
                IQ6v(new System.Action(this.GQLY));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2110526742 ^ 2110710682), ex.Message);
            }
        }

        public void lQF8()
        {
            try
            {
                // When HQpD is set, sQpa is called with MQFn as the callback, so records reported
                // there are appended to xQ4e.
                if (QQpZ.DQpG.HQpD)
                {
                    QQpZ.DQpG.sQpa(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, new QQpZ.DQpG.fEKF(MQFn));
                }

                // Clearing xQ4e throws if the list was never created, and the outer catch then
                // skips the rest.
                xQ4e.Clear();

                // The setting is read with an empty default. RQp8 runs when the value is empty or
                // differs from the expected string.
                string sz = System.Convert.ToString(FQB5.PQBl.bQB6(hECL.BECh.EECs(1372389571 ^ 1372571963), ""));
                if (string.IsNullOrEmpty(sz) || sz != hECL.BECh.EECs(unchecked(-(-2113799743)) ^ 2113817719))
                {
                    QQpZ.DQpG.RQp8(hQcn.QQc2.vQcw, hQcn.QQc2.eQcs, new QQpZ.DQpG.fEKF(MQFn));
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1069958030 ^ -1069856080), ex.Message);
            }
        }

        // collecting bit values of RCP categories from RCPCategory list
        private int GetRcpCategoryFlags()
        {
            int iRet = 0;
            try
            {
                // Each category's integer value is ORed into the mask. For example, values 1 and 4
                // give 5, and an empty list gives 0. The mask is later tested against the
                // qmW.GmM.RCP_CATEGORIES values.
                foreach (RQpb.lQpf.RCP_CATEGORIES Category in hQMj.gQMs.KQSI)
                {
                    iRet = iRet | System.Convert.ToInt32(Category);
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-(1503739752)) ^ -1503906188), ex.Message);
            }
            return iRet;
        }
        
        public void qQFp()
        {
            try
            {
                // NQLt runs on the UI thread before xQ2H, and UQLl runs between xQ2H and nQpx.
                IQ6v(new System.Action(this.NQLt));
                
                VQpW.WQpM objVdA = new VQpW.WQpM();

                objVdA.xQ2H(string.Empty, RQ41);
                
                IQ6v(new System.Action(this.UQLl));
                string strCommand = hQcn.QQc2.HQcX();
                // The second argument puts the current tick count between two fixed strings, so
                // each call produces a different name.
                objVdA.nQpx(strCommand, hECL.BECh.EECs(-303919300 >> 1 ^ -151801722) + System.DateTime.Now.Ticks + hECL.BECh.EECs(-1754425009 >> 4 ^ -109657118), RQ41, false);               
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(976093984 ^ 976024598), ex.Message);
            }
        }

        public void StartRCPClean(bool bShowMsg = true, bool bEnableDisable = true)
        {
            try
            {
                // GQgG is reset on every call, including calls that end up doing nothing.
                hQMj.gQMs.GQgG = 0;
                // Cleaning starts only when eQck, the count of found items, is above zero;
                // otherwise the else branch only updates counters and controls.
                if (hQcn.QQc2.eQck > 0)
                {
                    MessageBoxResult PCDialogResult;
                    if (bShowMsg)
                    {
                        this.mQ6q();
                        PCDialogResult = LQqO.iQq1.EQq2(this, HQb2.uQbp.LoadString(hECL.BECh.EECs(-1373106295 ^ -1372915707)), FQB5.PQBl.xQBw, MessageBoxButton.YesNo);
                        // Answering No returns before any control is disabled or any state
                        // changes.
                        if (PCDialogResult == MessageBoxResult.No) return;
                    }

                    if (xQ42 != null)
                    {
                        xQ42.RCPCleanBtn.IsEnabled = false;
                    }

                    // KQg5 records whether controls were disabled for this run, so later code can
                    // tell whether to re-enable them.
                    hQMj.gQMs.KQg5 = bEnableDisable;
                    
                    if (bEnableDisable)
                    {
                        this.gQ1X(false, true);
                    }

                    IQ6v(new System.Action(this.SQL5));
                    hQMj.gQMs.qQ09 = false;
                    this.TQ3u = BQ6F.eRCPScanArea.Clean;
                    uBN.mBP objPC = new uBN.mBP();
                    objPC.sB0();
                    objPC = null;

                    // The mask is computed on the calling thread and captured by the thread
                    // delegate.
                    int rcpcategory = GetRcpCategoryFlags();
                    System.Threading.Thread CleanThread = new System.Threading.Thread(delegate ()
                    {
                        ClCleanup.cCleanup cleanup = new ClCleanup.cCleanup();
                        bool bCookie = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Cookies) == (int)qmW.GmM.RCP_CATEGORIES.Cookies;
                        bool bMemoryDumps = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Memory) == (int)qmW.GmM.RCP_CATEGORIES.Memory;
                        bool bRegistry = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Registry) == (int)qmW.GmM.RCP_CATEGORIES.Registry;
                        bool bWindowssetting = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.WindowsSetting) == (int)qmW.GmM.RCP_CATEGORIES.WindowsSetting;

                        // While RCPVariant is false, the cookie and memory cleanup runs first with
                        // dlLj as its progress callback, then the registry cleanup, then the
                        // Windows-settings cleanup.
                        if (this.RCPVariant == false)
                        {
                            if (this.RCPVariant == false || bCookie || bMemoryDumps)
                            {
                                cleanup.FV = new ClCleanup.cCleanup.dINT_U32_PTR(this.dlLj);

                                cleanup.Clean_AbortClean += Cleanup_Clean_AbortClean;
                                cleanup.LgOGMcUEGf("", bCookie, bMemoryDumps, hQMj.gQMs.glUserSelectedIndex, hQMj.gQMs.strUserSelectedPath);
                            }

                            if (this.RCPVariant == false)
                            {
                                if (bRegistry)
                                {
                                    ClRegistryCleanup.cRegistryCleanup registrycleanup = new ClRegistryCleanup.cRegistryCleanup();

                                    registrycleanup.reg_FV = new ClRegistryCleanup.cRegistryCleanup.dINT_U32_PTR(this.dlLj);
                                    registrycleanup.Reg_Clean_AbortClean += Registrycleanup_Reg_Clean_AbortClean;
                                    registrycleanup.RegistryCleanup();
                                }

                                if (bWindowssetting)
                                {
                                    ClWindowSettingCleanup.cWindowSettingCleanup windowscleanup = new ClWindowSettingCleanup.cWindowSettingCleanup();

                                    windowscleanup.ws_FV = new ClWindowSettingCleanup.cWindowSettingCleanup.DINT_U32_sws_U32_PTR(this.dlLj);
                                    windowscleanup.ws_Clean_AbortClean += Windowscleanup_ws_Clean_AbortClean;
                                    System.Threading.Tasks.Task wstask = windowscleanup.startCleanAsyncTask();
                                    // Wait blocks only the clean thread. RY2U is invoked on the UI
                                    // thread after the Windows-settings task has finished.
                                    wstask.Wait();
                                    System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(this.RY2U));
                                }
                            }
                        }
                    });
                    // The thread gets a fixed name before Start.
                    CleanThread.Name = hECL.BECh.EECs(unchecked(-(1949725519)) ^ -1949598863);
                    CleanThread.Start();
                }
                else
                {
                    // When there is nothing to clean, the counter read by uQQX is increased by one
                    // through lQQP, and controls are re-enabled if this call manages them.
                    vQ4R.lQQP(vQ4R.uQQX() + 1);
                    if (bEnableDisable)
                    {
                        gQ1X(true, true);
                    }
                    if (!bShowMsg)
                    {
                        // The second counter is increased only for silent calls (bShowMsg false).
                        vQ4R.KQQD(vQ4R.uQQe() + 1);
                    }
                        
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1852618802 << 4 ^ 423004990), ex.Message);
            }
        }

        #region Immediate RCP
        private bool CanRunImmediateRcp()
        {
            bool bRet = true;
            try
            {
                // In this state the immediate run is always allowed and the time check below is
                // skipped.
                if (hQMj.gQMs.IEwF.lEwA() && !hQMj.gQMs.IEwF.PEw8())
                {
                    bRet = true;
                }
                else
                {
                    DateTime LastCleaned = vQ4R.NzS();

                    CultureInfo provider = new CultureInfo(hECL.BECh.EECs(-2128544891 ^ -2128477307));
                    string format = hECL.BECh.EECs(unchecked(1922003088 + -769976085) ^ 1151874805);
                    // The current time is formatted and parsed back with a fixed format and
                    // culture, so currentDate keeps only the fields that format holds.
                    string date = System.DateTime.Now.ToString(hECL.BECh.EECs(-1754425009 >> 4 ^ -109812198));
                    DateTime currentDate = DateTime.ParseExact(date, format, provider.DateTimeFormat);
                    TimeSpan totalHours = (currentDate - LastCleaned);
                    // The cast truncates toward zero. For example, 47.9 hours gives 47, which
                    // blocks the run, and 48.0 gives 48, which allows it. Under one hour gives 0
                    // and a LastCleaned in the future gives a negative number; both allow the run.
                    int Hours = (int)totalHours.TotalHours;
                    if (Hours > 0 && Hours <48)
                    {
                        bRet = false;
                    }
                    else
                    {
                        bRet = true;
                    }
                    format = null;
                    provider = null;
                    date = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a parse error, falls back to allowing the run.
                bRet = true;
                NQ4T.HcS(hECL.BECh.EECs(-568599570 ^ -568777760), ex.Message);
            }
            return bRet;
        }
        #endregion

        #region RCP Scan
        public void StartRCPScan()
        {
            try
            {
                // The counter is reset to 0 and mQ8j is started before the thread is created.
                vQ4R.KQQD(0);
                this.mQ8j.Start();
                this.TQ3u = BQ6F.eRCPScanArea.Scan;
                this.lQ4D = BQ6F.ScanTypeArea.RCP;
                // A fresh list replaces xQ4e for each scan; MQFn appends scanner records to it
                // while the scan runs.
                xQ4e = new List<eQpI.kQpm>();
                uBN.mBP obj = new uBN.mBP();
                obj.sB0();
                obj = null;

                int rcpcategory = GetRcpCategoryFlags();
                hQMj.gQMs.qQ09 = false;
                oQ3m = BQ6F.APCAction.RCPScan;
                
                bool bProceedToScan;

                if (rcpcategory != 0)
                {
                    // uQLc is queued on the UI thread only when at least one category is selected.
                    IQ6v(new System.Action(this.uQLc));
                }
                bProceedToScan = true;
                if (bProceedToScan)
                {
                    System.Threading.Thread ScanThread = new System.Threading.Thread(delegate ()
                   {
                       bool bIsUpdateAvailableForDatabase = false;
                       
                       ClCleanup.cCleanup objCCleanup = new ClCleanup.cCleanup();
                       ClWindowSettingCleanup.cWindowSettingCleanup wcleanup = new ClWindowSettingCleanup.cWindowSettingCleanup();
                       ClRegistryCleanup.cRegistryCleanup rcleanup = new ClRegistryCleanup.cRegistryCleanup();

                       {
                           bool bCookie = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Cookies) == (int)qmW.GmM.RCP_CATEGORIES.Cookies;
                           bool bMemoryDumps = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Memory) == (int)qmW.GmM.RCP_CATEGORIES.Memory;
                           bool bRegistry = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.Registry) == (int)qmW.GmM.RCP_CATEGORIES.Registry;
                           bool bWindowssetting = (rcpcategory & (int)qmW.GmM.RCP_CATEGORIES.WindowsSetting) == (int)qmW.GmM.RCP_CATEGORIES.WindowsSetting;

                           // The registry and Windows-settings scans are inside this condition
                           // too, so they run only when RCPVariant is false or cookies or memory
                           // are selected. All three scanners report through CQFc.
                           if (this.RCPVariant == false || bCookie || bMemoryDumps)
                           {
                               if (bCookie || bMemoryDumps)
                               {
                                   objCCleanup.FV = new ClCleanup.cCleanup.dINT_U32_PTR(this.CQFc);
                                   objCCleanup.Scan_AbortScan += objCCleanup_Scan_AbortScan;
                                   objCCleanup.JgOONoeWna.LoOGMcUEGf(ClCleanup.sglobalvariables.GetInstance().ReadPath, bCookie, bMemoryDumps, hQMj.gQMs.glUserSelectedIndex, hQMj.gQMs.strUserSelectedPath);

                                   // A database update flag from the cookie and memory scan
                                   // changes which UI action runs when the thread finishes.
                                   if (objCCleanup.IsUpdateAvailforNS)
                                   {
                                       bIsUpdateAvailableForDatabase = true;
                                   }
                               }

                               if (bRegistry)
                               {
                                   rcleanup.reg_FV = new ClRegistryCleanup.cRegistryCleanup.dINT_U32_PTR(this.CQFc);
                                   rcleanup.Reg_Scan_AbortScan += Rcleanup_Reg_Scan_AbortScan;
                                   System.Threading.Tasks.Task rtask = rcleanup.startScanningAsyncTask();
                                   // Each async scan is awaited in turn on this thread, so
                                   // registry results arrive before the Windows-settings scan
                                   // starts.
                                   rtask.Wait();
                               }

                               if (bWindowssetting)
                               {
                                   wcleanup.ws_FV = new ClWindowSettingCleanup.cWindowSettingCleanup.DINT_U32_sws_U32_PTR(this.CQFc);
                                   wcleanup.ws_Scan_AbortScan += Wcleanup_ws_Scan_AbortScan;
                                   System.Threading.Tasks.Task wstask = wcleanup.startScanningAsyncTask();
                                   wstask.Wait();
                               }
                           }
                       }
                       // After all scans, either GetScanNSUpdate or zQF6 runs on the UI thread,
                       // never both.
                       if (bIsUpdateAvailableForDatabase)
                       {
                           System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(this.GetScanNSUpdate));
                       }
                       else
                       {
                           System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(this.zQF6));
                       }
                   });
                    ScanThread.Name = hECL.BECh.EECs(-895421876 >> 5 ^ -27787354);
                    ScanThread.Start();
                }
                else
                {
                    this.zQF6();
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(1717021237 ^ 1716867681), ex.Message);
            }
        }
        #endregion

        // Collects the scanned items reported by the scanner
        public int MQFn(int iScannedItemsTillNow, int iCurrentUpdateIndex, int iTotalUpdatesFoundTillNow, IntPtr ptr)
        {
            eQpI.kQpm MWRec;
            try
            {
                // The pointer is read as one eQpI.kQpm record. The IntPtr is rebuilt from the same
                // 64-bit address, so it points to the same memory.
                MWRec = (eQpI.kQpm)Marshal.PtrToStructure(new IntPtr(ptr.ToInt64()), typeof(eQpI.kQpm));
                // When xQ4e is null the record is read but not stored, and eQck is left unchanged.
                if (xQ4e != null)
                {
                    // When both flags are set, eQck comes from kQca of the scanned count, and
                    // records are kept only while the list is shorter than that. For example, with
                    // eQck 3 and 3 records held, a fourth is dropped. Otherwise every record is
                    // kept and eQck follows the list count.
                    if (hQMj.gQMs.lQgS && hQMj.gQMs.sQgg)
                    {
                        hQcn.QQc2.eQck = hQcn.QQc2.kQca(iScannedItemsTillNow);
                        if (xQ4e.Count < hQcn.QQc2.eQck)
                        {
                            xQ4e.Add(MWRec);
                        }
                    }
                    else
                    {
                        xQ4e.Add(MWRec);
                        hQcn.QQc2.eQck = xQ4e.Count;
                    }
                }

                if (BQ8x != null)
                {
                    BQ8x.Text = hQMj.gQMs.JQSr;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(2110526742 ^ 2110713186), ex.Message);
            }
            // The scanner always receives 0 back, whether or not the record was stored.
            int iRet = 0;
            return iRet;
        }

        // To Stop Cleaning
        private void StopCleaning()
        {
            try
            {
                // StopCleaning, UpdateCleanStatus and RunNoticeUpdate each only queue one UI
                // method (pQLB, iQL6, iQL1) through IQ6v and log any failure.
                IQ6v(new System.Action(this.pQLB));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(-1690912978 ^ -1691070578), ex.Message);
            }
        }

        private void UpdateCleanStatus()
        {
            try
            {
                IQ6v(new System.Action(this.iQL6));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3654548), ex.Message);
            }
        }

        private void RunNoticeUpdate()
        {
            try
            {
                IQ6v(new System.Action(this.iQL1));
            }
            catch (Exception ex)
            {
                NQ4T.HcS(hECL.BECh.EECs(~-939776427 ^ 939598178), ex.Message);
            }
        }
    }
}
