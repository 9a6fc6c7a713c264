namespace CommonSafetyEncoder
{
    /// <summary>
    /// Status byte of the safety module's configuration status object: 3 once a downloaded
    /// configuration waits for validation (the transfer panel waits for it), then validated and confirmed.
    /// </summary>
    public enum SafetyConfigurationStatusConstants : ushort
    {
        AbleToValidateConfiguration = 3,
        AbleToUpdateCRCs = 4,
        ConfigurationValidated = 5
    }

    /// <summary>
    /// Validity byte of the safety file: CRC1 only, or CRC1 and CRC2 (validity 3, written with the CRCs the device returns).
    /// </summary>
    public enum DataValidityStateConstants : byte
    {
        NoCRC2 = 1,
        CRC2IsPresent = 3
    }

    /// <summary>
    /// Type code of a safety file item (the code of the records' unsigned 16-bit values).
    /// </summary>
    public enum DataTypeConstants : ushort
    {
        DataTypeTypeOfDataUnsigned = 1
    }
}
