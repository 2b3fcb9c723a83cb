/*
 * P/Invoke declarations for three kernel32 functions, which MacAddressReader uses to open a
 * device, send it a control request and close it. Handles are typed as uint rather than IntPtr, so
 * they carry 32-bit values.
 */
using System.Runtime.InteropServices;

namespace MachineIdentity.Native
{
    public class NativeMethods
    {
        /// <summary>
        /// Returns non-zero on success.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(uint hObject);
        /// <summary>
        /// Returns non-zero on success. The output byte array is marshalled in both directions, and
        /// the count written goes to lpBytesReturned. Passing lpOverlapped as 0 makes the call
        /// synchronous.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
        public static extern int DeviceIoControl(uint hDevice, uint dwIoControlCode, ref int lpInBuffer, [MarshalAs(UnmanagedType.U4)]int nInBufferSize, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1), In, Out]byte[] lpOutBuffer, [MarshalAs(UnmanagedType.U4)]int nOutBufferSize, ref uint lpBytesReturned, [MarshalAs(UnmanagedType.U4)]int lpOverlapped);
        /// <summary>
        /// On failure this returns INVALID_HANDLE_VALUE, which the uint return type shows as
        /// 4294967295.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        public static extern uint CreateFile(string lpFileName, [MarshalAs(UnmanagedType.U4)]uint dwDesiredAccess, [MarshalAs(UnmanagedType.U4)]uint dwShareMode, [MarshalAs(UnmanagedType.I4)]int atts, [MarshalAs(UnmanagedType.U4)]uint dwCreationDisposition, [MarshalAs(UnmanagedType.U4)]uint dwFlagsAndAttributes, [MarshalAs(UnmanagedType.I4)]int hTemplateFile);
    }
}
