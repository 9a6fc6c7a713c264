namespace FMP.FileTransfert
{
    /// <summary>Kind of a file-manager request; each FMPRequest subclass reports its own.</summary>
    public enum FileManagerRequest
    {
        UNDEFINED = 0,
        OPEN_FILE,
        OPEN_DIRECTORY,
        CLOSE_FILE,
        CLOSE_DIRECTORY,
        READ_FILE,
        WRITE_FILE,
        UPLOAD_FILE,
        DOWNLOAD_FILE,
        DELETE_FILE
    }
}
