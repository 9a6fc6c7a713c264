namespace CommonDtmShared.Properties
{
    using System.Configuration;

    /// <summary>
    /// User settings of the shared library: the three words of the offline protection password
    /// (parameters CODA, CODB, CODC) last written by the protection manager, used to tell
    /// whether a password is defined. They default to 0 (no password).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings DefaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The settings shared by the whole process.
        /// </summary>
        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        /// <summary>
        /// First word of the password; 0 when no password is defined.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public ushort CODA
        {
            get { return (ushort)this["CODA"]; }
            set { this["CODA"] = value; }
        }

        /// <summary>
        /// Second word of the password.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public ushort CODB
        {
            get { return (ushort)this["CODB"]; }
            set { this["CODB"] = value; }
        }

        /// <summary>
        /// Third word of the password.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public ushort CODC
        {
            get { return (ushort)this["CODC"]; }
            set { this["CODC"] = value; }
        }
    }
}
