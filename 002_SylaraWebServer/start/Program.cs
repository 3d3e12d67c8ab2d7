/*
 * Parses command-line switches with CommandLine and prints the usage text for help. Otherwise it
 * builds a Server from the options, with a default for each one missing or empty, and writes its
 * request and error events to the console. It then runs Start until Ctrl+C calls Stop.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Sylara.WebServer
{
    /// <summary>
    /// Starts the web server from the command line.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The defaults listed here must agree with the ones passed to GetOption below.
        /// </summary>
        private const string Usage =
            "Usage: mono SylaraWebServer.exe [options]\n" +
            "  /path:DIR          site folder (default: the current directory)\n" +
            "  /port:N            TCP port to listen on (default: 8080)\n" +
            "  /prefix:HOST       host name to listen on (default: localhost)\n" +
            "  /vpath:PATH        virtual path of the site (default: /)\n" +
            "  /default:a,b       default documents (default: default.aspx,index.html)\n" +
            "  /restricted:a,b    folders not served (default: bin,App_Code,App_Data)\n" +
            "  /auth              require Basic authentication\n" +
            "  /help, /?          show this help";

        private static int Main(string[] args)
        {
            var commandLine = new CommandLine(args);
            if (commandLine.ShowHelp)
            {
                Console.WriteLine(Usage);
                return 0;
            }

            var options = commandLine.Options;
            // The port goes through int.Parse, so a non-numeric value throws FormatException. The
            // path is made absolute against the current directory, and the two lists are split on
            // commas, so "/default:home.aspx,index.htm" gives two names.
            var server = new Server(
                GetOption(options, "prefix", "localhost"),
                int.Parse(GetOption(options, "port", "8080")),
                GetOption(options, "vpath", "/"),
                Path.GetFullPath(GetOption(options, "path", Environment.CurrentDirectory)),
                GetOption(options, "default", "default.aspx,index.html").Split(','),
                GetOption(options, "restricted", "bin,App_Code,App_Data").Split(','),
                options.ContainsKey("auth"));

            server.BeginRequest += (sender, e) => Console.WriteLine("BeginRequest: " + e.Message);
            server.EndRequest += (sender, e) => Console.WriteLine("EndRequest: " + e.Message);
            server.Error += (sender, e) => Console.WriteLine("Error: " + e.Exception);
            Console.CancelKeyPress += (sender, e) =>
            {
                // Cancelling the event keeps the process from ending at once, so Stop can end
                // Start and Main can return 0.
                e.Cancel = true;
                server.Stop();
            };

            Console.WriteLine("Serving " + server.PhysicalPath + " at " + server.RootUrl + " (Ctrl+C stops)");
            // Main returns only after Start does; the server tests show that Stop ends Start.
            server.Start();
            return 0;
        }

        private static string GetOption(Dictionary<string, string> options, string name, string defaultValue)
        {
            string value;
            // An option given with an empty value also falls back to the default, so "/port:"
            // gives 8080.
            return options.TryGetValue(name, out value) && value.Length > 0 ? value : defaultValue;
        }
    }
}
