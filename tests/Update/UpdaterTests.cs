using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Update
{
    /// <summary>
    /// The program's updater Updates.Updater against an update folder the test serves over HTTP on
    /// 127.0.0.1. The App.config settings that point the program at its servers (UPDATE_URL_COUNT,
    /// UPDATE_URL1, ClientInfoFormat, UTILITY_KIT_URL) come from the configuration file of an
    /// application domain the test makes, where the updater runs as the program runs it.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private readonly string product = cqVA.pqVB.ProductName;
        private readonly string served = Path.Combine(Path.GetTempPath(), "DrariVoUpdate" + Guid.NewGuid().ToString("N"));
        private readonly string dataFolder;
        private readonly HttpListener listener = new HttpListener();
        private readonly string server;

        public UpdaterTests()
        {
            cqVA.pqVB.ProductName = "DrariVoTest" + Guid.NewGuid().ToString("N");
            dataFolder = new wCA.pCB().GetDataPath();
            Directory.CreateDirectory(dataFolder);
            Directory.CreateDirectory(served);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(server);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            MakeDatabase(Path.Combine(dataFolder, "completedatabase.db"), 5);
        }

        public void Dispose()
        {
            listener.Close();
            SQLiteConnection.ClearAllPools();
            Directory.Delete(served, true);
            Directory.Delete(dataFolder, true);
            Registry.CurrentUser.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
            cqVA.pqVB.ProductName = product;
        }

        /// <summary>Answers each request with the served file its path names, or 404.</summary>
        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string file = Path.Combine(served, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (File.Exists(file))
                {
                    byte[] content = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = content.Length;
                    context.Response.OutputStream.Write(content, 0, content.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        private static void MakeDatabase(string path, int version)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand("create table databasedetails (databaseDate varchar, version integer); insert into databasedetails values ('2024-05-01', @version)", connection))
                {
                    command.Parameters.AddWithValue("@version", version);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>The updater's side, in an application domain whose App.config points at the served folder.</summary>
        private UpdaterProbe Probe()
        {
            string config = Path.Combine(served, "app.config.xml");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings>" +
                "<add key=\"UPDATE_URL_COUNT\" value=\"1\"/>" +
                "<add key=\"UPDATE_URL1\" value=\"" + server + "\"/>" +
                "<add key=\"ClientInfoFormat\" value=\"update.ini?pid={0}&amp;product={1}&amp;dbversion={2}\"/>" +
                "<add key=\"UTILITY_KIT_URL\" value=\"" + server + "Utility_kit.ini\"/>" +
                "</appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("updater", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = config
            });
            UpdaterProbe probe = (UpdaterProbe)domain.CreateInstanceAndUnwrap(typeof(UpdaterProbe).Assembly.FullName, typeof(UpdaterProbe).FullName);
            probe.Start(cqVA.pqVB.ProductName);
            return probe;
        }

        private static string Sha1(string file)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return BitConverter.ToString(sha1.ComputeHash(File.ReadAllBytes(file))).Replace("-", string.Empty).ToLower();
            }
        }

        [Fact]
        public void CheckReportsTheNewerProgramAndTheInstalledDatabaseVersion()
        {
            File.WriteAllText(Path.Combine(served, "update.ini"), "[application]\nprogram_version=2.0.0.0\nprogram_url=" + server + "setup.exe\n" +
                "program_size=10\nhash=00\nopen_browser=0\nis_mandatory=0\n");

            string[] found = Probe().Check();

            Assert.Equal(new[] { pee.pex.eUpdateStatus.NewAppUpdateAvailable.ToString(), "2.0.0.0", "5" }, found);
        }

        [Fact]
        public void NewerDatabaseIsDownloadedCheckedAndInstalled()
        {
            string newDatabase = Path.Combine(Path.GetTempPath(), "completedatabase" + Guid.NewGuid().ToString("N"));
            MakeDatabase(newDatabase, 7);
            string archive = Path.Combine(served, "cdb.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(archive)))
            {
                zip.PutNextEntry(new ZipEntry("completedatabase.db"));
                byte[] content = File.ReadAllBytes(newDatabase);
                zip.Write(content, 0, content.Length);
            }
            File.Delete(newDatabase);
            File.WriteAllText(Path.Combine(served, "update.ini"), "[application]\nprogram_version=1.0.0.0\n[cdatabase]\nupdatecount=1\nversion=7\n" +
                "url=" + server + "cdb.zip\nsize=" + new FileInfo(archive).Length + "\nhash=" + Sha1(archive) + "\n");

            string[] installed = Probe().CheckAndInstall();

            // The check offers database 7 over the installed 5; the install replaces the database.
            Assert.Equal(new[] { pee.pex.eUpdateStatus.NewUpdateAvailable.ToString(), "7", "True", "7" }, installed);
        }

        [Fact]
        public void UtilityKitListsTheProductsOfTheServedFile()
        {
            File.WriteAllText(Path.Combine(served, "Utility_kit.ini"), "[utilitykit]\ntotal_product=2\n" +
                "[product1]\nproduct_name=Disk Tidy\nimage_url=" + server + "tidy.png\nproduct_key=Software\\Maker\\Disk Tidy\n" +
                "product_fname=Disk Tidy\nproduct_exe=tidy.exe\nproduct_key_value=installedpath\ninstallurl=" + server + "tidy.exe\n" +
                "EULA=" + server + "eula\nPrivacyPolicy=" + server + "privacy\nproduct_title_en=Frees disk space\n" +
                "[product2]\nproduct_name=Photo Sorter\nproduct_title_en=Sorts photos\ninstallurl=" + server + "sorter.exe\n");

            string[] products = Probe().UtilityKit();

            Assert.Equal(new[]
            {
                "True",
                "Disk Tidy|Frees disk space|" + server + "tidy.png|Software\\Maker\\Disk Tidy|Disk Tidy|tidy.exe|installedpath|" + server + "tidy.exe|" + server + "eula|" + server + "privacy",
                "Photo Sorter|Sorts photos||||||" + server + "sorter.exe||"
            }, products);
        }
    }

    /// <summary>Runs the updater in the test's application domain and hands back what the program would show.</summary>
    public class UpdaterProbe : MarshalByRefObject
    {
        public void Start(string product)
        {
            cqVA.pqVB.ProductName = product;
            gqNH.AqN5.SetCurrent(new gqNH.AqN5());
        }

        public string[] Check()
        {
            pee.pex.eUpdateStatus status = new Updates.Updater().CheckAllServers(false, true);
            return new[] { status.ToString(), cqVA.pqVB.NewAppVersion, wkC.gk2.EsQ.ToString() };
        }

        public string[] CheckAndInstall()
        {
            Updates.Updater updater = new Updates.Updater();
            pee.pex.eUpdateStatus status = updater.CheckAllServers(false, true);
            bool installed = updater.DownloadAndInstallUpdates();
            return new[] { status.ToString(), cqVA.pqVB.DatabaseVersion, installed.ToString(), wkC.gk2.EsQ.ToString() };
        }

        public string[] UtilityKit()
        {
            wkC.gk2.Fkv("showutk", 1, RegistryValueKind.DWord);
            new Updates.Updater().dnc();
            System.Collections.Generic.List<string> found = new System.Collections.Generic.List<string> { cqVA.pqVB.NqDX.ToString() };
            foreach (UtilityKitProducts.UtilityKitProduct kit in wkC.gk2.UtilityKitProducts.Values)
            {
                found.Add(string.Join("|", kit.ProductName, kit.GetDescription(), kit.GetIconPath(), kit.GetRegistryKeyPath(), kit.GetDefaultFolder(), kit.GetProgramFile(), kit.GetFolderValueName(), kit.GetInstallUrl(), kit.GetEULA(), kit.GetPrivacyPolicy()));
            }
            return found.ToArray();
        }
    }
}
