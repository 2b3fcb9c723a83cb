using System;
using Microsoft.Win32;
using Xunit;

namespace DrariVo.Tests.Program003
{
    /// <summary>The start: the launch arguments and the current language, before any window.</summary>
    public class StartTests
    {
        [Fact]
        public void TheLaunchArgumentsReachTheWindowAsItsLoadTestsThem()
        {
            // Application_Startup keeps the arguments lower-cased, slashes and quotes included.
            s6WG.E6Ww.G6kN.Clear();
            s6WG.E6Ww.G6kN.AddRange(new[] { "/sco", "/autoscan", "\"firstinstall\"", "autolaunch ", "/slnt" });
            try
            {
                Assert.Equal(new[] { "sco", "autoscan", "firstinstall", "autolaunch", "slnt" }, s6WG.E6Ww.GetLaunchArguments());
            }
            finally
            {
                s6WG.E6Ww.G6kN.Clear();
            }
        }

        [Fact]
        public void TheStoredLanguageIsCurrentWithoutTheSplash()
        {
            string path = wkC.gk2.ps8() + "\\lang";
            gqNH.AqN5.DqZ7(null);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue("LangCode", "de");
                key.SetValue("LangId", 7);
            }
            try
            {
                Assert.Equal("de", gqNH.AqN5.rqZp().YqNf());
                Assert.Equal(7, gqNH.AqN5.rqZp().eqZo());
                Assert.Equal("apc_de.ini", gqNH.AqN5.rqZp().IniFileName());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(path, false);
                gqNH.AqN5.DqZ7(null);
            }
        }
    }
}
