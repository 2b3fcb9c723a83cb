using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The driver updater's exclusion list (devices.xml in its data folder): the screen hands the
    /// SDK its scanned drivers and updates (XkF.xkb) to add one, an entry to remove or none to
    /// clear, and reads the list back as j63L.K63K before it lists updates.
    /// </summary>
    public class DriverExclusionListTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "drarivodrv" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private static bool Progress(NWL.HWK.PROGRESS_TYPE type, IntPtr data, int position, int total, int progress)
        {
            return true;
        }

        private StringBuilder Folder()
        {
            return new StringBuilder(folder);
        }

        private int Add(aWw.IWs[] installed, aWw.IWs[] updates, int key, int index)
        {
            IntPtr installedData = XkF.xkb.Fkp(ref installed);
            IntPtr updateData = XkF.xkb.Fkp(ref updates);
            return NWL.HWK.MWD(Progress, null, null, Folder(), null, null, null, installedData, installed.Length, updateData, updates.Length, key, index);
        }

        private j63L.K63K List()
        {
            return Li.Fe.nO<j63L.K63K>(File.ReadAllText(Path.Combine(folder, "devices.xml")));
        }

        [Fact]
        public void DriversAreAddedRemovedAndCleared()
        {
            aWw.IWs[] installed =
            {
                new aWw.IWs { driverName = "Disk drive", LWj = "Disk drive", YWb = @"SCSI\DiskVBOX", NWG = "10.0.1" },
                new aWw.IWs { driverName = "Network adapter", LWj = "Network adapter", YWb = @"PCI\VEN_8086&DEV_100E", NWG = "8.4.13" }
            };
            aWw.IWs[] updates = { new aWw.IWs { driverName = "Network adapter", NWG = "9.1.0" } };

            Assert.Equal(1, Add(installed, updates, 1, 0));
            Assert.Equal(1, Add(installed, updates, 0, 0));
            j63L.K63K list = List();
            Assert.Equal(new[] { "Network adapter", "Disk drive" }, list.device.Select(d => d.driverName));
            X63Z.f63N network = list.device[0];
            Assert.Equal(new[] { @"PCI\VEN_8086&DEV_100E", "8.4.13", "9.1.0" }, new[] { network.hardwareID, network.installedVersion, network.latestAvailableVersion });

            ckX.pkk[] remove = { new ckX.pkk { Dkw = "Network adapter" } };
            Assert.Equal(1, NWL.HWK.tWW(Progress, null, null, Folder(), null, null, null, XkF.xkb.Fkp(ref remove), 1, 0));
            Assert.Equal(new[] { "Disk drive" }, List().device.Select(d => d.driverName));

            Assert.Equal(1, NWL.HWK.NWk(Progress, null, null, Folder(), null, null, null));
            Assert.False(File.Exists(Path.Combine(folder, "devices.xml")));
        }
    }
}
