/*
 * Packs and unpacks the service-specific part of ExecuteService and GetServiceStatus frames around
 * DriveServices_Definition's basic frame. Each Encode stamps the service id onto the given basic
 * service header, builds the byte list of code, sub-code and, for ExecuteService, a two-byte
 * length plus section, and hands it to EncodeBasicFrame. Each Decode runs DecodeBasicFrame and
 * keeps the reply only when its service id matches. It then reads the status byte and, for a
 * finished service, a result byte, a 16-bit length and that many payload bytes.
 */
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using RENLAVO.ProtMgr.Communication;
using DriveTransportServices;
using DriveTransportServices.DriveTransportTypes;

namespace RENLAVO.DTSProtocol.Requests.Service_Access
{
    /// <summary>
    /// ExecuteService
    /// </summary>
    internal class ExecuteService
    {
        /// <summary>
        /// Encode
        /// </summary>
        /// <param name="code"></param>
        /// <param name="subCode"></param>
        /// <param name="section"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        internal static byte[] Encode(byte code, byte subCode, byte[] section, DriveServices_Definition.BasicDriveService def)
        {
            // The service id is forced here, so callers need not set it on the header they pass
            // in.
            def.ServiceId = eServiceId.ExecuteService;
            List<byte> parameters = new List<byte> { code, subCode };
            //add number of bytes following 
            ushort numberOfBytes = (ushort)section.Length;
            // The section length goes in most significant byte first, so a 300-byte section gives
            // 0x01 then 0x2C.
            parameters.Add(Utilities.GetMostSignificantByte(numberOfBytes));
            parameters.Add(Utilities.GetLeastSignificantByte(numberOfBytes));
            parameters.AddRange(section); //add section to parameters
            // DataSize counts the four header bytes plus the section, so a 300-byte section yields
            // 304.
            return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService { basicDataService = def, SpecificDataService = parameters.ToArray(), DataSize = (ushort)parameters.Count });
        }

        /// <summary>
        /// Encode
        /// </summary>
        /// <param name="code"></param>
        /// <param name="subCode"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        internal static byte[] Encode(byte code, byte subCode, DriveServices_Definition.BasicDriveService def)
        {
            def.ServiceId = eServiceId.ExecuteService;
            List<byte> parameters = new List<byte> { code, subCode };
            //add number of bytes following 
            const ushort NumberOfBytes = 0x0000;
            parameters.Add(Utilities.GetMostSignificantByte(NumberOfBytes));
            parameters.Add(Utilities.GetLeastSignificantByte(NumberOfBytes));
            return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService { basicDataService = def, SpecificDataService = parameters.ToArray(), DataSize = (ushort)parameters.Count });
        }

        /// <summary>
        /// Decoce
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static ExecuteServiceResult Decode(byte[] response)
        {
            // Unknown is the default response code, so a null response or a frame for another
            // service reads as not OK to callers.
            ExecuteServiceResult resultdata = new ExecuteServiceResult {responseCode = eResponseCode.Unknown};
            if (response != null)
            {
                DriveServices_Definition.DriveService data = DriveServices_Definition.DecodeBasicFrame(response);
                if (data.basicDataService.ServiceId == eServiceId.ExecuteService)
                {
                    resultdata.responseCode = data.basicDataService.ResponseCode;
                    byte[] dataSection = data.SpecificDataService;
                    // An empty or missing specific part leaves the status and data fields at their
                    // defaults.
                    if ((dataSection != null) && (dataSection.Length != 0))
                    {
                        resultdata.serviceStatus = (eServiceStatusResult)dataSection[0];
                        switch (resultdata.serviceStatus)
                        {
                            case eServiceStatusResult.ServiceFinished:
                                // A finished reply needs at least the status, result and two
                                // length bytes before any payload is read.
                                if (dataSection.Length >= 4)
                                {
                                    resultdata.specificServiceResult = dataSection[1];
                                    var length = Utilities.FromByteTo16(dataSection[2], dataSection[3]);
                                    // The stated length must fit in the bytes after the fourth.
                                    // For example, a 10-byte section with length 6 copies bytes 4
                                    // to 9, while a length of 7 leaves the data section unset.
                                    if (length <= dataSection.Length - 4)
                                    {
                                        resultdata.speicifcDataLength = length;
                                        resultdata.specificDataSection = new byte[resultdata.speicifcDataLength];
                                        Array.Copy(dataSection, 4, resultdata.specificDataSection, 0, resultdata.speicifcDataLength);
                                    }
                                }
                                break;
                            // A failed service carries only the result byte, which is read when
                            // present, and no payload is kept.
                            case eServiceStatusResult.ServiceFailed:
                                if (dataSection.Length > 1)
                                {
                                    resultdata.specificServiceResult = dataSection[1];
                                }
                                resultdata.speicifcDataLength = 0;
                                resultdata.specificDataSection = null;
                                break;
                            // In-progress and rejected replies carry no result or payload, so
                            // these are cleared.
                            case eServiceStatusResult.ServiceInProgress:
                            case eServiceStatusResult.ServiceRejected:
                                resultdata.specificServiceResult = 0x00;
                                resultdata.speicifcDataLength = 0;
                                resultdata.specificDataSection = null;
                                break;
                            // Other status values keep only the status byte.
                            default:
                                break;
                        }
                    }
                }

            }
            return resultdata;
        }
    }
    /// <summary>
    /// GetServiceStatus
    /// </summary>
    internal class GetServiceStatus
    {
        /// <summary>
        /// Encode
        /// </summary>
        /// <param name="code"></param>
        /// <param name="subCode"></param>
        /// <param name="serviceId"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        internal static byte[] Encode(byte code, byte subCode, byte serviceId, DriveServices_Definition.BasicDriveService def)
        {
            def.ServiceId = eServiceId.GetServiceStatus;
            // Unlike ExecuteService, this frame has no length field, just code, sub-code and the
            // id of the service being queried, three bytes in all.
            List<byte> parameters = new List<byte> { code, subCode, serviceId };
            return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService { basicDataService = def, SpecificDataService = parameters.ToArray(), DataSize = (ushort)parameters.Count });
        }

        /// <summary>
        /// Decode
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static ExecuteServiceResult Decode(byte[] response)
        {
            ExecuteServiceResult resultdata = new ExecuteServiceResult {responseCode = eResponseCode.Unknown};
            if (response != null)
            {
                DriveServices_Definition.DriveService data = DriveServices_Definition.DecodeBasicFrame(response);

                // Replies for any other service id leave the result with response code Unknown.
                if (data.basicDataService.ServiceId == eServiceId.GetServiceStatus)
                {
                    resultdata.responseCode = data.basicDataService.ResponseCode;
                    byte[] dataSection = data.SpecificDataService;
                    if ((dataSection != null) && (dataSection.Length != 0))
                    {
                        resultdata.serviceStatus = (eServiceStatusResult)dataSection[0];
                        // Only a finished status with at least four bytes carries a result byte
                        // and payload, and any other status sets just the status field.
                        if (resultdata.serviceStatus == eServiceStatusResult.ServiceFinished && dataSection.Length >= 4)
                        {
                            resultdata.specificServiceResult = dataSection[1];
                            var length = Utilities.FromByteTo16(dataSection[2], dataSection[3]);
                            // The same bounds check as in ExecuteService.Decode applies: a length
                            // larger than the bytes after the header leaves the payload unset.
                            if (length <= dataSection.Length - 4)
                            {
                                resultdata.speicifcDataLength = length;
                                resultdata.specificDataSection = new byte[resultdata.speicifcDataLength];
                                Array.Copy(dataSection, 4, resultdata.specificDataSection, 0, resultdata.speicifcDataLength);
                            }
                        }

                    }
                }
            }
            return resultdata;
        }
    }
}
