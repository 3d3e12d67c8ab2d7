/*
 * Creates a throwaway site folder with a few fixed pages, starts a Server over it on its own
 * background thread, and returns from the constructor once the port accepts connections. Send then
 * makes HTTP requests to it and returns each status code with its body. The Server's BeginRequest
 * and EndRequest messages are collected in Begun and Ended. Dispose stops the server and deletes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Sylara.WebServer.Tests
{
    /// <summary>
    /// A temporary site folder served by <see cref="Server"/> on a free localhost port.
    /// </summary>
    public sealed class SiteServer : IDisposable
    {
        public readonly Server Server;
        public readonly string SitePath;
        /// <summary>
        /// The server events fill these lists from its own threads under a lock on each list, so
        /// readers should take the same lock.
        /// </summary>
        public readonly List<string> Begun = new List<string>();
        public readonly List<string> Ended = new List<string>();
        private readonly Thread thread;

        public SiteServer() : this(false)
        {
        }

        /// <param name="requireAuthentication">Whether Basic authentication is required.</param>
        /// <param name="prepareSite">Adds files to the site folder before the server starts.</param>
        /// <param name="virtualPath">Virtual path the site is served under.</param>
        internal SiteServer(bool requireAuthentication, Action<string> prepareSite = null, string virtualPath = "/")
        {
            // The "N" format gives 32 hex digits without hyphens, so each instance gets its own
            // folder under the temp path.
            SitePath = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Write("index.html", "root index");
            Write("sub/index.html", "sub index");
            Write("App_Data/secret.txt", "secret");
            Write("page.aspx", "<%@ Page Language=\"C#\" %>q=<%= Request.QueryString[\"q\"] %>;" +
                "f=<%= Request.Form[\"f\"] %>;pi=<%= Request.PathInfo %>");
            Write("data.txt", "0123456789");
            Write("part.aspx", "<%@ Page Language=\"C#\" %><% Response.Write(\"a\"); Response.Flush(); " +
                "Response.TransmitFile(Server.MapPath(\"data.txt\"), 4, 5); %>");
            // This runs after the default files are written, so it can add to or overwrite them,
            // and before the server starts.
            if (prepareSite != null)
                prepareSite(SitePath);

            // CreateWebServer copies Sylara.WebServer.dll from the current directory into the site's bin.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Server = new Server("localhost", FreePort(), virtualPath, SitePath,
                new[] { "default.aspx", "index.html" }, new[] { "bin", "App_Code", "App_Data" }, requireAuthentication);
            Server.BeginRequest += (sender, e) => { lock (Begun) Begun.Add(e.Message); };
            Server.EndRequest += (sender, e) => { lock (Ended) Ended.Add(e.Message); };
            // Start blocks, so it runs on its own thread; IsBackground keeps a server that is
            // still running from holding the process open at exit.
            thread = new Thread(Server.Start) { IsBackground = true };
            thread.Start();
            // If no connection succeeds in time, the constructor still returns normally.
            WaitUntilListening();
        }

        /// <summary>
        /// Stops the server and tells whether Start returned.
        /// </summary>
        public bool Stop()
        {
            Server.Stop();
            // This waits at most 30 seconds; false means Start had not returned by then.
            return thread.Join(TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// Sends a request and answers its status code and body.
        /// </summary>
        public KeyValuePair<int, string> Send(string path, string form = null, string user = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(Server.RootUrl.TrimEnd('/') + "/" + path.TrimStart('/'));
            request.Timeout = 30000;
            request.ReadWriteTimeout = 30000;
            // The user string is encoded as given, so callers pass the "name:password" pair that
            // Basic authentication expects.
            if (user != null)
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user));
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                var data = Encoding.ASCII.GetBytes(form);
                // Closing the request stream sends the body, so the data is written before
                // GetResponse is called.
                using (var stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return new KeyValuePair<int, string>((int)response.StatusCode, reader.ReadToEnd());
        }

        public void Dispose()
        {
            Stop();
            // An IOException, for example from a file still in use, leaves the folder behind. Any
            // other exception still propagates.
            try
            {
                Directory.Delete(SitePath, true);
            }
            catch (IOException)
            {
            }
        }

        private void Write(string name, string text)
        {
            var path = Path.Combine(SitePath, name);
            // This creates subfolders such as "sub" or "App_Data" on demand and does nothing when
            // they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        private void WaitUntilListening()
        {
            // There are 600 tries with a 100 ms pause after each failure, so the wait lasts about
            // a minute before giving up without an error.
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    using (new TcpClient("localhost", Server.Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        internal static int FreePort()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped again so that Server
            // can bind the same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
