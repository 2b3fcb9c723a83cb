using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Engine
{
    /// <summary>The malware scan's Windows settings: a policy that restricts one is found and listed.</summary>
    public class WindowsSettingsScanTests
    {
        [Fact]
        public void A_restricted_setting_becomes_a_result_item_of_its_hive_key_and_value()
        {
            const string path = @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("NoRun", 1);
            }
            WindowsSettingsResults.RestrictedSettingsFound.Clear();
            try
            {
                int reported = 0;
                var scanner = new RestrictedSettings.yPEp();
                scanner.SetFoundHandler((int count, ref WindowsSettingEntries.WindowsSettingEntry setting) => reported = count);
                scanner.ScanRegistry();
                var results = new Dictionary<string, List<ScanResults.UiT>>();

                Assert.True(new MalwareScan.zhy().MergeWindowsSettingsResults(ref results));
                // The result item keeps its root, key and value name in lower case.
                ScanResults.UiT item = results[WindowsSettingsResults.RestrictedSettingsFound.GroupName].Single(i => i.Value3 == "norun");
                Assert.Equal(WindowsSettingsResults.RestrictedSettingsFound.FoundSettings.Count, reported);
                Assert.Equal(Registry.CurrentUser.Name, item.lii, true);
                Assert.Equal(path, item.Ria, true);
                Assert.Equal("0", item.Value5);
                Assert.Equal(pee.pex.eWindowsSettingSection.Run_Command, item.WindowsSettingSection);
                Assert.Equal(pee.pex.eActionToPerform.ChangeValue, item.GetActionToPerform());
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true))
                {
                    key.DeleteValue("NoRun", false);
                }
                WindowsSettingsResults.RestrictedSettingsFound.Clear();
            }
        }
    }
}
