/*
 * Downloads a URL as a string, bypassing any cache and using the system default proxy.
 */
using System;
using System.Net;
using WebClients;

namespace WebAccess
{
    public class Web
    {
        /// <summary>
        /// Every exception, such as a timeout, is swallowed and gives an empty string, just like an
        /// empty reply.
        /// </summary>
        public string GetSource(string Actionurl)
        {
            string mCSVArray = "";
            try
            {
                using (TimeoutWebClient client = new TimeoutWebClient())
                {
                    System.Net.Cache.HttpRequestCachePolicy requestPolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                    client.CachePolicy = requestPolicy;

                    client.Proxy = WebRequest.DefaultWebProxy;

                    mCSVArray = client.DownloadString(Actionurl);
                }
            }
            catch (Exception)
            {
            }

            return mCSVArray;
        }
    }
}
