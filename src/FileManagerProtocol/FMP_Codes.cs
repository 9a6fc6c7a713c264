namespace FileManagerProtocol
{
    /// <summary>Operation codes of the file-manager protocol header (same values as FUNCTION_CODE).</summary>
    public enum FMP_Codes : byte
    {
        FMP_OpeCd_Negociate = FUNCTION_CODE.NEGOTIATE,
        FMP_OpeCd_Open = FUNCTION_CODE.OPEN,
        FMP_OpeCd_Close = FUNCTION_CODE.CLOSE,
        FMP_OpeCd_Read = FUNCTION_CODE.READ,
        FMP_OpeCd_Write = FUNCTION_CODE.WRITE,
        FMP_OpeCd_Remove = FUNCTION_CODE.ENTOPE,
        FMP_OpeCd_Status = FUNCTION_CODE.STATUS
    }
}
