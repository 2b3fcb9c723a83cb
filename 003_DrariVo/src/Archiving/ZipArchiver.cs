/*
 * Wraps the Xceed zip library to pack a file or folder into an archive, unpack a whole archive,
 * and copy or move one root-level entry out of an archive. Instance fields hold a default archive
 * path, folder, password, compression level and delete flag, and the shorter CreateArchive and
 * ExtractArchive overloads fill missing arguments from them before calling the four-argument
 * versions. Each public operation catches its own exceptions, logs them through Log and returns
 * false instead of throwing. Byte progress and the cancel flag are wired only into
 * ExtractArchiveFile, where each progress event raises ProgressChanged and then checks
 * CancelRequested.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO;

namespace Archiving
{
    public class ZipArchiver
    {
        /// <summary>
        /// Listeners receive a ProgressReport built from the library's byte counts, which cover all
        /// files of the running operation.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, ProgressReports.ProgressReport oProgressEventArg);

        /// <summary>
        /// Default archive path used by the parameterless CreateArchive and ExtractArchive
        /// overloads.
        /// </summary>
        private string zipFilePath = string.Empty; // full path to zip

        private bool enabled = false;

        /// <summary>
        /// Default folder for the parameterless overloads: the source when creating an archive, the
        /// destination when extracting.
        /// </summary>
        private string rootDirectory = string.Empty; // root directory

        /// <summary>
        /// Read by CreateArchive after the copy finishes, so the three-argument overload can switch
        /// it for a single call.
        /// </summary>
        private bool deleteAfterArchive;

        // Progress bar indicator
        public event ProgressEventHandler ProgressChanged;

        private string password = string.Empty;

        /// <summary>
        /// Backs the Cancel property as well. Nothing in this class resets it, so once it is set,
        /// every later extraction through this instance stops at its first progress event.
        /// </summary>
        public bool CancelRequested = false;

        private Xceed.Compression.CompressionLevel compressionLevel = Xceed.Compression.CompressionLevel.Normal;

        public EngineSupport.M0N Log = new EngineSupport.M0N();

        public ZipArchiver()
        {
            try
            {
                // The licence key is set before any archive object is created, because every
                // operation below goes through this library. A failure here is only logged, and
                // construction still completes.
                Xceed.Zip.Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";
                compressionLevel = Xceed.Compression.CompressionLevel.Normal;
            }
            catch (Exception ex)
            {
                Log.nKb(string.Format("cXceedZip|cXceedZip()|error :{0}", ex.Message));
            }
        }

        public bool Cancel
        {
            get => CancelRequested;
            set => CancelRequested = value;
        }

        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public string ZipFilePath
        {
            get => zipFilePath;
            set => zipFilePath = value;
        }

        public string RootDirectory
        {
            get => rootDirectory;
            set => rootDirectory = value;
        }

        public string Password
        {
            get => password;
            set => password = value;
        }

        public Xceed.Compression.CompressionLevel CompressionLevel
        {
            get => compressionLevel;
            set => compressionLevel = value;
        }

        public bool DeleteAfterArchive
        {
            get => deleteAfterArchive;
            set => deleteAfterArchive = value;
        }

        public bool CreateArchive() => CreateArchive(zipFilePath, rootDirectory, compressionLevel, password);

        public bool CreateArchive(string archivePath, string sourcePath) => CreateArchive(archivePath, sourcePath, compressionLevel, password);

        public bool CreateArchive(string archivePath, string sourcePath, bool deleteSource)
        {
            // The flag holds for this call only; the field gets its earlier value back after it.
            bool keptDelete = deleteAfterArchive;
            deleteAfterArchive = deleteSource;

            bool result = CreateArchive(archivePath, sourcePath, compressionLevel, password);
            deleteAfterArchive = keptDelete;
            return result;
        }

        public bool CreateArchive(string archivePath, string sourcePath, string archivePassword) => CreateArchive(archivePath, sourcePath, compressionLevel, archivePassword);

        public bool CreateArchive(string archivePath, string sourcePath, Xceed.Compression.CompressionLevel level) => CreateArchive(archivePath, sourcePath, level, password);

        /// <summary>
        /// Builds the archive in one copy pass and, if deleteAfterArchive is set, removes the
        /// source afterwards. It returns true only when neither step lets an exception reach the
        /// outer catch.
        /// </summary>
        public bool CreateArchive(string archivePath, string sourcePath, Xceed.Compression.CompressionLevel level, string archivePassword)
        {
            bool bResult = false;

            try
            {
                // Always overwrite the archive
                Xceed.FileSystem.DiskFile oNewArchiveDiskFile = new Xceed.FileSystem.DiskFile(archivePath);
                Xceed.Zip.ZipArchive oNewArchive = new Xceed.Zip.ZipArchive(oNewArchiveDiskFile);
                Xceed.Zip.ZipEvents oEvents = new Xceed.Zip.ZipEvents();

                // Library scratch files go to a Temp folder under the program folder, which is
                // created on first use so that TempFolder points to an existing directory.
                string tempFolder = Path.Combine(EngineSupport.M0N.GetProgramFolder(), "Temp");
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }

                Xceed.FileSystem.DiskFolder oTempFolder = new Xceed.FileSystem.DiskFolder(tempFolder);
                oNewArchive.TempFolder = oTempFolder;
                oNewArchive.DefaultCompressionLevel = level;

                // Set even when the password is empty, unlike extraction, which sets a decryption
                // password only when one is given.
                oNewArchive.DefaultEncryptionPassword = archivePassword;

                string sRootPath = string.Empty;
                string sExtension = string.Empty;
                bool bRecursive = false;

                // A path naming an existing file is archived alone. For C:\data\log.txt the root
                // becomes C:\data, the filter is log.txt and the copy is not recursive. Any other
                // path is treated as a folder and copied whole with *.* and its subfolders.
                if (File.Exists(sourcePath))
                {
                    // flat
                    sExtension = Path.GetFileName(sourcePath);
                    sRootPath = Path.GetDirectoryName(sourcePath);
                }
                else
                {
                    // recursive
                    sExtension = "*.*";
                    sRootPath = sourcePath;
                    bRecursive = true;
                }

                Xceed.FileSystem.DiskFolder oSourceFolder = new Xceed.FileSystem.DiskFolder(sRootPath);

                // No handlers are attached to oEvents here, so ProgressChanged is not raised and
                // CancelRequested is not checked while an archive is being created.
                oSourceFolder.CopyFilesTo(oEvents, "Zipping", oNewArchive, bRecursive, true, sExtension);

                oSourceFolder = null;

                oNewArchiveDiskFile = null;
                oNewArchive = null;
                oEvents = null;
                oTempFolder = null;

                // apply delete
                if (deleteAfterArchive)
                {
                    // In flat mode only the archived file is deleted, not its folder. In recursive
                    // mode the whole source folder is removed, after its own attributes are reset
                    // to Normal so that a read-only flag on the folder does not block the delete.
                    if (!bRecursive)
                    {
                        EngineInterop.SystemCalls.ForceDelete(sourcePath);
                    }
                    else if (Directory.Exists(sRootPath))
                    {
                        try
                        {
                            DirectoryInfo directoryInfo = new DirectoryInfo(sRootPath);
                            directoryInfo.Attributes = FileAttributes.Normal;
                            directoryInfo.Delete(true);
                            directoryInfo = null;
                        }
                        catch (Exception)
                        {
                            // If the recursive delete throws, the fallback removes the top-level
                            // files one at a time through ForceDelete. Subfolders are left in place.
                            DirectoryInfo directoryInfo = new DirectoryInfo(sRootPath);
                            directoryInfo.Attributes = FileAttributes.Normal;
                            foreach (FileInfo file in directoryInfo.GetFiles())
                            {
                                EngineInterop.SystemCalls.ForceDelete(file.FullName);
                            }

                            directoryInfo = null;
                        }
                    }
                }

                bResult = true;
            }
            catch (Exception ex)
            {
                Log.nKb(string.Format("CreateArchive({0})|exception: {1}", sourcePath, ex.Message));
            }

            return bResult;
        }

        // progress
        private void OnByteProgression(object sender, Xceed.FileSystem.ByteProgressionEventArgs e)
        {
            try
            {
                // The library raises this for each chunk of bytes. The message combines a
                // localized text with the current item's full name and the overall percent done.
                if (ProgressChanged != null)
                {
                    ProgressReports.ProgressReport oPEA = new ProgressReports.ProgressReport();

                    oPEA.SetTotal((int)e.AllFilesBytes.Total);
                    oPEA.SetProcessed((int)e.AllFilesBytes.Processed);
                    oPEA.ScanArea = pee.pex.eScanArea.FileSystem;
                    oPEA.SetFullPath(e.CurrentItem.Name);
                    oPEA.SetMessage(string.Format(vqdk.IqdW.LoadString("IDS_UNCOMPRESS"), e.CurrentItem.HostedFullName, e.AllFilesBytes.Percent));

                    ProgressChanged.Invoke(this, oPEA);
                }
            }
            catch (Exception ex)
            {
                Log.nKb(string.Format("oEvents_ByteProgression()|exception:{0}", ex.Message));
            }

            // The flag is checked after the report so that listeners still see the latest
            // progress. Any exception that leaves the library's copy or move call is caught by
            // ExtractArchiveFile, which logs it and returns false.
            if (CancelRequested)
            {
                // Need to throw an exception here since there is no Cancel event for the expand.
                throw new ApplicationException("The user aborted the operation.");
            }
        }

        /// <summary>
        /// Extracts every entry (*.*) of the default archive into RootDirectory, using the stored
        /// password.
        /// </summary>
        public bool ExtractArchive() => ExtractArchive(zipFilePath, rootDirectory, "*.*", password);

        public bool ExtractArchive(string archivePath, string destinationPath, string filter, string archivePassword)
        {
            bool bResult = false;

            try
            {
                ExtractFiles.Extract extract = new ExtractFiles.Extract();
                // The extraction itself is done by ExtractFiles.Extract; this wrapper only turns
                // an exception from it into a logged false.
                bResult = extract.ExtractArchive(archivePath, destinationPath, filter, archivePassword);

                extract = null;
            }
            catch (Exception ex)
            {
                Log.nKb(string.Format("ExtractArchive()|forFile:|{0}|exception:{1}", archivePath, ex.Message));

                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Moves the entry out of the archive and keeps the archive file even if it ends up empty.
        /// </summary>
        public bool MoveArchiveFile(string archivePath, string destinationFolder, string destinationFileName, string fileInArchive, string archivePassword) => ExtractArchiveFile(archivePath, destinationFolder, destinationFileName, fileInArchive, archivePassword, false, true);

        /// <summary>
        /// Copies or moves one named entry to disk, overwriting any existing target. With
        /// deleteEmptyArchive set, it also deletes the zip once no entries are left in it.
        /// </summary>
        public bool ExtractArchiveFile(string archivePath, string destinationFolder, string destinationFileName, string fileInArchive, string archivePassword, bool deleteEmptyArchive, bool move)
        {
            bool bResult = false;

            try
            {
                // create the file and zip objects
                Xceed.FileSystem.DiskFile oArchiveDiskFile = new Xceed.FileSystem.DiskFile(archivePath); // path to .zip
                Xceed.Zip.ZipArchive oArchive = new Xceed.Zip.ZipArchive(oArchiveDiskFile);

                if (!string.IsNullOrEmpty(archivePassword))
                {
                    oArchive.DefaultDecryptionPassword = archivePassword;
                }

                // create the event-handler object
                Xceed.Zip.ZipEvents oEvents = new Xceed.Zip.ZipEvents();

                // disk required
                oEvents.DiskRequired += new Xceed.Zip.DiskRequiredEventHandler(OnDiskRequired);

                oEvents.ByteProgression += new Xceed.FileSystem.ByteProgressionEventHandler(OnByteProgression);

                Xceed.FileSystem.AbstractFile file = oArchive.GetFile(fileInArchive);

                // Only entries that sit directly at the archive root are handled. For an entry
                // inside a subfolder nothing is written, yet the method still returns true.
                if (file.ParentFolder.IsRoot)
                {
                    // An empty destination name keeps the entry's own name inside
                    // destinationFolder. Otherwise the entry is written to destinationFolder
                    // combined with the given name, which lets the caller rename it.
                    if (string.IsNullOrEmpty(destinationFileName))
                    {
                        Xceed.FileSystem.DiskFolder destFolder = new Xceed.FileSystem.DiskFolder(destinationFolder + @"\");
                        if (move)
                        {
                            file.MoveTo(oEvents, null, destFolder, true);
                        }
                        else
                        {
                            file.CopyTo(oEvents, null, destFolder, true);
                        }
                        destFolder = null;

                    }
                    else
                    {
                        Xceed.FileSystem.DiskFile destFile = new Xceed.FileSystem.DiskFile(Path.Combine(destinationFolder, destinationFileName));

                        if (move)
                        {
                            file.MoveTo(oEvents, null, destFile, true);
                        }
                        else
                        {
                            file.CopyTo(oEvents, null, destFile, true);
                        }

                        destFile = null;

                    }

                    // whenever we have a ZIP with only 1 file
                    // remove the ZIP since its redundant to keep it around
                    if (deleteEmptyArchive && oArchive.GetFiles(true).Length == 0)
                    {
                        // GetFiles(true) also counts entries in subfolders, so the zip is deleted
                        // only when nothing at all remains. For example, a move out of a one-entry
                        // archive leaves 0 entries and the zip is deleted, while a copy leaves the
                        // count unchanged.
                        oArchiveDiskFile.Delete();
                    }
                }

                oArchiveDiskFile = null;
                oArchive = null;
                oEvents = null;

                bResult = true;
            }
            catch (Exception ex)
            {
                Log.nKb(string.Format("ExtractArchiveFiles()|forFile:|{0}|exception:{1}", archivePath, ex.Message));
                bResult = false;
            }

            return bResult;
        }

        private void OnItemProgression(object oSender, Xceed.FileSystem.ItemProgressionEventArgs oEventArgs)
        {
        }

        private void OnDiskRequired(object oSender, Xceed.Zip.DiskRequiredEventArgs e)
        {
        }
    }
}
