using System.Collections.Generic;

namespace WindowsSettingsResults
{
    /// <summary>The restricted Windows settings the last scan found, under the name their group is shown with.</summary>
    public static class RestrictedSettingsFound
    {
        public static string GroupName = "Windows Settings";

        /// <summary>The settings found.</summary>
        public static List<WindowsSettingEntries.WindowsSettingEntry> FoundSettings = new List<WindowsSettingEntries.WindowsSettingEntry>();

        /// <summary>The registry values of the settings found, as hive\key\value.</summary>
        public static List<string> FoundValues = new List<string>();

        /// <summary>Empties both lists before a scan.</summary>
        public static void Clear()
        {
            FoundSettings.Clear();
            FoundValues.Clear();
        }
    }
}
