/*
 * Scans drives and folders into a tree of FolderContent objects holding file counts, byte sizes
 * and cluster-rounded sizes on disk. It then flattens that tree into one file list and groups the
 * files by extension into the tables for the drive list and the overview grids.
 * getAllDetailsOfRootDirectory starts a scan and recurses through getDirectoryInfo, checking two
 * abort flags as it goes. BrowseFolder then fills getFiles, which every category, big-file and
 * top-100 method reads, so it has to run first. Categories come from extension patterns that
 * setFiltersInRegistry stores under a per-user registry key and the Get*Files methods read back.
 * GetFilesDetailsBasedOnTypeForOverviewTab sums the categories and stores the grand total in
 * TotalDriveSize, the percentage base populateOverviewLowerGrid uses later.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static DrariVo.JunkCleanerOptionsForm;


namespace DrariVo
{
    public class DiskDriveDetails
    {

        #region variables declaration
        /// <summary>
        /// Static stop flag shared by every instance. The scan methods check it together with
        /// Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan and, when either is true,
        /// return whatever they have gathered so far. Nothing in this class sets it.
        /// </summary>
        public static bool abortDirectoryScan = false;
        /// <summary>
        /// Running count of files measured by getDirectoryInfo. Because it is static and is not
        /// reset here, it keeps counting across scans. It only drives the every-108th-file progress
        /// update and plays no part in any folder totals.
        /// </summary>
        public static int TotalFilesCounter = 0;

        /// <summary>
        /// Flat list of scanned files. BrowseFolder builds it, and GetBigFiles, the category
        /// methods, GetOtherFiles and the top-100 tables read it. Several of those read
        /// getFiles.Count with no null check, so BrowseFolder must have run on this same instance
        /// before them.
        /// </summary>
        public List<System.IO.FileInfo> getFiles;
        /// <summary>
        /// Holds FileInfo objects: the files from the last GetFilesDetailsBasedOnTypeForOverviewTab
        /// call that matched none of the six overview categories.
        /// </summary>
        public List<System.IO.FileInfo> otherCategoryFileExtensions;
        public static string WindowsPath;
        public static string systemtxtDAP;
        public static string DrivepathtxtDAP;
        public static string DriveNametxtDAP;
        /// <summary>
        /// Unit passed to convertFileSizeToDesiredUnit by the overview tables and by
        /// convertSize_For_SelectedUnit. "Bytes", "KB", "MB" and "GB" pick a fixed unit. Null or
        /// any other text falls through to StrFormatByteSize, which picks the unit itself.
        /// </summary>
        public static string ComboBoxSelectedSizeFormat;
        public static string DefaultSizeFormat = "GB";
        public static string TotalDriveSpacetxtDAP;

        /// <summary>
        /// Keyed by the selectedDrive string given to GetFilesDetailsBasedOnTypeForOverviewTab, and
        /// each call replaces the list for its own key. Because the dictionary is static, entries
        /// for other drives stay from earlier calls.
        /// </summary>
        public static Dictionary<string, List<System.IO.FileInfo>> OthercategoryFilesDic = new Dictionary<string, List<FileInfo>>();

        /// <summary>
        /// Static lists of drive/table pairs, typed by the nested OverviewLowerDetails and
        /// OverviewFolderDetails classes and shared by every instance.
        /// </summary>
        public static List<OverviewLowerDetails> FilesListForOverview = new List<OverviewLowerDetails>();
        public static List<OverviewFolderDetails> FoldersListForOverview = new List<OverviewFolderDetails>();


        /// <summary>
        /// Shared output buffer for StrFormatByteSize. Its capacity of 11 characters is passed as
        /// the buffer size, so the shell function is allowed to write at most that many characters.
        /// The same buffer is reused by every call to ConvertToBytes.
        /// </summary>
        public static StringBuilder buffer = new StringBuilder(11);

        /// <summary>
        /// Sum in bytes of all categorized and uncategorized files from the last
        /// GetFilesDetailsBasedOnTypeForOverviewTab call. populateOverviewLowerGrid uses it as the
        /// 100 % base, so while it is still 0, every file percentage comes out as 0.
        /// </summary>
        public static long TotalDriveSize = 0;
        #endregion

        #region Win32 Internal functions and structures
        /// <summary>
        /// Used by getFileSize with a \\?\-prefixed path to read one entry's attributes and size.
        /// It is declared with the Unicode char set because the \\?\ prefix is only honoured by the
        /// wide-character form of the call.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string pFileName, out WIN32_FIND_DATA pFindFileData);

        /// <summary>
        /// Releases the search handle from FindFirstFile. getFileSize calls it right after a
        /// successful lookup because only the first match is read.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FindClose(IntPtr hFindFile);


        /// <summary>
        /// Shell helper that writes a byte count as short text with a unit it chooses itself.
        /// ConvertToBytes passes it the shared static buffer and that buffer's capacity.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(
            long fileSize
            , [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer
            , int bufferSize);


        /// <summary>
        /// Returns the volume geometry. CalculateClusterSize multiplies sectors per cluster by
        /// bytes per sector and ignores the free and total cluster counts.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool GetDiskFreeSpace(
            string lpRootPathName
           , out uint lpSectorsPerCluster
           , out uint lpBytesPerSector
           , out uint lpNumberOfFreeClusters
           , out uint lpTotalNumberOfClusters);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern uint GetShortPathName(
           [MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
           [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
           uint cchBuffer);

    

        /// <summary>
        /// Managed mirror of the Win32 find data record, in the same field order. The name fields
        /// are fixed inline arrays of 260 and 14 characters, and the 64-bit size is split into high
        /// and low 32-bit halves that getFileSize joins again.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternateFileName;
        }
        [DllImport("Shlwapi.dll")]
        public static extern bool PathIsNetworkPath(string pszPath);
        #endregion Win32 Internal functions and structures

        //Returns the size of the given file, also for long paths
        public static long getFileSize(string szFileName, out WIN32_FIND_DATA fd)
        {

            // Stays 0 when the lookup fails, when the path names a directory, or when an exception
            // is caught. Callers therefore cannot tell a file that was not found from an empty
            // one.
            long ulSize = 0L;
            fd = new WIN32_FIND_DATA();

            try
            {
                // FindFirstFile signals failure with INVALID_HANDLE_VALUE, the all-ones pointer,
                // which is built here as -1.
                IntPtr invalid = new IntPtr(-1);
                // The \\?\ prefix lifts the MAX_PATH limit, so paths longer than 260 characters
                // can still be looked up. It expects an absolute path. The find handle is
                // closed once the data has been read.
                IntPtr h = FindFirstFile(@"\\?\" + szFileName, out fd);

                if (h != invalid)
                {
                    FindClose(h);
                    // A directory entry keeps size 0; only plain files report bytes.
                    if ((fd.dwFileAttributes & FileAttributes.Directory) == 0)
                    {
                        // The high half counts units of 2^32 bytes: nFileSizeHigh = 1 and
                        // nFileSizeLow = 5 give 4294967296 + 5 = 4294967301. The literal is a
                        // long, so the multiply runs in 64-bit arithmetic and sizes above 4 GB do
                        // not wrap.
                        ulSize = fd.nFileSizeLow + (fd.nFileSizeHigh * 4294967296);
                    }

                }
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getFileSize()  | DiskDriveDetails.cs", ex.Message);

            }
            return ulSize;
        }

        //This function converts the fileSize in bytes to user desired unit of measurement
        public static string convertFileSizeToDesiredUnit(long size, string unit)
        {
            string fileSize = "";
            int RoundingUpto = 2;
            try
            {
                // Each step divides by 1024 and the result is rounded to 2 decimals. So 1536 bytes
                // with "KB" gives 1.5 KB, and 3221225472 bytes with "GB" gives 3 GB, with the
                // decimal separator following the current culture. "Bytes" returns the raw count.
                // A null unit matches no case and, like any unrecognized text, lands in default
                // and goes to ConvertToBytes.
                switch (unit)
                {
                    case "Bytes":
                        return size + " Bytes";

                    case "KB":
                        double size_KB = (double)size / 1024;
                        size_KB = System.Math.Round(size_KB, RoundingUpto);
                        fileSize = size_KB + " KB";
                        break;

                    case "MB":
                        double size_MB = (double)size / 1024 / 1024;
                        size_MB = System.Math.Round(size_MB, RoundingUpto);
                        fileSize = size_MB + " MB";
                        break;

                    case "GB":
                        double size_GB = (double)size / 1024 / 1024 / 1024;
                        size_GB = System.Math.Round(size_GB, RoundingUpto);
                        fileSize = size_GB + " GB";
                        break;

                    default:
                        return ConvertToBytes(size);

                }
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | convertFileSizeToDesiredUnit | DiskDriveDetails.cs class", ex.Message);

            }
            // Empty only when an exception was logged; every normal path either sets the text or
            // returns early.
            return fileSize;
        }
        /// <summary>
        /// Formats with the static ComboBoxSelectedSizeFormat, so the result follows that setting.
        /// The overview tables use it for their zero-size placeholder row.
        /// </summary>
        public static string convertSize_For_SelectedUnit(long size)
        {

            string fileSize = convertFileSizeToDesiredUnit(size, ComboBoxSelectedSizeFormat);
            return fileSize;

        }
        /// <summary>
        /// Instance wrapper that takes the unit explicitly. getSystemDrives passes null here, which
        /// sends every drive size through ConvertToBytes and its shell-chosen unit.
        /// </summary>
        public string returnConvertSize(long size, string fileSizeFormat)
        {

            string fileSize = convertFileSizeToDesiredUnit(size, fileSizeFormat);
            return fileSize;

        }
        /// <summary>
        /// Formats size through StrFormatByteSize into the static buffer and returns a copy of the
        /// text. The unit is picked by the shell function, not by ComboBoxSelectedSizeFormat.
        /// </summary>
        public static string ConvertToBytes(long size)
        {

            StrFormatByteSize(size, buffer, buffer.Capacity);
            string convertedSize = buffer.ToString();
            return convertedSize;
        }
        //Calculates the cluster size of the system drive
        public uint CalculateClusterSize()
        {
            uint sectorsPerCluster = 0;
            uint bytesPerSector = 0;
            uint numerOfFreeClusters = 0;
            uint totalNumberOfClusters = 0;
            uint totalNumberOfBytesPerCluster = 0;

            try
            {
                System.IO.DriveInfo[] drives = DriveInfo.GetDrives();
                // The cluster size always comes from the volume holding the system directory, e.g.
                // C:\ for C:\Windows\system32, whichever drive is being scanned.
                // getAllDetailsOfRootDirectory uses this one value for every folder and file.
                DirectoryInfo systemDir = new DirectoryInfo(System.Environment.SystemDirectory);
                string systemRoot = systemDir.Root.ToString();
                GetDiskFreeSpace(systemRoot, out sectorsPerCluster, out bytesPerSector, out numerOfFreeClusters, out totalNumberOfClusters);
                // Example: 8 sectors per cluster times 512 bytes per sector gives 4096 bytes per
                // cluster.
                totalNumberOfBytesPerCluster = sectorsPerCluster * bytesPerSector;
                systemDir = null;
                drives = null;

                return totalNumberOfBytesPerCluster;
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | CalculateClusterSize() | DiskDriveDetails.cs class", ex.Message);
                return 0;
            }

        }
        //This function fetches two parameter : name of driveName with it's Total Size / Free Size to be displayed on the Main DAP UI 
        public System.Data.DataTable getSystemDrives()
        {
            // Stays null only if building the table itself throws. Otherwise the table gets one
            // row per drive that reports IsReady. Drives that are not ready, or that throw while
            // being read, are left out without any log entry.
            System.Data.DataTable dtDrives = null;
            try
            {
                //Fetching all the drive names in a string format and storing in theArray[] 
                System.IO.DriveInfo[] drives = DriveInfo.GetDrives();
                //Creating a DataTable with name [dtDrives]
                dtDrives = new System.Data.DataTable();
                // Rows below are filled by index, so this column order is relied on: 0 Drive, 1
                // Capacity, 2 UsedPercent, 3 Free, 4 ImageDrive.
                dtDrives.Columns.Add("Drive", Type.GetType("System.String"));
                dtDrives.Columns.Add("Capacity", Type.GetType("System.String"));
                dtDrives.Columns.Add("UsedPercent", Type.GetType("System.Double"));
                dtDrives.Columns.Add("Free", Type.GetType("System.String"));
                dtDrives.Columns.Add("ImageDrive", typeof(System.Drawing.Image));

                // Root of the system directory, such as C:\, compared with DriveInfo.Name to give
                // the system drive its own icon. Both values use the same root-with-backslash
                // form, so a plain string comparison matches.
                DirectoryInfo systemDirectory = new DirectoryInfo(System.Environment.SystemDirectory);
                string systemPartition = systemDirectory.Root.ToString();

                foreach (DriveInfo d in drives)
                {

                    try
                    {
                        if (d.IsReady == true)
                        {
                            //Calculation of Occupied capacity out of total capacity in percentage
                            double mValue = ((double)d.TotalSize - (double)d.TotalFreeSpace) / (double)d.TotalSize;
                            // Used share of the drive, left unrounded: 500 GB total with 125 GB
                            // free gives (500 - 125) / 500 * 100 = 75.
                            double percentageUsed = mValue * 100;

                            DataRow _DRow = dtDrives.NewRow();
                            //Assigning Icon on the basis of driveName
                            if (d.Name == systemPartition)
                            {
                                _DRow[4] = WelteRo.Properties.Resources.windows_driveIcon1;
                            }
                            else
                            {
                                _DRow[4] = WelteRo.Properties.Resources.driveIcon1;
                            }
                            _DRow[0] = d.Name;
                            //Tatal Size in bytes is fetched in the string format and will be 
                            //converted to the string format that user chooses for ex :Bytes or KB or MB or GB
                            _DRow[1] = returnConvertSize(d.TotalSize, null);
                            //Used Percentage as of Used size to Free size
                            _DRow[2] = percentageUsed;
                            //Free size in bytes -> convertToFormat for ex KB or MB
                            _DRow[3] = returnConvertSize(d.TotalFreeSpace, null);
                            //adding row to table
                            dtDrives.Rows.Add(_DRow);
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                systemDirectory = null;
                drives = null;
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetSystemDrives | DiskDriveDetails.cs class", ex.Message);

            }

            return dtDrives;
        }

        //This function collects all the information about given directory path
        #region getAllDetailsOfRootDirectory_optimised
        public FolderContent getAllDetailsOfRootDirectory(string dir)
        {
            // Scans the top level of dir itself and hands each child folder to getDirectoryInfo,
            // which recurses. The returned FolderContent is the root of a tree of the shape that
            // BrowseFolder and getAllFiles walk.
            FolderContent objFolderContent = new FolderContent();
            //In case the directory scan has been aborted, return the empty content
            if (Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan || abortDirectoryScan)
            {
                // An aborted scan returns an empty FolderContent rather than null, so callers
                // still get an object. A folder that does not exist returns null instead, further
                // down.
                return objFolderContent;
            }

            //Cluster size of the system drive
            long ClusterSize = CalculateClusterSize();

            // The trailing separator turns a bare drive letter such as "D:" into the root "D:\"
            // rather than the current directory on that drive.
            dir = dir + "\\";
            DirectoryInfo root = new DirectoryInfo(dir);

            if (!root.Exists)
            {
                return null;
            }

            objFolderContent.name = root.FullName;
            objFolderContent.name_Folder = root.Name;
            objFolderContent.CreationTime = root.CreationTime;
            objFolderContent.LastModificationTime = root.LastWriteTime;
            objFolderContent.LastAccessTime = root.LastAccessTime;
            objFolderContent.Attributes = root.Attributes.ToString();
            // The root has no parent object in the tree. parentPath is set only when the folder is
            // not a drive root.
            objFolderContent.parent = null;

            if (root.Parent != null)
            {
                objFolderContent.parentPath = root.Parent.FullName;
            }
            try
            {
                // Each direct child becomes one subtree. The progress delegate is handed to
                // FrmDiskAnalyzer.Invoke with the child's full path before that child is scanned.
                DirectoryInfo[] getDir = root.GetDirectories();
                for (int i = 0; i < getDir.Length; i++)
                {
                    DirectoryInfo childFolder = getDir[i];

                    Action scanCB = delegate ()
                    {
                        scanningDirs(childFolder.FullName);
                    };
                    FrmDiskAnalyzer.Invoke(scanCB);

                    // Folder counts include the whole subtree: 1 is added for the child here, then
                    // the child's own count below. Two children with three subfolders each give 2
                    // + 6 = 8.
                    objFolderContent.totalNumberOfFolders = objFolderContent.totalNumberOfFolders + 1; //Keep a track of the total number of folders

                    // When getDirectoryInfo returns an object, its already-summed subtree totals
                    // are folded into the root. Each level therefore stores the totals for
                    // everything beneath it.
                    FolderContent objFolderChildContent = getDirectoryInfo(childFolder, ClusterSize);
                    if (objFolderChildContent != null)//Accumulate the sizes of all the child folders
                    {
                        objFolderContent.ListChildFolders.Add(objFolderChildContent);
                        objFolderContent.totalChildFilesSize = objFolderContent.totalChildFilesSize + objFolderChildContent.totalChildFilesSize;
                        objFolderContent.cumulativeOccupiedSize = objFolderContent.cumulativeOccupiedSize + objFolderChildContent.cumulativeOccupiedSize;
                        objFolderContent.totalNumberOfFiles = objFolderContent.totalNumberOfFiles + objFolderChildContent.totalNumberOfFiles;
                        objFolderContent.totalNumberOfFolders = objFolderContent.totalNumberOfFolders + objFolderChildContent.totalNumberOfFolders;
                    }
                    objFolderChildContent = null;
                }
                //in cases like folder  -> drive:\\Users\\Adminstrator\\Application Data -> would return unauthorized exception thus skipping that folder 
            }
            catch (UnauthorizedAccessException)
            {
                // Access denied while listing or scanning children ends the root scan early. Child
                // totals gathered so far are kept, but the root's own files are never read.
                return objFolderContent;
            }
            catch (Exception ex)
            {
                // Any other exception is logged. The scan then goes on to the root's own files,
                // keeping the children added before the failure.
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getAllDetailsOfRootDirectory  | DiskDriveDetails.cs", ex.Message);

            }

            //the actual files in the folder
            FileInfo[] getFilesInDir = root.GetFiles();
            // Files directly in the root. Unlike in getDirectoryInfo, a file whose size lookup
            // throws is skipped entirely here: it is neither counted nor listed.
            foreach (FileInfo child in getFilesInDir)
            {
                long FileSize = 0;
                try
                {
                    // When Exists reports false, the path is read from FileInfo's non-public
                    // FullPath field by reflection and measured with getFileSize. That lookup uses
                    // the \\?\ prefix, so such entries can still report a size. Every other size
                    // read in this class uses the same fallback.
                    if (child.Exists == true)
                    {
                        FileSize = child.Length;
                    }
                    else
                    {
                        FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        string fName = field.GetValue(child).ToString();
                        WIN32_FIND_DATA findData;
                        FileSize = getFileSize(fName, out findData);
                    }
                }
                catch (Exception ex)
                {
                    FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getAllDetailsOfRootDirectory  | DiskDriveDetails.cs", ex.Message);
                    continue;
                }

                //If the preference of EXCLUDE  System  Files is NOT ENABLED  
                //-> --> Exclude custom DAP generated SYSTEM Files
                if (!Frm_AdvOverview_DiskAnalyzer.frmObj.blistBoxExcludeSysCustomFilesOptEnabled())
                {
                    // System-attribute files are dropped when
                    // blistBoxExcludeSysCustomFilesOptEnabled returns false and kept when it
                    // returns true. This check runs after the size lookup, so a dropped file has
                    // still been measured.
                    if (child.Attributes.HasFlag(FileAttributes.System))
                        continue;
                }

                // Size on disk rounds up to whole clusters. With 4096-byte clusters, a 5000-byte
                // file gives (5000 + 4095) / 4096 = 2 clusters, i.e. 8192 bytes; a 0-byte file
                // gives 0.
                long occupiedSize = ClusterSize * ((FileSize + ClusterSize - 1) / ClusterSize);
                objFolderContent.totalNumberOfFiles = objFolderContent.totalNumberOfFiles + 1;
                objFolderContent.ListOfFilesUnderFolder.Add(child);
                objFolderContent.totalChildFilesSize = objFolderContent.totalChildFilesSize + FileSize;
                objFolderContent.cumulativeOccupiedSize = objFolderContent.cumulativeOccupiedSize + occupiedSize; //Cumulative Size on Disk
                // currentFileSizeInBytes counts only the files directly in this folder, while
                // totalChildFilesSize also includes every subfolder.
                objFolderContent.currentFileSizeInBytes = objFolderContent.currentFileSizeInBytes + FileSize;
            }

            getFilesInDir = null;
            root = null;

            return objFolderContent;
        }
        #endregion

        //This function fetches diretory information 
        #region getDirectoryInfo_optimised

        public FolderContent getDirectoryInfo(DirectoryInfo current_folder, long ClusterSize)
        {
            // Recursive worker that builds one FolderContent per folder and returns null only for
            // a null input. Recursion depth equals folder depth.
            if (current_folder == null)
            {
                return null;
            }


            // A folder whose name is the single character U+00A0 is reopened from its full path
            // plus a trailing separator before any of its properties are read.
            if (current_folder.Name == "\xA0")
            {
                string dir = current_folder.FullName + "\\";
                current_folder = new DirectoryInfo(dir);
            }
            FolderContent objFolderContent = new FolderContent();

            //In case the directory scan has been aborted, return the empty content
            if (Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan || abortDirectoryScan)
            {
                // An abort detected here returns an object with no metadata at all, since nothing
                // has been filled in yet. Aborts detected later return partial totals instead.
                return objFolderContent;
            }

            // Files and child results are gathered in local lists and assigned to the
            // FolderContent only at the end of each section. Early returns therefore leave
            // ListChildFolders and ListOfFilesUnderFolder with whatever values FolderContent
            // starts with.
            List<System.IO.FileInfo> addfilestolistbox = new List<System.IO.FileInfo>();

            List<FolderContent> ListAddDir = new List<FolderContent>();

            objFolderContent.name = current_folder.FullName;
            objFolderContent.name_Folder = current_folder.Name;
            objFolderContent.CreationTime = current_folder.CreationTime;
            objFolderContent.LastModificationTime = current_folder.LastWriteTime;
            objFolderContent.LastAccessTime = current_folder.LastAccessTime;
            objFolderContent.Attributes = current_folder.Attributes.ToString();

            objFolderContent.parent = null;

            //gets parentfolder path for requested folder
            if (current_folder.Parent != null)
            {
                objFolderContent.parentPath = current_folder.Parent.FullName;
            }

            // A folder with the ReparsePoint attribute, such as a junction or directory symlink,
            // is returned with metadata only and never entered. This also means a link pointing
            // back at an ancestor cannot make the recursion loop. The parent has already counted
            // it as one folder.
            bool IsReparsePoint_or_Symlink_ = (current_folder.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint;


            //Symlink are folders that point to another folder someplace else, we dont need to scan that 
            if (IsReparsePoint_or_Symlink_ == true)
            {
                return objFolderContent;
            }

            //This part of codes scans Child Directories
            #region scan_Child_Directories
            try
            {
                DirectoryInfo[] innerdir_ = current_folder.GetDirectories();
                for (int i = 0; i < innerdir_.Length; i++)
                {
                    //In case the directory scan has been aborted - break from the loop
                    if (Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan || abortDirectoryScan)
                    {
                        return objFolderContent;
                    }

                    // A reparse-point child with the same name as the current folder is skipped
                    // outright and not counted. Any other reparse-point child is counted and
                    // recursed into, where the check above returns it without contents.
                    if ((innerdir_[i].Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                    {
                        if (innerdir_[i].Name == current_folder.Name)
                            continue;
                    }
                    // The delegate passes current_folder.FullName, the folder being listed, to
                    // scanningDirs through FrmDiskAnalyzer.Invoke, once per child.
                    Action scanCB = delegate ()
                    {
                        scanningDirs(current_folder.FullName);
                    };
                    FrmDiskAnalyzer.Invoke(scanCB);
                    objFolderContent.totalNumberOfFolders = objFolderContent.totalNumberOfFolders + 1;

                    // The child's subtree totals are folded in, and 1 is added above for the child
                    // itself, so every count here covers the whole subtree.
                    FolderContent objFolderChildContent = getDirectoryInfo(innerdir_[i], ClusterSize);
                    objFolderContent.totalChildFilesSize = objFolderContent.totalChildFilesSize + objFolderChildContent.totalChildFilesSize;
                    objFolderContent.cumulativeOccupiedSize = objFolderContent.cumulativeOccupiedSize + objFolderChildContent.cumulativeOccupiedSize;
                    objFolderContent.totalNumberOfFiles = objFolderContent.totalNumberOfFiles + objFolderChildContent.totalNumberOfFiles;
                    objFolderContent.totalNumberOfFolders = objFolderContent.totalNumberOfFolders + objFolderChildContent.totalNumberOfFolders;
                    ListAddDir.Add(objFolderChildContent);
                    objFolderChildContent = null;

                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access denied here returns the folder with the child totals summed so far, but
                // with no files scanned and no child list attached.
                return objFolderContent;
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getDirectoryInfo - 1  | DiskDriveDetails.cs", ex.Message);

            }
            objFolderContent.ListChildFolders = ListAddDir;
            #endregion


            //This part of codes -> scans Contents of Files
            #region scan_Contents_of_directory
            try
            {
                // Each file goes through four steps in order: an abort check, the System-attribute
                // filter, listing, then measuring.
                FileInfo[] getFilesInDir = current_folder.GetFiles();

                foreach (FileInfo child in getFilesInDir)
                {
                    try
                    {
                        string strPath;
                        //In case the directory scan has been aborted - break from the loop
                        if (Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan || abortDirectoryScan)
                        {
                            return objFolderContent;
                        }


                        //If the preference of EXCLUDE  System  Files is NOT ENABLED  
                        //-> --> Exclude custom DAP generated SYSTEM Files
                        if (!Frm_AdvOverview_DiskAnalyzer.frmObj.blistBoxExcludeSysCustomFilesOptEnabled())
                        {

                            // System-attribute files are skipped when
                            // blistBoxExcludeSysCustomFilesOptEnabled returns false, before they
                            // are listed or measured.
                            if (child.Attributes.HasFlag(FileAttributes.System))
                                continue;
                        }

                        // Listing happens before measuring. A file whose size lookup throws
                        // therefore stays in the list and in the file count, but adds no bytes.
                        addfilestolistbox.Add(child); //Add it to the list

                        long FileSize = 0;
                        // strPath is reset for each file and is filled only when the reflection
                        // fallback runs; otherwise it stays empty.
                        strPath = String.Empty;
                        if (child.Exists == true)
                        {
                            FileSize = child.Length;
                        }
                        else
                        {
                            FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            strPath = field.GetValue(child).ToString();

                            WIN32_FIND_DATA findData;
                            FileSize = getFileSize(strPath, out findData);
                        }

                        long occupiedSize = ClusterSize * ((FileSize + ClusterSize - 1) / ClusterSize);
                        objFolderContent.totalChildFilesSize = objFolderContent.totalChildFilesSize + FileSize;
                        objFolderContent.cumulativeOccupiedSize = objFolderContent.cumulativeOccupiedSize + occupiedSize;
                        objFolderContent.currentFileSizeInBytes = objFolderContent.currentFileSizeInBytes + FileSize;
                        // The counter is static and rises once per measured file. The label update
                        // fires at each multiple of 108, e.g. at files 108, 216 and 324, counted
                        // across the whole run.
                        TotalFilesCounter += 1;
                        if (TotalFilesCounter % 108 == 0)//Showing update for every 108th file to increase processing speed
                        {

                            // When it runs, the delegate re-checks both abort flags and whether
                            // FrmDiskAnalyzer.frmObj still exists. Only then does it write the
                            // file path into lblDAPScannningFilesPath.
                            Action scanCB2 = delegate ()
                            {
                                if (!(Frm_AdvOverview_DiskAnalyzer.frmObj.abortAllDirectoryScan || abortDirectoryScan))
                                {
                                    if (FrmDiskAnalyzer.frmObj != null)//sometimes the user may close the form while scanning is going on
                                    {
                                        try
                                        {
                                            // strPath is non-empty only when this file went
                                            // through the reflection fallback above.
                                            FrmDiskAnalyzer.frmObj.lblDAPScannningFilesPath.Text = child.FullName;
                                        }
                                        catch (PathTooLongException ex)
                                        {
                                            //In cases of longpath, directoryfullname may be larger than 260, hence displaying it from the direct stored string value
                                            FrmDiskAnalyzer.frmObj.lblDAPScannningFilesPath.Text = strPath;
                                            FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("PathTooLongException in function: getDirectoryInfo ", ex.Message);
                                        }
                                        catch (Exception ex)
                                        {
                                            FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception in function: getDirectoryInfo ", ex.Message);
                                            FrmDiskAnalyzer.frmObj.lblDAPScannningFilesPath.Text = child.FullName;
                                        }
                                    }
                                }
                            };
                            FrmDiskAnalyzer.Invoke(scanCB2);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one file is logged and the loop moves on to the next file.
                        FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getDirectoryInfo - 2  | DiskDriveDetails.cs", ex.Message);

                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when GetFiles itself fails, access denied included. The folder keeps its
                // child totals and reports no files.
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getDirectoryInfo - 3  | DiskDriveDetails.cs", ex.Message);

            }
            #endregion
            // Files are counted here from the listed files, after the subfolder counts were added,
            // so totalNumberOfFiles covers the whole subtree.
            objFolderContent.totalNumberOfFiles = objFolderContent.totalNumberOfFiles + addfilestolistbox.Count;

            objFolderContent.ListOfFilesUnderFolder = addfilestolistbox;
            addfilestolistbox = null;
            ListAddDir = null;
            return objFolderContent;
        }
        #endregion

        /// <summary>
        /// Writes the extension filters for every category under the user's registry location plus
        /// \filters, creating the key when it is absent and overwriting the values on each call.
        /// Every value is a list of *.EXT patterns separated by single spaces, the form the
        /// Get*Files methods split apart. Edits must keep the leading asterisk and single spaces.
        /// </summary>
        public void setFiltersInRegistry()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters");
                }
                if (key != null)
                {
                    // Some extensions appear in more than one value: .LOG in Text documents and
                    // Junk Files, .TMP in Junk Files and Temporary Files. The six categories
                    // summed by the overview (video, compressed, audio, image, document, junk)
                    // share none, so a file matches at most one of them.
                    key.SetValue("Video Files", "*.AVI *.MP4 *.MPG *.FLV *.MPEG *.SWF *.MOV *.MKV *.WRAP *.NSV *.3GP *.DIV *.DIVX *.HDMOV *.M4V *.OGM *.VOB *.WMV *.XVID", RegistryValueKind.String);
                    key.SetValue("Compressed Files", "*.ZIP *.RAR *.ARJ *.ACE *.CAB *.LHA *.TAR *.ARC *.LZH *.GZ *.Z *.ALZ *.TAZ *.TGZ *.TZ *.UU *.HQX *.BHX *.MIM *.XXE *.7Z", RegistryValueKind.String);
                    key.SetValue("Audio Files", "*.MP3 *.AU *.AUD *.CDA *.CDR *.MID *.MOD *.MP2 *.PSM *.RAM *.SND *.WAV *.RA *.S3M *.AMR *.ASX *.JAM *.MPA", RegistryValueKind.String);
                    key.SetValue("Image Files", "*.JPG *.GIF *.BMP *.ICO *.WMF *.EMF *.PNG *.TGA *.CUR *.JPEG *.DCX *.IFF *.RLE *.EPF *.FPX *.PCX *.PIC *.PCT *.PXR *.RAW *.JPE *.SCT *.VDA *.ICB *.VST *.TIF *.PSD *.PDD *.DIB *.PDN", RegistryValueKind.String);
                    key.SetValue("Executables, Libraries and Object Codes", "*.EXE *.COM *.BAT *.DLL *.COFF *.DCU *.TLB *.OCX", RegistryValueKind.String);
                    key.SetValue("Document Files", "*.DOC *.XLS *.XLSX *.PPT *.PDF *.DOCX *.ODT *.RTF *.WPD *.WRI *.CHM *.HLP", RegistryValueKind.String);
                    key.SetValue("Disk images and Media Archives", "*.IMG *.NRG *.ISO *.ADF *.TIB", RegistryValueKind.String);
                    key.SetValue("Source code Files", "*.C *.CPP *.PAS *.BAS *.VB *.CS *.JS *.ASP *.JSP *.HTML *.HTM *.H *.FLA *.PHP *.ASPX *.FRM *.CLS *.LSP *.PHS *.PHTML *.PL *.RC *.RSS", RegistryValueKind.String);
                    key.SetValue("Text documents", "*.TXT *.LOG *.INI *.CSV *.ASC *.ANS", RegistryValueKind.String);
                    key.SetValue("Database Files", "*.MDF *.LDF *.MDB *.DB *.DAT *.DBF *.MYD *.MYI *.PDI *.PDB *.ODB *.NSF *.SDB *.WDB", RegistryValueKind.String);
                    key.SetValue("Junk Files", "*.TMP *.BAK *.CHK *.ERR *.GID *._MP *.SYD *.FTG *.--- *.$$$ *.OLD *.LOG *.MS *.DD_ *.NCH *.DMP *.FTS *.FIC *.NAV *.NU3 *.PRV *.SIK *.WBK *.XLK", RegistryValueKind.String);
                    key.SetValue("Font Files", "*.TTF *.AFM *.BDF *.FON *.OTF *.PCF *.PFM *.PFB *.SNF *.TFM *.TTC", RegistryValueKind.String);
                    key.SetValue("CAD and 3D Design Files", "*.ASM *.DWG *.DFT *.DGN *.IDW *.PSM *.PRT *.PAR *.IPT *.IPN *.DXF *.3DS *.MAX *.AN8 *.C4D *.X *.U3D", RegistryValueKind.String);
                    key.SetValue("Temporary Files", "*.TMP *._MP *.$$$ *.$DB *.@@@", RegistryValueKind.String);
                    key.SetValue("Adobe Flash Files", "*.FLV *.FLA *.SWF", RegistryValueKind.String);

                }
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | setFiltersInRegistry | DiskDriveDetails.cs class", ex.Message);
            }


        }

        //Creates List of All files under the given folder content
        public List<System.IO.FileInfo> BrowseFolder(string Files_UserSelected, FolderContent filesChecked)
        {

            try
            {
                // A fresh list replaces any earlier result on every call, so later readers always
                // see the latest browse. Subfolder files are appended first, depth-first through
                // getAllFiles, and the top folder's own files come last. Null entries are skipped.
                getFiles = new List<System.IO.FileInfo>();

                foreach (FolderContent folder in filesChecked.ListChildFolders)
                {
                    //for loop is called untill all the child folders are covered
                    getAllFiles(folder);
                };


                foreach (FileInfo childFile in filesChecked.ListOfFilesUnderFolder)
                {
                    if (childFile == null)
                        continue;

                    getFiles.Add(childFile);
                };

            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | BrowseFolder | DiskDriveDetails.cs class", ex.Message);

            }
            // On an exception, such as a null filesChecked, the error is logged and the files
            // gathered so far are returned, possibly none.
            return getFiles;
        }

        //A recursive function collecting the files of a folder and all its child folders
        public void getAllFiles(FolderContent toAddList)
        {
            // Pre-order walk: a folder's own files are appended before any of its subfolders are
            // visited. It appends to getFiles, so BrowseFolder must have created that list. Each
            // recursive call has its own handler, so an exception stops only that folder's
            // remaining work.
            try
            {
                //adding all files for the currently selected source
                foreach (FileInfo currFile in toAddList.ListOfFilesUnderFolder)
                {
                    if (currFile == null)
                        continue;

                    getFiles.Add(currFile);
                };

                //recursive call for all the childFolder
                foreach (FolderContent childFolder in toAddList.ListChildFolders)
                {
                    getAllFiles(childFolder);
                };


            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | getAllFiles | DiskDriveDetails.cs class", ex.Message);
            }

        }


        //Calculates total size in Bytes out of the total files found depending on the extension match
        private long GetTotalSize(string dirPath, List<System.IO.FileInfo> getFileList)
        {
            // Works in two modes. For a drive root path it returns the used space the drive
            // reports and ignores the file list. For null or any non-root path it sums the sizes
            // of the listed files. Every call in this class passes null.
            long TotalSize = 0;
            DirectoryInfo directoryInfo_temp;
            bool isDrive = false;
            try
            {
                //If user has selected a Separate Drive ["Drive Analyzer" option is selected] ->dirPath will not be null, hence total disk occupied space will be calculated separately on the basis of drive
                if (dirPath != null)
                {
                    directoryInfo_temp = new DirectoryInfo(dirPath);
                    // A DirectoryInfo with no parent is a volume root such as D:\. Used space is
                    // capacity minus free space, e.g. 500 GB - 120 GB = 380 GB. A drive that is
                    // not ready gives 0.
                    if (directoryInfo_temp.Parent == null)
                    {
                        isDrive = true;
                        DriveInfo drive = new DriveInfo(dirPath);
                        if (drive.IsReady)
                        {
                            long _TotalSize = drive.TotalSize;
                            long _TotalFreeSapce = drive.TotalFreeSpace;
                            TotalSize = _TotalSize - _TotalFreeSapce;
                        }
                        drive = null;
                        return TotalSize;
                    }
                    directoryInfo_temp = null;
                }
                //Otherwise user has not selected "Drive Analyzer" option -> getFileList will include all the files that matches the format requirement by the user ex :*.docx for parents as well as for all the childfolder ( from folder in which we started our search) and for drives along with that as well. 
                if (!isDrive && getFileList.Count > 0)
                {
                    // Sizes come from FileInfo.Length, or from the reflection and getFileSize
                    // fallback when Exists is false. An empty list gives 0. An exception partway
                    // through returns the sum up to that file.
                    foreach (FileInfo file in getFileList)
                    {
                        long FileSize = 0;
                        if (file.Exists == true)
                        {
                            FileSize = file.Length;
                        }
                        else
                        {
                            FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string fName = field.GetValue(file).ToString();
                            WIN32_FIND_DATA findData;
                            FileSize = getFileSize(fName, out findData);
                        }
                        TotalSize = TotalSize + FileSize;
                    }
                }



            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetTotalSize | DiskDriveDetails.cs class", ex.Message);

            }
            return TotalSize;
        }


        //Calculates size of the occupied space ->in multiplartion of cluster size -> instead of actual size, for ex :-> filesize=523 bytes, cluster size =96 bytes hence =6 clusters -> hence =575 bytes -> that 575 bytes is our occupied size. if user wants head crach i.e want to save his files in case any disk failure i.e user wants to have backup of his files, than he may choose total occupied size by the selected extension files, hence this occupied size ( size * cluster size) is our total occupied size in bytes. 
        private long GetTotalSizeOnDisk(long clusterSize, List<System.IO.FileInfo> getFileList)
        {
            // Each file is rounded up to whole clusters before summing. With 512-byte clusters,
            // 523 bytes become (523 + 511) / 512 = 2 clusters, i.e. 1024 bytes, while exactly 1024
            // bytes stays 1024.
            long totalSizeOnDisk = 0;
            try
            {

                if (getFileList.Count > 0)
                {
                    foreach (FileInfo file in getFileList)
                    {
                        long FileSize = 0;
                        if (file.Exists == true)
                        {
                            FileSize = file.Length;
                        }
                        else
                        {
                            FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string fName = field.GetValue(file).ToString();
                            WIN32_FIND_DATA findData;
                            FileSize = getFileSize(fName, out findData);
                        }
                        totalSizeOnDisk = totalSizeOnDisk + clusterSize * ((FileSize + clusterSize - 1) / clusterSize);
                    }
                }
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetTotalSizeOnDisk | DiskDriveDetails.cs class", ex.Message);
            }
            return totalSizeOnDisk;
        }
        //To calculate percentage in decimal format
        public double CalculatePercentOfParent(long child, long parent)
        {
            string percentageWRTparent;

            try
            {
                // Returns the share as a number rounded to 2 decimals, e.g. child 1 and parent 3
                // give 33.33. A parent of 0 gives 0 instead of dividing. Callers append the " %"
                // text themselves.
                if (parent != 0)
                {
                    int decimalPlace = 2; //for rounding upto 2 decimal places 
                    double mValue1 = ((double)child) / parent;
                    double percent = mValue1 * 100;
                    percent = System.Math.Round(percent, decimalPlace); //rounds upto 2 decimal places
                    percentageWRTparent = percent + " %";
                    return percent;
                }
                else
                {
                    percentageWRTparent = "0 %";
                    return 0;
                }
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | CalculatePercentOfParent | DiskDriveDetails.cs class", ex.Message);
                return 0;
            }

        }



        #region WebServices For Overview Analysis


        #region  populateOverviewLowerGrid basedOn FilesOccupiedSizeOut_of_topFilesAskedForByUser
        /// <summary>
        /// Populated the overview lower grid
        /// </summary>
        /// <param name="selectedDrive"></param>
        /// <returns></returns>
        public System.Data.DataTable populateOverviewLowerGrid(string selectedDrive)
        {

            System.Data.DataTable dt = null;
            try
            {
                // Switches to the wait cursor. getAllFilesListBasedOnFileSize sets it back to the
                // default when it finishes without an exception.
                Cursor.Current = Cursors.WaitCursor;
                // TotalDriveSize is the base for each file's percentage, so
                // GetFilesDetailsBasedOnTypeForOverviewTab has to run first. Otherwise the base is
                // 0, giving 0 % everywhere, or it comes from that method's previous call.
                long parentSize = TotalDriveSize;
                dt = getAllFilesListBasedOnFileSize(getFiles, parentSize);
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | populateOverviewLowerGrid | DAPForm.cs  ", ex.Message);

            }

            return dt;
        }
        #endregion

        #region GetFilesUsingCustomTypeBasedOnGivenString_For_DAP_Overview_upper
        /// <summary>
        ///Fetches the largest files of the scanned files and populates a table with them
        /// </summary>
        /// <param name="parentSize"></param>
        /// <returns></returns>
        public System.Data.DataTable GetFilesOfCustomTypeForOverviewTab(long parentSize)
        {

            // Both top-file tables keep at most 100 rows: the largest existing files, sorted by
            // length in descending order. Files whose Exists is false are filtered out first and
            // never reach the table.
            int TotalNoOfFilesToTrace = 100; //only top 100  files are taken into account
            DataTable addRow = new DataTable();
            addRow.Columns.Add("Image", typeof(System.Drawing.Image));
            addRow.Columns.Add("Name", Type.GetType("System.String"));
            addRow.Columns.Add("Size", Type.GetType("System.String"));
            addRow.Columns.Add("Percentage", Type.GetType("System.String"));
            addRow.Columns.Add("Path", Type.GetType("System.String"));
            addRow.Columns.Add("SizeInBytes", Type.GetType("System.Int64"));


            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Reads getFiles. The LINQ calls build new lists, so getFiles itself is not
                // reordered or trimmed.
                List<System.IO.FileInfo> tempFilesList = getFiles;


                //sorts in descending order always 
                tempFilesList = tempFilesList
                               .Where(f => f.Exists)
                               .OrderByDescending(f => f.Length)
                               .ToList();

                //Takes only the top 100 ->  lengthwise FileNames  
                tempFilesList = tempFilesList
                                .Take(TotalNoOfFilesToTrace)
                                .ToList();

                // With no files left, a single placeholder row is added so the grid always shows
                // something.
                if (tempFilesList.Count == 0)
                {
                    DataRow newRow = addRow.NewRow();
                    newRow["Name"] = "No Items Found";
                    newRow["Size"] = convertSize_For_SelectedUnit(0);
                    newRow["Percentage"] = 0;
                    newRow["Path"] = "-";
                    newRow["SizeInBytes"] = 0;
                    newRow["Image"] = WelteRo.Properties.Resources.file_icon_16x161;
                    addRow.Rows.Add(newRow);
                }
                else
                {
                    foreach (System.IO.FileInfo currFile in tempFilesList)
                    {
                        if (currFile == null)
                            continue;

                        FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        // The full path comes from the non-public FullPath field even for existing
                        // files. It is cut at the last occurrence of the file name to leave the
                        // folder, so C:\Data\report.pdf becomes C:\Data\.
                        string path = field.GetValue(currFile).ToString();
                        long FileSize = 0;

                        if (currFile.Exists == true)
                        {
                            FileSize = currFile.Length;
                        }
                        else
                        {
                            WIN32_FIND_DATA findData;
                            FileSize = getFileSize(path, out findData);
                        }

                        DataRow newRow = addRow.NewRow();
                        newRow["Image"] = WelteRo.Properties.Resources.file_icon_16x161;

                        path = path.Remove(path.LastIndexOf(currFile.Name));

                        string fileName = currFile.Name;

                        newRow["Name"] = fileName;
                        newRow["Size"] = convertFileSizeToDesiredUnit(FileSize, ComboBoxSelectedSizeFormat);
                        // Percentage text is relative to parentSize, e.g. a 250-byte file against
                        // 1000 gives "25 %".
                        newRow["Percentage"] = CalculatePercentOfParent(FileSize, parentSize) + " %";
                        newRow["Path"] = path;
                        newRow["SizeInBytes"] = FileSize;
                        addRow.Rows.Add(newRow);
                    }

                    tempFilesList = null;

                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetFilesOfCustomTypeForOverviewTab() | DiskDriveDetails.cs", ex.Message);

            }
            return addRow;

        }
        #endregion


        #region  getAllFilesListBasedOnFileSize_For_DAP_Overview_upper_1
        /// <summary>
        /// Same ranking and row layout as GetFilesOfCustomTypeForOverviewTab, but it works on a
        /// list the caller supplies and uses localized placeholder text. The extra bItemDelEnabled
        /// column is true for real files and false for the placeholder, which separates the two
        /// kinds of row.
        /// </summary>
        public System.Data.DataTable getAllFilesListBasedOnFileSize(List<System.IO.FileInfo> tempFilesList_To_From_Web, long parentSize)
        {
            int TotalNoOfFilesToTrace = 100;
            DataTable addRow = new DataTable();
            addRow.Columns.Add("Image", typeof(System.Drawing.Image));
            addRow.Columns.Add("Name", Type.GetType("System.String"));
            addRow.Columns.Add("Size", Type.GetType("System.String"));
            addRow.Columns.Add("Percentage", Type.GetType("System.String"));
            addRow.Columns.Add("Path", Type.GetType("System.String"));
            addRow.Columns.Add("SizeInBytes", Type.GetType("System.Int64"));
            addRow.Columns.Add("bItemDelEnabled", Type.GetType("System.Boolean"));

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //sorts in descending order always 
                tempFilesList_To_From_Web = tempFilesList_To_From_Web
                               .Where(f => f.Exists)
                               .OrderByDescending(f => f.Length)
                               .ToList();

                //Takes only the top 100 ->  lengthwise FileNames  
                tempFilesList_To_From_Web = tempFilesList_To_From_Web
                .Take(TotalNoOfFilesToTrace)
                .ToList();

                if (tempFilesList_To_From_Web.Count == 0)
                {
                    DataRow newRow = addRow.NewRow();
                    newRow["Name"] = LanguageStrings.Obj.LoadString("IDS_STR_NO_ITEMS_FOUND");
                    newRow["Size"] = convertSize_For_SelectedUnit(0);
                    newRow["Percentage"] = 0;
                    newRow["Path"] = "-";
                    newRow["SizeInBytes"] = 0;
                    newRow["bItemDelEnabled"] = false;
                    newRow["Image"] = WelteRo.Properties.Resources.file_icon_16x161;
                    addRow.Rows.Add(newRow);
                }
                else
                {
                    foreach (System.IO.FileInfo currFile in tempFilesList_To_From_Web)
                    {
                        if (currFile == null)
                            continue;

                        FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        string path = field.GetValue(currFile).ToString();
                        long FileSize = 0;

                        if (currFile.Exists == true)
                        {
                            FileSize = currFile.Length;
                        }
                        else
                        {
                            WIN32_FIND_DATA findData;
                            FileSize = getFileSize(path, out findData);
                        }

                        DataRow newRow = addRow.NewRow();
                        newRow["Image"] = WelteRo.Properties.Resources.file_icon_16x161;

                        path = path.Remove(path.LastIndexOf(currFile.Name));

                        string fileName = currFile.Name;

                        newRow["Name"] = fileName;
                        newRow["Size"] = convertFileSizeToDesiredUnit(FileSize, ComboBoxSelectedSizeFormat);
                        newRow["Percentage"] = CalculatePercentOfParent(FileSize, parentSize) + " %";
                        newRow["Path"] = path;
                        newRow["SizeInBytes"] = FileSize;
                        newRow["bItemDelEnabled"] = true;
                        addRow.Rows.Add(newRow);

                    }

                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetFilesForOverviewTab_Type() | DiskDriveDetails.cs", ex.Message);
            }

            return addRow;

        }
        #endregion

        #region WebService For OverviewUpper


        #region GetFilesDetailsBasedOnTypeForOverviewTab
        /// <summary>
        /// Builds the overview summary. There are six extension categories plus an Others row for
        /// files matching none. Each row holds a count, a formatted size, a share of the grand
        /// total and raw bytes. A total row fixed at 100 % comes last. ImageOV holds a relative
        /// path to a legend picture for each row.
        /// </summary>
        public System.Data.DataTable GetFilesDetailsBasedOnTypeForOverviewTab(string selectedDrive, long clusterSize)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            dt.Columns.Add("Type_OV", Type.GetType("System.String"));
            dt.Columns.Add("FileCount_OV", Type.GetType("System.Int64"));
            dt.Columns.Add("Size_OV", Type.GetType("System.String"));
            dt.Columns.Add("Percent_OV", Type.GetType("System.String"));
            dt.Columns.Add("SizeInBytes_OV", Type.GetType("System.Int64"));
            dt.Columns.Add("ImageOV", Type.GetType("System.String"));



            try
            {
                //Images
                var imageFiles = GetImageFiles();
                // Category sums always take the file-list branch of GetTotalSize because dirPath
                // is null. The total is therefore the sum of scanned file sizes, not the drive's
                // used space.
                long ImageFilesTotalSize = GetTotalSize(null, imageFiles);

                //Documents    
                var documentFiles = GetDocumentFiles();
                long documentFilesTotalSize = GetTotalSize(null, documentFiles);

                //Videos
                var videoFiles = GetVideoFiles();
                long videoFilesTotalSize = GetTotalSize(null, videoFiles);

                //Compressed
                var zipFiles = GetCompressedFiles();
                long zipFilesTotalSize = GetTotalSize(null, zipFiles);

                //Audios
                var Audios = GetAudioFiles();
                long AudiosTotalSize = GetTotalSize(null, Audios);

                //Junk
                var Junk = GetJunkFiles();
                long JunkTotalSize = GetTotalSize(null, Junk);


                // Union merges the six lists without repeats, and Except then removes those
                // objects from getFiles. The category lists hold the same FileInfo objects as
                // getFiles, so Others is exactly the scanned files no category matched, each
                // listed once.
                var FilesListToRemoveFrom = imageFiles.Union(documentFiles).Union(videoFiles).Union(zipFiles).Union(Audios).Union(Junk).ToList();

                otherCategoryFileExtensions = GetOtherFiles(FilesListToRemoveFrom);

                // The Others list is stored under the drive key, replacing any earlier entry, and
                // is then read back right away for its size and count.
                if (OthercategoryFilesDic.ContainsKey(selectedDrive) == false)
                {
                    OthercategoryFilesDic.Add(selectedDrive, otherCategoryFileExtensions);
                }
                else
                {
                    OthercategoryFilesDic[selectedDrive] = otherCategoryFileExtensions;
                }


                long TotalSizeOfOthers = 0;
                if (OthercategoryFilesDic.ContainsKey(selectedDrive))
                {
                    TotalSizeOfOthers = GetTotalSize(null, OthercategoryFilesDic[selectedDrive]);
                }


                //getting
                long totalSize = ImageFilesTotalSize + documentFilesTotalSize + videoFilesTotalSize + zipFilesTotalSize + AudiosTotalSize + JunkTotalSize + TotalSizeOfOthers;

                //Data Was Fetched in bytes and formation is only applied here
                TotalDriveSize = totalSize;

                //Images
                DataRow dataRow_Images = dt.NewRow();
                dataRow_Images[0] = LanguageStrings.Obj.LoadString("IDS_DAP_IMG_FILES");
                dataRow_Images[1] = imageFiles.Count();
                dataRow_Images[2] = convertFileSizeToDesiredUnit(ImageFilesTotalSize, ComboBoxSelectedSizeFormat);
                // Shares are of the sum of all seven groups: images of 200 bytes out of a
                // 1000-byte total give "20 %". The six categories share no extension and Others
                // holds the rest, so the seven shares add up to about 100, apart from rounding.
                dataRow_Images[3] = CalculatePercentOfParent(ImageFilesTotalSize, totalSize) + " %";
                dataRow_Images[4] = ImageFilesTotalSize;
                dataRow_Images[5] = "..\\..\\..\\Images\\Legends\\legend_picture1.png";
                dt.Rows.Add(dataRow_Images);

                //Documents
                DataRow dataRow_Documents = dt.NewRow();
                dataRow_Documents[0] = LanguageStrings.Obj.LoadString("IDS_DAP_DOC_FILES");
                dataRow_Documents[1] = documentFiles.Count();
                dataRow_Documents[2] = convertFileSizeToDesiredUnit(documentFilesTotalSize, ComboBoxSelectedSizeFormat);
                dataRow_Documents[3] = CalculatePercentOfParent(documentFilesTotalSize, totalSize) + " %";
                dataRow_Documents[4] = documentFilesTotalSize;
                dataRow_Documents[5] = "..\\..\\..\\Images\\Legends\\legend_financial1.png";
                dt.Rows.Add(dataRow_Documents);

                //Videos
                DataRow dataRow_Videos = dt.NewRow();
                dataRow_Videos[0] = LanguageStrings.Obj.LoadString("IDS_DAP_VIDEO_FILES");
                dataRow_Videos[1] = videoFiles.Count();
                dataRow_Videos[2] = convertFileSizeToDesiredUnit(videoFilesTotalSize, ComboBoxSelectedSizeFormat);
                dataRow_Videos[3] = CalculatePercentOfParent(videoFilesTotalSize, totalSize) + " %";
                dataRow_Videos[4] = videoFilesTotalSize;
                dataRow_Videos[5] = "..\\..\\..\\Images\\Legends\\legend_videos1.png";
                dt.Rows.Add(dataRow_Videos);

                //Compressed
                DataRow dataRow_Zips = dt.NewRow();
                dataRow_Zips[0] = LanguageStrings.Obj.LoadString("IDS_DAP_COMPRESSED_FILES");
                dataRow_Zips[1] = zipFiles.Count();
                dataRow_Zips[2] = convertFileSizeToDesiredUnit(zipFilesTotalSize, ComboBoxSelectedSizeFormat);
                dataRow_Zips[3] = CalculatePercentOfParent(zipFilesTotalSize, totalSize) + " %";
                dataRow_Zips[4] = zipFilesTotalSize;
                dataRow_Zips[5] = "..\\..\\..\\Images\\Legends\\legend_document1.png";
                dt.Rows.Add(dataRow_Zips);

                //Audio
                DataRow dataRow_Music = dt.NewRow();
                dataRow_Music[0] = LanguageStrings.Obj.LoadString("IDS_DAP_AUDIO_FILES");
                dataRow_Music[1] = Audios.Count();
                dataRow_Music[2] = convertFileSizeToDesiredUnit(AudiosTotalSize, ComboBoxSelectedSizeFormat);
                dataRow_Music[3] = CalculatePercentOfParent(AudiosTotalSize, totalSize) + " %";
                dataRow_Music[4] = AudiosTotalSize;
                dataRow_Music[5] = "..\\..\\..\\Images\\Legends\\legend_music1.png";
                dt.Rows.Add(dataRow_Music);

                //Junk
                DataRow dataRow_Junk = dt.NewRow();
                dataRow_Junk[0] = LanguageStrings.Obj.LoadString("IDS_DAP_JUNK_FILES");
                dataRow_Junk[1] = Junk.Count();
                dataRow_Junk[2] = convertFileSizeToDesiredUnit(JunkTotalSize, ComboBoxSelectedSizeFormat);
                dataRow_Junk[3] = CalculatePercentOfParent(JunkTotalSize, totalSize) + " %";
                dataRow_Junk[4] = JunkTotalSize;
                dataRow_Junk[5] = "..\\..\\..\\Images\\Legends\\legend_ebooks1.png";
                dt.Rows.Add(dataRow_Junk);

                //Others
                DataRow dataRow_Others = dt.NewRow();
                dataRow_Others[0] = LanguageStrings.Obj.LoadString("IDS_DAP_OTHER_FILES");
                // The key is always present here because it was added or replaced above, so the
                // Others count cell is filled.
                if (OthercategoryFilesDic.ContainsKey(selectedDrive))
                {
                    dataRow_Others[1] = OthercategoryFilesDic[selectedDrive].Count;
                }
                dataRow_Others[2] = convertFileSizeToDesiredUnit(TotalSizeOfOthers, ComboBoxSelectedSizeFormat);
                dataRow_Others[3] = CalculatePercentOfParent(TotalSizeOfOthers, totalSize) + " %";
                dataRow_Others[4] = TotalSizeOfOthers;
                dataRow_Others[5] = "..\\..\\..\\Images\\Legends\\legend_other1.png";
                dt.Rows.Add(dataRow_Others);

                //at last append total
                DataRow dataRow_total = dt.NewRow();
                dataRow_total[0] = LanguageStrings.Obj.LoadString("IDS_DAP_TOTAL_FILES");
                // Sums the seven group counts in the same order as the rows above.
                dataRow_total[1] = Junk.Count()
                                 + Audios.Count()
                                 + zipFiles.Count()
                                 + videoFiles.Count()
                                 + documentFiles.Count()
                                 + imageFiles.Count()
                                 + OthercategoryFilesDic[selectedDrive].Count;
                dataRow_total[2] = convertFileSizeToDesiredUnit(totalSize, ComboBoxSelectedSizeFormat);
                // The total row shows 100 % as fixed text rather than a computed value, even when
                // totalSize is 0.
                dataRow_total[3] = 100 + " %";
                dataRow_total[4] = totalSize;
                dataRow_total[5] = "..\\..\\..\\Images\\Legends\\legend_total.png";
                dt.Rows.Add(dataRow_total);

                //close streams
                imageFiles = null;
                documentFiles = null;
                videoFiles = null;
                zipFiles = null;
                Audios = null;
                Junk = null;
                FilesListToRemoveFrom = null;
            }
            catch (UnauthorizedAccessException ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("UnauthorizedAccessException | PopulateOverviewTab | DAPForm.cs ", ex.Message);
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | PopulateOverviewTab | DAPForm.cs ", ex.Message);
            }
            return dt;
        }
        #endregion

        #endregion


        #region getDriveSpecificDetails
        /// <summary>
        /// Returns files strictly larger than filesizeout_of bytes, 20,000,000 by default. A
        /// 20,000,001-byte file is included; one of exactly 20,000,000 bytes is not. Null entries
        /// are skipped, and sizes use the same Exists and reflection fallback as elsewhere.
        /// </summary>
        public List<System.IO.FileInfo> GetBigFiles(long filesizeout_of = 20000000)
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();


            if (getFiles.Count > 0)
            {
                foreach (System.IO.FileInfo f in getFiles)
                {
                    if (f == null)
                        continue;

                    long FileSize = 0;
                    if (f.Exists)
                    {
                        FileSize = f.Length;
                    }
                    else
                    {
                        FieldInfo field = typeof(FileInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        string fName = field.GetValue(f).ToString();
                        WIN32_FIND_DATA findData;
                        FileSize = getFileSize(fName, out findData);
                    }

                    if (FileSize > filesizeout_of) list.Add(f);
                }
            }

            return list;
        }
        /// <summary>
        /// Picks the files in getFiles whose extension is listed in the registry value "Video
        /// Files". The other Get*Files methods below repeat this pattern, each with its own value
        /// name. An empty getFiles returns an empty list without touching the registry. A key or
        /// value that is absent yields no matches.
        /// </summary>
        public List<System.IO.FileInfo> GetVideoFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Video Files", string.Empty)); //Setting Values in all the RB
                    // Parsing example: "*.AVI *.MP4" loses its first asterisk to become ".AVI
                    // *.MP4", is lowered to ".avi *.mp4", and is split on " *" into ".avi" and
                    // ".mp4". That is the same form as a lowercased FileInfo.Extension, dot
                    // included.
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {
                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    // Matching is an exact, case-insensitive extension compare: "movie.MP4"
                    // matches ".mp4". A file with no extension has an empty Extension and matches
                    // nothing, because empty entries were removed when splitting.
                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter as GetVideoFiles, reading the "Compressed Files" value. A name such as
        /// archive.tar.gz matches only by its last extension, here .gz.
        /// </summary>
        public List<System.IO.FileInfo> GetCompressedFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Compressed Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;

        }
        /// <summary>
        /// Same filter, reading "Audio Files"; the result is one of the six groups the overview
        /// sums.
        /// </summary>
        public List<System.IO.FileInfo> GetAudioFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Audio Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Image Files"; the overview's first row is built from this list.
        /// </summary>
        public List<System.IO.FileInfo> GetImageFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Image Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading the "Executables, Libraries and Object Codes" value. It selects by
        /// extensions such as .exe or .dll, not by the System attribute the scan methods check.
        /// </summary>
        public List<System.IO.FileInfo> GetSystemFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Executables, Libraries and Object Codes", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {
                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Document Files"; the overview's second row is built from this
        /// list.
        /// </summary>
        public List<System.IO.FileInfo> GetDocumentFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Document Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Disk images and Media Archives" into diskExtensionList.
        /// </summary>
        public List<System.IO.FileInfo> GetDiskFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> diskExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Disk images and Media Archives", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    diskExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (System.IO.FileInfo f in getFiles)
                {


                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (diskExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Source code Files" into scExtensionList.
        /// </summary>
        public List<System.IO.FileInfo> GetSourceCodeFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> scExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Source code Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    scExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }



                foreach (System.IO.FileInfo f in getFiles)
                {
                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (scExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Text documents". That value shares .log with Junk Files, so a .log
        /// file is returned both here and by GetJunkFiles.
        /// </summary>
        public List<System.IO.FileInfo> GetTextFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Text documents", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;
        }
        /// <summary>
        /// Same filter, reading "Junk Files". Patterns such as "*.---" and "*.$$$" parse to ".---"
        /// and ".$$$" and match files with those literal extensions.
        /// </summary>
        public List<System.IO.FileInfo> GetJunkFiles()
        {
            List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();

            if (getFiles.Count > 0)
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(CommonFunctionalitiesClass.obj.getRegistryLocationWRTUser() + @"\filters", true);
                List<string> FilterExtensionList = new List<string>();

                if (key != null)
                {
                    string Values = Convert.ToString(key.GetValue("Junk Files", string.Empty)); //Setting Values in all the RB
                    Values = Values.TrimStart('*');
                    FilterExtensionList = Values.ToLower().Split(new string[] { " *" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }


                foreach (System.IO.FileInfo f in getFiles)
                {

                    //Check for NuLL -> One case scenario
                    //While getting duplicates, if ignore first copy/leave first copy unselected ->in that case we add null as first copy/Group iteration element 
                    if (f == null)
                        continue;

                    if (FilterExtensionList.Contains(f.Extension.ToLower()))
                    {
                        list.Add(f);
                    }
                }
            }

            return list;

        }
        #region other_files
        /// <summary>
        /// Returns the distinct files of getFiles that are not in getFilesList. If Except throws,
        /// the error is logged and getFiles itself is returned, so the caller gets the shared list
        /// rather than a copy.
        /// </summary>
        public List<System.IO.FileInfo> GetOtherFiles(List<System.IO.FileInfo> getFilesList)
        {
            List<System.IO.FileInfo> otherFileList = getFiles;
            try
            {

                otherFileList = getFiles.Except(getFilesList).ToList();
            }
            catch (Exception ex)
            {
                FrmExceptionLogNUpload.frmObj.exceptionLogNUpload_WPF("Exception | GetOtherFiles() | DiskDriveDetails.cs", ex.Message);

            }
            return otherFileList;
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Pairs a drive string with a DataTable. The two subclasses add no members; they only
        /// separate the lower-grid entries in FilesListForOverview from the folder entries in
        /// FoldersListForOverview.
        /// </summary>
        public class OverviewDetails
        {
            public string drive;
            public System.Data.DataTable dtDetails;
        }

        public class OverviewLowerDetails : OverviewDetails
        {
        }

        public class OverviewFolderDetails : OverviewDetails
        {
        }
    }
}
