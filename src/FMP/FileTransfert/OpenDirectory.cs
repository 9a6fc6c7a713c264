/*
 * Defines the open-directory request. Execute sends the file manager only a non-empty folder path
 * taken from the first argument, and other input produces null.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class OpenDirectory : FMPRequest
    {
        private const string RequestId = "OpenDirectory";
            
        public OpenDirectory(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
        }

        /// <summary>
        /// Any arguments after the first are ignored. A null or empty list, a non-string first
        /// argument, or an empty path returns null without calling the file manager.
        /// </summary>
        public override object[] Execute(params object[] arguments)
        {
            object[] response = null;

            if ((arguments != null) && (arguments.Length > 0))
            {
                string folderPath = arguments[0] as string;

                if (!String.IsNullOrEmpty(folderPath))
                {
                    response = _fileManager.ExecuteCommunicationRequest(this, folderPath);
                }
            }

            return response;
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.OPEN_DIRECTORY;
            }
        }
    }
}
