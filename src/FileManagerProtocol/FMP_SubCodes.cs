namespace FileManagerProtocol
{
    /// <summary>
    /// Sub-codes of the file-manager protocol header. A sub-code only has a meaning together with
    /// its operation code, so several names share a value (see FUNCTION_SUBCODE).
    /// </summary>
    public enum FMP_SubCodes : byte
    {
        /// <summary>Open/close: a file.</summary>
        FMP_OpeCd_FileAttribute = FUNCTION_SUBCODE.OPENFILE,
        /// <summary>Open/close: a directory.</summary>
        FMP_OpeCd_DirectoryAttribute = FUNCTION_SUBCODE.OPENDIR,

        /// <summary>Read/write: file data.</summary>
        FMP_OpeCd_BasicRW = FUNCTION_SUBCODE.READFILE,
        FileRead = FUNCTION_SUBCODE.READFILE,
        FileWrite = FUNCTION_SUBCODE.WRITEFILE,
        /// <summary>Read: next directory entry.</summary>
        DirectoryRead = FUNCTION_SUBCODE.READDIR,
        /// <summary>Read: current position (tell); under the write code it moves the position (seek).</summary>
        DataPos = FUNCTION_SUBCODE.READTELL,

        /// <summary>Entry operations.</summary>
        FileDelete = FUNCTION_SUBCODE.OPE_SUB_CODE_REMOVE,
        DirectoryDelete = FUNCTION_SUBCODE.OPE_SUB_CODE_REMDIR,
        DirectoryMove = FUNCTION_SUBCODE.OPE_SUB_CODE_MAKE,
        FileMove = FUNCTION_SUBCODE.OPE_SUB_CODE_RENAME,

        /// <summary>Status: end of file reached, last error.</summary>
        StatusEOFReached = FUNCTION_SUBCODE.STATUS_EOF,
        StatusError = FUNCTION_SUBCODE.STATUS_ERROR
    }
}
