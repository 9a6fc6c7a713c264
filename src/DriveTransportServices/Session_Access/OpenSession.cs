/*
 * Encodes an open-session request carrying the session timeout, and decodes the reply's error,
 * session id and granted timeout.
 */
using System;

namespace DriveTransportServices.Session_Access
{
  internal class OpenSession
  {
    internal static Byte[] Encode(UInt16 timeOut, DriveServices_Definition.BasicDriveService openSessionServiceDef)
    {
      openSessionServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceOpenSession;
      // The timeout is the whole 2-byte body, big-endian, so 300 becomes 01 2C.
      return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService 
                                                        { basicDataService = openSessionServiceDef,
                                                          SpecificDataService = new Byte[2] { Utilities.GetMostSignificantByte(timeOut),
                                                                                              Utilities.GetLeastSignificantByte(timeOut) },
                                                          DataSize = 2 });
    }

    internal static DriveTransportTypes.OpenSessionServiceResult Decode(Byte[] response)
    {
      DriveTransportTypes.OpenSessionServiceResult openSessionResult = new DriveTransportTypes.OpenSessionServiceResult { responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised };

      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceOpenSession)
        {
          openSessionResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;
          // The header session id is taken first, so the result has one even when the body is
          // missing or of another size.
          openSessionResult.SessionId = driveSvcResponse.basicDataService.SessionsId;
          Byte[] response_data = driveSvcResponse.SpecificDataService;

          // A body of exactly 4 bytes overrides it: error, session id, then the timeout as 16-bit
          // big-endian.
          if (response_data != null && response_data.Length == 4)
          {
            openSessionResult.Error = response_data[0];
            openSessionResult.SessionId = response_data[1];
            openSessionResult.TimeOut = Utilities.FromByteTo16(response_data[2], response_data[3]);
          }
        }
      }
      return openSessionResult;
    }

  }
}
