/*
 * Downloads a page as a string with HTTP caching turned off and the system default proxy in use.
 * It registers a process-wide certificate check that accepts a server only when SSL reports no
 * policy errors. Any failure, including a rejected certificate, is swallowed and yields an empty
 * string, so callers cannot tell an error from an empty page.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DrariVo

{
    public class cWebUtils
    {

        /// <summary>
        /// Get Webpage by URL
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        public string DownloadPage(string strURL)
        {
            string strPage = "";

            try
            {
                using (WebClients.TimeoutWebClient web = new WebClients.TimeoutWebClient())
                {
                    // The handler is registered once on the process-wide ServicePointManager.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
                    System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
                    // NoCacheNoStore makes each call fetch from the server and keeps the response
                    // out of any cache.
                    System.Net.Cache.HttpRequestCachePolicy noCachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                    web.CachePolicy = noCachePolicy;
                    web.Proxy = System.Net.WebRequest.DefaultWebProxy;
                    strPage = web.DownloadString(strURL);
                    noCachePolicy = null;
                }
            }
            catch (Exception)
            {

            }
            return strPage;
        }
        private static bool ValidateServerCertificate(object Sender, System.Security.Cryptography.X509Certificates.X509Certificate Certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            X509Certificate2 certificate = (X509Certificate2)Certificate;
            // The connection is accepted only when SslPolicyErrors is None; a name mismatch or an
            // untrusted chain makes the download fail, which DownloadPage turns into an empty
            // string.
            bool isOk = sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            return isOk;
        }
    }
}
