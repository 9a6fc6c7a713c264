namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// One object of a ReadObjects answer as handed to the callers ({ bool, ReadObjectResult[] }):
  /// its result, its data length and its data bytes.
  /// </summary>
  public struct ReadObjectResult
  {
    public eReadWriteObj result;
    public ushort objectID;
    public ushort length;
    public byte[] value;
  }
}
