/*
 * Turns progress events into screen changes and supplies request text to the web request callback.
 * progressCallback branches on the event type, copies fixed-size records out of the unmanaged
 * buffer at the event's item position and keeps them in shared fields: K6ux for scanned drivers,
 * p6ue for drivers with an update, and backupArchives, I6uv and excludedDrivers for backup,
 * download and exclusion lists. Each of these is created by a completion event that must come
 * before its item events, since items are stored by position. Most status and list changes are
 * handed to i6kl.MainWindow.W6XH as delegates. Click handlers later find the stored records by
 * driver name to open the details or manual update views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text;
using static DriverUpdaterSdk.DriverSdk;

namespace DriverUpdates
{
    public partial class ucDriverUpdater : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Handles one progress event and returns true on every path, including after an exception,
        /// which is passed to U62d.cV6 with the prefix "progressCallback - ". data points to an
        /// array of records and currentItemPos selects one, so what data holds depends on
        /// progressType: driver records, backup records or exclusion records. Cases that leave
        /// early with return true skip the overall progress update at the end.
        /// </summary>
        public bool progressCallback(DriverUpdaterSdk.DriverSdk.PROGRESS_TYPE progressType, IntPtr data, int currentItemPos,
                                   int nTotalDriversToScan, int progress)
        {            
            try
            {                 
                // The state of this event that the screen's updates read: the record's position, the
                // total of the list and the progress; entry carries it to the per-driver statuses.
                ScanProgressState scan = new ScanProgressState { owner = this, itemPosition = currentItemPos, totalItems = nTotalDriversToScan, progressValue = progress };
                DriverEntry entry = new DriverEntry { scanState = scan };
                PROGRESS_TYPE _PROGRESS_TYPE =  progressType;

                switch (_PROGRESS_TYPE)
                {
                    // The status-only cases read nothing from data; each queues one
                    // ScanProgressState method, which sees the position, total and progress
                    // captured in scan.
                    case PROGRESS_TYPE.PROGRESS_ON_PLUGGING_IN_USB_SUCCESS:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowRemoveTempFilesStatus);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_SPLIT_COMMAD_LINE_LIST_DEVICE:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowInternetError);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_LIST_FILE_COPY_TO_USER_LOCATION_COMPLETE:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowBackupCompleted);
                            break;
                        }
                    // The per-driver cases read the record at currentItemPos through
                    // ReadDriverInfo. With a zero data pointer it yields null, no status is
                    // queued, and only the progress update at the end can run. Each status object
                    // gets the record and the shared entry.
                    case PROGRESS_TYPE.PROGRESS_DOWNLOAD_STARTED_FOR_SINGLE:
                        {
                            aWw.IWs? downloadStarted = ReadDriverInfo(data, currentItemPos);
                            if (downloadStarted.HasValue)
                                i6kl.MainWindow.W6XH(new DownloadStartedStatus { driver = downloadStarted, entry = entry }.ShowDownloadStarted);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_DOWNLOAD_END_FOR_SINGLE:
                        {
                            aWw.IWs? downloadEnd = ReadDriverInfo(data, currentItemPos);
                            if (downloadEnd.HasValue)
                                i6kl.MainWindow.W6XH(new DownloadCompletedStatus { driver = downloadEnd, entry = entry }.ShowDownloadCompleted);
                            break;
                        }
                    // Download failures and install failures queue the same UpdateFailedStatus, so
                    // both are shown the same way.
                    case PROGRESS_TYPE.PROGRESS_DOWNLOAD_FAILED_FOR_SINGLE:
                        {
                            aWw.IWs? downloadFailed = ReadDriverInfo(data, currentItemPos);
                            if (downloadFailed.HasValue)
                                i6kl.MainWindow.W6XH(new UpdateFailedStatus { driver = downloadFailed, entry = entry }.ShowUpdateFailed);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_INSTALL_STARTED_FOR_SINGLE:
                        {
                            aWw.IWs? installStarted = ReadDriverInfo(data, currentItemPos);
                            if (installStarted.HasValue)
                                i6kl.MainWindow.W6XH(new UpdateStartedStatus { driver = installStarted, entry = entry }.ShowUpdatingDriver);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_INSTALL_SUCCESS_FOR_SINGLE:
                        {
                            aWw.IWs? installSuccess = ReadDriverInfo(data, currentItemPos);
                            if (installSuccess.HasValue)
                            {
                                // hqtp on the shared cqVA.pqVB object rises by one for each
                                // successful install event that carries a record, before the
                                // completed status is queued; a success event with zero data
                                // leaves it unchanged.
                                cqVA.pqVB.hqtp++;
                                i6kl.MainWindow.W6XH(new UpdateCompletedStatus { driver = installSuccess, entry = entry }.ShowUpdateCompleted);
                            }
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_INSTALL_FAILED_FOR_SINGLE:
                        {
                            aWw.IWs? installFailed = ReadDriverInfo(data, currentItemPos);
                            if (installFailed.HasValue)
                                i6kl.MainWindow.W6XH(new UpdateFailedStatus { driver = installFailed, entry = entry }.ShowUpdateFailed);
                            break;
                        }
                    // End-of-install events use their own status type, separate from success and
                    // failure, and do not touch hqtp.
                    case PROGRESS_TYPE.PROGRESS_INSTALL_END_FOR_SINGLE:
                        {
                            aWw.IWs? installEnd = ReadDriverInfo(data, currentItemPos);
                            if (installEnd.HasValue)
                                i6kl.MainWindow.W6XH(new UpdateFinishedStatus { driver = installEnd, entry = entry }.ShowUpdateFinished);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_STATUS:
                        {
                            aWw.IWs? itemStatus = ReadDriverInfo(data, currentItemPos);
                            if (itemStatus.HasValue)
                                i6kl.MainWindow.W6XH(new RestoreProgressStatus { driver = itemStatus, entry = entry }.ShowRestoreProgress);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_STATUS_SUCCESS:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowBackupCompletedStatus);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_CONTACT_SUCCESS:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowMigrationListStarted);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_FAILED:
                        {                           
                            i6kl.MainWindow.W6XH(scan.ShowMigrationListFailed);
                            break;
                        }
                    // This case reads one driver record at currentItemPos and queues backup
                    // progress for it.
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_SUCCESS:
                        {                           
                            aWw.IWs? backupItem = ReadDriverInfo(data, currentItemPos);
                            if (backupItem.HasValue)
                                i6kl.MainWindow.W6XH(new BackupProgressStatus { driver = backupItem, entry = entry }.ShowBackupProgress);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_COMPLETE:
                        {                          
                            // totalDriverCount is also the total shown in the "Devices Scanned"
                            // text of the list item cases.
                            totalDriverCount = nTotalDriversToScan;                            
                            // K6ux, p6ue and totalDriverCount must be set here before any list item arrives.
                            // Item handlers index K6ux by currentItemPos, so each position must be
                            // below nTotalDriversToScan. An item that arrives first, or out of
                            // range, throws and is only logged by the outer catch.
                            K6ux = new aWw.IWs[nTotalDriversToScan];
                            // A new dictionary drops the update records of any earlier scan, so
                            // GetDriverDetails only finds outdated drivers of the current list.
                            p6ue = new Dictionary<int, aWw.IWs>();  
                            break;
                        }
                    // Both list item events share this path; only the RST variant gets the date
                    // fallback below.
                    case PROGRESS_TYPE.PROGRESS_LIST_ITEM:
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM:
                        {                           
                            i6kl.MainWindow.W6XH(scan.ShowScanningDrivers);
                            // currentItemPos is zero-based, so the shown count adds one: position
                            // 4 with a total of 20 reads "Performing Scan... 5/20 Devices
                            // Scanned".
                            i6kl.MainWindow.W6XH(() => { lblMessage.Text = "Performing Scan... " + (currentItemPos + 1) + "/" + totalDriverCount + " Devices Scanned"; });
                            // With a zero data pointer the status and counter text still change,
                            // but nothing is stored or listed.
                            if (data != System.IntPtr.Zero)
                            {                               
                                aWw.IWs? n2i = null;                            
                                // The record is read at data plus currentItemPos times the record
                                // size, treating data as an array of aWw.IWs laid out back to
                                // back; position 3 reads at data + 3 × size.
                                n2i = (aWw.IWs)Marshal.PtrToStructure(new System.IntPtr(data.ToInt64() + (currentItemPos) * Marshal.SizeOf(typeof(aWw.IWs))), typeof(aWw.IWs));

                                // The counter and listedPositions grow before the K6ux store, so a
                                // position beyond the array is still counted and recorded even
                                // though the store then throws.
                                listedDriverCount++;                                
                                listedPositions.Add(currentItemPos);
                                K6ux[currentItemPos] = n2i.Value;

                                /// Update List Item
                                string driverName = K6ux[currentItemPos].driverName;
                                string category = K6ux[currentItemPos].category;
                                long YW4d = K6ux[currentItemPos].YWe;
                                string NWF = K6ux[currentItemPos].NWG;
                                string wW8 = K6ux[currentItemPos].wWB;

                                // For RST list items whose SWY is 0, SWY is built from lWI and NWm
                                // when both are nonzero; writing it back into K6ux means the later
                                // update event for the same position finds it already set.
                                if (DriverUpdaterSdk.DriverSdk.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM == progressType && K6ux[currentItemPos].SWY == 0 
                                    && K6ux[currentItemPos].lWI != 0 && K6ux[currentItemPos].NWm != 0)
                                {
                                    K6ux[currentItemPos].SWY = MakeInt64(K6ux[currentItemPos].lWI, K6ux[currentItemPos].NWm);
                                }
                                // An SWY of 0 ends up as "Not Available" through
                                // getDateFromFileTime.
                                long n2j = K6ux[currentItemPos].SWY;                                
                                // The row (icon, status, details) enters the list and pqVB.pqWC.
                                DriverEntry listed = new DriverEntry { driverName = driverName, category = category, categoryIndex = (int)YW4d, version = NWF, dtInstalled = getDateFromFileTime(n2j), driverInfo = wW8, deviceInstanceId = K6ux[currentItemPos].DeviceInstanceId, scanState = scan };
                                i6kl.MainWindow.W6XH(listed.AddUpdatedDriver);
                            }
                            
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_LIST_ITEM_UPDATE:
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE:
                        {
                            // This status is queued for every update event, including the ones
                            // skipped below by exclusion or TWH.
                            i6kl.MainWindow.W6XH(scan.ShowGettingUpdates);

                            if (data != System.IntPtr.Zero)
                            {                               
                                // When the file exists and IsExcluded accepts this driver's identifiers,
                                // the update is skipped. The early return means it is never
                                // counted, stored or listed.
                                if (File.Exists(F6tU.h6tV.DeviceExclusionsFile) && IsExcluded(new DriverExclusions.ExcludedDevice() { E63G = K6ux[currentItemPos].LWj, HardwareIdentifier = K6ux[currentItemPos].YWb }))
                                {
                                    // Returning here also skips the overall progress update at the
                                    // end of the method.
                                    return true;                                    
                                }

                                // The update record is read with the same offset layout as the
                                // list items, and its name is replaced by the scanned record's
                                // name, so the stored entry carries the name shown in the list.
                                aWw.IWs oOn = (aWw.IWs)Marshal.PtrToStructure(new System.IntPtr(data.ToInt64() + (currentItemPos) * Marshal.SizeOf(typeof(aWw.IWs))), typeof(aWw.IWs));
                                oOn.driverName = K6ux[currentItemPos].driverName;
                                // A record whose TWH is 1 returns before any count or store, so it
                                // never reaches p6ue and is never listed as outdated.
                                if (oOn.TWH == 1)
                                {
                                    return true;                                    
                                }                                

                                // The counter is pushed to the shared state and setDUCount is called
                                // before the dictionary insert, so the count includes this item
                                // even if the insert throws.
                                outdatedPositions.Add(currentItemPos);
                                /// Update the count of already scanned drivers.
                                updateCount++;
                                cqVA.pqVB.QqW7 = updateCount;
                                i6kl.MainWindow.h6CL.setDUCount();
                                /// Fill the scanned driver in common location.
                                p6ue.Add(currentItemPos, oOn);

                                /// Update List Item
                                string driverName = K6ux[currentItemPos].driverName;
                                string category = K6ux[currentItemPos].category;
                                long YW4d = K6ux[currentItemPos].YWe;
                                string NWF = K6ux[currentItemPos].NWG;
                                // The available version shown is the update record's NWG, not the
                                // wWB field read from the scan record; wW8U is the update's provider.
                                string wW8 = p6ue[currentItemPos].NWG;
                                string wW8U = p6ue[currentItemPos].wWB;

                                // K6ux gets the same SWY fallback as in the list item case and
                                // keeps it; for the update record the fallback goes only into the
                                // local DBwv, leaving p6ue unchanged.
                                if (DriverUpdaterSdk.DriverSdk.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE == progressType && K6ux[currentItemPos].SWY == 0 
                                    && K6ux[currentItemPos].lWI != 0 && K6ux[currentItemPos].NWm != 0)
                                {                                    
                                    K6ux[currentItemPos].SWY = MakeInt64(K6ux[currentItemPos].lWI, K6ux[currentItemPos].NWm);
                                }
                                long n2j = K6ux[currentItemPos].SWY;
                                long DBwv = p6ue[currentItemPos].SWY;
                                if (DriverUpdaterSdk.DriverSdk.PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_ITEM_UPDATE == progressType && p6ue[currentItemPos].SWY == 0 
                                    && p6ue[currentItemPos].lWI != 0 && p6ue[currentItemPos].NWm != 0)
                                {                                    
                                    DBwv = MakeInt64(p6ue[currentItemPos].lWI, p6ue[currentItemPos].NWm); 
                                }
                                
                                // The outdated row (update's version and date, provider wW8U) goes
                                // to the top of the list and into pqVB.pqWC.
                                DriverEntry outdated = new DriverEntry { driverName = driverName, category = category, categoryIndex = (int)YW4d, version = NWF, displayVersion = wW8, dtInstalled = getDateFromFileTime(n2j), updateInfo = getDateFromFileTime(DBwv), driverInfo = wW8U, deviceInstanceId = K6ux[currentItemPos].DeviceInstanceId, scanState = scan };
                                // Two dates are formatted here: dtInstalled from the scanned
                                // record and updateInfo from the update record, each "Not
                                // Available" when its value is 0.
                                i6kl.MainWindow.W6XH(outdated.AddOutdatedDriver);
                            }                          
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_LIST_UPDATE_COMPLETE:
                        {
                            i6kl.MainWindow.W6XH(scan.ShowScanCompleted);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_LIST_DRIVER_BACKUP_COMPLETE:
                        {
                            if (backupArchives != null)
                                backupArchives = null;
                            // Each backup-complete event replaces backupArchives with a new array
                            // of nTotalDriversToScan slots, so the backup items that follow index
                            // into it by position and earlier records are dropped.
                            backupArchives = new DriverBackupRecords.DriverBackupRecord[nTotalDriversToScan];
                            i6kl.MainWindow.W6XH(scan.ShowScanResultHeader);
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_LIST_DRIVER_BACKUP:                       
                        {                           
                            if (data.GetType() == typeof(DriverBackupRecords.DriverBackupRecord))
                            {
                                i6kl.MainWindow.h6CL.U62d.cV6("Request PROGRESS_LIST_DRIVER_BACKUP");
                            }                           
                            if (data != System.IntPtr.Zero)
                            {
                                ucDriverUpdater.BackupArchiveEntry mS6I;
                                DriverBackupRecords.DriverBackupRecord? pS6h = null;

                                // Backup items use the same base-plus-offset layout as the driver
                                // list, but with the size of DriverBackupRecords.DriverBackupRecord.
                                pS6h = (DriverBackupRecords.DriverBackupRecord)Marshal.PtrToStructure(new System.IntPtr(data.ToInt64() + (currentItemPos) * Marshal.SizeOf(typeof(DriverBackupRecords.DriverBackupRecord))), typeof(DriverBackupRecords.DriverBackupRecord));

                                // currentItemPos must be below the size set by the last
                                // backup-complete event, or the store throws and the outer catch
                                // handles it.
                                backupArchives[currentItemPos] = pS6h.Value;

                                mS6I = new ucDriverUpdater.BackupArchiveEntry();
                                mS6I.SetName(backupArchives[currentItemPos].Name);
                                mS6I.SetPath(backupArchives[currentItemPos].Path);                              

                                // The parsed values are handed to driverUpdater and btnLoadBackupToRestore_Click is called once per
                                // backup item, so that view refreshes per item.
                                i6kl.MainWindow.h6CL.driverUpdater.selectedBackupName = mS6I.GetName();
                                i6kl.MainWindow.h6CL.driverUpdater.selectedBackupPath = mS6I.GetPath();
                                // The click handler is invoked directly with null sender and
                                // arguments, once for every backup item read.
                                i6kl.MainWindow.h6CL.driverUpdater.btnLoadBackupToRestore_Click(null, null);
                            }
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_DOWNLOAD_LIST_COMPLETE:
                        {                            
                            {                                   
                                if (I6uv != null)
                                    I6uv = null;
                                // I6uv is replaced by a new array sized to the download list's
                                // total, in the same way as backupArchives.
                                I6uv = new aWw.IWs[nTotalDriversToScan];
                                i6kl.MainWindow.W6XH(scan.ShowBackupCount);
                            }
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_DOWNLOAD_LIST_ITEM:
                        {                            
                            if (data != System.IntPtr.Zero)
                            {                                
                                aWw.IWs? eSC = null;
                                eSC = (aWw.IWs)Marshal.PtrToStructure(new System.IntPtr(data.ToInt64() + (currentItemPos) * Marshal.SizeOf(typeof(aWw.IWs))),
                                                                      typeof(aWw.IWs));

                                // The record is kept in I6uv at its position and also turned into
                                // a BackupDriver with category, category id and name.
                                I6uv[currentItemPos] = eSC.Value;
                                /// Update ListItem
                                BackupDrivers.BackupDriver updateItem = new BackupDrivers.BackupDriver();
                                updateItem.Category = I6uv[currentItemPos].category;
                                updateItem.SetCategoryId(I6uv[currentItemPos].YWe);
                                updateItem.SetName(I6uv[currentItemPos].driverName);
                                // Each download entry takes the control's selectedBackupPath value, not a value
                                // from the driver record.
                                updateItem.SetLocation(selectedBackupPath);                                
                                // This case only appends to
                                // RestoreBackups.BackupDriverList.Drivers; nothing in this method
                                // clears that list.
                                RestoreBackups.BackupDriverList.Drivers.Add(updateItem);                                
                            }                           
                            break;
                        }                    
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_COMPLETE:
                        {
                            if (excludedDrivers != null)
                                excludedDrivers = null;                            
                            // excludedDrivers gets a fresh array sized by the manifest total; the
                            // manifest item events then fill it by position.
                            excludedDrivers = new DriverExclusions.DriverExclusion[nTotalDriversToScan];                            
                            i6kl.MainWindow.W6XH(scan.ShowExclusionCount);                          
                            break;
                        }
                    case PROGRESS_TYPE.PROGRESS_OSMT_RST_DOMWNLOAD_MANIFEST_ITEM:
                        {
                            if (data != System.IntPtr.Zero)
                            {                                
                                DriverExclusions.DriverExclusion? oXw = null;
                                oXw = (DriverExclusions.DriverExclusion)Marshal.PtrToStructure(new System.IntPtr(data.ToInt64() + (currentItemPos) * Marshal.SizeOf(typeof(DriverExclusions.DriverExclusion))),
                                                                      typeof(DriverExclusions.DriverExclusion));
                                // Each stored exclusion also queues AddScannedDriverId on the
                                // shared state; a zero pointer leaves the slot at its default
                                // value and queues nothing.
                                excludedDrivers[currentItemPos] = oXw.Value;                                
                                i6kl.MainWindow.W6XH(scan.AddScannedDriverId);                               
                            }                           
                            break;
                        }                   
                    // Event types not listed reach only the shared progress update below.
                    default:
                        {                            
                            break;
                        }
                }//End switch               
               
                // The overall progress text and count update only when progress is above 0, so
                // events that pass 0 leave the previous value on screen. For progress 45 the label
                // reads "(45/100 )% Completed." and H1xh receives the current updateCount.
                if (progress > 0)
                {
                    i6kl.MainWindow.W6XH(() =>
                    {
                        /// Update the count in UI in 2 places.
                        /// 1) ALL Progress Bars
                        lblOverallProgress.Text = "(" + progress + "/100" + " )% Completed.";
                        /// 2) Drivers Scanned Screen.
                        i6kl.MainWindow.h6CL.H1xh(updateCount);
                    });
                    // UpdateScanProgress is queued after the label update and reads the progress
                    // captured in scan.
                    i6kl.MainWindow.W6XH(scan.UpdateScanProgress);
                }
            }
            catch (Exception e)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("progressCallback - " + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Returns null for a zero pointer; otherwise copies the itemPos-th aWw.IWs from a buffer
        /// of back-to-back records. itemPos must name a record that exists in that buffer, since
        /// nothing here checks a count.
        /// </summary>
        private static aWw.IWs? ReadDriverInfo(IntPtr data, int itemPos)
        {
            if (data == IntPtr.Zero)
                return null;
            return (aWw.IWs)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + itemPos * Marshal.SizeOf(typeof(aWw.IWs))), typeof(aWw.IWs));
        }

        /// <summary>
        /// Answers a web request call by copying requestToSend into unmanaged memory and returning
        /// its address through outputData; the return value is 0 in every case.
        /// </summary>
        public int webRequestCallback(
            [In] WEB_API_CALL_TYPE reqType,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string requestToSend,
            [In][MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string A1,
            [In][MarshalAs(UnmanagedType.LPTStr)] string A2,
            [In][MarshalAs(UnmanagedType.LPTStr)] string A3,
            [In][MarshalAs(UnmanagedType.LPTStr)] string A4,
            int size,
            [Out] out IntPtr outputData
        )
        {
            // outputData is set to zero first, so a failure inside the try, such as a null
            // requestToSend making ToString throw, leaves the caller with IntPtr.Zero.
            outputData = IntPtr.Zero;
            StringBuilder strStatus = new StringBuilder();          
            int ret = 0;            
            try
            {
                // The request is copied into unmanaged UTF-16 memory and its pointer is returned.
                // webRequestBuffer keeps the pointer and webRequestBufferSet marks that it was handed out. The method returns
                // 0 on both paths.
                webRequestBuffer = Marshal.StringToHGlobalUni(requestToSend.ToString());
                outputData = webRequestBuffer;
                webRequestBufferSet = true;                
            }
            catch (Exception )
            {
               
            }             
            return ret;
        }   

        /// <summary>
        /// Converts a Windows FILETIME, a count of 100-nanosecond intervals as
        /// DateTime.FromFileTimeUtc expects, to a short date in the current culture's format. The
        /// value is read as UTC and not moved to local time; 0 gives "Not Available", and a
        /// negative value makes FromFileTimeUtc throw.
        /// </summary>
        private string getDateFromFileTime(long fileTime)
        {
            if (fileTime == 0)
                return "Not Available";
            DateTime dateTime = DateTime.FromFileTimeUtc(fileTime);
            return dateTime.ToShortDateString();
        }

        /// <summary>   
        /// Registers the now.   
        /// </summary>   
        /// <param name="sender">The sender.</param>   
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>   
        private void RegisterNow(object sender, System.Windows.RoutedEventArgs e)
        {
            // The same value 3 goes to RescanModules below and to StopScanForIndividualModules in
            // DUStopScanBtn_Click.
            i6kl.MainWindow.h6CL.clearResultsBeforeStartingScan(3);
            // RescanModules(3) runs only when IsDriverScanRunning reports false, after clearResultsBeforeStartingScan(3) has been called in every
            // case.
            if (!i6kl.MainWindow.h6CL.IsDriverScanRunning())
            {
                i6kl.MainWindow.h6CL.RescanModules(3);
            }
        }

        /// <summary>   
        /// Buys the now.   
        /// </summary>   
        /// <param name="sender">The sender.</param>   
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>   
        private void BuyNow(object sender, System.Windows.RoutedEventArgs e)
        {          
            i6kl.MainWindow.h6CL.T6AR("TbOneClickCare", false, true);
        }

        /// <summary>   
        /// Handles the MouseLeftButtonDown event of the TxtOutDated control.   
        /// </summary>   
        /// <param name="sender">The source of the event.</param>   
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>   
        private void txtOutDated_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // The driver name comes from the Tag of the clicked element; a sender that is not
                // a FrameworkElement makes the cast throw, which the catch below passes to cV6.
                string driverNameToSearch = Convert.ToString(((System.Windows.FrameworkElement)(sender)).Tag);
                // e63S is set to the searched name before the lookup, even if the lookup then
                // fails.
                e63S = driverNameToSearch;
                // GetDriverDetails fills slot 0 of both one-element arrays, or sets
                // driverInfoWithoutUpdate to null when the matching row has no entry in p6ue.
                int itemSize = 1;
                aWw.IWs[] driverInfoWithoutUpdate = new aWw.IWs[itemSize];
                aWw.IWs[] driverInfoWithUpdate = new aWw.IWs[itemSize];
                /// Navigate to UI and copy driverName.
                ucDriverUpdater.aS9q getSelectedWindow = GetDriverDetails(driverNameToSearch, ref driverInfoWithoutUpdate, ref driverInfoWithUpdate);
                // A non-null array opens the manual update path with it; null, which
                // GetDriverDetails sets only when the matched row has no p6ue entry, opens the
                // details view for that row with isUpdated true.
                if (driverInfoWithoutUpdate != null)
                {
                    /// show a nag to perform an update.
                    this.ShowViewDetailsNag(false, driverNameToSearch, driverInfoWithoutUpdate);
                }
                else
                {
                    /// show a nag to perform an update.
                    this.ShowViewDetailsNag(true, driverNameToSearch, null, getSelectedWindow);
                }                
            }
            catch (Exception ex)
            {                
                i6kl.MainWindow.h6CL.U62d.cV6("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
            }
        }

        /// <summary>
        /// Queues either the manual update path or a DriverDetailsView for obj, chosen by
        /// displayManualUPdateNag; only the false case uses driverInfoWithoutUpdate and only the
        /// true case uses obj.
        /// </summary>
        private void ShowViewDetailsNag(bool displayManualUPdateNag, string driverName,
                                        aWw.IWs[] driverInfoWithoutUpdate, ucDriverUpdater.aS9q obj = null)
        {
            try
            {
                i6kl.MainWindow.W6XH(() => {
                    if (!displayManualUPdateNag)
                        this.ShowManualUpDateNag(driverName, driverInfoWithoutUpdate);
                    else
                        new DriverDetailsView { owner = this, driverName = driverName, isUpdated = true, item = obj }.ShowDriverDetails();
                });
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("ShowViewDetailsNag | " + ex.Message);
            }
        }

        /// <summary>
        /// The dialog is queued through W6XH once more, so when reached from ShowViewDetailsNag it
        /// passes through W6XH twice.
        /// </summary>
        private void ShowManualUpDateNag(string driverName,
                                         aWw.IWs[] driverInfoWithoutUpdate)
        {
            try
            {
                i6kl.MainWindow.W6XH(() => {
                    /// Initialise the message box.
                    this.ShowManualUpdateDialog(driverName, driverInfoWithoutUpdate);                    
                });
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("ShowManualUpDateNag | " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the manual update dialog for the driver and its available update.
        /// </summary>
        private void ShowManualUpdateDialog(string driverName, aWw.IWs[] driverInfoWithoutUpdate)
        {
            // availableDrivers receives the one-element array that GetDriverDetails filled from
            // p6ue.
            new UpgradeDetailsView { owner = this, driverName = driverName, availableDrivers = driverInfoWithoutUpdate }.ShowUpgradeDetails();
        }

        /// <summary>
        /// True when the device stands in the exclusion list (by name or hardware id).
        /// </summary>
        private bool IsExcluded(DriverExclusions.ExcludedDevice device)
        {
            // Any stops at the first entry for which Matches returns true, so an empty device list
            // yields false; a null list makes Any throw.
            return System.Linq.Enumerable.Any(exclusionList.device, new ExcludedDeviceMatch { deviceToMatch = device }.Matches);
        }

        /// <summary>
        /// Walks the rows of lstDriversScanned for the first whose driverName equals driverName and
        /// returns it. Its wS9B value is the key into p6ue: when found, slot 0 of
        /// driverInfoWithoutUpdate gets the p6ue record and slot 0 of driverInfoWithUpdate the K6ux
        /// record at the same key; when not found, driverInfoWithoutUpdate becomes null. Any
        /// exception returns null and leaves the arrays as they were at that point.
        /// </summary>
        private ucDriverUpdater.aS9q GetDriverDetails(string driverName, ref aWw.IWs[] driverInfoWithoutUpdate,
                                           ref aWw.IWs[] driverInfoWithUpdate)
        {
            ucDriverUpdater.aS9q driverWindow = null;
            try
            {
                for (int i = 0; i < lstDriversScanned.Items.Count; i++)
                {
                    try
                    {
                        int mTcM = -1;
                        // A row that is not an aS9q makes this cast throw, and the inner catch
                        // returns null at once, ending the search.
                        driverWindow = (ucDriverUpdater.aS9q)lstDriversScanned.Items[i];
                        if (driverWindow.driverName == driverName)
                        {
                            mTcM = driverWindow.wS9B();
                            aWw.IWs outDatedDriverInfo;
                            if (p6ue.TryGetValue(mTcM, out outDatedDriverInfo))
                            {
                                KeyValuePair<int, aWw.IWs> selectedPair = new KeyValuePair<int, aWw.IWs>(mTcM, outDatedDriverInfo);
                                driverInfoWithoutUpdate[0] = selectedPair.Value;
                                if (driverInfoWithUpdate != null)
                                {
                                    // K6ux is read by the same key, so that key must lie within
                                    // the array from the last list-complete event.
                                    driverInfoWithUpdate[0] = K6ux[selectedPair.Key];
                                }
                            }
                            else
                                driverInfoWithoutUpdate = null;                            
                            // Only the first matching name is used; when no row matches, the loop
                            // runs to the end and the last row examined, or null for an empty
                            // list, is returned with the arrays unchanged.
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        i6kl.MainWindow.h6CL.U62d.cV6("GetDriverDetails | Inner Exception: " + ex.Message);
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("GetDriverDetails | Exception: " + ex.Message);
                return null;
            }
            return driverWindow;
        }

        /// <summary>
        /// Closes t6um and U6uI when they are set, then calls BuyNow_Click on the main window with
        /// null arguments; an exception at any step is passed to cV6 and the later steps are
        /// skipped.
        /// </summary>
        private void F6u6(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            { 
                if (t6um != null)
                {
                    t6um.Close();
                }
                if (U6uI != null)
                {
                    U6uI.Close();
                }

                i6kl.MainWindow.h6CL.BuyNow_Click(null, null);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("BtnRegisterNow_Click | " + ex.Message);
            }
        }

        /// <summary>
        /// Same closing steps as F6u6, then D6Xz receives h6CL itself and s6Ju runs with null
        /// arguments, so both windows are closed before either call.
        /// </summary>
        private void u6uq(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (t6um != null)
                {
                    t6um.Close();
                }
                if (U6uI != null)
                {
                    U6uI.Close();
                }
                i6kl.MainWindow.h6CL.D6Xz(i6kl.MainWindow.h6CL);
                this.s6Ju(null, null);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("BtnUpdateNow_Click | " + ex.Message);
            }
        }

        /// <summary>   
        /// Handles the MouseLeftButtonDown event of the TxtOutDated control.   
        /// </summary>   
        /// <param name="sender">The source of the event.</param>   
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>   
        private void tbManUpdate_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // When D6XU returns true the click goes straight to s6Ju with the original sender
                // and arguments and no lookup is done.
                if (i6kl.MainWindow.D6XU())
                {
                    s6Ju(sender, e);
                }
                else
                {
                    string driverNameToSearch = Convert.ToString(((System.Windows.FrameworkElement)(sender)).Tag);
                    e63S = driverNameToSearch;
                    int itemSize = 1;
                    aWw.IWs[] driverInfoWithoutUpdate = new aWw.IWs[itemSize];
                    aWw.IWs[] driverInfoWithUpdate = new aWw.IWs[itemSize];
                    /// Navigate to UI and copy driverName.
                    GetDriverDetails(driverNameToSearch, ref driverInfoWithoutUpdate, ref driverInfoWithUpdate);
                    // Unlike txtOutDated_Click, a driver without an update record opens nothing
                    // here.
                    if (driverInfoWithoutUpdate != null)
                    {
                        /// show a nag to perform an update.
                        this.ShowManualUpDateNag(driverNameToSearch, driverInfoWithoutUpdate);
                    }
                }                              
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
            }
        }

        private void btnUpdateAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The handler only forwards to i6J3; an exception from it is passed to cV6 under
                // this handler's name.
                i6J3(sender, e);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("btnUpdateAll_Click | " + ex.Message);
            }
        }

        private void DUStopScanBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // StopScanForIndividualModules gets the same value 3 as the calls in RegisterNow.
                i6kl.MainWindow.h6CL.StopScanForIndividualModules(3);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("DUStopScanBtn_Click | " + ex.Message);
            }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender is the MenuItem built in ContextMenu_Opened, and it is passed on
                // unchanged.
                this.btnAddToExclusionList_Click(sender, e);
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("MenuItem_Click | " + ex.Message);
            }
        }

        private void txtOutDated_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // This preview handler repeats the lookup of txtOutDated_Click with no fallback:
                // only a driver with an update record opens the dialog.
                string driverNameToSearch = Convert.ToString(((System.Windows.FrameworkElement)(sender)).Tag);
                e63S = driverNameToSearch;
                int itemSize = 1;
                aWw.IWs[] driverInfoWithoutUpdate = new aWw.IWs[itemSize];
                aWw.IWs[] driverInfoWithUpdate = new aWw.IWs[itemSize];
                /// Navigate to UI and copy driverName.
                GetDriverDetails(driverNameToSearch, ref driverInfoWithoutUpdate, ref driverInfoWithUpdate);
                if (driverInfoWithoutUpdate != null)
                {
                    /// show a nag to perform an update.
                    this.ShowViewDetailsNag(false, driverNameToSearch, driverInfoWithoutUpdate);
                }
            }
            catch (Exception ex)
            {
                i6kl.MainWindow.h6CL.U62d.cV6("TxtOutDated_MouseLeftButtonDown | " + ex.Message);
            }
        }

        private void List_ListItemDisconnected(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }
               

        private void ContextMenu_Opened(object sender, RoutedEventArgs eattt)
        {           
            try
            {
                i6kl.MainWindow.W6XH(() => {

                    // The first item is captured before Clear so the new item can copy its width,
                    // height, style and template.
                    var lbMenuItems = new {
                        ContextMenu = (ContextMenu)sender,
                        ContextMenuItem0 = (MenuItem)((ContextMenu)sender).Items[0],                              
                    };

                    lbMenuItems.ContextMenu.Items.Clear();

                    // The ignore option is offered only when IsDriverScanRunning returns true. Otherwise the menu
                    // opens empty.
                    if (i6kl.MainWindow.h6CL.IsDriverScanRunning())
                    {

                        // Header text comes from ojXc for the key "IgnoreDriver_Lbl", and the same
                        // key is stored in Tag.
                        MenuItem i6wN = new MenuItem
                        {
                            Width = lbMenuItems.ContextMenuItem0.Width,
                            Height = lbMenuItems.ContextMenuItem0.Height,
                            Style = lbMenuItems.ContextMenuItem0.Style,
                            Template = lbMenuItems.ContextMenuItem0.Template,
                            Background = new BrushConverter().ConvertFromString("#f5f5f5") as Brush,
                            Header = i6kl.MainWindow.h6CL.ojXc("IgnoreDriver_Lbl"),
                            Tag = "IgnoreDriver_Lbl"
                        };
                        // A new item is built and wired to MenuItem_Click on each opening, since
                        // Clear removed the previous one.
                        i6wN.Click += MenuItem_Click;
                        ((ContextMenu)sender).Items.Add(i6wN);
                    }
                    
                });                
            }
            catch (Exception ex)
            {     
                i6kl.MainWindow.h6CL.U62d.cV6(("ContextMenu_Opened | " + ex.Message));
            }
        }
    }
}
