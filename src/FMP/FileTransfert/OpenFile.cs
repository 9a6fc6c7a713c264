/*
 * Defines the open-file request. Execute checks a folder path and a file name from the first two
 * arguments and passes only those two to the file manager.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class OpenFile : FMPRequest
    {
        private const string RequestId = "OpenFile";

        public OpenFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        public override object[] Execute(params object[] arguments)
        {
            object[] response = null;

            // At least two arguments are required; with fewer, null is returned without calling
            // the file manager.
            if ((arguments != null) && (arguments.Length > 1))
            {
                string folderPath = arguments[0] as string;
                string fileName = arguments[1] as string;

                // The folder must be non-empty, but the file name only has to be non-null. For
                // example, ("dir", "") is forwarded, while ("", "a") returns null.
                if ((!String.IsNullOrEmpty(folderPath)) &&
                    (fileName != null))
                {
                    response = _fileManager.ExecuteCommunicationRequest(this, folderPath, fileName);
                }
            }

            return response;
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.OPEN_FILE;
            }
        }
    }
}
