/*
 * Declares three kernel32 functions: one opens a device by path, one sends it a control code, and
 * one closes the handle. Handles pass as 32-bit unsigned integers.
 */
using System;

namespace Interop
{
    public class NativeMethods
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(UInt32 hFile);

        /// <summary>
        /// The input buffer is a single int passed by reference. Callers treat a nonzero return
        /// value as success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
        public static extern Int32 DeviceIoControl(
              UInt32 hDevice,
              UInt32 dwIOControlCode,
              ref int lpInBuffer,
              int nInBufferSize,
              byte[] lpOutBuffer,
              int nOutBufferSize,
              ref UInt32 lpBytesReturned,
              Int32 lpOverlapped);

        /// <summary>
        /// The caller compares the returned handle with 0xFFFFFFFF to detect failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        public static extern UInt32 CreateFile(
              string filename,
              uint DesiredAccess,
              uint ShareMode,
              int lpSecurityAttributes,
              uint CreationDisposition,
              uint FlagsAndAttributes,
              int hTemplateFile);
    }
}
