using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using YqhF = i6kl.MainWindow.FileResultRow;

namespace PrivacyScans
{
    /// <summary>
    /// The privacy traces of the temporary-files scan (StartTempFileScan): the recent places, the
    /// media player's now-playing list and the right-click menu entries whose program is gone. Each
    /// trace is one row of the scan's list.
    /// </summary>
    public class PrivacyTraces
    {
        /// <summary>Recent places: the shortcuts in the user's Recent folder.</summary>
        public List<YqhF> GetRecentPlaces()
        {
            List<YqhF> items = new List<YqhF>();
            try
            {
                foreach (string shortcut in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Recent), "*.lnk"))
                {
                    FileInfo file = new FileInfo(shortcut);
                    YqhF item = Row("Recent Places", file.Name, file.FullName);
                    item.FileSize = mT7.fTp.ATr(file.Length);
                    item.SetSize(file.Length);
                    item.DateModified = Convert.ToString(file.LastAccessTime);
                    items.Add(item);
                }
            }
            catch (Exception)
            {
                // A Recent folder that cannot be read has no traces to show.
            }
            return items;
        }

        /// <summary>Now playing: the media player's list of recently played files.</summary>
        public List<YqhF> GetNowPlaying()
        {
            List<YqhF> items = new List<YqhF>();
            const string listKey = @"Software\Microsoft\MediaPlayer\Player\RecentFileList";
            using (RegistryKey list = Registry.CurrentUser.OpenSubKey(listKey))
            {
                if (list != null)
                {
                    foreach (string name in list.GetValueNames())
                    {
                        items.Add(Row("Now Playing", Convert.ToString(list.GetValue(name)), @"HKEY_CURRENT_USER\" + listKey + @"\" + name));
                    }
                }
            }
            return items;
        }

        /// <summary>Right-click menu: the menu entries of files and folders whose program no longer exists.</summary>
        public List<YqhF> GetOrphanedMenuEntries()
        {
            List<YqhF> items = new List<YqhF>();
            foreach (string owner in new[] { @"*\shell", @"Directory\shell", @"Directory\Background\shell" })
            {
                using (RegistryKey shell = Registry.ClassesRoot.OpenSubKey(owner))
                {
                    if (shell == null)
                    {
                        continue;
                    }
                    foreach (string verb in shell.GetSubKeyNames())
                    {
                        using (RegistryKey command = shell.OpenSubKey(verb + @"\command"))
                        {
                            string program = ProgramOf(Convert.ToString(command?.GetValue("")));
                            if (!string.IsNullOrEmpty(program) && Path.IsPathRooted(program) && !File.Exists(program))
                            {
                                items.Add(Row("Right-Click Menu", verb, @"HKEY_CLASSES_ROOT\" + owner + @"\" + verb));
                            }
                        }
                    }
                }
            }
            return items;
        }

        // The program of a menu command: its first word, or the quoted path it starts with.
        private static string ProgramOf(string commandLine)
        {
            string text = Environment.ExpandEnvironmentVariables(commandLine.Trim());
            if (text.StartsWith("\""))
            {
                int end = text.IndexOf('"', 1);
                return end > 0 ? text.Substring(1, end - 1) : text.Trim('"');
            }
            int space = text.IndexOf(' ');
            return space > 0 ? text.Substring(0, space) : text;
        }

        private static YqhF Row(string area, string name, string path)
        {
            YqhF item = new YqhF();
            item.DetectedItem = vqdk.IqdW.LoadString("string165");
            item.ItemScanArea = area;
            item.ScanArea = name;
            item.FileSize = mT7.fTp.ATr(0);
            item.DateModified = string.Empty;
            item.Filepath = path;
            item.ViewDetails = vqdk.IqdW.LoadString("IDS_SYSTEM_STATUS_VIEW_DETAILS");
            item.ManualFix = vqdk.IqdW.LoadString("IDS_OCC_MANUAL_FIX");
            return item;
        }
    }
}
