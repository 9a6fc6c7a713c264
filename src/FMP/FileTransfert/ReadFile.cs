/*
 * Defines the read-file request: it keeps the inherited Execute, which forwards all arguments
 * unchanged, and it reports READ_FILE as its request type.
 */
using RENLAVO.ProtMgr.Communication;
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class ReadFile : FMPRequest
    {
        private const string RequestId = "ReadFile";
      

        public ReadFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.READ_FILE;
            }
        }
    }
}
