/*
 * Tests the web server through SiteServer, which serves a prepared site folder. Its Send returns
 * the status code as Key and the body as Value. ServerTests share one SiteServer for the whole
 * class. ConfiguredServerTests each start their own server with Basic authentication, a virtual
 * path or an extra site-preparation step. CommandLineTests check how switches become options.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace Sylara.WebServer.Tests
{
    /// <summary>
    /// The fixture is shared by all tests in the class; it also records the paths from BeginRequest
    /// and the messages from EndRequest.
    /// </summary>
    public class ServerTests : IClassFixture<SiteServer>
    {
        private readonly SiteServer site;

        public ServerTests(SiteServer site)
        {
            this.site = site;
        }

        [Fact]
        public void FolderUrlsAnswerTheirDefaultDocument()
        {
            // Folder URLs, with or without a subfolder, answer with that folder's default
            // document.
            Assert.Equal("root index", site.Send("/").Value);
            Assert.Equal("sub index", site.Send("/sub/").Value);
        }

        [Fact]
        public void AspxPageAnswersQueryStringPostedFieldAndPathInfo()
        {
            // One request carries a query value, a posted field and path info after the page name.
            var answer = site.Send("/page.aspx/extra?q=one", "f=two");

            Assert.Equal(200, answer.Key);
            Assert.Equal("q=one;f=two;pi=/extra", answer.Value);
        }

        [Fact]
        public void DefaultDocumentIsFoundUnderAPhysicalPathWithoutTrailingSeparator()
        {
            // Request takes a real HttpListenerContext, so a WebClient sends a request to a
            // listener on a free port and GetContext blocks until that request arrives.
            var listener = new HttpListener();
            string url = "http://localhost:" + SiteServer.FreePort() + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            var client = new WebClient();
            client.DownloadStringAsync(new System.Uri(url));
            var context = listener.GetContext();

            // The site path has its trailing separator removed, and the default document must
            // still resolve to /index.html.
            var request = new Request(context, "/", site.SitePath.TrimEnd(Path.DirectorySeparatorChar), new[] { "index.html" }, new string[0]);
            Assert.Equal("/index.html", request.GetFilePath());
            // Aborting the listener drops the pending client request without answering it.
            listener.Abort();
        }

        [Fact]
        public void BufferedAnswerCarriesItsLengthUnchunked()
        {
            using (var response = (HttpWebResponse)WebRequest.Create(site.Server.RootUrl + "index.html").GetResponse())
            {
                // The 10-byte index.html comes back with Content-Length and without chunked
                // transfer encoding.
                Assert.Equal(10, response.ContentLength);
                Assert.Null(response.Headers["Transfer-Encoding"]);
            }
        }

        [Fact]
        public void FlushedPageAndPartOfAFileAnswerTheirBytesOnly()
        {
            Assert.Equal("a45678", site.Send("/part.aspx").Value);
        }

        [Fact]
        public void FileUnderRestrictedFolderIsForbidden()
        {
            Assert.Equal(403, site.Send("/App_Data/secret.txt").Key);
        }

        [Fact]
        public void MissingFileAnswersNotFound()
        {
            Assert.Equal(404, site.Send("/missing.html").Key);
        }

        [Fact]
        public void RequestEventsCarryPathAndStatus()
        {
            site.Send("/sub/");

            // The event lists are locked because the server adds to them from its own threads; an
            // EndRequest message starts with the path and then " (200".
            lock (site.Begun)
                Assert.Contains("/sub/", site.Begun);
            lock (site.Ended)
                Assert.Contains(site.Ended, m => m.StartsWith("/sub/ (200"));
        }
    }

    public class ConfiguredServerTests
    {
        [Fact]
        public void SiteIsServedUnderItsVirtualPath()
        {
            // Under the virtual path /app the same relative paths answer as they do on the shared
            // site, and f is empty because nothing is posted.
            using (var site = new SiteServer(false, path => WriteWebConfig(path, "app"), "/app"))
            {
                Assert.Equal("root index", site.Send("/").Value);
                Assert.Equal("q=one;f=;pi=/extra", site.Send("/page.aspx/extra?q=one").Value);
                Assert.Equal(403, site.Send("/App_Data/secret.txt").Key);
            }
        }

        [Fact]
        public void ChangedWebConfigIsServedAfterTheSiteRestarts()
        {
            using (var site = new SiteServer(false, path =>
            {
                WriteWebConfig(path, "before");
                File.WriteAllText(Path.Combine(path, "setting.aspx"), "<%@ Page Language=\"C#\" %>" +
                    "<%= System.Web.Configuration.WebConfigurationManager.AppSettings[\"greeting\"] %>");
            }))
            {
                Assert.Equal("before", site.Send("/setting.aspx").Value);

                // After web.config changes, requests can fail with WebException while the site
                // restarts, so the page is asked again every 500 ms for up to 30 seconds.
                WriteWebConfig(site.SitePath, "after");
                string answer = null;
                for (var watch = Stopwatch.StartNew(); answer != "after" && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(500))
                {
                    try
                    {
                        answer = site.Send("/setting.aspx").Value;
                    }
                    catch (WebException)
                    {
                    }
                }

                Assert.Equal("after", answer);
            }
        }

        [Fact]
        public void BasicCredentialsAreRequiredAndStopEndsStart()
        {
            using (var site = new SiteServer(true))
            {
                // Without credentials the answer is 401; with the user and password given, the
                // page is served.
                Assert.Equal(401, site.Send("/").Key);
                Assert.Equal("root index", site.Send("/", user: "user:password").Value);
                // Stop returns true here, which the test takes as Start having ended.
                Assert.True(site.Stop());
            }
        }

        private static void WriteWebConfig(string sitePath, string greeting)
        {
            File.WriteAllText(Path.Combine(sitePath, "web.config"), "<configuration><appSettings>" +
                "<add key=\"greeting\" value=\"" + greeting + "\" /></appSettings></configuration>");
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void ReadsValuesFlagsAndHelp()
        {
            // Options may start with '/' or '-', and the name ends at the first colon, so
            // "C:/site" stays whole.
            var commandLine = new CommandLine(new[] { "/port:8081", "-path:C:/site", "/auth" });

            Assert.Equal("8081", commandLine.Options["port"]);
            Assert.Equal("C:/site", commandLine.Options["path"]);
            // A flag given without a value is stored as an empty string.
            Assert.Equal(string.Empty, commandLine.Options["auth"]);
            Assert.False(commandLine.ShowHelp);
            Assert.True(new CommandLine(new[] { "/help" }).ShowHelp);
            Assert.True(new CommandLine(new[] { "/?" }).ShowHelp);
            // The help switches only set ShowHelp and add no options.
            Assert.Empty(new CommandLine(new[] { "/?" }).Options);
        }
    }
}
