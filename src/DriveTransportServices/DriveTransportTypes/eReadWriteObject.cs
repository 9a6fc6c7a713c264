namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Per-object result byte of a ReadObjects or WriteObjects response, as the DriveTransportServices codecs name it.
  /// Its values are those of eReadWriteObj, the name the callers use on ReadObjectResult.
  /// </summary>
  public enum eReadWriteObject : byte
  {
    ObjectResultSuccess = 0x00,
    ObjectUnknown = 0x01,
    ObjectAccessDenied = 0x02,
    ObjectLengthError = 0x03
  }
}
