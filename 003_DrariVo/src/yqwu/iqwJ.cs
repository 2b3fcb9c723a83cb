using System;
using System.Collections.Generic;
using System.Management;

namespace yqwu
{
    /// <summary>
    /// The antivirus products Windows Security Center knows of, for the scan log's header.
    /// </summary>
    public class iqwJ
    {
        public enum eAVState
        {
            Off,
            On
        }

        /// <summary>One product: its name and whether its real-time protection is on.</summary>
        public class ASt6
        {
            public string name { get; set; }

            public eAVState state { get; set; }

            public string vStq()
            {
                return name;
            }

            public eAVState xStK()
            {
                return state;
            }
        }

        /// <summary>
        /// Reads root\SecurityCenter2; the second byte of productState is 0x10 while the product
        /// protects. The list is empty where Security Center cannot be read.
        /// </summary>
        public List<ASt6> Aqw3()
        {
            List<ASt6> list = new List<ASt6>();
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\SecurityCenter2", "SELECT displayName, productState FROM AntiVirusProduct"))
                {
                    foreach (ManagementBaseObject product in searcher.Get())
                    {
                        int productState = Convert.ToInt32(product["productState"]);
                        list.Add(new ASt6
                        {
                            name = Convert.ToString(product["displayName"]),
                            state = ((productState >> 8) & 0xF0) == 0x10 ? eAVState.On : eAVState.Off
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                bDP.yDo.YDJ("iqwJ|Aqw3()|Exception :" + ex.Message);
            }
            return list;
        }
    }
}
