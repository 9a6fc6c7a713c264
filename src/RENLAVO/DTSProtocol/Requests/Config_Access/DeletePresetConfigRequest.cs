/*
 * Builds and interprets the drive transport message that deletes a preset configuration. The
 * request carries no payload of its own, only service 0x09/0xA4 plus the session id and requester
 * taken from the owning protocol. EncodeInNativeFormat yields null when no session is open.
 * DecodeFromNativeFormat turns a positive, done response with specific result 0x01 into { true }
 * and anything else into null.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Config_Access
{
    /// <summary>
    /// Drive Transport protocol: send DeletePresetConfigRequest to the drive
    /// </summary>
    public class DeletePresetConfigRequest : Request
    {
        #region Fields

        /// <summary>
        /// Owning protocol, kept with its concrete type so encoding can read SessionOpen,
        /// RequesterId and the session id; the same object is passed to the base as requestOwner.
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        private const byte ServiceID = 0x09;
        private const byte ServiceSubCode = 0xA4;
        private const string RequestId = "DeletePresetConfig";

        #endregion

        #region Constructor
        /// <summary>
        /// DeletePresetConfigRequest constructor
        /// </summary>
        /// <param name="kernel">IKernel implementation</param>
        /// <param name="ownerProtocol">DTSProtocol object that own the request</param>
        public DeletePresetConfigRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel) 
        {
            _dtsProtocol = ownerProtocol;
        }
        #endregion
        #region Interface Methods

        /// <summary>
        /// Hands this request and its arguments to the owner's SendData and returns that result
        /// unchanged; the encoder ignores the arguments.
        /// </summary>
        public override object[] Execute(params object[] arguments)
        {
            object[] res = requestOwner.SendData(this, arguments);
            return res;

        }
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            if(this._dtsProtocol.SessionOpen)
            {
                Requester requester = _dtsProtocol.RequesterId;
                byte sessionId = _dtsProtocol.GetSessionId();
                // The overload without a data array is used, so the frame holds no
                // service-specific bytes; the 0x00 argument is passed through as is.
                var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode, sessionId, 0x00, requester);

                return buffer;
            }
            else
            {
                return null;
            }
        }

        public override Object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            // A null response, a non-positive response code, a status other than done or a
            // specific result other than 0x01 all leave result null, so callers see failure as
            // null rather than false.
            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);
                if (dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE)
                {
                    if (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE
                        && dtRes.specificServiceResult == 0x01)
                    {
                        result = new object[] { true };
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
