using System;
using System.IO;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>
    /// The buy page a notifier's firebuynow opens (MainWindow.R6sm, then o6sY in a normal build): the price
    /// page with the nag's tag, the program's basic parameters as App.config's PARAMS_BASIC lays them
    /// out, and the current language. The program's settings come from its own DrariVo.exe.config,
    /// in an application domain the test makes, under a product key of its own (nothing is stored).
    /// </summary>
    public class BuyAddressTests
    {
        [Fact]
        public void TheBuyPageCarriesTheNagsTagTheProgramsParametersAndTheCurrentLanguage()
        {
            AppDomain domain = AppDomain.CreateDomain("buy", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DrariVo.exe.config")
            });
            try
            {
                BuyProbe probe = (BuyProbe)domain.CreateInstanceAndUnwrap(typeof(BuyProbe).Assembly.FullName, typeof(BuyProbe).FullName);
                string address = probe.BuyAddress("DrariVoTest" + Guid.NewGuid().ToString("N"), "ptbr", "apc_notifierissuesfoundnag-btnfixallitems");

                // "ptbr" goes out as pt-br in the parameters, and as it is in langcode.
                Assert.Equal("https://www.software-vendor.example/price-3/?utm_source=&utm_campaign=&utm_medium=&affiliateid=&x-at=" +
                    "&utm_content=apc_notifierissuesfoundnag-btnfixallitems&x-cid=&nagparent=&lang=pt-br&version=" +
                    typeof(wkC.gk2).Assembly.GetName().Version + "&langcode=ptbr", address);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>Builds the buy page in the test's application domain, as the main window does.</summary>
    public class BuyProbe : MarshalByRefObject
    {
        public string BuyAddress(string product, string language, string nagName)
        {
            cqVA.pqVB.ProductName = product;
            gqNH.AqN5 current = new gqNH.AqN5();
            current.bqZj(language);
            gqNH.AqN5.SetCurrent(current);
            string price = (string)typeof(s6WG.E6Ww).Assembly.GetType("y6kj.j6kC").GetField("a6ko").GetValue(null);
            return s6WG.E6Ww.w6Wb(price, nagName, new wCA.pCB().GCf(), null, false, false, "");
        }
    }
}
