/*
 * Builds and parses the execute-service and get-service-status messages. Both requests start the
 * body with a service code and sub-code. Execute-service may add caller data after them, while
 * get-service-status adds one service id byte. Both replies share one layout, decoded into
 * ExecuteServiceResult as the service result, a service id byte, then the remaining bytes copied
 * into resultArray. The two Decode methods differ only in the service id they accept from the
 * header.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENLAVO.DTSProtocol.Requests.Service_Access
{
    internal class ExecuteService
    {
        /// <summary>
        /// The body is the code, the sub-code, then specificDataSection unchanged; code 0x10 and
        /// sub-code 0x01 with data AA give 10 01 AA and DataSize 3. List.AddRange throws
        /// ArgumentNullException when specificDataSection is null, so requests without data go
        /// through the other overload.
        /// </summary>
        internal static Byte[] Encode(Byte serviceCode,
                                        Byte serviceSubCode,
                                        Byte[] specificDataSection,
                                        DriveTransportServices.DriveServices_Definition.BasicDriveService basicSvcDef)
        {
            // Set on the method's own copy of the struct, so the caller's header value is
            // unchanged.
            basicSvcDef.ServiceId = DriveTransportTypes.eServiceId.ServiceExecuteService;
            DriveTransportServices.DriveServices_Definition.DriveService diveServiceDef = new DriveTransportServices.DriveServices_Definition.DriveService();
            diveServiceDef.basicDataService = basicSvcDef;
            List<byte> tmpEncode = new List<byte>();
            tmpEncode.Add(serviceCode);
            tmpEncode.Add(serviceSubCode);

            tmpEncode.AddRange(specificDataSection);
            diveServiceDef.SpecificDataService = tmpEncode.ToArray();
            diveServiceDef.DataSize = (UInt16) tmpEncode.Count;
            return DriveTransportServices.DriveServices_Definition.EncodeBasicFrame(diveServiceDef);
        }

        /// <summary>
        /// Same as the overload above but with no extra data, giving a 2-byte body.
        /// </summary>
        internal static Byte[] Encode(Byte serviceCode,
                                        Byte serviceSubCode,
                                        DriveTransportServices.DriveServices_Definition.BasicDriveService basicSvcDef)
        {
            basicSvcDef.ServiceId = DriveTransportTypes.eServiceId.ServiceExecuteService;
            DriveTransportServices.DriveServices_Definition.DriveService diveServiceDef = new DriveTransportServices.DriveServices_Definition.DriveService();
            diveServiceDef.basicDataService = basicSvcDef;
            List<byte> tmpEncode = new List<byte>();
            tmpEncode.Add(serviceCode);
            tmpEncode.Add(serviceSubCode);
            diveServiceDef.SpecificDataService = tmpEncode.ToArray();
            diveServiceDef.DataSize = (UInt16)tmpEncode.Count;
            return DriveTransportServices.DriveServices_Definition.EncodeBasicFrame(diveServiceDef);
        }

        internal static DriveTransportTypes.ExecuteServiceResult Decode(Byte[] driveSvcResponse)
        {
            DriveTransportTypes.ExecuteServiceResult SvcRes = new DriveTransportTypes.ExecuteServiceResult()
            {
                responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised
            };
            // Frames of 0 or 1 byte are rejected before header decoding.
            if (driveSvcResponse != null && driveSvcResponse.Length > 1)
            {
                DriveTransportServices.DriveServices_Definition.DriveService driveSvcResponseDef = DriveTransportServices.DriveServices_Definition.DecodeBasicFrame(driveSvcResponse);
                if (driveSvcResponseDef.basicDataService.ServiceId== DriveTransportTypes.eServiceId.ServiceExecuteService)
                {
                    SvcRes.responseCode = driveSvcResponseDef.basicDataService.ResponseCode;
                    // The body is read only when the header reports success; otherwise
                    // serviceResult, serviceID and resultArray keep their defaults.
                    if (driveSvcResponseDef.basicDataService.ResponseCode== DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
                    {
                        byte[] response_data = driveSvcResponseDef.SpecificDataService;
                        // At least 3 body bytes are required, so resultArray always gets one or
                        // more bytes. For example, a 5-byte body 00 07 01 02 03 gives serviceID 7
                        // and resultArray 01 02 03.
                        if (response_data != null && response_data.Length >= 3)
                        {
                            SvcRes.serviceResult = (DriveTransportTypes.eServiceResult) response_data[0]; 
                            SvcRes.serviceID = (byte)response_data[1];
                            SvcRes.resultArray = new byte [response_data.Length-2];
                            for (int count = 2; count< response_data.Length;count++)
                            {
                                SvcRes.resultArray[count-2] = (byte)response_data[count];
                            }
                        }
                    }

                }
            }
            return SvcRes;
        }
    }
        /// <summary>
        /// Asks for the status of a service, and its reply is decoded into the same
        /// ExecuteServiceResult as execute-service.
        /// </summary>
        internal class GetServiceStatus  {

       /// <summary>
       /// The body is the code, the sub-code and the service id, always 3 bytes.
       /// </summary>
       internal static Byte[] Encode(Byte serviceCode,
                                        Byte serviceSubCode,
                                        Byte serviceId,
                                        DriveTransportServices.DriveServices_Definition.BasicDriveService basicSvcDef)
        {
            basicSvcDef.ServiceId = DriveTransportTypes.eServiceId.ServiceGetServiceStatus;
            DriveTransportServices.DriveServices_Definition.DriveService diveServiceDef = new DriveTransportServices.DriveServices_Definition.DriveService();
            diveServiceDef.basicDataService = basicSvcDef;
            List<byte> tmpEncode = new List<byte>();
            tmpEncode.Add(serviceCode);
            tmpEncode.Add(serviceSubCode);
            tmpEncode.Add(serviceId);
            diveServiceDef.SpecificDataService = tmpEncode.ToArray();
            diveServiceDef.DataSize = (UInt16)tmpEncode.Count;
            return DriveTransportServices.DriveServices_Definition.EncodeBasicFrame(diveServiceDef);
        }


        /// <summary>
        /// Parses exactly as ExecuteService.Decode but accepts only replies whose header carries
        /// ServiceGetServiceStatus; any other service leaves CodecErrorRequestNotFinalised.
        /// </summary>
        internal static DriveTransportTypes.ExecuteServiceResult Decode(Byte[] driveSvcResponse)
        {
  

            DriveTransportTypes.ExecuteServiceResult SvcRes = new DriveTransportTypes.ExecuteServiceResult()
            {
                responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised
            };
            if (driveSvcResponse != null && driveSvcResponse.Length > 1)
            {
                DriveTransportServices.DriveServices_Definition.DriveService driveSvcResponseDef = DriveTransportServices.DriveServices_Definition.DecodeBasicFrame(driveSvcResponse);
                if (driveSvcResponseDef.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceGetServiceStatus)
                {
                    SvcRes.responseCode = driveSvcResponseDef.basicDataService.ResponseCode;
                    if (driveSvcResponseDef.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
                    {
                        byte[] response_data = driveSvcResponseDef.SpecificDataService;
                        // Same body layout as execute-service: the result, the service id, then at
                        // least one result byte copied into resultArray.
                        if (response_data != null && response_data.Length >= 3)
                        {
                            SvcRes.serviceResult = (DriveTransportTypes.eServiceResult)response_data[0];
                            SvcRes.serviceID = (byte)response_data[1];
                            SvcRes.resultArray = new byte[response_data.Length - 2];
                            for (int count = 2; count < response_data.Length; count++)
                            {
                                SvcRes.resultArray[count - 2] = (byte)response_data[count];
                            }
                        }
                    }

                }
            }
            return SvcRes;
        }
    }
    }
