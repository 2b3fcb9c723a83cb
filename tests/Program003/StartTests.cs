using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>The start: the launch arguments, the current language and the first start's settings, before any window.</summary>
    public class StartTests
    {
        [Fact]
        public void TheLaunchArgumentsReachTheWindowAsItsLoadTestsThem()
        {
            // Application_Startup keeps the arguments lower-cased, slashes and quotes included.
            s6WG.E6Ww.G6kN.Clear();
            s6WG.E6Ww.G6kN.AddRange(new[] { "/sco", "/autoscan", "\"firstinstall\"", "autolaunch ", "/slnt" });
            try
            {
                Assert.Equal(new[] { "sco", "autoscan", "firstinstall", "autolaunch", "slnt" }, s6WG.E6Ww.GetLaunchArguments());
            }
            finally
            {
                s6WG.E6Ww.G6kN.Clear();
            }
        }

        [Fact]
        public void TheStoredLanguageIsCurrentWithoutTheSplash()
        {
            string path = wkC.gk2.ps8() + "\\lang";
            gqNH.AqN5.SetCurrent(null);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("LangCode", "de");
                key.SetValue("LangId", 7);
            }
            try
            {
                Assert.Equal("de", gqNH.AqN5.rqZp().YqNf());
                Assert.Equal(7, gqNH.AqN5.rqZp().eqZo());
                Assert.Equal("apc_de.ini", gqNH.AqN5.rqZp().IniFileName());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
                gqNH.AqN5.SetCurrent(null);
            }
        }

        [Fact]
        public void TheFirstStartStoresItsSettings()
        {
            // A product of its own: its data folder is not there yet, as on a machine where the program never ran.
            string product = cqVA.pqVB.ProductName;
            cqVA.pqVB.ProductName = "DrariVoTest" + Guid.NewGuid().ToString("N");
            // The folder the database loader sets before the settings are opened.
            wkC.gk2.DatabaseFolder = wCA.pCB.GetDataFolder();
            try
            {
                cqVA.pqVB.qqVp();
                SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
                settings.LoadGeneralSettings();
                Assert.True(settings.AutoTrayNags);
                Assert.True(settings.EventNags);
                settings.AutoTrayNags = false;
                Assert.True(settings.SaveGeneralSettings());
                SettingsStore.SettingsDatabase again = new SettingsStore.SettingsDatabase();
                again.LoadGeneralSettings();
                Assert.False(again.AutoTrayNags);
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                Registry.CurrentUser.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
                Registry.LocalMachine.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
                Directory.Delete(bDP.yDo.DataFolder(), true);
                string data = wCA.pCB.GetDataFolder();
                cqVA.pqVB.ProductName = product;
                Directory.Delete(data, true);
            }
        }
    }
}
