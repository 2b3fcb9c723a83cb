using System;
using System.Threading;
using Microsoft.Win32;
using static pee.pex;

namespace RestrictedSettings
{
    /// <summary>
    /// Looks for the Windows settings that policies restrict (task manager, registry editor,
    /// command prompt, run, control panel, folder options, drives and the like) and reports each
    /// one it finds; the value that lifts the restriction is 0.
    /// </summary>
    public class yPEp
    {
        public delegate void Found(int count, ref WindowsSettingEntries.WindowsSettingEntry setting);

        private const string SystemPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\System";
        private const string ExplorerPolicies = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";

        private static readonly object[][] Settings =
        {
            new object[] { eWindowsSettingSection.Task_Manager, SystemPolicies, "DisableTaskMgr" },
            new object[] { eWindowsSettingSection.Registry_Tools, SystemPolicies, "DisableRegistryTools" },
            new object[] { eWindowsSettingSection.CMD_Prompt, @"Software\Policies\Microsoft\Windows\System", "DisableCMD" },
            new object[] { eWindowsSettingSection.Run_Command, ExplorerPolicies, "NoRun" },
            new object[] { eWindowsSettingSection.Control_Pannel, ExplorerPolicies, "NoControlPanel" },
            new object[] { eWindowsSettingSection.Folder_Option, ExplorerPolicies, "NoFolderOptions" },
            new object[] { eWindowsSettingSection.Shut_Down_Command, ExplorerPolicies, "NoClose" },
            new object[] { eWindowsSettingSection.Loggoff_Command, ExplorerPolicies, "NoLogoff" },
            new object[] { eWindowsSettingSection.No_Search, ExplorerPolicies, "NoFind" },
            new object[] { eWindowsSettingSection.Hidden_Drives, ExplorerPolicies, "NoDrives" },
            new object[] { eWindowsSettingSection.Restricted_Drives, ExplorerPolicies, "NoViewOnDrive" },
            new object[] { eWindowsSettingSection.Show_Desktop_Icon, ExplorerPolicies, "NoDesktop" },
            new object[] { eWindowsSettingSection.Task_Bar_Contex_Menu, ExplorerPolicies, "NoTrayContextMenu" },
            new object[] { eWindowsSettingSection.No_Windows_Update, ExplorerPolicies, "NoWindowsUpdate" }
        };

        private bool stopped;
        private bool paused;
        private Found found;

        public void SetStopped(bool value)
        {
            stopped = value;
        }

        public void SetPaused(bool value)
        {
            paused = value;
        }

        public void SetFoundHandler(Found handler)
        {
            found = handler;
        }

        /// <summary>
        /// Reads each setting under the current user's and the machine's policies; a value other
        /// than 0 is a restriction, added to WindowsSettingsResults.RestrictedSettingsFound and reported with the count so far.
        /// </summary>
        public void ScanRegistry()
        {
            RegistryKey[] hives = { Registry.CurrentUser, Registry.LocalMachine };
            foreach (RegistryKey hive in hives)
            {
                foreach (object[] setting in Settings)
                {
                    while (paused)
                    {
                        Thread.Sleep(200);
                    }
                    if (stopped)
                    {
                        return;
                    }
                    try
                    {
                        using (RegistryKey key = hive.OpenSubKey((string)setting[1]))
                        {
                            object value = key == null ? null : key.GetValue((string)setting[2]);
                            if (value == null || Convert.ToInt64(value) == 0)
                            {
                                continue;
                            }
                        }
                        WindowsSettingEntries.WindowsSettingEntry restriction = new WindowsSettingEntries.WindowsSettingEntry((eWindowsSettingSection)setting[0], hive.Name, (string)setting[1], (string)setting[2], "0", eActionType.NoActionTaken, eActionToPerform.ChangeValue, eRestartType.LogOff);
                        WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Add(restriction);
                        WindowsSettingsResults.RestrictedSettingsFound.FoundValues.Add(hive.Name + "\\" + setting[1] + "\\" + setting[2]);
                        if (found != null)
                        {
                            found(WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Count, ref restriction);
                        }
                    }
                    catch (Exception ex)
                    {
                        bDP.yDo.YDJ(string.Format("yPEp|ScanRegistry({0})|error:{1}", setting[2], ex.Message));
                    }
                }
            }
        }
    }
}
