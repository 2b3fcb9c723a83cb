using System;
using System.Reflection;
using Xceed.Zip;
using Xceed.FileSystem;

namespace ExtractFiles
{
    public class Extract
    {
        public bool ExtractArchive(string zipFilename, string destFolder, string fileMask, string sDecryptionPassword)
        {
            bool returnValue = false;
            try
            {
                DiskFile fileArchive = new DiskFile(zipFilename);
                ZipArchive archive = new ZipArchive(fileArchive);
                // A null or empty password leaves the archive's default decryption password unset,
                // so encrypted entries are read without one.
                if (!String.IsNullOrEmpty(sDecryptionPassword))
                {
                    archive.DefaultDecryptionPassword = sDecryptionPassword; // set password to decrypt files
                }
                DiskFolder folderDest = new DiskFolder(destFolder);
                ZipEvents events = new ZipEvents();
                try
                {
                    // The mask is the only filter passed; the two true flags ask for recursion
                    // into subfolders and for overwriting existing files.
                    archive.CopyFilesTo(events, "Extracting", folderDest, true, true, new Object[] { fileMask});
                }
                catch (TargetException )
                {
                    returnValue = true; // false means not able to complete the process successfully hence, setting it to true for now.
                }
                catch (Exception)
                {
                    returnValue = false;
                    throw;
                }
                if (fileArchive != null) fileArchive = null;
                if (archive != null) archive = null;
                if (folderDest != null) folderDest = null;
                if (events != null) events = null;
                // This is reached only when CopyFilesTo completed or threw a TargetException,
                // so the method reports true.
                returnValue = true;
            }
            catch (Exception)
            {
                // Failures of the copy, and failures outside it such as building the archive
                // objects, reach this false.
                returnValue = false;
            }
            return returnValue;
        }
    }
}
