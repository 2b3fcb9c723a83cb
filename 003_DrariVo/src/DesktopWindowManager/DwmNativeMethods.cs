/*
 * Declares P/Invoke entry points in dwmapi.dll for checking desktop composition and for turning on
 * blur behind a window, along with the flag enum and the struct those calls take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Effects;

namespace DesktopWindowManager
{
    [SuppressUnmanagedCodeSecurity]
	public static class DwmNativeMethods
	{
		/// <summary>
		/// PreserveSig = false turns a failing HRESULT into an exception and returns the native out
		/// parameter as the bool result.
		/// </summary>
		[DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled", PreserveSig = false)]
		public static extern bool DwmIsCompositionEnabled();

		[DllImport("dwmapi.dll", EntryPoint = "DwmEnableBlurBehindWindow", PreserveSig = false)]
		public static extern void DwmEnableBlurBehindWindow(IntPtr hwnd, ref DWM_BLURBEHIND blurBehind);
		

        [Flags]
		public enum DWM_BB
		{
			DWM_BB_ENABLE = 1,
			DWM_BB_BLURREGION = 2,
			DWM_BB_TRANSITIONONMAXIMIZED = 4
		}

		public struct DWM_BLURBEHIND
		{
			public DWM_BB dwFlags;

			public bool fEnable;

			public IntPtr hRegionBlur;

			public bool fTransitionOnMaximized;
		}
    }
}
