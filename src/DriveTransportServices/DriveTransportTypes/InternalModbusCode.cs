namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Per-parameter result codes as compared by callers through an int cast; they share their
  /// values with eReadWriteParam.
  /// </summary>
  public enum InternalModbusCode
  {
    NoError = (int)eReadWriteParam.Success,
    UnknownAddress = (int)eReadWriteParam.UnknownAddress,
    AccessDenied = (int)eReadWriteParam.AccessDenied,
    ValueOutOfRange = (int)eReadWriteParam.ValueOutOfRange,
    FormatNotSupported = (int)eReadWriteParam.FormatNotSupported
  }
}
