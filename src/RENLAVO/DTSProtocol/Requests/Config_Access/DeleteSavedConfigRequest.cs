/*
 * Encodes and decodes the drive transport request that deletes saved configuration, selected by
 * six boolean flags packed into two bytes. Execute routes through the owning protocol's SendData.
 * EncodeInNativeFormat checks the argument count, builds the flag bytes and then needs an open
 * session, returning null otherwise. DecodeFromNativeFormat returns { true, specificDataSection }
 * only for a positive, done response with specific result 0x01, and null in every other case.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Config_Access
{
    /// <summary>
    /// Drive Transport protocol: send DeleteSavedConfigRequest to the drive
    /// </summary>
    public class DeleteSavedConfigRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;

        private const byte ServiceID = 0x09;
        private const byte ServiceSubCode = 0xA3;
        private const string RequestId = "DeleteSavedConfig";
        

        #endregion

        #region Constructor
        /// <summary>
        /// DeleteSavedConfigRequest constructor
        /// </summary>
        /// <param name="kernel">IKernel implementation</param>
        /// <param name="ownerProtocol">DTSProtocol object that own the request</param>
        public DeleteSavedConfigRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
            // Exactly six arguments are required; any other count, or a null array, gives null.
            // Each element is cast with (bool), so a null or non-bool element throws rather than
            // returning null.
            if (arguments != null && arguments.Length == 6)
            {
                bool f1 = (bool)arguments[0];
                bool f2 = (bool)arguments[1];
                bool f3 = (bool)arguments[2];
                bool f4 = (bool)arguments[3];
                bool f5 = (bool)arguments[4];
                bool f6 = (bool)arguments[5];

                // The flags map to bits: f1 and f2 to bits 0 and 1 of data[0], f3 to f6 to bits 0
                // to 3 of data[1]. Each flag adds a distinct power of two to a zeroed byte, so the
                // sums never carry. Example: f1, f3 and f6 true give data[0] = 0x01 and data[1] =
                // 0x09.
                byte[] data = new byte[2];

                data[0] = 0x00;
                data[1] = 0x00;

                if (f1)
                    data[0] += 0x01;
                if (f2)
                    data[0] += 0x02;
                if (f3)
                    data[1] += 0x01;
                if (f4)
                    data[1] += 0x02;
                if (f5)
                    data[1] += 0x04;
                if (f6)
                    data[1] += 0x08;
                
                // The session is checked only after the flags are packed, so bad argument types
                // throw before session state is read.
                if (_dtsProtocol.SessionOpen)
                {
                    Requester requester = _dtsProtocol.RequesterId;
                    byte sessionId = _dtsProtocol.GetSessionId();
                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode,
                                                                         data, sessionId, 0x00, requester);
                    return buffer;
                }
                return null;
            }
            return null;
                                                                      
                                                                 
        }

        public override Object[] DecodeFromNativeFormat(byte[] response)
        {
            byte[] Data = null;
            object[] result = null;

            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);
                if (dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE)
                {
                    if (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE
                        && dtRes.specificServiceResult == 0x01)
                    {
                        Data = new byte[0];
                        // The returned payload is the decoder's specificDataSection as is, which
                        // the caller receives as the second element next to true.
                        Data = dtRes.specificDataSection;
                        result = new object[] { true, Data };
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
