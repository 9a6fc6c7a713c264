/*
 * Defines the close-file request, which narrows Execute to a single handle so that only a
 * HandleFID reaches the file manager and any other input produces a null result.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using RENLAVO.DTSProtocol;

namespace FMP.FileTransfert
{
    public class CloseFile : FMPRequest
    {
        private const string RequestId= "CloseFile";
  
        public CloseFile(IKernel kernel, DTSProtocol ownerProtocol, Manager.FileManager fileManager)
            : base(RequestId, ownerProtocol, kernel, fileManager)
        {
            
        }

        /// <summary>
        /// Only the first argument is used and any later ones are dropped. A null or empty argument
        /// list, or a first argument that is not a HandleFID, returns null without calling the file
        /// manager.
        /// </summary>
        public override object[] Execute(params object[] arguments)
        {
            object[] response = null;

            if ((arguments != null) && (arguments.Length > 0))
            {
                HandleFID handle = arguments[0] as HandleFID;

                if (handle != null)
                {
                    response = _fileManager.ExecuteCommunicationRequest(this, handle);
                }
            }

            return response;
        }

        public override FileManagerRequest RequestType
        {
            get
            {
                return FileManagerRequest.CLOSE_FILE;
            }
        }
    }
}
