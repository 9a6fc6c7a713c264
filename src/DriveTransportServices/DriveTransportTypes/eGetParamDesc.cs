namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Result byte of one GetParamDesc entry.</summary>
  public enum eGetParamDesc : byte
  {
    ReadParamResultSuccess = 0x00,
    UnknownAddress = 0x01,
    AccessDenied = 0x02,
    /// <summary>Set by the decoder for a type it cannot read.</summary>
    Unknown = 0xFF
  }
}
