namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Per-parameter result: the high nibble of each ReadParamsNonCons entry, one byte per entry in a
  /// WriteParamsNonCons response. Success is 0; the tree spells it eight ways.
  /// </summary>
  public enum eReadWriteParam : byte
  {
    ReadSuccess = 0x00,
    Success = 0x00,
    OK = 0x00,
    RW_OK = 0x00,
    DD_PARAM_OK = 0x00,
    ReadWrite_OK = 0x00,
    DONE = 0x00,
    None = 0x00,

    UnknownAddress = 0x01,
    AccessDenied = 0x02,
    ValueOutOfRange = 0x03,
    WriteNotAllowedInThisState = 0x04,
    /// <summary>Set by the decoder when the type nibble is not one it can read.</summary>
    FormatNotSupported = 0x0F
  }
}
