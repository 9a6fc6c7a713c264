using DD.ProtMgr.Communication;

namespace FMP.FileTransfert
{
    /// <summary>
    /// A request carrying file-manager (FMP) frames. The physical protocol wraps each frame in the
    /// request's parent header (0x22, 0x01) through IParentHeaderRequest; RequestType tells the
    /// requests apart.
    /// </summary>
    public interface IFileManagerRequest : IParentHeaderRequest
    {
        FileManagerRequest RequestType { get; }
    }
}
