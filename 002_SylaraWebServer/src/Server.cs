/*
 * Public entry point that turns the settings into a listener prefix and a root URL. It then runs a
 * blocking loop that processes one request per pass on a Host living in an ASP.NET application
 * domain. The Host is created lazily by GetHost through ApplicationHost, configured and started.
 * Any failure discards it, so the next pass builds a new one. Before that, the server assembly is
 * copied into the site's bin folder, because the new domain loads the Host type from there; Stop
 * removes the copy. The Host reports begin, end and error back through the nested proxy, which
 * raises this object's events.
 */
using System;
using System.Web.Hosting;
using System.Threading;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace Sylara.WebServer
{
    /// <summary>
    /// Start blocks until Stop sets the shutdown flag. Start therefore runs on its own thread and
    /// Stop is called from another.
    /// </summary>
    public class Server
    {
        /// <summary>
        /// Application host instance
        /// </summary>
        private Host host;

        /// <summary>
        /// Shutdown flag
        /// </summary>
        private bool shutdownInProgress;

        /// <summary>
        /// Server variables.
        /// </summary>
        private readonly string prefix;
        private readonly int port;
        /// <summary>
        /// The root URL is built once in the constructor and includes the port (unless it is 80)
        /// and the virtual path.
        /// </summary>
        private readonly string rootUrl;
        private readonly string virtualPath;
        private readonly string physicalPath;

        /// <summary>
        /// Whether authentication is required.
        /// </summary>
        private readonly bool requireAuthentication;

        /// <summary>
        /// List of default documents.
        /// </summary>
        private readonly string[] defaultDocuments;

        /// <summary>
        /// List of restricted directories.
        /// </summary>
        private readonly string[] restrictedDirs;

        /// <summary>
        /// Reverse communication.
        /// </summary>
        private readonly ServerProxy proxy;

        /// <summary>
        /// Public root web address.
        /// </summary>
        public string RootUrl
        {
            get { return rootUrl; }
        }

        /// <summary>
        /// Public web port.
        /// </summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>
        /// Public virtual path.
        /// </summary>
        public string VirtualPath
        {
            get { return virtualPath; }
        }

        /// <summary>
        /// Public physical path.
        /// </summary>
        public string PhysicalPath
        {
            get { return physicalPath; }
        }

        /// <summary>
        /// Events to handle
        /// </summary>
        RequestEventHandler beginHandlers;
        RequestEventHandler endHandlers;
        ServerErrorEventHandler errorHandlers;

        /// <summary>
        /// Event raised when request has started.
        /// </summary>
        public event RequestEventHandler BeginRequest
        {
            // Synchronized locks on this instance, so adding and removing handlers from several
            // threads cannot lose a delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { beginHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { beginHandlers -= value; }
        }

        /// <summary>
        /// Event raised when request has completed.
        /// </summary>
        public event RequestEventHandler EndRequest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { endHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { endHandlers -= value; }
        }

        /// <summary>
        /// Event raised when an internal server error occurred.
        /// </summary>
        public event ServerErrorEventHandler Error
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { errorHandlers += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { errorHandlers -= value; }
        }

        /// <summary>
        /// Initializes the <see cref="Server"/> class.
        /// </summary>
        /// <param name="prefix">Web address to listen (typically "localhost", or "*" for all network interfaces).</param>
        /// <param name="port">TCP/IP port to listen.</param>
        /// <param name="virtualPath">Virtual path to serve. Typically "/".</param>
        /// <param name="physicalPath">Physical path to serve (i.e., a directory on a disk).</param>
        /// <param name="defaultDocuments">Files that server will look for if no file name is specified in the path.</param>
        /// <param name="restrictedDirs">Directories that must not be published.</param>
        public Server(string prefix, int port, string virtualPath, string physicalPath,
            string[] defaultDocuments, string[] restrictedDirs)
            : this(prefix, port, virtualPath, physicalPath, defaultDocuments, restrictedDirs, false)
        {
        }

        /// <summary>
        /// Initializes the <see cref="Server"/> class.
        /// </summary>
        /// <param name="prefix">Web address to listen (typically "localhost", or "*" for all network interfaces).</param>
        /// <param name="port">TCP/IP port to listen.</param>
        /// <param name="virtualPath">Virtual path to serve. Typically "/".</param>
        /// <param name="physicalPath">Physical path to serve (i.e., a directory on a disk).</param>
        /// <param name="defaultDocuments">Files that server will look for if no file name is specified in the path.</param>
        /// <param name="restrictedDirs">Directories that must not be published.</param>
        /// <param name="requireAuthentication">Whether Basic authentication is required.</param>
        public Server(string prefix, int port, string virtualPath, string physicalPath,
            string[] defaultDocuments, string[] restrictedDirs, bool requireAuthentication)
        {
            if (prefix == "+" || prefix == "*")
            {
                this.rootUrl = "http://localhost";
                prefix = "http://" + prefix;
            }
            else
            {
                if (!prefix.StartsWith("http"))
                    prefix = "http://" + prefix;

                prefix = prefix.TrimEnd('/');
                this.rootUrl = prefix;
            }

            this.prefix = prefix;
            this.port = port;
            this.virtualPath = virtualPath;
            this.physicalPath = physicalPath;

            this.defaultDocuments = defaultDocuments;
            this.restrictedDirs = restrictedDirs;

            this.requireAuthentication = requireAuthentication;

            // Port 80 is left out of the public address, and any other port is appended.
            if (port != 80)
                rootUrl += ":" + port;

            rootUrl += virtualPath;

            // One proxy serves every host this server creates, including hosts built again after
            // failures.
            proxy = new ServerProxy(this);
        }

        /// <summary>
        /// Starts the server.
        /// </summary>
        public void Start()
        {
            // The assembly must be in the site's bin folder before the first host is created.
            CreateWebServer();

            // configure server
            shutdownInProgress = false;

            // server main loop
            while (!shutdownInProgress)
            {
                // Processes exactly one request per pass; GetHost builds a new host first if the
                // last one was dropped.
                try
                {
                    // get application host and process single request on it
                    GetHost().ProcessRequest();
                }
                catch (HttpListenerException)
                {
                    // thrown when HTTP listener was aborted and restarted
                    host = null;
                    // Dropping the host makes the next pass build a fresh domain and listener. The
                    // one-second pause keeps a failing setup from spinning.
                    Thread.Sleep(1000);
                }
                catch (AppDomainUnloadedException)
                {
                    // thrown when connection was reset and AppDomain unloaded
                    host = null;
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // Other failures are reported through Error before the longer five-second wait
                    // and the rebuild.
                    host = null;
                    ThrowError(ex);
                    Thread.Sleep(5000); // if any unhandled exception occurred within ASP.NET pipeline wait a little
                }
            }
        }

        /// <summary>
        /// Stops the server.
        /// </summary>
        public void Stop()
        {
            // cancel server loop
            shutdownInProgress = true;

            // shutdown on our own (remote level) the ASHX HttpListener instance
            if (host != null)
            {
                // The finally block clears the host and removes the copied assembly even when the
                // remote shutdown throws.
                try
                {
                    host.Shutdown();
                }
                finally
                {
                    host = null;
                    RemoveWebServer();
                }
            }
            else
                RemoveWebServer();
        }

        private void CreateWebServer()
        {
            // The bin folder is created if needed so the copy has a destination.
            var binPath = Path.Combine(this.physicalPath, "bin");
            if (!Directory.Exists(binPath))
                Directory.CreateDirectory(binPath);

            var dll = Path.Combine(binPath, "Sylara.WebServer.dll");
            try
            {
                // Copies from the process's current directory and overwrites any older copy. An
                // IOException, such as the target being in use, is ignored, and the existing file
                // stays.
                File.Copy(Path.Combine(Environment.CurrentDirectory, "Sylara.WebServer.dll"), dll, true);
            }
            catch (IOException)
            {
            }
        }

        private void RemoveWebServer()
        {
            try
            {
                // Delete failures from IOException are ignored, so the copied file may remain in
                // the bin folder.
                File.Delete(Path.Combine(this.physicalPath, @"bin\Sylara.WebServer.dll"));
            }
            catch (IOException)
            {
            }
        }

        private void ThrowError(Exception ex)
        {
            // The delegate is copied to a local variable, so a handler removed on another thread
            // cannot turn it null between the check and the call.
            var eh = errorHandlers;
            if (eh != null)
                eh(this, new ServerErrorEventArgs(ex));
        }

        private Host GetHost()
        {
            if (host == null)
            {
                // build the application host
                host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), this.virtualPath, this.physicalPath);
                // Configure must come before Start, because Start reads the prefix, port and
                // authentication setting that Configure stores.
                host.Configure(prefix, port, requireAuthentication, defaultDocuments, restrictedDirs, proxy);
                host.Start();
            }

            return host;
        }

        /// <summary>
        /// Called by the proxy when the host reports the start of a request; it raises
        /// BeginRequest.
        /// </summary>
        private void HandleBeginRequest(RequestEventArgs args)
        {
            var eh = beginHandlers;
            if (eh != null)
                eh(this, args);
        }

        /// <summary>
        /// Raises EndRequest with the path and status that the host reported.
        /// </summary>
        private void HandleEndRequest(RequestEventArgs args)
        {
            var eh = endHandlers;
            if (eh != null)
                eh(this, args);
        }

        /// <summary>
        /// Raises Error for errors reported from the host's domain; ThrowError does the same for
        /// local loop failures.
        /// </summary>
        private void HandleError(ServerErrorEventArgs args)
        {
            var eh = errorHandlers;
            if (eh != null)
                eh(this, args);
        }

        /// <summary>
        /// Handed to each Host as its IServer. As a MarshalByRefObject, its calls run back in this
        /// domain, where the private handlers are reached.
        /// </summary>
        private class ServerProxy : MarshalByRefObject, IServer
        {
            private readonly Server server;

            public ServerProxy(Server server)
            {
                this.server = server;
            }

            /// <summary>
            /// A null lease keeps the proxy reachable from the host's domain for as long as it is
            /// needed, however long the gaps between requests.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }

            void IServer.HandleBeginRequest(RequestEventArgs args)
            {
                server.HandleBeginRequest(args);
            }

            void IServer.HandleEndRequest(RequestEventArgs args)
            {
                server.HandleEndRequest(args);
            }

            void IServer.HandleError(ServerErrorEventArgs args)
            {
                server.HandleError(args);
            }
        }
    }
}
