using System;
using System.Data;
using System.Linq;
using wCA;
using CleanerStore;
using Xunit;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The rescue centre's personal vault (PersonalVault.UCPersonalVault): the logins the identity screen's clean keeps
    /// there (UCIdentityProtector.SaveCleanedRows, through CleanerStore.SystemCleanerStore), read as the vault reads them (GetPersonalVaultData:
    /// table IP_RescueCentre of DrariVo.db in the data folder), and the vault's delete of the chosen
    /// one (btnCleanNow_Click). The store's database is put aside for the test and put back after it.
    /// </summary>
    public class PersonalVaultTests : CleanerStoreTest
    {
        private static DataRow[] Vault()
        {
            var database = new e0m.W01();
            database.OpenDatabase(new pCB().GetDataPath(), "DrariVo.db", false, true);
            return database.SelectData("select * from IP_RescueCentre").Tables[0].Rows.Cast<DataRow>().ToArray();
        }

        [Fact]
        public void Logins_the_identity_clean_keeps_are_listed_in_the_vault_and_its_delete_takes_the_chosen_one()
        {
            var store = new SystemCleanerStore();
            Assert.True(store.SaveIPPasswordsToVault("https://mail.example/", "ann", "secret1", "Google Chrome", "S-1-5-21-1"));
            Assert.True(store.SaveIPPasswordsToVault("https://shop.example/", "bob", "secret2", "Firefox", "S-1-5-21-1"));
            DataRow[] kept = Vault();
            Assert.Equal(new[] { "ann", "bob" }, kept.Select(row => Convert.ToString(row["UserName"])));

            Assert.True(new SystemCleanerStore().DeleteIPPasswordsFromVault(Convert.ToString(kept[0]["nid"])));

            DataRow left = Assert.Single(Vault());
            Assert.Equal(new[] { "https://shop.example/", "bob", "secret2", "Firefox", "S-1-5-21-1" },
                new[] { "Location", "UserName", "Password", "Browser", "SID" }.Select(column => Convert.ToString(left[column])));
        }
    }
}
