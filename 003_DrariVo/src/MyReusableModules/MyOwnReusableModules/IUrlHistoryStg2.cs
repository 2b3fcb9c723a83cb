using System;
using System.Runtime.InteropServices;

namespace MyReusableModules.MyOwnReusableModules
{
    /// <summary>
    /// The Windows URL history store. The methods of IUrlHistoryStg come first, as in the COM
    /// interface, so that each call lands on its own slot.
    /// </summary>
    [ComImport, Guid("AFA0DC11-C313-11D0-831A-00C04FD5AE38"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUrlHistoryStg2
    {
        void AddUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, [MarshalAs(UnmanagedType.LPWStr)] string pocsTitle, UrlHistoryFlags.ADDURL_FLAG dwFlags);
        void DeleteUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, int dwFlags);
        void QueryUrl([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, UrlHistoryFlags.STATURL_QUERYFLAGS dwFlags, ref STATURL lpSTATURL);
        void BindToObject([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvOut);
        [return: MarshalAs(UnmanagedType.Interface)]
        object EnumUrls();
        void AddUrlAndNotify([MarshalAs(UnmanagedType.LPWStr)] string pocsUrl, [MarshalAs(UnmanagedType.LPWStr)] string pocsTitle, int dwFlags, int fWriteHistory, IntPtr poctNotify, [MarshalAs(UnmanagedType.IUnknown)] object punkISFolder);
        void ClearHistory();
    }
}
