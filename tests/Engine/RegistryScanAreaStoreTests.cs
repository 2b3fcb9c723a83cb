using System;
using System.IO;
using System.Linq;
using cqVA;
using wCA;
using CleanerStore;
using Xunit;
using RCP = RegistryCleanerCodes.RcpTypes.RCP_CATEGORIES;

namespace DrariVo.Tests.Engine
{
    /// <summary>
    /// The registry cleaner's scan areas in the store CleanerStore.SystemCleanerStore (table tbl_RegistryScanArea of DrariVo.db in
    /// the program's data folder), which the registry scan reads before it hands them to the engine.
    /// A database found there is put aside for the test and put back after it.
    /// </summary>
    public class RegistryScanAreaStoreTests : CleanerStoreTest
    {
        [Fact]
        public void A_new_store_checks_every_category_but_ActiveX_and_the_machine_deep_scan()
        {
            new SystemCleanerStore().GetCustomeSettingRegisterScanArea();
            Assert.Equal(12, pqVB.SelectedRegistryScanAreas.Count);
            Assert.Contains(RCP.rcp_CategoryAppPaths, pqVB.SelectedRegistryScanAreas);
            Assert.Contains(RCP.rcp_CategoryDEEPSCAN_CU, pqVB.SelectedRegistryScanAreas);
            Assert.DoesNotContain(RCP.rcp_CategoryActiveX, pqVB.SelectedRegistryScanAreas);
            Assert.DoesNotContain(RCP.rcp_CategoryDEEPSCAN_LM, pqVB.SelectedRegistryScanAreas);
        }

        [Fact]
        public void The_areas_saved_in_the_settings_are_the_areas_the_scan_reads_back()
        {
            var store = new SystemCleanerStore();
            store.DeleteRegistryScanArea();
            store.SaveCustomRegistrySettings(0, RCP.rcp_CategoryFonts.ToString(), (int)RCP.rcp_CategoryFonts, true, 0, true);
            store.SaveCustomRegistrySettings(0, RCP.rcp_CategorySounds.ToString(), (int)RCP.rcp_CategorySounds, false, 0, true);
            store.SaveCustomRegistrySettings(0, RCP.rcp_CategoryStartup.ToString(), (int)RCP.rcp_CategoryStartup, true, 0, true);

            Assert.Equal("8;2048;", new SystemCleanerStore().GetCustomeSettingRegisterScanArea());
            Assert.Equal(new[] { RCP.rcp_CategoryFonts, RCP.rcp_CategoryStartup }, pqVB.SelectedRegistryScanAreas.ToArray());

            // A change of a saved row (its RID) updates it in place: sounds on, fonts off.
            store.SaveCustomRegistrySettings(0, RCP.rcp_CategorySounds.ToString(), (int)RCP.rcp_CategorySounds, true, 2, false);
            store.SaveCustomRegistrySettings(0, RCP.rcp_CategoryFonts.ToString(), (int)RCP.rcp_CategoryFonts, false, 1, false);
            new SystemCleanerStore().GetCustomeSettingRegisterScanArea();
            Assert.Equal(new[] { RCP.rcp_CategorySounds, RCP.rcp_CategoryStartup }, pqVB.SelectedRegistryScanAreas.ToArray());
        }
    }
}
