/*
 * Performs one HTTP GET through TimeoutWebClient and returns the body, or an empty string when
 * anything fails. Each call turns off caching and uses the system default proxy.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace WOm
{
    public class ServerRequestClient
    {
        public string SendRequest(string message)
        {
            var response = string.Empty;
            try
            {
                using (var wc =  new yOs.TimeoutWebClient())
                {
                    // The handler is registered once on the process-wide ServicePointManager,
                    // so it affects all HTTPS requests in the process.
                    ServicePointManager.ServerCertificateValidationCallback -= ValidateServerCertificate;
                    // Removing the handler before adding it keeps repeated calls from stacking
                    // copies of the same delegate on the shared callback.
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
                    var cachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    wc.CachePolicy = cachePolicy;
                    wc.Proxy = WebRequest.DefaultWebProxy;
                    // message is used as the URL, and the call blocks until the body arrives or
                    // the client's RequestTimeout runs out.
                    response = wc.DownloadString(message);
                    cachePolicy = null;
                }
            }
            catch (Exception)
            {
            }
            // Callers cannot tell a failure from a reply whose body is empty, since both give "".
            return response;
        }
        /// <summary>
        /// Accepts a server certificate only when no SSL policy errors were reported, for example
        /// no name mismatch and no untrusted chain.
        /// </summary>
        private static bool ValidateServerCertificate( object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
