/*
 * Encodes a read-objects request as a count followed by big-endian object ids, and decodes the
 * reply into a list of objects with their raw data. The decoder walks the body with a running
 * index and checks bounds before each field. When the body ends early it stops with
 * CodecErrorNotLongEnough but keeps the objects it has already parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DriveTransportServices.Object_Access
{
  internal class ReadObjects
  {
    internal static byte[] Encode(UInt16[] objectIdList, DriveServices_Definition.BasicDriveService readObjectServiceDef)
    {
      if (objectIdList != null)
      {
        // The count is sent as one byte, so an empty array yields a body holding just that zero
        // byte.
        byte ObjectLength = (byte)objectIdList.Length;
        readObjectServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceReadObjectsCode;
        DriveServices_Definition.DriveService readObjSvc = new DriveServices_Definition.DriveService()
        {
          basicDataService = readObjectServiceDef
        };

        // Body layout is the count, then each id high byte first; ids 0x0010 and 0x0203 give 02 00
        // 10 02 03.
        List<byte> tmpCodec = new List<byte>();
        tmpCodec.Add(ObjectLength);

        foreach (UInt16 objectid in objectIdList)
        {
          tmpCodec.Add(Utilities.GetMostSignificantByte(objectid));
          tmpCodec.Add(Utilities.GetLeastSignificantByte(objectid));
        }

        readObjSvc.SpecificDataService = tmpCodec.ToArray();
        readObjSvc.DataSize = (UInt16)(tmpCodec.Count);
        return DriveServices_Definition.EncodeBasicFrame(readObjSvc);
      }
      else
      {
        return null;
      }
    }

    internal static DriveTransportTypes.ReadObjectServiceResult Decode(byte[] response)
    {
      DriveTransportTypes.ReadObjectServiceResult readResult = new DriveTransportTypes.ReadObjectServiceResult();
      readResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised;

      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceReadObjectsCode)
        {
          readResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;
          if (driveSvcResponse.basicDataService.ResponseCode == DriveTransportTypes.eResponseCode.ResponseCodeSuccess)
          {
            readResult.objects = new List<DriveTransportTypes.ObjectDesc>();
            Byte[] tmp = driveSvcResponse.SpecificDataService;

            // The reply body holds the service result and the object count, then for each object a
            // result byte. On success that byte is followed by the id (2 bytes), the length (2
            // bytes) and that many data bytes.
            if (tmp != null && tmp.Length > 1)
            {
              readResult.serviceResult = (DriveTransportTypes.eServiceResult)tmp[0];
              UInt16 count = tmp[1];
              int runIndex = 2;

              if (count > 0 && readResult.serviceResult== DriveTransportTypes.eServiceResult.ServiceResultSuccess)
              {
                for (int i = 0; i < count; i++)
                {
                  DriveTransportTypes.ObjectDesc obj = new DriveTransportTypes.ObjectDesc();
                  if (runIndex >= tmp.Length)
                  {
                    readResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                    break;
                  }
                  obj.result = (DriveTransportTypes.eReadWriteObject)tmp[runIndex++];

                  // An object whose result is not success uses only its result byte and is not
                  // added to the list, so objects may hold fewer entries than the announced count.
                  if (obj.result == DriveTransportTypes.eReadWriteObject.ObjectResultSuccess)
                  {
                    if (runIndex + 4 > tmp.Length)
                    {
                      readResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                      break;
                    }
                    UInt16 objectId = Utilities.FromByteTo16(tmp[runIndex++], tmp[runIndex++]);
                    UInt16 objectLength = Utilities.FromByteTo16(tmp[runIndex++], tmp[runIndex++]);

                    // This check comes after reading the length because the data size comes from
                    // the frame itself. For example, length 3 at runIndex 6 needs a body of at
                    // least 9 bytes.
                    if (runIndex + objectLength > tmp.Length)
                    {
                      readResult.responseCode = DriveTransportTypes.eResponseCode.CodecErrorNotLongEnough;
                      break;
                    }

                    byte[] dataArray = new byte[objectLength];
                    Array.Copy(tmp, runIndex, dataArray, 0, objectLength);
                    runIndex += objectLength;

                    obj.objectID = objectId;
                    obj.objectLength = objectLength;
                    obj.dataValue = dataArray;

                    readResult.objects.Add(obj);
                  }
                }
              }
              // objectCount reflects the objects actually parsed, not the count announced in the
              // reply, and is 0 when the service result was not success.
              readResult.objectCount = (UInt16)readResult.objects.Count();
            }
          }
        }
      }
      return readResult;
    }
  }
}
