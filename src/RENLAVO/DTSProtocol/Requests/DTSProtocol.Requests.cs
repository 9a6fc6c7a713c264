using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests
{
    /// <summary>
    /// Reads drive objects by address. When the communication frame size is reduced and more than
    /// one address is given, each address is sent as its own request and the single results are
    /// merged into one answer.
    /// </summary>
    internal class ReadObjectsRequest : Request
    {
        private const String REQUEST_ID = "ReadObjects";
        /// <summary>
        /// dtsProtocol
        /// </summary>
        private DTSProtocol dtsProtocol;

        public ReadObjectsRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(REQUEST_ID, ownerProtocol, kernel)
        {
            this.dtsProtocol = ownerProtocol;
        }

        /// <summary>
        /// Returns { success, ReadObjectResult[] } in both paths; in the split path the success
        /// flag is false if any single request failed, and the array is null if any single answer
        /// was malformed.
        /// </summary>
        public override object[] Execute(params object[] arguments)
        {
            // One slot per argument, so in the split path the result array lines up index by index
            // with the requested addresses.
            object[] result = new object[arguments.Length];

            // After tests, the response telegram with GetServiceStatus 
            // request cannot be decoded by the DTS, when the communication 
            // frame size is bigger than the default value.
            // Therefore, the requests are split into smaller frames. 
            // Each request has only one parameter.

            if (arguments.Length > 1 && this.dtsProtocol.IsCommunicationFrameSizeReduced)
            {
                int index = 0;

                foreach (var argument in arguments)
                {
                    // Each argument is passed alone, so EncodeInNativeFormat receives a
                    // one-element argument list and encodes a single address per frame.
                    result[index] = (object[])requestOwner.SendData(this, argument);
                    ++index;
                }

                bool resultDecodeSuccess = true;
                ReadObjectResult[] readObjectResult = new ReadObjectResult[arguments.Length];

                index = 0;
                foreach (object[] singleResult in result)
                {
                    // A usable answer must have the shape { bool, ReadObjectResult[] }; anything
                    // else, including a null answer from SendData, aborts the merge.
                    if (singleResult != null && singleResult.Length == 2 && singleResult[0] is bool && singleResult[1] != null)
                    {
                        if (!(bool)singleResult[0])
                        {
                            resultDecodeSuccess = false;
                        }
                        ReadObjectResult[] output = (ReadObjectResult[])singleResult[1];
                        // Only the first element is taken because each split request asked for
                        // exactly one address.
                        readObjectResult[index] = output[0];
                    }
                    else
                    {
                        // If one result was faulty => set result for both to null and break from the loop.
                        resultDecodeSuccess = false; 
                        // A null array tells the caller that no per-address results are valid, not
                        // just the faulty one.
                        readObjectResult = null;
                        break;
                    }
                    ++index;
                }
                return new object[] { resultDecodeSuccess, readObjectResult };
            }
            
            // With one argument, or with the normal frame size, all addresses go out in one frame.
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = dtsProtocol.RequesterId;
            byte sessionId = dtsProtocol.GetSessionId();
            byte reserved = 0x00; //reserved

            // An empty or null argument list yields a null telegram instead of a request with no
            // addresses.
            if (arguments != null && arguments.Length != 0)
            {
                List<ushort> objAddresses = new List<ushort>();

                for (int i = 0; i < arguments.Length; i++)
                {
                    // Arguments of any type other than ushort or short are silently dropped, so
                    // the encoded list can be shorter than the argument list.
                    if (arguments[i] is ushort)
                        objAddresses.Add((ushort)arguments[i]);
                    else if (arguments[i] is short)
                        objAddresses.Add((ushort)(short)arguments[i]);
                }

                return DriveTransportServices.DriveTransportServices.EncodeReadObjectsInNativeFormat(objAddresses.ToArray(), sessionId, reserved, requester);
            }
            else
                return null;
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed. The results (ReadObjectResult[]) are contained
        /// in the second value of the return array.
        /// The second value contains the responsecode in the following case: if the responsecode is 2 (Service not available - new Responsecode
        /// for the resource management introduced with with 1.1.0.17), the session id of the ourwer protocol
        /// is set to zero and the heartbeat serivce is stopped. After this procedure the responsesystem (DTS, gatewhay) is aware that 
        /// the session no longer exists.
        /// Additionaly to the native result, the third return value is set to false.
        /// In all other cases false and the native result is returned
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ReadObjectServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeReadObjectsFromNativeFormat(response);

            // The session handling in the next branch runs only when the service was not executed
            // and the response code is ServiceNotAvailable.
            if (resultData.serviceResult == eServiceResult.Executed)
            {
                result = new object[] { true, resultData.objectResults };
            }
            else if (resultData.responseCode == eResponseCode.ServiceNotAvailable)
            {
                // The gateway has dropped the session, so the heartbeat is stopped and the local
                // session id cleared to 0 to match; later requests are then encoded with session
                // id 0.
                this.dtsProtocol.StopHeartBeatSevice();
                this.dtsProtocol.SetSessionId(0);
                result = new object[] { false, resultData.objectResults };
            }
            else
                result = new object[] { false, resultData.objectResults };

            return result;
        }
    }

    /// <summary>
    /// A request to write a set of parameters to the DTS
    /// </summary>
    internal class WriteObjectsRequest : Request
    {
        private const String REQUEST_ID = "WriteObjects";

        /// <summary>
        /// dtsProtocol
        /// </summary>
        private DTSProtocol dtsProtocol;

        public WriteObjectsRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(REQUEST_ID, ownerProtocol, kernel)
        {
            this.dtsProtocol = ownerProtocol;
        }

        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = dtsProtocol.RequesterId;
            byte sessionId = dtsProtocol.GetSessionId();
            byte reserved = 0x00; //reserved

            if (arguments != null && arguments.Length != 0)
            {

                // Only the first argument is used, and it must be a Dictionary<ushort, byte[]>;
                // any other type yields a null telegram.
                Dictionary<ushort, byte[]> parameters = arguments[0] as Dictionary<ushort, byte[]>;

                if (parameters != null)
                    return DriveTransportServices.DriveTransportServices.EncodeWriteObjectsInNativeFormat(parameters, sessionId, reserved, requester);
            }

            return null;
        }

        /// <summary>Decodes the response telegram written in this request native format</summary>
        /// <param name="response">The response telegram in native format</param>
        /// <returns>True if the request successfully was executed (the values of the second return value)
        /// or false
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            // The response is decoded with the read-objects decoder, so the result array carries
            // ReadObjectServiceResult.objectResults.
            var resultData = DriveTransportServices.DriveTransportServices.DecodeReadObjectsFromNativeFormat(response);

            if (resultData.serviceResult == eServiceResult.Executed)
                result = new object[] { true, resultData.objectResults };
            else
                result = new object[] { false, resultData.objectResults };

            return result;
        }
    }

    /// <summary>
    /// A request to get a set of parameter description
    /// </summary>
    internal class GetParamDescRequest : Request
    {
        private const String REQUEST_ID = "GetParamDesc";

        /// <summary>
        /// dtsProtocol
        /// </summary>
        private DTSProtocol dtsProtocol;

        public GetParamDescRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(REQUEST_ID, ownerProtocol, kernel)
        {
            this.dtsProtocol = ownerProtocol;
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

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = dtsProtocol.RequesterId;
            byte sessionId = dtsProtocol.GetSessionId();
            byte reserved = 0x00; //reserved

            // Same address collection as ReadObjectsRequest: ushort and short are accepted, other
            // types are dropped.
            if (arguments != null && arguments.Length != 0)
            {
                List<ushort> objAddresses = new List<ushort>();

                for (int i = 0; i < arguments.Length; i++)
                {
                    if (arguments[i] is ushort)
                        objAddresses.Add((ushort)arguments[i]);
                    else if (arguments[i] is short)
                        objAddresses.Add((ushort)(short)arguments[i]);
                }

                return DriveTransportServices.DriveTransportServices.EncodeGetParamDescInNativeFormat(objAddresses.ToArray(), sessionId, reserved, requester);
            }
            else
                return null;
        }

        /// <summary>
        /// Decodes from nativeformat
        /// </summary>
        /// <param name="response"> response </param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ParamDescServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeGetParamDescFromNativeFormat(response);

            // The parameter descriptions are returned even when the service did not execute, so
            // callers must check the flag first.
            if (resultData.serviceResult == eServiceResult.Executed)
                result = new object[] { true, resultData.tParamDesc };
            else
                result = new object[] { false, resultData.tParamDesc };

            return result;
        }
    }

    /// <summary>A request to read non-consecutive parameters</summary>
    internal class ReadParamsNonConsRequest : Request
    {
        private const String REQUEST_ID = "ReadParamsNonCons";

        /// <summary>
        /// dtsProtocol
        /// </summary>
        private DTSProtocol dtsProtocol;

        public ReadParamsNonConsRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(REQUEST_ID, ownerProtocol, kernel)
        {
            this.dtsProtocol = ownerProtocol;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="arguments"> arguments </param>
        /// <returns> object </returns>
        public override object[] Execute(params object[] arguments)
        {
            return requestOwner.SendData(this, arguments);
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = dtsProtocol.RequesterId;
            byte sessionId = dtsProtocol.GetSessionId();
            byte reserved = 0x00; //reserved

            if (arguments != null && arguments.Length != 0)
            {
                List<ushort> objAddresses = new List<ushort>();

                for (int i = 0; i < arguments.Length; i++)
                {
                    // Same address collection as ReadObjectsRequest: ushort and short are
                    // accepted, other types are dropped.
                    if (arguments[i] is ushort)
                        objAddresses.Add((ushort)arguments[i]);
                    else if (arguments[i] is short)
                        objAddresses.Add((ushort)(short)arguments[i]);
                }

                return DriveTransportServices.DriveTransportServices.EncodeReadParamsnNativeFormat(objAddresses.ToArray(), sessionId, reserved, requester);
            }
            else
                return null;
        }

        /// <summary>
        /// DecodeFromNativeFormat
        /// </summary>
        /// <param name="response">
        /// response
        /// </param>
        /// <returns>
        /// object
        /// </returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            ReadParamsServiceResult resultData = DriveTransportServices.DriveTransportServices.DecodeReadParamsFormNativeFormat(response);

            if (resultData.serviceResult == eServiceResult.Executed)
            {
                result = new object[] { true, resultData.paramsResult };
            }
            else if (resultData.responseCode == eResponseCode.ServiceNotAvailable)
            {
                this.dtsProtocol.StopHeartBeatSevice();
                this.dtsProtocol.SetSessionId(0);
                result = new object[] { false, resultData.paramsResult };
            }
            else
                result = new object[] { false, resultData.paramsResult };

            return result;
        }
    }

    /// <summary>
    /// WriteParamsNonConsRequest
    /// </summary>
    internal class WriteParamsNonConsRequest : Request
    {
        private const String REQUEST_ID = "WriteParamsNonCons";
        /// <summary>
        /// Maximum number of parameters per frame when the communication frame size is reduced.
        /// </summary>
        private const int AllowedMaxParameterNumber = 10;

        /// <summary>
        /// dtsProtocol
        /// </summary>
        private readonly DTSProtocol dtsProtocol;

        /// <summary>
        /// WriteParamsNonConsRequest
        /// </summary>
        /// <param name="kernel"> kernel </param>
        /// <param name="ownerProtocol"> ownerProtocol </param>
        public WriteParamsNonConsRequest(IKernel kernel, DTSProtocol ownerProtocol)
            : base(REQUEST_ID, ownerProtocol, kernel)
        {
            this.dtsProtocol = ownerProtocol;
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns></returns>
        public override object[] Execute(params object[] arguments)
        {
			// Expects arguments[0] to be a Dictionary<ushort, WriteParamArgs>; an empty argument
			// array throws here because of the indexing.
			int index = 0;

            Dictionary<ushort, WriteParamArgs> parameters = arguments[0] as Dictionary<ushort, WriteParamArgs>;
            // Splitting happens only above the limit and only with a reduced frame size; otherwise
            // everything goes out in one frame.
            if (parameters != null && parameters.Count > AllowedMaxParameterNumber && this.dtsProtocol.IsCommunicationFrameSizeReduced)
            {
                Dictionary<ushort, WriteParamArgs>.Enumerator operateEnumerator = parameters.GetEnumerator();

                // Number of frames, e.g. 23 parameters with a limit of 10 gives Ceiling(2.3) = 3
                // frames.
                var sequenceNumber = Math.Ceiling(parameters.Count/(double)AllowedMaxParameterNumber);
                object[] result = new object[(int)sequenceNumber];
                
                while (operateEnumerator.MoveNext())
                {
                    // The enumerator is a struct and is passed by value, so GetPartialDictionary
                    // advances only its own copy; the loop below moves the local copy forward by
                    // the same amount.
                    Dictionary<ushort, WriteParamArgs> partialParameters = GetPartialDictionary(operateEnumerator);

                    // The partial dictionary is passed as the single argument, so
                    // EncodeInNativeFormat sees it in arguments[0].
                    result[index] = (object[])requestOwner.SendData(this, partialParameters);
                    ++index;

                    // AllowedMaxParameterNumber parameters are taken from the original dictionary.
                    // For this reason the enumerator has to be initialized to the next value.
                    for (int i = 1; i < AllowedMaxParameterNumber; i++)
                    {
                        operateEnumerator.MoveNext();
                    }
                }

                bool resultDecodeSuccess = true;
                // One response slot per parameter; the results of each frame are appended in
                // frame order.
                eReadWriteParam[] responses = new eReadWriteParam[parameters.Count];

                index = 0;
                foreach (object[] singleResult in result)
                {
                    if (singleResult != null && singleResult.Length == 2 && singleResult[0] is bool && singleResult[1] != null)
                    {
                        if (!(bool)singleResult[0])
                        {
                            resultDecodeSuccess = false;
                        }
                        eReadWriteParam[] output = (eReadWriteParam[])singleResult[1];
                        Array.Copy(output, 0, responses, index, output.Length);
                        index += output.Length;
                    }
                    else
                    {
                        // If one result was faulty => set result for both to null and break from the loop.
                        resultDecodeSuccess = false;
                        // A malformed frame answer invalidates the whole merged result.
                        responses = null;
                        break;
                    }
                }
                return new object[] { resultDecodeSuccess, responses };
            }

            return requestOwner.SendData(this, arguments);
        }

        /// <summary>
        /// Takes 10 element from the operateEnumerator and generates a dictionary with it.
        /// </summary>
        /// <param name="operateEnumerator"> The original enumerator. Warning: This parameter is changed during the execution of the method! </param>
        /// <returns> A dictionary containing the 10 element from the enumerator as a dictionary. </returns>
        private static Dictionary<ushort, WriteParamArgs> GetPartialDictionary(Dictionary<ushort, WriteParamArgs>.Enumerator operateEnumerator)
        {
            Dictionary<ushort, WriteParamArgs> partialParameters = new Dictionary<ushort, WriteParamArgs>();

            var count = 0;
            // do-while, so the current entry is always taken even if it is the last one.
            do
            {
                var currentParamEntry = operateEnumerator.Current;
                partialParameters.Add(currentParamEntry.Key, currentParamEntry.Value);
                ++count;
            }
            while (count < AllowedMaxParameterNumber && operateEnumerator.MoveNext());
            return partialParameters;
        }

        /// <summary>Encodes the request written in the arguments using this request native format</summary>
        /// <param name="arguments">The arguments given by the request with the requested parameter</param>
        /// <returns>A byte array containing the request in the native format or null if an error has occured
        /// </returns>
        public override byte[] EncodeInNativeFormat(params Object[] arguments)
        {
            Requester requester = dtsProtocol.RequesterId;
            byte sessionId = dtsProtocol.GetSessionId();
            byte reserved = 0x00; //reserved

            if (arguments != null && arguments.Length != 0)
            {

                // Only a Dictionary<ushort, WriteParamArgs> in the first argument is encoded; any
                // other type yields null.
                Dictionary<ushort, WriteParamArgs> parameters = arguments[0] as Dictionary<ushort, WriteParamArgs>;

                if (parameters != null)
                    return DriveTransportServices.DriveTransportServices.EncodeWriteParamsInNativeFormat(parameters, sessionId, reserved, requester);
            }

            return null;
        }

        /// <summary>
        /// DecodeFromNativeFormat
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public override object[] DecodeFromNativeFormat(byte[] response)
        {
            object[] result = null;

            var resultData = DriveTransportServices.DriveTransportServices.DecodeWriteParamsFromNativeFormat(response);

            if (resultData.serviceResult == eServiceResult.Executed)
                result = new object[] { true, resultData.paramsResult };
            else
                result = new object[] { false, resultData.paramsResult };

            return result;
        }
    }
}
