// Stand-in for the FDT 1.x interop library: IFdtCommunicationEvents2, the connect answer that also carries the parent's information.
namespace Jigfdt.Fdt100
{
    /// <summary>Connect answer carrying the parent component's information as well.</summary>
    public interface IFdtCommunicationEvents2
    {
        void OnConnectResponse2(string invokeId, string parentInformation, string response);
    }
}
