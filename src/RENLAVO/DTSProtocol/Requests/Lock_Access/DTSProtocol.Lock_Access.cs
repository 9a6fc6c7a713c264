using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;


namespace RENLAVO.DTSProtocol.Requests.Lock_Access
{
    /// <summary>
    /// Request to Get the status  on the DTS
    /// </summary>
    public class GetCommandStatusRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "GetCommandStatus";

        /// <summary>
        /// commandCode
        /// </summary>
        private const byte CommandCode = 0x01;

        /// <summary>
        /// lockSubCOde
        /// </summary>
        private const byte LockSubCOde = 0x01;

        public GetCommandStatusRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
        /// EncodeInNativeFormat
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = this._dtsProtocol.RequesterId;
            byte sessionId = this._dtsProtocol.GetSessionId();

            return DriveTransportServices.DriveTransportServices.EncodeGetServiceStatusInNativeFormat(CommandCode, LockSubCOde, 0, sessionId, 0, requester);
        }

        /// <summary>
        /// DecodeFromNativeFormat
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ExecuteServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeGetServiceStatusFromNativeFormat(response);

            if (resultData.responseCode == eResponseCode.AllOK)
            {
                // Success means the status equals the enum's default value, i.e. its zero member;
                // any other status gives { false }, and a non-AllOK response gives null.
                if (resultData.serviceStatus == default(eServiceStatusResult))
                {
                    result = new object[] { true };
                }
                else
                {
                    result = new object[] { false };
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Request to lock the DTS
    /// </summary>
    internal class LockDeviceRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "LockDevice";

        /// <summary>
        /// commandCode
        /// </summary>
        private const byte CommandCode = 0x01;

        /// <summary>
        /// lockSubCOde
        /// </summary>
        private const byte LockSubCOde = 0x01;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="ownerProtocol"></param>
        public LockDeviceRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
            return this.requestOwner.SendData(this, arguments);
        }

        /// <summary>
        /// Encodes the request written in the arguments using this request native format
        /// </summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = this._dtsProtocol.RequesterId;
            byte sessionId = this._dtsProtocol.GetSessionId();

            return DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(CommandCode, LockSubCOde, new byte[] { 0x01 }, sessionId, 0, requester);
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed and the answer is stored in the second 
        /// return value or if an error occured a byte array of one element with the value set to false
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ExecuteServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

            if (resultData.responseCode == eResponseCode.AllOK)
            {
                // ServiceFinished with a nonzero specific result sets nothing, so null is
                // returned; null is also returned for non-AllOK responses.
                if (resultData.serviceStatus == eServiceStatusResult.ServiceFinished)
                {
                    if (resultData.specificServiceResult == 0)
                    {
                        result = new object[] { true};
                    }
                }
                else
                {
                    result = new object[] { false };
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Request toUnlock the DTS
    /// </summary>
    internal class UnlockDeviceRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "UnlockDevice";
        /// <summary>
        /// commandCode
        /// </summary>
        private const byte CommandCode = 0x01;
        /// <summary>
        /// lockSubCOde
        /// </summary>
        private const byte LockSubCOde = 0x01;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="ownerProtocol"></param>
        public UnlockDeviceRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
        /// Encodes the request written in the arguments using this request native format
        /// </summary>
        /// <param name="arguments"> The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured</returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = this._dtsProtocol.RequesterId;
            byte sessionId = this._dtsProtocol.GetSessionId();

            // A one-byte section holding 0x00 selects unlock; the same code and subcode with 0x01
            // lock.
            return DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(CommandCode, LockSubCOde, new byte[1], sessionId, 0, requester);
        }

        /// <summary>
        /// Decodes the response telegram written in this request native format
        /// </summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed and the answer is stored in the second return value 
        /// or if an error occured a byte array of one element with the value set to false
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ExecuteServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

            if (resultData.responseCode == eResponseCode.AllOK)
            {
                if (resultData.serviceStatus == eServiceStatusResult.ServiceFinished)
                {
                    if (resultData.specificServiceResult == 0)
                    {
                        result = new object[] { true };
                    }
                    else
                    {
                        result = new object[] { false };
                    }
                }
                else
                {
                    result = new object[] { false };
                }
            }
            else
            {
                result = new object[] { false };
            }

            return result;
        }
    }
}
