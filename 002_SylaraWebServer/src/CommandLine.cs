/*
 * Parses command-line arguments into named switches and a help flag, all in the constructor;
 * callers can then only read the resulting dictionary and flag.
 */
using System;
using System.Collections.Generic;

namespace Sylara.WebServer
{
    public class CommandLine
    {
        private readonly Dictionary<string, string> options;

        private readonly bool showHelp;

        public Dictionary<string, string> Options
        {
            get { return options; }
        }

        public bool ShowHelp
        {
            get { return showHelp; }
        }

        public CommandLine(string[] args)
        {
            options = new Dictionary<string, string>();

            for (int i = 0; i < args.Length; i++)
            {
                // Empty arguments become '\0', so they are skipped, as is any argument without a
                // '/' or '-' prefix.
                var c = args[i].Length > 0 ? args[i][0] : '\0';

                if (c == '/' || c == '-')
                {
                    // With a colon, the key is the text between the prefix and the first colon,
                    // and the value is the rest: "/port:8080" gives key "port", value "8080".
                    // "-help:x" is stored as an option, not as help, and a repeated key keeps its
                    // last value.
                    int p = args[i].IndexOf(':');
                    if (p == -1)
                    {
                        string o = args[i].Substring(1);

                        if (string.Compare(o, "help", StringComparison.OrdinalIgnoreCase) == 0 || o.Equals("?"))
                            showHelp = true;
                        else
                            options[o] = string.Empty;
                    }
                    else
                        options[args[i].Substring(1, p - 1)] = args[i].Substring(p + 1);
                }
            }
        }
    }
}
