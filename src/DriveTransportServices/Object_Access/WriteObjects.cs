/*
 * Encodes a write-objects request from an id-to-bytes dictionary and decodes the per-object result
 * codes of the reply. Entries are written in the dictionary's enumeration order. The reply's
 * results are stored by position only, without ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DriveTransportServices.Object_Access
{
  internal class WriteObjects
  {
    internal static byte[] Encode(Dictionary<UInt16, Byte[]> objectList, DriveServices_Definition.BasicDriveService writeObjectServiceDef)
    {
      if (objectList != null)
      {
        // The count goes out as one byte.
        byte listCount = (byte)objectList.Count;
        writeObjectServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceWriteObjectsCode;
        DriveServices_Definition.DriveService readParamSvc = new DriveServices_Definition.DriveService()
        {
          basicDataService = writeObjectServiceDef
        };

        List<byte> tmpCodec = new List<byte>();
        tmpCodec.Add(listCount);

        // Each entry is the id (2 bytes), the data length (2 bytes) and then the data; id 0x0005
        // with bytes AA BB encodes as 00 05 00 02 AA BB. Only the low 16 bits of the length are
        // written.
        foreach (KeyValuePair<UInt16, byte[]> kvp in objectList)
        {
          UInt32 len = (UInt32)kvp.Value.Length;
          tmpCodec.Add(Utilities.GetMostSignificantByte(kvp.Key));
          tmpCodec.Add(Utilities.GetLeastSignificantByte(kvp.Key));
          tmpCodec.Add(Utilities.GetMostSignificantByte((ushort)len));
          tmpCodec.Add(Utilities.GetLeastSignificantByte((ushort)len));
          tmpCodec.AddRange(kvp.Value);
        }
        readParamSvc.SpecificDataService = tmpCodec.ToArray();
        readParamSvc.DataSize = (UInt16)(tmpCodec.Count);
        return DriveServices_Definition.EncodeBasicFrame(readParamSvc);
      }
      else
      {
        return new byte[5];
      }
    }

    internal static DriveTransportTypes.WriteObjectServiceResult Decode(byte[] response)
    {
      DriveTransportTypes.WriteObjectServiceResult WriteObjResult = new DriveTransportTypes.WriteObjectServiceResult();
      WriteObjResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised;

      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceWriteObjectsCode)
        {
          WriteObjResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;
          if (driveSvcResponse.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
          {
            Byte[] tmp = driveSvcResponse.SpecificDataService;

            if (tmp != null && tmp.Length > 1)
            {
              WriteObjResult.serviceResult = (DriveTransportTypes.eServiceResult)tmp[0];
              UInt16 count = tmp[1];
              int runIndex = 2;

              // Results are read only for a successful service result with a non-zero count;
              // otherwise writeObjectResult is left unset.
              if (count > 0 && WriteObjResult.serviceResult== DriveTransportTypes.eServiceResult.ServiceResultSuccess)
              {
                WriteObjResult.writeObjectResult = new DriveTransportTypes.eReadWriteObject[count];
                for (int i = 0; i < count; i++)
                {
                  // A short body stops the loop, leaving the remaining result slots at their
                  // default value and the code at CodecErrorNotLongEnough.
                  if (runIndex >= tmp.Length)
                  {
                    WriteObjResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                    break;
                  }
                  WriteObjResult.writeObjectResult[i] = (DriveTransportTypes.eReadWriteObject)tmp[runIndex++];
                }
              }
            }
          }
        }
      }

      return WriteObjResult;
    }
  }
}
