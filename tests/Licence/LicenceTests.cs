using System;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Licence
{
    /// <summary>
    /// The licence stays in force: no value stored under the program's key registers it, and the
    /// licence server's stand-in refuses a key with an answer the register page shows. Each test
    /// works under a product key of its own, removed afterwards.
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
        public void StoredRegistrationValuesDoNotRegisterTheProgram()
        {
            wkC.gk2.Fkv("Key", "AB12C-DE34F-GH56I-JK78L", RegistryValueKind.String);
            wkC.gk2.Fkv("Registered", 1, RegistryValueKind.DWord);
            wkC.gk2.Fkv("Days", 365, RegistryValueKind.DWord);
            cqVA.pqVB.rqV0("REGVER", 1, RegistryValueKind.DWord);

            VqdP.wqdo licence = new VqdP.wqdo();
            Assert.False(licence.VqVN());
            Assert.False(wkC.gk2.Sq21.nq2m());
            // What registration stored is still read: the key and the days it names.
            Assert.Equal("AB12C-DE34F-GH56I-JK78L", licence.iqVd());
            Assert.Equal(365, licence.dqVV());
        }

        [Fact]
        public void ServerRefusesAKeyWithAnAnswerThePageShows()
        {
            VqdP.wqdo licence = new VqdP.wqdo();
            pee.pex.eKeyActionToTake action;
            int allowed, result;
            int status = licence.mqVK("AB12C-DE34F-GH56I-JK78L", IntPtr.Zero, 33, pee.pex.eVerificationTime.Register, out action, out allowed, out result);

            // Status 0 would make the page keep the key as if offline; the answer is a refusal.
            Assert.Equal(VqdP.wqdo.Answered, status);
            Assert.False(licence.bqVL(action));
            Assert.Equal(0, allowed);
            // The page turns the action into its message by number.
            pee.ACTIVATION_MESSAGES message = (pee.ACTIVATION_MESSAGES)Enum.Parse(typeof(pee.ACTIVATION_MESSAGES), ((int)action).ToString());
            new vqdk.IqdW(new gqNH.AqN5()).SqdT();
            string text = licence.GetActivationMessageFromResultCode(message);
            Assert.False(string.IsNullOrEmpty(text));
            Assert.NotEqual("N/A", text);
            Assert.False(licence.VqVN());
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
