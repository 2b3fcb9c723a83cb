using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using aWw;
using DriverExclusions;

namespace DriverUpdaterSdk
{
    /// <summary>
    /// Stand-in for the driver-updater SDK (a native library from an outside maker that is not
    /// shipped here). It holds the calls, callbacks, records and codes the driver updater screen
    /// uses, and does the part of the work that needs no vendor: its scan lists this machine's
    /// installed drivers (WMI Win32_PnPSignedDriver; none off Windows) through the progress events
    /// and knows no newer driver; it keeps the exclusion list (devices.xml in the data folder).
    /// Updates and the web calls need the vendor's server and answer that it could not be
    /// reached; backup and restore answer FAIL.
    /// </summary>
    public static class DriverSdk
    {
        /// <summary>Progress of a scan, update, backup or restore: data points at native records.</summary>
        public delegate bool ProgressCallback(PROGRESS_TYPE progressType, IntPtr data, int currentItemPos, int nTotalDriversToScan, int progress);

        /// <summary>Web request the SDK asks the program to make; the answer goes to outputData.</summary>
        public delegate int WebRequestCallback(WEB_API_CALL_TYPE reqType, string requestToSend, string A1, string A2, string A3, string A4, int size, out IntPtr outputData);

        /// <summary>Download and install progress of single drivers.</summary>
        public delegate bool SingleProgressCallback(PROGRESS_TYPE emType, long unitCounter, long totalUnits, int nPercentCompleted, int nFileCount, int nFileIndex);

        public enum WEB_API_CALL_TYPE
        {
        }

        public enum DUSDK_ERROR_CODES
        {
            FAIL = 0,
            SUCCESS = 1,
            SERVER_NOT_REACHABLE = 3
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

        private const int Success = (int)DUSDK_ERROR_CODES.SUCCESS;

        private const int NotReachable = (int)DUSDK_ERROR_CODES.SERVER_NOT_REACHABLE;

        /// <summary>Set by TWX while a scan lists the drivers; the scan stops at the next one.</summary>
        private static volatile bool stopRequested;

        private static volatile bool scanning;

        /// <summary>
        /// Scan with driver updates: lists the installed drivers as ScanInstalledDrivers does; the newer drivers
        /// are known only to the vendor's server, which cannot be reached, so none is reported.
        /// </summary>
        public static int ScanForUpdates(ProgressCallback progress, WebRequestCallback webCall, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, uint hideProgressWnd)
        {
            ListDrivers(progress);
            return NotReachable;
        }

        /// <summary>Scan of the installed drivers only.</summary>
        public static int ScanInstalledDrivers(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, uint hideProgressWnd)
        {
            ListDrivers(progress);
            return Success;
        }

        /// <summary>
        /// Reports the installed drivers: the total (PROGRESS_OSMT_RST_LIST_COMPLETE), each record
        /// (PROGRESS_LIST_ITEM: data is the array, currentItemPos the record's position) and the
        /// end of the list (PROGRESS_OSMT_RST_LIST_UPDATE_COMPLETE).
        /// </summary>
        private static void ListDrivers(ProgressCallback progress)
        {
            stopRequested = false;
            scanning = true;
            try
            {
                IWs[] drivers = InstalledDrivers();
                progress(PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_COMPLETE, IntPtr.Zero, 0, drivers.Length, 0);
                Report(drivers, delegate (IntPtr data)
                {
                    for (int i = 0; i < drivers.Length && !stopRequested; i++)
                    {
                        progress(PROGRESS_TYPE.PROGRESS_LIST_ITEM, data, i, drivers.Length, (i + 1) * 100 / drivers.Length);
                    }
                });
                progress(PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_UPDATE_COMPLETE, IntPtr.Zero, 0, drivers.Length, 100);
            }
            finally
            {
                scanning = false;
            }
        }

        /// <summary>The signed drivers of this machine's devices, as WMI lists them; none off Windows.</summary>
        private static IWs[] InstalledDrivers()
        {
            List<IWs> drivers = new List<IWs>();
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return drivers.ToArray();
            }
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT DeviceName, DeviceClass, DriverVersion, DriverDate, DriverProviderName, HardWareID, DeviceID FROM Win32_PnPSignedDriver"))
                using (ManagementObjectCollection results = searcher.Get())
                {
                    foreach (ManagementBaseObject driver in results)
                    {
                        string name = driver["DeviceName"] as string;
                        if (string.IsNullOrEmpty(name) || stopRequested)
                        {
                            continue;
                        }
                        IWs record = new IWs();
                        record.driverName = name;
                        record.LWj = name;
                        record.category = driver["DeviceClass"] as string;
                        record.NWG = driver["DriverVersion"] as string;
                        record.wWB = driver["DriverProviderName"] as string;
                        record.YWb = driver["HardWareID"] as string;
                        record.DeviceInstanceId = driver["DeviceID"] as string;
                        record.GWz = drivers.Count;
                        string date = driver["DriverDate"] as string;
                        if (!string.IsNullOrEmpty(date))
                        {
                            DateTime driverDate = ManagementDateTimeConverter.ToDateTime(date);
                            record.SWY = driverDate.ToFileTimeUtc();
                            record.lWI = (uint)(record.SWY >> 32);
                            record.NWm = (uint)record.SWY;
                            record.RWp = driverDate.ToString("s");
                        }
                        drivers.Add(record);
                    }
                }
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("Driver list (WMI): ", ex.Message);
            }
            return drivers.ToArray();
        }

        /// <summary>Hands the records to report as one native array, freed afterwards.</summary>
        private static void Report<T>(T[] records, Action<IntPtr> report)
        {
            IntPtr data = NativeMarshalling.StructArrayMarshaller.CopyToUnmanaged(ref records);
            try
            {
                report(data);
            }
            finally
            {
                int size = Marshal.SizeOf(typeof(T));
                for (int i = 0; i < records.Length; i++)
                {
                    Marshal.DestroyStructure(new IntPtr(data.ToInt64() + i * size), typeof(T));
                }
                Marshal.FreeHGlobal(data);
            }
        }

        private static T Read<T>(IntPtr data, int position)
        {
            return (T)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + position * Marshal.SizeOf(typeof(T))), typeof(T));
        }

        /// <summary>Downloads and installs the drivers in the native arrays: the driver files come from the vendor's server.</summary>
        public static int InstallDrivers(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, SingleProgressCallback singleProgress, IntPtr driversToUpdate, IntPtr newDrivers, int driverCount, IntPtr driversUpdatedOrInstalled, IntPtr driversNotUpdated, int installedCount, StringBuilder sdkName, int optionalCount)
        {
            return NotReachable;
        }

        /// <summary>Lists the driver backups.</summary>
        public static int ListBackups(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath)
        {
            return Fail;
        }

        /// <summary>Lists the drivers inside one backup archive.</summary>
        public static int ListBackupDrivers(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath)
        {
            return Fail;
        }

        /// <summary>
        /// Reports the exclusion list: its size (PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_COMPLETE) and
        /// each entry (PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_ITEM, a pkk record); count gets the size.
        /// </summary>
        public static int ListExclusions(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, out int count)
        {
            List<DriverExclusion> entries = new List<DriverExclusion>();
            foreach (XElement device in Exclusions(dataFolder).Root.Elements("device"))
            {
                entries.Add(new DriverExclusion { driverName = (string)device.Element("E63G") });
            }
            DriverExclusion[] list = entries.ToArray();
            count = list.Length;
            progress(PROGRESS_TYPE.PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_COMPLETE, IntPtr.Zero, 0, list.Length, 0);
            Report(list, delegate (IntPtr data)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    progress(PROGRESS_TYPE.PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_ITEM, data, i, list.Length, 0);
                }
            });
            return Success;
        }

        /// <summary>
        /// Adds a scanned driver to the exclusion list: the installed driver at key, with the
        /// version of the update at index.
        /// </summary>
        public static int AddExclusion(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, IntPtr installedDrivers, int installedCount, IntPtr updateDrivers, int updateCount, int key, int index)
        {
            if (key < 0 || key >= installedCount || index < 0 || index >= updateCount)
            {
                return Fail;
            }
            IWs installed = Read<IWs>(installedDrivers, key);
            IWs update = Read<IWs>(updateDrivers, index);
            XDocument list = Exclusions(dataFolder);
            list.Root.Add(new XElement("device",
                new XElement("E63G", installed.LWj ?? installed.driverName),
                new XElement("HardwareIdentifier", installed.YWb),
                new XElement("installedVersion", installed.NWG),
                new XElement("latestAvailableVersion", update.NWG)));
            return SaveExclusions(dataFolder, list);
        }

        /// <summary>Removes the entries (pkk records, by device name) from the exclusion list.</summary>
        public static int RemoveExclusions(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, IntPtr entries, int count, int index)
        {
            XDocument list = Exclusions(dataFolder);
            for (int i = 0; i < count; i++)
            {
                string name = Read<DriverExclusion>(entries, i).driverName;
                foreach (XElement device in new List<XElement>(list.Root.Elements("device")))
                {
                    if ((string)device.Element("E63G") == name)
                    {
                        device.Remove();
                    }
                }
            }
            return SaveExclusions(dataFolder, list);
        }

        /// <summary>Empties the exclusion list.</summary>
        public static int ClearExclusions(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath)
        {
            return SaveExclusions(dataFolder, new XDocument(new XElement("newdataset")));
        }

        /// <summary>The exclusion list of the data folder, as the program reads it (DriverExclusions.DriverExclusionList).</summary>
        private static XDocument Exclusions(StringBuilder dataFolder)
        {
            string path = Path.Combine(dataFolder.ToString(), "devices.xml");
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("newdataset"));
        }

        /// <summary>Saves the exclusion list; an empty list leaves no file, as the program then excludes nothing.</summary>
        private static int SaveExclusions(StringBuilder dataFolder, XDocument list)
        {
            try
            {
                string path = Path.Combine(dataFolder.ToString(), "devices.xml");
                if (list.Root.HasElements)
                {
                    Directory.CreateDirectory(dataFolder.ToString());
                    list.Save(path);
                }
                else if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return Success;
            }
            catch (Exception ex)
            {
                F6tU.h6tV.k6tA.wV9("Exclusion list: ", ex.Message);
                return Fail;
            }
        }

        /// <summary>Restores the drivers in the native array from an archive.</summary>
        public static int RestoreDrivers(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath, IntPtr drivers, int count, out int restored)
        {
            restored = 0;
            return Fail;
        }

        /// <summary>Backs up the drivers in the native array.</summary>
        public static int BackupDrivers(ProgressCallback progress, StringBuilder licenseKey, StringBuilder productId, StringBuilder dataFolder, StringBuilder backupPath, StringBuilder tempFolder, StringBuilder registryPath, StringBuilder archivePath, StringBuilder archiveName, IntPtr drivers, int count)
        {
            return Fail;
        }

        /// <summary>Asks the running operation to stop; true when a scan was listing the drivers.</summary>
        public static bool StopOperation(int operation)
        {
            stopRequested = true;
            return scanning;
        }
    }
}
