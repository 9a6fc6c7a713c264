using System;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Params_Access
{
    /// <summary>
    /// Create a request corresponding to the Write command on 0x01 function code and
    /// 0x02 subfunction. It is used to send running commands.
    /// </summary>
    internal class WriteCommandAndTarget : Request
    {
        #region Fields

        private readonly DTSProtocol _dtsProtocol;
        private const string RequestId = "WriteCmdAndTarget";
        private const byte CommandCode = 0x01;
        private const byte WriteSubCode = 0x02;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds a request used to execute a write command on the drive.
        /// </summary>
        /// <param name="kernel">IKernel implementation</param>
        /// <param name="ownerProtocol">Reference on the protocol object</param>
        public WriteCommandAndTarget(IKernel kernel, DTSProtocol ownerProtocol)
            : base(RequestId, ownerProtocol, kernel) 
        {
            _dtsProtocol = ownerProtocol;
        }
        #endregion
        #region Interface Methods


        /// <summary>
        /// Execute the request WRITE_COMMAND_AND_TARGET synchronously.
        /// </summary>
        /// <param name="arguments">Parameter required by the request.</param>
        /// <returns>Array of objects filled by the request.</returns>
        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>
        /// Expects four arguments: bool forward, bool reverse, bool injection check, and a boxed
        /// short speed; other types make the unboxing casts throw.
        /// </summary>
        public override byte[] EncodeInNativeFormat(params object[] arguments)
        {
            var runFwrd = (bool)arguments[0];
            var runRev = (bool)arguments[1];
            var injChk = (bool)arguments[2];
            var speed = (short)arguments[3];

            var data = new byte[4];
            // Speed is big-endian: -2 becomes 0xFFFE and is sent as FF FE.
            data[0] = Utilities.GetMostSignificantByte(((ushort)speed));
            data[1] = Utilities.GetLeastSignificantByte(((ushort)speed));
            data[2] = 0x00;
            data[3] = 0x00;
            // Flags share byte 3: forward 0x01, reverse 0x02, injection check 0x04. Forward with
            // injection check gives 0x05.
            if (runFwrd)
                data[3] += 0x01;
            if (runRev)
                data[3] += 0x02;
            if (injChk)
                data[3] += 0x04;

            var requester = _dtsProtocol.RequesterId;
            var sessionId = _dtsProtocol.GetSessionId();
            return DriveTransportServices.DriveTransportServices.EncodeExecuteServiceInNativeFormat(CommandCode, WriteSubCode, data,
                                                           sessionId, 0x00, requester);
                                                           
        }

        /// <summary>
        /// Returns the specific data bytes as objects only for a done reply with that specific
        /// result; every other reply gives null.
        /// </summary>
        public override Object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] returnVal = null;
            var executeServRes = DriveTransportServices.DriveTransportServices.DecodeExecuteServiceFromNativeFormat(response);

            if (executeServRes.responseCode == eResponseCode.DTRESPCODE_POSITIVE_RESPONSE
                && executeServRes.serviceStatus == eServiceStatusResult.DTSERVICE_STATUS_RESULT_DONE
                && executeServRes.specificServiceResult == (byte)eWriteCmdAndTargetSpecificResult.SPECIFIC_RESULT_7_20MS_EXPECTED_SAFE_DELAY)
            {
                returnVal = new object[executeServRes.specificDataSection.Length];
                executeServRes.specificDataSection.CopyTo(returnVal, 0);
            }
            return returnVal;
        }
        #endregion
    }
}
