/*
 * Defines the close-directory request: it keeps the inherited Execute, so all arguments go to the
 * file manager unchanged, and it reports CLOSE_DIRECTORY as its request type.
 */
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class CloseDirectory : FMPRequest
    {
        private const string RequestId = "CloseDirectory";
      

        public CloseDirectory(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.CLOSE_DIRECTORY;
            }
        }
    }
}
