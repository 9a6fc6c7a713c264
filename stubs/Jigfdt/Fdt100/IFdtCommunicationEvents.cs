// Stand-in for the FDT 1.x interop library: IFdtCommunicationEvents, the answers of a communication component.
namespace Jigfdt.Fdt100
{
    /// <summary>Answers of the communication component, each with the invoke id of its request.</summary>
    public interface IFdtCommunicationEvents
    {
        void OnAbort(string communicationReference);

        void OnConnectResponse(string invokeId, string response);

        void OnDisconnectResponse(string invokeId, string response);

        void OnTransactionResponse(string invokeId, string response);
    }
}
