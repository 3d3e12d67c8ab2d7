/*
 * Declares handler delegates for request and server-error events, and the IServer contract, which
 * has one handler method per event kind.
 */
namespace Sylara.WebServer
{
    public delegate void RequestEventHandler(object sender, RequestEventArgs e);
    public delegate void ServerErrorEventHandler(object sender, ServerErrorEventArgs e);

    interface IServer
    {
        void HandleBeginRequest(RequestEventArgs args);
        void HandleEndRequest(RequestEventArgs args);
        void HandleError(ServerErrorEventArgs args);
    }
}
