/*
 * Builds the write-parameter service request and parses its per-parameter status reply. Encode
 * serialises a dictionary of parameter IDs and typed values into the service payload, sets the
 * write-parameter ID on the given service definition and frames it with
 * DriveServices_Definition.EncodeBasicFrame. Decode unframes the reply with DecodeBasicFrame and
 * copies one status byte per parameter. When the reply carries fewer bytes than it announces,
 * Decode returns a shorter result array.
 */
using System;
using System.Collections.Generic;

using DriveTransportTypes;
using DriveTransportServices;

namespace DriveTransportServices.Params_Access
{
    static class WriteParamsNonCons
    {
        internal static byte[] Encode(Dictionary<UInt16, WriteParamArgs> paramsArgsList, DriveServices_Definition.BasicDriveService writeParamServiceDef)
        {
            // Null and empty dictionaries both return null, so a request with a zero count is
            // never built.
            if ((paramsArgsList != null) && (paramsArgsList.Count > 0))
            {
                // One-byte count; 256 parameters would be sent with a count of 0.
                byte nbParameters = (byte)paramsArgsList.Count;

                writeParamServiceDef.ServiceId = eServiceId.SVC_WRITE_PARAM; // 0x02;

                DriveServices_Definition.DriveService currentorder = new DriveServices_Definition.DriveService();

                currentorder.basicDataService = writeParamServiceDef;

                List<byte> svcData = new List<byte>();

                svcData.Add(nbParameters);      //Number of parameters

                foreach (var currentParam in paramsArgsList)
                {
                    svcData.Add(Utilities.GetMostSignificantByte(currentParam.Key));
                    svcData.Add(Utilities.GetLeastSignificantByte(currentParam.Key));
                    // Entry layout: ID high byte, ID low byte, type byte, then a value whose width
                    // depends on the type.
                    svcData.Add((byte)currentParam.Value.type);
                    // Any type not listed falls through the switch and sends only its type byte,
                    // with no value bytes.
                    switch (currentParam.Value.type)
                    {
                        // The eight- and sixteen-bit types all travel as two bytes taken from the
                        // low 16 bits of the value.
                        case eType.Int8Signed:
                        case eType.Int8Unsigned:
                        case eType.Int16Signed:
                            svcData.Add(Utilities.GetMostSignificantByte((UInt16)currentParam.Value.value));
                            svcData.Add(Utilities.GetLeastSignificantByte((UInt16)currentParam.Value.value));
                            break;
                        // The 32-bit type travels as four bytes, upper half first. A value of
                        // 0x00012345 becomes the halves 0x0001 and 0x2345, each split by the
                        // helpers.
                        case eType.Int32Signed_S:
                            UInt16 valUpperPart = (UInt16)(currentParam.Value.value >> 16);
                            svcData.Add(Utilities.GetMostSignificantByte(valUpperPart));
                            svcData.Add(Utilities.GetLeastSignificantByte(valUpperPart));
                            UInt16 valLowerPart = (UInt16)(currentParam.Value.value);
                            svcData.Add(Utilities.GetMostSignificantByte(valLowerPart));
                            svcData.Add(Utilities.GetLeastSignificantByte(valLowerPart));
                            break;
                    }
                }
                currentorder.SpecificDataService = svcData.ToArray();

                currentorder.DataSize = (UInt16)(svcData.Count);

                return DriveServices_Definition.EncodeBasicFrame(currentorder);
            }
            else
                return null;
        }

        internal static WriteParamsServiceResult Decode(byte[] svcResponse)
        {

            WriteParamsServiceResult serviceParameter = new WriteParamsServiceResult();

            // Stays RSP_INVALID_RESP for a null response, one of length 0 or 1, or a frame for
            // another service.
            serviceParameter.responseCode = eResponseCode.RSP_INVALID_RESP;

            if ((svcResponse != null) && (svcResponse.Length > 1))
            {
                DriveServices_Definition.DriveService currentOrder = DriveServices_Definition.DecodeBasicFrame(svcResponse);

                //Response service has the right ID
                if (currentOrder.basicDataService.ServiceId == eServiceId.SVC_WRITE_PARAM)
                {
                    serviceParameter.responseCode = currentOrder.basicDataService.ResponseCode;

                    if (currentOrder.basicDataService.ResponseCode == eResponseCode.RSP_OK)
                    {
                        byte[] data = currentOrder.SpecificDataService;

                        // Payload layout: a service result byte, a parameter count byte, then one
                        // status byte per parameter.
                        if (data.Length >= 2)
                        {
                            int ind = 0;

                            serviceParameter.serviceResult = (eServiceResult)data[ind++];

                            UInt16 nbParams = data[ind++];

                            if (nbParams > 0)
                            {
                                // paramsResult stays null when the count is zero or the service
                                // result is not RESULT_OK.
                                if (serviceParameter.serviceResult == eServiceResult.RESULT_OK)
                                {
                                    // Sized for the announced count; replaced below when the
                                    // payload holds fewer status bytes.
                                    serviceParameter.paramsResult = new eReadWriteParam[nbParams];

                                    //Check if we know how many parameters written
                                    if (data.Length - 2 >= nbParams)
                                    {
                                        //Loop for reading read parameter
                                        for (int nbPar = 0; nbPar < nbParams; nbPar++)
                                        {
                                            serviceParameter.paramsResult[nbPar] = (eReadWriteParam)data[ind++];
                                        }
                                    }
                                    else
                                    {
                                        // Example: a count of 5 with a 5-byte payload leaves 3
                                        // status bytes, so the array holds 3 entries. Unlike the
                                        // object decoders, this case does not mark the response
                                        // invalid.
                                        serviceParameter.paramsResult = new eReadWriteParam[data.Length - 2];

                                        //Loop to read parameters until end of buffer
                                        for (int nbPar = 0; nbPar < (data.Length - 2); nbPar++)
                                        {
                                            serviceParameter.paramsResult[nbPar] = (eReadWriteParam)data[ind++];
                                        }
                                    }
                                }
                            }
                                      
                        }
                    }
                }

            }

            return serviceParameter;

        }
    }
}
