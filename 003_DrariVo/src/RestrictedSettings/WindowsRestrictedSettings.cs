/*
 * Builds a static catalogue of Windows registry entries, each a WindowsSettingEntry that pairs a
 * pee.pex section with a hive name, a registry path, a name, a data string and three pee.pex enum
 * values, all created with eActionType.NoActionTaken. LoadSettings fills RestrictedSettingList in
 * one pass. It picks one of two hard-coded tables by the operating system's major version. It then
 * scans the finished list and, for every entry whose hive is HKEY_LOCAL_MACHINE, appends a twin
 * under HKEY_USERS whose name is prefixed with ".default\". All state is static and shared, and
 * the LoadEnabled flag is the only thing that controls whether a call adds anything.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace RestrictedSettings
{
    /// <summary>
    /// Static-only holder: every member is static, so one catalogue exists per AppDomain and any
    /// caller reading RestrictedSettingList sees whatever the last LoadSettings calls appended. No
    /// constructor or instance state is used. The list is built by side effect rather than
    /// returned, so a caller has to run LoadSettings before reading the list. Other code that
    /// consumes the entries gets them only through these public fields.
    /// </summary>
    public class WindowsRestrictedSettings
    {

        #region Public Fields

        /// <summary>
        /// Public, static and not readonly, so any code may reassign these captions at runtime.
        /// LoadSettings neither reads nor writes them. They sit beside the two lists, and that
        /// placement suggests nothing about which list a caption belongs to beyond what callers do
        /// with them.
        /// </summary>
        public static string RestrictedSettingsTitle = "Restricted Settings";
        public static string DefaultSettingsTitle = "Default Windows Settings";

        /// <summary>
        /// Receives everything LoadSettings produces, in insertion order: first the pairs of the
        /// chosen version table, then the HKEY_USERS twins in the same order as their
        /// HKEY_LOCAL_MACHINE sources. This class only appends and never removes or clears, so
        /// entries from earlier calls stay in place. The field itself is also public and
        /// assignable, so replacing the list object drops the old catalogue.
        /// </summary>
        public static List<WindowsSettingEntries.WindowsSettingEntry> RestrictedSettingList = new List<WindowsSettingEntries.WindowsSettingEntry>();
        /// <summary>
        /// LoadSettings only writes RestrictedSettingList, so the shown code leaves this list
        /// exactly as initialised, empty. Whatever fills it must do so elsewhere, and callers
        /// should not expect it to mirror the restricted entries.
        /// </summary>
        public static List<WindowsSettingEntries.WindowsSettingEntry> DefaultSettingList = new List<WindowsSettingEntries.WindowsSettingEntry>();
        /// <summary>
        /// Scratch reference reused by every construction in LoadSettings: each block assigns a new
        /// entry here, optionally calls SetDescription or SetIsSelected on it, then adds it. After
        /// a call it still points at the last entry built in the chosen branch, because the
        /// HKEY_USERS twins are built in a local variable instead. Code outside this class can read
        /// it, but its value only reflects the most recent construction.
        /// </summary>
        public static WindowsSettingEntries.WindowsSettingEntry CurrentSetting;
        /// <summary>
        /// Gate for LoadSettings, true at start-up. LoadSettings checks it but never changes it, so
        /// with the flag left true every call appends a further full copy of the table and its
        /// twins. Setting it to false turns later calls into no-ops that leave both lists as they
        /// are.
        /// </summary>
        public static bool LoadEnabled = true;
        #endregion

        #region Public Methods

        /// <summary>
        /// Runs in three stages: check LoadEnabled, add one version-specific table of CurrentUser
        /// and LocalMachine pairs, then derive HKEY_USERS twins from the LocalMachine entries.
        /// Nothing is returned; results accumulate in RestrictedSettingList. If any call in the
        /// middle throws, for example while building the Internet Explorer path, the entries added
        /// before that point stay in the list and no twins are created for that call.
        /// </summary>
        public static void LoadSettings()
        {
            // When the flag is false the method falls through to its end at once: neither table
            // nor twin pass runs, and CurrentSetting keeps its previous value.
            if (WindowsRestrictedSettings.LoadEnabled == true)
            {
                // Selects the table by Environment.OSVersion major number only. A version of 5.1
                // takes the first table; 6.0 or 6.1 takes the second, as does any later version
                // whose major number is 6 or higher. Minor numbers matter only inside the second
                // branch.
                if (Environment.OSVersion.Version.Major < 6)
                {
                    //Folder Option - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Folder_Option, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFolderOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Add stores the reference, and the next line assigns a fresh object to
                    // CurrentSetting rather than changing the stored one, so each list element is
                    // a separate entry. Reusing one object and editing it would leave several list
                    // slots pointing at the same final values.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Folder_Option, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFolderOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Policy entries come in pairs that differ only in hive: the CurrentUser one
                    // first, then the LocalMachine one. Only the LocalMachine entry of a pair is
                    // later copied to HKEY_USERS, so each pair ends up as three entries after the
                    // twin pass.
                    RestrictedSettingList.Add(CurrentSetting);

                    //Registry Tools - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Registry_Tools, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableRegistryTools", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    // Registry Tools and Task Manager share the policies\system path and restart
                    // type None in both tables. Section, path, name and data are otherwise passed
                    // through unchanged, so keeping the two twins of a pair identical apart from
                    // the hive matters if one of them is edited.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Registry_Tools, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableRegistryTools", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Task Manager - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Manager, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableTaskMgr", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    // The LocalMachine twin of Task Manager, identical to its CurrentUser partner
                    // except for the hive string from Registry.LocalMachine.ToString().
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Manager, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableTaskMgr", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Run Command - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Run_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoRun", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Run Command, No Search and most other Explorer policy entries carry restart
                    // type LogOff, while entries under policies\system mostly carry None. The
                    // restart type is stored per entry and is copied unchanged to the HKEY_USERS
                    // twin.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Run_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoRun", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Search - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Search, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFind", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // No Search uses the value name NoFind under the Explorer policies path, the
                    // same path as Folder Option and Run Command.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Search, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFind", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Display - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Display, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "NoDispCPL", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // In this table No Display has restart type None; the second table gives the
                    // same entry LogOff. A change to one table does not carry over to the other,
                    // so both tables need editing for a setting that should match.
                    RestrictedSettingList.Add(CurrentSetting);
                    // Second half of the No Display pair; its HKEY_USERS twin will inherit restart
                    // type None from this entry.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Display, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "NoDispCPL", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Window Update - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Update, Registry.LocalMachine.ToString(), @"SYSTEM\CurrentControlSet\services\wuauserv", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    // Service entries also carry a service display name through SetDescription, which the
                    // other policy entries do not.
                    CurrentSetting.SetDescription(@"Windows Update");
                    // Service entries, the ones under SYSTEM\CurrentControlSet\services with name
                    // Start and data "2", reverse the usual order and add the LocalMachine entry
                    // before the CurrentUser one. This affects the position of the twins, which
                    // follow their sources' order at the end of the list.
                    RestrictedSettingList.Add(CurrentSetting);
                    // The CurrentUser partner points at the same SYSTEM path under
                    // HKEY_CURRENT_USER and gets the same service description, restart type
                    // Restart and data.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Update, Registry.CurrentUser.ToString(), @"SYSTEM\CurrentControlSet\services\wuauserv", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Windows Update");
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Closing - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Closing, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Internet Explorer entries live under Software\Policies rather than under
                    // CurrentVersion\Policies. IE Closing and IE Internet Option both use the
                    // Restrictions key and restart type LogOff.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Closing, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Internet Option - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Internet_Option, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Internet_Option, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Address Bar - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Address_Bar, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Toolbars\Restrictions", "NoAddressBar", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // In this table the address bar entry uses NoAddressBar under
                    // Toolbars\Restrictions with restart None; the second table uses NoNavBar with
                    // LogOff for the same section value.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Address_Bar, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Toolbars\Restrictions", "NoAddressBar", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //CMD Prompt - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.CMD_Prompt, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Windows\System", "DisableCMD", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // The command prompt entry is the only one under
                    // Software\Policies\Microsoft\Windows\System, distinct from the lowercase
                    // policies\system path used by Registry Tools and Task Manager; the two paths
                    // must not be merged when editing.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.CMD_Prompt, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Windows\System", "DisableCMD", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Control Panel - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Control_Pannel, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Control Panel shares the Explorer policies path with most Explorer entries;
                    // the section enum value is spelled Control_Pannel and must be used as
                    // spelled.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Control_Pannel, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Files Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\NOHIDDEN", "CheckedValue", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // Entries under Explorer\Advanced\Folder are flagged with SetIsSelected(true), and so
                    // are the Internet Explorer command entries. The plain policy flags never are.
                    CurrentSetting.SetIsSelected(true);
                    // Entries like this one record a CheckedValue under Explorer\Advanced\Folder
                    // with numeric data in a string; the selection flag is set after construction
                    // and before Add, so the stored entry already carries it.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\NOHIDDEN", "CheckedValue", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //System File Checck Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.System_Files_Check, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\SuperHidden", "UncheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // The SuperHidden entry is the only one of this group that targets
                    // UncheckedValue instead of CheckedValue, with data "1".
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.System_Files_Check, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\SuperHidden", "UncheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Show All Files Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_All_Files_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\SHOWALL", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // Show All Files targets the SHOWALL subkey of Folder\Hidden with data "1",
                    // while the Hidden Files check above targets NOHIDDEN with data "2".
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_All_Files_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\SHOWALL", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hide System Desktop Icon - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_Desktop_Icon, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced", "HideIcons", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // Show Desktop Icon appears only in this first table. Its path is
                    // Explorer\Advanced itself, not a Folder subkey, and it is added without
                    // SetIsSelected.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_Desktop_Icon, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced", "HideIcons", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hide File Extensions Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.File_Extensions_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\HideFileExt", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // File Extensions targets the HideFileExt subkey with CheckedValue and data
                    // "1", flagged like the other Folder entries.
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.File_Extensions_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\HideFileExt", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Shut Down Command - 
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Shut_Down_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Shut Down, Task Bar Context Menu and Start Menu LogOff share the Explorer
                    // policies path and restart type LogOff in both tables.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Shut_Down_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Settings Folder - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Settings_Folder, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoSetFolders", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Settings Folder, value NoSetFolders, exists only in this first table; a
                    // system routed to the second branch gets no entry for this section.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Settings_Folder, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoSetFolders", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Task Bar Context Menu - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Bar_Contex_Menu, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTrayContextMenu", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Bar_Contex_Menu, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTrayContextMenu", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Logoff Command - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Loggoff_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // Logoff Command carries restart None, whereas the neighbouring Start Menu
                    // LogOff entry carries LogOff, even though both sit under the same Explorer
                    // policies path.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Loggoff_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Start Menu LogOff - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Start_Menu_Loggof, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Start_Menu_Loggof, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Add/Remove Programs - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Add_Remove_Program, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Uninstall", "NoAddRemovePrograms", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // In this table Add/Remove Programs uses Policies\Uninstall with
                    // NoAddRemovePrograms and restart None; the second table swaps in
                    // Policies\Programs, NoProgramsAndFeatures and LogOff under the same section
                    // value.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Add_Remove_Program, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Uninstall", "NoAddRemovePrograms", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Window Update - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Windows_Update, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoWindowsUpdate", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // No Windows Update is a policy flag under Explorer, separate from the
                    // wuauserv service entry earlier; both can be present for the same system.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Windows_Update, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoWindowsUpdate", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Drives - 
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_Drives, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoDrives", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Hidden Drives (NoDrives) and Restricted Drives (NoViewOnDrive) both pass
                    // data "0" and restart LogOff; the data is passed through as text, like every
                    // other value here.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_Drives, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoDrives", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Restricted Drives - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Restricted_Drives, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoViewOnDrive", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Restricted_Drives, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoViewOnDrive", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Internet Connection Sharing - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Internet_Connection_Sharing, Registry.LocalMachine.ToString(), @"SYSTEM\CurrentControlSet\services\SharedAccess", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    // Internet Connection Sharing, service SharedAccess, appears only in this
                    // first table and follows the service pattern: LocalMachine first, description
                    // set, restart Restart.
                    CurrentSetting.SetDescription(@"Windows Firewall/Internet Connection Sharing (ICS)");
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Internet_Connection_Sharing, Registry.CurrentUser.ToString(), @"SYSTEM\CurrentControlSet\services\SharedAccess", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Windows Firewall/Internet Connection Sharing (ICS)");
                    RestrictedSettingList.Add(CurrentSetting);

                    //Window Security Center - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Security_Center, Registry.LocalMachine.ToString(), @"SYSTEM\CurrentControlSet\services\wscsvc", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    // Security Center follows the same service pattern; in this table both twins
                    // use restart Restart, while the second table gives the CurrentUser twin None.
                    CurrentSetting.SetDescription(@"Security Center");
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Security_Center, Registry.CurrentUser.ToString(), @"SYSTEM\CurrentControlSet\services\wscsvc", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Security Center");
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Files and Folders - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Folder_Missing, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden", "Type", "Group", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // Hidden Files and Folders passes the word "Group" as data, the only
                    // non-numeric literal in the tables apart from the computed browser path, so
                    // code that reads the data must not assume a number.
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    // The LocalMachine twin here is the only entry built with
                    // eActionToPerform.AddValue, and it also uses restart Restart while its
                    // CurrentUser partner uses None. Its HKEY_USERS copy will not keep AddValue,
                    // because the twin pass forces ChangeValue.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Folder_Missing, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden", "Type", "Group", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.AddValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    // Holds the browser path used as data for the final entry; both arms of the
                    // following if assign it, so the empty initial value is replaced before use.
                    string str = string.Empty;

                    // The result of AqsZ.LqsN.rqsn() is compared with pee.pex.Platform.X64 to
                    // choose which CSIDL folder wqs2 is asked for; any other result takes the else
                    // arm.
                    if (AqsZ.LqsN.rqsn() == pee.pex.Platform.X64)
                    {
                        // Path.Combine appends the relative Internet Explorer\iexplore.exe segment
                        // to the folder from wqs2, and ToLower lowercases the whole result. A null
                        // folder would make Path.Combine throw ArgumentNullException, ending the
                        // call before the twin pass.
                        str = (System.IO.Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILESX86), @"Internet Explorer\iexplore.exe")).ToLower();
                    }
                    else
                    {
                        // Same construction as the X64 arm but with CSIDL_PROGRAM_FILES, so only
                        // the folder differs between the two arms.
                        str = (System.IO.Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES), @"Internet Explorer\iexplore.exe")).ToLower();
                    }

                    //No Internet Explorer - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Internet_Explorer, Registry.LocalMachine.ToString(), @"SOFTWARE\Clients\StartMenuInternet\IEXPLORE.EXE\shell\open\command", "", str, pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    // The No Internet Explorer entry is LocalMachine only, with no CurrentUser
                    // partner, and its data is the computed lowercase path rather than a literal.
                    // Being the last entry of this table, it is also what CurrentSetting refers to
                    // once the method finishes on this branch, and it still receives an HKEY_USERS
                    // twin.
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                }
                else
                {
                    //Folder Option - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Folder_Option, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFolderOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // The second table repeats most of the first. Compared with it, this table
                    // lacks Show Desktop Icon, Settings Folder and Internet Connection Sharing. It
                    // also changes some names, paths and restart types, and it adds the browser
                    // entry only when the minor-version test below passes.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Folder_Option, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFolderOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Registry Tools - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Registry_Tools, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableRegistryTools", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Registry_Tools, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableRegistryTools", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Task Manager - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Manager, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableTaskMgr", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Manager, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "DisableTaskMgr", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Run Command - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Run_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoRun", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Run_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoRun", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Search - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Search, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFind", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Search, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoFind", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Display - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Display, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "NoDispCPL", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Unlike the first table, No Display here carries restart LogOff for both
                    // twins.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Display, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system", "NoDispCPL", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Window Update - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Update, Registry.LocalMachine.ToString(), @"SYSTEM\CurrentControlSet\services\wuauserv", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Windows Update");
                    RestrictedSettingList.Add(CurrentSetting);
                    // Same service order as the first table: LocalMachine first, then the
                    // CurrentUser entry with the same SYSTEM path and description.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Update, Registry.CurrentUser.ToString(), @"SYSTEM\CurrentControlSet\services\wuauserv", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Windows Update");
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Closing - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Closing, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Closing, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Internet Option - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Internet_Option, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Internet_Option, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Restrictions", "NoBrowserOptions", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //IE Address Bar - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Address_Bar, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Toolbars\Restrictions", "NoNavBar", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // Here the address bar section maps to NoNavBar with LogOff, not NoAddressBar
                    // with None as in the first table.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.IE_Address_Bar, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Internet Explorer\Toolbars\Restrictions", "NoNavBar", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //CMD Prompt - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.CMD_Prompt, Registry.CurrentUser.ToString(), @"Software\Policies\Microsoft\Windows\System", "DisableCMD", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.CMD_Prompt, Registry.LocalMachine.ToString(), @"Software\Policies\Microsoft\Windows\System", "DisableCMD", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Control Panel - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Control_Pannel, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Control_Pannel, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoControlPanel", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Files Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\NOHIDDEN", "CheckedValue", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\NOHIDDEN", "CheckedValue", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //System File Checck Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.System_Files_Check, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\SuperHidden", "UncheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.System_Files_Check, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\SuperHidden", "UncheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Show All Files Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_All_Files_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\SHOWALL", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Show_All_Files_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden\SHOWALL", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hide File Extensions Check Box - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.File_Extensions_Check, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\HideFileExt", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.File_Extensions_Check, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\HideFileExt", "CheckedValue", "1", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Shut Down Command - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Shut_Down_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Shut_Down_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoClose", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Task Bar Context Menu - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Bar_Contex_Menu, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTrayContextMenu", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Task_Bar_Contex_Menu, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoTrayContextMenu", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Logoff Command - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Loggoff_Command, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Loggoff_Command, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoLogoff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Start Menu LogOff - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Start_Menu_Loggof, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Start_Menu_Loggof, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "StartMenuLogOff", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Add/Remove Programs - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Add_Remove_Program, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Programs", "NoProgramsAndFeatures", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    // This table's Add/Remove Programs entry targets Policies\Programs and
                    // NoProgramsAndFeatures with restart LogOff.
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Add_Remove_Program, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Programs", "NoProgramsAndFeatures", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //No Window Update - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Windows_Update, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoWindowsUpdate", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Windows_Update, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoWindowsUpdate", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Drives - 
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_Drives, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoDrives", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_Drives, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoDrives", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Restricted Drives - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Restricted_Drives, Registry.CurrentUser.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoViewOnDrive", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Restricted_Drives, Registry.LocalMachine.ToString(), @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "NoViewOnDrive", "0", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.LogOff);
                    RestrictedSettingList.Add(CurrentSetting);

                    //Window Security Center - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Security_Center, Registry.LocalMachine.ToString(), @"SYSTEM\CurrentControlSet\services\wscsvc", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.Restart);
                    CurrentSetting.SetDescription(@"Security Center");
                    RestrictedSettingList.Add(CurrentSetting);
                    // Unlike the first table, the CurrentUser Security Center twin here uses
                    // restart None while its LocalMachine partner keeps Restart.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Window_Security_Center, Registry.CurrentUser.ToString(), @"SYSTEM\CurrentControlSet\services\wscsvc", "Start", "2", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetDescription(@"Security Center");
                    RestrictedSettingList.Add(CurrentSetting);

                    //Hidden Files and Folders - OK
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Folder_Missing, Registry.CurrentUser.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden", "Type", "Group", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);
                    // Still the only AddValue entry in this table, but with restart None instead
                    // of the first table's Restart.
                    CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.Hidden_File_Folder_Missing, Registry.LocalMachine.ToString(), @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Advanced\Folder\Hidden", "Type", "Group", pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.AddValue, pee.pex.eRestartType.None);
                    CurrentSetting.SetIsSelected(true);
                    RestrictedSettingList.Add(CurrentSetting);

                    #region Windows 7
                    // Inside this branch the major number is already at least 6, so the first test
                    // always holds and the minor number decides. For 6.0 and 6.1 the minor is
                    // below 2 and the block runs; for 6.2 or 6.3 it is skipped; a version reported
                    // as 10.0 has minor 0 and runs it.
                    if ((Environment.OSVersion.Version.Major > 5) && (Environment.OSVersion.Version.Minor < 2))
                    {
                        // A separate local in this nested block; it does not share storage with
                        // the variable of the same name in the first branch, whose scope is the
                        // other arm of the outer if.
                        string str = string.Empty;

                        // Same platform test and folder choice as in the first table, repeated
                        // here so that the entry is built only when the minor-version test passes.
                        if (AqsZ.LqsN.rqsn() == pee.pex.Platform.X64)
                        {
                            str = (System.IO.Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILESX86), @"Internet Explorer\iexplore.exe")).ToLower();
                        }
                        else
                        {
                            str = (System.IO.Path.Combine(AqsZ.LqsN.wqs2(pee.pex.CSIDL.CSIDL_PROGRAM_FILES), @"Internet Explorer\iexplore.exe")).ToLower();
                        }

                        //No Internet Explorer - OK
                        CurrentSetting = new WindowsSettingEntries.WindowsSettingEntry(pee.pex.eWindowsSettingSection.No_Internet_Explorer, Registry.LocalMachine.ToString(), @"SOFTWARE\Clients\StartMenuInternet\IEXPLORE.EXE\shell\open\command", "", str, pee.pex.eActionType.NoActionTaken, pee.pex.eActionToPerform.ChangeValue, pee.pex.eRestartType.None);
                        // When this block is skipped, the last entry of this table is the
                        // LocalMachine Hidden Files and Folders entry, and CurrentSetting is left
                        // pointing at that.
                        CurrentSetting.SetIsSelected(true);
                        RestrictedSettingList.Add(CurrentSetting);
                    }
                    #endregion
                }

                // Twins are gathered in a separate list because adding to RestrictedSettingList
                // while the foreach below enumerates it would make the enumerator throw
                // InvalidOperationException on its next step.
                List<WindowsSettingEntries.WindowsSettingEntry> list = new List<WindowsSettingEntries.WindowsSettingEntry>();
                // Scans the whole list, not just entries added by this call. On the first call
                // through the first table, 59 entries include 30 LocalMachine ones, giving 30
                // twins and 89 in total. A second call adds 59 more (148, now 60 LocalMachine) and
                // then 60 twins, giving 208.
                foreach (WindowsSettingEntries.WindowsSettingEntry machineSetting in RestrictedSettingList)
                {
                    // Both sides are lowercased, so the match ignores case against the same
                    // Registry.LocalMachine.ToString() text that the constructors above received.
                    // CurrentUser entries and HKEY_USERS twins from earlier calls do not match and
                    // are skipped.
                    if (machineSetting.GetKeyName().ToLower() == Registry.LocalMachine.ToString().ToLower())
                    {
                        // The twin starts from the parameterless constructor and receives only the
                        // values set below. SetDescription and SetIsSelected are not called on it,
                        // so service descriptions and the selection flag of the source are not
                        // carried over by this code.
                        WindowsSettingEntries.WindowsSettingEntry defaultUserSetting = new WindowsSettingEntries.WindowsSettingEntry();
                        // Registry.Users.ToString() supplies the HKEY_USERS hive name that
                        // replaces the LocalMachine one.
                        defaultUserSetting.SetKeyName(Registry.Users.ToString());
                        // The ".default\" prefix is joined to whatever GetValueName returns for
                        // the source. For example, a source returning X yields ".default\X" on the
                        // twin; no other part of the name is changed.
                        defaultUserSetting.SetValueName(".default\\" + machineSetting.GetValueName());
                        // Data and old data are read from the source at this point in the call, so
                        // a later change to the source entry does not reach the twin.
                        defaultUserSetting.SetValueData(machineSetting.GetValueData());
                        defaultUserSetting.SetOldValueData(machineSetting.GetOldValueData());
                        // Set explicitly instead of copied, so every twin gets ChangeValue,
                        // including the copy of the AddValue entry built for Hidden Files and
                        // Folders.
                        defaultUserSetting.SetActionToPerform(pee.pex.eActionToPerform.ChangeValue);
                        // Section and restart type are copied from the source, so a twin restarts
                        // the same way as the LocalMachine entry it came from, for example Restart
                        // for the wuauserv twin.
                        defaultUserSetting.SetSection(machineSetting.GetSection());
                        defaultUserSetting.SetRestartType(machineSetting.GetRestartType());
                        // Action is copied through the field or property directly rather than
                        // through a setter; for sources built here it holds whatever the
                        // constructor derived from eActionType.NoActionTaken.
                        defaultUserSetting.Action = machineSetting.Action;
                        list.Add(defaultUserSetting);
                    }
                }
                // Appended only after the scan has finished, so the twins land at the end of the
                // list in the same order as their LocalMachine sources.
                RestrictedSettingList.AddRange(list);
            }
        }
        #endregion
    }
}
