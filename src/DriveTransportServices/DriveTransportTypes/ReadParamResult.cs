namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// One entry of a ReadParamsNonCons response. A value type: the decoder reads an element of a
  /// fresh array, fills it and stores it back. value holds 16 bits for UINT, BIT_STRING and
  /// DATA_STRING and 32 bits for DINT.
  /// </summary>
  public struct ReadParamResult
  {
    public eReadWriteParam result;
    public eType type;
    public uint value;
  }
}
