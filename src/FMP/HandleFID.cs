namespace FMP
{
    /// <summary>
    /// Handle of an entry opened with the file-manager protocol: the entry id (FID) the drive
    /// granted, the current position reported by the drive (index) and the last error code (error).
    /// The fields are passed by reference to the protocol calls.
    /// </summary>
    public class HandleFID : Handle
    {
        public ushort FID;
        public uint index;
        public ushort error;

        public override string ToString()
        {
            return "FID " + this.FID;
        }
    }
}
