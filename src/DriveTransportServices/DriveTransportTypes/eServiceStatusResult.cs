namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// First byte of an ExecuteService or GetServiceStatus body. Finished is 0: GetCommandStatus
  /// takes the default value as success. For Failed and InProgress the second byte carries the
  /// specific result (the id to poll with GetServiceStatus for an asynchronous service).
  /// </summary>
  public enum eServiceStatusResult : byte
  {
    ServiceFinished = 0x00,
    Done = 0x00,
    DTSERVICE_STATUS_RESULT_DONE = 0x00,

    ServiceInProgress = 0x01,
    DTSERVICE_STATUS_RESULT_PENDING = 0x01,

    ServiceFailed = 0x02,
    DTSERVICE_STATUS_RESULT_ERROR = 0x02,

    ServiceRejected = 0x03
  }
}
