/*
 * Serves HTTP requests from inside the ASP.NET application domain that the server creates for the
 * web application. The server calls Configure, then Start, then ProcessRequest over and over. Each
 * ProcessRequest call blocks for one listener context. It answers a restricted path itself with
 * 403. Any other request it wraps in a Request and hands to HttpRuntime.ProcessRequest. Begin, end
 * and error notices go back across the domain boundary through the IServer reference. When the
 * domain unloads, it reports the shutdown reason and closes the listener.
 */
using System;
using System.Net;
using System.Runtime.Remoting;
using System.Web;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;
using System.Globalization;

namespace Sylara.WebServer
{
    /// <summary>
    /// Handles a request.
    /// </summary>
    internal class Host : MarshalByRefObject
    {
        /// <summary>
        /// Native .NET web server.
        /// </summary>
        private HttpListener listener;

        /// <summary>
        /// Web address to listen on.
        /// </summary>
        private string prefix;

        /// <summary>
        /// Port to listen on.
        /// </summary>
        private int port;

        /// <summary>
        /// Virtual URL path.
        /// </summary>
        private string virtualPath;

        /// <summary>
        /// Physical web root path.
        /// </summary>
        private string physicalPath;

        /// <summary>
        /// Whether authentication required.
        /// </summary>
        private bool requireAuthentication;

        /// <summary>
        /// List of default documents.
        /// </summary>
        private string[] defaultDocuments;

        /// <summary>
        /// List of restricted directories.
        /// </summary>
        private string[] restrictedDirs;

        /// <summary>
        /// Reverse communication interface.
        /// </summary>
        private IServer server;

        /// <summary>
        /// Configures the host.
        /// </summary>
        /// <param name="prefix">Web address to listen (typically "localhost", or "*" for all network interfaces).</param>
        /// <param name="port">TCP/IP port to listen.</param>
        /// <param name="requireAuthentication">Whether Basic authentication is required.</param>
        /// <param name="defaultDocuments">Files that server will look for if no file name is specified in the path.</param>
        /// <param name="restrictedDirs">Directories that must not be published.</param>
        /// <param name="server">Reverse communication interface.</param>
        public void Configure(string prefix, int port, bool requireAuthentication,
            string[] defaultDocuments, string[] restrictedDirs, IServer server)
        {
            // The handler runs when ASP.NET unloads this domain. It reports why and closes the
            // listener, so the port is no longer held by a host that can no longer serve.
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);

            this.prefix = prefix;
            this.port = port;

            // set the current ASP.NET AppDomain web root directory
            physicalPath = HttpRuntime.AppDomainAppPath;

            // set the current ASP.NET AppDomain virtual path
            string vdir = HttpRuntime.AppDomainAppVirtualPath;
            // The virtual path always ends up with a trailing slash: "/" stays "/", and "/app"
            // becomes "/app/". IsRestrictedPath cuts exactly virtualPath.Length characters, and
            // Request compares paths against this value, so both rely on the slash.
            if (vdir.EndsWith("/"))
                this.virtualPath = vdir;
            else
                this.virtualPath = vdir + "/";

            // The physical root likewise always ends with a backslash; for example "C:\site"
            // becomes "C:\site\".
            if (!physicalPath.EndsWith("\\", StringComparison.InvariantCulture))
                physicalPath += "\\";

            this.requireAuthentication = requireAuthentication;
            this.defaultDocuments = defaultDocuments;
            this.restrictedDirs = restrictedDirs;
            this.server = server;
        }

        /// <summary>
        /// Gets <see cref="HttpListener"/> instance handling the requests.
        /// </summary>
        public HttpListener Listener
        {
            get { return this.listener; }
        }

        /// <summary>
        /// Starts the host
        /// </summary>
        public void Start()
        {
            // create and start the .NET native HTTP listener
            this.listener = new HttpListener();
            // With Basic, the listener itself asks the client for credentials before GetContext
            // hands back a context. With Anonymous, every request goes through.
            this.listener.AuthenticationSchemes = requireAuthentication ? AuthenticationSchemes.Basic : AuthenticationSchemes.Anonymous;
            listener.Prefixes.Add(string.Format("{0}:{1}/", prefix, port));
            this.listener.Start();
        }

        /// <summary>
        /// Processes the request.
        /// </summary>
        public void ProcessRequest()
        {
            HttpListenerContext context;

            // Any failure of GetContext, such as the listener being stopped, is swallowed. The
            // call then returns without handling a request, and the server loop just calls again.
            try
            {
                // get incoming request from the listener
                context = this.listener.GetContext();
            }
            catch
            {
                context = null;
            }

            if (context != null)
            {
                // log
                OnBeginRequest(context);

                // The check runs on the decoded local path, without the query string, before
                // ASP.NET sees the request.
                if (IsRestrictedPath(context.Request.Url.LocalPath))
                {
                    // ASP.NET never gets this request, so the response must be finished and closed
                    // here. The end notice then reports the 403.
                    context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                    context.Response.Close();
                }
                else
                {
                    // create the request processing context
                    Request workerRequest = new Request(context, virtualPath, physicalPath, defaultDocuments, restrictedDirs);

                    // this will process the request in current ASP.NET AppDomain
                    HttpRuntime.ProcessRequest(workerRequest);
                }

                // log
                OnEndRequest(context);
            }
        }

        /// <summary>
        /// Determines if virtual path points into a restricted directory.
        /// </summary>
        /// <param name="path">Virtual path to examine.</param>
        /// <returns>True if given <paramref name="path"/> must not be served.</returns>
        private bool IsRestrictedPath(string path)
        {
            // A missing list or path means nothing is restricted.
            if (restrictedDirs == null || path == null)
                return false;

            // Lowercasing both sides makes the directory match case-insensitive. For example, with
            // virtualPath "/app/", the path "/App/Secret/x.aspx" becomes "/app/secret/x.aspx".
            path = CultureInfo.InvariantCulture.TextInfo.ToLower(path);
            if (!path.StartsWith(virtualPath, StringComparison.OrdinalIgnoreCase))
                return false;

            // Cutting the application prefix and leading slashes leaves "secret/x.aspx" in that
            // example.
            path = path.Substring(virtualPath.Length).TrimStart('/', '\\');

            foreach (string dir in restrictedDirs)
            {
                if (string.IsNullOrEmpty(dir))
                    continue;

                // The entry "/Secret" becomes "secret", which is a prefix of "secret/x.aspx", so
                // the method returns true. An entry that trims to nothing is skipped, because an
                // empty prefix would match every path.
                string d = CultureInfo.InvariantCulture.TextInfo.ToLower(dir).TrimStart('/', '\\');
                if (d.Length > 0 && path.StartsWith(d, StringComparison.Ordinal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Shuts down the host.
        /// </summary>
        public void Shutdown()
        {
            // Called from the server's domain through the remoting proxy. Stopping unblocks a
            // pending GetContext, and closing frees the listener's resources.
            this.listener.Stop();
            this.listener.Close();
        }

        /// <summary>
        /// Logs the beginning of a request processing.
        /// </summary>
        /// <param name="context">Context of the processed request.</param>
        private void OnBeginRequest(HttpListenerContext context)
        {
            // Only the local path is reported at the start; the status is not known yet.
            server.HandleBeginRequest(new
                RequestEventArgs(string.Format("{0}", context.Request.Url.LocalPath)));
        }

        /// <summary>
        /// Logs the ending of a request processing.
        /// </summary>
        /// <param name="context">Context of the processed request.</param>
        private void OnEndRequest(HttpListenerContext context)
        {
            // The end notice gives the path followed by the status code and description in
            // parentheses. This covers both the 403 path and requests that ASP.NET handled.
            server.HandleEndRequest(new
                RequestEventArgs(string.Format("{0} ({1}, {2})", context.Request.Url.LocalPath,
                context.Response.StatusCode, context.Response.StatusDescription)));
        }

        /// <summary>
        /// Logs the error occurred during processing.
        /// </summary>
        /// <param name="ex">Exception that has occurred.</param>
        private void OnError(Exception ex)
        {
            // Wraps the exception and sends it to the server's Error event.
            server.HandleError(new ServerErrorEventArgs(ex));
        }

        /// <summary>
        /// Prevents the object lifetime being leased.
        /// This ensures the lifetime of app host instances is on a per-appdomain basis.
        /// </summary>
        /// <returns>Null service.</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoted object alive as long as its domain lives. Without
            // it, the remoting lease could expire between requests and calls from the server would
            // fail.
            return null;
        }

        /// <summary>
        /// Handles the DomainUnload event of the CurrentDomain control.
        /// </summary>
        private void CurrentDomain_DomainUnload(object sender, EventArgs e)
        {
            // write down the shutdown reason as it would appear if IIS would host this web application
            Type runtime = typeof(System.Web.HttpRuntime);
            // HttpRuntime exposes its shutdown message only through non-public members, so
            // reflection reads the static runtime instance first. If the field is absent,
            // theRuntime stays null and nothing is reported.
            FieldInfo theRuntimeField = runtime.GetField("_theRuntime", BindingFlags.NonPublic | BindingFlags.Static);
            HttpRuntime theRuntime = theRuntimeField == null ? null : (HttpRuntime)theRuntimeField.GetValue(null);
            if (theRuntime != null)
            {
                // The message is read from the runtime instance and sent out as an exception
                // through the error path, so server listeners see why the domain went away.
                string shutDownMessage = (string)runtime.InvokeMember("_shutDownMessage", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField, null, theRuntime, null);
                OnError(new Exception(string.Format("ASP.NET AppDomain is shutting down... Reason:{0}{1}", Environment.NewLine, shutDownMessage)));
            }

            // clear the ASP.NET listener
            if (listener != null)
            {
                // Closing here frees the listener when the domain unloads. Setting the field to
                // null drops the reference to the closed listener.
                listener.Close();
                listener = null;
            }
        }
    }
}
