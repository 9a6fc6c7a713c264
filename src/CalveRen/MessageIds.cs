/*
 * Groups string message names into static nested classes by kind of request: actions, events,
 * information reads and writes, and operations to perform. It also holds an enum of global
 * actions. Most values equal their identifier. A string carries only its text, not the nested
 * class that named it, so equal values from different groups or classes cannot be told apart once
 * passed along.
 */
using System;

namespace CalveRen
{
    /// <summary>
    /// Message ids used in sketchview
    /// </summary>
    public class MessageIds
    {
        #region Constructors

        /// <summary>
        /// The constructor has an empty body, and every other member is a static nested class, so
        /// an instance holds no data.
        /// </summary>
        public MessageIds()
        {
        }

        #endregion

        /// <summary>
        /// Action messages
        /// </summary>
        public static class Actions
        {
            #region Constants

            // Action button
            public const string GetActionAreaStatus = "GetActionAreaStatus";
            /// <summary>
            /// These action names have the same values as the constants of the same names in
            /// CommonEthernetInfo, so either class produces identical message strings.
            /// </summary>
            public const string SetActionAreaStatus = "SetActionAreaStatus";
            /// <summary>
            /// SetActionButtonsVisibility has no counterpart in CommonEthernetInfo.
            /// </summary>
            public const string SetActionButtonsVisibility = "SetActionButtonsVisibility";
            public const string SetApplyActionState = "SetApplyActionState";
            public const string SetOkActionState = "SetOkActionState";
            public const string SetCancelActionState = "SetCancelActionState";
            public const string GetInitialStateOfActions = "GetInitialStateOfActions";
            public const string ExecuteGlobalAction = "ExecuteGlobalAction";

            // Action services
            public const string OKActionService = "OKActionService";
            /// <summary>
            /// The action service names likewise equal their CommonEthernetInfo counterparts by
            /// value.
            /// </summary>
            public const string CancelActionService = "CancelActionService";
            public const string ApplyActionService = "ApplyActionService";
            public const string HelpActionService = "HelpActionService";

            #endregion Constants
            /// <summary>
            /// This enum is a separate type from CommonEthernetInfo.GlobalActions. The first five
            /// members line up numerically, None at 0 through Help at 4, and Restore adds 5.
            /// Converting between the two types needs an explicit cast, and Restore has no match in
            /// the other enum.
            /// </summary>
            public enum GlobalActions
            {
                None,
                OK,
                Cancel,
                Apply,
                Help,
                Restore
            }

        }

        /// <summary>
        /// Event messages
        /// </summary>
        public static class Event
        {
            #region Constants

            // Main
            public const string SetControlValue = "SetControlValue";
            /// <summary>
            /// Event names are matched as exact strings, so renaming a value here without updating
            /// its users changes which message is raised.
            /// </summary>
            public const string SetAutotuneEnabled = "SetAutotuneEnabled";
            public const string HighlightActiveParameterSet = "HighlightActiveParameterSet";
            public const string HighlightCmdAndRefParams = "HighlightCmdAndRefParams";
            public const string SetOnline = "SetOnline";
            /// <summary>
            /// This has the same string as GetInfo.PipeFillAccessible, so a handler keyed only on
            /// the text receives both alike.
            /// </summary>
            public const string PipeFillAccessible = "PipeFillAccessible";

            #endregion Constants
        }

        /// <summary>
        /// Get info messages
        /// </summary>
        public static class GetInfo
        {
            #region Constants
            /// <summary>
            /// The information request names in this group share no value with any other group
            /// except PipeFillAccessible.
            /// </summary>
            public const string UserIsObserver = "UserIsObserver";
            public const string GetSupportedSettingParameters = "GetSupportedSettingParameters";
            public const string InitData = "InitData";
            public const string PipeFillAccessible = "PipeFillAccessible";
            #endregion
        }

        /// <summary>
        /// Perform action messages
        /// </summary>
        public static class PerformAction
        {
            #region Constants

            // Main
            public const string Initialize = "Initialize";
            public const string UnregisterLinker = "UnregisterLinker";
            /// <summary>
            /// The increment and decrement requests form a pair, alongside the separate minimum and
            /// maximum edit-mode requests below.
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";
            public const string GetSafetyMessage = "GetSafetyMessage";
            public const string GetEditModeValue = "GetEditModeValue";
            public const string ExecuteAutotune = "ExecuteAutotune";
            public const string GetCurrentValue = "GetCurrentValue";
            public const string GetDefaultValue = "GetDefaultValue";
            public const string GetShortLabel = "GetShortLabel";
            public const string GetMaximumEditModeValue = "GetMaximumEditModeValue";
            public const string GetMinimumEditModeValue = "GetMinimumEditModeValue";
            public const string WriteEditModeValue = "WriteEditModeValue";
            public const string GetAssignedParameterText = "GetAssignedParameterText";
            public const string GetAssignedParameterAddress = "GetAssignedParameterAddress";
            public const string WriteParametersToDevice = "WriteParametersToDevice";
            public const string GetCodeOfEnumeration = "GetCodeOfEnumeration";
            public const string GetDisplayedValueOfCode = "GetDisplayedValueOfCode";
            /// <summary>
            /// The value uses an underscore, Safety_Dialog, unlike the identifier, so matching code
            /// must use that exact text. It is also a different string from DisplaySafetyDialogBox
            /// below.
            /// </summary>
            public const string SafetyDialog = "Safety_Dialog";
            public const string GetBackupValList = "GetBackupValList";
            public const string SelectTreeNode = "SelectTreeNode";
            public const string AddSwitchingParameter = "AddSwitchingParameter";
            public const string RemoveSwitchingParameter = "RemoveSwitchingParameter";
            public const string AddUserSwitchingParameter = "AddUserSwitchingParameter";
            public const string RemoveUserSwitchingParameter = "RemoveUserSwitchingParameter";
            public const string DisplaySafetyDialogBox = "DisplaySafetyDialogBox";
            public const string ShowDialog = "ShowDialog";
            public const string StartStopMonitoringService = "StartStopMonitoringService";

            #endregion Constants
        }

        /// <summary>
        /// Set info messages
        /// </summary>
        public static class SetInfo
        {
            #region Constants
            /// <summary>
            /// These three set-info names appear in no other group of this class.
            /// </summary>
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
            public const string IsApplyDiscard = "IsApplyDiscard";
            #endregion
        }

    }
}
