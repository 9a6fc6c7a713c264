/*
 * Encodes the safety module unlock request 0x24/0x02, whose payload is a single password encrypted
 * with the session id, and decodes the reply into a success flag and error detail. Its encoding
 * follows LockUnlockRequest and returns null without exactly one argument or an open session. Its
 * decoder uses the two-element form of the other safety module requests.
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
    /// Drive Transport protocol: send Lock/Unlock command to the drive.
    /// </summary>
    public class SafetyUnlockRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "SafetyLockUnlock";

        /// <summary>
        /// Protected instance fields, so derived classes can reassign the service id and subcode.
        /// </summary>
        protected Byte ServiceID = 0x24; //36
        protected Byte ServiceSubCode = 0x02;

        #endregion

        #region Constructor
        /// <summary>
        /// Lock/Unlock request constructor
        /// </summary>
        /// <param name="kernel">Kernel for referencing</param>
        /// <param name="ownerProtocol">DTS Protocol object that own the request</param>
        public SafetyUnlockRequest(IKernel kernel,DTSProtocol ownerProtocol)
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
                // 'as' turns a non-string argument into null, which is passed on to
                // EncryptPassword.
                string password = arguments[0] as string;
                Requester requester = _dtsProtocol.RequesterId;
                if (_dtsProtocol.SessionOpen)
                {
                    byte sessionId = _dtsProtocol.GetSessionId();
                    // EncryptPassword takes the session id, so it is called only after the session
                    // check has passed.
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

                // Built for any non-null response. Element 0 is the positive-response flag, and
                // element 1 is the specific service result when the status is error, otherwise
                // null.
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
