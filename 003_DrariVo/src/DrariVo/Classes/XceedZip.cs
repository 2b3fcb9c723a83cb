/*
 * Wraps the Xceed Zip library to build a zip archive from a single file or a whole folder, to take
 * one entry out of an archive, and to pass full-archive extraction to ExtractFiles.Extract. Source
 * and destination paths, password, compression level and the delete-after-zip flag live on the
 * instance. The shorter overloads fill missing arguments from these fields and then call the full
 * CreateArchive or ExtractArchiveFile. In the archive methods, failures are caught, passed to
 * Log.PC0 and returned as false. During single-entry extraction, byte progress goes to handlers
 * added through AddProgressHandler, and setting Aborted makes the next progress callback throw to
 * stop the work.
 */
using System;
using System.IO;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;

namespace DrariVo.Classes
{
	public partial class XceedZip
	{
		/// <summary>
		/// Only read and written through GetIsBusy and SetIsBusy; nothing in this class sets it on
		/// its own.
		/// </summary>
		private bool isBusy;

		private string sourcePath;

		private string destinationPath;

		private string password;

		/// <summary>
		/// Read by the four-argument CreateArchive after zipping; the overload taking a bool
		/// changes it only for one call.
		/// </summary>
		private bool deleteSourceAfterZip;

		/// <summary>
		/// Also reachable through SetAborted; it is checked after every byte-progress callback,
		/// where true becomes an ApplicationException. Only the constructor resets it, so after an
		/// abort it stays true until a caller clears it.
		/// </summary>
		public bool Aborted;

		private CompressionLevel compressionLevel;

		/// <summary>
		/// Multicast delegate that receives progress reports; it is changed only through the
		/// compare-and-swap loops below, so concurrent subscribers don't overwrite each other.
		/// </summary>
		private OqoE progressHandler;

		public wCA.pCB Log;

            public bool GetAborted()
        {
            bool 
			result = Aborted;
            return result;
        }

        public void SetAborted(bool aborted)
        {
            Aborted = aborted;
        }

        /// <summary>
        /// Lock-free add: the handler is combined with the last seen delegate, and the result is
        /// published only if the field still holds that delegate. If another thread changed it in
        /// the meantime, CompareExchange returns the newer value and the loop retries with it.
        /// </summary>
        public void AddProgressHandler(OqoE handler)
        {
            OqoE current = progressHandler;
            OqoE previous;
            do
            {
                previous = current;
                OqoE value = (OqoE)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref progressHandler, value, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Same retry loop as AddProgressHandler but with Delegate.Remove; removing the last
        /// handler sets the field to null, and removing one never added leaves the list as it was.
        /// </summary>
        public void RemoveProgressHandler(OqoE handler)
        {
            OqoE current = progressHandler;
            OqoE previous;
            do
            {
                previous = current;
                OqoE value = (OqoE)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref progressHandler, value, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Log is created before the try so the catch can report a failed license assignment; the
        /// constructor still completes with the defaults set above.
        /// </summary>
        public XceedZip()
		{
			sourcePath = string.Empty;
			destinationPath = string.Empty;
			password = string.Empty;
			Aborted = false;
			compressionLevel = CompressionLevel.Normal;
			Log = new wCA.pCB();
			try
			{
				Xceed.Zip.Licenser.LicenseKey = "<XCEED_ZIP_LICENSE_KEY>";
				compressionLevel = CompressionLevel.Normal;
			}
			catch (Exception ex)
			{
				Log.PC0($"cXceedZip|cXceedZip()|error :{ex.Message}");
			}
		}

            public bool GetIsBusy()
        {
            bool 
			result = isBusy;
            return result;
        }

        public void SetIsBusy(bool busy)
        {
            isBusy = busy;
        }

        public string GetSourcePath()
        {
            string 
			result = sourcePath;
            return result;
        }

        public void SetSourcePath(string path)
        {
            sourcePath = path;
        }

        public string GetDestinationPath()
        {
            string 
			result = destinationPath;
            return result;
        }

        public void SetDestinationPath(string path)
        {
            destinationPath = path;
        }

        public string Password
        {
            get
            {
                string 
			result = password;
                return result;
            }
            set
            {
                password = value;
            }
        }

            public CompressionLevel GetCompressionLevel()
        {
            CompressionLevel 
			result = compressionLevel;
            return result;
        }

        public void SetCompressionLevel(CompressionLevel level)
        {
            compressionLevel = level;
        }

            public bool GetDeleteSourceAfterZip()
        {
            bool 
			result = deleteSourceAfterZip;
            return result;
        }

        public void SetDeleteSourceAfterZip(bool deleteSource)
        {
            deleteSourceAfterZip = deleteSource;
        }

        /// <summary>
        /// Uses destinationPath as the zip file and sourcePath as what to pack, together with the
        /// stored level and password.
        /// </summary>
        public bool CreateArchive()
        {
            bool 
			result = CreateArchive(destinationPath, sourcePath, compressionLevel, password);
            return result;
        }

        public bool CreateArchive(string zipFile, string source)
        {
            bool 
			result = CreateArchive(zipFile, source, compressionLevel, password);
            return result;
        }

        /// <summary>
        /// The flag holds for this call only; the instance gets its earlier value back after it.
        /// </summary>
        public bool CreateArchive(string zipFile, string source, bool deleteSource)
        {
            bool keptDelete = deleteSourceAfterZip;
            deleteSourceAfterZip = deleteSource;
            bool 
			result = CreateArchive(zipFile, source, compressionLevel, password);
            // The four-argument overload catches its own exceptions, so it returns normally and
            // this restore is reached.
            deleteSourceAfterZip = keptDelete;
            return result;
        }

        public bool CreateArchiveWithPassword(string zipFile, string source, string archivePassword)
        {
            bool 
			result = CreateArchive(zipFile, source, compressionLevel, archivePassword);
            return result;
        }

        public bool CreateArchiveWithLevel(string zipFile, string source, CompressionLevel level)
        {
            bool 
			result = CreateArchive(zipFile, source, level, password);
            return result;
        }

        /// <summary>
        /// Returns true only after zipping and any requested deletion have both finished; an
        /// exception at any step, including deletion after the archive was written, is logged and
        /// gives false.
        /// </summary>
        public bool CreateArchive(string zipFile, string source, CompressionLevel level, string archivePassword)
        {
            bool 
			result = false;
            try
            {
                DiskFile diskFile = new DiskFile(zipFile);
                ZipArchive zipArchive = new ZipArchive(diskFile);
                ZipEvents zipEvents = new ZipEvents();
                // Xceed's work folder is a Temp subfolder of the path returned by wCA.pCB.Hj9(),
                // created on first use.
                string text = Path.Combine(wCA.pCB.Hj9(), "Temp");
                if (!Directory.Exists(text))
                {
                    Directory.CreateDirectory(text);
                }
                DiskFolder tempFolder = new DiskFolder(text);
                zipArchive.TempFolder = tempFolder;
                zipArchive.DefaultCompressionLevel = level;
                zipArchive.DefaultEncryptionPassword = archivePassword;
                string sourceFolder = string.Empty;
                string filter = string.Empty;
                bool recursive = false;
                // Example: an existing file C:\data\a.txt gives folder C:\data, filter a.txt and
                // no recursion; any other path, such as C:\data, is treated as a folder and packed
                // whole with filter *.* and recursion.
                if (File.Exists(source))
                {
                    filter = Path.GetFileName(source);
                    sourceFolder = Path.GetDirectoryName(source);
                }
                else
                {
                    filter = "*.*";
                    sourceFolder = source;
                    recursive = true;
                }
                DiskFolder diskFolder = new DiskFolder(sourceFolder);
                // The two booleans are the recursion flag and true to replace entries already in
                // the archive; the filter limits which files are copied.
                diskFolder.CopyFilesTo(zipEvents, "Zipping", zipArchive, recursive, true, new object[1] { filter });
                if (diskFolder != null)
                {
                    diskFolder = null;
                }
                if (diskFile != null)
                {
                    diskFile = null;
                }
                if (zipArchive != null)
                {
                    zipArchive = null;
                }
                if (zipEvents != null)
                {
                    zipEvents = null;
                }
                if (tempFolder != null)
                {
                    tempFolder = null;
                }
                // When a single file was zipped, only that file is removed. Otherwise the source
                // folder is removed.
                if (deleteSourceAfterZip)
                {
                    if (!recursive)
                    {
                        // Clearing the attributes first lets File.Delete remove a read-only file,
                        // which it would otherwise refuse.
                        File.SetAttributes(source, FileAttributes.Normal);
                        File.Delete(source);
                    }
                    else if (Directory.Exists(sourceFolder))
                    {
                        try
                        {
                            DirectoryInfo directoryInfo = new DirectoryInfo(sourceFolder);
                            // Only the folder's own attributes are cleared before the recursive
                            // delete removes it with all of its contents.
                            directoryInfo.Attributes = FileAttributes.Normal;
                            directoryInfo.Delete(recursive: true);
                            directoryInfo = null;
                        }
                        catch (Exception)
                        {
                            // If the folder could not be removed, each file directly in it, not in
                            // its subfolders, is passed to AqsZ.LqsN.pqsV instead; an exception
                            // here reaches the outer catch, so the call returns false.
                            DirectoryInfo directoryInfo2 = new DirectoryInfo(sourceFolder);
                            directoryInfo2.Attributes = FileAttributes.Normal;
                            FileInfo[] files = directoryInfo2.GetFiles();
                            foreach (FileInfo fileInfo in files)
                            {
                                AqsZ.LqsN.pqsV(fileInfo.FullName);
                            }
                            directoryInfo2 = null;
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.PC0($"CreateArchive({source})|exception: {ex.Message}");
            }
            return result;
        }

        /// <summary>
        /// The report is built only when a handler is subscribed; a failure while building it or
        /// inside a handler is logged and does not stop the work.
        /// </summary>
        private void OnByteProgression(object sender, ByteProgressionEventArgs e)
        {
            try
            {
                if (progressHandler != null)
                {
                    hEj.PEC pEC = new hEj.PEC();
                    pEC.aEf((int)e.AllFilesBytes.Total);
                    pEC.cEv((int)e.AllFilesBytes.Processed);
                    pEC.ScanArea = pee.pex.eScanArea.FileSystem;
                    pEC.REJ(e.CurrentItem.Name);
                    // The text comes from the resource string IDS_UNCOMPRESS, formatted with the
                    // current item's hosted full name and the overall percent.
                    pEC.PEn(string.Format(vqdk.IqdW.LoadString("IDS_UNCOMPRESS"), e.CurrentItem.HostedFullName, e.AllFilesBytes.Percent));
                    progressHandler(this, pEC);
                }
            }
            catch (Exception ex)
            {
                Log.PC0($"oEvents_ByteProgression()|exception:{ex.Message}");
            }
            // This check is outside the try so the catch above cannot swallow the abort exception;
            // it runs even when no handler is subscribed.
            if (Aborted)
            {
                throw new ApplicationException("The user aborted the operation.");
            }
        }

        /// <summary>
        /// Unlike the parameterless CreateArchive, sourcePath here is the archive and
        /// destinationPath the target, and every entry is matched with *.*.
        /// </summary>
        public bool ExtractArchive()
        {
            bool 
			result = ExtractArchive(sourcePath, destinationPath, "*.*", password);
            return result;
        }

        /// <summary>
        /// All the work is done by ExtractFiles.Extract; here only an exception it throws is
        /// handled, logged and turned into false.
        /// </summary>
        public bool ExtractArchive(string archiveFile, string destination, string filter, string archivePassword)
        {
            bool 
			result = false;
            try
            {
                ExtractFiles.Extract extract = new ExtractFiles.Extract();
                result = extract.ExtractArchive(archiveFile, destination, filter, archivePassword);
                extract = null;
            }
            catch (Exception ex)
            {
                Log.PC0($"ExtractArchive()|forFile:|{archiveFile}|exception:{ex.Message}");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Defaults: the archive is kept even if it becomes empty, and the entry is moved, so it is
        /// removed from the archive after extraction.
        /// </summary>
        public bool ExtractArchiveFile(string zipFile, string destinationFolder, string destinationFileName, string entryName, string archivePassword)
        {
            bool 
			result = ExtractArchiveFile(zipFile, destinationFolder, destinationFileName, entryName, archivePassword, false, true);
            return result;
        }

        public bool ExtractArchiveFile(string zipFile, string destinationFolder, string destinationFileName, string entryName, string archivePassword, bool deleteArchiveIfEmpty, bool moveEntry)
        {
            bool 
			result = false;
            try
            {
                DiskFile diskFile = new DiskFile(zipFile);
                ZipArchive zipArchive = new ZipArchive(diskFile);
                // A null or empty password leaves the archive's default decryption password unset.
                if (!string.IsNullOrEmpty(archivePassword))
                {
                    zipArchive.DefaultDecryptionPassword = archivePassword;
                }
                ZipEvents zipEvents = new ZipEvents();
                // Both handlers are attached before the copy or move so that progress reports and
                // abort checks apply to it; an abort exception that escapes the copy or move lands
                // in this method's catch and gives false.
                zipEvents.DiskRequired += OnDiskRequired;
                zipEvents.ByteProgression += OnByteProgression;
                AbstractFile file = zipArchive.GetFile(entryName);
                // Entries inside an archive subfolder are not extracted, and the method returns
                // false.
                bool isRoot = file.ParentFolder.IsRoot;
                if (isRoot)
                {
                    // Without a file name the entry keeps its own name inside destinationFolder,
                    // with a trailing backslash marking it as a folder; with one, it is written to
                    // that exact path. Existing files are replaced in both cases.
                    if (string.IsNullOrEmpty(destinationFileName))
                    {
                        DiskFolder diskFolder = new DiskFolder(destinationFolder + "\\");
                        if (moveEntry)
                        {
                            file.MoveTo(zipEvents, null, diskFolder, true);
                        }
                        else
                        {
                            file.CopyTo(zipEvents, null, diskFolder, true);
                        }
                        if (diskFolder != null)
                        {
                            diskFolder = null;
                        }
                    }
                    else
                    {
                        DiskFile diskFile2 = new DiskFile(Path.Combine(destinationFolder, destinationFileName));
                        if (moveEntry)
                        {
                            file.MoveTo(zipEvents, null, diskFile2, true);
                        }
                        else
                        {
                            file.CopyTo(zipEvents, null, diskFile2, true);
                        }
                        if (diskFile2 != null)
                        {
                            diskFile2 = null;
                        }
                    }
                    // Only after a root entry was taken out: if no files remain anywhere in the
                    // archive, subfolders included, the zip file itself is deleted.
                    if (deleteArchiveIfEmpty && zipArchive.GetFiles(true, null).Length == 0)
                    {
                        diskFile.Delete();
                    }
                }
                if (diskFile != null)
                {
                    diskFile = null;
                }
                if (zipArchive != null)
                {
                    zipArchive = null;
                }
                if (zipEvents != null)
                {
                    zipEvents = null;
                }
                // A finished call returns true only for root entries, so false alone cannot tell a
                // subfolder entry apart from a logged failure.
                result = isRoot;
            }
            catch (Exception ex)
            {
                Log.PC0($"ExtractArchiveFiles()|forFile:|{zipFile}|exception:{ex.Message}");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Attached to DiskRequired but does nothing when that event is raised.
        /// </summary>
        private void OnDiskRequired(object sender, DiskRequiredEventArgs e)
        {
        }
	}
}
