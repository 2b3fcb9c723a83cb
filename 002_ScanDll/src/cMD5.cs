/*
 * Computes an MD5 hash of a file's contents. It opens the file with the Win32 CreateFile call,
 * wraps the returned handle in a FileStream and hashes that stream. On any failure the exception
 * message goes to the shared global logger and an empty array is returned, so callers check the
 * array's length instead of catching exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;

namespace ScanDll
{
    public class cMd5
    {
        /// <summary>
        /// P/Invoke declaration of kernel32 CreateFile returning a SafeFileHandle; the access,
        /// share, disposition and attribute enums are taken from PeFileReader so both classes pass
        /// the same flag values.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern Microsoft.Win32.SafeHandles.SafeFileHandle CreateFile(
        string lpFileName,
        PeFileReader.EFileAccess dwDesiredAccess,
        PeFileReader.EFileShare  dwShareMode,
        IntPtr lpSecurityAttributes,
        PeFileReader.ECreationDisposition  dwCreationDisposition,
        PeFileReader.EFileAttributes  dwFlagsAndAttributes,
        IntPtr hTemplateFile);

        /// <summary>
        /// Per-instance logger whose class name and area are filled in by the constructor;
        /// CalculateMd5 itself reports errors through cGlobal.oLogger instead.
        /// </summary>
        cLogger oLogger = new cLogger();

        private void FillLoggingDetails()
        {
            oLogger.ClassName = "cMd5";
            oLogger.Area = "DLL";
            oLogger.Logging = true;
        }

        /// <summary>
        /// Constructor Initializes all the class level variables
        /// </summary>
        public cMd5()
        {
            FillLoggingDetails();           
        }

        /// <summary>
        /// Calculates MD5 Signature for a File.
        /// </summary>
        /// <param name="sFileName"></param>
        /// <returns></returns>
        public byte[] CalculateMd5(string sFileName)
        {
            // The empty array is the failure value: it comes back unchanged when the handle cannot
            // be opened or any step throws, and GenerateMd5 tests Length != 0 to tell success from
            // failure.
            byte[] baMd5 = new byte[0];

            try
            {  
                string sFileToWork = sFileName;
                // Sharing both Read and Write lets the open succeed while other handles hold the
                // file for reading or writing; OpenExisting makes a missing file yield an invalid
                // handle rather than creating one.
                Microsoft.Win32.SafeHandles.SafeFileHandle fHandle = CreateFile(sFileToWork,
                                                                        PeFileReader.EFileAccess.GenericRead,
                                                                        PeFileReader.EFileShare.Read | PeFileReader.EFileShare.Write,
                                                                        IntPtr.Zero,
                                                                        PeFileReader.ECreationDisposition.OpenExisting,
                                                                        0,
                                                                        IntPtr.Zero);

                if (fHandle.IsClosed | fHandle.IsInvalid)
                    return baMd5;

                FileStream oFileStream = new FileStream(fHandle, FileAccess.Read);
                MD5 oMd5 = new MD5CryptoServiceProvider();
                // ComputeHash reads the stream from its current position to the end and returns
                // the 16-byte MD5 digest.
                baMd5 = oMd5.ComputeHash(oFileStream);
                oMd5 = null;

                oFileStream.Close();
                oFileStream = null;
                fHandle.Close();
                // SetHandleAsInvalid marks the already closed handle so the SafeFileHandle will
                // not release it a second time.
                fHandle.SetHandleAsInvalid();
            }
            catch (Exception ex)
            {
                cGlobal.oLogger.WriteLog("CalculateMd5|FileName=" + sFileName + "," + ex.Message);
            }

            return baMd5;
        }

        /// <summary>
        /// Releases the logger.
        /// </summary>
        public void Dispose()
        {
            // Only drops the logger reference; cMd5 does not implement IDisposable, so this must
            // be called explicitly, as GenerateMd5 does.
            oLogger = null;
        }

    }
}
