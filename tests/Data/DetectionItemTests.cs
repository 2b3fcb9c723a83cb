using System.Collections.Generic;
using System.IO;
using ScanResults;
using ResultLogs;
using Xunit;
using static pee.pex;

namespace DrariVo.Tests.Data
{
    public class DetectionItemTests
    {
        [Fact]
        public void A_detection_saved_in_the_scan_log_reads_back_with_its_place_action_and_paths()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var item = new UiT
            {
                lii = "HKLM",
                Ria = @"Software\Bad",
                Value3 = "Run",
                DbType = eDbType.Registry,
                Identifier = "Adware.X",
                V5g = eScanArea.Registry,
                Bio = eActionType.Quarantine,
                ThreatLevel = 4
            };
            var results = new Dictionary<string, List<UiT>> { { "Adware.X", new List<UiT> { item } } };
            try
            {
                Assert.True(new W7k().F70(results, Path.Combine(folder, "log_1")));
                var read = new Dictionary<string, List<UiT>>();
                Assert.True(new W7k().G7a(ref read, Path.Combine(folder, "log_1")));

                UiT back = read["Adware.X"][0];
                Assert.Equal(item, back);
                Assert.Equal(eActionType.Quarantine, back.Bio);
                Assert.Equal(eScanArea.Registry, back.V5g);
                Assert.Equal((short)4, back.ThreatLevel);
                Assert.Equal(@"software\bad", back.Ria);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Detections_match_by_what_their_scan_area_names()
        {
            UiT Item(eScanArea area, string first, string second, string third, string shown, ePackedType packed)
            {
                return new UiT { V5g = area, lii = first, Ria = second, Value3 = third, DisplayValue = shown, z5q = packed };
            }

            // Memory and cookies: the path alone.
            Assert.Equal(Item(eScanArea.Memory, "c:\\a.exe", "x", "", "", ePackedType.NotPacked), Item(eScanArea.Memory, "C:\\A.EXE", "y", "", "", ePackedType.NotPacked));
            // Files: the path, or the shown name inside a zip.
            Assert.NotEqual(Item(eScanArea.FileSystem, "c:\\a.exe", "", "", "", ePackedType.NotPacked), Item(eScanArea.FileSystem, "c:\\b.exe", "", "", "", ePackedType.NotPacked));
            Assert.Equal(Item(eScanArea.FileSystem, "c:\\a.zip", "", "", "in.exe", ePackedType.CompressedZip), Item(eScanArea.FileSystem, "c:\\b.zip", "", "", "in.exe", ePackedType.CompressedZip));
            // Registry: hive, key and value together.
            Assert.Equal(Item(eScanArea.Registry, "hklm", "software\\bad", "run", "", ePackedType.NotPacked), Item(eScanArea.Registry, "hklm", "software\\bad", "run", "", ePackedType.NotPacked));
            Assert.NotEqual(Item(eScanArea.Registry, "hklm", "software\\bad", "run", "", ePackedType.NotPacked), Item(eScanArea.Registry, "hklm", "software\\bad", "other", "", ePackedType.NotPacked));
        }
    }
}
