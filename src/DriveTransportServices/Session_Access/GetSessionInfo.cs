/*
 * Encodes a get-session-info request with no body and decodes the reply's session result, session
 * count and oldest-session flag.
 */
namespace DriveTransportServices.Session_Access
{
  internal class GetSessionInfo
  {
    internal static byte[] Encode(DriveServices_Definition.BasicDriveService getSessionServiceDef)
    {
      getSessionServiceDef.ServiceId = DriveTransportTypes.eServiceId.ServiceGetSessionInfo;
      return DriveServices_Definition.EncodeBasicFrame(new DriveServices_Definition.DriveService
                                                      {
                                                        basicDataService = getSessionServiceDef,
                                                        SpecificDataService = null, DataSize = 0 });
    }

    internal static DriveTransportTypes.GetSessionInfoServiceResult Decode(byte[] response)
    {
      DriveTransportTypes.GetSessionInfoServiceResult sessionInfoResult = new DriveTransportTypes.GetSessionInfoServiceResult()
                                                                            {responseCode = DriveTransportTypes.eResponseCode.CodecErrorRequestNotFinalised};

      if (response != null)
      {
        DriveServices_Definition.DriveService driveSvcResponse = DriveServices_Definition.DecodeBasicFrame(response);
        if (driveSvcResponse.basicDataService.ServiceId == DriveTransportTypes.eServiceId.ServiceGetSessionInfo)
        {
          // The header response code is copied without checking it for success, and the body is
          // parsed regardless.
          sessionInfoResult.responseCode = driveSvcResponse.basicDataService.ResponseCode;

          byte[] response_data = driveSvcResponse.SpecificDataService;

          if (response_data != null && response_data.Length >= 1)
          {
            sessionInfoResult.Error = (DriveTransportTypes.eSessionResult)response_data[0];
            // The count and flag are read only for an accepted request whose body is exactly 3
            // bytes. The flag is true only for the value 1, so any other byte, such as 2, reads as
            // false.
            if (sessionInfoResult.Error == DriveTransportTypes.eSessionResult.REQUEST_ACCEPTED && response_data.Length == 3)
            {
              sessionInfoResult.SessionCount = response_data[1];
              sessionInfoResult.oldestSession = (response_data[2] == 1) ? true : false;
            }
          }
        }
      }
      return sessionInfoResult;
    }
  }
}
