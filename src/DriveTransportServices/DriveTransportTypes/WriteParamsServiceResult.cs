namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Decoded WriteParamsNonCons response: one result per parameter, in request order.</summary>
  public class WriteParamsServiceResult
  {
    public eResponseCode responseCode;
    public eServiceResult serviceResult;
    public eReadWriteParam[] paramsResult;
  }
}
