/*
 * Encodes a write-parameters request from an ADL-to-arguments dictionary and decodes the
 * per-parameter result codes of the reply. Entries go out in the dictionary's enumeration order.
 * Results are stored by position, in the order the reply lists them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DriveTransportServices.Params_Access
{
  internal class WriteParamsNonCons
  {
    internal static byte[] Encode(Dictionary<UInt16, DriveTransportTypes.WriteParamArgs> paramsDico, DriveServices_Definition.BasicDriveService writeParamsServiceDef)
    {

      if (paramsDico != null)
      {
        // The count is one byte, and a null dictionary returns null.
        byte dataSize = (byte)paramsDico.Count;

        writeParamsServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceWriteParamNonCons;
        DriveServices_Definition.DriveService writeParamSvc = new DriveServices_Definition.DriveService
        {
          basicDataService = writeParamsServiceDef
        };

        List<byte> tmpCodec = new List<byte>();
        tmpCodec.Add(dataSize);

        foreach (KeyValuePair<UInt16, DriveTransportTypes.WriteParamArgs> kvp in paramsDico)
        {
          // The default-value flag is OR-ed into bit 7 of the value's low byte. For example, ADL
          // 0x0102 with value 0x0010 and the flag set gives 01 02 00 90.
          byte FlagDefaultValue = kvp.Value.DefaultValue == true ? (byte)0x80 : (byte)0x00;
          tmpCodec.Add(Utilities.GetMostSignificantByte(kvp.Key));
          tmpCodec.Add(Utilities.GetLeastSignificantByte(kvp.Key));
          // Each entry is 4 bytes: the ADL, then the value as 16 bits, both big-endian.
          tmpCodec.Add(Utilities.GetMostSignificantByte((UInt16)(kvp.Value.Value)));
          tmpCodec.Add((byte)(Utilities.GetLeastSignificantByte((UInt16)(kvp.Value.Value))| FlagDefaultValue));
        }

        writeParamSvc.SpecificDataService = tmpCodec.ToArray();
        writeParamSvc.DataSize = (UInt16)(tmpCodec.Count);

        return DriveServices_Definition.EncodeBasicFrame(writeParamSvc);
      }

      return null;
    }

    internal static DriveTransportTypes.WriteParamsServiceResult Decode(Byte[] svcResponse)
    {
      DriveTransportTypes.WriteParamsServiceResult writeSvcResult = new DriveTransportTypes.WriteParamsServiceResult()
                                                                      { responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised };

      // Frames of 0 or 1 byte are rejected before header decoding.
      if (svcResponse != null && svcResponse.Length > 1)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(svcResponse);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceWriteParamNonCons)
        {
          writeSvcResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;
          if (driveSvcResponse.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
          {
            Byte[] response_data = driveSvcResponse.SpecificDataService;
            if (response_data != null && response_data.Length >= 2)
            {
              int currentIndex = 0;
              writeSvcResult.serviceResult = (DriveTransportTypes.eServiceResult)response_data[currentIndex++];
              UInt16 paramCount = response_data[currentIndex++];

              // Results are read only when the service succeeded and announced at least one
              // parameter, and each result is one byte.
              if (paramCount > 0 && writeSvcResult.serviceResult== DriveTransportTypes.eServiceResult.ServiceResultSuccess)
              {
                writeSvcResult.paramsResult = new DriveTransportTypes.eReadWriteParam[paramCount];
                for (int i = 0; i < paramCount; i++)
                {
                  // An early end keeps the results read so far, and later slots stay at their
                  // default value.
                  if (currentIndex >= response_data.Length)
                  {
                    writeSvcResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                    break;
                  }
                  writeSvcResult.paramsResult[i] = (DriveTransportTypes.eReadWriteParam)response_data[currentIndex++];
                }
              }
            }

          }
        }
      }
      return writeSvcResult;
    }
  }
}
