namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// The device that originates a request. DriveServices_Definition.ComputeRequesterId packs it
  /// into the 16-bit requester id of the request header: family from bit 11, device type from
  /// bit 3, access level in bits 0 to 2.
  /// </summary>
  public struct Requester
  {
    public byte accessLevel;
    public byte deviceType;
    public byte familyType;
  }
}
