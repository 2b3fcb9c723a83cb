/*
 * Declares bindings to the Desktop Window Manager API for checking whether composition is on and
 * for turning on blur behind a window, along with the flag set and struct that the blur call
 * takes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace DwmBlur
{
    [SuppressUnmanagedCodeSecurity]
    public static class OSDependency
    {
        /// <summary>
        /// PreserveSig is false, so a failing HRESULT is thrown as an exception and the native out
        /// flag comes back as the bool result.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern void DwmEnableBlurBehindWindow(IntPtr hwnd, ref DWM_BLURBEHIND bb);

        [Flags]
        public enum DWM_BB
        {
            DWM_BB_ENABLE                 = 0x00000001,
            DWM_BB_BLURREGION             = 0x00000002,
            DWM_BB_TRANSITIONONMAXIMIZED  = 0x00000004
        }

        /// <summary>
        /// Field order matches the native struct, and each bool marshals as a 4-byte Win32 BOOL by
        /// default.
        /// </summary>
        public struct DWM_BLURBEHIND
        {
            public DWM_BB dwFlags;
            public bool fEnable;
            public IntPtr hRgnBlur;
            public bool fTransitionOnMaximized;
        }
    }
}
