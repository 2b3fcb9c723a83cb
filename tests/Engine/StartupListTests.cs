using System;
using System.IO;
using System.Linq;
using StartupConstants;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Engine
{
    public class StartupListTests
    {
        [Fact]
        public void A_run_value_of_the_current_user_is_listed_enabled_with_its_program_path()
        {
            const string runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
            string name = "DrariVoTest" + Guid.NewGuid().ToString("N");
            string tool = Path.Combine(Path.GetTempPath(), name.ToLowerInvariant() + ".exe");
            File.WriteAllText(tool, "MZ");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(runKey))
            {
                key.SetValue(name, "\"" + tool + "\" -quiet");
            }
            try
            {
                var items = new StartupPrograms.StartupProgramManager().GetStartupItems();

                StartupConstants.Constants.StartupItem item = Assert.Single(items, i => i.Item == name);
                Assert.Equal(StartupConstants.Constants.eCurrentStatus.Enabled, item.Status);
                Assert.Equal(StartupConstants.Constants.eScheduleLocation.Registry, item.GetScheduleLocation());
                Assert.Equal(tool, item.FilePath);
                Assert.Equal("\"" + tool + "\" -quiet", item.GetCommand());
            }
            finally
            {
                File.Delete(tool);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
                {
                    key.DeleteValue(name, false);
                }
            }
        }

        [Fact]
        public void A_disabled_entry_whose_command_has_a_dotted_argument_is_listed_with_its_program_path_and_its_backup_kept()
        {
            string name = "DrariVoTest" + Guid.NewGuid().ToString("N");
            string tool = Path.Combine(Path.GetTempPath(), name.ToLowerInvariant() + ".exe");
            string backup = Path.Combine(StartupConstants.Constants.BackupStartupKey, name);
            File.WriteAllText(tool, "MZ");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(backup))
            {
                key.SetValue(name, "\"" + tool + "\" -config settings.ini");
                key.SetValue("RegistryHive", StartupConstants.Constants.HiveCurrentUser);
            }
            try
            {
                var items = new StartupPrograms.StartupProgramManager().GetStartupItems();

                StartupConstants.Constants.StartupItem item = Assert.Single(items, i => i.Item == name);
                Assert.Equal(StartupConstants.Constants.eCurrentStatus.Disabled, item.Status);
                Assert.Equal(tool, item.FilePath);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(backup))
                {
                    Assert.NotNull(key);
                }
            }
            finally
            {
                File.Delete(tool);
                Registry.CurrentUser.DeleteSubKeyTree(backup, false);
            }
        }

        [Fact]
        public void A_disabled_run_entry_whose_program_is_missing_is_listed_and_kept_on_a_32_bit_system()
        {
            string name = "DrariVoTest" + Guid.NewGuid().ToString("N");
            string record = StartupConstants.Constants.BackupStartupKey + "\\" + name;
            string missing = Path.Combine(Path.GetTempPath(), name.ToLowerInvariant() + ".exe");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(record))
            {
                key.SetValue(name, "\"" + missing + "\" -quiet");
                key.SetValue("RegistryHive", StartupConstants.Constants.HiveCurrentUser);
            }
            StartupConstants.Constants.ePlatform platform = StartupConstants.Constants.OSPlatform;
            StartupConstants.Constants.OSPlatform = StartupConstants.Constants.ePlatform.X86;
            try
            {
                var items = new StartupEntries.StartupItemManager().GetStartupInfo();

                StartupConstants.Constants.StartupItem item = Assert.Single(items, i => i.Item == name);
                Assert.Equal(StartupConstants.Constants.eCurrentStatus.Disabled, item.Status);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(record))
                {
                    Assert.NotNull(key);
                }
            }
            finally
            {
                StartupConstants.Constants.OSPlatform = platform;
                Registry.CurrentUser.DeleteSubKeyTree(record, false);
            }
        }

        [Fact]
        public void A_disabled_machine_wide_entry_is_listed_once_and_kept_on_a_32_bit_system()
        {
            string name = "DrariVoTest" + Guid.NewGuid().ToString("N");
            string record = StartupConstants.Constants.BackupStartupKey + "\\" + name;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(record))
            {
                key.SetValue(name, "c:\\tools\\" + name + ".exe");
                key.SetValue("RegistryHive", StartupConstants.Constants.HiveLocalMachine);
                key.SetValue("Path", "c:\\tools");
            }
            StartupConstants.Constants.ePlatform platform = StartupConstants.Constants.OSPlatform;
            StartupConstants.Constants.OSPlatform = StartupConstants.Constants.ePlatform.X86;
            try
            {
                Assert.Single(new StartupPrograms.StartupProgramManager().GetStartupItems(), i => i.Item == name);
                Assert.Single(new StartupEntries.StartupItemManager().GetStartupInfo(), i => i.Item == name);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(record))
                {
                    Assert.NotNull(key);
                }
            }
            finally
            {
                StartupConstants.Constants.OSPlatform = platform;
                Registry.LocalMachine.DeleteSubKeyTree(record, false);
            }
        }

        [Fact]
        public void A_list_that_was_never_read_is_disposed_without_an_error()
        {
            new StartupEntries.StartupItemManager().Dispose();
        }
    }
}
