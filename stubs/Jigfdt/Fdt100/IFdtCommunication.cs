// Stand-in for the FDT 1.x interop library: IFdtCommunication, the communication component a frame application hands to a device component.
namespace Jigfdt.Fdt100
{
    /// <summary>
    /// Communication component of the frame: requests are XML documents identified by an invoke
    /// id; the answers come back through the caller's IFdtCommunicationEvents. Each call returns
    /// false when the request is refused.
    /// </summary>
    public interface IFdtCommunication
    {
        bool ConnectRequest(IFdtCommunicationEvents callback, string invokeId, string protocolId, string request);

        bool DisconnectRequest(string invokeId, string request);

        bool TransactionRequest(string invokeId, string request);

        void Abort(string request);
    }
}
