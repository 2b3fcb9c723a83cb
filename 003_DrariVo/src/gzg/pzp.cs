using System.Collections.Generic;

namespace gzg
{
    /// <summary>The restricted Windows settings the last scan found, under the name their group is shown with.</summary>
    public static class pzp
    {
        public static string pzn = "Windows Settings";

        /// <summary>The settings found.</summary>
        public static List<L69E.a69a> yz4 = new List<L69E.a69a>();

        /// <summary>The registry values of the settings found, as hive\key\value.</summary>
        public static List<string> izs = new List<string>();

        /// <summary>Empties both lists before a scan.</summary>
        public static void Lz9()
        {
            yz4.Clear();
            izs.Clear();
        }
    }
}
