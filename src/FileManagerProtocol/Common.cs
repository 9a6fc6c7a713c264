namespace FileManagerProtocol
{
    /// <summary>
    /// Generic error codes the file server reports before the drive has answered: a file access
    /// that did not complete (1, the value FileError also returns when the status cannot be read)
    /// and a system error (the protocol's unspecified error).
    /// </summary>
    public enum Common : ushort
    {
        FmpErrorAccess_File_generic = 0x0001,
        FmpErrorSystem_generic = ERROR_CODES.UNSPECIFIED_ERROR
    }
}
