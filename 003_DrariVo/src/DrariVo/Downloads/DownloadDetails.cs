/*
 * Builds the list of entries shown for the user's downloads folder. GetDownloadList resolves the
 * folder with GetDownloadsFolderPath and uses cqVA.pqVB.hqD4 to keep runs from overlapping.
 * Depending on cqVA.pqVB.DownloadsFilter, it calls GetDirectoryAddedList, GetFilesAddedList or
 * both, and each appends one DownloadItem per top-level entry to the same list. Both scans read
 * cqVA.pqVB.AqDw before every entry and stop when it is true. They post a progress update through
 * i6kl.MainWindow.W6XH for each item, and they log exceptions through bDP.yDo.YDJ rather than
 * rethrowing, so callers get whatever was collected so far.
 */
namespace DrariVo.Downloads
{
    using DrariVo.Model;
    using DrariVo.Shell;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public class DownloadDetails
    {
        /// <summary>
        /// Every FormatSize call reuses this one buffer, and its capacity of 11 is the buffer
        /// length handed to StrFormatByteSize.
        /// </summary>
        public static StringBuilder SizeBuffer = new StringBuilder(11);
        public static readonly Guid DownloadsFolderId = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        [DllImport("Shlwapi.dll", CharSet=CharSet.Auto)]
        public static extern long StrFormatByteSize(long size, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);
        /// <summary>
        /// Used only as the fallback in GetDownloadsFolderPath, where its int result is not
        /// checked.
        /// </summary>
        [DllImport("shell32.dll", CharSet=CharSet.Unicode)]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid folderId, uint flags, IntPtr token, out string path);
        /// <summary>
        /// StrFormatByteSize fills SizeBuffer, and ToString copies the text out before the next
        /// call overwrites it; for example, 2048 comes back as short text such as 2.00 KB.
        /// </summary>
        public static string FormatSize(long size)
        {
            StrFormatByteSize(size, SizeBuffer, SizeBuffer.Capacity);
            return SizeBuffer.ToString();
        }

        /// <summary>
        /// The path is USERPROFILE plus a Downloads subfolder, and nothing checks that it exists;
        /// only if building it throws, as Path.Combine does when USERPROFILE is missing, is the
        /// shell asked through SHGetKnownFolderPath with DownloadsFolderId.
        /// </summary>
        private static string GetDownloadsFolderPath()
        {
            string path = string.Empty;
            try
            {
                string environmentVariable = Environment.GetEnvironmentVariable("USERPROFILE");
                string path2 = Path.Combine(environmentVariable, "Downloads");
                path = path2;
            }
            catch (Exception)
            {
                SHGetKnownFolderPath(DownloadsFolderId, 0, IntPtr.Zero, out path);
            }
            return path;
        }

        /// <summary>
        /// Lists only the immediate subdirectories of folder, without recursing. Any exception,
        /// such as access denied from GetDirectories, is logged and ends the scan, and the entries
        /// already added stay in items.
        /// </summary>
        public static void GetDirectoryAddedList(DirectoryInfo folder, ref List<DownloadItem> items)
        {
            try
            {
                DirectoryInfo[] directories = folder.GetDirectories("*.*");
                DirectoryInfo[] directoryInfoArray = directories;
                int i = 0;
                while (i < directoryInfoArray.Length)
                {
                    DirectoryInfo directory = directoryInfoArray[i];
                    bool cancelled = cqVA.pqVB.AqDw;
                    if (cancelled)
                    {
                        return;
                    }
                    if (directory != null)
                    {
                        // directory is declared inside the loop, so each queued Action captures
                        // its own entry even if W6XH runs it after the loop has moved on.
                        i6kl.MainWindow.W6XH(new Action(() =>
                        {
                            i6kl.MainWindow.FolderProgressHandler showProgress = new i6kl.MainWindow.FolderProgressHandler(i6kl.MainWindow.h6CL.SetOldDownloadsProgress);
                            showProgress(directory.Name);
                        }));
                        // Folders carry no size: ApproxSize is the text 0, the byte count is 0 and
                        // the file name is empty.
                        DownloadItem item = new DownloadItem();
                        item.Title = directory.Name;
                        item.ApproxSize = "0";
                        item.Type = DownloadType.Folder.ToString();
                        item.SetFileName("");
                        item.SetSize(0L);
                        item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                        item.CreatedDate = directory.CreationTime;
                        item.SetUpdatedDate(directory.LastWriteTime);
                        item.FullPath = directory.FullName;
                        items.Add(item);
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|GetDirectoryAdded_List|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
        }

        /// <summary>
        /// Uses the same cancellation check and progress update as GetDirectoryAddedList. Because
        /// the try wraps the whole loop, a file that throws, for example in
        /// Icon.ExtractAssociatedIcon, ends the scan there, and later files are not listed.
        /// </summary>
        public static void GetFilesAddedList(DirectoryInfo folder, ref List<DownloadItem> items)
        {
            try
            {
                FileInfo[] files = folder.GetFiles("*.*");
                FileInfo[] fileInfoArray = files;
                int index = 0;
                while (index < fileInfoArray.Length)
                {
                    FileInfo file = fileInfoArray[index];
                    bool cancelled = cqVA.pqVB.AqDw;
                    if (cancelled)
                    {
                        return;
                    }
                    bool hasFile = file != null;
                    if (hasFile)
                    {
                        // The test is exact and case-sensitive, so only a file named exactly
                        // desktop.ini is skipped, and it gets no progress update either.
                        bool notDesktopIni = file.Name != "desktop.ini";
                        if (notDesktopIni)
                        {
                            i6kl.MainWindow.W6XH(new Action(() =>
                            {
                                i6kl.MainWindow.FolderProgressHandler showProgress = new i6kl.MainWindow.FolderProgressHandler(i6kl.MainWindow.h6CL.SetOldDownloadsProgress);
                                showProgress(file.FullName);
                            }));
                            DownloadItem item = new DownloadItem();
                            item.Title = Path.GetFileName(file.FullName);
                            // ApproxSize holds display text, while SetSize keeps the raw byte
                            // count.
                            item.ApproxSize = FormatSize(file.Length);
                            // Gives the shell's type description, or the text File when the shell
                            // lookup fails.
                            item.Type = FileTypeHelper.GetFileTypeName(file.FullName);
                            item.SetFileName(Path.GetFileName(file.FullName));
                            item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
                            item.SetSize(file.Length);
                            item.CreatedDate = file.CreationTime;
                            item.SetUpdatedDate(file.LastWriteTime);
                            item.FullPath = file.FullName;
                            Icon fileIcon = Icon.ExtractAssociatedIcon(file.FullName);
                            item.Icon = cqVA.pqVB.IconToImageSource(fileIcon);
                            item.SetSize(file.Length);
                            items.Add(item);
                        }
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|GetFilesAdded_List|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
        }

        /// <summary>
        /// Returns a new list on every call, after first resetting i6kl.MainWindow.h6CL.B6jt to 0.
        /// If cqVA.pqVB.hqD4 is already true, the empty list comes back and the flag is left alone.
        /// Errors are logged, and the list built so far is still returned.
        /// </summary>
        public static List<DownloadItem> GetDownloadList()
        {
            List<DownloadItem> list = new List<DownloadItem>();
            bool started = false;
            try
            {
                i6kl.MainWindow.h6CL.B6jt = 0;
                bool flag = !cqVA.pqVB.hqD4;
                if (flag)
                {
                    DirectoryInfo folder = new DirectoryInfo(GetDownloadsFolderPath());
                    // The flag is set only after the folder is resolved, and the finally block
                    // clears it again when this call set it, even after an early return or an error.
                    cqVA.pqVB.hqD4 = true;
                    started = true;
                    // With All, folders are added before files; with File, only files are scanned;
                    // with Folder, neither branch runs and the list stays empty.
                    if (cqVA.pqVB.DownloadsFilter == DownloadType.All)
                    {
                        // Cancellation is checked again between stages so that a cancelled run
                        // skips the next scan, and these early returns still pass through the
                        // finally block.
                        if (cqVA.pqVB.AqDw)
                        {
                            return list;
                        }
                        GetDirectoryAddedList(folder, ref list);
                        if (cqVA.pqVB.AqDw)
                        {
                            return list;
                        }
                        GetFilesAddedList(folder, ref list);
                    }
                    if (cqVA.pqVB.DownloadsFilter == DownloadType.File)
                    {
                        if (cqVA.pqVB.AqDw)
                        {
                            return list;
                        }
                        GetFilesAddedList(folder, ref list);
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ(string.Format("{0}|GetDownloadList|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
            finally
            {
                if (started)
                {
                    cqVA.pqVB.hqD4 = false;
                }
            }
            return list;
        }
        /// <summary>
        /// The enum name is also stored as text, since GetDirectoryAddedList sets Type from
        /// DownloadType.Folder.ToString().
        /// </summary>
        public enum DownloadType
        {
            File,
            Folder,
            All
        }
    }
}
