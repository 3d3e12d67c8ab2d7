/*
 * Implements ASP.NET's worker request over one HttpListenerContext, so that HttpRuntime reads the
 * request from, and writes the response to, the .NET listener. Host builds one per request, with
 * the application's virtual root (ending in "/") and physical root (ending in "\"). ASP.NET then
 * calls the overrides in its own order. Path resolution is shared: GetFilePath and GetPathInfo
 * split the local path after the first segment with a dot that names an existing file, and
 * GetFilePathTranslated maps virtual paths under the physical root. Status, headers and body go
 * straight to the listener response, and EndOfRequest finishes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web;
using Microsoft.Win32.SafeHandles;

namespace Sylara.WebServer
{
    /// <summary>
    /// Abstraction from <see cref="HttpWorkerRequest"/> that will be used by the web host (ASP.NET) to process the web requests.
    /// </summary>
    public class Request : HttpWorkerRequest
    {
        /// <summary>
        /// Incoming .NET request context.
        /// </summary>
        private readonly HttpListenerContext context;

        /// <summary>
        /// Virtual application directory.
        /// </summary>
        private readonly string virtualDir;

        /// <summary>
        /// Physical application directory.
        /// </summary>
        private readonly string physicalDir;

        /// <summary>
        /// List of default documents.
        /// </summary>
        private readonly string[] defaultDocuments;

        /// <summary>
        /// List of restricted directories.
        /// </summary>
        private readonly string[] restrictedDirs;

        /// <summary>
        /// Initializes a new instance of the <see cref="Request"/> class.
        /// </summary>
        /// <param name="context">Incoming .NET request context.</param>
        /// <param name="virtualDir">Virtual application directory.</param>
        /// <param name="physicalDir">Physical application directory.</param>
        /// <param name="defaultDocuments">Default documents to look for if no file name is specified by the URL.</param>
        /// <param name="restrictedDirs">Restricted directories not allowed to publish.</param>
        public Request(HttpListenerContext context, string virtualDir, string physicalDir,
            string[] defaultDocuments, string[] restrictedDirs)
        {
            // Both roots must be non-empty. GetFilePathTranslated cuts virtualDir.Length
            // characters and combines the rest with physicalDir.
            if (string.IsNullOrEmpty(virtualDir))
                throw new ArgumentException("vdir");

            if (string.IsNullOrEmpty(physicalDir))
                throw new ArgumentException("pdir");

            // Stores the request context and the two roots for use by every override.
            this.context = context;
            this.virtualDir = virtualDir;
            this.physicalDir = physicalDir;
            this.defaultDocuments = defaultDocuments;
            this.restrictedDirs = restrictedDirs;
        }

        /// <summary>
        /// When overridden in a derived class, indicates the end of the request.
        /// </summary>
        /// <remarks>
        /// Called by the ASP.NET AppHost when request processing is finished.
        /// </remarks>
        public override void EndOfRequest()
        {
            // This is where the response actually ends and goes to the client. CloseConnection
            // deliberately does nothing.
            this.context.Response.OutputStream.Close();
            this.context.Response.Close();
        }

        /// <summary>
        /// Flushes the response output stream.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
            // finalFlush is not used; each call just pushes buffered body bytes out to the
            // listener.
            context.Response.OutputStream.Flush();
        }

        /// <summary>
        /// Gets the name of the request method (i.e., GET, POST, or HEAD).
        /// </summary>
        /// <returns>Request method name.</returns>
        public override string GetHttpVerbName()
        {
            // Returns the listener's method string as received, for example "GET".
            return this.context.Request.HttpMethod;
        }

        /// <summary>
        /// Gets the full request significant HTTP version.
        /// </summary>
        /// <returns>HTTP version.</returns>
        public override string GetHttpVersion()
        {
            // Builds the version from the listener's parsed protocol version; for example, version
            // 1.1 gives "HTTP/1.1".
            return String.Format("HTTP/{0}.{1}", context.Request.ProtocolVersion.Major,
                context.Request.ProtocolVersion.Minor);
        }

        /// <summary>
        /// Gets the server IP address to which the request is directed.
        /// </summary>
        /// <returns>Server IP address.</returns>
        public override string GetLocalAddress()
        {
            // Both the address and the port come from the listener's local endpoint.
            return context.Request.LocalEndPoint.Address.ToString();
        }

        /// <summary>
        /// Gets the TCP port number on the server to which the request is directed.
        /// </summary>
        /// <returns>The server TCP port number.</returns>
        public override int GetLocalPort()
        {
            return context.Request.LocalEndPoint.Port;
        }

        /// <summary>
        /// Gets the query string portion of the URL.
        /// </summary>
        /// <returns>
        /// The query string. Always returns a non-null <see cref="System.String"/> instance.  If no
        /// query string was passed, this is an Empty string.  This never returns <c>null</c>.
        /// </returns>
        public override string GetQueryString()
        {
            // Uri.Query keeps the leading "?", which ASP.NET does not expect. So "?a=1&b=2"
            // becomes "a=1&b=2", and an empty query stays empty.
            string qs = context.Request.Url.Query;
            if (qs.Length > 0)
                return qs.Substring(1);
            return qs;
        }

        /// <summary>
        /// Gets the URL path for the requested resource.
        /// </summary>
        /// <returns>URL path for the requested resource.</returns>
        public override string GetRawUrl()
        {
            // Unlike GetUriPath, this keeps the query string and the URL encoding exactly as the
            // client sent them.
            return context.Request.RawUrl;
        }

        /// <summary>
        /// Gets the IP address of the client.
        /// </summary>
        /// <returns>IP address of the client.</returns>
        public override string GetRemoteAddress()
        {
            // The client's address and port come from the listener's remote endpoint.
            return context.Request.RemoteEndPoint.Address.ToString();
        }

        /// <summary>
        /// Gets the TCP port number of the client.
        /// </summary>
        /// <returns>The client TCP port number.</returns>
        public override int GetRemotePort()
        {
            return context.Request.RemoteEndPoint.Port;
        }

        /// <summary>
        /// Gets the virtual path to the requested URI.
        /// </summary>
        /// <returns>Virtual path to the requested URI.</returns>
        public override string GetUriPath()
        {
            // LocalPath is decoded and has no query, so "/app/a%20b.aspx?x=1" gives "/app/a
            // b.aspx".
            return this.context.Request.Url.LocalPath;
        }

        /// <summary>
        /// Sends the response headers.
        /// </summary>
        /// <param name="index">Header index.</param>
        /// <param name="value">Header value.</param>
        public override void SendKnownResponseHeader(int index, string value)
        {
            // the listener takes these restricted headers through its properties only
            switch (index)
            {
                case HttpWorkerRequest.HeaderContentLength:
                    // The value is parsed with the invariant culture, so "1024" sets a length of
                    // 1024. A value that is not a number throws a FormatException.
                    this.context.Response.ContentLength64 = long.Parse(value, CultureInfo.InvariantCulture);
                    break;
                case HttpWorkerRequest.HeaderTransferEncoding:
                    // Only "chunked", in any case, turns chunking on; any other value turns it
                    // off.
                    this.context.Response.SendChunked = value.Equals("chunked", StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    // The index is turned back into its standard name; for example, the content
                    // type index gives "Content-Type". Setting it replaces any earlier value for
                    // that header.
                    this.context.Response.Headers[HttpWorkerRequest.GetKnownResponseHeaderName(index)] = value;
                    break;
            }
        }

        /// <summary>
        /// Sends the response data directly from the memory.
        /// </summary>
        /// <param name="data">Response data.</param>
        /// <param name="length">Data length.</param>
        public override void SendResponseFromMemory(byte[] data, int length)
        {
            // Only the first length bytes of the buffer are written; ASP.NET may pass a buffer
            // larger than the data.
            context.Response.OutputStream.Write(data, 0, length);
        }

        /// <summary>
        /// Sends the response status code and description.
        /// </summary>
        /// <param name="statusCode">Status code.</param>
        /// <param name="statusDescription">Status description.</param>
        public override void SendStatus(int statusCode, string statusDescription)
        {
            // These take effect only while the listener has not yet sent its headers, which
            // happens at the first body write. ASP.NET sends the status before the body.
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        /// <summary>
        /// Sends an unknown response header.
        /// </summary>
        /// <param name="name">Header name.</param>
        /// <param name="value">Header value.</param>
        public override void SendUnknownResponseHeader(string name, string value)
        {
            // As with known headers, this replaces any earlier value under the same name.
            context.Response.Headers[name] = value;
        }

        /// <summary>
        /// Sends the response from file handle.
        /// </summary>
        /// <param name="handle">File handle.</param>
        /// <param name="offset">Seek offset.</param>
        /// <param name="length">File length to transmit.</param>
        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            // The handle is wrapped with ownsHandle false, so disposing the stream and wrapper
            // leaves the handle open for ASP.NET, which owns it.
            using (var sh = new SafeFileHandle(handle, false))
            using (var fs = new FileStream(sh, FileAccess.Read))
            {
                // The whole requested range is buffered in memory. The length is cast to int for
                // the read and the write.
                var data = new byte[length];
                fs.Seek(offset, SeekOrigin.Begin);
                fs.Read(data, 0, (int)length);
                context.Response.OutputStream.Write(data, 0, (int)length);
            }
        }

        /// <summary>
        /// Sends the response from file name.
        /// </summary>
        /// <param name="filename">File name.</param>
        /// <param name="offset">Seek offset.</param>
        /// <param name="length">File length to transmit.</param>
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            // The whole file is read, then only the slice is written. For example, offset 100 and
            // length 50 write bytes 100 to 149.
            var data = File.ReadAllBytes(filename);
            context.Response.OutputStream.Write(data, (int)offset, (int)length);
        }

        /// <summary>
        /// Defines the beginning and end of a request. It is called after all special notifications occur and after each response owned by the <see cref="HttpWorkerRequest"/> object.
        /// </summary>
        public override void CloseConnection()
        {
            // We cannot invoke Close() here because Close() causes GetIsClientConnected() to throw an exception.
            // Apparently all client connection HTTP headers are erased when the HttpResponse has closed
            // and therefore the getter raises an invalid operation exception.
            // Thus, we forget the action and wait till EndOfRequest is called.
        }

        /// <summary>
        /// Returns the virtual path of the application.
        /// </summary>
        /// <returns>Application virtual path.</returns>
        public override string GetAppPath()
        {
            // Already ends with "/", because Host adds the slash before building this object.
            return this.virtualDir;
        }

        /// <summary>
        /// Returns the physical path of the application.
        /// </summary>
        /// <returns>Application physical path.</returns>
        public override string GetAppPathTranslated()
        {
            // Already ends with a backslash, because Host adds it.
            return this.physicalDir;
        }

        /// <summary>
        /// Called to read request body bytes.
        /// </summary>
        /// <param name="buffer">Input buffer.</param>
        /// <param name="size">The count of bytes to read.</param>
        /// <returns>Bytes written to the buffer.</returns>
        public override int ReadEntityBody(byte[] buffer, int size)
        {
            // Returns how many bytes were put in the buffer, which may be fewer than size. It
            // returns 0 once the body is used up.
            return context.Request.InputStream.Read(buffer, 0, size);
        }

        /// <summary>
        /// Gets the unknown HTTP request header value.
        /// </summary>
        /// <param name="name">Header name.</param>
        /// <returns>Header value.</returns>
        public override string GetUnknownRequestHeader(string name)
        {
            // A header that was not sent gives null.
            return this.context.Request.Headers[name];
        }

        /// <summary>
        /// Gets the unknown HTTP request headers (name and value pairs).
        /// </summary>
        /// <returns>Name-value pairs of request headers.</returns>
        public override string[][] GetUnknownRequestHeaders()
        {
            // Keeps only headers that ASP.NET has no known index for; the known ones it asks for
            // through GetKnownRequestHeader. For example, "Host" is skipped and "X-Custom" is kept
            // as the pair {"X-Custom", value}.
            var lh = this.context.Request.Headers;
            int n = lh.Count;
            var h = new List<string[]>(n);
            for (int i = 0; i < n; i++)
            {
                string key = lh.GetKey(i);
                if (HttpWorkerRequest.GetKnownRequestHeaderIndex(key) == -1)
                {
                    string[] pair = new string[2];
                    pair[0] = key;
                    pair[1] = lh.Get(i);
                    h.Add(pair);
                }
            }

            return h.ToArray();
        }

        /// <summary>
        /// Gets the known HTTP request header value.
        /// </summary>
        /// <param name="index">Header index.</param>
        /// <returns>Header value.</returns>
        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                // The user agent comes from the listener's property, which holds the same header
                // value.
                case HttpWorkerRequest.HeaderUserAgent:
                    return context.Request.UserAgent;
                default:
                    // Every other index is mapped to its standard name, such as "Accept", and
                    // looked up among the raw headers.
                    return this.context.Request.Headers[HttpWorkerRequest.GetKnownRequestHeaderName(index)];
            }
        }

        /// <summary>
        /// Gets the server variable.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <returns>Variable value.</returns>
        public override string GetServerVariable(string name)
        {
            switch (name)
            {
                // The answer depends only on whether the listener connection uses TLS: "on" or
                // "off".
                case "HTTPS":
                    return context.Request.IsSecureConnection ? "on" : "off";
                case "HTTP_USER_AGENT":
                    return context.Request.Headers["User-Agent"];
                case "GATEWAY_INTERFACE":
                    // the listener frames the response body, so ASP.NET must not chunk it as well
                    return "CGI/1.1";
            }

            // Any server variable not handled above gives null.
            return null;
        }

        /// <summary>
        /// Returns the requested file path to req_file_path.
        /// </summary>
        /// <returns>Request-related file path.</returns>
        public override string GetFilePath()
        {
            // Scans dots from the right for a segment that is an existing file followed by more
            // path. For "/app/page.aspx/extra/x", the dot is at 9 and the next slash at 14. That
            // gives "/app/page.aspx", which becomes the file path if it exists. If it does not,
            // p-- moves left of that dot and the next earlier dot is tried.
            string path = context.Request.Url.LocalPath;

            // try to locate file that can handle path info
            int p, pi;
            string sp;
            for (p = path.Length - 1; p > -1; p--)
            {
                p = path.LastIndexOf('.', p);
                // When no dot is left, pi is set to 0 only so the test below fails. p is then -1,
                // and the loop ends after p-- makes it -2.
                pi = p > -1 ? path.IndexOf('/', p) : 0;
                if (p > -1 && pi > -1)
                {
                    // get segment of the path and resolve it on the host
                    sp = path.Substring(0, pi);
                    if (File.Exists(GetFilePathTranslated(sp)))
                    {
                        path = sp;
                        break;
                    }
                }
            }

            // get relative file path
            if (path.EndsWith("/"))
            {
                // A directory path gets the first default document that exists, in list order. For
                // example, with "/app/", a list of {"default.aspx", "index.html"} and only
                // index.html present, the result is "/app/index.html".
                string dp = GetFilePathTranslated(path);
                foreach (string df in this.defaultDocuments)
                {
                    string dpath = Path.Combine(dp, df);
                    if (File.Exists(dpath))
                    {
                        return path + df;
                    }
                }
            }

            // With no file segment and no default document found, the decoded local path is
            // returned unchanged.
            return path;
        }

        /// <summary>
        /// Returns the physically mapped path to <see cref="System.Web.HttpWorkerRequest.GetFilePath"/>.
        /// </summary>
        /// <returns>Absolute path to <see cref="System.Web.HttpWorkerRequest.GetFilePath"/>.</returns>
        public override string GetFilePathTranslated()
        {
            // Resolution runs again on each call, so the file checks are repeated every time.
            return this.GetFilePathTranslated(this.GetFilePath());
        }

        /// <summary>
        /// Maps the virtual <paramref name="virtualPath"/> to the physical path on the server.
        /// </summary>
        /// <param name="virtualPath">Virtual path to map.</param>
        /// <returns>Physical path.</returns>
        public override string MapPath(string virtualPath)
        {
            // The application root asked for without its slash, such as "/app" when virtualDir is
            // "/app/", is swapped for virtualDir. Otherwise cutting 5 characters from a
            // 4-character string would throw.
            return this.GetFilePathTranslated(virtualPath + "/" == this.virtualDir ? this.virtualDir : virtualPath);
        }

        /// <summary>
        /// Translates virtual <paramref name="path"/> to physical path.
        /// </summary>
        /// <param name="path">Virtual path to translate.</param>
        /// <returns>Physical path.</returns>
        private string GetFilePathTranslated(string path)
        {
            // Assumes the path starts with the virtual root; only its length is cut, not its text.
            path = path.Substring(this.virtualDir.Length);
            // A leading backslash would make the second argument rooted, and Path.Combine would
            // then drop physicalDir. For example, "/app/img/a.png" gives "img\a.png", which maps
            // to "C:\site\img\a.png".
            path = path.Replace('/', '\\').TrimStart('\\'); // To satisfy Path.Combine constraints
            return Path.Combine(this.physicalDir, path);
        }

        /// <summary>
        /// Returns the PATH_INFO portion of the requested URL.
        /// </summary>
        /// <returns>
        /// The PATH_INFO portion. Always returns a non-null
        /// <see cref="System.String"/> instance. If no extra path information was passed,
        /// this is an Empty string.  This never returns <c>null</c>.
        /// </returns>
        public override string GetPathInfo()
        {
            // Uses the same right-to-left dot scan as GetFilePath. For "/app/page.aspx/extra/x" it
            // returns "/extra/x", starting at the slash after the file segment.
            string path = this.context.Request.Url.LocalPath;
            for (int p = path.Length - 1; p > -1; p--)
            {
                p = path.LastIndexOf('.', p);
                int pi = p > -1 ? path.IndexOf('/', p) : 0;
                if (p > -1 && pi > -1)
                {
                    string sp = path.Substring(0, pi);
                    if (File.Exists(this.GetFilePathTranslated(sp)))
                        return path.Substring(pi);
                }
            }

            // No file segment followed by more path means there is no extra path information.
            return string.Empty;
        }

        /// <summary>
        /// Determines if physical path is restricted for viewing
        /// </summary>
        /// <param name="path">Path to examine</param>
        /// <returns>Returns true if given <paramref name="path"/> should not be viewed</returns>
        private bool IsRestrictedPath(string path)
        {
            // Lowercases the path and cuts the application root. For example, "/app/Bin/x.dll"
            // with "/app/" becomes "bin/x.dll", which is then compared with each entry as given.
            path = CultureInfo.InvariantCulture.TextInfo.ToLower(path);
            path = path.Substring(this.virtualDir.Length);

            foreach (string dir in this.restrictedDirs)
            {
                if (path.StartsWith(dir))
                    return true;
            }

            return false;
        }
    }
}
