namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Value to write to one parameter address with WriteParamsNonCons. Callers fill type and value;
  /// the encoder reads Value (the same number) and DefaultValue, which asks the drive to restore
  /// the parameter's default (bit 7 of the low value byte).
  /// </summary>
  public class WriteParamArgs
  {
    public eType type;
    public long value;

    public long Value
    {
      get { return this.value; }
      set { this.value = value; }
    }

    public bool DefaultValue { get; set; }
  }
}
