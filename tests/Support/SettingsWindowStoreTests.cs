using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Support
{
    /// <summary>
    /// What the settings window (WelteRo.Forms.Settings) saves, through the stores it saves by, read
    /// back where the program reads it. Settings.db and DrariVo.db found in the program's data folder,
    /// and the language values of the program's key, are put aside for each test and put back after.
    /// </summary>
    public class SettingsWindowStoreTests : IDisposable
    {
        private readonly string dataFolder = new wCA.pCB().GetDataPath();
        private readonly string[] databases;
        private readonly string kept = "." + Guid.NewGuid().ToString("N");
        private readonly string languageKey = wkC.gk2.ps8() + "\\lang";
        private readonly object[,] languageValues = new object[2, 2];
        private readonly bool[] languageKeys = new bool[2];
        private readonly string strings = Path.Combine(Path.GetTempPath(), "drarivolang" + Guid.NewGuid().ToString("N"));
        private readonly string stringsFolder = vqdk.IqdW.Folder;

        public SettingsWindowStoreTests()
        {
            wkC.gk2.DatabaseFolder = dataFolder;
            Directory.CreateDirectory(dataFolder);
            databases = new[] { Path.Combine(dataFolder, "Settings.db"), Path.Combine(dataFolder, "DrariVo.db") };
            for (int database = 0; database < 2; database++)
            {
                if (File.Exists(databases[database]))
                {
                    File.Move(databases[database], databases[database] + kept);
                }
            }
            RegistryKey[] hives = { Registry.CurrentUser, Registry.LocalMachine };
            for (int hive = 0; hive < 2; hive++)
            {
                using (RegistryKey key = hives[hive].OpenSubKey(languageKey))
                {
                    languageKeys[hive] = key != null;
                    languageValues[hive, 0] = key == null ? null : key.GetValue("LangCode");
                    languageValues[hive, 1] = key == null ? null : key.GetValue("LangId");
                }
            }
            Directory.CreateDirectory(strings);
        }

        public void Dispose()
        {
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            for (int database = 0; database < 2; database++)
            {
                File.Delete(databases[database]);
                if (File.Exists(databases[database] + kept))
                {
                    File.Move(databases[database] + kept, databases[database]);
                }
            }
            RegistryKey[] hives = { Registry.CurrentUser, Registry.LocalMachine };
            string[] names = { "LangCode", "LangId" };
            for (int hive = 0; hive < 2; hive++)
            {
                try
                {
                    if (!languageKeys[hive])
                    {
                        hives[hive].DeleteSubKeyTree(languageKey, false);
                        continue;
                    }
                    using (RegistryKey key = hives[hive].OpenSubKey(languageKey, true))
                    {
                        for (int name = 0; name < 2; name++)
                        {
                            if (languageValues[hive, name] == null)
                                key.DeleteValue(names[name], false);
                            else
                                key.SetValue(names[name], languageValues[hive, name]);
                        }
                    }
                }
                catch (Exception)
                {
                    // A hive the test could not write to was not changed by it either.
                }
            }
            vqdk.IqdW.Folder = stringsFolder;
            new vqdk.IqdW(null).LoadStrings();
            Directory.Delete(strings, true);
        }

        [Fact]
        public void GeneralOptionsAreReadBackAsTheStartReadsThemAndTheLanguageIsTheStringLoaders()
        {
            // Each option is set against the new store's default.
            SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
            settings.AutoLaunch = false;
            settings.AutoScan = true;
            settings.AutoUpdate = false;
            settings.ScanCompressedFile = true;
            settings.AutoTrayNags = false;
            settings.EventNags = false;
            settings.LanguageName = "de";
            settings.LanguageId = settings.LanguagePref = (int)Definitions.Enumerations.LanguageIdentifier.Lang_German__Standard_;
            Assert.True(settings.SaveGeneralSettings());

            // The start (LoadGeneralSettings) reads them back with LoadGeneralSettings from a store of its own.
            SettingsStore.SettingsDatabase start = new SettingsStore.SettingsDatabase();
            start.LoadGeneralSettings();
            Assert.False(start.AutoLaunch);
            Assert.True(start.AutoScan);
            Assert.False(start.AutoUpdate);
            Assert.True(start.ScanCompressedFile);
            Assert.False(start.AutoTrayNags);
            Assert.False(start.EventNags);
            Assert.Equal(54, start.LanguagePref);

            // The next start's language is the one saved: its file over the English one, English
            // where it has no string.
            gqNH.AqN5 language = new gqNH.AqN5();
            language.bqNM();
            Assert.Equal("de", language.bqZC());
            Assert.Equal(54, language.eqZo());
            File.WriteAllLines(Path.Combine(strings, "apc_en.ini"), new[] { "[Strings]", "IDS_A=Settings", "IDS_B=Save" });
            File.WriteAllLines(Path.Combine(strings, language.IniFileName()), new[] { "[Strings]", "IDS_A=Einstellungen" });
            vqdk.IqdW.Folder = strings;
            new vqdk.IqdW(language).LoadStrings();
            Assert.Equal("Einstellungen", vqdk.IqdW.LoadString("IDS_A"));
            Assert.Equal("Save", vqdk.IqdW.LoadString("IDS_B"));
        }

        [Fact]
        public void AScanThatRunsOnceIsStoredAndDeletedByTheMainWindowsDelete()
        {
            SettingsStore.SettingsDatabase settings = new SettingsStore.SettingsDatabase();
            Assert.Null(settings.GetSchedule());
            DateTime runAt = new DateTime(2030, 5, 6, 7, 8, 0);

            // Another kind of schedule stays, as DeleteRepeatSchedule clears only the scans that run once.
            Assert.True(settings.SaveSchedule(0, runAt));
            Assert.False(settings.DeleteRepeatSchedule());
            Assert.Equal("2030-05-06 07:08", new SettingsStore.SettingsDatabase().GetSchedule());

            // A new one takes the place of the earlier one, and DeleteRepeatSchedule deletes it.
            Assert.True(settings.SaveSchedule(1, runAt.AddDays(1)));
            Assert.Equal("2030-05-07 07:08", settings.GetSchedule());
            Assert.True(new SettingsStore.SettingsDatabase().DeleteRepeatSchedule());
            Assert.Null(settings.GetSchedule());
        }

        [Fact]
        public void TheIdentityBrowsersChosenAreTheOnesTheIdentityScreenReads()
        {
            CleanerStore.SystemCleanerStore store = new CleanerStore.SystemCleanerStore();
            Assert.True(store.SaveIPSettingsToVault(false, true, false, true));

            new CleanerStore.SystemCleanerStore().GetAutoCleanerSetting();
            Assert.False(cqVA.pqVB.RegistryCleaningSelected);
            Assert.True(cqVA.pqVB.ChromeSelected);
            Assert.False(cqVA.pqVB.FirefoxSelected);
            Assert.True(cqVA.pqVB.OperaSelected);

            Assert.True(store.SaveIPSettingsToVault(true, false, true, false));
            new CleanerStore.SystemCleanerStore().GetAutoCleanerSetting();
            Assert.True(cqVA.pqVB.RegistryCleaningSelected);
            Assert.False(cqVA.pqVB.ChromeSelected);
            Assert.True(cqVA.pqVB.FirefoxSelected);
            Assert.False(cqVA.pqVB.OperaSelected);
        }
    }
}
