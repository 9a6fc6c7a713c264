/*
 * Encodes the lock/unlock request 0x16/0x02, whose payload is the password encrypted with the
 * current session id, and maps the drive's reply to a single boolean. The encoder needs exactly
 * one argument and an open session and returns null otherwise. The decoder returns { true } for a
 * positive response code and { false } for any other, with null only when the response itself is
 * null.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.DTSProtocol.src.Requests.Protection_Access;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Protection_Access
{
    /// <summary>
    /// Drive Transport protocol: send Lock/Unlock command to the drive.
    /// </summary>
    public class LockUnlockRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "LockUnlock";

        /// <summary>
        /// Protected instance fields rather than constants, so derived classes can reassign the
        /// service id and subcode.
        /// </summary>
        protected Byte ServiceID = 0x16;
        protected Byte ServiceSubCode = 0x02;

        #endregion

        #region Constructor
        /// <summary>
        /// Lock/Unlock request constructor
        /// </summary>
        /// <param name="kernel">Kernel for referencing</param>
        /// <param name="ownerProtocol">DTS Protocol object that own the request</param>
        public LockUnlockRequest(IKernel kernel,DTSProtocol ownerProtocol)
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
            if (arguments != null && arguments.Length == 1)
            {
                // A non-string argument becomes null through 'as' and is handed on to the
                // encryption helper.
                string password = arguments[0] as string;
                Requester requester = _dtsProtocol.RequesterId;
                if (_dtsProtocol.SessionOpen)
                {
                    byte sessionId = _dtsProtocol.GetSessionId();
                    // The session id is read before this call because EncryptPassword takes it as
                    // an input alongside the password.
                    byte[] encryptedUserPwd = PasswordEncryptionUtility.EncryptPassword(password, sessionId);
                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode, encryptedUserPwd, sessionId, 0x00, requester);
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
                // Only the response code is checked; the service status and specific result are
                // not inspected.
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
