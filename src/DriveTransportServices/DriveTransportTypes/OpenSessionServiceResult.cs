namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Decoded OpenSession response: body byte 0 is the session result (Error), byte 1 the session id
  /// granted by the drive and bytes 2-3 the session timeout. sessionError reads Error as a result
  /// code.
  /// </summary>
  public class OpenSessionServiceResult
  {
    public eResponseCode responseCode;
    public byte Error;
    public byte SessionId;
    public ushort TimeOut;

    public eSessionResult sessionError
    {
      get { return (eSessionResult)this.Error; }
    }
  }
}
