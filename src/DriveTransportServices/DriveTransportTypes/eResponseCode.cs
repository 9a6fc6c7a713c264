namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Response code carried in byte 1 of a response header. Values below 0x80 come from the drive;
  /// the Codec* values and Unknown are set locally by the decoders and are never sent.
  /// </summary>
  public enum eResponseCode : byte
  {
    ResponseCodeSuccess = 0x00,
    AllOK = 0x00,
    Ok = 0x00,
    RSP_OK = 0x00,
    DTRESPCODE_POSITIVE_RESPONSE = 0x00,

    ServiceNotSupported = 0x01,
    /// <summary>The drive no longer knows the session (resource management); the client drops it.</summary>
    ServiceNotAvailable = 0x02,
    InvalidSessionId = 0x03,
    InvalidRequestLength = 0x04,
    DeviceBusy = 0x05,

    CodecErrorHeaderNotCorrect = 0xF0,
    CodecErrorNotLongEnough = 0xF1,
    CodecErrorRequestNotFinalised = 0xF2,
    RSP_INVALID_RESP = 0xF3,
    Unknown = 0xFF
  }
}
