/*
 * Sends a new safety module password through service 0x24/0x01 and reports the outcome. Encoding
 * matches PasswordConfigurationRequest apart from the service id: two string arguments and the
 * session id go through GetEncryptedPwd, and the result becomes the payload. It returns null when
 * the argument count is not two or no session is open. The decoder differs from that class: it
 * returns a two-element array with the positive-response flag and, when the service status is
 * error, the specific service result.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol.src.Requests.Protection_Access;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.SafetyModule_Access
{
    /// <summary>
    /// Drive Transport protocol: send SafetyPasswordConfigurationRequest to the drive
    /// </summary>
    public class SafetyPasswordConfigurationRequest : Request
    {
        #region Fields

        private const string RequestId = "ConfigureSafetyPassword";
        private readonly DTSProtocol _dtsProtocol;


        /// <summary>
        /// Protected instance fields, so derived classes can reassign the service id and subcode.
        /// </summary>
        protected Byte ServiceID = 0x24; //0x24 safety module and 0x16 Dinactive message
        protected Byte ServiceSubCode = 0x01;


        #endregion

        #region Constructor
        /// <summary>
        /// Safety Passord configuration request constructor
        /// </summary>
        /// <param name="ownerProtocol">DTSProtocol object that own the request</param>
        /// <param name="kernel">IKernel implementation</param>
        public SafetyPasswordConfigurationRequest(IKernel kernel,DTSProtocol ownerProtocol)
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
                // The count check comes first; session state is read only when there are exactly
                // two arguments.
                if (this._dtsProtocol.SessionOpen)
                {
                    Requester requester = _dtsProtocol.RequesterId;
                    // Values are read with 'as', so non-string arguments are handed on as null.
                    string password = arguments[0] as string;
                    string passwordConfirmation = arguments[1] as string;
                    
                    byte sessionId = _dtsProtocol.GetSessionId();

                    var encryptedPwd = PasswordEncryptionUtility.GetEncryptedPwd(password, passwordConfirmation, sessionId);

                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode, encryptedPwd, sessionId,  0x00, requester);

                    return buffer;
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public override Object[] DecodeFromNativeFormat(byte[] response)
        {

            Object[] retVals = null;
            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

                // A null response returns null; any other response gets both elements, the second
                // left null unless the status is error.
                retVals = new Object[2];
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
