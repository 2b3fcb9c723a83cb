using System;
using System.Text;

namespace NWL
{
    /// <summary>
    /// Stand-in for the driver-updater SDK (a native library from an outside maker that is not
    /// shipped here). It holds the calls, callbacks and codes the driver updater screen uses;
    /// every call answers FAIL at once, without progress callbacks, so the screen runs and shows
    /// that the scan, update, backup or restore could not be done.
    /// </summary>
    public static class HWK
    {
        /// <summary>Progress of a scan, update, backup or restore: data points at native records.</summary>
        public delegate bool xq2Q(PROGRESS_TYPE progressType, IntPtr data, int currentItemPos, int nTotalDriversToScan, int progress);

        /// <summary>Web request the SDK asks the program to make; the answer goes to outputData.</summary>
        public delegate int eq2r(WEB_API_CALL_TYPE reqType, string requestToSend, string A1, string A2, string A3, string A4, int size, out IntPtr outputData);

        /// <summary>Download and install progress of single drivers.</summary>
        public delegate bool Lq2O(PROGRESS_TYPE emType, long unitCounter, long totalUnits, int nPercentCompleted, int nFileCount, int nFileIndex);

        public enum WEB_API_CALL_TYPE
        {
        }

        public enum DUSDK_ERROR_CODES
        {
            FAIL
        }

        [Flags]
        public enum UPDATE_FLAGS
        {
            UPDATE_FLAG_ALL = 0,
            DCF_INSTALL_NOT_NEEDED_DRIVERS = 1
        }

        public enum PROGRESS_TYPE
        {
            PROGRESS_LIST_ITEM,
            PROGRESS_LIST_ITEM_UPDATE,
            PROGRESS_LIST_DRIVER_BACKUP,
            PROGRESS_LIST_DRIVER_BACKUP_COMPLETE,
            PROGRESS_LIST_FILE_COPY_TO_USER_LOCATION_COMPLETE,
            PROGRESS_DOWNLOAD_STARTED_FOR_SINGLE,
            PROGRESS_DOWNLOAD_END_FOR_SINGLE,
            PROGRESS_DOWNLOAD_FAILED_FOR_SINGLE,
            PROGRESS_INSTALL_STARTED_FOR_SINGLE,
            PROGRESS_INSTALL_SUCCESS_FOR_SINGLE,
            PROGRESS_INSTALL_FAILED_FOR_SINGLE,
            PROGRESS_INSTALL_END_FOR_SINGLE,
            PROGRESS_ON_PLUGGING_IN_USB_SUCCESS,
            PROGRESS_SPLIT_COMMAD_LINE_LIST_DEVICE,
            PROGRESS_OSMT_BACKUP_ITEM,
            PROGRESS_OSMT_BACKUP_ITEM_COMPLETE,
            PROGRESS_OSMT_BACKUP_ITEM_UPDATE_BACKUP,
            PROGRESS_OSMT_BACKUP_LIST_COMPLETE,
            PROGRESS_OSMT_BACKUP_LIST_FAILED,
            PROGRESS_OSMT_BACKUP_LIST_STARTED,
            PROGRESS_OSMT_ITEMS_TOTAL_FOR_INSTALL,
            PROGRESS_OSMT_ITEMS_TOTAL_FOR_INSTALL_ITEM,
            PROGRESS_OSMT_ITEMS_TOTAL_FOR_RESTORE_LIST,
            PROGRESS_OSMT_ITEMS_TOTAL_FOR_SCAN,
            PROGRESS_OSMT_RST_COMPLETE,
            PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_COMPLETE,
            PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_ITEM,
            PROGRESS_OSMT_RST_DOWNLOAD_LIST_COMPLETE,
            PROGRESS_OSMT_RST_DOWNLOAD_LIST_ITEM,
            PROGRESS_OSMT_RST_DRIVER_END,
            PROGRESS_OSMT_RST_DRIVER_UPDATE_END,
            PROGRESS_OSMT_RST_DRIVER_UPDATE_RESTORE_END,
            PROGRESS_OSMT_RST_DRIVER_UPDATE_START,
            PROGRESS_OSMT_RST_EXCLUSION_LIST_COMPLETE,
            PROGRESS_OSMT_RST_EXCLUSION_LIST_ITEM,
            PROGRESS_OSMT_RST_ITEM_RESTORE,
            PROGRESS_OSMT_RST_LIST_COMPLETE,
            PROGRESS_OSMT_RST_LIST_CONTACT_SUCCESS,
            PROGRESS_OSMT_RST_LIST_FAILED,
            PROGRESS_OSMT_RST_LIST_ITEM,
            PROGRESS_OSMT_RST_LIST_ITEM_EX,
            PROGRESS_OSMT_RST_LIST_ITEM_RESTORE,
            PROGRESS_OSMT_RST_LIST_ITEM_STATUS,
            PROGRESS_OSMT_RST_LIST_ITEM_UPDATE,
            PROGRESS_OSMT_RST_LIST_ITEM_UPDATE_EX,
            PROGRESS_OSMT_RST_LIST_STATUS_SUCCESS,
            PROGRESS_OSMT_RST_LIST_SUCCESS,
            PROGRESS_OSMT_RST_LIST_UPDATE_COMPLETE,
            PROGRESS_OSMT_RST_WEB_RETRIEIVE_FAILED,
            RPC_PROGRESS_UPDATE_ALL
        }

        private const int Fail = (int)DUSDK_ERROR_CODES.FAIL;

        /// <summary>Scan with driver updates (the web requests go through webCall).</summary>
        public static int kWg(xq2Q progress, eq2r webCall, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, uint hideProgressWnd)
        {
            return Fail;
        }

        /// <summary>Scan of the installed drivers only.</summary>
        public static int rW8(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, uint hideProgressWnd)
        {
            return Fail;
        }

        /// <summary>Downloads and installs the drivers in the native arrays.</summary>
        public static int CWN(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, Lq2O singleProgress, IntPtr driversToUpdate, IntPtr newDrivers, int driverCount, IntPtr driversUpdatedOrInstalled, IntPtr driversNotUpdated, int installedCount, StringBuilder sdkName, int optionalCount)
        {
            return Fail;
        }

        /// <summary>Lists the driver backups.</summary>
        public static int lWd(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath)
        {
            return Fail;
        }

        /// <summary>Lists the drivers inside one backup archive.</summary>
        public static int XWV(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath)
        {
            return Fail;
        }

        /// <summary>Reads the exclusion list; count gets the number of entries.</summary>
        public static int qWt(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, out int count)
        {
            count = 0;
            return Fail;
        }

        /// <summary>Adds a scanned driver to the exclusion list.</summary>
        public static int MWD(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, IntPtr installedDrivers, int installedCount, IntPtr updateDrivers, int updateCount, int key, int index)
        {
            return Fail;
        }

        /// <summary>Removes entries from the exclusion list.</summary>
        public static int tWW(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, IntPtr entries, int count, int index)
        {
            return Fail;
        }

        /// <summary>Reads the restore points of the driver updates.</summary>
        public static int NWk(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath)
        {
            return Fail;
        }

        /// <summary>Restores the drivers in the native array from an archive.</summary>
        public static int sWU(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath, IntPtr drivers, int count, out int restored)
        {
            restored = 0;
            return Fail;
        }

        /// <summary>Backs up the drivers in the native array.</summary>
        public static int bWZ(xq2Q progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath, StringBuilder archiveName, IntPtr drivers, int count)
        {
            return Fail;
        }

        /// <summary>Asks the running operation to stop; true when it was stopped.</summary>
        public static bool TWX(int operation)
        {
            return false;
        }
    }
}
