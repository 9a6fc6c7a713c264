using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Params_Access
{
    /// <summary>
    /// Class for requesting a device visual localization.
    /// </summary>
    internal class DeviceVisualLocalizationRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "DeviceVisualLocalization";

        private const byte CommandCode = 0x04;

        private const byte WriteSubCode = 0x03;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds a request used to execute a visual localization command on the drive.
        /// </summary>
        /// <param name="kernel">IKernel implementation</param>
        /// <param name="ownerProtocol">Reference on the protocol object</param>
        public DeviceVisualLocalizationRequest(IKernel kernel,DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel) 
        {
            _dtsProtocol = ownerProtocol;
        }
        #endregion
        #region Interface Methods


        /// <summary>
        /// Execute the request DEVICE_VISUAL_LOCALIZATION_REQUEST synchronously.
        /// </summary>
        /// <param name="arguments">Parameter required by the request.</param>
        /// <returns>Array of objects filled by the request.</returns>
        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>
        /// Sends no payload and does not check SessionOpen, unlike the session-checked requests,
        /// and ignores its arguments.
        /// </summary>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            var data = new byte[0];
            var requester = _dtsProtocol.RequesterId;

            var sessionId = _dtsProtocol.GetSessionId();
            return DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(CommandCode, WriteSubCode, data,
                                                           sessionId, 0x00, requester);                                           
        }

        /// <summary>
        /// A null response is not checked here; the result is [true] only for a positive reply with
        /// status done.
        /// </summary>
        public override Object[] DecodeFromNativeFormat(byte[] response)
        {
            var returnVal = new Object[] { false };
            var executeServRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

            if (executeServRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE
                && executeServRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE)
            {
               returnVal[0] = true;
            }
            return returnVal;
        }
        #endregion
    }
}
