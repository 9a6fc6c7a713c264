namespace CommonDtmShared.FactorySettings
{
    /// <summary>
    /// Options of the factory settings functions.
    /// </summary>
    public class FactorySettingsOptions
    {
        /// <summary>
        /// Factory settings mode of a drive. The numeric values are the values of the drive's
        /// CGTY parameter (0: standard factory settings, 10: OEM factory settings), so a mode
        /// can be cast to Int16 and written to the drive. Callers spell the modes several ways;
        /// each spelling is a member with the same value.
        /// </summary>
        public enum FactorySettingsMode
        {
            /// <summary>
            /// The mode could not be determined.
            /// </summary>
            ErrorMode = -1,

            /// <summary>
            /// Standard (manufacturer) factory settings.
            /// </summary>
            ZallanexMode = 0,

            /// <summary>
            /// Same as <see cref="ZallanexMode"/>.
            /// </summary>
            FS_ZALLANEX = 0,

            /// <summary>
            /// OEM (customised) factory settings.
            /// </summary>
            OEMMode = 10,

            /// <summary>
            /// Same as <see cref="OEMMode"/>.
            /// </summary>
            OEM = 10,

            /// <summary>
            /// Same as <see cref="OEMMode"/>.
            /// </summary>
            OemFactorySettings = 10,

            /// <summary>
            /// Same as <see cref="OEMMode"/>.
            /// </summary>
            FS_OEM = 10,
        }
    }
}
