using System.Runtime.InteropServices;

namespace MyReusableModules.MyOwnReusableModules
{
    /// <summary>
    /// The Windows URL history object (CLSID_CUrlHistory); cast it to IUrlHistoryStg2.
    /// </summary>
    [ComImport, Guid("3C374A40-BAE4-11CF-BF7D-00AA006946EE")]
    public class UrlHistoryClass
    {
    }
}
