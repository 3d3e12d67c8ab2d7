/*
 * Event data that wraps the exception behind a server error; the exception is set once in the
 * constructor and can then only be read.
 */
using System;

namespace Sylara.WebServer
{
    [Serializable]
    public class ServerErrorEventArgs : EventArgs
    {
        private readonly Exception exception;

        public Exception Exception
        {
            get { return exception; }
        }

        public ServerErrorEventArgs(Exception exception)
        {
            this.exception = exception;
        }
    }
}
