using System;
using System.Linq;

namespace CommonDtmShared
{
    /// <summary>
    /// Store the names of messages used for communication between a zones and DTM bricks
    /// </summary>
    public class MessageIds
    {
        /// <summary>
        /// Message identifers for "PerformAction" messages
        /// </summary>
        public class PerformAction
        {
            /// <summary>
            /// Request for Initialize 
            /// </summary>
            public const string Initialize = "Initialize";

            /// <summary>
            /// Request the linker to unregister all its delegates
            /// </summary>
            public const string UnregisterLinker = "UnregisterLinker";

            /// <summary>
            /// Request the new value to be displayed when pressing arrow up in edit mode
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";

            /// <summary>
            /// Request the new value to be displayed when pressing arrow down in edit mode
            /// </summary>
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";

            /// <summary>
            /// Request the safety message
            /// </summary>
            public const string GetSafetyMessage = "GetSafetyMessage";

            /// <summary>
            /// Request the current value to be displayed in edit mode
            /// </summary>
            public const string GetEditModeValue = "GetEditModeValue";

            /// <summary>
            /// Launch the autotune command
            /// </summary>
            public const string ExecuteAutotune = "ExecuteAutotune";

            /// <summary>
            /// Request the current value to be displayed for a parameter
            /// </summary>
            public const string GetCurrentValue = "GetCurrentValue";

            /// <summary>
            /// Request the factory value to be displayed for a parameter
            /// </summary>
            public const string GetDefaultValue = "GetDefaultValue";

            /// <summary>
            /// Request the short label to be displayed for a parameter
            /// </summary>
            public const string GetShortLabel = "GetShortLabel";            

            /// <summary>
            /// Request the maximum value to be displayed for a parameter
            /// </summary>
            public const string GetMaximumEditModeValue = "GetMaximumEditModeValue";

            /// <summary>
            /// Request the minimum value to be displayed for a parameter
            /// </summary>
            public const string GetMinimumEditModeValue = "GetMinimumEditModeValue";

            /// <summary>
            /// Write the current value to the device
            /// </summary>
            public const string WriteEditModeValue = "WriteEditModeValue";

            /// <summary>
            /// Request the TextIdentifier of a parameter
            /// </summary>
            public const string GetAssignedParameterText = "GetAssignedParameterText";
            
            /// <summary>
            /// Request the Address of a parameter
            /// </summary>
            public const string GetAssignedParameterAddress = "GetAssignedParameterAddress";

            /// <summary>
            /// Request to write all the available parameter from MMI to the device
            /// </summary>
            public const string WriteParametersToDevice = "WriteParametersToDevice";

            /// <summary>
            /// Request the code index that is used by the device to represent the displayed value of an enumeration
            /// </summary>
            public const string GetCodeOfEnumeration = "GetCodeOfEnumeration";

            /// <summary>
            /// Request the string that is diplayed for a value index of an enumeration
            /// </summary>
            public const string GetDisplayedValueOfCode = "GetDisplayedValueOfCode";

            /// <summary>
            /// Ask the parent DTM for a safety dialog box when ab application switching is needed
            /// </summary>
            public const string SafetyDialog = "Safety_Dialog";

            /// <summary>
            /// Ask a list of parameter for backup/restore
            /// </summary>
            public const string GetBackupValList = "GetBackupValList";            

            /// <summary>
            /// Ask to select a node of the menu tree
            /// </summary>
            public const string SelectTreeNode = "SelectTreeNode";

            /// <summary>
            /// Add parameter in switching list
            /// </summary>
            public const string AddSwitchingParameter = "AddSwitchingParameter";

            /// <summary>
            /// Remove parameter from switching list
            /// </summary>
            public const string RemoveSwitchingParameter = "RemoveSwitchingParameter";

            /// <summary>
            /// Add user parameter in switching list
            /// </summary>
            public const string AddUserSwitchingParameter = "AddUserSwitchingParameter";

            /// <summary>
            /// Remove all user parameter from the switching list
            /// </summary>
            public const string RemoveUserSwitchingParameter = "RemoveUserSwitchingParameter";

            /// <summary>
            /// Display the safety dialog box
            /// </summary>
            public const string DisplaySafetyDialogBox = "DisplaySafetyDialogBox";

            /// <summary>
            /// Show a dialog
            /// </summary>
            public const string ShowDialog = "ShowDialog";

            /// <summary>
            /// Start the monitoring service of the parameter DTM: monitoring parameters into the DLL tables: update Parameter list and defines the set to Save...
            /// </summary>
            public const string StartMonitoringService = "StartMonitoringService";

            /// <summary>
            /// Launch firmware update process
            /// </summary>
            public const string LaunchFirmwareUpdate = "LaunchFirmwareUpdate";

        }

        /// <summary>
        /// Message identifers for "Action" messages
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// Message to activate or deactivate all the buttons connected to actions
            /// </summary>
            public const string GetActionAreaStatus = "GetActionAreaStatus";

            /// <summary>
            /// Message to activate or deactivate all the buttons connected to actions
            /// </summary>
            public const string SetActionAreaStatus = "SetActionAreaStatus";

            /// <summary>
            /// Message to change visibility for all action buttons
            /// </summary>
            public const string SetActionButtonsVisibility = "SetActionButtonsVisibility";

            /// <summary>
            /// Message to define the state of the Apply button
            /// </summary>
            public const string SetApplyActionState = "SetApplyActionState";

            /// <summary>
            /// Message to define the state of the Ok button
            /// </summary>
            public const string SetOkActionState = "SetOkActionState";

            /// <summary>
            /// Message to define the state of the Cancel button
            /// </summary>
            public const string SetCancelActionState = "SetCancelActionState";
            
            /// <summary>
            /// Message to ask for the initial state of all the buttons
            /// </summary>
            public const string GetInitialStateOfActions = "GetInitialStateOfActions";

            /// <summary>
            /// Global actions available
            /// </summary>
            public enum GlobalActions
            {
                /// <summary>
                /// No action
                /// </summary>
                None = 0,
                /// <summary>
                /// OK action
                /// </summary>
                OK = 1,
                /// <summary>
                /// Cancel action
                /// </summary>
                Cancel = 2,
				/// <summary>
                /// Apply action
                /// </summary>
                Apply = 3,
                /// <summary>
                /// Help action
                /// </summary>
                Help = 4,
            }

            /// <summary>
            /// Execute a command of a global action button
            /// </summary>
            public const string ExecuteGlobalAction="ExecuteGlobalAction";

            /// <summary>
            /// Message to OK Service which will request OkAction services of DTM's to ask for the linker to update their dataset
            /// </summary>
            public const string OKActionService = "OKActionService";

            /// <summary>
            /// Message to cancel Service which will request CancelAction services of DTM's to ask for the linker to update their dataset
            /// </summary>
            public const string CancelActionService = "CancelActionService";

            /// <summary>
            /// Message to Apply Service which will request ApplyAction services of DTM's to ask for the linker to update their dataset
            /// </summary>
            public const string ApplyActionService = "ApplyActionService";
            
            /// <summary>
            /// Message to Help Service which will request HelpAction services of DTM's to ask to launch help
            /// </summary>
            public const string HelpActionService = "HelpActionService";

            /// <summary>
            /// Message to display an information message
            /// </summary>
            public const string DisplayInformationMessage = "DisplayInformationMessage";

            /// <summary>
            /// Message to ask if the device is running
            /// </summary>
            public const string IsMortorRunning = "IsMortorRunning";
        }

        /// <summary>
        /// Message identifers for "Event" messages
        /// </summary>
        public static class Event
        {
            /// <summary>
            /// Set the value of a control
            /// </summary>
            public const string SetControlValue = "SetControlValue";

            /// <summary>
            /// Activate or desactivate autotune command
            /// </summary>
            public const string SetAutotuneEnabled = "SetAutotuneEnabled";
            
            /// <summary>
            /// Highlight the active parameter set
            /// </summary>
            public const string HighlightActiveParameterSet = "HighlightActiveParameterSet";

            /// <summary>
            /// Highlight the command and reference parameters
            /// </summary>
            public const string HighlightCmdAndRefParams = "HighlightCmdAndRefParams";

            /// <summary>
            /// Set a flag to indicate online connection
            /// </summary>
            public const string SetOnline = "SetOnline";
            /// <summary>
            /// Set a flag to indicate Pipe Fill access authority
            /// </summary>
            public const string PipeFillAccessible = "PipeFillAccessible";
            /// <summary>
            /// Start the Oscilloscope Service
            /// </summary>
            public const string StartTrace = "StartTrace";
            /// <summary>
            /// Method to get status of device Online or Offline
            /// </summary>
            public const string IsOnline = "IsOnline";
        }
        /// <summary>
        /// Message identifers for "aquire data" messages
        /// </summary>
        public static class GetInfo
        {
            /// <summary>
            /// Check if the user is only an observer
            /// </summary>
            public const string UserIsObserver = "UserIsObserver";            

            /// <summary>
            /// Get the product range this DTM supports
            /// </summary>
            public const string GetSupportedSettingParameters = "GetSupportedSettingParameters";

            /// <summary>
            /// Get list of initial values linked to the OK, Cancel, Apply buttons
            /// </summary>
            public const string InitData = "InitData";

            /// <summary>
            /// Set a flag to indicate Pipe Fill access authority
            /// </summary>
            public const string PipeFillAccessible = "PipeFillAccessible";
            /// <summary>
            /// Get the firmware update status
            /// </summary>
            public const string GetFirmwareUpdateStatus = "GetFirmwareUpdateStatus";
        }

        /// <summary>
        /// Message identifers for "modify data" messages
        /// </summary>
        public static class SetInfo
        {
            /// <summary>
            /// Marks a parameter's validation status
            /// </summary>
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";
            
            /// <summary>
            /// Restore the last validated parameter value.
            /// This is used to restore a parameter/data to its invalid bounds.
            /// </summary>
            public const string RestorePreviouslyValidatedNumericValue= "RestorePreviouslyValidatedNumericValue";

            /// <summary>
            /// Marks to check whether the user has click on Apply or Discard button.
            /// </summary>
            public const string IsApplyDiscard = "IsApplyDiscard";
        }

    }
}
