using System;
using Microsoft.Win32;

namespace CleanerStore.Putcleaner
{
    /// <summary>
    /// Whether the system cleaner clears the traces of each browser (1) or not (0), kept with the
    /// program's other settings in its registry key.
    /// </summary>
    public static class BrowserTraceSettings
    {
        public static void SetInternetExplorerTraces(int value)
        {
            Save("InternetExplorerTraces", value);
        }

        public static void SetFirefoxTraces(int value)
        {
            Save("FirefoxTraces", value);
        }

        public static void SetChromeTraces(int value)
        {
            Save("ChromeTraces", value);
        }

        private static void Save(string name, int value)
        {
            try
            {
                Registry.SetValue(cqVA.pqVB.GetCurrentUserKeyPath(), name, value, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("BrowserTraceSettings|Save()|Exception :" + ex.Message);
            }
        }
    }
}
