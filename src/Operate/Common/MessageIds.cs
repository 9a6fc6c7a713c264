namespace Operate.Common
{
    public static class MessageIds
    {
        /// <summary>
        /// Contains string constants identifying all the events supported by the VM base
        /// </summary>
        public static class Event
        {
            /// <summary>
            /// The String command identifying the event SetControlValue
            /// </summary>
            public const string SetControlValue = "SetControlValue";

            /// <summary>
            /// The String command identifying the event UpdateIOControl
            /// </summary>
            public const string UpdateIOControl = "UpdateIOControl";

            /// <summary>
            /// The String command identifying the event SetGroupModifiedState
            /// </summary>
            public const string SetGroupModifiedState = "SetGroupModifiedState";
        }

        /// <summary>
        /// Contains string constants identifying all the actions/steps supported by the VM/Module base
        /// </summary>
        public static class PerformAction
        {
            /// <summary>
            /// The string command for Initialize, identifying the step Logic module to perform initialization.
            /// </summary>
            public const string Initialize = "Initialize";

            /// <summary>
            /// The string command identifying the step Logic module to get increment edit mode value
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";

            /// <summary>
            /// The string command identifying the step Logic module to get decrement edit mode value
            /// </summary>
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";

            /// <summary>
            /// The string command identifying the step Logic module to get the validated safety message.
            /// </summary>
            public const string GetSafetyMessage = "GetSafetyMessage";

            /// <summary>
            /// The string command identifying the step Logic module to get the value that will be written
            /// </summary>
            public const string GetEditModeValue = "GetEditModeValue";

            /// <summary>
            /// The string command identifying the step Logic module to get formatted display value
            /// </summary>
            public const string GetFormattedDisplayValue = "GetFormattedDisplayValue";

            /// <summary>
            /// The string command identifying the step Logic module to save the 4 element array of unit enum
            /// </summary>
            public const string PersistParametrUnit = "PersistParametrUnit";

            /// <summary>
            /// The string command for WriteEditModeValue, identifying the step Logic module to perform Writing of the modified value of the parameter.
            /// </summary>
            public const string WriteEditModeValue = "WriteEditModeValue";

            /// <summary>
            /// The String command identifying the action Step Logic module to add monitoring parameters to a monitoring section
            /// </summary>
            public const string AddMonitoringParameters = "AddMonitoringParameters";

            /// <summary>
            /// The String command identifying the action Step Logic module to add setting parameters to a setting section.
            /// </summary>
            public const string AddSettingParameters = "AddSettingParameters";

            /// <summary>
            /// The String command identifying the action Step Logic module to add motor setting parameters to a setting section.
            /// </summary>
            public const string AddMotorSettingParameters = "AddMotorSettingParameters";

            /// <summary>
            /// The String command identifying the action Step Logic module to subscribe/ unsubscribe for ActivatedTextChanged notifications
            /// </summary>
            public const string SetAddRemoveMode = "SetAddRemoveMode";

            /// <summary>
            /// The String command identifying the action step to synchronize the percentage mode parameters group
            /// </summary>
            public const string SynchronizePercentageModeParametersGroup = "SynchronizePercentageModeParametersGroup";

            /// <summary>
            /// Defines string constants for the action to perform Unlinking of parameters to OPVMs
            /// from the drive parameter and notify
            /// </summary>
            public static class Unlink
            {
                /// <summary>
                /// String command identifying the event to instruct unlink monitoring parameter notifications                
                /// </summary>
                public const string MonitoringParameterNotifications = "UnlinkMonitoringParameterNotifications";
                
                /// <summary>
                /// String command identifying the event to instruct unlink setting parameter notifications                
                /// </summary>
                public const string SettingParameterNotifications = "UnlinkSettingParameterNotifications";
                
                /// <summary>
                /// String command identifying the event to instruct unlink motor setting parameter notifications                
                /// </summary>
                public const string MotorSettingParameterNotifications = "UnlinkMotorSettingParameterNotifications";

                /// <summary>
                /// String command identifying the event to instruct unlink all parameter notifications                
                /// </summary>
                public const string AllParameterNotifications = "UnlinkAllParameterNotifications";
                
                /// <summary>
                /// String command identifying the event to instruct unlink IO parameter notifications                
                /// </summary>
                public const string IOParameterNotifications = "UnlinkInputOutputTerminalParameterNotifications";
            }
        }

        /// <summary>
        /// Commands that push state back to a view model rather than ask for data.
        /// MarkParameterValidatedStatusChanged reports that the done button changed a parameter's
        /// validated safety status. RestorePreviouslyValidatedNumericValue puts back the last
        /// numeric value that passed the drive's minimum and maximum check. That value must come
        /// from an earlier successful validation, so a handler needs one stored before this command
        /// arrives. These values follow the same exact-text matching and const copying rules as the
        /// other keys, so change them only together with every sender and handler.
        /// </summary>
        public static class SetInfo
        {
            /// <summary>
            /// Marks the parameter's validated safety status of VM changed by the done button.
            /// </summary>
            public const string MarkParameterValidatedStatusChanged = "MarkParameterValidatedStatusChanged";

            /// <summary>
            /// Restores the last given validated numeric value to the parameter that fit the drive's VM max/min values.
            /// </summary>
            public const string RestorePreviouslyValidatedNumericValue = "RestorePreviouslyValidatedNumericValue";
        }

        /// <summary>
        /// Contains string constants identifying all the info supported by the VM/Module base
        /// </summary>
        public static class GetInfo
        {
            /// <summary>
            /// The String command identifying the info if the user is a factory default observer or not
            /// </summary>
            public const string UserIsObserver = "UserIsObserver";

            /// <summary>
            /// The String command identifying the info to get supported monitoring parameters
            /// </summary>
            public const string SupportedMonitoringParameters = "GetSupportedMonitoringParameters";

            /// <summary>
            /// The String command identifying the info to get supported setting parameters
            /// </summary>
            public const string SupportedSettingParameters = "GetSupportedSettingParameters";

            /// <summary>
            /// The String command identifying the info to get supported Motor setting parameters
            /// </summary>
            public const string SupportedMotorSettingParameters = "GetSupportedMotorSettingParameters";

            /// <summary>
            /// The String command identifying the info to get current monitoring parameters values
            /// </summary>
            public const string CurrentMonitoringParameters = "GetCurrentMonitoringParameters";

            /// <summary>
            /// The String command identifying the info to get current setting parameters values
            /// </summary>
            public const string CurrentSettingParameters = "GetCurrentSettingParameters";

            /// <summary>
            /// The String command identifying the info to get current input/output terminal parameters values
            /// </summary>
            public const string CurrentIOParameters = "GetCurrentInputOutputTerminalParameters";

             /// <summary>
            /// The String command identifying the info to get current Motor setting parameters values
            /// </summary>
            public const string CurrentMotorSettingParameters = "GetCurrentMotorSettingParameters";

            /// <summary>
            /// The String command identifying the info to get supported motor setting parameters
            /// </summary>
            public const string SupportedMotorGroup = "GetSupportedMotorGroup";

            /// <summary>
            /// The String command identifying the info to get current motor setting parameters values
            /// </summary>
            public const string CurrentdMotorGroup = "GetCurrentMotorSettingGroup";

            /// <summary>
            /// The String command identifying the info to get supported settings parameters
            /// </summary>
            public const string SupportedSettingsGroup = "GetSupportedSettingsGroup";
            
            /// <summary>
            /// The String command identifying the info to get current setttings parameters values
            /// </summary>
            public const string CurrentSettingsGroup = "GetCurrentSettingsGroup";

            /// <summary>
            /// The String command identifying the info to get supported settings monitoring parameters
            /// </summary>
            public const string SupportedMonitoringGroup = "GetSupportedMonitoringGroup";

            /// <summary>
            /// The String command identifying the info to get current monitoring parameters
            /// </summary>
            public const string CurrentMonitoringGroup = "GetCurrentMonitoringGroup";
        }
    }
}
