namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// First body byte of a parameter or object service response. The default (0) means "not
  /// executed", so a result left unset by a decoder is never taken as success.
  /// </summary>
  public enum eServiceResult : byte
  {
    NotExecuted = 0x00,

    ServiceResultSuccess = 0x01,
    Executed = 0x01,
    RESULT_OK = 0x01,

    PartiallyExecuted = 0x02,
    Rejected = 0x03
  }
}
