/*
 * Defines the delete-file request: it keeps the inherited Execute, which forwards all arguments
 * unchanged, and it reports DELETE_FILE as its request type.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class DeleteFile : FMPRequest
    {
        private const string RequestId = "DeleteFile";

        public DeleteFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.DELETE_FILE;
            }
        }
    }
}
