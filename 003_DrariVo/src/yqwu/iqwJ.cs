using System;
using System.Collections.Generic;
using System.Management;

namespace yqwu
{
    /// <summary>
    /// The antivirus products Windows Security Center knows, for the header of the scan report.
    /// </summary>
    public class iqwJ
    {
        /// <summary>One product: its name and its Security Center state, as the report writes them.</summary>
        public class ASt6
        {
            public string name { get; set; }

            public int state { get; set; }

            public string vStq() { return name; }

            public int xStK() { return state; }
        }

        /// <summary>The registered products; empty when none is registered or the query fails.</summary>
        public List<ASt6> Aqw3()
        {
            List<ASt6> products = new List<ASt6>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\SecurityCenter2", "SELECT displayName, productState FROM AntiVirusProduct"))
                {
                    foreach (ManagementBaseObject product in searcher.Get())
                    {
                        products.Add(new ASt6 { name = Convert.ToString(product["displayName"]), state = Convert.ToInt32(product["productState"]) });
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("iqwJ|Aqw3()|Exception :" + ex.Message);
            }
            return products;
        }
    }
}
