namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// One parameter description of a GetParamDesc response. Which of the value fields are set
  /// depends on type: BIT_STRING has value, default and the allowed values; DATA_STRING and DINT
  /// have unit, dot, min, max, value and default; UINT has value and default.
  /// </summary>
  public class ParamDesc
  {
    public eGetParamDesc result;
    public ushort address;
    public string code;
    public eType type;
    public bool signed;
    public bool visible;
    public eMutable mutable;
    public string unit;
    public byte dot;
    public uint min;
    public uint max;
    public uint value;
    public uint defaultValue;
    public ushort[] possibleValue;
  }
}
