/*
 * Defines the write-file request: it keeps the inherited Execute, which forwards all arguments
 * unchanged, and it reports WRITE_FILE as its request type.
 */
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class WriteFile : FMPRequest
    {
        private const string RequestId = "WriteFile";

 
        public WriteFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.WRITE_FILE;
            }
        }
    }
}
