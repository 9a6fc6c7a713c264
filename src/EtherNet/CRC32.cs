namespace EtherNet
{
    /// <summary>
    /// CRC-32 of the data of an Ethernet configuration file (the bytes after its header).
    /// </summary>
    public static class CRC32
    {
        public static uint CalculateCRC(byte[] data)
        {
            return CommonDtmShared.CRC32.Compute(data, 0, data.Length);
        }
    }
}
