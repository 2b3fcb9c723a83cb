/*
 * Scans the file system and the registry against detection databases and reports each match
 * through eYc. ScanFile checks one file: it waits while IjH() is true, stops when BAA is set,
 * applies path and name filters, and opens matching archives through xYH, which extracts them to a
 * temporary folder and feeds that tree back into rYu. It then looks the file up with VYo and
 * follows shortcuts to their targets. rYu walks folders and asks SY2 whether a folder is listed
 * itself; a listed folder and everything under it is reported by YYn under one entry. yYQ drives
 * the registry pass, creating LqX for IY3's duplicate check and discarding it afterwards, while
 * the counter oqV, shared by every path, paces garbage collection and progress events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CCj
{
    public partial class GCh
    {
        #region "METHODS"
        /// <summary>
        /// Scans one file. PathIfFileIsCompressed is empty for a file found directly on disk; for a
        /// file extracted from an archive it holds the archive path, which then replaces the file's
        /// own path in archive handling and progress reports.
        /// </summary>
        public void ScanFile(System.IO.FileInfo sFile, string PathIfFileIsCompressed)
        {
            try
            {
                // Polls every 200 ms for as long as IjH() returns true, so the scan holds here
                // until that condition clears; BAA is checked only after the wait.
                while (IjH())
                {

                    System.Threading.Thread.Sleep(200);
                }
                if (BAA)
                {
                    return;
                }


                List<string> noscanfolders = Srg.Rr9.w4b;
                //29/06/2019: skip network files from scan; skipping any file that 
                //              fails from the system when trying to get path info...
                try
                {
                    // The path check runs only when Srg.Rr9.fBC is empty; when it holds values,
                    // tlBi is not consulted here. Any exception from the check ends the scan of
                    // this file instead of reaching the general catch below.
                    if (Srg.Rr9.fBC.Length == 0 && flBk.UlB0.tlBi(System.IO.Path.Combine(sFile.DirectoryName, sFile.Name)))
                    {
                        return;
                    }

                }
                catch (System.Exception ErrorPathIsNetwork)
                {
                    Pqc.g5Q(string.Format("Error in {0} - ScanFileSystem |PathIsNetworkPath|{1} file : {2}", this, ErrorPathIsNetwork.Message, sFile));
                    return;
                }
                // wOD acts as an include pattern: when set, a file whose name does not match it is
                // skipped. Matching is case-insensitive and uses the file name only, not the
                // folder.
                if (!string.IsNullOrEmpty(wOD) && !System.Text.RegularExpressions.Regex.IsMatch(sFile.Name, wOD, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    return;
                }
                // gOI acts as an exclude pattern: when set, any name that matches it is skipped,
                // even if it passed wOD.
                if (!string.IsNullOrEmpty(gOI) && System.Text.RegularExpressions.Regex.IsMatch(sFile.Name, gOI, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    return;
                }
                // Archives are opened only when wjx() is true or this is a context-menu scan, and
                // only for names matching the pattern in Srg.Rr9.fBs. The archive is opened before
                // the file's own lookup, so the file is also checked as a file afterwards.
                if ((wjx() || Srg.Rr9.R4z.ScanType == EUU.rUw.eScanType.ContextMenuScan) && System.Text.RegularExpressions.Regex.IsMatch(sFile.Name, Srg.Rr9.fBs, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    // The report path keeps pointing at the outermost archive: a top-level archive
                    // reports under its own path, and an archive found inside an extracted folder
                    // passes on the path it was reached through.
                    if (string.IsNullOrEmpty(PathIfFileIsCompressed))
                    {
                        xYH(sFile.FullName, sFile.FullName);
                    }
                    else
                    {
                        xYH(sFile.FullName, PathIfFileIsCompressed);
                    }
                }
                // Counted before the Exists check, so a file that vanished still advances oqV and
                // the GC and progress cadence below.
                oqV++;
                ulong CRC = 0;
                PN1.ENf aFileObj = new PN1.ENf();
                aEw.uEQ<ulong> EA = null;
                if (sFile.Exists)
                {
                    // VYo fills aFileObj, the lookup value CRC, the matched database type and EA;
                    // only a true result is reported. When it is false, the shortcut branch below
                    // is tried.
                    if (VYo(sFile.FullName, ref aFileObj, out CRC, out EUU.rUw.eDbType eDbtype, PathIfFileIsCompressed, out EA) == true)
                    {
                        //see if file exists
                        this.eYc(aFileObj, CRC, eDbtype, EUU.rUw.eScanArea.FileSystem, EA);
                    }
                    else if (Pqc.L5L(sFile.FullName))
                    {
                        //Examine next path if file is a shortcut
                        string ExtractShortcutPath = Pqc.m57(sFile.FullName);
                        // An empty target means no usable target was extracted, and the shortcut
                        // is left alone.
                        if (!string.IsNullOrEmpty(ExtractShortcutPath))
                        {
                            if (!System.IO.File.Exists(ExtractShortcutPath))
                            {
                                return;
                            }
                            // The target goes through the same tlBi check as the file itself, but
                            // here fBC is not consulted and no exception is caught locally.
                            if (flBk.UlB0.tlBi(ExtractShortcutPath))
                            {
                                return;
                            }
                            ulong CrcInternalPath = 0;
                            PN1.ENf InternalFilePath = new PN1.ENf();
                            // The target is looked up with the same archive path as the shortcut,
                            // so a shortcut found in an archive reports its target under that
                            // archive.
                            if (VYo(ExtractShortcutPath, ref InternalFilePath, out CrcInternalPath, out EUU.rUw.eDbType eCheckDbTypeInternalPath, PathIfFileIsCompressed, out EA) == true)
                            {
                                PN1.ENf FileObj2 = null;
                                // When eYc returns a result object, the target itself has been
                                // reported first; the shortcut is then reported as a second item
                                // that carries the target's data.
                                FileObj2 = eYc(InternalFilePath, CrcInternalPath, eCheckDbTypeInternalPath, EUU.rUw.eScanArea.FileSystem, EA);
                                if (FileObj2 != null)
                                {

                                    //this is the original file but with description of the target file                
                                    aFileObj = new PN1.ENf(sFile.FullName, FileObj2.kNE, FileObj2.qNC, sFile.FullName, FileObj2.uN3, EUU.rUw.ePackedType.NotPacked);
                                    aFileObj.uNh = FileObj2.uNh;
                                    aFileObj.hXe = FileObj2.hXe;
                                    // The lookup value is recomputed to match the database type
                                    // now tied to the shortcut. For FilePaths it becomes the value
                                    // of the shortcut's own lowercased path, because a path entry
                                    // is keyed by path. For Signatures and PackedSignatures it is
                                    // parsed from kNE or qNC. The MD5 types keep the target's
                                    // value.
                                    switch (aFileObj.uN3)
                                    {
                                        case EUU.rUw.eDbType.FilePaths:
                                            {
                                                // Same key derivation as SY2 uses for folders:
                                                // lowercase, let Jq9.cF2 rewrite the string in
                                                // place, encode with the default code page, then
                                                // pass the bytes to o9k with 0 as its first
                                                // argument.
                                                var TempStr = aFileObj.KNN.ToLower();
                                                this.Jq9.cF2(ref TempStr);
                                                var strByte = System.Text.Encoding.Default.GetBytes(TempStr);
                                                CrcInternalPath = k90.Q9m.o9k(0, strByte);
                                                strByte = null;
                                                break;
                                            }

                                        case EUU.rUw.eDbType.FilePathsMD5Signatures:
                                            {
                                                break;
                                            }

                                        case EUU.rUw.eDbType.Md5Signatures:
                                            {
                                                break;
                                            }

                                        case EUU.rUw.eDbType.Signatures:
                                            {
                                                // ToUInt64 throws on text that is not a decimal
                                                // number; that exception reaches the general catch
                                                // at the end, which logs it and skips the rest of
                                                // this file, including counters and progress.
                                                CrcInternalPath = System.Convert.ToUInt64(FileObj2.kNE);
                                                break;
                                            }

                                        case EUU.rUw.eDbType.PackedSignatures:
                                            {
                                                CrcInternalPath = System.Convert.ToUInt64(FileObj2.qNC);
                                                break;
                                            }
                                    }

                                    this.eYc(aFileObj, CrcInternalPath, InternalFilePath.uN3, EUU.rUw.eScanArea.FileSystem, EA);
                                }
                                else
                                {
                                    // No result came from eYc, so the shortcut is reported with
                                    // the target's lookup data and the target's lookup value
                                    // unchanged.
                                    aFileObj = new PN1.ENf(sFile.FullName, InternalFilePath.kNE, InternalFilePath.qNC, sFile.FullName, InternalFilePath.uN3, EUU.rUw.ePackedType.NotPacked);
                                    aFileObj.uNh = InternalFilePath.uNh;
                                    this.eYc(aFileObj, CrcInternalPath, InternalFilePath.uN3, EUU.rUw.eScanArea.FileSystem, EA);
                                }
                            }
                        }
                    }
                }
                // Forces a collection when oqV reaches a multiple of 5000, for example 5000 or
                // 10000. Because SY2 and YYn also advance oqV, a value ending in those multiples
                // may be skipped over between two files.
                if (oqV % 5000 == 0)
                {
                    System.GC.Collect();
                }

                // Progress goes out when oqV is a multiple of 108, for example at 108 and 216, and
                // only if bAI has a subscriber.
                if (oqV % 108 == 0)
                {
                    if ((bAI != null))
                    {
                        // One KAD instance is created lazily and reused for every report, so
                        // subscribers receive the same object each time with new values in it.
                        if (KAD == null)
                        {
                            KAD = new Eou.uo5();
                        }
                        // Reports the archive path for extracted files so the user sees the
                        // archive, not the temporary extraction folder.
                        KAD.foQ(!string.IsNullOrEmpty(PathIfFileIsCompressed) ? PathIfFileIsCompressed : sFile.FullName);
                        KAD.Koo(false);
                        KAD.Ao7(!string.IsNullOrEmpty(PathIfFileIsCompressed) ? PathIfFileIsCompressed : sFile.FullName);
                        KAD.ScanArea = EUU.rUw.eScanArea.FileSystem;
                        bAI(KAD);
                    }
                }
                aFileObj = null;
            }
            catch (System.UnauthorizedAccessException)
            {

                // On access denial the attributes are reset to Normal. The file is rescanned only
                // if they read back exactly Normal. The rescan covers only the plain database
                // lookup: no filters, shortcut handling, archive opening or counters. The original
                // attributes are put back afterwards.
                System.IO.FileAttributes? originalAttributes = null;
                try
                {
                    originalAttributes = System.IO.File.GetAttributes(sFile.FullName);
                    System.IO.File.SetAttributes(sFile.FullName, System.IO.FileAttributes.Normal);
                    if (System.IO.File.GetAttributes(sFile.FullName) == System.IO.FileAttributes.Normal)
                    {
                        ulong CRC = 0;
                        PN1.ENf aFileObj = new PN1.ENf();
                        aEw.uEQ<ulong> EA = null;
                        if (VYo(sFile.FullName, ref aFileObj, out CRC, out EUU.rUw.eDbType eDbtype, PathIfFileIsCompressed, out EA) == true)
                        {
                            this.eYc(aFileObj, CRC, eDbtype, EUU.rUw.eScanArea.FileSystem, EA);
                        }
                    }
                }
                catch (Exception errRetry)
                {
                    Pqc.g5Q(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, errRetry.Message, sFile.Name));
                }
                finally
                {
                    try
                    {
                        // Attributes are put back only when the first read succeeded; a failure at
                        // that point leaves the file untouched apart from the attempted change.
                        if (originalAttributes.HasValue)
                        {
                            System.IO.File.SetAttributes(sFile.FullName, originalAttributes.Value);
                        }
                    }
                    catch (Exception errRestore)
                    {
                        // A restore failure is logged on its own so it does not hide an error from
                        // the rescan.
                        Pqc.g5Q(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, errRestore.Message, sFile.Name));
                    }
                }

            }
            catch (Exception errScan)
            {
                // Any other failure is logged with the file name only and ends the scan of this
                // file; the caller's loop carries on with the next file.
                Pqc.g5Q(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, errScan.Message, sFile.Name));

            }

        }

        /// <summary>
        /// Scans a folder's files and then, when scanSubfolders is true, its subfolders.
        /// compressedPath is handed to every ScanFile call so extracted content reports under its
        /// archive. Even with scanSubfolders false, the folder's own files are always scanned.
        /// </summary>
        public void rYu(System.IO.DirectoryInfo folder, string compressedPath, bool scanSubfolders = true)
        {
            try
            {
                try
                {
                    if (folder.Exists)
                    {
                        // FdF() is read before and after the file loop. If it grew, for example
                        // from 3 to 4, a file here produced a result and the subfolders are
                        // scanned even when the caller asked for no deeper scan.
                        var FsCount = FdF();
                        System.IO.FileInfo[] AFiles = folder.GetFiles();
                        for (var i = 0; i < AFiles.Length; i++)
                        {
                            System.IO.FileInfo sFile = AFiles[i];
                            ScanFile(sFile, compressedPath);
                        }
                        //level up depth by one since we found file(s) in current depth.
                        if (FdF() > FsCount)
                        {
                            scanSubfolders = true;
                        }
                    }
                }
                // catch any exceptions related to directory redirects...
                catch (System.UnauthorizedAccessException EACU)
                {
                    // Access and path errors on the file list are logged, and the subfolder pass
                    // below still runs.
                    Pqc.g5Q("ScanFileSystem()|UnauthorizedAccessException|" + EACU.Message);
                }
                // catch any exceptions related to path unavailable by not showing the info to the user but still logging the exception...
                catch (System.Exception ERE)
                {
                    Pqc.g5Q("ScanFileSystem()|" + ERE.Message);
                }
                if (scanSubfolders)
                {

                    // Listing subfolders is outside the inner catches, so a failure here is logged
                    // by the outermost catch and ends this folder.
                    System.IO.DirectoryInfo[] subDirs = folder.GetDirectories();
                    for (int i = 0; i < subDirs.Length; i++)
                    {
                        System.IO.DirectoryInfo subDir = subDirs[i];
                        try
                        {
                            pl3a folderFilter = new pl3a();
                            // The wait and abort check run once per subfolder, so stopping takes
                            // effect between folders as well as between files.
                            while (IjH())
                            {

                                System.Threading.Thread.Sleep(200);
                            }

                            if (BAA)
                            {
                                return;
                            }
                            // Lowercased so it matches the entries of JOx and UOf, which are
                            // searched with BinarySearch; those lists must be sorted with the same
                            // comparer, or a present entry can be missed.
                            folderFilter.Rl3R = subDir.FullName.ToLower();
                            if (JOx.BinarySearch(folderFilter.Rl3R) > -1 || UOf.BinarySearch(folderFilter.Rl3R) > -1)
                            {
                                continue;
                            }
                            // Skipped if any item in yOy satisfies the ol3l predicate of the
                            // filter object holding this path.
                            if (yOy.Count(folderFilter.ol3l) > 0)
                            {
                                continue;
                            }
                            // Any path containing "microsoft" anywhere, in any case, is left out
                            // of the walk.
                            if (folderFilter.Rl3R.ToLower().Contains("microsoft"))
                            {
                                continue;
                            }
                            // A folder that SY2 reports as listed has already been reported and
                            // walked by YYn, so it is not walked again here.
                            if (!SY2(folderFilter.Rl3R))
                            {
                                var cc = true;
                                // Deeper scanning is asked for only below the user's local
                                // application data folder, compared in lowercase. Elsewhere the
                                // child's files are still scanned, but its own subfolders are
                                // scanned only if a result shows up in it.
                                if (folderFilter.Rl3R.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData).ToLower()))
                                {
                                    cc = true;
                                }
                                else
                                {
                                    cc = false;
                                }
                                // Reparse points such as junctions are not followed, so linked
                                // folders are not scanned twice and link loops cannot start.
                                if ((subDir.Attributes & System.IO.FileAttributes.ReparsePoint) != System.IO.FileAttributes.ReparsePoint)
                                {
                                    rYu(subDir, compressedPath, cc);
                                }
                                folderFilter.Rl3R = null;
                            }
                        }
                        catch (System.Exception errRecScan)
                        {
                            Pqc.g5Q("ScanFileSystem()|" + errRecScan.Message);
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                Pqc.g5Q("ScanFileSystem()|" + err.Message);
            }
        }

        /// <summary>
        /// Returns true only when folder lookup is enabled (Srg.Rr9.Q4p), the folder's path value
        /// is found through aYZ, and the folder is not listed in JOx or UOf. In that case it
        /// reports the folder and its whole contents before returning.
        /// </summary>
        public bool SY2(string folderPath)
        {
            if (BAA)
            {
                return false;
            }

            if (Srg.Rr9.Q4p == true)
            {
                ulong fiCrc = 0;
                // The key is derived the same way as for file paths in ScanFile, so folder entries
                // and path entries share one keying rule.
                string TempStr = folderPath.ToLower();
                this.Jq9.cF2(ref TempStr);
                var strByte = System.Text.Encoding.Default.GetBytes(TempStr);
                fiCrc = k90.Q9m.o9k(0, strByte);
                strByte = null;

                aEw.uEQ<ulong> acFound = null;
                // Hq3 is passed by reference to aYZ, which returns null when there is no entry for
                // this value.
                acFound = this.aYZ<ulong>(fiCrc, ref Hq3);

                //test folder
                if (acFound != null)
                {
                    PN1.ENf fStruct = new PN1.ENf();
                    // The exclusion lists are checked only after a match, so excluded folders
                    // still cost one lookup. BinarySearch needs these lists sorted.
                    if (JOx.Count > 0)
                    {
                        if (JOx.BinarySearch(folderPath.ToLower()) > -1)
                        {
                            return false;
                        }
                    }

                    if (UOf.Count > 0)
                    {
                        if (UOf.BinarySearch(folderPath.ToLower()) > -1)
                        {
                            return false;
                        }
                    }
                    fStruct.KNN = folderPath;
                    fStruct.uN3 = EUU.rUw.eDbType.Folders;
                    fStruct.UXK = folderPath;
                    // The folder itself counts as one scanned item, before its contents are
                    // counted in YYn.
                    oqV++;
                    this.eYc(fStruct, fiCrc, EUU.rUw.eDbType.Folders, EUU.rUw.eScanArea.FileSystem, acFound);
                    // Walks the folder's contents and reports each item against the same database
                    // entry, acFound, under the folder's lookup value.
                    this.YYn(folderPath, fiCrc, acFound);
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Extracts an archive to a fresh temporary folder and scans that folder as a tree.
        /// reportPath is passed on as compressedPath, so any hit inside it reports under the
        /// archive path. Only a name ending in ".rar" uses the xq5 extractor; any other archive
        /// goes to Yqg.
        /// </summary>
        private void xYH(string archivePath, string reportPath)
        {
            try
            {
                string TempFolder = Pqc.duI(true);
                if (archivePath.ToLower().EndsWith(".rar"))
                {
                    // The progress callback is registered before extraction so extraction progress
                    // reaches bAI through hY7.
                    xq5.A70(hY7);
                    if (xq5.H7R(archivePath, TempFolder, string.Empty) == true)
                    {
                        // Scanning happens only after a successful extraction, but the temporary
                        // folder is deleted in both cases.
                        rYu(new System.IO.DirectoryInfo(TempFolder), reportPath, true);
                    }
                    System.IO.Directory.Delete(TempFolder, true);
                }
                else
                {
                    // Yqg is given GYL, whose signature includes a sender, while xq5 takes hY7;
                    // both forward to bAI.
                    Yqg.h2w(GYL);
                    if (Yqg.e2P(archivePath, TempFolder, string.Empty, string.Empty) == true)
                    {
                        rYu(new System.IO.DirectoryInfo(TempFolder), reportPath, true);
                    }
                    System.IO.Directory.Delete(TempFolder, true);
                }
                TempFolder = string.Empty;
            }
            catch (System.Exception err)
            {
                Pqc.g5Q(string.Format("ScanCompressedFiles{0}|error:{1}", archivePath, err.Message));
            }
        }

        #region "EVENTS"
        /// <summary>
        /// Forwards progress from the Yqg extractor to bAI subscribers without changing it.
        /// </summary>
        private void GYL(object sender, Eou.uo5 info)
        {
            // scan uncompressed packed program info...
            if ((bAI != null))
            {
                bAI(info);
            }
        }

        /// <summary>
        /// Forwards progress from the xq5 extractor to bAI subscribers; nothing happens when there
        /// are none.
        /// </summary>
        public void hY7(Eou.uo5 info)
        {
            // scan uncompressed packed program info...
            if ((bAI != null))
            {
                bAI(info);
            }
        }

        /// <summary>
        /// Walks a listed folder in depth and reports every file and subfolder in it under the
        /// folder's database entry, with the folder's lookup value crc as the default key. A
        /// failure on one file is logged and the walk moves on to the next file.
        /// </summary>
        public void YYn<T>(string folderPath, ulong crc, aEw.uEQ<T> entry)
        {
            try
            {
                System.String[] PathFileItems = System.IO.Directory.GetFiles(folderPath);
                for (int i = 0; i < PathFileItems.Length; i++)
                {
                    System.String FullPath = PathFileItems[i];
                    try
                    {
                        // Files listed in SOr or yOy are skipped; both are searched with
                        // BinarySearch on the lowercased path and must be kept sorted.
                        if (SOr.BinarySearch(FullPath.ToLower()) > -1 || yOy.BinarySearch(FullPath.ToLower()) > -1)
                        {
                            continue;
                        }
                        // Unlike ScanFile, the include and exclude patterns here run on the full
                        // path and are case-sensitive, so a pattern written for file names can
                        // match differently.
                        if (!string.IsNullOrEmpty(wOD) && !System.Text.RegularExpressions.Regex.IsMatch(FullPath, wOD))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(gOI) && System.Text.RegularExpressions.Regex.IsMatch(FullPath, gOI))
                        {
                            continue;
                        }
                        // Each file gets its own scan through ScanDll, used only to choose what is
                        // recorded; whatever the result, the file is still reported below.
                        ScanDll.cScanFile ScanFileManager = new ScanDll.cScanFile();
                        ScanFileManager.FileName = FullPath;
                        var FileIsVirus = ScanFileManager.ScanFile();
                        PN1.ENf fStruct = new PN1.ENf();
                        ulong aCrc = crc;
                        fStruct.KNN = FullPath;
                        fStruct.UXK = FullPath;
                        if (FileIsVirus == ScanDll.eScanResult.VirusDetected)
                        {
                            fStruct.kNE = ScanFileManager.Md5Signature.ToString();
                            fStruct.qNC = ScanFileManager.Signature.ToString();
                            // A RAR signature result is stored as Signatures with the MD5 value as
                            // the key; any other result is stored as PackedSignatures with the
                            // signature value. A clean file keeps the folder's value crc and is
                            // marked FilePaths.
                            fStruct.uN3 = ScanFileManager.SignatureType == ScanDll.eSignatureType.RARSignature ? EUU.rUw.eDbType.Signatures : EUU.rUw.eDbType.PackedSignatures;
                            aCrc = (ScanFileManager.SignatureType == ScanDll.eSignatureType.RARSignature) ? ScanFileManager.Md5Signature : ScanFileManager.Signature;
                        }
                        else
                        {
                            fStruct.uN3 = EUU.rUw.eDbType.FilePaths;
                        }
                        fStruct.uNh = Pqc.t5g(FullPath);
                        fStruct.mNz = false;
                        oqV++;

                        // The report always names the Folders database, whatever type was stored
                        // in the item, so the item is tied to the folder match.
                        this.eYc(fStruct, aCrc, EUU.rUw.eDbType.Folders, EUU.rUw.eScanArea.FileSystem, entry);
                        fStruct = null;
                        ScanFileManager = null;
                    }
                    catch (Exception FilesEx)
                    {
                        Pqc.g5Q(string.Format("Error in {0} - ScanFolderRecursive {1} file : {2}", this, FilesEx.Message, FullPath));

                    }
                }

                System.String[] DirsPath = System.IO.Directory.GetDirectories(folderPath);
                for (int i = 0; i < DirsPath.Length; i++)
                {
                    System.String DirItem = DirsPath[i];
                    // Excluded subfolders are neither reported nor walked. Subfolders are not
                    // checked for reparse points, so a linked folder is followed.
                    if (JOx.BinarySearch(DirItem.ToLower()) > -1 || UOf.BinarySearch(DirItem.ToLower()) > -1)
                    {
                        continue;
                    }
                    PN1.ENf fStruct = new PN1.ENf();
                    fStruct.KNN = DirItem;
                    fStruct.uN3 = EUU.rUw.eDbType.Folders;
                    fStruct.mNz = false;
                    // The subfolder is reported under the parent's value crc and entry before its
                    // own contents are walked.
                    this.eYc(fStruct, crc, EUU.rUw.eDbType.Folders, EUU.rUw.eScanArea.FileSystem, entry);
                    fStruct = null;
                    this.YYn(DirItem, crc, entry);
                }
            }
            catch (Exception ex)
            {
                Pqc.g5Q("cScanEngine()|ScanFolderRecursive()|exception:" + ex.Message);

            }
        }

        /// <summary>
        /// Runs the registry pass over every list in LqU. LqX must exist while IY3 runs, because
        /// IY3 uses it to avoid reporting the same item twice; the finally block discards it
        /// whatever the outcome.
        /// </summary>
        public void yYQ()
        {
            try
            {
                if (LqX == null)
                {
                    LqX = new List<PN1.ENf>();
                }
                System.GC.Collect();
                foreach (var fiList in LqU)
                {

                    try
                    {
                        // Waits and checks for abort both before each list and before each item,
                        // so a pause or stop takes effect within one registry item.
                        while (IjH())
                        {

                            System.Threading.Thread.Sleep(200);
                        }

                        if (BAA)
                        {
                            return;
                        }
                        foreach (var fs in fiList.LEv())
                        {
                            while (IjH())
                            {

                                System.Threading.Thread.Sleep(200);
                            }

                            if (BAA)
                            {
                                return;
                            }
                            // jqt counts registry items only and sets this pass's collection
                            // cadence, while oqV is the total shared with the file scan.
                            jqt++;
                            oqV++;
                            if (jqt % 5000 == 0)
                            {
                                System.GC.Collect();
                            }
                            // Each item is checked by IY3 and then by jYU, with its source list
                            // passed as the database entry.
                            IY3(fs, fiList);
                            jYU(fs, fiList);
                        }
                    }
                    catch (Exception ffe1)
                    {
                        // An error in one list is logged and the pass moves on to the next list.
                        Pqc.g5Q("cScanEngine()|ScanWindowsRegistry()|inner|exception:" + ffe1.Message);
                    }
                }
            }
            catch (Exception ffe)
            {
                Pqc.g5Q("cScanEngine()|ScanWindowsRegistry()|exception:" + ffe.Message);

            }
            finally
            {

                if (LqX != null)
                {
                    LqX.Clear();
                    LqX = null;
                }

            }
        }

        /// <summary>
        /// Looks up one registry item described by a lowercased string with fields separated by
        /// "^~^". For example, "hkey_x^~^software\\a^~^run" splits into 3 parts: root, key path and
        /// value name. Two parts name a key only. Six parts ending in "^~^1" also carry the
        /// expected value data and a query name. Any other count leaves the root empty and returns
        /// None.
        /// </summary>
        private EUU.rUw.eDetectedRegistryType IY3<T>(string registryEntry, aEw.uEQ<T> entry)
        {
            var FindResult = EUU.rUw.eDetectedRegistryType.None;
            string[] parts = null;
            Microsoft.Win32.RegistryKey regRootKey = null;
            string RegRootKeyStr = string.Empty;
            string RegParentKeyName = string.Empty;
            string RegCurrentSubkeyName = string.Empty;
            string RegQueryCurrentSubkeyName = string.Empty;
            string RegSubkeyValueLower = string.Empty;
            try
            {
                // The pattern escapes '^' so it splits on the literal separator. Lowercasing first
                // means the expected data in parts[3] is compared in lowercase too.
                parts = System.Text.RegularExpressions.Regex.Split(registryEntry.ToLower(), "\\^~\\^");
                bool ReturnRegValue = false;
                // Four parts are treated the same as three; the fourth field is ignored.
                if (parts.Length == 4)
                {
                    RegRootKeyStr = parts[0];
                    RegParentKeyName = parts[1];
                    RegCurrentSubkeyName = parts[2];
                }
                else if (parts.Length == 3)
                {
                    RegRootKeyStr = parts[0];
                    RegParentKeyName = parts[1];
                    RegCurrentSubkeyName = parts[2];
                }
                else if (parts.Length == 2)
                {
                    RegRootKeyStr = parts[0];
                    RegParentKeyName = parts[1];
                }
                else if (parts.Length == 6)
                {
                    //user setting scan subkey and subkey value...
                    if (registryEntry.EndsWith("^~^1"))
                    {
                        ReturnRegValue = true;
                        RegRootKeyStr = parts[0];
                        RegParentKeyName = parts[1];
                        RegCurrentSubkeyName = parts[2];
                        RegSubkeyValueLower = parts[3];
                        RegQueryCurrentSubkeyName = parts[4];
                    }
                }
                if (string.IsNullOrEmpty(RegRootKeyStr))
                {
                    return FindResult;
                }
                // A key path longer than 255 characters is not opened, and None is returned.
                if (RegParentKeyName.Length > 255)
                {
                    return FindResult;
                }
                try
                {
                    // Pqc.k5J maps the root name to a root key. The key is opened read-only and
                    // closed in the finally block. An open failure is logged and leaves regRootKey
                    // null, so None is returned.
                    regRootKey = Pqc.k5J(RegRootKeyStr).OpenSubKey(RegParentKeyName, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);
                }
                catch (Exception eRk)
                {
                    Pqc.g5Q(string.Format("cScanEngine|FindRegistryInDatabase()|exception:{0}", eRk.Message));
                }
                if (regRootKey != null)
                {
                    // With no value name, the key itself is the match. This branch reports but
                    // leaves the result as None.
                    if (string.IsNullOrEmpty(RegCurrentSubkeyName))
                    {
                        PN1.ENf tmpStruct = new PN1.ENf();
                        tmpStruct.KNN = RegRootKeyStr;
                        tmpStruct.kNE = RegParentKeyName;
                        tmpStruct.qNC = RegCurrentSubkeyName;
                        tmpStruct.uN3 = EUU.rUw.eDbType.Registry;
                        tmpStruct.CXD = EUU.rUw.eScanArea.Registry;
                        tmpStruct.mNz = true;
                        // LqX must not be null here, which is why yYQ creates it first. Contains
                        // uses the equality of ENf, and an equal item has already been reported in
                        // this pass.
                        if (LqX.Contains(tmpStruct))
                        {
                            tmpStruct = null;
                            return FindResult;
                        }
                        string regTPath = Pqc.Uum(registryEntry);
                        // qYz fills the item from the entry's data. An item it marks Skipped is
                        // neither reported nor has its contents examined.
                        qYz(entry.wEU(), ref tmpStruct);
                        if (tmpStruct.hNH != EUU.rUw.eActionType.Skipped)
                        {
                            // Only when OYj accepts the item does the result count rise, TAc fire
                            // with the running total tA6, and the item join LqX. Items that OYj
                            // rejects are not added, so they may be offered again.
                            if (this.OYj(ref Hqb, regTPath, tmpStruct))
                            {
                                this.bdM(FdF() + 1);
                                tA6++;
                                if ((TAc != null))
                                    TAc(tA6, ref tmpStruct, regTPath);

                                LqX.Add(tmpStruct);
                            }
                            // The key's contents are handed to RYv even when OYj rejected the key
                            // itself.
                            RYv(regRootKey, regTPath, ref tmpStruct);
                        }
                        tmpStruct = null;
                        regTPath = null;
                    }
                    else if (regRootKey.GetValue(RegCurrentSubkeyName) != null && !ReturnRegValue)
                    {
                        var tmpStruct = new PN1.ENf();
                        tmpStruct.KNN = RegRootKeyStr;
                        tmpStruct.kNE = RegParentKeyName;
                        tmpStruct.qNC = RegCurrentSubkeyName;
                        tmpStruct.uN3 = EUU.rUw.eDbType.Registry;
                        tmpStruct.CXD = EUU.rUw.eScanArea.Registry;
                        tmpStruct.mNz = true;
                        string regTPath = Pqc.Uum(registryEntry);
                        // The duplicate check here runs after the path is formatted, but otherwise
                        // the order matches the key branch above.
                        if (LqX.Contains(tmpStruct))
                        {
                            tmpStruct = null;
                            return FindResult;
                        }

                        qYz(entry.wEU(), ref tmpStruct);
                        if (tmpStruct.hNH != EUU.rUw.eActionType.Skipped)
                        {
                            if (this.OYj(ref Hqb, regTPath, tmpStruct))
                            {
                                this.bdM(FdF() + 1);
                                tA6++;
                                if ((TAc != null)) TAc(tA6, ref tmpStruct, regTPath);
                                LqX.Add(tmpStruct);
                            }
                        }
                        tmpStruct = null;
                        // RegistryValue is returned even when qYz skipped the item or OYj rejected
                        // it; the result says the value exists, not that it was reported.
                        FindResult = EUU.rUw.eDetectedRegistryType.RegistryValue;
                    }
                    else if ((regRootKey.GetValue(RegCurrentSubkeyName) != null) & ReturnRegValue)
                    {
                        // The value is converted to a string and lowercased, so only the exact
                        // data given in the entry matches. For example, stored data "C:\\A.exe"
                        // matches an expected "c:\\a.exe". A missing or differing value returns
                        // None.
                        var RegSubkeyValue = System.Convert.ToString(regRootKey.GetValue(RegCurrentSubkeyName, string.Empty)).ToLower();
                        if (RegSubkeyValue.Equals(RegSubkeyValueLower))
                        {
                            PN1.ENf tmpStruct = new PN1.ENf();
                            tmpStruct.KNN = RegRootKeyStr;
                            tmpStruct.kNE = RegParentKeyName;
                            tmpStruct.qNC = RegCurrentSubkeyName;
                            tmpStruct.uNh = RegSubkeyValueLower;
                            tmpStruct.nNq = RegQueryCurrentSubkeyName;
                            tmpStruct.uN3 = EUU.rUw.eDbType.Registry;
                            // Marked as a value-data match and carrying the expected data and
                            // query name, so later handling can tell it apart from a plain value
                            // match.
                            tmpStruct.CXD = EUU.rUw.eScanArea.RegistryValueData;
                            tmpStruct.mNz = true;
                            string RegFullName = Pqc.Uum(registryEntry);
                            if (LqX.Contains(tmpStruct))
                            {
                                tmpStruct = null;
                                return FindResult;
                            }

                            qYz(entry.wEU(), ref tmpStruct);
                            if (tmpStruct.hNH != EUU.rUw.eActionType.Skipped)
                            {
                                if (this.OYj(ref Hqb, RegFullName, tmpStruct))
                                {
                                    this.bdM(FdF() + 1);
                                    tA6++;
                                    if ((TAc != null)) TAc(tA6, ref tmpStruct, RegFullName);
                                    LqX.Add(tmpStruct);
                                }
                            }
                            tmpStruct = null;
                            // As with plain values, the result records that the data matched,
                            // whether or not the item was finally reported.
                            FindResult = EUU.rUw.eDetectedRegistryType.RegistryValueData;
                        }

                    }
                }
            }
            catch (System.Exception ekq)
            {
                Pqc.g5Q(string.Format("cScanEngine|FindRegistryInDatabase()|outer exception:{0}", ekq.Message));

            }
            finally
            {
                // The opened key is released in every case, including early returns from the
                // duplicate checks.
                if (regRootKey != null)
                {
                    regRootKey.Close();
                    regRootKey = null;
                }
                if (parts != null)
                {
                    parts = null;
                }
                RegRootKeyStr = null;
                RegParentKeyName = null;
                RegCurrentSubkeyName = null;
                RegQueryCurrentSubkeyName = null;
                RegSubkeyValueLower = null;
            }
            return FindResult;
        }
        #endregion
        #endregion

    }

}
