/*
 * Encodes the password configuration request 0x16/0x01 and reports whether the drive accepted it.
 * The encoder combines a password and its confirmation with the session id through
 * PasswordEncryptionUtility.GetEncryptedPwd and sends the result as payload. It returns null
 * without two arguments or an open session. The decoder yields { true } on a positive response
 * code, { false } otherwise, and null only for a null response.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;
using RENLAVO.DTSProtocol.src.Requests.Protection_Access;

namespace RENLAVO.DTSProtocol.Requests.Protection_Access
{
    /// <summary>
    /// Drive Transport protocol: send PasswordConfigurationRequest to the drive
    /// </summary>
    public class PasswordConfigurationRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "ConfigurePassword";

        /// <summary>
        /// Protected instance fields, so derived classes can reassign the service id and subcode.
        /// </summary>
        protected Byte ServiceID = 0x16;
        protected Byte ServiceSubCode = 0x01;


        #endregion

        #region Constructor
        /// <summary>
        /// Password configuration request constructor
        /// </summary>
        /// <param name="ownerProtocol">DTSProtocol object that own the request</param>
        /// <param name="kernel">IKernel implementation</param>
        public PasswordConfigurationRequest(IKernel kernel,DTSProtocol ownerProtocol)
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
            // The count check runs before the session check; both must pass, and either failing
            // gives null rather than throwing.
            if (arguments != null && arguments.Length == 2)
            {
                if (this._dtsProtocol.SessionOpen)
                {
                    Requester requester = _dtsProtocol.RequesterId;
                    // Both values are read with 'as', so non-string arguments reach
                    // GetEncryptedPwd as null.
                    string password = arguments[0] as string;
                    string passwordConfirmation = arguments[1] as string;
                    
                    byte sessionId = _dtsProtocol.GetSessionId();

                    // The two strings are not compared in this method; both go to GetEncryptedPwd
                    // together with the session id.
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
                // Only the response code decides the result; service status and specific result
                // are ignored.
                if (dtRes.responseCode != eResponseCode.DTRESPCODE_POSITIVE_RESPONSE)
                    retVals = new Object[] { false };
                else
                    retVals = new Object[] { true };
            }
            return retVals;
        }


        #endregion

    }
}
