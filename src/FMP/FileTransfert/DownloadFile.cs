/*
 * Defines the download-file request: it keeps the inherited Execute, which forwards all arguments
 * unchanged, and it reports DOWNLOAD_FILE as its request type.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class DownloadFile : FMPRequest
    {
        private const string RequestId = "DownloadFile";

        public DownloadFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.DOWNLOAD_FILE;
            }
        }
    }
}
