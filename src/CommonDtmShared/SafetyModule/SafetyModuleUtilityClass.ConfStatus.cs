namespace CommonDtmShared.SafetyModule
{
    public partial class SafetyModuleUtilityClass
    {
        /// <summary>
        /// Approval state of the safety configuration of a drive, as reported after a safety
        /// transfer and shown on the safety screens. The screens compare the numeric value and
        /// parse the member name, so both are the contract.
        /// </summary>
        public enum ConfStatus
        {
            /// <summary>No safety configuration has been transferred.</summary>
            None = 0,

            /// <summary>The safety configuration could not be validated.</summary>
            Error = 1,

            /// <summary>The configuration was transferred; the user must key in the validation
            /// key on the drive to approve it.</summary>
            KeyInRequired = 2,

            /// <summary>The safety configuration is approved.</summary>
            Approved = 3,

            /// <summary>The safety configuration password is not configured.</summary>
            PasswordProtected = 4,
        }
    }
}
