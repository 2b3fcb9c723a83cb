/*
 * Runs the window's background update installs and its report exports. The updater worker handles
 * only the first set flag on gQMs (eQgp, NQg2, GQgn, rQgX). It checks a drive, downloads a
 * configured file into PQ3Z.YPN() through DownloadFileWithResumeSupport, runs it, waits for it to
 * exit, then deletes it. The completion handler closes UQ8F, calls kQ1V and clears one flag.
 * Exports turn the scan lists, recycle-bin data and cleanup data into DataTables, then write
 * either the string XQAp builds or a CSV through R5E.S5Q followed by an XSLT pass. Failures are
 * logged through NQ4T and swallowed, never rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Markup;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using hECL;
using hQMj;
using qmW;

namespace aQ6A
{
    public partial class BQ6F : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// DoWork handler for the updater BackgroundWorker. The four branches repeat the same steps
        /// and differ only in the config key, the launch arguments and the UI callback they fire. A
        /// branch clears its own flag here only when the drive check fails; otherwise
        /// obgUpdator_RunWorkerCompleted clears the flag.
        /// </summary>
        private void obgUpdator_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (gQMs.eQgp)
                {
                    // The check receives only the root of PQ3Z.HP3(), for example "C:\" when that
                    // path lies on drive C, not the full path.
                    bool drive1 = LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(PQ3Z.HP3()));
                    if (drive1)
                    {
                        qmW.GmM.eDownloadStatus eDownloadStatus = GmM.eDownloadStatus.DownloadSucessFull;
                        // Any failure from here on, such as a missing setting that leaves
                        // DownloadFileName null and makes Substring throw, reaches the outer catch
                        // at the end of the method.
                        string DownloadFileName = Convert.ToString(ConfigurationManager.AppSettings[BECh.EECs(-955516151 ^ 47848162 ^ -976033395)]);
                        // Keeps the text after the last occurrence of the separator string. If the
                        // separator is absent, LastIndexOf returns -1 and the +1 makes it
                        // Substring(0), so the whole setting becomes the file name.
                        string fileName = DownloadFileName.Substring(DownloadFileName.LastIndexOf(BECh.EECs(unchecked(1509023872 - 394720724) ^ 1114304080)) + 1);
                        string folderPath22;
                        folderPath22 = PQ3Z.YPN();
                        // The folder has to exist before DownloadFileWithResumeSupport opens a
                        // FileStream inside it, because FileStream does not create missing
                        // directories.
                        if (!Directory.Exists(folderPath22))
                        {
                            Directory.CreateDirectory(folderPath22);
                        }
                        folderPath22 = Path.Combine(folderPath22, fileName);
                        // Starts at zero because the download adds each chunk's byte count to this
                        // value; nothing later in this branch reads it.
                        int DownloadedSize = 0;
                        // The status set two lines above is always overwritten here, so only the
                        // download's own result decides whether the file is launched.
                        eDownloadStatus = DownloadFileWithResumeSupport(DownloadFileName, folderPath22, ref DownloadedSize);

                        var procInfo = new ProcessStartInfo();
                        procInfo.CreateNoWindow = false;
                        // With UseShellExecute false the downloaded file is started directly as an
                        // executable, and Process.Start returns a handle that WaitForExit can use.
                        procInfo.UseShellExecute = false;
                        procInfo.FileName = folderPath22;
                        procInfo.Arguments = BECh.EECs(2110526742 ^ 2110640516);
                        // The if covers only the try block that follows, so the program starts
                        // only after a successful download. The delete below runs in every case,
                        // which means a failed or partial download is removed as well.
                        if (eDownloadStatus == GmM.eDownloadStatus.DownloadSucessFull)
                        try
                        {
                            Process process = Process.Start(procInfo);
                            using (process)
                            {
                                // Blocks the worker thread until the started program exits, so the
                                // File.Delete that follows does not run against a file that is
                                // still running.
                                process.WaitForExit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            File.Delete(folderPath22);
                        }
                        catch { }
                    }
                    else
                    {
                        // Drive check failed. The message is shown and the flag is cleared here,
                        // so the completion handler's if/else chain will clear whichever later
                        // flag is still set instead.
                        System.Windows.MessageBox.Show(HQb2.uQbp.LoadString(BECh.EECs(1902352182 ^ -833897428 ^ -1087791264)), FQB5.PQBl.xQBw, MessageBoxButton.OK, MessageBoxImage.Hand);
                        gQMs.eQgp = false;
                    }
                }
                else if (gQMs.NQg2)
                {
                    bool drive1 = LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(PQ3Z.HP3()));
                    if (drive1)
                    {
                        // This branch starts from DownloadError instead of success; the value is
                        // replaced by the download result either way.
                        qmW.GmM.eDownloadStatus eDownloadStatus = GmM.eDownloadStatus.DownloadError;
                        // cQLL is handed to IQ6v as an Action only when EQ8Q is set.
                        if (EQ8Q != null)
                        {
                            IQ6v(new Action(cQLL));
                        }

                        string DownloadFileName = Convert.ToString(ConfigurationManager.AppSettings[BECh.EECs(1349317165 ^ 1349515947)]);
                        string fileName = DownloadFileName.Substring(DownloadFileName.LastIndexOf(BECh.EECs(-1010377067 << 4 ^ 1013837228)) + 1);
                        string folderPath22;
                        folderPath22 = PQ3Z.YPN();
                        if (!Directory.Exists(folderPath22))
                        {
                            Directory.CreateDirectory(folderPath22);
                        }
                        folderPath22 = Path.Combine(folderPath22, fileName);
                        int DownloadedSize = 0;
                        eDownloadStatus = DownloadFileWithResumeSupport(DownloadFileName, folderPath22, ref DownloadedSize);

                        var procInfo = new ProcessStartInfo();
                        procInfo.CreateNoWindow = false;
                        procInfo.UseShellExecute = false;
                        procInfo.FileName = folderPath22;
                        procInfo.Arguments = BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46613903);
                        if (eDownloadStatus == GmM.eDownloadStatus.DownloadSucessFull)
                        try
                        {
                            Process process = Process.Start(procInfo);
                            using (process)
                            {
                                process.WaitForExit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            File.Delete(folderPath22);
                        }
                        catch { }
                    }
                    else
                    {
                        // Unlike the other branches, this message box is given this window as its
                        // owner.
                        System.Windows.MessageBox.Show(this, HQb2.uQbp.LoadString(BECh.EECs(unchecked(-(1864417120)) ^ -1864436518)), FQB5.PQBl.xQBw, MessageBoxButton.OK, MessageBoxImage.Hand);
                        gQMs.NQg2 = false;
                    }
                }
                else if (gQMs.GQgn)
                {
                    bool drive1 = LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(PQ3Z.HP3()));
                    if (drive1)
                    {
                        qmW.GmM.eDownloadStatus eDownloadStatus = GmM.eDownloadStatus.DownloadSucessFull;
                        // YQL4 is handed to IQ6v only when rQ8V is set.
                        if (rQ8V != null)
                        {
                            IQ6v(new Action(YQL4));
                        }

                        string DownloadFileName = Convert.ToString(ConfigurationManager.AppSettings[BECh.EECs(-1572253437 ^ -1572185691)]);
                        string fileName = DownloadFileName.Substring(DownloadFileName.LastIndexOf(BECh.EECs(1216175568 ^ 1216174380)) + 1);
                        string folderPath22;
                        folderPath22 = PQ3Z.YPN();
                        if (!Directory.Exists(folderPath22))
                        {
                            Directory.CreateDirectory(folderPath22);
                        }
                        folderPath22 = Path.Combine(folderPath22, fileName);
                        int DownloadedSize = 0;
                        eDownloadStatus = DownloadFileWithResumeSupport(DownloadFileName, folderPath22, ref DownloadedSize);

                        var procInfo = new ProcessStartInfo();
                        procInfo.CreateNoWindow = false;
                        procInfo.UseShellExecute = false;
                        procInfo.FileName = folderPath22;
                        procInfo.Arguments = BECh.EECs(2131299451 ^ 2131282153);
                        if (eDownloadStatus == GmM.eDownloadStatus.DownloadSucessFull)
                        try
                        {
                            Process process = Process.Start(procInfo);
                            using (process)
                            {
                                process.WaitForExit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            File.Delete(folderPath22);
                        }
                        catch { }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(HQb2.uQbp.LoadString(BECh.EECs(-178894402 >> 5 ^ -5568969)), FQB5.PQBl.xQBw, MessageBoxButton.OK, MessageBoxImage.Hand);
                        gQMs.GQgn = false;
                    }
                }
                else if (gQMs.rQgX)
                {
                    // This branch has no UI callback before the download; it otherwise follows the
                    // same steps as the branches above it.
                    bool drive1 = LQxe.yQx7.cQxz(Directory.GetDirectoryRoot(PQ3Z.HP3()));
                    if (drive1)
                    {
                        qmW.GmM.eDownloadStatus eDownloadStatus = GmM.eDownloadStatus.DownloadSucessFull;

                        string DownloadFileName = Convert.ToString(ConfigurationManager.AppSettings[BECh.EECs(-895421876 >> 5 ^ -27914412)]);
                        string fileName = DownloadFileName.Substring(DownloadFileName.LastIndexOf(BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3489736)) + 1);
                        string folderPath22;
                        folderPath22 = PQ3Z.YPN();
                        if (!Directory.Exists(folderPath22))
                        {
                            Directory.CreateDirectory(folderPath22);
                        }
                        folderPath22 = Path.Combine(folderPath22, fileName);
                        int DownloadedSize = 0;
                        eDownloadStatus = DownloadFileWithResumeSupport(DownloadFileName, folderPath22, ref DownloadedSize);

                        var procInfo = new ProcessStartInfo();
                        procInfo.CreateNoWindow = false;
                        procInfo.UseShellExecute = false;
                        procInfo.FileName = folderPath22;
                        procInfo.Arguments = BECh.EECs(-1690912978 ^ -1690864708);
                        if (eDownloadStatus == GmM.eDownloadStatus.DownloadSucessFull)
                        try
                        {
                            Process process = Process.Start(procInfo);
                            using (process)
                            {
                                process.WaitForExit();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            File.Delete(folderPath22);
                        }
                        catch { }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(HQb2.uQbp.LoadString(BECh.EECs(-638836791 ^ -638735437)), FQB5.PQBl.xQBw, MessageBoxButton.OK, MessageBoxImage.Hand);
                        gQMs.eQgp = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, so the stack trace is lost, and the worker completes
                // normally rather than faulting.
                NQ4T.HcS(BECh.EECs(1902352182 ^ -833897428 ^ -1087691778), ex.Message);
            }
        }

        /// <summary>
        /// Downloads downloadFileName into localFileName and continues from where an earlier
        /// partial file ends. For example, with 40,000 bytes already on disk the file is opened for
        /// append and the request asks for bytes from offset 40000 onward. DownloadedSize grows by
        /// the bytes written during this call only. Any exception is logged and turned into
        /// DownloadError; success is returned only after the read loop ends normally.
        /// </summary>
        private GmM.eDownloadStatus DownloadFileWithResumeSupport(string downloadFileName, string localFileName, ref int DownloadedSize)
        {
            bool deleteLocalFile = false;
            Stream remoteStream = null;
            Stream localStream = null;
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;

            try
            {
                // Stays 0 when the file is missing or empty; both cases take the fresh-file path
                // below.
                long localFileSize = 0;
                if (File.Exists(localFileName))
                {
                    var fileInfo = new FileInfo(localFileName);
                    localFileSize = fileInfo.Length;
                    fileInfo = null;
                }

                if (localFileSize > 0)
                {
                    // Append positions the stream at the current end of the file, so the new bytes
                    // follow the existing ones.
                    localStream = new FileStream(localFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    // Create makes a new file or truncates an existing empty one; FileShare.None
                    // blocks other openers while the download runs.
                    localStream = new FileStream(localFileName, FileMode.Create, FileAccess.Write, FileShare.None);
                }

                httpRequest = (HttpWebRequest)WebRequest.Create(downloadFileName);

                // The Range header is sent only when bytes are being appended, so a fresh download
                // requests the whole body.
                if (localFileSize > 0)
                    httpRequest.AddRange((int)localFileSize);

                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                remoteStream = httpResponse.GetResponseStream();

                int byteSize = 0;

                // 16 KB buffer, i.e. 16,384 bytes per Read at most.
                var downloadBuffer = new byte[1024 * 16];
                // Read returns 0 only at the end of the response stream, which ends the loop. It
                // may return fewer bytes than the buffer holds, so only byteSize bytes are
                // written.
                while ((byteSize = remoteStream.Read(downloadBuffer, 0, downloadBuffer.Length)) > 0)
                {
                    localStream.Write(downloadBuffer, 0, byteSize);

                    DownloadedSize = DownloadedSize + byteSize;
                }
            }
            catch (WebException ex)
            {
                // Only HTTP error responses (ProtocolError) mark the local file for deletion.
                // Timeouts and connection failures keep the partial file so that a later call can
                // append to it.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    deleteLocalFile = true;
                }
                NQ4T.HcS(BECh.EECs(880383394 ^ 880450728), ex.Message);
                // The return still runs the finally block, so the streams are closed and the
                // optional delete happens before the status reaches the caller.
                return GmM.eDownloadStatus.DownloadError;
            }
            catch (Exception ex)
            {
                NQ4T.HcS(BECh.EECs(~-939776427 ^ 939577570), ex.Message);
                return GmM.eDownloadStatus.DownloadError;
            }
            finally
            {
                // Each object is closed only if it was created, because an exception can occur
                // before any of them is assigned.
                if (httpResponse != null)
                    httpResponse.Close();

                if (remoteStream != null)
                    remoteStream.Close();

                if (localStream != null)
                    localStream.Close();

                // Deleting after localStream.Close is required, because the file cannot be deleted
                // while this process still holds it open.
                if (deleteLocalFile)
                {
                    if (File.Exists(localFileName))
                        File.Delete(localFileName);
                }
            }

            return GmM.eDownloadStatus.DownloadSucessFull;
        }

        /// <summary>
        /// Runs after DoWork finishes. It closes UQ8F if present, calls kQ1V with this window, and
        /// clears one flag. The order checked here is NQg2, eQgp, GQgn, rQgX, which differs from
        /// the eQgp-first order used in DoWork.
        /// </summary>
        private void obgUpdator_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (UQ8F != null)
                {
                    UQ8F.Close();
                }

                kQ1V(this);

                if (gQMs.NQg2)
                {
                    gQMs.NQg2 = false;
                }
                else if (gQMs.eQgp)
                {
                    gQMs.eQgp = false;
                }
                else if (gQMs.GQgn)
                {
                    gQMs.GQgn = false;
                }
                else if (gQMs.rQgX)
                {
                    gQMs.rQgX = false;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(BECh.EECs(1617951909 ^ 1617753387), ex.Message);
            }
        }

        /// <summary>
        /// Exports the threat lists, ignore data, recycle-bin data and optional cleanup records to
        /// the file chosen in a save dialog. The file is written only when XQAp returns a non-empty
        /// string.
        /// </summary>
        public void ClickEventer_ThreatExportXML()
        {
            var fileDialog = new System.Windows.Forms.SaveFileDialog();

            try
            {
                fileDialog.FileName = BECh.EECs(978155497 << 5 ^ 1236137196);
                fileDialog.Filter = BECh.EECs(-955516151 ^ 47848162 ^ -976033737);
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // TS and IS come from the same builder, using dQ37 and bQ3w. CI holds the
                    // records from xQ4e and II the items from dQ3e.
                    var TS = GetThreatsTable(dQ37);
                    var IS = GetThreatsTable(bQ3w);
                    var CI = GetIgnoreRecordsTable(xQ4e);
                    var II = GetIgnoreItemsTable(dQ3e);
                    // Placeholders: totalScannedITems is always replaced, while
                    // totalIgnoreListItems stays an empty table without columns unless the cleanup
                    // condition below holds.
                    var totalScannedITems = new DataTable();
                    var totalIgnoreListItems = new DataTable();
                    // The per-item table is used only when the recycle-bin view exists and has an
                    // ItemsSource to iterate. Otherwise a one-row summary from gQMs values is
                    // used.
                    if ((BQ4n != null) && (BQ4n.RecycleBinListView.ItemsSource != null))
                    {
                        totalScannedITems = GetRecycleBinTable();
                    }
                    else
                    {
                        totalScannedITems = GetRecycleBinSummaryTable();
                    }
                    if ((gQMs.IEwF.lEwA()) && (!gQMs.IEwF.PEw8()))
                    {
                        // NQ4o is created on first use because GetCleanupRecordsTable reads its
                        // rows through NQ4o.gQom() and would otherwise throw.
                        if (NQ4o == null)
                            NQ4o = new KQo7.tQoi(this);
                        totalIgnoreListItems = GetCleanupRecordsTable();
                    }
                    string finalDataSet = XQAp(TS, IS, II, CI, totalScannedITems, totalIgnoreListItems);
                    // An empty result leaves the chosen file untouched instead of writing an empty
                    // file.
                    if (!String.IsNullOrEmpty(finalDataSet))
                    {
                        System.IO.File.WriteAllText(fileDialog.FileName, finalDataSet);
                    }

                    // The message combines two loaded strings and fixed separators around the
                    // chosen path.
                    LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3551536)) + BECh.EECs(-984449870 ^ -984455348) + fileDialog.FileName + BECh.EECs(2110526742 ^ 2110525160) + HQb2.uQbp.LoadString(BECh.EECs(-638836791 ^ -638642689)), gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);

                    TS = null;
                    IS = null;
                    CI = null;
                    II = null;
                    totalScannedITems = null;
                    totalIgnoreListItems = null;
                    finalDataSet = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the full exception through Oc0, unlike the HcS calls
                // that pass only the message.
                NQ4T.Oc0(BECh.EECs(-1502959142 ^ -1503026246), ex);
            }
        }

        /// <summary>
        /// CSV export. Non-empty tables go into a DataSet, which is handed to an R5E.S5Q instance
        /// set up with the chosen folder and a derived file name. TransformISMSXMLIntoHTML then
        /// runs on that derived file, and the confirmation appears only when the transform
        /// succeeds.
        /// </summary>
        public void ClickEventer_ThreatExportCsv()
        {
            var fileDialog = new System.Windows.Forms.SaveFileDialog();
            try
            {
                System.DateTime dt = new System.DateTime();
                dt = System.DateTime.Now;
                // ToShortDateString follows the current culture, so the date text appended to the
                // title below varies by machine settings.
                string date = dt.ToShortDateString();

                fileDialog.FileName = BECh.EECs(unchecked(-(564397374)) ^ -564595954);
                fileDialog.Filter = BECh.EECs(1948553402 ^ 1948752230);
                fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var csvexport = new R5E.S5Q();
                    string outputfilename = fileDialog.FileName;
                    string folderofP = System.IO.Path.GetDirectoryName(outputfilename);
                    // For a chosen path "C:\Reports\scan.csv", folderofP is "C:\Reports" and
                    // filename is "scan" followed by the fixed suffix string.
                    string filename = Path.GetFileNameWithoutExtension(outputfilename) + BECh.EECs(66614342 ^ 66608338);
                    csvexport.y5Z(folderofP);
                    csvexport.w5F(filename);
                    bool frun = false;
                    bool success = false;
                    var dsCSV = new DataSet();
                    // frun is always false here, so R5y runs exactly once. Its result later
                    // decides whether a59 is called.
                    if (!frun)
                        frun = csvexport.R5y();
                    var itemsCSV = new DataTable();
                    itemsCSV = GetThreatsTable(dQ37);
                    // A table with no rows is left out of the DataSet altogether rather than
                    // exported with headers only.
                    if (itemsCSV.Rows.Count > 0)
                    {
                        itemsCSV.TableName = BECh.EECs(722169064 ^ 721970732);
                        dsCSV.Tables.Add(itemsCSV);
                    }
                    var IgnoreItemsCSV = new DataTable();
                    IgnoreItemsCSV = GetIgnoreItemsTable(dQ3e);
                    if (IgnoreItemsCSV.Rows.Count > 0)
                    {
                        IgnoreItemsCSV.TableName = BECh.EECs(unchecked(-(1858141968)) ^ -1858336242);
                        dsCSV.Tables.Add(IgnoreItemsCSV);
                    }
                    var itemIgnoreCSV = new DataTable();
                    itemIgnoreCSV = GetIgnoreRecordsTable(xQ4e);
                    if (itemIgnoreCSV.Rows.Count > 0)
                    {
                        itemIgnoreCSV.TableName = BECh.EECs(204081473 ^ -139022988 ^ -73421025);
                        dsCSV.Tables.Add(itemIgnoreCSV);
                    }
                    // dsCSV is never null at this point, so only the table count matters: a5B is
                    // called only when at least one of the three tables had rows.
                    if (dsCSV != null)
                        if (dsCSV.Tables.Count > 0)
                            csvexport.a5B(BECh.EECs(~-1963404881 ^ 1963396470) + date, dsCSV);
                    // The DataSet is disposed after a5B has received it and before a59 is called.
                    dsCSV.Dispose();
                    if ((frun) && (!success))
                        success = csvexport.a59();
                    // The transform looks for filename inside the chosen folder, so it reports
                    // success only if that file exists by this point.
                    if (TransformISMSXMLIntoHTML(outputfilename, filename))
                        LQqO.iQq1.VQqX(this, HQb2.uQbp.LoadString(BECh.EECs(-1441914217 << 5 ^ 1103583460)) + BECh.EECs(-303919300 >> 1 ^ -151954336) + outputfilename + BECh.EECs(976093984 ^ 976099550) + HQb2.uQbp.LoadString(BECh.EECs(-799053754 ^ -799251856)), gQMs.CQMW(), MessageBoxButton.OK, LQqO.iQq1.MessageBoxImage.Asterisk, false);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(703877632 ^ 704076134), ex);
            }
        }

        /// <summary>
        /// Calls hQ6S, then passes UQBx.HQBT.SQ6B to Process.Start(string). Under .NET Framework
        /// this goes through the shell, so the value is opened with whatever handler is associated
        /// with it.
        /// </summary>
        private void GoToYou(object sender3, RoutedEventArgs ee)
        {
            try
            {
                hQ6S();
                System.Diagnostics.Process.Start(UQBx.HQBT.SQ6B);
            }
            catch (Exception ex)
            {
                NQ4T.HcS(BECh.EECs(1617951909 ^ 1617753955), ex.Message);
            }
        }

        /// <summary>
        /// input20 is the path chosen in the dialog and output20 the derived file name. The source
        /// is output20 in input20's folder, the stylesheet is a fixed file in the application's
        /// startup folder, and the result is output20 without its extension plus a second suffix in
        /// that same folder. Returns true only when the source exists and the transform completes.
        /// </summary>
        private bool TransformISMSXMLIntoHTML(string input20, string output20)
        {
            bool returnValue = false;

            string filetotransform = String.Empty;
            string xslt = String.Empty;
            string output = String.Empty;

            try
            {
                filetotransform = Path.Combine(Path.GetDirectoryName(input20), output20);

                xslt = Path.Combine(System.Windows.Forms.Application.StartupPath, BECh.EECs(unchecked(-2078429004 - -2081917568) ^ 3553074));

                output = Path.Combine(Path.GetDirectoryName(input20), Path.GetFileNameWithoutExtension(output20) + BECh.EECs(~1635110988 ^ -1635179619));
                // A missing source file is not an error: the method returns false without logging
                // anything.
                if (File.Exists(filetotransform))
                {
                    // XslTransform loads the stylesheet from disk each time this method runs; a
                    // missing stylesheet throws and ends in the catch below.
                    var myxsltransform = new XslTransform();
                    myxsltransform.Load(xslt);

                    var myxpathdoch = new XPathDocument(filetotransform);
                    var xmlwriter6 = new XmlTextWriter(output, null);

                    // The XmlUrlResolver lets the stylesheet resolve external references, such as
                    // includes, relative to their base location.
                    myxsltransform.Transform(myxpathdoch, null, xmlwriter6, new XmlUrlResolver());

                    // Closing the writer flushes the transformed output to disk before success is
                    // reported.
                    xmlwriter6.Close();

                    xmlwriter6 = null;
                    myxpathdoch = null;
                    myxsltransform = null;

                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                NQ4T.HcS(BECh.EECs(-1852618802 << 4 ^ 423063772), ex.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a four-column table: a fixed serial-number header plus three headers loaded
        /// through LoadString. It adds one row per WE21 in list order, numbered from 1. An element
        /// that is not a WE21, or two loaded headers with the same text (DataTable rejects
        /// duplicate column names), throws. The exception is logged, and the table is returned
        /// holding the rows added so far.
        /// </summary>
        public DataTable GetThreatsTable(ArrayList list)
        {
            var itemsToReturn = new DataTable();
            try
            {
                itemsToReturn.Columns.Add(BECh.EECs(unchecked(1733858519 + 1626168627) ^ -934871470));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(-1852618802 << 4 ^ 423063742))));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(-178894402 >> 5 ^ -5652943))));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(unchecked(-207905666 + 494406522) ^ 286305100))));
                int sRNo = 0;
                foreach (WE21 findThreats in list)
                {
                    sRNo = sRNo + 1;
                    DataRow dr = itemsToReturn.NewRow();
                    // Columns.Add(string) creates string-typed columns, so the counter is stored
                    // as text, for example "1", "2", "3".
                    dr[0] = sRNo;
                    dr[1] = Convert.ToString(findThreats.ItemScanArea);
                    dr[2] = Convert.ToString(findThreats.ScanArea);
                    // The third data column comes from calling wE2n() on the item rather than from
                    // a property.
                    dr[3] = Convert.ToString(findThreats.wE2n());
                    itemsToReturn.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(2109939871 ^ 2109746293), ex);
            }
            return itemsToReturn;
        }

        /// <summary>
        /// Same layout and failure handling as GetThreatsTable, but each element must be an aE2e
        /// and the last column holds DetectedItem.
        /// </summary>
        public DataTable GetIgnoreItemsTable(ArrayList list)
        {
            var itemsToReturn = new DataTable();
            try
            {
                itemsToReturn.Columns.Add(BECh.EECs(unchecked(-934661261 - -1876099894) ^ 941505265));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(-178894402 >> 5 ^ -5652729))));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(-121654585 ^ -121848167))));
                itemsToReturn.Columns.Add(Convert.ToString(HQb2.uQbp.LoadString(BECh.EECs(unchecked(1527180256 - 1480616643) ^ 46500961))));
                int sRNo = 0;
                foreach (aE2e ignoreListItems in list)
                {
                    sRNo = sRNo + 1;
                    DataRow dr = itemsToReturn.NewRow();
                    dr[0] = sRNo;
                    dr[1] = Convert.ToString(ignoreListItems.ItemScanArea);
                    dr[2] = Convert.ToString(ignoreListItems.ScanArea);
                    dr[3] = Convert.ToString(ignoreListItems.DetectedItem);
                    itemsToReturn.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(unchecked(-(1064581710)) ^ -1064777668), ex);
            }
            return itemsToReturn;
        }

        /// <summary>
        /// The second and third headers are each made of two loaded strings joined by a fixed
        /// separator. Column 2 gets a prefixed form only when Ahm.lhD.Ihq() is true. Columns are
        /// filled by index, so assigning them out of order is harmless.
        /// </summary>
        private DataTable GetIgnoreRecordsTable(List<eQpI.kQpm> list)
        {
            var itemsToReturn = new DataTable();
            try
            {
                itemsToReturn.Columns.Add(BECh.EECs(376761963 ^ 376955443));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(1660997191 ^ 1661190681)));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(~1706490082 ^ -1706423455)) + BECh.EECs(1372389571 ^ 1372392751) + HQb2.uQbp.LoadString(BECh.EECs(-1240878308 ^ -1240772538)));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(~979156240 ^ -979349869)) + BECh.EECs(2142345303 ^ 2142344635) + HQb2.uQbp.LoadString(BECh.EECs(~-2067873774 ^ 2068044829)));
                int sRNo = 0;
                foreach (eQpI.kQpm ignoreRecord in list)
                {
                    sRNo = sRNo + 1;
                    DataRow dr = itemsToReturn.NewRow();
                    dr[0] = sRNo;
                    if (Ahm.lhD.Ihq())
                    {
                        // bb holds one fixed string by default and is switched to another only
                        // when QQpj is exactly 0. The result is placed between a fixed prefix and
                        // RQpq.
                        string bb = BECh.EECs(unchecked(1316975520 - -2081260509) ^ -896658361);
                        if (ignoreRecord.QQpj == 0)
                        {
                            bb = BECh.EECs(-509315241 ^ -509176803);
                        }
                        dr[2] = BECh.EECs(~979156240 ^ -979349729) + bb + BECh.EECs(807844602 << 2 ^ -1063655906) + ignoreRecord.RQpq;
                    }
                    else
                    {
                        dr[2] = ignoreRecord.RQpq;
                    }
                    // The raw bQpw value is exported after conversion through gQMs.NQWB, not as
                    // stored.
                    dr[1] = gQMs.NQWB(ignoreRecord.bQpw);
                    dr[3] = ignoreRecord.hQpu;
                    itemsToReturn.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(~-1002102642 ^ 1002034449), ex);
            }
            return itemsToReturn;
        }

        /// <summary>
        /// Reads items straight from BQ4n's RecycleBinListView, so the caller must first check that
        /// BQ4n and its ItemsSource are non-null. Each item must be a pE7y; its name, time and size
        /// fill the three data columns.
        /// </summary>
        private DataTable GetRecycleBinTable()
        {
            var itemsToReturn = new DataTable();
            try
            {
                itemsToReturn.Columns.Add(BECh.EECs(1426010200 << 2 ^ 1409273144));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(1580054642 ^ 1579955778)));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(unchecked(-(1858141968)) ^ -1858216768)));
                itemsToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(1580054642 ^ 1580163718)));
                int sRNo = 0;
                foreach (fQNN.oQNP.pE7y recycleItems in ((System.Windows.Controls.ItemsControl)BQ4n.RecycleBinListView).ItemsSource)
                {
                    sRNo = sRNo + 1;
                    DataRow dr = itemsToReturn.NewRow();
                    dr[0] = sRNo;
                    dr[1] = Convert.ToString(recycleItems.sFName);
                    dr[2] = Convert.ToString(recycleItems.sFTime);
                    dr[3] = Convert.ToString(recycleItems.sFSize);
                    itemsToReturn.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(-1069958030 ^ -1069895284), ex);
            }
            return itemsToReturn;
        }

        /// <summary>
        /// Always produces exactly one row: serial 1, the value of gQMs.XQ0E, and gQMs.TQgI
        /// converted through ghW.nhM.ELZ.
        /// </summary>
        private DataTable GetRecycleBinSummaryTable()
        {
            var itemToReturn = new DataTable();
            try
            {
                itemToReturn.Columns.Add(BECh.EECs(2147257168 ^ 2147452680));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(722169064 ^ 721969840)));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(~-840260243 ^ 840400998)));
                DataRow dr = itemToReturn.NewRow();
                dr[0] = 1;
                dr[1] = Convert.ToString(gQMs.XQ0E);
                dr[2] = Convert.ToString(ghW.nhM.ELZ(gQMs.TQgI));
                itemToReturn.Rows.Add(dr);
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(2142345303 ^ 2142410153), ex);
            }
            return itemToReturn;
        }

        /// <summary>
        /// Copies rows from NQ4o.gQom() into five columns, mapping source columns 4, 1, 2 and 5 to
        /// output columns 1 to 4. Source columns 0 and 3 are not exported. If NQ4o is null the
        /// exception is logged and a table with columns only is returned.
        /// </summary>
        private DataTable GetCleanupRecordsTable()
        {
            var itemToReturn = new DataTable();
            try
            {
                DataTable dbItem;
                itemToReturn.Columns.Add(BECh.EECs(~483723239 ^ -483789760));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(2142345303 ^ 2142410275)));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(unchecked(918127470 - 899143994) ^ 19048264)));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(unchecked(1811502687 + 1623777932) ^ -859752873)));
                itemToReturn.Columns.Add(HQb2.uQbp.LoadString(BECh.EECs(204081473 ^ -139022988 ^ -73422029)));
                dbItem = NQ4o.gQom();
                int sRNo = 0;
                // Source columns are read by position, so this requires gQom() to return at least
                // six columns; fewer makes the indexer throw into the catch below.
                foreach (System.Data.DataRow dd in dbItem.Rows)
                {
                    sRNo = sRNo + 1;
                    DataRow dr = itemToReturn.NewRow();
                    dr[0] = sRNo;
                    dr[1] = Convert.ToString(dd[4]);
                    dr[2] = Convert.ToString(dd[1]);
                    dr[3] = Convert.ToString(dd[2]);
                    dr[4] = Convert.ToString(dd[5]);
                    itemToReturn.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                NQ4T.Oc0(BECh.EECs(-509315241 ^ -509117783), ex);
            }
            return itemToReturn;
        }
    }
}
