namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Decoded WriteObjects response: one result per object, in request order.</summary>
  public class WriteObjectServiceResult
  {
    public eResponseCode responseCode;
    public eServiceResult serviceResult;
    public eReadWriteObject[] writeObjectResult;
  }
}
