/*
 * A WebClient whose requests time out after RequestTimeout milliseconds, 300000 (five minutes)
 * unless another value is passed to the constructor.
 */
using System;
using System.Net;

namespace yOs
{
    public class TimeoutWebClient : WebClient
    {
        public int RequestTimeout { get; set; }

        public TimeoutWebClient()
          : this(300000)
        {
        }

        public TimeoutWebClient(int timeout)
        {
            this.RequestTimeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            // The base class may return no request; the timeout is read from RequestTimeout each
            // time a request is created, so changing the property affects later requests.
            if (request != null)
            {
                request.Timeout = this.RequestTimeout;
            }
            WebRequest result = request;
            return result;
        }
    }
}
