using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Support
{
    /// <summary>
    /// The settings, licence, language and single-instance rules of the program's support classes. Each
    /// test works under a product key of its own, removed afterwards.
    /// </summary>
    public class SupportTests : IDisposable
    {
        private readonly string product = cqVA.pqVB.ProductName;

        public SupportTests()
        {
            cqVA.pqVB.ProductName = "DrariVoTest" + Guid.NewGuid().ToString("N");
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
            cqVA.pqVB.ProductName = product;
        }

        [Fact]
        public void SettingsAreKeptAndReadBack()
        {
            Assert.Equal("7", cqVA.pqVB.DqVn("Nagcount", "7"));
            Assert.Null(wkC.gk2.Mkh("Email"));

            cqVA.pqVB.rqV0("Nagcount", "3", RegistryValueKind.String);
            wkC.gk2.Fkv("Email", "a@b.c", RegistryValueKind.String);
            cqVA.pqVB.rqV0("CleaningDone", 5, RegistryValueKind.DWord);

            Assert.Equal("3", cqVA.pqVB.RqV3("Nagcount"));
            Assert.Equal("a@b.c", wkC.gk2.LkM("Email", ""));
            Assert.Equal(5, Convert.ToInt32(cqVA.pqVB.DqVn("CleaningDone", 0)));
            // Both stores of the current user are the one key of the program.
            Assert.Equal("3", wkC.gk2.Mkh("Nagcount"));
        }

        [Fact]
        public void SubscriptionKeyFormatIsFourGroupsOfFive()
        {
            VqdP.wqdo licence = new VqdP.wqdo();
            Assert.False(licence.isNewSubsKeyValidFormat());
            wkC.gk2.Fkv("Key", "AB12C-DE34F-GH56I-JK78L", RegistryValueKind.String);
            Assert.True(licence.isNewSubsKeyValidFormat());
            wkC.gk2.Fkv("Key", "AB12C-DE34F-GH56I", RegistryValueKind.String);
            Assert.False(licence.isNewSubsKeyValidFormat());
            wkC.gk2.Fkv("Key", "ab12c-de34f-gh56i-jk78l", RegistryValueKind.String);
            Assert.False(licence.isNewSubsKeyValidFormat());
        }

        [Fact]
        public void LanguageLookupFallsBackToEnglishAndMarksAMissingKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DrariVoLang" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string oldFolder = vqdk.IqdW.Folder;
            try
            {
                File.WriteAllLines(Path.Combine(folder, "apc_en.ini"), new[] { "[COMMON]", "IDS_OK=OK", "IDS_TWO_LINES=one\\r\\ntwo", "IDS_ONLY_EN=English" });
                File.WriteAllLines(Path.Combine(folder, "apc_fr.ini"), new[] { "[COMMON]", "ids_ok=D'accord" });
                vqdk.IqdW.Folder = folder;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(wkC.gk2.ps8() + "\\lang"))
                {
                    key.SetValue("LangCode", "FR", RegistryValueKind.String);
                }
                gqNH.AqN5 language = new gqNH.AqN5();
                language.bqNM();
                Assert.Equal("fr", language.bqZC());

                new vqdk.IqdW(language).LoadStrings();
                Assert.Equal("D'accord", vqdk.IqdW.LoadString("IDS_OK"));
                Assert.Equal("English", vqdk.IqdW.LoadString("ids_only_en"));
                Assert.Equal("one" + Environment.NewLine + "two", vqdk.IqdW.LoadString("IDS_TWO_LINES"));
                Assert.Equal("N/A", vqdk.IqdW.LoadString("IDS_NOT_THERE"));
            }
            finally
            {
                vqdk.IqdW.Folder = oldFolder;
                Directory.Delete(folder, true);
                // The shipped strings again, for the tests that run after this one.
                new vqdk.IqdW(new gqNH.AqN5()).LoadStrings();
            }
        }

        private sealed class Instance : QqqC.Pqq2
        {
            public bool SignalExternalCommandLineArgs(IList<string> args)
            {
                return true;
            }
        }

        [Fact]
        public void OnlyTheFirstInstanceRunsUntilItCleansUp()
        {
            string name = "DrariVoTest" + Guid.NewGuid().ToString("N");
            Assert.True(Lqqo.Fqqj<Instance>.tqqP(name));
            Assert.False(Lqqo.Fqqj<Instance>.tqqP(name));
            Lqqo.Fqqj<Instance>.KqqJ();
            Assert.True(Lqqo.Fqqj<Instance>.tqqP(name));
            Lqqo.Fqqj<Instance>.KqqJ();
        }
    }
}
