/*
 * Builds the safety module validation request 0x24/0x03, which carries two 16-bit values, and
 * returns the drive's verdict with any error detail. The encoder parses both arguments through
 * their string forms and writes each one low byte first into a four-byte payload. It needs an open
 * session and returns null otherwise. The decoder returns a two-element array: whether the
 * response code was positive, and the specific service result when the service status is error.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.SafetyModule_Access
{
    /// <summary>
    /// Drive Transport protocol
    /// Request SafetyConfigurationValidation
    /// </summary>
    public class SafetyConfigurationValidation : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "SafetyValidation";

        protected Byte ServiceID = 0x24; //36
        protected Byte ServiceSubCode = 0x03;

        #endregion

        #region Constructor
        /// <summary>
        /// Builds a request used to validate the safety configuration of the drive.
        /// </summary>
        /// <param name="ownerProtocol">Reference on the protocol object</param>
        /// <param name="kernel">IKernel implementation</param>
        public SafetyConfigurationValidation(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel) 
        {
            _dtsProtocol = ownerProtocol;
        }
        #endregion
        #region Interface Methods

        public override object[] Execute(params object[] arguments)
        {
            object[] res = requestOwner.SendData(this, arguments);
            return res;

        }
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            if (arguments != null && arguments.Length == 2)
            {
                ushort confPos, valPos;
                Requester requester = _dtsProtocol.RequesterId;
                // The session check runs first, so parsing happens only with an open session. Each
                // argument is turned into text with ToString, so a null element throws there.
                // Values such as 12 or "12" both parse, while "-1" or "70000" fail and give null.
                if (_dtsProtocol.SessionOpen
                   && ushort.TryParse(arguments[0].ToString(), out confPos)
                   && ushort.TryParse(arguments[1].ToString(), out valPos))
                {
                    byte sessionId = _dtsProtocol.GetSessionId();
                    byte[] data = new byte[4];
                    // Byte order here is low byte first, the reverse of the fault code in
                    // ExecuteManualFdrRequest. Example: confPos 0x1234 and valPos 0x0001 give the
                    // bytes 34 12 01 00.
                    data[0] = Utilities.GetLeastSignificantByte(confPos);
                    data[1] = Utilities.GetMostSignificantByte(confPos);
                    data[2] = Utilities.GetLeastSignificantByte(valPos);
                    data[3] = Utilities.GetMostSignificantByte(valPos);
                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode, data, sessionId, 0x00, requester);

                    return buffer;
                }
                return null;
            }
            return null;
        }

        public override Object[] DecodeFromNativeFormat(byte[] response)
        {

            Object[] retVals = null;
            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

                // The array is created for any non-null response; the second element stays null
                // unless the status is error.
                retVals = new Object[2];
                // The two elements are filled independently, so a positive response code can come
                // with an error status and its specific result.
                retVals[0] = dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE;

                if (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_ERROR)
                {
                    retVals[1] = dtRes.specificServiceResult;
                }
            }
            return retVals;
        }



        #endregion

    }
}
