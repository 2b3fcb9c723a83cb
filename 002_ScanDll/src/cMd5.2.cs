/*
 * Computes the MD5 digest of a file's full contents, opening it through the Win32 CreateFile call
 * with the flag types from PeFileReader. Any failure yields an empty array instead of an
 * exception, and the error goes to the shared global logger. Callers test the returned length to
 * tell success from failure.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32.SafeHandles;

namespace ScanDll
{
    public class cMd5
    {
        private cLogger oLogger = new cLogger();

        /// <summary>
        /// Declared here so the file can be opened with read sharing plus write sharing, which lets
        /// it be read while another process holds it open for writing.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern SafeFileHandle CreateFile(string lpFileName, PeFileReader.EFileAccess dwDesiredAccess, PeFileReader.EFileShare dwShareMode,
                                                        IntPtr lpSecurityAttributes, PeFileReader.ECreationDisposition dwCreationDisposition,
                                                        PeFileReader.EFileAttributes dwFlagsAndAttributes, IntPtr hTemplateFile);
        #region Constructor
        public cMd5()
        {
            FillLoggingDetails();
        } 
        #endregion

        #region Fill Logging Details
        private void FillLoggingDetails()
        {
            oLogger.ClassName = "cMd5";
            oLogger.Area = "DLL";
            oLogger.Logging = true;
        } 
        #endregion

        #region Calculate Md5
        /// <summary>
        /// Returns 16 digest bytes on success, or a zero-length array if the handle is closed or
        /// invalid or any step throws.
        /// </summary>
        public byte[] CalculateMd5(string sFileName)
        {
            byte[] oHash = new byte[0];
            try
            {
                string sFilePath = sFileName;
                SafeFileHandle oSafeFileHandle = CreateFile(sFilePath, PeFileReader.EFileAccess.GenericRead, PeFileReader.EFileShare.Read | PeFileReader.EFileShare.Write,
                                                            IntPtr.Zero, PeFileReader.ECreationDisposition.OpenExisting, 0, IntPtr.Zero);
                if (oSafeFileHandle.IsClosed == true | oSafeFileHandle.IsInvalid == true)
                {
                    return oHash;
                }
                FileStream fs = new FileStream(oSafeFileHandle, FileAccess.Read);
                MD5 oMd5 = new MD5CryptoServiceProvider();
                // ComputeHash reads the stream to its end, so the digest covers the whole file.
                oHash = oMd5.ComputeHash(fs);
                oMd5 = null;
                fs.Close();
                fs = null;
                oSafeFileHandle.Close();
                oSafeFileHandle.SetHandleAsInvalid();
            }
            catch (Exception ex)
            {
                // Logs through the global logger, not this instance's oLogger, with the file name
                // included.
                cGlobal.oLogger.WriteLog("CalculateMd5|FileName=" + sFileName + "," + ex.Message);
            }
            return oHash;
        } 
        #endregion

        #region Dispose
        /// <summary>
        /// Only drops the logger reference; there is no unmanaged state left to release, since
        /// CalculateMd5 closes its handle itself.
        /// </summary>
        public void Dispose()
        {
            oLogger = null;
        } 
        #endregion
    }
}
