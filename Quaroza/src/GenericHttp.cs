using System;
using System.IO;
using System.Net;
using System.Text;

namespace Quaroza.HttpUpload
{
    /// <summary>
    /// Plain HTTP requests with a text body, for the web phone service and the service records
    /// upload. Each call returns the status code and the reply text, or null when no reply came
    /// (no connection, bad host, time-out).
    /// </summary>
    public static class GenericHttp
    {
        private const int TimeoutMs = 30000;

        public class Response
        {
            public HttpStatusCode StatusCode;
            public string Text;
        }

        public static Response HttpGet(string url)
        {
            return Send("GET", url, null, null);
        }

        public static Response HttpPost(string url, string body, string contentType)
        {
            return Send("POST", url, body, contentType);
        }

        public static Response HttpDelete(string url, string body, string contentType)
        {
            return Send("DELETE", url, body, contentType);
        }

        private static Response Send(string method, string url, string body, string contentType)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = TimeoutMs;
                request.ReadWriteTimeout = TimeoutMs;
                if (body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    request.ContentType = contentType;
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return Read(response);
                }
            }
            catch (WebException e)
            {
                // A non-2xx status arrives as a WebException that still carries the reply.
                HttpWebResponse response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    return null;
                }
                using (response)
                {
                    return Read(response);
                }
            }
            catch (Exception)
            {
                // Malformed URL and the like: treated as unable to connect.
                return null;
            }
        }

        private static Response Read(HttpWebResponse response)
        {
            Response r = new Response();
            r.StatusCode = response.StatusCode;
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                r.Text = reader.ReadToEnd();
            }
            return r;
        }
    }
}
