using System.Runtime.InteropServices;

namespace MyReusableModules.MyOwnReusableModules
{
    /// <summary>
    /// Enumerates the URL history entries; the methods stand in the order of the COM interface.
    /// </summary>
    [ComImport, Guid("3C374A42-BAE4-11CF-BF7D-00AA006946EE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumSTATURL
    {
        // Next in urlhist.h.
        void MoveNext(int celt, ref STATURL rgelt, ref int pceltFetched);
        void Skip(int celt);
        void Reset();
        void Clone(ref IEnumSTATURL ppenum);
        void SetFilter([MarshalAs(UnmanagedType.LPWStr)] string poszFilter, UrlHistoryFlags.STATURLFLAGS dwFlags);
    }
}
