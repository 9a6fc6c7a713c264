namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Decoded ExecuteService or GetServiceStatus response: the service status, the specific result
  /// byte and, for a finished service, its data section.
  /// </summary>
  public class ExecuteServiceResult
  {
    public eResponseCode responseCode;
    public eServiceStatusResult serviceStatus;
    public byte specificServiceResult;
    public ushort speicifcDataLength;
    public byte[] specificDataSection;
  }
}
