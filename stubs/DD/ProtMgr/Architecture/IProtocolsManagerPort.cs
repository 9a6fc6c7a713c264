// Stand-in for the missing framework's protocols manager: IProtocolsManagerPort (DD namespace), the port a device exposes for communication.
namespace DD.ProtMgr.Architecture
{
    /// <summary>
    /// The protocols manager port under the name most callers use. All members are declared on
    /// RENLAVO.ProtMgr.Architecture.IProtocolsManagerPort, so a DD port can be stored where the
    /// RENLAVO type is expected.
    /// </summary>
    public interface IProtocolsManagerPort : RENLAVO.ProtMgr.Architecture.IProtocolsManagerPort
    {
    }
}
