/*
 * Encodes a read-parameters request as a count plus big-endian ADLs, and decodes the reply into
 * one ReadParamResult per parameter. Each reply entry starts with a byte that packs a result code
 * and a value type. Only successful entries carry a value, whose width depends on the type. The
 * decoder moves a running index through the body and ends early with CodecErrorNotLongEnough when
 * bytes run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DriveTransportServices.Params_Access
{
  internal class ReadParamsNonCons
  {

    internal static byte[] Encode(UInt16[] paramsAdlList, DriveServices_Definition.BasicDriveService readParamServiceDef)
    {

      // A null or empty list returns null instead of a frame, so any encoded body holds at least
      // one ADL.
      if (paramsAdlList != null && paramsAdlList.Length != 0)
      {
        byte dataSize = (byte)paramsAdlList.Length;

        readParamServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceReadParamNonCons;
        DriveServices_Definition.DriveService readParamSvc = new DriveServices_Definition.DriveService
        {
          basicDataService = readParamServiceDef
        };

        List<byte> tmpCodec = new List<byte>();
        // The body is a count byte, then 2 bytes per ADL; ADLs 0x0010 and 0x0020 give 02 00 10 00
        // 20.
        tmpCodec.Add(dataSize);

        foreach (UInt16 adl in paramsAdlList)
        {
          tmpCodec.Add(Utilities.GetMostSignificantByte(adl));
          tmpCodec.Add(Utilities.GetLeastSignificantByte(adl));
        }
        readParamSvc.SpecificDataService = tmpCodec.ToArray();
        readParamSvc.DataSize = (UInt16)(tmpCodec.Count);

        return DriveServices_Definition.EncodeBasicFrame(readParamSvc);
      }

      return null;
    }

    internal static DriveTransportTypes.ReadParamsServiceResult Decode(Byte[] svcResponse)
    {
      DriveTransportTypes.ReadParamsServiceResult readSvcResult = new DriveTransportTypes.ReadParamsServiceResult()
                                                                    { responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised };
      // Frames of 0 or 1 byte are rejected before header decoding, and other short frames are left
      // to DecodeBasicFrame.
      if (svcResponse != null && svcResponse.Length > 1)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(svcResponse);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceReadParamNonCons)
        {
          readSvcResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;

          if (driveSvcResponse.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
          {
            Byte[] response_data = driveSvcResponse.SpecificDataService;
            if (response_data != null && response_data.Length >= 2)
            {
              int currentIndex = 0;
              readSvcResult.serviceResult = (DriveTransportTypes.eServiceResult)response_data[currentIndex++];
              UInt16 paramCount = response_data[currentIndex++];

              if (paramCount > 0 && readSvcResult.serviceResult== DriveTransportTypes.eServiceResult.ServiceResultSuccess)  //Result sucess => we must get paramCount!=0
              {
                readSvcResult.paramsResult = new DriveTransportTypes.ReadParamResult[paramCount];

                for (int i = 0; i < (int)paramCount; i++)
                {
                  DriveTransportTypes.ReadParamResult paramResult = readSvcResult.paramsResult[i];
                  if (currentIndex >= response_data.Length)
                  {
                    readSvcResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                    break;
                  }
                  // The high nibble is the result and the low nibble the type; for example, 0x23
                  // gives result 2 and type 3.
                  byte dataType = response_data[currentIndex++];
                  paramResult.result = (DriveTransportTypes.eReadWriteParam)((dataType & 0xF0) >> 4);
                  paramResult.type = (DriveTransportTypes.eType)(dataType & 0x0F);
                  
                  if (paramResult.result == DriveTransportTypes.eReadWriteParam.ReadSuccess)  //Parameter read. The value of ADL is positive and the meaning defined.
                  {
                    // DINT values take 4 bytes and the three 16-bit types take 2. Any other type
                    // keeps valueSize 0, so nothing is read and the entry becomes
                    // FormatNotSupported.
                    int valueSize = 0;
                    if (paramResult.type == DriveTransportTypes.eType.DINT)
                    {
                      valueSize = 4;
                    }
                    else if (paramResult.type == DriveTransportTypes.eType.BIT_STRING ||
                             paramResult.type == DriveTransportTypes.eType.DATA_STRING ||
                             paramResult.type == DriveTransportTypes.eType.UINT)
                    {
                      valueSize = 2;
                    }
                    // For example, a DINT at currentIndex 6 needs a body of at least 10 bytes.
                    if (currentIndex + valueSize > response_data.Length)
                    {
                      readSvcResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                      break;
                    }
                    switch (paramResult.type)
                    {
                      case DriveTransportTypes.eType.BIT_STRING:
                      case DriveTransportTypes.eType.DATA_STRING:
                      case DriveTransportTypes.eType.UINT:
                        {
                          paramResult.value = Utilities.FromByteTo16(response_data[currentIndex++], response_data[currentIndex++]);
                        }
                        break;
                      case DriveTransportTypes.eType.DINT:
                        {
                          paramResult.value = Utilities.FromByteTo32(response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++], response_data[currentIndex++]);
                        }
                        break;
                      default:
                        {
                          paramResult.result = DriveTransportTypes.eReadWriteParam.FormatNotSupported;
                        }
                        break;
                    }
                  }
                  // Stored for every entry, so unsuccessful ones keep only their result and type.
                  readSvcResult.paramsResult[i] = paramResult;
                }
              }
            }
          }
        }
      }
      return readSvcResult;
    }

  }
}
