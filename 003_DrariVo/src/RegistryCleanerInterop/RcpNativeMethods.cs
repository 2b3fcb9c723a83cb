using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RegistryCleanerInterop
{
    /// <summary>
    /// The RcpNativeMethods class contains the native entry points for scanning and cleaning RCP categories.
    /// </summary>
    public partial class RcpNativeMethods
    {
        /// <summary>
        /// Set to true before the two entries that take a string array and to false before entry 6,
        /// so it records which kind of native call ran last.
        /// </summary>
        public static bool HQpD;

        /// <summary>
        /// The engine's progress while it scans or cleans: the action (RegistryCleanerCodes.RcpTypes.CURRENT_ACTION_GOING_ON),
        /// a count and a text such as the file or key it works on. The return value is not read.
        /// </summary>
        public delegate int ScanUpdateHandler(int callbackType, int count, IntPtr fileNamePtr, int reserved);

        /// <summary>
        /// One record the scan found, handed over as a pointer to the engine's own structure, with the
        /// counts so far.
        /// </summary>
        public delegate int ScanResultHandler(int iScannedItemsTillNow, int iCurrentUpdateIndex, int iTotalUpdatesFoundTillNow, IntPtr ptr);

        /// <summary>
        /// Starts the RCP scan with the specified parameters.
        /// </summary>
        /// <param name="szRegBaseKey">The base registry key to scan.</param>
        /// <param name="szAppDataLoc">The location of the app data.</param>
        /// <param name="scanCategories">The categories to scan.</param>
        /// <param name="ScanUpdate">The delegate to receive scan updates.</param>
        /// <param name="ScanResult">The delegate to receive scan results.</param>
        [DllImport("RCPDLL.dll", EntryPoint = "#1", CharSet = CharSet.Unicode)]
        internal static extern int StartRCPScan([In] StringBuilder szRegBaseKey, [In] StringBuilder szAppDataLoc, [In] int scanCategories, [In] int scan25percent, [In][Out] ScanUpdateHandler ScanUpdate, [In][Out] ScanResultHandler ScanResult);


        /// <summary>
        /// Native functions are bound by ordinal, not by name, so each EntryPoint number must match
        /// the export order of the library.
        /// </summary>
        [DllImport("RCPDLL.dll", EntryPoint = "#2", CharSet = CharSet.Unicode)]
        internal static extern int bQph();


        [DllImport("RCPDLL.dll", EntryPoint = "#3", CharSet = CharSet.Unicode)]
        internal static extern int uQpL([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In] int value, [In][Out] ScanUpdateHandler scanUpdate);


        [DllImport("RCPDLL.dll", EntryPoint = "#4", CharSet = CharSet.Unicode)]
        internal static extern int MQp4();


        [DllImport("RCPDLL.dll", EntryPoint = "#5", CharSet = CharSet.Unicode)]
        internal static extern int RQp8([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In][Out] ScanResultHandler scanResult);


        [DllImport("RCPDLL.dll", EntryPoint = "#6", CharSet = CharSet.Unicode)]
        private static extern int NativeEntry6([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In][Out] ScanResultHandler scanResult);


        /// <summary>
        /// The native side returns a SAFEARRAY of BSTRs, which the marshaller turns into a managed
        /// string array handed back through the out parameter.
        /// </summary>
        [DllImport("RCPDLL.dll", EntryPoint = "#7", CharSet = CharSet.Unicode)]
        internal static extern int TQpp([In] StringBuilder baseKey, [In] StringBuilder dataPath, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] entries);


        /// <summary>
        /// The count is passed separately from the array, so callers must keep it in step with the
        /// number of entries actually sent.
        /// </summary>
        [DllImport("RCPDLL.dll", EntryPoint = "#8", CharSet = CharSet.Unicode)]
        private static extern int NativeEntry8([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In] string[] entries, [In] int count);


        /// <summary>
        /// Ordinal 12 is declared out of numeric order; it is still bound only by its ordinal.
        /// </summary>
        [DllImport("RCPDLL.dll", EntryPoint = "#12", CharSet = CharSet.Unicode)]
        private static extern int NativeEntry12([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In] string[] entries, [In] int count);


        [DllImport("RCPDLL.dll", EntryPoint = "#9", CharSet = CharSet.Unicode)]
        internal static extern int aQpX([In] StringBuilder baseKey, [In] StringBuilder dataPath, int value);
    

        [DllImport("RCPDLL.dll", EntryPoint = "#10", CharSet = CharSet.Unicode)]
        internal static extern int BQpP([In] StringBuilder buffer);


        [DllImport("RCPDLL.dll", EntryPoint = "#11", CharSet = CharSet.Unicode)]
        internal static extern int YQpN([In] StringBuilder buffer);


        /// <summary>
        /// Public wrapper over entry 8 that sets HQpD first, so the flag is already true while the
        /// native call runs.
        /// </summary>
        public static int XQpo([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In] string[] entries, [In] int count)
        {
            RcpNativeMethods.HQpD = true;
            return NativeEntry8(baseKey, dataPath, entries, count);
        }


        /// <summary>
        /// Clears HQpD before entry 6, the opposite of the two array-taking wrappers.
        /// </summary>
        internal static int sQpa([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In][Out] ScanResultHandler scanResult)
        {
            RcpNativeMethods.HQpD = false;
            return NativeEntry6(baseKey, dataPath, scanResult);
        }


        /// <summary>
        /// Same shape as XQpo but calls entry 12, and is internal rather than public.
        /// </summary>
        internal static int BQpr([In] StringBuilder baseKey, [In] StringBuilder dataPath, [In] string[] entries, [In] int count)
        {
            RcpNativeMethods.HQpD = true;
            return NativeEntry12(baseKey, dataPath, entries, count);
        }
    }
}
