using System;

namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// What the user may do on the safety screens at the moment, sent by the safety business
    /// presenter ("GetUserActionStates" and its status notifications).
    /// </summary>
    [Serializable]
    public class UserActionStatusInfo
    {
        /// <summary>Export of the safety configuration is allowed.</summary>
        public bool IsExportAllowed { get; set; }

        /// <summary>The safety report can be generated.</summary>
        public bool IsReportGenerationAllowed { get; set; }

        /// <summary>Transfer of the safety configuration to the drive is allowed.</summary>
        public bool IsTransferAllowed { get; set; }

        /// <summary>A user action (transfer, validation) is still pending.</summary>
        public bool IsUserActionPending { get; set; }

        /// <summary>The drive is connected.</summary>
        public bool IsOnline { get; set; }

        /// <summary>The drive's HMI is in a state that allows the safety operations.</summary>
        public bool IsValidHmiState { get; set; }

        /// <summary>
        /// Approval state of the safety configuration in the drive, the numeric value of a
        /// <see cref="SafetyModuleUtilityClass.ConfStatus"/>.
        /// </summary>
        public int ConfStatus { get; set; }
    }
}
