/*
 * Builds and checks the DTS heartbeat frame. Execute hands the request to its owner's SendData.
 * Encoding uses the protocol's current session id and requester identity. Decoding turns the
 * response code into a result: an empty array on success, or null otherwise.
 */
using ArchitectureLayer.Architecture;
using DD.ProtMgr.Communication;
using DriveTransportServices.DriveTransportTypes;
using DriveTransportServices;

namespace RENLAVO.DTSProtocol.Requests
{
    public class HeartBeatRequest : Request
    {
        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "HeartBeat";

        public HeartBeatRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel)
        {
            _dtsProtocol = ownerProtocol;
        }

        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }


        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            Requester requesterId = _dtsProtocol.RequesterId;
            // The middle argument is always 0, and the call arguments are ignored.
            return DriveTransportServices.DriveTransportServices.EncodeHeatBeatInNativeFormat(_dtsProtocol.GetSessionId(),
                                                                            0,
                                                                            requesterId);
        }
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] parameters = new object[] {};
            var responseCode = DriveTransportServices.DriveTransportServices.DecodeHeartBeatFromNativeFormat(response);  
            // Callers tell success from failure by null versus an empty array, because a
            // successful heartbeat carries no data.
            if (responseCode != eResponseCode.Ok)
            {
                return null;
            }
            return parameters;
            
        }

    }
}
