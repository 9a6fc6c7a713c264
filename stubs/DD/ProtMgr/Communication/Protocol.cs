// Stand-in for the missing framework's protocols manager: Protocol (DD namespace), the base the DTS protocol derives from.
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Architecture;

namespace DD.ProtMgr.Communication
{
    /// <summary>
    /// The protocol base as DTSProtocol names it. It is a RENLAVO.ProtMgr.Communication.Protocol, so
    /// a DD protocol can own requests written against either namespace (FMPRequest takes the
    /// RENLAVO type).
    /// </summary>
    public abstract class Protocol : RENLAVO.ProtMgr.Communication.Protocol
    {
        protected Protocol(string protocolId, IKernel kernel, ProtocolsManagerBrick protocolsManager)
            : base(protocolId, kernel, protocolsManager)
        {
        }
    }
}
