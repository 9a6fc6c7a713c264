namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>Specific result byte of the WriteCmdAndTarget execute service.</summary>
  public enum eWriteCmdAndTargetSpecificResult : byte
  {
    SPECIFIC_RESULT_0_OK = 0x00,
    SPECIFIC_RESULT_1_NOT_ALLOWED = 0x01,
    SPECIFIC_RESULT_7_20MS_EXPECTED_SAFE_DELAY = 0x07
  }
}
