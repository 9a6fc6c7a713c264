namespace FMP.Manager
{
    /// <summary>
    /// Files Transfer Operation : File Managry Protocol Operation Request list
    /// </summary>
    public class FileManagerRequests
    {
        #region Request Strings

        /// <summary>
        /// Operation Request to open a distant file in DTS
        /// </summary>
        public const string OpenFile = "OpenFile";
        /// <summary>
        /// Operation Request to open a distant directory in DTS
        /// </summary>
        public const string OpenDirectory = "OpenDirectory";

        /// <summary>
        /// Operation Request to close a distant file in DTS
        /// </summary>
        public const string CloseFile = "CloseFile";
        /// <summary>
        /// Operation Request to close a distant directory in DTS
        /// </summary>
        public const string CloseDirectory = "CloseDirectory";
        /// <summary>
        /// Operation Request to Read DATA in a distant file in DTS
        /// </summary>
        public const string ReadFile = "ReadFile";
        /// <summary>
        /// Operation Request to Write DATA in a distant file in DTS
        /// </summary>
        public const string WriteFile = "WriteFile";

        /// <summary>
        /// Operation Request to Upload a distant file from local file
        /// </summary>
        public const string UploadFile = "UploadFile";
        /// <summary>
        /// Operation Request to Download a distant file to local file
        /// </summary>
        public const string DownloadFile = "DownloadFile";
        /// <summary>
        /// Operation Request to Delete a distant file in DTS
        /// </summary>
        public const string DeleteFile = "DeleteFile";
        #endregion

    }
}
