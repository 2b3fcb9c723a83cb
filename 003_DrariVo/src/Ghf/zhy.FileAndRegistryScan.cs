using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace MalwareScan
{
    public partial class zhy
    // Cls:hugeScanEngine  base ScannerEngine
    {
        #region functions
        ScanResults.UiT jHt<TSignature>(ScanResults.UiT result, ulong signature, pee.pex.eDbType dbType, pee.pex.eScanArea scanArea, hxy.oxb<TSignature> signatureEntry)
        {
            DE8T<TSignature> match = new DE8T<TSignature>();
            match.QE8e = result;
            bool found = false;
            match.QE8e.V5g = scanArea;
            ScanResults.UiT existing = null;
            // A positive Id on the result wins. Otherwise the level comes from the entry, so
            // signatureEntry must not be null unless Id is above zero.
            int level = match.QE8e.Id > 0 ? match.QE8e.Id : signatureEntry.Vxu();
            // XoJ takes the field by ref and may replace the result object, so later steps read
            // match.QE8e rather than result.
            XoJ(level, ref match.QE8e);

            if (match.QE8e.Bio == pee.pex.eActionType.Skipped) {
                return existing;
            }
            if (wkC.gk2.SkipFixListFiles && null != EAw && EAw.Count(match.yE8r) > 0)
            {
                System.Diagnostics.Trace.Write(string.Format("returning as {0} file already added in dFilesFixFoundItems", match.QE8e.lii));
                return existing;
            }
            // hHk returns false when an equal item is already in the folder results, and that
            // earlier item is returned so the caller can reuse its data. Every other exit returns
            // null.
            if (!hHk(match.QE8e, signature, dbType, out existing))
            {
                System.Diagnostics.Trace.Write(string.Format("returning as {0} file already added in folder scan", match.QE8e.lii));
                return existing;
            }
            if (dbType.Equals(pee.pex.eDbType.Md5)) {
                found = roV<ulong>(ref pAe, signature, match.QE8e);
            }
            else if ( dbType.Equals(pee.pex.eDbType.FilePaths)) {
                found = roV<ulong>(ref PAC, signature, match.QE8e);
            }
            else if ( dbType.Equals(pee.pex.eDbType.FileSignature)) {
                found = roV<ulong>(ref hA2, signature, match.QE8e);
            }
            else if ( dbType.Equals(pee.pex.eDbType.Folders)) {
                // A folder match is kept only if KHG allows it after pruning the other result
                // sets.
                if (found = roV<ulong>(ref AAB, signature, match.QE8e)) {
                    // Check for duplicate found item already found in results
                    found = KHG(match.QE8e, signature);
                }
            }
            if (found) {  // Incase we have a match lets update UI
                if (scanArea == pee.pex.eScanArea.Memory) {
                    // The counter is raised before the callback, so the first match reports 1.
                    LA1++;
                    if (SAA != null)
                    {
                        SAA.Invoke(LA1, ref match.QE8e, signature);
                    }
                }
                else if (scanArea == pee.pex.eScanArea.FileSystem) {
                    tAO++;
                    if (lA7 != null)
                    {                        
                        lA7.Invoke(tAO, ref match.QE8e, signature);
                    }                    
                }
            }
            return existing;
        }
        /// <summary>
        /// Overview : Removes the given result from the file path, md5 and signature results
        /// and reports whether it may be kept in the folder results.
        /// </summary>
        /// <param name="result">OThreatResult : found item</param>
        /// <param name="signature">ulong : signature</param>
        /// <returns></returns>
        public bool KHG(ScanResults.UiT result, ulong signature)
        {
            HE8C duplicateCheck = new HE8C();
            duplicateCheck.vE8V = result;
            duplicateCheck.SE8B = true;

            // If a rebuild throws, dictionaries rebuilt before it stay replaced, later ones stay
            // untouched, and SE8B is returned as it stood at that point.
            try
            {
                bE8R selector = new bE8R();
                selector.YE8J = duplicateCheck;
                selector.uE81 = selector.YE8J.wE82;

                if (PAC != null)
                {
                    // ToDictionary builds new dictionaries and replaces the fields, running the
                    // selector once per entry. The selectors can change SE8B, which is what this
                    // method returns. Code still holding the old dictionary objects keeps their
                    // old contents.
                    this.PAC = PAC.ToDictionary(s => s.Key, selector.sE8w);
                }
                if (pAe != null)
                {
                    this.pAe = pAe.ToDictionary(s => s.Key, selector.nE8v);
                }
                if (hA2 != null)
                {
                    this.hA2 = hA2.ToDictionary(s => s.Key, selector.kE8m);
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("CheckForDuplicateFileInFolderResults() | " + ex.Message);
            }            
            return duplicateCheck.SE8B;
        }
        public bool hHk(ScanResults.UiT result, ulong signature, pee.pex.eDbType dbType, out ScanResults.UiT existing)
        {
            TE80 matcher = new TE80();
            matcher.KE8F = result;
            bool isNew = true;
            existing = null;
            try
            {
                switch (dbType)
                {
                    case pee.pex.eDbType.Folders:
                    case pee.pex.eDbType.Md5Path:
                    case pee.pex.eDbType.Signature:
                        if (AAB != null)
                        {
                            // Only these three types are looked up in the folder results. For
                            // every other type, or when AAB is null, the item counts as new.
                            existing = AAB.Values.SelectMany(s => s).FirstOrDefault(matcher.iE8K);
                            isNew = existing == null;
                        }
                        break;
                    case pee.pex.eDbType.Md5:
                        break;
                    case pee.pex.eDbType.FilePaths:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("CheckForDuplicateFileInFolderResults() | " + ex.Message);
            }
            
            // If the lookup throws, existing stays null and the item counts as new.
            return isNew;
        }
        //scans a single file
        public void ScanFile(FileInfo sFile, string PathIfFileIsCompressed)
        {
            try {
                // Polls every 200 ms while paused. The stop flag is checked after the pause ends,
                // so a stop requested during a pause still takes effect.
                while (lXc()) {
                    System.Threading.Thread.Sleep(200);
                }
                if (hG8)
                    return;
                try {
                    // check if the path is network path, skip such cases
                    if (wkC.gk2.NetworkScanPaths.Length == 0 && EngineInterop.SystemCalls.IsNetworkPath(Path.Combine(sFile.DirectoryName, sFile.Name)))
                        return;
                }
                catch (Exception ex)
                {
                    ltt.nKb(string.Format("Error in {0} - ScanFileSystem |PathIsNetworkPath|{1} file : {2}", this, ex.Message, sFile));
                    return;
                }
                // If this is a filter based scan like for example,
                // Skip files with extension = .exe
                // Then dl not scan this file type
                if (!string.IsNullOrEmpty(MGg) && !Regex.IsMatch(sFile.Name, MGg, RegexOptions.IgnoreCase))
                    return;
                if (!string.IsNullOrEmpty(EG9) && Regex.IsMatch(sFile.Name, EG9, RegexOptions.IgnoreCase))
                    return;                
                // The archive is extracted and its contents scanned, but the archive file itself
                // is still scanned below. For a nested archive the outer archive path is passed
                // on, so every result shows the outermost path.
                if ((TXD() || wkC.gk2.nG9.ScanType == pee.pex.eScanType.ContextMenuScan) && Regex.IsMatch(sFile.Name, wkC.gk2.ArchiveNamePattern, RegexOptions.IgnoreCase)) {                    
                    if (string.IsNullOrEmpty(PathIfFileIsCompressed)) {
                        MHc(sFile.FullName, sFile.FullName);
                    }
                    else {
                        MHc(sFile.FullName, PathIfFileIsCompressed);
                    }
                }

                EAq++;
                ulong signatureValue = 0;
                ScanResults.UiT oThreatResult = new ScanResults.UiT();

                if (sFile.Exists) {
                    pee.pex.eDbType dbType;
                    hxy.oxb<ulong> signature = null;
                    if (MoI(sFile.FullName, ref oThreatResult, out signatureValue, out dbType, PathIfFileIsCompressed, out signature)) {
                        jHt<ulong>(oThreatResult, signatureValue, dbType, pee.pex.eScanArea.FileSystem, signature);
                    }
                    else if (ltt.q0z(sFile.FullName)) {
                        string targetPath = ltt.GetShortcutTarget(sFile.FullName);
                        if (!string.IsNullOrEmpty(targetPath)) {
                            if (!File.Exists(targetPath))
                                return;
                            if (EngineInterop.SystemCalls.IsNetworkPath(targetPath)) {
                                return;
                            }

                            ulong targetSignatureValue = 0;
                            ScanResults.UiT oThreatResult2 = new ScanResults.UiT();

                            pee.pex.eDbType targetDbType;
                            hxy.oxb<ulong> targetSignature = null;
                            if (MoI(targetPath, ref oThreatResult2, out targetSignatureValue, out targetDbType, PathIfFileIsCompressed, out targetSignature)) {
                                ScanResults.UiT existingFile = null;
                                // A non-null value means the target was already recorded. Its data
                                // is copied onto a new result for the file's own path, which is
                                // then recorded under its own key.
                                existingFile = jHt<ulong>(oThreatResult2, targetSignatureValue, targetDbType, pee.pex.eScanArea.FileSystem, targetSignature);
                                if (existingFile != null) {
                                    oThreatResult = new ScanResults.UiT(sFile.FullName, existingFile.Ria, existingFile.Value3, sFile.FullName, existingFile.DbType, pee.pex.ePackedType.NotPacked);
                                    oThreatResult.Value4 = existingFile.Value4;
                                    oThreatResult.Id = existingFile.Id;
                                    switch (oThreatResult.DbType) {
                                        case pee.pex.eDbType.Folders:
                                            // This key must be built exactly as in vHi (lowercase,
                                            // KtA.g1Q, Encoding.Default bytes, GYa with seed 0),
                                            // or the same folder would get a different key.
                                            // Encoding.Default is the ANSI code page, so paths
                                            // with non-ASCII characters hash differently under
                                            // different code pages.
                                            string lowerPath = oThreatResult.lii.ToLower();
                                            KtA.Normalize(ref lowerPath);                                            
                                            byte[] pathBytes = Encoding.Default.GetBytes(lowerPath);
                                            targetSignatureValue = MachineIdentity.Hashing.Crc64.Compute(0, pathBytes);
                                            pathBytes = null; break;
                                        case pee.pex.eDbType.Md5:
                                              break;
                                        case pee.pex.eDbType.FilePaths:
                                              break;
                                        case pee.pex.eDbType.Md5Path:
                                            // Convert.ToUInt64 throws FormatException when Ria or
                                            // rih is not a decimal number, and the outer handler
                                            // only logs it.
                                            targetSignatureValue = Convert.ToUInt64(existingFile.Ria);
                                            break;
                                        case pee.pex.eDbType.Signature:
                                            targetSignatureValue = Convert.ToUInt64(existingFile.Value3);
                                            break;
                                        default:
                                            break;
                                    }
                                    jHt<ulong>(oThreatResult, targetSignatureValue, oThreatResult2.DbType, pee.pex.eScanArea.FileSystem, targetSignature);
                                }
                                else {
                                    // The target was newly recorded by the call above, so the
                                    // file's own path is recorded as well, using the target's
                                    // value and type.
                                    oThreatResult = new ScanResults.UiT(sFile.FullName, oThreatResult2.Ria, oThreatResult2.Value3, sFile.FullName, oThreatResult2.DbType, pee.pex.ePackedType.NotPacked);
                                    oThreatResult.Value4 = oThreatResult2.Value4;
                                    jHt<ulong>(oThreatResult, targetSignatureValue, oThreatResult2.DbType, pee.pex.eScanArea.FileSystem, targetSignature);
                                }
                            }
                        }
                    }
                }
                // vHi, DHz and WoP also increment EAq, so these thresholds count every scanned
                // item. A collection runs when the shared count reaches 5000, 10000 and so on, and
                // progress is reported at 108, 216 and so on. The early returns above skip both
                // steps for that file.
                if (EAq % 5000 == 0)
                    System.GC.Collect();
                if (EAq % 108 == 0 && null != ScanProgress) {
                    if (null == pAg)
                        pAg = new ProgressReports.ProgressReport();

                    pAg.SetMessage(!string.IsNullOrEmpty(PathIfFileIsCompressed) ? PathIfFileIsCompressed : sFile.FullName);
                    pAg.SetShowProgress(false);
                    pAg.SetFullPath(!string.IsNullOrEmpty(PathIfFileIsCompressed) ? PathIfFileIsCompressed : sFile.FullName);
                    pAg.ScanArea = pee.pex.eScanArea.FileSystem;
                    ScanProgress.Invoke(pAg);
                }
                oThreatResult = null;
            }
            catch (UnauthorizedAccessException)
            {
                // Resetting to Normal clears read-only, hidden and system flags. The retry runs
                // only when the attributes read back as exactly Normal. It skips the filters,
                // archive and link handling, the EAq count and the progress step. The original
                // attributes are put back afterwards, and exceptions from these steps are logged.
                FileAttributes? originalAttributes = null;
                try
                {
                    originalAttributes = File.GetAttributes(sFile.FullName);
                    File.SetAttributes(sFile.FullName, FileAttributes.Normal);
                    if (File.GetAttributes(sFile.FullName) == FileAttributes.Normal)
                    {
                        ulong signatureValue = 0;
                        ScanResults.UiT oThreatResult = new ScanResults.UiT();

                        pee.pex.eDbType dbType;
                        hxy.oxb<ulong> signature = null;
                        if (MoI(sFile.FullName, ref oThreatResult, out signatureValue, out dbType, PathIfFileIsCompressed, out signature))
                        {
                            jHt<ulong>(oThreatResult, signatureValue, dbType, pee.pex.eScanArea.FileSystem, signature);
                        }                    
                    }
                }
                catch (Exception ex)
                {
                    ltt.nKb(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, ex.Message, sFile.Name));
                }
                finally
                {
                    if (originalAttributes.HasValue)
                    {
                        try
                        {
                            File.SetAttributes(sFile.FullName, originalAttributes.Value);
                        }
                        catch (Exception ex)
                        {
                            ltt.nKb(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, ex.Message, sFile.Name));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb(string.Format("Error in {0} - ScanFileSystem {1} file : {2}", this, ex.Message, sFile.Name));
            }
        }
        //scans the files of a folder and its sub folders
        public void PHf(DirectoryInfo directory, string compressedPath, bool scanSubFolders = true)
        {
            try {
                try {
                    if (directory.Exists) {
                        int countBefore = slb();
                        FileInfo[] files = directory.GetFiles();
                        for (int i = 0; i < files.Length; i++)
                        {
                            FileInfo sFile = files[i];
                            ScanFile(sFile, compressedPath);
                        }
                        // If any file in this folder produced a result (slb grew, say from 12 to
                        // 13), subfolders are scanned even when the caller passed scanSubFolders
                        // false.
                        if (slb() > countBefore)
                            scanSubFolders = true;
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    ltt.nKb("ScanFileSystem()|UnauthorizedAccessException|" + ex.Message);
                }
                catch (Exception ex) {
                    ltt.nKb("ScanFileSystem()|" + ex.Message);
                }
                if (scanSubFolders) {
                    var subDirectories = directory.GetDirectories();
                    for (int i = 0; i < subDirectories.Length; i++) {
                        DirectoryInfo subDirectory = subDirectories[i];
                        try {
                            QE8p folder = new QE8p();
                            while (lXc()) {
                                System.Threading.Thread.Sleep(200);
                            }
                            if (hG8)
                                return;
                            folder.NE89 = subDirectory.FullName.ToLower();
                            // BinarySearch needs eGD and zGH sorted with the default comparer on
                            // lowercase paths. On an unsorted list a whitelisted folder may be
                            // missed.
                            if (eGD.BinarySearch(folder.NE89) > -1 || zGH.BinarySearch(folder.NE89) > -1) // Directory name is in white list directories list so skip!
                                continue;
                            if (PGd.Where(folder.LE8g).Count() > 0)
                                continue;
                            // Any folder whose full path contains "microsoft" is skipped, wherever
                            // that text appears in the path.
                            if (folder.NE89.ToLower().Contains("microsoft"))
                                continue;
                            // vHi returns true when the folder itself matched. DHz has then
                            // scanned all of it, so it is not walked again here.
                            if (!vHi(folder.NE89)) {
                                bool scanChildren = true;

                                // Children are walked only when oED9 holds and rEDl does not, and
                                // then not below Program Files or the System folder. Otherwise
                                // only the subfolder's own files are scanned, unless they produce
                                // a result.
                                if (wkC.gk2.Sq21.VqVN()
                                    && (!wkC.gk2.Sq21.Expired())) {
                                    if (folder.NE89.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).ToLower()) ||
                                        directory.FullName.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles).Replace(" (x86)", "").ToLower()) ||
                                        folder.NE89.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System).ToLower())) {
                                        scanChildren = false;
                                    }
                                }
                                else {
                                    scanChildren = false;
                                }
                                // Junctions and symbolic links are not entered, so the walk cannot
                                // loop or leave the tree.
                                if (!((subDirectory.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint))
                                    PHf(subDirectory, compressedPath, scanChildren);
                                folder.NE89 = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            ltt.nKb("ScanFileSystem()|" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex) {
                ltt.nKb("ScanFileSystem()|" + ex.Message);
            }
        }
        //scans a folder for bad files
        public bool vHi(string certFilesPathForSearch)
        {
            if (hG8)
                return false;
            if (wkC.gk2.LookUpFoldersByPath) {
                ulong pathHash = 0;
                string lowerPath = certFilesPathForSearch.ToLower();
                KtA.Normalize(ref lowerPath);
                byte[] pathBytes = Encoding.Default.GetBytes(lowerPath);
                pathHash = MachineIdentity.Hashing.Crc64.Compute(0, pathBytes);
                pathBytes = null;
                hxy.oxb<ulong> signature = null;
                // Only folders whose path hash is in KAE count. The whitelist is checked after the
                // hash lookup, so a listed folder is dropped even when its hash matches.
                signature = nHN<ulong>(pathHash, ref KAE);
                if (signature != null) {
                    if ((eGD.Count > 0 && eGD.BinarySearch(certFilesPathForSearch.ToLower()) > -1) || (zGH.Count > 0 && zGH.BinarySearch(certFilesPathForSearch.ToLower()) > -1)) // Directory name is in white list directories list so skip!
                        return false;
                    ScanResults.UiT folderResult = new ScanResults.UiT();
                    folderResult.lii = certFilesPathForSearch;
                    folderResult.DbType = pee.pex.eDbType.Folders;
                    folderResult.DisplayValue = certFilesPathForSearch;
                    EAq++;
                    jHt<ulong>(folderResult, pathHash, pee.pex.eDbType.Folders, pee.pex.eScanArea.FileSystem, signature);
                    // After the folder is recorded, every file and subfolder under it is reported
                    // through DHz.
                    DHz<ulong>(certFilesPathForSearch, pathHash, signature);
                    return true;
                }
            }
            return false;
        }
        private void MHc(string filePath, string displayPath) {
            try {
                string extractFolder = ltt.SKj(true);
                if (filePath.ToLower().EndsWith(".rar")) {
                    Utk.BackupScan -= NHh; Utk.BackupScan += NHh;
                    if (Utk.ExtractArchive(filePath, extractFolder, string.Empty)) {
                        PHf(new DirectoryInfo(extractFolder), displayPath, true);
                    }
                    // The extraction folder is removed whether or not extraction succeeded. A
                    // failed delete is only logged.
                    System.IO.Directory.Delete(extractFolder, true);
                }
                else {
                    ttG.ProgressChanged -= vHQ; ttG.ProgressChanged += vHQ;
                    if (ttG.ExtractArchive(filePath, extractFolder, string.Empty, string.Empty)) {
                        // displayPath is passed on so that results found inside the archive point
                        // to the archive, not to the temporary folder.
                        PHf(new DirectoryInfo(extractFolder), displayPath, true);
                    }
                    System.IO.Directory.Delete(extractFolder, true);
                }
                extractFolder = string.Empty;
            }
            catch (Exception ex) {
                ltt.nKb(string.Format("ScanCompressedFiles{0}|error:{1}", filePath, ex.Message));
            }            
        }
        void vHQ(object sender, ProgressReports.ProgressReport e) {
            if (ScanProgress != null)
            {
                ScanProgress.Invoke(e);
            }
        }
        public void NHh(ProgressReports.ProgressReport e) {
            if (ScanProgress != null)
            {
                ScanProgress.Invoke(e);
            }
        }    
        /// <summary>
        /// SCAN FOLDERS USING SIGNATURE
        /// </summary>
        public void DHz<TSignature>(string folderPath, ulong signature, hxy.oxb<TSignature> signatureEntry)
        {
            try
            {
                string[] files = Directory.GetFiles(folderPath);
                for (int i = 0; i < files.Length; i++)
                {
                    string sFile = files[i];
                    try
                    {
                        // IGL and PGd are searched with lowercase paths and must be sorted the
                        // same way for BinarySearch.
                        if (IGL.BinarySearch(sFile.ToLower()) > -1 ||
                            PGd.BinarySearch(sFile.ToLower()) > -1)
                            continue;
                        // Unlike ScanFile, these filters are matched against the full path and are
                        // case-sensitive.
                        if (!string.IsNullOrEmpty(MGg) && !Regex.IsMatch(sFile, MGg))
                            continue;
                        if (!string.IsNullOrEmpty(EG9) && Regex.IsMatch(sFile, EG9))
                            continue;
                        ScanDll.cScanFile cScanFile = new ScanDll.cScanFile();
                        cScanFile.FileName = sFile;
                        ScanDll.eScanResult sres = cScanFile.ScanFile();
                        ScanResults.UiT oThreatResult = new ScanResults.UiT();
                        ulong signatureValue = signature;
                        oThreatResult.lii = sFile;
                        oThreatResult.DisplayValue = sFile;
                        // Files that ScanDll flags keep their own MD5 or signature value and type.
                        // All other files are reported as FilePaths under the folder's signature.
                        if ( sres == ScanDll.eScanResult.eBad) {
                            oThreatResult.Ria = cScanFile.Md5Signature.ToString();
                            oThreatResult.Value3 = cScanFile.Signature.ToString();
                            oThreatResult.DbType = (cScanFile.SignatureType == ScanDll.eSignatureType.eMd5Signature ? pee.pex.eDbType.Md5Path : pee.pex.eDbType.Signature);
                            signatureValue = cScanFile.SignatureType == ScanDll.eSignatureType.eMd5Signature ? cScanFile.Md5Signature : cScanFile.Signature;
                        }
                        else {
                          oThreatResult.DbType = pee.pex.eDbType.FilePaths;
                        }
                        oThreatResult.Value4 = ltt.GetMd5(sFile);
                        oThreatResult.IsPresent = false;
                        EAq++;
                        // Every item is recorded with dbType Folders, so it goes through the
                        // folder duplicate check and KHG.
                        jHt<TSignature>(oThreatResult, signatureValue, pee.pex.eDbType.Folders, pee.pex.eScanArea.FileSystem, signatureEntry);
                        oThreatResult = null;
                        cScanFile = null;
                    }
                    catch (Exception ex)
                    {
                        ltt.nKb(string.Format("Error in {0} - ScanFolderRecursive {1} file : {2}", this, ex.Message, sFile));
                    }
                }
                var subDirectories = Directory.GetDirectories(folderPath);
                for (int i = 0; i < subDirectories.Length; i++) {
                    var subDirectory = subDirectories[i];
                    // Whitelisted subfolders are neither reported nor walked. Every other
                    // subfolder is reported as a folder result and then scanned the same way.
                    if (eGD.BinarySearch(subDirectory.ToLower()) > -1 || zGH.BinarySearch(subDirectory.ToLower()) > -1)   // Directory name is in white list directories list so skip
                        continue;
                    ScanResults.UiT folderResult = new ScanResults.UiT();
                    folderResult.lii = subDirectory;
                    folderResult.DbType = pee.pex.eDbType.Folders;
                    folderResult.IsPresent = false;
                    jHt<TSignature>(folderResult, signature, pee.pex.eDbType.Folders, pee.pex.eScanArea.FileSystem, signatureEntry);
                    folderResult = null;
                    DHz<TSignature>(subDirectory, signature, signatureEntry);
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("cScanEngine()|ScanFolderRecursive()|exception:" + ex.Message);
            }
        }
        #region Registry
        //main function to scan Windows System Registry
        public void ScanWindowsRegistry()
        {
            try
            {
                // SAu exists only for one registry scan. The finally block clears it even when the
                // scan stops or throws.
                if (SAu == null)
                    SAu = new List<ScanResults.UiT>();
                System.GC.Collect();
                foreach (var registrySignature in GA5)
                {
                    try
                    {
                        while (lXc()) {
                            System.Threading.Thread.Sleep(200);
                        }
                        if (hG8)
                            return;
                        foreach (var item in registrySignature.YxI())
                        {
                            while (lXc()) {
                                System.Threading.Thread.Sleep(200);
                            }
                            if (hG8)
                                return;
                            zAm++;
                            EAq++;
                            // zAm counts registry items only, so a collection runs every 5000 of
                            // them, apart from the shared EAq count.
                            if (zAm % 5000 == 0)
                                System.GC.Collect();
                            // OoE runs before Go5 for each item.
                            OoE<String>(item, registrySignature);
                            FindRegistryInDatabase<String>(item, registrySignature);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error abandons the remaining items of this signature only. The next
                        // signature is still scanned.
                        ltt.nKb("cScanEngine()|ScanWindowsRegistry()|inner|exception:" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ltt.nKb("cScanEngine()|ScanWindowsRegistry()|exception:" + ex.Message);
            }
            finally {
                if (SAu != null) {
                    SAu.Clear();
                    SAu = null;
                }
            }
        }
        #endregion
        #endregion
    }
}
