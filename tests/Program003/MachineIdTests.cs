using System;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The machine identifier the main window computes when it loads (VqdP.wqdo.NqkI.lqkY, through
    /// MachineIdentity.MachineId) and keeps as macid, which the server parameters read
    /// (K6qD.m6qU.y6Sw). The test works under a product key of its own, removed afterwards.
    /// </summary>
    public class MachineIdTests : IDisposable
    {
        private readonly string product = cqVA.pqVB.ProductName;

        public MachineIdTests()
        {
            cqVA.pqVB.ProductName = "DrariVoTest" + Guid.NewGuid().ToString("N");
            MachineIdentity.MachineId.CurrentId = long.MaxValue;
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
            try
            {
                Registry.LocalMachine.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
            }
            catch (Exception)
            {
            }
            cqVA.pqVB.ProductName = product;
            MachineIdentity.MachineId.CurrentId = long.MaxValue;
        }

        [Fact]
        public void WindowLoadComputesTheIdentifierOnceAndKeepsIt()
        {
            Assert.Equal(-1L, K6qD.m6qU.y6Sw());

            VqdP.wqdo.NqkI.iqkm.lqkY();
            long id = K6qD.m6qU.y6Sw();
            Assert.NotEqual(-1L, id);
            Assert.Equal(id, MachineIdentity.MachineId.CurrentId);

            // A later start reads the kept identifier back instead of computing another.
            MachineIdentity.MachineId.CurrentId = long.MaxValue;
            K6qD.m6qU.macid = 42;
            Assert.Equal(42L, MachineIdentity.MachineId.GetMachineId());
        }
    }
}
