/*
 * Sends the master/slave monitor command as a DTS execute-service request and returns the specific
 * data section when the service reports Done. Encoding needs an open session, and decoding yields
 * a result only for an Ok response whose status is Done.
 */
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Communication;
using DriveTransportServices.DriveTransportTypes;
using DriveTransportServices;

namespace RENLAVO.DTSProtocol.src.Requests.MasterSlave_Access{
    public class MSMonitorRequest : Request
    {
        private readonly DTSProtocol _dtsProtocol;

        private const string RequestId = "MSMonitor";
        public MSMonitorRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel)
        {
            _dtsProtocol = ownerProtocol;
        }

        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        private const byte ServiceID = 0x23;
        private const byte ServiceSubCode = 0x10;

        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            // Needs exactly one argument, and it must be a boxed byte. A boxed int or another type
            // makes the unboxing cast throw.
            if (arguments != null && arguments.Length == 1)
            {
                byte testLoopcode = (byte) arguments[0];
                byte[] argument = new byte[1];
                argument[0] = testLoopcode;
                // Returns null instead of a frame when no session is open, and also when the
                // argument count is wrong.
                if (_dtsProtocol.SessionOpen)
                {
                    var requesterId = _dtsProtocol.RequesterId;
                    var sessionId = _dtsProtocol.GetSessionId();

                    return DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID,
                                        ServiceSubCode, argument, sessionId, 0x00, requesterId);
                }
                else
                    return null;
            }
            else
                return null;
        }

        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] parameters = null;
            if (response != null)
            {
                var msMonitorResponse = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);
                // The nested if has no braces. Any other response code or service status, or a
                // null response, leaves parameters null.
                if (msMonitorResponse.responseCode == eResponseCode.Ok)

                    if (msMonitorResponse.serviceStatus == eServiceStatusResult.Done)
                    {
                        byte[] data = msMonitorResponse.specificDataSection;
                        // The leading true marks success, and the second element is the raw
                        // specific data section.
                        parameters = new object[] { true, data };
                    }
            }
            return parameters;
        }
    }
}
