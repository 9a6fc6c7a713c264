using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

// ReSharper disable once CheckNamespace
namespace RENLAVO.DTSProtocol.Requests.Session_Access
{
    /// <summary>
    /// Request to close the sesstion on a DTS
    /// </summary>
    internal class CloseSessionRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "CloseSession";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="ownerProtocol"></param>
        public CloseSessionRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel)
        {
            this._dtsProtocol = ownerProtocol;
        }

        /// <summary>
        /// Checks if timeout is not reached and executes request.
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
            // If the session has already timed out, no telegram is sent; the local state is reset
            // and null is returned, so callers get null instead of { true }.
            if (_dtsProtocol.IsAlReadyInTimeOut())
            {
                //set sessionId to zero
                this._dtsProtocol.SetSessionId(0);
                this._dtsProtocol.SessionOpen = false;
                //stop heartbeat Task
                _dtsProtocol.StopHeartBeatSevice();

                return null;
            }
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            byte sessionId = this._dtsProtocol.GetSessionId();
            Requester requester = this._dtsProtocol.RequesterId;
            return DriveTransportServices.DriveTransportServices.EncodeCloseSessionInNativeFormat(sessionId, 0, requester);
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed
        /// or false
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            // The decoded content is ignored: any response, including one with an error code,
            // resets the session and reports { true }.
            DriveTransportServices.DriveTransportServices.DecodeCloseSessionFomNativeFormat(response);
            //set sessionId to zero
            this._dtsProtocol.SetSessionId(0);
            this._dtsProtocol.SessionOpen = false;
            //stop heartbeat Task
            this._dtsProtocol.StopHeartBeatSevice();
            return new object[1] { true };
        }
    }


    /// <summary>
    /// Request session info on the DTS
    /// </summary>
    internal class GetSessionInfoRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "GetSessionInfo";

        public GetSessionInfoRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel)
        {
            this._dtsProtocol = ownerProtocol;
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            byte sessionId = this._dtsProtocol.GetSessionId();
            Requester requester = this._dtsProtocol.RequesterId;

            return DriveTransportServices.DriveTransportServices.EncodeGetSessionInfoInNativeFormat(sessionId, 0, requester);
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>The session count and the oldest session if the request successfully was executed,
        /// otherwise null
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            GetSessionInfoServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeGetSessionInfoFromNativeFormat(response);

            // Only AllOK yields { SessionCount, oldestSession }; any other code yields null, not a
            // { false } array.
            if (resultData.responseCode == eResponseCode.AllOK)
                result = new object[] { resultData.SessionCount, resultData.oldestSession };

            return result;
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
    }


    /// <summary>
    /// Request open on the DTS
    /// </summary>
    internal class OpenSessionRequest : Request
    {
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol _dtsProtocol;

        /// <summary>
        /// requestID
        /// </summary>
        private const string RequestId = "OpenSession";
        /// <summary>
        /// sessionTimeOut
        /// </summary>
        private const UInt16 SessionTimeOut = 10000;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kernel"></param>
        /// <param name="ownerProtocol"></param>
        public OpenSessionRequest(IKernel kernel, DTSProtocol ownerProtocol)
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
        /// <param name="arguments">
        /// arguments
        /// </param>
        /// <returns>
        /// Encode open session in native format
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = this._dtsProtocol.RequesterId;
            // No session id is sent because the session does not exist yet; the gateway assigns
            // one in the response.
            return DriveTransportServices.DriveTransportServices.EncodeOpenSessionInNativeFormat(SessionTimeOut, 0, requester);
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed and the answer is stored in the second 
        /// return value or if an error occured a byte array of one element with the value set to false
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            OpenSessionServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeOpenSessionFromNativeFormat(response);
            // Both the response code and the session result must be clean before any local state
            // is changed.
            if (resultData.responseCode != eResponseCode.AllOK)
                result = new object[] { false };
            else
            {
                if (resultData.sessionError != eSessionResult.NoError)
                    result = new object[] { false };
                else
                {
                    //set session id
                    byte sessionId = resultData.SessionId;
                    // The session id is stored before the heartbeat starts, so the heartbeat runs
                    // under the new session.
                    this._dtsProtocol.SetSessionId(sessionId);
                    this._dtsProtocol.SessionOpen = true;

                    //start heartbeat Task
                    this._dtsProtocol.StartHeartbeatService();

                    result = new object[] { true };
                }
            }

            return result;
        }
    }
}
