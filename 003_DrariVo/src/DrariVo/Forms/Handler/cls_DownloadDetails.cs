/*
 * Builds the list of entries in the current user's Downloads folder as cls_PFileInfo rows.
 * GetDownloadList resolves the folder path, then reads the shared
 * GlobalHandler.cls_Global.SelectedDownloadType and appends subfolder rows, file rows, or both
 * with folders first, to one list. File rows get a shell-formatted size, a type name from
 * cls_ResolveIcon and the associated icon. Each stage catches and logs its own exceptions, so a
 * failure leaves a partial or empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DrariVo.Forms.Handler {
    public class cls_DownloadDetails {

        /// <summary>
        /// The shell writes a human-readable size into the buffer. FormatByteSize ignores the
        /// return value.
        /// </summary>
        [DllImport("Shlwapi.dll", EntryPoint = "StrFormatByteSize", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize([In] long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

        /// <summary>
        /// A single buffer reused by every FormatByteSize call. Its capacity is passed as the
        /// buffer size, which caps the length of the formatted text.
        /// </summary>
        public static StringBuilder sizeBuffer = new StringBuilder(11);

        /// <summary>
        /// Returns an HRESULT, where 0 means success, and writes the folder path to the out
        /// parameter.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath", CharSet = CharSet.Unicode)]
        private static extern int SHGetKnownFolderPath([In][MarshalAs(UnmanagedType.LPStruct)] Guid folderId, [In] uint flags, [In] IntPtr token, out string path);
        /// <summary>
        /// Chooses what GetDownloadList collects. All adds folders first, then files.
        /// </summary>
        public enum DownloadType
        {
            File,
            Folder,
            All
        }

        /// <summary>
        /// Passed to SHGetKnownFolderPath to look up the Downloads folder.
        /// </summary>
        public static readonly Guid DownloadsFolderGuid = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        /// <summary>
        /// Returns the buffer contents as they stand after the native call, so a failed call yields
        /// whatever text an earlier call left there.
        /// </summary>
        public static string FormatByteSize(long size)
        {
            StrFormatByteSize(size, sizeBuffer, sizeBuffer.Capacity);
            string result = sizeBuffer.ToString();
            return result;
        }

        /// <summary>
        /// Returns the Downloads known folder. When the lookup fails, USERPROFILE joined with
        /// "Downloads" is used instead, and Path.Combine throws if the variable is missing.
        /// </summary>
        private static string GetDownloadFolderPath()
        {
            string folderPath = string.Empty;
            try
            {
                // Flags 0 and a zero token ask for the current user's folder. Any nonzero HRESULT
                // counts as a failed lookup.
                if (SHGetKnownFolderPath(DownloadsFolderGuid, 0, IntPtr.Zero, out folderPath) != 0)
                {
                    folderPath = null;
                }
            }
            catch (Exception)
            {
                // An exception from the native call, such as a missing entry point, is handled the
                // same way as a failed lookup.
                folderPath = null;
            }
            if (string.IsNullOrEmpty(folderPath))
            {
                string USERPROFILE = Environment.GetEnvironmentVariable("USERPROFILE");
                string downloadFolder = System.IO.Path.Combine(USERPROFILE, "Downloads");
                folderPath = downloadFolder;
            }
            return folderPath;
        }

        public static void GetDirectoryAdded_List(DirectoryInfo directory, ref List<cls_PFileInfo> list)
        {
            try
            {
                // Only immediate subfolders are read, not their contents.
                DirectoryInfo[] entries = directory.GetDirectories("*.*");
                foreach (DirectoryInfo file in entries)
                {
                    if (file != null)
                    {
                        cls_PFileInfo info = new cls_PFileInfo();
                        info.Title = file.Name;
                        // Folder rows carry the text "0" as their size, FileSize 0, an empty
                        // FileName and no Icon.
                        info.ApproxSize = "0";
                        info.Type = DownloadType.Folder.ToString();
                        info.FileName = "";
                        info.FileSize = 0;
                        info.CreatedDate = file.CreationTime;
                        info.UpdatedDate = file.LastWriteTime;
                        info.FullPath = file.FullName;                        
                        list.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, but rows already added stay in the list.
                LogHandler.cls_Log.WriteLog(string.Format("{0}|GetDirectoryAdded_List|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
        }

        public static void GetFilesAdded_List(DirectoryInfo directory, ref List<cls_PFileInfo> list)
        {
            try
            {
                FileInfo[] entries = directory.GetFiles("*.*");
                foreach (FileInfo file in entries)
                {
                    // Skips desktop.ini by exact, case-sensitive name. Other hidden or system
                    // files are kept.
                    if (file != null && file.Name != "desktop.ini")
                    {
                        cls_PFileInfo info = new cls_PFileInfo();
                        info.Title = System.IO.Path.GetFileNameWithoutExtension(file.FullName);
                        info.ApproxSize = FormatByteSize(file.Length);
                        info.Type = cls_ResolveIcon.GetFileTypeName(file.FullName);
                        info.FileName = System.IO.Path.GetFileName(file.FullName);
                        info.FileSize = file.Length;
                        info.CreatedDate = file.CreationTime;
                        info.UpdatedDate = file.LastWriteTime;
                        info.FullPath = file.FullName;
                        // An icon is extracted for every file. An exception here or in the type
                        // lookup stops the rest of the loop.
                        System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(file.FullName);
                        info.Icon = GlobalHandler.cls_Global.ToImageSource(icon);
                        list.Add(info);
                    }
                }
            }
            catch (Exception ex) 
            {
                LogHandler.cls_Log.WriteLog(string.Format("{0}|GetFilesAdded_List|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
        }

        public static List<cls_PFileInfo> GetDownloadList()
        {
            List<cls_PFileInfo> result = new List<cls_PFileInfo>();
            try
            {
                DirectoryInfo directory = new DirectoryInfo(GetDownloadFolderPath());
                // The three checks are independent, but only one can match, because the setting
                // holds a single enum value.
                if (GlobalHandler.cls_Global.SelectedDownloadType == DownloadType.All)
                {
                    GetDirectoryAdded_List(directory, ref result);
                    GetFilesAdded_List(directory, ref result);
                }
                if (GlobalHandler.cls_Global.SelectedDownloadType == DownloadType.File)
                {
                    GetFilesAdded_List(directory, ref result);
                }
                if (GlobalHandler.cls_Global.SelectedDownloadType == DownloadType.Folder)
                {
                    GetDirectoryAdded_List(directory, ref result);
                }
            } 
            catch (Exception ex) 
            {
                LogHandler.cls_Log.WriteLog(string.Format("{0}|GetDownloadList|Error:{1}", "cls_DownloadDetails", ex.Message));
            }
            // On any caught failure this is whatever was gathered so far, possibly empty, and
            // never null.
            return result;
        }
    }
}
