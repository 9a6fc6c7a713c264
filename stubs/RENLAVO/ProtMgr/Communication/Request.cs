// Stand-in for the missing framework's protocols manager: Request (RENLAVO namespace), the base of the DTS and file-manager requests.
using ArchitectureLayer.Architecture;

namespace RENLAVO.ProtMgr.Communication
{
    /// <summary>
    /// The request base as most of the DTS requests name it. It is a DD.ProtMgr.Communication.Request,
    /// so both kinds register on a protocol and are handed around as the DD type (FileManager,
    /// RemoteServer).
    /// </summary>
    public abstract class Request : DD.ProtMgr.Communication.Request
    {
        protected Request(string requestId, Protocol owner, IKernel kernel)
            : base(requestId, owner, kernel)
        {
        }
    }
}
