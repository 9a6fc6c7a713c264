/*
 * Encodes a close-session request as a header with no body, and returns the response code of a
 * matching close-session reply.
 */
using System;

namespace DriveTransportServices.Session_Access
{
  internal class CloseSession
  {
    internal static Byte[] Encode(DriveServices_Definition.BasicDriveService closeSessionServiceDef)
    {
      closeSessionServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceCloseSession;
      return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService 
                                                        { basicDataService = closeSessionServiceDef, 
                                                          SpecificDataService = null,
                                                          DataSize = 0} );
    }

    internal static DriveTransportTypes.eResponseCode Decode(Byte[] response)
    {
      // Stays CodecErrorRequestNotFinalised for a null frame or for a reply to another service.
      DriveTransportTypes.eResponseCode responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised;
      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceCloseSession)
        {
          responseCode = driveSvcResponse.basicDataService.ResponseCode;
        }
      }
      return responseCode;
    }

  }
}
