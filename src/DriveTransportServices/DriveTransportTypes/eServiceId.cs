namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Service identifier carried in byte 0 of every request and response header. Zero is not a
  /// service, so a frame too short to decode (ServiceId left at its default) never matches one.
  /// Each service has the name used by the .cs codecs (ServiceXxx) and the other spellings found
  /// in the tree as members with the same value.
  /// </summary>
  public enum eServiceId : byte
  {
    None = 0x00,

    ServiceReadParamNonCons = 0x01,
    SVC_READ_PARAM = 0x01,

    ServiceWriteParamNonCons = 0x02,
    SVC_WRITE_PARAM = 0x02,

    ServiceGetParamDescription = 0x03,

    ServiceReadObjectsCode = 0x04,
    SVC_READ_OBJECT = 0x04,

    ServiceWriteObjectsCode = 0x05,
    SVC_WRITE_OBJECT = 0x05,

    ServiceOpenSession = 0x06,
    ServiceCloseSession = 0x07,
    ServiceHeartBeat = 0x08,
    ServiceGetSessionInfo = 0x09,

    ServiceExecuteService = 0x0B,
    ExecuteService = 0x0B,

    ServiceGetServiceStatus = 0x0C,
    GetServiceStatus = 0x0C
  }
}
