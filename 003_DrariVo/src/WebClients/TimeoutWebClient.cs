/*
 * Extends WebClient with a settable per-request timeout in milliseconds; the default of 300000 is
 * five minutes.
 */
using System;
using System.Net;

namespace WebClients
{
    public class TimeoutWebClient : WebClient
	{
		private int timeout;

		public int Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				timeout = value;
			}
		}

		public TimeoutWebClient()
			: this(300000)
		{
		}
		
		public TimeoutWebClient(int timeout)
		{
			Timeout = timeout;
		}

		/// <summary>
		/// Runs for each request, so a change to Timeout applies from the next download.
		/// </summary>
		protected override WebRequest GetWebRequest(Uri aURI)
		{
			WebRequest webRequest = base.GetWebRequest(aURI);
			if (webRequest != null)
			{
				webRequest.Timeout = Timeout;
			}
			return webRequest;
		}
	}
}
