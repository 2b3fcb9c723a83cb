/*
 * Downloads a URL as a string through OPJ, a WebClient with a timeout, using the system default
 * proxy; any exception leaves the result as an empty string. Certificate validation is registered
 * process-wide and accepts a server only when SSL policy reports no errors.
 */
using System;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using dPC;

namespace aPv
{
    public class vPX
    {
        public string TPE(string url)
        {
            string text = "";
            try
            {
                using (OPJ opj = new OPJ())
                {
                    // Removing before adding keeps repeated calls from stacking the same static
                    // handler on the shared global callback.
                    ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Remove(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(vPX.IPo));
                    ServicePointManager.ServerCertificateValidationCallback = (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(vPX.IPo));
                    // NoCacheNoStore neither reads from nor writes to any cache, so each call
                    // fetches the content anew.
                    HttpRequestCachePolicy httpRequestCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    opj.CachePolicy = httpRequestCachePolicy;
                    opj.Proxy = WebRequest.DefaultWebProxy;
                    text = opj.DownloadString(url);
                    httpRequestCachePolicy = null;
                }
            }
            catch (Exception)
            {
            }
            return text;
        }

        private static bool IPo(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            bool result = errors == SslPolicyErrors.None;
            return result;
        }
    }
}
