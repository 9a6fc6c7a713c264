/*
 * Holds the response code, service result and parameter descriptions of a decoded GetParamDesc
 * response.
 */
namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Decoded GetParamDesc response.</summary>
  public class ParamDescServiceResult
  {
    public eResponseCode responseCode;
    public eServiceResult serviceResult;
    public ParamDesc[] tParamDesc;
  }
}
