using System.Runtime.InteropServices;

namespace MyReusableModules.MyOwnReusableModules
{
    /// <summary>
    /// One entry of the Windows URL history (urlhist.h), as IUrlHistoryStg and IEnumSTATURL fill it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct STATURL
    {
        public int cbSize;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwcsUrl;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwcsTitle;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastVisited;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftLastUpdated;
        public System.Runtime.InteropServices.ComTypes.FILETIME ftExpires;
        public UrlHistoryFlags.STATURLFLAGS dwFlags;
    }
}
