/*
 * Collects files from browser cache, storage, history and bookmark backup folders into
 * FileResultRow lists. GetRealUserProfiles queries WMI for local profile folders that pass its
 * filters; the Chrome method walks each such profile, while the Internet Explorer, Edge and
 * Firefox methods look only under the current user's application data. Each browser method checks
 * which of its known folders exist and passes each one to GetFilesFromDirectoryRecursively, which
 * turns every file found by mT7.fTp into a row. Caught exceptions have their message passed to
 * h6CL.w6C0.PC0, and the rows gathered so far are returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using ScanDll;
using static i6kl.MainWindow;

namespace ManualCleaner
{
    public  class ManualOnlyCleaner
    {
        /// <summary>
        /// Asks mT7.fTp.FindFiles for the files under directoryPath and builds one row per file.
        /// scanArea goes to ItemScanArea, the full path fills both ScanArea and Filepath, and the
        /// length goes to FileSize through mT7.fTp.ATr and to SetSize unchanged. A file whose row
        /// fails to build is skipped silently; a failure of the search itself is passed on and
        /// yields the rows gathered so far.
        /// </summary>
        public List<FileResultRow> GetFilesFromDirectoryRecursively(string directoryPath,string scanArea)
        {
            List<FileResultRow> items = new List<FileResultRow>();
            try
            {
                mT7.fTp scanner = new mT7.fTp();
               FolderScans.FolderScanResult scanResult = scanner.FindFiles(directoryPath,"",false,false,false,false,null,false);
                List<FileInfo> files = new List<FileInfo>();
                files.AddRange(scanner.GetResultFiles(scanResult));
                foreach (FileInfo file in files)
                {
                    try
                    {
                        FileResultRow item = new FileResultRow();
                        // Labels come from vqdk.IqdW.LoadString with fixed keys, so every row
                        // built here carries the same detected-item, view-details and manual-fix
                        // text.
                        item.DetectedItem = vqdk.IqdW.LoadString("string165");
                        item.ItemScanArea = scanArea;
                        item.ScanArea = file.FullName;
                        item.FileSize = mT7.fTp.ATr(file.Length);
                        item.SetSize(file.Length);
                        // LastWriteTime is local time, rendered in the current culture's default
                        // format.
                        item.DateModified = (file.LastWriteTime).ToString();
                        item.Filepath = file.FullName;
                        item.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
                        item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");

                        items.Add(item);

                        item = null;
                    }
                    catch
                    {
                    }
                }
                scanResult = null;
            }

            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetFilesFromDirectoryRecursively()|Method()|exception:" + ex.Message);
            }
            return items;
        }

        /// <summary>
        /// Returns the local profile folders listed by Win32_UserProfile that are not marked
        /// Special, still exist, contain NTUSER.DAT, and whose folder name is not one of the
        /// excluded built-in or pool names. A WMI failure is passed to h6CL.w6C0.PC0 and ends the
        /// scan with the profiles found so far.
        /// </summary>
        public static List<string> GetRealUserProfiles()
        {
            List<string> _UserProfiles = new List<string>();

            try
            {
                ManagementObjectSearcher searcher =
            new ManagementObjectSearcher("SELECT * FROM Win32_UserProfile");

                foreach (ManagementObject profile in searcher.Get())
                {
                    // A missing Special value converts to false, so the profile passes this check.
                    bool special = Convert.ToBoolean(profile["Special"]);
                    string profilePath = profile["LocalPath"]?.ToString();

                    if (string.IsNullOrEmpty(profilePath) || special)
                        continue;

                    if (!Directory.Exists(profilePath))
                        continue;

                    // Required file check
                    string ntUserDat = Path.Combine(profilePath, "NTUSER.DAT");
                    // NTUSER.DAT holds a user's registry hive; a folder without it is not counted
                    // as a real profile.
                    if (!File.Exists(ntUserDat))
                        continue;

                    string sid = profile["SID"]?.ToString();
                    string username = null;

                    try
                    {
                        SecurityIdentifier sidObj = new SecurityIdentifier(sid);
                        username = sidObj.Translate(typeof(NTAccount)).ToString();
                    }
                    catch { username = "(unknown)"; }

                    // Exclude system folders
                    string folderName = Path.GetFileName(profilePath).ToLower();

                    // The folder name was lower-cased, so these entries must stay lower-case; for
                    // example, C:\Users\Public gives "public" and is dropped.
                    string[] ignoredNames =
                    {
                "default", "public", "default user",
                "defaultappool", "all users",
                "defaultuser0", "wdagutilityaccount"
            };

                    if (ignoredNames.Contains(folderName))
                        continue;

                    // The prefix and substring checks drop more names, for example ".NET v4.5"
                    // becomes ".net v4.5" and "DefaultAppPool" becomes "defaultapppool", which
                    // contains "apppool".
                    if (folderName.StartsWith(".net v"))
                        continue;

                    if (folderName.Contains("apppool"))
                        continue;

                    _UserProfiles.Add(profilePath);
                }

            }
            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetRealUserProfiles()|Method()|exception:" + ex.Message);
            }
            return _UserProfiles;
        }


        /// <summary>
        /// For every profile from GetRealUserProfiles, checks six fixed folders of Chrome's Default
        /// profile under AppData\Local and adds the files of each folder that exists, labelled
        /// "Google Chrome Traces". Profiles without AppData\Local are skipped, and Chrome profiles
        /// other than Default are not examined.
        /// </summary>
        public List<FileResultRow> GetChromeCacheFileInfos()
        {
            List<FileResultRow> _File = new List<FileResultRow>();
            try
            {
                List<string> profilePaths = ManualOnlyCleaner.GetRealUserProfiles();


                foreach (string profile in profilePaths)
                {
                    string localAppDataPath = Path.Combine(profile, @"AppData\Local");

                    if (!Directory.Exists(localAppDataPath))
                    {
                        continue;
                    }

                    string[] cachePaths = new[]
                    {
                                           @"Google\Chrome\User Data\Default\Cache",
                                           @"Google\Chrome\User Data\Default\Local Storage",
                                           @"Google\Chrome\User Data\Default\Session Storage",
                                           @"Google\Chrome\User Data\Default\Extension State",
                                           @"Google\Chrome\User Data\Default\IndexedDB",
                                           @"Google\Chrome\User Data\Default\GPUCache"
                                  };

                    foreach (string subPath in cachePaths)
                    {
                        string fullPath = Path.Combine(localAppDataPath, subPath);
                        if (Directory.Exists(fullPath))
                        {
                            _File.AddRange(GetFilesFromDirectoryRecursively(fullPath,"Google Chrome Traces"));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetChromeCacheFileInfos()|Method()|exception:" + ex.Message);
            }

            return _File;
        }


        /// <summary>
        /// Gathers files from five Internet Explorer cache, history, DOM storage, feed and recovery
        /// folders under the current user's LocalApplicationData, each labelled "Internet Explorer
        /// Traces". Unlike the Chrome scan, it covers only the account running the process.
        /// </summary>
        public List<FileResultRow> GetAllIEBrowserTraces()
        {
            List<FileResultRow> _File = new List<FileResultRow>();

            try
            {
                // Get AppData\Local path
                string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                // IE Cache folders
              string cachePath = Path.Combine(localAppDataPath, @"Microsoft\Windows\INetCache");
              string historyPath = Path.Combine(localAppDataPath, @"Microsoft\Windows\History");
              string domStorePath = Path.Combine(localAppDataPath, @"Microsoft\Internet Explorer\DOMStore");
              string feedCachePath = Path.Combine(localAppDataPath, @"Microsoft\Feeds Cache");
              string Recovery = Path.Combine(localAppDataPath, @"Microsoft\Internet Explorer\Recovery\Last Active");

              if (Directory.Exists(cachePath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(cachePath, "Internet Explorer Traces"));
                if (Directory.Exists(historyPath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(historyPath, "Internet Explorer Traces"));
                if (Directory.Exists(domStorePath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(domStorePath, "Internet Explorer Traces"));
                if (Directory.Exists(feedCachePath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(feedCachePath, "Internet Explorer Traces"));
                if (Directory.Exists(Recovery))
                    _File.AddRange(GetFilesFromDirectoryRecursively(Recovery, "Internet Explorer Traces"));

            }
            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetAllIEBrowserTraces()|Method()|exception:" + ex.Message);
            }

            return _File;
        }



       /// <summary>
       /// Gathers the Default profile's Cache and Code Cache folders of Edge for the current user
       /// only, labelled "Microsoft Edge Traces".
       /// </summary>
       public List<FileResultRow> GetEdgeBrowserTraces()
        {
            List<FileResultRow> _File = new List<FileResultRow>();

            try
            {
                // Get AppData\Local path
                string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                // Folders for Edge (Chromium)
                string edgeCachePath = Path.Combine(localAppDataPath, @"Microsoft\Edge\User Data\Default\Cache");
                string edgeCodeCachePath = Path.Combine(localAppDataPath, @"Microsoft\Edge\User Data\Default\Code Cache");

                if (Directory.Exists(edgeCachePath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(edgeCachePath, "Microsoft Edge Traces"));

                if (Directory.Exists(edgeCodeCachePath))
                    _File.AddRange(GetFilesFromDirectoryRecursively(edgeCodeCachePath, "Microsoft Edge Traces"));

            }
            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetAllIEBrowserTraces()|Method()|exception:" + ex.Message);
            }

            return _File;
        }

          /// <summary>
          /// Looks in the roaming Mozilla\Firefox\Profiles folder for top-level folders whose names
          /// contain ".default", such as "abcd1234.default-release", and collects only their
          /// bookmarkbackups files, labelled "Mozilla Firefox Traces". If the Profiles folder is
          /// missing, GetDirectories throws and an empty list is returned after the message is
          /// passed on.
          /// </summary>
          public List<FileResultRow> GetFirefoxCacheFiles()
        {
            List<FileResultRow> _File = new List<FileResultRow>();

            try
            {
                // Base path for Firefox profiles
                string userProfile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Mozilla\Firefox\Profiles");
                string[] profileFolders = Directory.GetDirectories(userProfile, "*.default*", SearchOption.TopDirectoryOnly);

                foreach (var profile in profileFolders)
                {
                    // Bookmark JSON backups
                    string bookmarkBackups = Path.Combine(profile, "bookmarkbackups");
                    if (Directory.Exists(bookmarkBackups))
                        _File.AddRange(GetFilesFromDirectoryRecursively(bookmarkBackups, "Mozilla Firefox Traces"));
                }
            }
            catch (Exception ex)
            {
                h6CL.w6C0.PC0("GetFirefoxCacheFiles()|Method()|exception:" + ex.Message);
            }

            return _File;
        }

        /// <summary>
        /// Holds an account's name, type and SID as plain strings.
        /// </summary>
        public class UserAccountInfo
        {
            public string Name
            {
                get;
                set;
            }

            public string Type
            {
                get;
                set;
            }
            public string SID
            {
                get;
                set;
            }
        }
    }
}
