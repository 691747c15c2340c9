using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;

namespace Quaroza
{
    /// <summary>
    /// Uploads files to the farm web server and runs file actions there. One batch of actions
    /// is one multipart/form-data POST to URL:
    /// <list type="bullet">
    /// <item>fields user, password, computer_id and count;</item>
    /// <item>for action i (from 0): action_i (query, upload, delete, rename or link), name_i,
    /// to_i and overwrite_i (1 or 0); an upload also carries its file as the part file_i.</item>
    /// </list>
    /// The server answers with one line per action, in order: query gives the file's size, or -1
    /// when the file is absent; link gives the farm page's path; the others give OK or a line
    /// containing "Error".
    /// </summary>
    public class HttpUploader
    {
        public delegate void NewProgressHandler(int Progress);
        /// <summary>Percentage (0-100) of the batch sent so far.</summary>
        public event NewProgressHandler NewProgressEvent;

        public string URL = "";
        public string Username = "";
        public string Password = "";
        public string Computer_ID = "";
        public bool LogToFile = false;
        public string LogFileName = "";
        /// <summary>Bytes sent and received by this uploader.</summary>
        public long DataUsage = 0;

        private const int TimeoutMs = 120000;
        private readonly object logLock = new object();

        public HttpUploader()
        {
        }

        public HttpUploader(string user, string password, string host)
        {
            Username = user;
            Password = password;
            URL = host;
        }

        public class ServerAction
        {
            public enum Action { query, upload, delete, rename, link }

            public Action Kind;
            public string LocalPath = "";
            public string Name = "";
            public string To = "";
            public bool Overwrite = false;

            /// <summary>Asks whether the remote file exists (result: its size, or -1).</summary>
            public ServerAction(string remoteName)
            {
                Kind = Action.query;
                Name = remoteName;
            }

            /// <summary>Uploads a local file under the remote name.</summary>
            public ServerAction(string localPath, string remoteName)
                : this(localPath, remoteName, false)
            {
            }

            public ServerAction(string localPath, string remoteName, bool overwrite)
            {
                Kind = Action.upload;
                LocalPath = localPath;
                Name = remoteName;
                Overwrite = overwrite;
            }

            /// <summary>delete (name), rename (name to newName) or link (no names).</summary>
            public ServerAction(Action action, string name, string newName)
            {
                Kind = action;
                Name = name;
                To = newName;
            }
        }

        /// <summary>
        /// Runs the actions (ServerAction items) in one request and returns one result per
        /// action. When the request fails, every result is an "Error" line.
        /// </summary>
        public string[] PhpServerActions(ArrayList Actions)
        {
            string[] results = new string[Actions.Count];
            try
            {
                string boundary = "----QuarozaUpload" + DateTime.Now.Ticks.ToString("x");
                byte[] body = BuildBody(Actions, boundary);

                string url = URL.Contains("://") ? URL : "https://" + URL;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Timeout = TimeoutMs;
                request.ReadWriteTimeout = TimeoutMs;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.ContentLength = body.Length;
                request.AllowWriteStreamBuffering = false;

                Progress(0);
                using (Stream s = request.GetRequestStream())
                {
                    const int chunk = 8192;
                    for (int sent = 0; sent < body.Length; sent += chunk)
                    {
                        s.Write(body, sent, Math.Min(chunk, body.Length - sent));
                        Progress((int)((long)Math.Min(sent + chunk, body.Length) * 100 / body.Length));
                    }
                }
                DataUsage += body.Length;

                string reply;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = reader.ReadToEnd();
                }
                DataUsage += reply.Length;
                LOG("Reply: " + reply);

                string[] lines = reply.Replace("\r", "").Split('\n');
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = i < lines.Length && lines[i] != "" ? lines[i].Trim() : "Error: no result for action " + i;
                }
            }
            catch (Exception e)
            {
                LOG("Error: " + e.Message);
                for (int i = 0; i < results.Length; i++)
                {
                    results[i] = "Error: " + e.Message;
                }
            }
            return results;
        }

        private byte[] BuildBody(ArrayList Actions, string boundary)
        {
            MemoryStream body = new MemoryStream();
            AddField(body, boundary, "user", Username);
            AddField(body, boundary, "password", Password);
            AddField(body, boundary, "computer_id", Computer_ID);
            AddField(body, boundary, "count", Actions.Count.ToString());
            for (int i = 0; i < Actions.Count; i++)
            {
                ServerAction a = (ServerAction)Actions[i];
                AddField(body, boundary, "action_" + i, a.Kind.ToString());
                AddField(body, boundary, "name_" + i, a.Name);
                AddField(body, boundary, "to_" + i, a.To);
                AddField(body, boundary, "overwrite_" + i, a.Overwrite ? "1" : "0");
                if (a.Kind == ServerAction.Action.upload)
                {
                    LOG("Upload " + a.LocalPath + " as " + a.Name);
                    byte[] data = File.ReadAllBytes(a.LocalPath);
                    Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"file_" + i + "\"; filename=\"" + a.Name +
                        "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    body.Write(data, 0, data.Length);
                    Write(body, "\r\n");
                }
                else
                {
                    LOG(a.Kind + " " + a.Name + " " + a.To);
                }
            }
            Write(body, "--" + boundary + "--\r\n");
            return body.ToArray();
        }

        private static void AddField(MemoryStream body, string boundary, string name, string value)
        {
            Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"\r\n\r\n" + (value ?? "") + "\r\n");
        }

        private static void Write(MemoryStream body, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            body.Write(b, 0, b.Length);
        }

        private void Progress(int percent)
        {
            NewProgressHandler handler = NewProgressEvent;
            if (handler != null)
            {
                handler(percent);
            }
        }

        /// <summary>Appends a time-stamped line to LogFileName when LogToFile is set.</summary>
        public void LOG(string text)
        {
            if (!LogToFile || string.IsNullOrEmpty(LogFileName))
            {
                return;
            }
            lock (logLock)
            {
                try
                {
                    File.AppendAllText(LogFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + "\r\n");
                }
                catch
                {
                }
            }
        }
    }
}
