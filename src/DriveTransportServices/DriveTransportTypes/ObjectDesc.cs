namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>One successfully read object as decoded by ReadObjects: id, length and data.</summary>
  public class ObjectDesc
  {
    public eReadWriteObject result;
    public ushort objectID;
    public ushort objectLength;
    public byte[] dataValue;
  }
}
