namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Bits 0 and 1 of a GetParamDesc type byte: when the parameter may be written.</summary>
  public enum eMutable : byte
  {
    ReadOnly = 0x0,
    Always = 0x1,
    WhenMotorStopped = 0x2,
    Reserved = 0x3
  }
}
