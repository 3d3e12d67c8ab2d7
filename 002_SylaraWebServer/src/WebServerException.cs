/*
 * Exception type that always takes both a message and an inner exception, since that is its only
 * constructor.
 */
using System;

namespace Sylara.WebServer
{
    [Serializable]
    public class WebServerException : Exception
    {
        public WebServerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
