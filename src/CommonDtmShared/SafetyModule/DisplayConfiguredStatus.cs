namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// Display status of a safety input, output or pin on the safety screens. The safety
    /// controls choose the colours of a status label from it, and the safety display panel
    /// parses the member name sent by the business side (Enum.Parse), so the names are the
    /// contract and must not be renamed.
    /// </summary>
    public enum DisplayConfiguredStatus
    {
        /// <summary>
        /// Label shown in the front colours (white background): the default of the assignment
        /// controls.
        /// </summary>
        Front = 0,

        /// <summary>
        /// Label shown in the back (highlighted) colours.
        /// </summary>
        Back = 1,

        /// <summary>
        /// Assignment is correct.
        /// </summary>
        Ok = 2,

        /// <summary>
        /// Pin value is read back from the drive.
        /// </summary>
        ReadBack = 3,

        /// <summary>
        /// Pin has no function assigned.
        /// </summary>
        NotAssigned = 4,

        /// <summary>
        /// Pin is active.
        /// </summary>
        Active = 5,

        /// <summary>
        /// Output in its normal state.
        /// </summary>
        Normal = 6,

        /// <summary>
        /// Output in a warning state.
        /// </summary>
        Warning = 7,

        /// <summary>
        /// Output in an error state.
        /// </summary>
        Error = 8,

        /// <summary>
        /// Input or output is on.
        /// </summary>
        On = 9,

        /// <summary>
        /// Input or output is off.
        /// </summary>
        Off = 10,

        /// <summary>
        /// Input state confirmed by both channels.
        /// </summary>
        Confirmed = 11,

        /// <summary>
        /// The collected input state is not valid (channels disagree).
        /// </summary>
        InvalidCollect = 12,

        /// <summary>
        /// Safety function configured.
        /// </summary>
        Configured = 13,

        /// <summary>
        /// Safety function not configured.
        /// </summary>
        Unconfigured = 14,
    }
}
