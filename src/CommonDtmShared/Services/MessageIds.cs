/*
 * Central catalogue of string message identifiers, grouped into nested static classes by kind:
 * actions, events, information queries, operations to perform and settings. Only the string values
 * matter at run time. Two fields with the same value, such as the two PipeFillAccessible fields,
 * therefore identify the same message, and changing a value breaks every place that still uses the
 * old text. Because the fields are const, callers compile the values in and must be rebuilt after
 * a change.
 */
namespace CommonDtmShared.Services
{
    public class MessageIds
    {

        /// <summary>
        /// The instance holds no state; all members are reached through the nested static classes
        /// without creating a MessageIds.
        /// </summary>
        public MessageIds()
        {
        }

        /// <summary>
        /// Keys for the action area, the OK, Cancel, Apply and Help buttons, export and display of
        /// parameter lists, and presence checks for embedded, option and Ethernet items.
        /// </summary>
        public static class Actions
        {
            #region Public Fields
            /// <summary>
            /// A Get and a Set key with distinct values, so reading and writing the area status are
            /// separate messages.
            /// </summary>
            public const string GetActionAreaStatus = "GetActionAreaStatus";
            public const string SetActionAreaStatus = "SetActionAreaStatus";

            public const string SetActionButtonsVisibility = "SetActionButtonsVisibility";

            /// <summary>
            /// One state key per button; Help has no state key of its own.
            /// </summary>
            public const string SetApplyActionState = "SetApplyActionState";
            public const string SetOkActionState = "SetOkActionState";
            public const string SetCancelActionState = "SetCancelActionState";

            public const string GetInitialStateOfActions = "GetInitialStateOfActions";

            public const string ExecuteGlobalAction = "ExecuteGlobalAction";

            /// <summary>
            /// One service key for each GlobalActions member except None.
            /// </summary>
            public const string OKActionService = "OKActionService";
            public const string CancelActionService = "CancelActionService";
            public const string ApplyActionService = "ApplyActionService";
            public const string HelpActionService = "HelpActionService";

            /// <summary>
            /// The three export keys match the three Show keys below one to one: modified, embedded
            /// I/O and option I/O parameters.
            /// </summary>
            public const string ExportModifyParameters = "ExportModifyParameters";
            public const string ExportIOEmbeddedParameters = "ExportIOEmbeddedParameters";
            public const string ExportIOOptionParameters = "ExportIOOptionParameters";

            public const string ShowModifiedParameters = "ShowModifiedParameters";
            public const string ShowEmbeddedParameters = "ShowEmbeddedParameters";
            public const string ShowOptionParameters = "ShowOptionParameters";

            public const string IsEmbeddedPresent = "IsEmbeddedPresent";
            public const string IsOptionPresent = "IsOptionPresent";
            public const string IsEthernetPresent = "IsEthernetPresent";

            /// <summary>
            /// None is 0, so an unassigned GlobalActions value reads as None.
            /// </summary>
            public enum GlobalActions
            {
                None,
                OK,
                Cancel,
                Apply,
                Help
            }
            #endregion
        }

        /// <summary>
        /// Notification keys; PipeFillAccessible here has the same value as
        /// GetInfo.PipeFillAccessible.
        /// </summary>
        public static class Event
        {
            #region Public Fields
            public const string SetControlValue = "SetControlValue";
            public const string SetAutotuneEnabled = "SetAutotuneEnabled";
            public const string HighlightActiveParameterSet = "HighlightActiveParameterSet";
            public const string HighlightCmdAndRefParams = "HighlightCmdAndRefParams";
            public const string SetOnline = "SetOnline";
            public const string PipeFillAccessible = "PipeFillAccessible";
            #endregion
        }

        /// <summary>
        /// Query keys; IsOnline has the same text as ReportTypes.EventId.IS_ONLINE.
        /// </summary>
        public static class GetInfo
        {
            #region Public Fields
            public const string UserIsObserver = "UserIsObserver";
            public const string GetSupportedSettingParameters = "GetSupportedSettingParameters";
            public const string InitData = "InitData";
            public const string PipeFillAccessible = "PipeFillAccessible";
            public const string IsOnline = "IsOnline";
            #endregion
        }

        /// <summary>
        /// Keys for requested operations: edit-mode value handling, parameter labels and addresses,
        /// safety dialogs, switching parameters, tab and node activation, and design sheet data.
        /// </summary>
        public static class PerformAction
        {
            #region Public Fields
            public const string Initialize = "Initialize";
            public const string UnregisterLinker = "UnregisterLinker";

            /// <summary>
            /// Increment and decrement are separate keys rather than one key with a direction.
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";

            public const string GetSafetyMessage = "GetSafetyMessage";

            public const string GetEditModeValue = "GetEditModeValue";

            public const string ExecuteAutotune = "ExecuteAutotune";

            public const string GetCurrentValue = "GetCurrentValue";

            public const string GetDefaultValue = "GetDefaultValue";

            public const string GetShortLabel = "GetShortLabel";

            /// <summary>
            /// The maximum and minimum bounds of the edit-mode value are queried with separate
            /// keys.
            /// </summary>
            public const string GetMaximumEditModeValue = "GetMaximumEditModeValue";
            public const string GetMinimumEditModeValue = "GetMinimumEditModeValue";

            public const string WriteEditModeValue = "WriteEditModeValue";

            public const string GetAssignedParameterText = "GetAssignedParameterText";
            public const string GetAssignedParameterAddress = "GetAssignedParameterAddress";

            public const string WriteParametersToDevice = "WriteParametersToDevice";

            public const string GetCodeOfEnumeration = "GetCodeOfEnumeration";
            public const string GetDisplayedValueOfCode = "GetDisplayedValueOfCode";
            /// <summary>
            /// The value Safety_Dialog differs in form from the field name, and GetSafetyMessage
            /// and DisplaySafetyDialogBox are further distinct keys.
            /// </summary>
            public const string SafetyDialog = "Safety_Dialog";
            public const string GetBackupValList = "GetBackupValList";
            public const string SelectTreeNode = "SelectTreeNode";
            /// <summary>
            /// Add and remove come in pairs, with a separate pair for the User variants.
            /// </summary>
            public const string AddSwitchingParameter = "AddSwitchingParameter";
            public const string RemoveSwitchingParameter = "RemoveSwitchingParameter";
            public const string AddUserSwitchingParameter = "AddUserSwitchingParameter";
            public const string RemoveUserSwitchingParameter = "RemoveUserSwitchingParameter";
            public const string DisplaySafetyDialogBox = "DisplaySafetyDialogBox";
            /// <summary>
            /// ShowDialog has the same value as PresetSettingInfo.ShowDialog.
            /// </summary>
            public const string ShowDialog = "ShowDialog";

            public const string ActivateDisplayTab = "ActivateDisplayTab";
            public const string ActivateParameterTab = "ActivateParameterTab";
            public const string ActivateLevelControlNode = "ActivateLevelControlNode";
            public const string ActivatePumpFunctionNode = "ActivatePumpFunctionNode";
            public const string ActivatePumpApplicationNode = "ActivatePumpApplicationNode";
            public const string IsParameterSupported = "IsParameterSupported";
            public const string CopyMachineSignatureFile = "CopyMachineSignatureFile";
            // Expected request by user to operate tab to be opened on condition that AREA 2 enabled.
            public const string ShowOperateTab = "ShowOperateTab";

            public const string ShowScopeTab = "ShowScopeTab";

            // Expected request by user to diagnostic tab to be opened on condition that AREA 2 enabled and disabled respectively.
            public const string ShowDiagnosticNode = "ShowDiagnosticNode";

            // To populate default values of Design document sheet
            public const string PopulateFieldsFromExcelSheet = "PopulateFieldsFromExcelSheet";

            // To update modified values of Design document sheet
            public const string UpdateFieldsIntoExcelSheet = "UpdateFieldsIntoExcelSheet";
            public const string PerformCalculation = "PerformCalculation";
            #endregion
        }

        /// <summary>
        /// Keys for marking, restoring and resetting values, and for showing or hiding the
        /// embedded, option and Ethernet groups.
        /// </summary>
        public static class SetInfo
        {
            #region Public Fields
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
            public const string IsApplyDiscard = "IsApplyDiscard";
            /// <summary>
            /// The only key written in upper case with underscores; its value equals its name.
            /// </summary>
            public const string SET_GET_CB_STATUS = "SET_GET_CB_STATUS";
            public const string SetEmbeddedControlVisibility = "SetEmbeddedControlVisibility";
            public const string SetOptionControlVisibility = "SetOptionControlVisibility";
            public const string SetEthernetGroupVisibility = "SetEthernetGroupVisibility";
            /// <summary>
            /// The value spells out the full name, so it differs from the field name
            /// ResetCRDetails.
            /// </summary>
            public const string ResetCRDetails = "ResetCommissioningReportDetails";

            public const string SystemTestSafteyMessage = "";
            #endregion
        }
    }
}
