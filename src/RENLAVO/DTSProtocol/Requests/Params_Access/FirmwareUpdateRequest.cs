/*
 * Sends a firmware update block to the drive through service 0x19/0x01 and waits for its outcome.
 * The encoder forwards the single byte-array argument as payload when a session is open. When the
 * drive reports done, the decoder returns { true, data section } at once. When it reports pending
 * or error, the decoder takes the specific service result as an asynchronous service id. It then
 * polls the owning protocol's GetAsyncServiceStatus request until a final status arrives or about
 * 30 seconds pass.
 */
using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;
using System.Threading;

namespace RENLAVO.DTSProtocol.Requests.Params_Access
{
    /// <summary>
    /// Drive Transport protocol: send FirmwareUpdateRequest to the drive
    /// </summary>
    public class FirmwareUpdateRequest : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;

        private const byte ServiceID = 0x19;
        private const byte ServiceSubCode = 0x01;
        private const string RequestId = "FirmwareUpdate";
        /// <summary>
        /// Polling budget in milliseconds, measured against Environment.TickCount; WaitTime is the
        /// pause after a poll that returned null.
        /// </summary>
        private const int Timeout = 30000;
        private const int WaitTime = 100;

        #endregion

        #region Constructor
        /// <summary>
        /// FirmwareUpdateRequest constructor
        /// </summary>
        /// <param name="ownerProtocol">DTSProtocol object that own the request</param>
        /// <param name="kernel">IKernel implementation</param>
        public FirmwareUpdateRequest(IKernel kernel,DTSProtocol ownerProtocol)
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
                if (this._dtsProtocol.SessionOpen)
                {
                    Requester requester = _dtsProtocol.RequesterId;
                    // A non-byte-array argument becomes null through 'as' and is passed to the
                    // encoder as such.
                    byte[] buff = arguments[0] as byte[];
                    byte sessionId = _dtsProtocol.GetSessionId();
                    var buffer = DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(ServiceID, ServiceSubCode, buff, sessionId,0x00, requester);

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
            byte[] Data = null;
            object[] result = null;

            if (response != null)
            {
                ExecuteServiceResult dtRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);
                if (dtRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE)
                {
                    if (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE)
                    {
                        Data = new byte[0];
                        Data = dtRes.specificDataSection;
                        result = new object[] { true, Data };
                    }
                    else if ((dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_ERROR) || (dtRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_PENDING))
                    {
                        // Use asynchronous call to get save result
                        byte asyncServiceId = dtRes.specificServiceResult;
                        object[] asyncRes = null;
                        int timeLeft = Timeout;
                        // The start tick is taken once and timeLeft is recomputed from it on each
                        // pass, so time spent inside the poll counts against the budget. Example:
                        // if polls keep returning null, each pass sleeps 100 ms, and the loop
                        // gives up after roughly 300 passes.
                        int tickCount = Environment.TickCount;

                        while (true)
                        {
                            asyncRes = _dtsProtocol.ExecuteCommunicationRequest("GetAsyncServiceStatus", new object[] { ServiceID, ServiceSubCode, asyncServiceId });
                            timeLeft = Timeout - (Environment.TickCount - tickCount);
                            if (asyncRes == null)
                            {
                                System.Threading.Thread.Sleep(WaitTime);
                            }
                            // The timeout check comes after the sleep and before the status
                            // checks. Once the deadline passes, the loop ends and the last reply,
                            // null or not, becomes the result.
                            if (timeLeft < 0)
                            {
                                break;
                            }
                            if (asyncRes != null)
                            {
                                // A non-null reply whose first element is error or pending
                                // restarts the loop at once to poll again. That first element must
                                // be an eServiceStatusResult, or the cast throws.
                                if ((eServiceStatusResult)asyncRes[0] == eServiceStatusResult.DTSERVICE_STATUS_RESULT_ERROR)
                                {
                                    continue;
                                }
                                else if ((eServiceStatusResult)asyncRes[0] == eServiceStatusResult.DTSERVICE_STATUS_RESULT_PENDING)
                                {
                                    continue;
                                }
                            }
                            // Any other non-null status ends polling.
                            if (asyncRes != null)
                            {
                                break;
                            }
                        }
                        // The async path returns the GetAsyncServiceStatus array itself, not {
                        // true, data }, so callers get a different shape than in the immediate
                        // done case. On timeout this is the last reply, possibly null.
                        result = (object[])asyncRes;
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
