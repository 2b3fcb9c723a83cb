using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Xunit;

namespace DrariVo.Tests.Resources
{
    /// <summary>
    /// The resources the program ships beside itself: the English strings against the keys the built
    /// code looks up (read from the source tree this test was built from), and the signature database.
    /// </summary>
    public class ResourceTests
    {
        private const string Loader = @"(?:\b(?:IqdW|MessageLoader|LanguageResources|AppResource|NativeMethods)\s*\.\s*LoadString|\bojXc|\bP6HP)\s*\(\s*""([^""]+)""\s*\)";

        private static string ProgramFolder()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "003_DrariVo", "DrariVo.csproj")))
            {
                folder = folder.Parent;
            }
            return Path.Combine(folder.FullName, "003_DrariVo");
        }

        /// <summary>The count of the arguments that follow start, up to the ")" that closes the call.</summary>
        private static int ArgumentsAfterFirst(string code, int start)
        {
            int depth = 0, commas = 0;
            for (int i = start; i < code.Length; i++)
            {
                char c = code[i];
                if (c == '\'')
                {
                    i += code[i + 1] == '\\' ? 3 : 2;
                }
                else if (c == '"')
                {
                    bool verbatim = code[i - 1] == '@';
                    for (i++; i < code.Length; i++)
                    {
                        if (!verbatim && code[i] == '\\') i++;
                        else if (code[i] == '"' && !(verbatim && code[i + 1] == '"')) break;
                        else if (code[i] == '"') i++;
                    }
                }
                else if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) return commas;
                else if (c == ',' && depth == 0) commas++;
            }
            return commas;
        }

        [Fact]
        public void Every_key_the_built_code_looks_up_has_a_text_with_the_placeholders_its_callers_pass()
        {
            string project = ProgramFolder();
            string projectFile = File.ReadAllText(Path.Combine(project, "DrariVo.csproj"));
            var left = new HashSet<string>(Regex.Matches(projectFile, @"<(?:NotBuiltYet|StaysOut) Include=""([^""]+)""").Cast<Match>()
                .Select(m => Path.GetFullPath(Path.Combine(project, m.Groups[1].Value))));
            var formats = new Dictionary<string, HashSet<int>>();
            var keys = new HashSet<string>();
            foreach (string file in Directory.GetFiles(Path.Combine(project, "src"), "*.cs", SearchOption.AllDirectories).Where(f => !left.Contains(Path.GetFullPath(f))))
            {
                string code = File.ReadAllText(file);
                keys.UnionWith(Regex.Matches(code, Loader).Cast<Match>().Select(m => m.Groups[1].Value));
                // A literal ending in "_" is the start of a composed key, not a key.
                keys.UnionWith(Regex.Matches(code, @"""((?:IDS|STR)_\w*[A-Za-z0-9])""").Cast<Match>().Select(m => m.Groups[1].Value));
                foreach (Match call in Regex.Matches(code, @"\b[sS]tring\.Format\(\s*(?:vqdk\.)?" + Loader))
                {
                    if (!formats.ContainsKey(call.Groups[1].Value)) formats[call.Groups[1].Value] = new HashSet<int>();
                    formats[call.Groups[1].Value].Add(ArgumentsAfterFirst(code, call.Index + call.Length));
                }
            }

            new vqdk.IqdW(null).LoadStrings();
            Assert.True(keys.Count > 700);
            Assert.Equal(new string[0], keys.Where(key => vqdk.IqdW.LoadString(key) == vqdk.IqdW.Missing).ToArray());
            Assert.Equal(new string[0], formats.Where(format => format.Value.Any(count =>
                !new HashSet<int>(Regex.Matches(vqdk.IqdW.LoadString(format.Key), @"\{(\d+)\}").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)))
                    .SetEquals(Enumerable.Range(0, count)))).Select(format => format.Key).ToArray());
            Assert.Equal("Recycle Bin", vqdk.IqdW.LoadString("IDS_STR_SCAN_RECYCLE_BIN"));

            // The junk categories are labelled by NVM and stored by the cleaner under GetCategoryKey's name; a
            // category is cleaned only when the two agree. Neither touches the store's database, which
            // its constructor opens, so the store is made without it.
            var store = (CleanerStore.SystemCleanerStore)FormatterServices.GetUninitializedObject(typeof(CleanerStore.SystemCleanerStore));
            for (int type = 1; type <= 25; type++)
            {
                Assert.Equal(store.GetCategoryKey(type).Replace("_", " "), store.GetCategoryDisplayName(type));
            }
        }

        [Fact]
        public void The_shipped_signature_database_installs_into_the_data_folder_and_its_tables_load()
        {
            // The program's data folder is one of the test's own, and the archive is put back after
            // the install deletes it.
            string archive = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CompleteDatabase.zip");
            byte[] shipped = File.ReadAllBytes(archive);
            string product = cqVA.pqVB.ProductName, keptFolder = wkC.gk2.DatabaseFolder;
            cqVA.pqVB.ProductName = "DrariVoTest" + Guid.NewGuid().ToString("N");
            string folder = new wCA.pCB().GetDatabaseFolder();
            Directory.CreateDirectory(folder);
            // Set at the start as gHO does.
            wkC.gk2.DatabaseFolder = folder;
            try
            {
                var engine = new MalwareScan.zhy();
                Assert.True(engine.Ah1());
                Assert.False(File.Exists(archive));
                engine.InitializeSpywareDatabase();
                Assert.True(engine.InitializeFileScan());
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "completedatabase.db")))
                {
                    connection.Open();
                    Assert.Equal(1L, new SQLiteCommand("select Version from databasedetails", connection).ExecuteScalar());
                    Assert.Equal(0L, new SQLiteCommand("select count(*) from spywaremaster", connection).ExecuteScalar());
                }
                SQLiteConnection.ClearAllPools();
            }
            finally
            {
                File.WriteAllBytes(archive, shipped);
                wkC.gk2.DatabaseFolder = keptFolder;
                cqVA.pqVB.ProductName = product;
                Directory.Delete(folder, true);
            }
        }
    }
}
