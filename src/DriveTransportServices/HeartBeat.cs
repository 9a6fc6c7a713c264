/*
 * Encodes a heartbeat request as a bare header with no body, and reads back only the response code
 * of the matching reply.
 */
using System;

namespace DriveTransportServices
{
  internal static class HeartBeat
  {
    internal static Byte[] Encode(DriveServices_Definition.BasicDriveService heatBeatServiceDef)
    {
      heatBeatServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceHeartBeat;
      return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService
                                                      {
                                                        basicDataService = heatBeatServiceDef,
                                                        DataSize = 0,
                                                        SpecificDataService = null
                                                      });
    }

    internal static DriveTransportTypes.eResponseCode Decode(Byte[] response)
    {
      // A null frame and a reply for another service both yield CodecErrorHeaderNotCorrect, unlike
      // the other decoders here, which default to CodecErrorRequestNotFinalised.
      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceHeartBeat)
        {
          return driveSvcResponse.basicDataService.ResponseCode;
        }
      }
      return DriveTransportTypes.eResponseCode.CodecErrorHeaderNotCorrect;
    }
  }
}
