namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>First body byte of an OpenSession or GetSessionInfo response.</summary>
  public enum eSessionResult : byte
  {
    NoError = 0x00,
    REQUEST_ACCEPTED = 0x00,

    TooManySessions = 0x01,
    InvalidTimeout = 0x02,
    RequestRejected = 0x03
  }
}
