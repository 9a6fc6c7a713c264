/*
 * Builds the safety module confirmation request 0x24/0x04, which carries one 16-bit configuration
 * value, and reports the result in the same two-element form as the validation request. The
 * encoder requires one argument, an open session and a value that parses as a ushort from its
 * string form, and returns null otherwise. The decoder returns whether the response code was
 * positive, plus the specific service result when the service status is error.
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
    /// Request SafetyConfirmConfiguration
    /// </summary>
    public class SafetyConfirmConfiguration : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "ConfirmSafetyConfiguration";

        protected Byte ServiceID = 0x24; //36
        protected Byte ServiceSubCode = 0x4;

        #endregion

        #region Constructor
        /// <summary>
        /// Builds a request used to confirm the safety configuration of the drive.
        /// </summary>
        /// <param name="ownerProtocol">Reference on the protocol object</param>
        /// <param name="kernel">IKernel implementation</param>
        public SafetyConfirmConfiguration(IKernel kernel, DTSProtocol ownerProtocol)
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
                ushort confPos;                          
                    
                Requester requester = _dtsProtocol.RequesterId;
                
                // Parsing goes through ToString, so the int 5 and the string "5" both work, while
                // "-1" gives null. With the session open, a null element throws.
                if (_dtsProtocol.SessionOpen
                   && ushort.TryParse(arguments[0].ToString(), out confPos))
                {
                        byte sessionId = _dtsProtocol.GetSessionId();
                        // The payload is four bytes although only the first two are written; bytes
                        // 2 and 3 stay zero because new arrays are zero-filled. Example: confPos
                        // 0x0102 gives 02 01 00 00.
                        byte[] data = new byte[4];
                        data[0] = Utilities.GetLeastSignificantByte(confPos);
                        data[1] = Utilities.GetMostSignificantByte(confPos);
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

                // Created for any non-null response; a null response returns null.
                retVals = new Object[2];
                retVals[0] = dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE;

                // The second element stays null unless the status is error, independent of the
                // response code in the first.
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
