using System;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Licence
{
    /// <summary>
    /// The licence stays in force: an answer that the key is bad takes the stored key back and marks
    /// the licence expired. The test works under a product key of its own, removed afterwards.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private readonly string product = cqVA.pqVB.YqDi;

        public LicenceTests()
        {
            cqVA.pqVB.YqDi = "DrariVoTest" + Guid.NewGuid().ToString("N");
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(cqVA.pqVB.GqUe(), false);
            cqVA.pqVB.YqDi = product;
        }

        [Fact]
        public void TakingTheKeyBackMarksTheLicenceExpired()
        {
            VqdP.wqdo licence = new VqdP.wqdo();
            wkC.gk2.Fkv("Key", "ABCD-1234", RegistryValueKind.String);
            Assert.True(licence.bqVL(pee.pex.eKeyActionToTake.KEY_BAD_EXPIRE_IT));
            licence.kqVD();
            Assert.Equal(string.Empty, licence.iqVd());
            Assert.True(licence.Expired());
        }
    }
}
