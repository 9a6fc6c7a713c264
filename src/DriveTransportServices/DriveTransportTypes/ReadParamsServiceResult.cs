/*
 * Holds the response code, service result and per-parameter read results of a decoded
 * ReadParamsNonCons response.
 */
namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Decoded ReadParamsNonCons response.</summary>
  public class ReadParamsServiceResult
  {
    public eResponseCode responseCode;
    public eServiceResult serviceResult;
    public ReadParamResult[] paramsResult;
  }
}
