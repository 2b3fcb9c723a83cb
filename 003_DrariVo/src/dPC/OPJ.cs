/*
 * Extends WebClient so that each request it creates gets a stored timeout in milliseconds, which
 * defaults to 300000 (five minutes).
 */
using System;
using System.Diagnostics;
using System.Net;

namespace dPC
{
    public class OPJ : WebClient
    {
        public int MPY()
        {
            return this.timeout;
        }

        public void CPd(int value)
        {
            this.timeout = value;
        }

        public OPJ() : this(300000)
        {
        }

        public OPJ(int timeout)
        {
            this.CPd(timeout);
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest webRequest = base.GetWebRequest(uri);
            if (webRequest != null)
            {
                // The timeout is read each time a request is created, so a value set later through
                // CPd applies only to requests made after that call.
                webRequest.Timeout = this.MPY();
            }
            return webRequest;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int timeout;
    }
}
