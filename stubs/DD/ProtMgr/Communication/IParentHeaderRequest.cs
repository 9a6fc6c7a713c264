// Stand-in for the missing framework's protocols manager: IParentHeaderRequest, a request that wraps its frames in its own parent header.
namespace DD.ProtMgr.Communication
{
    /// <summary>
    /// A request whose frames travel inside a parent header of their own (the file-manager requests:
    /// function code 0x22, sub-code 1). The physical protocol sends such a frame wrapped by
    /// EncapsulateInParentHeaderFrame instead of bare, and hands the answer back with the header
    /// still on; the request strips it when it decodes.
    /// </summary>
    public interface IParentHeaderRequest
    {
        byte[] EncapsulateInParentHeaderFrame(byte[] frameToEncapsulate);
    }
}
