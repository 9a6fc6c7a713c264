/*
 * Defines the upload-file request: it keeps the inherited Execute, which forwards all arguments
 * unchanged, and it reports UPLOAD_FILE as its request type.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class UploadFile : FMPRequest
    {
        private const string RequestId = "UploadFile";

        public UploadFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager) 
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.UPLOAD_FILE;
            }
        }
    }
}
