namespace FMP
{
    /// <summary>
    /// Handle of a file or directory opened on the drive's file manager, handed back to the close,
    /// read and write calls of the file server.
    /// </summary>
    public class Handle
    {
    }
}
