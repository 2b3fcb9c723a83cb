using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AiB;
using Xunit;

namespace DrariVo.Tests.Engine
{
    public class ScanEngineTests
    {
        private static UiT Detection(string spyware, string path)
        {
            return new UiT { JiF = spyware, lii = path, V5g = pee.pex.eScanArea.FileSystem };
        }

        [Fact]
        public void Detections_of_every_type_merge_into_one_list_per_spyware()
        {
            var results = new gDm.xDq();
            var found = new List<UiT>();
            results.hDA(found.Add);
            var byMd5 = new Dictionary<ulong, List<UiT>> { { 1UL, new List<UiT> { Detection("Trojan.A", @"c:\a.exe") } } };
            var byPath = new Dictionary<ulong, List<UiT>> { { 2UL, new List<UiT> { Detection("Trojan.A", @"c:\a.exe"), Detection("Adware.B", @"c:\b.dll") } } };
            Dictionary<string, List<UiT>> cookies = null;
            Dictionary<string, List<UiT>> merged = null;

            results.jDj(ref byMd5, pee.pex.eDbType.Md5);
            results.jDj(ref cookies, pee.pex.eDbType.Cookies);
            results.pD4(byMd5, ref merged);
            results.pD4(byPath, ref merged);
            results.pD4(cookies, ref merged);

            Assert.Single(found);
            Assert.Empty(cookies);
            Assert.Equal(new[] { "Trojan.A", "Adware.B" }, merged.Keys);
            Assert.Single(merged["Trojan.A"]);
        }

        [Fact]
        public void A_path_is_looked_up_under_the_variable_of_the_deepest_known_folder()
        {
            string oldProfile = Environment.GetEnvironmentVariable("userprofile");
            string oldAppData = Environment.GetEnvironmentVariable("appdata");
            Environment.SetEnvironmentVariable("userprofile", @"C:\Users\Bob");
            Environment.SetEnvironmentVariable("appdata", @"C:\Users\Bob\AppData\Roaming\");
            try
            {
                var normalizer = new t1k.K1G();
                string inAppData = @"C:\Users\Bob\AppData\Roaming\Evil\x.exe";
                string inProfile = @"c:\users\bob\desktop\y.exe";
                string elsewhere = @"d:\tools\z.exe";
                string sibling = @"c:\users\bobby\z.exe";

                normalizer.g1Q(ref inAppData);
                normalizer.g1Q(ref inProfile);
                normalizer.g1Q(ref elsewhere);
                normalizer.g1Q(ref sibling);

                Assert.Equal(@"%appdata%\evil\x.exe", inAppData);
                Assert.Equal(@"%userprofile%\desktop\y.exe", inProfile);
                Assert.Equal(@"d:\tools\z.exe", elsewhere);
                Assert.Equal(@"c:\users\bobby\z.exe", sibling);
            }
            finally
            {
                Environment.SetEnvironmentVariable("userprofile", oldProfile);
                Environment.SetEnvironmentVariable("appdata", oldAppData);
            }
        }

        [Fact]
        public void Switch_values_become_file_filters_and_existing_paths()
        {
            var helper = new O0X.M0N();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "x.exe");
            File.WriteAllText(file, "MZ");
            string[] paths;

            string pattern = helper.tKa("exe, .dll");

            Assert.Matches(new Regex(pattern, RegexOptions.IgnoreCase), "SETUP.EXE");
            Assert.DoesNotMatch(new Regex(pattern), "notes.exe.txt");
            Assert.True(helper.RKZ(folder + ";" + Path.Combine(folder, "gone"), out paths));
            Assert.Equal(new[] { folder }, paths);
            Assert.False(helper.HKd(folder, out paths));
            long size;
            Assert.Equal(pee.pex.eFileType.PE, helper.r0Q(file, out size));
            Assert.Equal(2, size);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void A_file_scan_finds_a_file_whose_path_the_database_lists_and_passes_another()
        {
            // The engine's database and its caches lie in the program's data folder; any already
            // there are put aside and back.
            string folder = new wCA.pCB().ajL();
            string[] names = { "completedatabase.db", "FilePaths.bin", "Folders.bin", "Md5.bin", "FileSignature.bin", "QDetail.db" };
            var kept = names.Select(n => Path.Combine(folder, n)).Where(File.Exists).ToDictionary(f => f, File.ReadAllBytes);
            foreach (string name in names) File.Delete(Path.Combine(folder, name));
            string work = Path.Combine(Path.GetTempPath(), "drarivoscan" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            string listed = Path.Combine(work, "listed.exe"), other = Path.Combine(work, "other.exe");
            File.WriteAllText(listed, "MZ");
            File.WriteAllText(other, "MZ");
            string normalized = listed;
            new t1k.K1G().g1Q(ref normalized);
            ulong pathHash = MachineIdentity.Hashing.Crc64.Compute(0UL, Encoding.Default.GetBytes(normalized));
            using (var connection = new SQLiteConnection("Data Source=" + l6g.S6p.h6s(pee.pex.eDbType.FilePaths)))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "create table spywaremaster (I integer, N text, C integer, L integer); create table FilePaths (I integer, D integer); create table Folders (I integer, D integer); create table Md5 (I integer, D integer); create table FileSignature (I integer, D integer); insert into spywaremaster values (7, 'x', 1, 2); insert into FilePaths values (7, @hash);";
                command.Parameters.AddWithValue("@hash", unchecked((long)pathHash));
                command.ExecuteNonQuery();
            }
            // Set at the start as gHO does; the network-path check calls shlwapi, which Mono lacks.
            string keptFolder = wkC.gk2.bso;
            wkC.gk2.bso = folder;
            wkC.gk2.l8e = "mono";
            try
            {
                var engine = new Ghf.zhy();
                Assert.True(engine.phQ(new[] { "/sf=" + listed }));
                Assert.True(engine.FhY());
                engine.rvS();
                Assert.True(engine.SvK());
                int before = Ghf.zhy.slb();

                engine.ScanFile(new FileInfo(other), string.Empty);
                Assert.Equal(before, Ghf.zhy.slb());
                engine.ScanFile(new FileInfo(listed), string.Empty);
                Assert.Equal(before + 1, Ghf.zhy.slb());
            }
            finally
            {
                wkC.gk2.l8e = string.Empty;
                wkC.gk2.bso = keptFolder;
                foreach (string name in names) File.Delete(Path.Combine(folder, name));
                foreach (var file in kept) File.WriteAllBytes(file.Key, file.Value);
                Directory.Delete(work, true);
            }
        }
    }
}
