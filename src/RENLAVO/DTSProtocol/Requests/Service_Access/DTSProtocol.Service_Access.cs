/*
 * Builds and reads GetServiceStatus telegrams that poll the drive about a service run earlier,
 * using the owning DTSProtocol for the session id and requester. EncodeInNativeFormat takes the
 * code, sub-code and service id of that service, and builds nothing while no session is open.
 * DecodeFromNativeFormat turns the decoded reply into a pair of service status and its specific
 * data section.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices.DriveTransportTypes;


namespace RENLAVO.DTSProtocol.Requests.Service_Access
{
    /// <summary>
    /// Get the status of the service last executed.
    /// </summary>
    public class GetAsyncServiceStatus : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "GetAsyncServiceStatus";

        /// <summary>
        /// serviceID
        /// </summary>
        private const byte ServiceID = 0x0c;

        /// <summary>
        /// serviceSubCode
        /// </summary>
        private const byte ServiceSubCode = 0x00;

        public GetAsyncServiceStatus(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel)
        {
            this._dtsProtocol = ownerProtocol;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>
        /// DecodeFromNativeFormat
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            byte[] dataSection = null;
            object[] result = null;
            // A null response, or a reply whose response code is not AllOK, yields null rather
            // than an array, so callers must check for null before reading the status.
            if (response != null)
            {
                ExecuteServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeGetServiceStatusFromNativeFormat(response);
                if (resultData.responseCode == eResponseCode.AllOK)
                {
                    dataSection = new byte[0];
                    dataSection = resultData.specificDataSection;
                    if (resultData.serviceStatus == eServiceStatusResult.ServiceInProgress)
                    {
                        dataSection = new byte[0];
                        dataSection = resultData.specificDataSection;
                    }
                    if (resultData.serviceStatus == eServiceStatusResult.ServiceRejected)
                    {
                        dataSection = new byte[0];
                        dataSection = resultData.specificDataSection;
                    }
                    // The array holds the eServiceStatusResult at index 0 and the data section,
                    // which may be null, at index 1.
                    result = new object[] { resultData.serviceStatus, dataSection };
                }


            }
            return result;
        }

        /// <summary>
        /// EncodeInNativeFormat
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {

            // Exactly three arguments are expected, and each is unboxed with a direct byte cast,
            // so a boxed int or other type throws InvalidCastException instead of being converted.
            if (arguments != null && arguments.Length == 3)
            {
                // Without an open session no frame is built and null is returned.
                if (!this._dtsProtocol.SessionOpen)
                {
                    return null;
                }

                byte code = (byte)arguments[0];
                byte subCode = (byte)arguments[1];
                // The argument order is code, sub-code, then the id of the service being polled,
                // matching the encoder's parameter order.
                byte serviceId = (byte)arguments[2];
                byte sessionId = this._dtsProtocol.GetSessionId();

                Requester requester = this._dtsProtocol.RequesterId;
                return DriveTransportServices.DriveTransportServices.EncodeGetServiceStatusInNativeFormat(code, subCode, serviceId, sessionId, 0, requester);
            }
            else
            {
                return null;
            }
        }
    }
}
