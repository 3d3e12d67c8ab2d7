/*
 * Event data for request events, carrying one message string that is fixed at construction.
 */
using System;

namespace Sylara.WebServer
{
    [Serializable]
    public class RequestEventArgs : EventArgs
    {
        private readonly string message;

        public string Message
        {
            get { return message; }
        }

        public RequestEventArgs(string message)
        {
            this.message = message;
        }
    }
}
