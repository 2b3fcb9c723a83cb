using System;

namespace MyReusableModules.MyOwnReusableModules
{
    /// <summary>
    /// The flag values of the URL history interfaces (urlhist.h).
    /// </summary>
    public static class UrlHistoryFlags
    {
        public enum ADDURL_FLAG : uint
        {
            ADDURL_ADDTOHISTORYANDCACHE = 0,
            ADDURL_ADDTOCACHE = 1,
        }

        [Flags]
        public enum STATURL_QUERYFLAGS : uint
        {
            STATURL_QUERYFLAG_ISCACHED = 0x00010000,
            STATURL_QUERYFLAG_NOURL = 0x00020000,
            STATURL_QUERYFLAG_NOTITLE = 0x00040000,
            STATURL_QUERYFLAG_TOPLEVEL = 0x00080000,
        }

        [Flags]
        public enum STATURLFLAGS : uint
        {
            STATURLFLAG_ISCACHED = 0x00000001,
            STATURLFLAG_ISTOPLEVEL = 0x00000002,
        }
    }
}
