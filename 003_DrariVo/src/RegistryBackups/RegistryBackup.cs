using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace RegistryBackups
{
    /// <summary>
    /// The registry backups of the rescue centre: the current user's registry exported by reg.exe
    /// to a .reg file, and such a file imported back.
    /// </summary>
    public class RegistryBackup
    {
        /// <summary>
        /// True when a policy disables the registry tools (DisableRegistryTools), which reg.exe
        /// obeys: no backup can then be taken or restored.
        /// </summary>
        public bool AreRegistryToolsDisabled()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = root.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System"))
                {
                    if (key != null && Convert.ToInt32(key.GetValue("DisableRegistryTools", 0)) != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Exports the current user's registry to folder\fileName. The progress view, where one is
        /// given, is not used; with wait the call returns once the file is written. True when
        /// reg.exe was started (and, with wait, succeeded).
        /// </summary>
        public bool ExportCurrentUser(string folder, string fileName, System.Windows.Controls.UserControl progressView, bool wait)
        {
            Directory.CreateDirectory(folder);
            return Run("export HKCU \"" + Path.Combine(folder, fileName) + "\" /y", wait);
        }

        /// <summary>Imports a backup taken by LPYB; true when reg.exe succeeded.</summary>
        public bool Import(string path)
        {
            return Run("import \"" + path + "\"", true);
        }

        private static bool Run(string arguments, bool wait)
        {
            ProcessStartInfo start = new ProcessStartInfo("reg.exe", arguments);
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                if (!wait)
                {
                    return true;
                }
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
    }
}
