namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Values of the drive's communication-type register (CMI). The member name is the one the
  /// caller in BriraTix (CheckPhysicalTopology) writes.
  /// </summary>
  public enum eDriveProtocolType : uint
  {
    Standard = 0x0000,
    ATV31_ID_16bits = 0x0002
  }
}
