namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Decoded GetSessionInfo response: result, number of open sessions, oldest-session flag.</summary>
  public class GetSessionInfoServiceResult
  {
    public eResponseCode responseCode;
    public eSessionResult Error;
    public byte SessionCount;
    public bool oldestSession;
  }
}
