using System;
using System.Net;

namespace Quaroza
{
    /// <summary>
    /// A WebClient whose requests give up after a set time. Used for the daily update check.
    /// </summary>
    public class MyWebClient : WebClient
    {
        private readonly int timeout;

        /// <param name="timeout">Time-out in milliseconds.</param>
        public MyWebClient(int timeout)
        {
            this.timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = timeout;
            HttpWebRequest http = request as HttpWebRequest;
            if (http != null)
            {
                http.ReadWriteTimeout = timeout;
            }
            return request;
        }
    }
}
