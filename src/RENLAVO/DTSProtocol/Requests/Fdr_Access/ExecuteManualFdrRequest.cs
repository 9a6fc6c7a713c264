/*
 * Builds the ExecuteManualFdr drive transport request, service 0x03/0x30, for a given fault code,
 * and interprets its reply. The encoder expects two arguments: a fault code given as a decimal
 * string and a boolean flag, packed into three payload bytes. It returns null for a wrong count,
 * an unparsable code or a closed session. The decoder returns { true, data section } only for a
 * positive, done response whose specific result is 0x01, and null otherwise.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Fdr_Access
{
    /// <summary>
    /// Drive Transport protocol: send ExecuteManualFdrRequest to the drive
    /// </summary>
    public class ExecuteManualFdrRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "ExecuteManualFdr";

        private const Byte Code = 0x03;
        private const byte SubCOde = 0x30;

        #endregion

        #region Constructor
        /// <summary>
        /// ExecuteManualFdrRequest request constructor
        /// </summary>
        /// <param name="ownerProtocol">Drive Transport object that own the request</param>
        /// <param name="kernel">IKernel implementation</param>
        public ExecuteManualFdrRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
                ushort FaultCode = 0;
                // The code must arrive as a string. A non-string argument becomes null through
                // 'as' and fails TryParse, as does text outside 0 to 65535 such as "70000", and
                // the method then returns null.
                if (!ushort.TryParse(arguments[0] as string, out FaultCode))
                {
                    return null;
                }
                // Unlike the first argument, this one is cast directly, so a null or non-bool
                // value throws.
                bool actFaultTarget = (bool)arguments[1];

                byte[] data = new byte[3];

                // Fault code ID follows network byte order
                data[0] = Utilities.GetMostSignificantByte(FaultCode);
                // Example: "513" parses to 0x0201, giving data[0] = 0x02 and data[1] = 0x01.
                data[1] = Utilities.GetLeastSignificantByte(FaultCode);
                
                
                if (actFaultTarget)
                {
                    // The byte stays zero when the flag is false, because a new byte array is
                    // zero-filled; true sets it to 0x01.
                    data[2] = 0x01;
                }
                if(_dtsProtocol.SessionOpen)
                {
                    Requester requester = _dtsProtocol.RequesterId;
                    byte sessionId = _dtsProtocol.GetSessionId();    
                    
                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(Code, SubCOde, data, sessionId, 0x00, requester);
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
            // Any failed check, including a null response, returns null rather than a false
            // result.
            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);
                if (dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE)
                {
                    if (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE
                        && dtRes.specificServiceResult == 0x01)
                    {
                        Data = new byte[0];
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
