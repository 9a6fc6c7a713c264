/*
 * Defines message identifiers as string constants, grouped into four nested static classes with no
 * state and no methods. Every constant's value is the exact text of its own name, and the nested
 * class name is not part of that text, so the same string appears in more than one group. Because
 * the fields are const, C# copies their values into each assembly compiled against them, so a
 * changed value only reaches callers once they are rebuilt.
 */
namespace ScopeCommon
{
    /// <summary>
    /// The nested classes only group the names; a comparison on the value alone cannot tell which
    /// group a string came from.
    /// </summary>
    public static class MessageIds
    {
        /// <summary>
        /// Add a new id the way every entry here does, with a field name and identical text, so
        /// that searching for either the name or the value finds the same uses.
        /// </summary>
        public static class PerformAction
        {
            /// <summary>
            /// The @ verbatim prefix on some values changes nothing, since no value contains a
            /// backslash or quote; verbatim and regular literals with the same text are equal
            /// strings.
            /// </summary>
            public const string OnControlValidate_Trigger = @"OnControlValidate_Trigger";
            public const string GetEditModeValueFromRawValue_Trigger = "GetEditModeValueFromRawValue_Trigger";
            public const string GetRawValueFromDisplayModeValue_Trigger = "GetRawValueFromDisplayModeValue_Trigger";
            public const string GetDisplayModeFromRawValue_Trigger = "GetDisplayModeFromRawValue_Trigger";
            /// <summary>
            /// These _Trigger ids are different strings from the unsuffixed
            /// GetDecrementedEditModeValue and GetIncrementedEditModeValue further down, so each
            /// pair names two separate ids.
            /// </summary>
            public const string GetDecrementedEditModeValue_Trigger = "GetDecrementedEditModeValue_Trigger";
            public const string GetIncrementedEditModeValue_Trigger = "GetIncrementedEditModeValue_Trigger";
            public const string GetStartStopTriggerParameter = "GetStartStopTriggerParameter";            
            public const string GetExistingParamsForStartStop = @"GetExistingParamsForStartStop";
            public const string RestoreTheLastParametersInSingleAutoModes = @"RestoreTheLastParametersInSingleAutoModes";
            /// <summary>
            /// Keep this text as it stands: UpdateTrigger on the next line is a different id, and
            /// any change to either string changes which values compare equal to it.
            /// </summary>
            public const string UpdateStarStopTrigger = @"UpdateStarStopTrigger";
            public const string UpdateTrigger = @"UpdateTrigger";
            public const string GetFftConfiguration = @"GetFftConfiguration";
            public const string SaveCopyTraceImage = @"SaveCopyTraceImage";
            public const string SaveAll = @"SaveAll";
            public const string GetParametersFromTrace = @"GetParametersFromTrace";
            public const string AddChannelInfoToTrace = @"AddChannelInfoToTrace";
            public const string GetTraceDataForChannel = @"GetTraceDataForChannel";
            public const string GetTraceListForChannel = @"GetTraceListForChannel";
            public const string ManageKeepTraceAndFetchTraceList = @"ManageKeepTraceAndFetchTraceList";
            public const string IncrementNextActiveTrace = @"IncrementNextActiveTrace";          
            public const string UpdateParameterSettingsModel = @"UpdateParameterSettingsModel"; 
            public const string SetKeepTrace = @"SetKeepTrace";            
            public const string FetchTraceDataList = @"FetchTraceDataList";
            public const string AddCommentTrace = @"AddCommentTrace";
            public const string AddComment = @"AddComment";
            public const string ImportScopeTraces = "ImportScopeTraces";
            public const string ExportScopeTraces = "ExportScopeTraces";
            public const string SaveScopeConfiguration = "SaveScopeConfiguration";
            public const string OpenScopeConfiguration = "OpenScopeConfiguration";
            /// <summary>
            /// StartDataAcquisition and PrepareStartDataAcquisition are separate ids; nothing in
            /// this file links them or fixes an order between them.
            /// </summary>
            public const string StartDataAcquisition = "StartDataAcquisition";
            public const string PrepareStartDataAcquisition = "PrepareStartDataAcquisition";
            public const string StopDataAcquisition = "StopDataAcquisition";
            public const string ForceTrigger = "ForceTrigger";
            /// <summary>
            /// SelectTrace and ChangeTraceSelection below carry the same text as the fields of the
            /// same names in Event, so the two groups share those values.
            /// </summary>
            public const string SelectTrace = "SelectTrace";
            public const string TraceDeleted = "TraceDeleted";
            public const string DeleteAllTrace = "DeleteAllTrace";
            public const string ChangeTraceSelection = "ChangeTraceSelection";
            public const string GetChannelParameter = "GetChannelParameter";
            public const string AddChannelParameter = "AddChannelParameter";
            public const string ModifyChannelParameter = "ModifyChannelParameter";
            public const string DeleteChannelParameter = "DeleteChannelParameter";
            public const string AddTriggerParameter = "AddTriggerParameter";
            public const string AddStartStopTriggerParameter = "AddStartStopTriggerParameter";
            public const string ModifyTriggerParameter = "ModifyTriggerParameter";
            public const string ModifyStartStopTriggerParameter = "ModifyStartStopTriggerParameter";
            public const string DeleteTriggerParameter = "DeleteTriggerParameter";
            public const string AddSettingParameter = "AddSettingParameter";
            public const string ModifySettingParameter = "ModifySettingParameter";
            public const string DeleteSettingParameter = "DeleteSettingParameter";
            public const string GetCaptureParameter = "GetCaptureParameter";
            public const string AddCaptureParameter = "AddCaptureParameter";
            public const string ModifyCaptureParameter = "ModifyCaptureParameter";
            public const string DeleteCaptureParameter = "DeleteCaptureParameter";
            /// <summary>
            /// GetIncrementedEditModeValue is a prefix of GetIncrementedEditModeValue_Trigger, and
            /// likewise GetEditModeValue of GetEditModeValue_Trigger, so only a whole-string
            /// comparison separates them; a StartsWith or Contains check would match both.
            /// </summary>
            public const string GetIncrementedEditModeValue = "GetIncrementedEditModeValue";
            public const string GetDecrementedEditModeValue = "GetDecrementedEditModeValue";
            public const string GetEditModeValue = "GetEditModeValue";
            public const string GetEditModeValue_Trigger = "GetEditModeValue_Trigger";
            public const string WriteEditModeValue = "WriteEditModeValue";
        }

        /// <summary>
        /// ScopeTypeChanged here equals Event.ScopeTypeChanged, and Duration and Rate equal the
        /// GetInfo fields of the same names, so each of these strings is shared across groups.
        /// </summary>
        public static class SetInfo
        {
            public const string ScopeTypeChanged= "ScopeTypeChanged";
            public const string Loading = "Loading";
            public const string SetTriggerView = "SetTriggerView";           
            public const string SetTriggerFilter = "SetTriggerFilter";
            public const string SetTriggerDelay = "SetTriggerDelay";
            public const string SetTriggerMode = "SetTriggerMode";            
            public const string SetFunctions = "SetFunctions";
            public const string ChannelEnable = "ChannelEnable";
            public const string ChannelColor = "ChannelColor";
            public const string TraceDisplayMode = "TraceDisplayMode";
            public const string Duration = "Duration";
            public const string Rate = "Rate";
            public const string SamplingLevel = "SamplingLevel";
            public const string MarkParameterValidatedStatusChanged= "MarkParameterValidatedStatusChanged";
            public const string RestorePreviouslyValidatedNumericValue= "RestorePreviouslyValidatedNumericValue";            
        }

        /// <summary>
        /// Some values here carry a Get prefix and others, such as TriggerConfigData and HasTraces,
        /// do not; the prefix is only part of the text and means nothing in this file.
        /// </summary>
        public static class GetInfo
        {
            public const string GetStartStopDelayFilter = "GetStartStopDelayFilter";            
            public const string GetTriggerFilter = "GetTriggerFilter";
            public const string GetTriggerDelay = "GetTriggerDelay";
            public const string GetTriggerMode = "GetTriggerMode";            
            public const string GetSelectedTriggerParameters = "GetSelectedTriggerParameters";
            public const string GetTriggerParameterList = "GetTriggerParameterList";
            public const string TriggerConfigData = "TriggerConfigData";
            public const string HasTraces = "HasTraces";
            public const string InitializeScope = "InitializeScope";
            public const string ActiveScopeType = "ActiveScopeType";
            /// <summary>
            /// Acquisition_StartEnable, Acquisition_StopEnable and Acquisition_Status differ in
            /// text from Event.StartEnable, Event.StopEnable and Event.AcquisitionStatus, the
            /// underscore included, so these values are not interchangeable.
            /// </summary>
            public const string Acquisition_StartEnable = "Acquisition_StartEnable";
            public const string Acquisition_StopEnable = "Acquisition_StopEnable";
            public const string Acquisition_Status = "Acquisition_Status";
            public const string PresetRate = "PresetRate";
            public const string SamplingData = "SamplingData";           
            public const string GetChannelParameterList = @"GetChannelParameterList";
            public const string CurrentChannelParameters = @"CurrentChannelParameters";
            public const string Duration = @"Duration";
            public const string Rate = @"Rate";
            public const string GetSettingsParameterList = @"GetSettingsParameterList";
            public const string CurrentSettingsParameters = @"CurrentSettingsParameters";
            public const string GetCaptureParameterList = @"GetCaptureParameterList";
            public const string CurrentCaptureParameters = @"CurrentCaptureParameters";
            public const string InitCaptureData = @"InitCaptureData";
            public const string UserIsObserver = "UserIsObserver";
        }

        /// <summary>
        /// Ids in this group are plain strings like the rest; three of them, ScopeTypeChanged,
        /// ChangeTraceSelection and SelectTrace, repeat values from other groups.
        /// </summary>
        public static class Event
        {
            public const string ChangeDisplayMode = @"ChangeDisplayMode";
            public const string AddTraceComment = @"AddTraceComment";
            public const string ScopeTypeChanged = @"ScopeTypeChanged";
            public const string SaveTraceImage = @"SaveTraceImage";
            public const string ToggleWidget = @"ToggleWidget";
            public const string ReloadData = @"ReloadData";
            public const string ForceTriggerStopEnable = "ForceTriggerStopEnable";
            public const string UpdateChannelOnKeepTraceChange = "UpdateChannelOnKeepTraceChange";
            public const string ParameterUnitChanged = "ParameterUnitChanged";
            public const string SetTraceDisplayType = "SetTraceDisplayType";
            public const string AutoScale = "AutoScale";
            public const string UpdateTraceData = "UpdateTraceData";
            public const string ClearTraceHMI = "ClearTraceHMI";
            public const string ClearDataPoints = "ClearDataPoints";
            public const string UpdateTrace = @"UpdateTrace";
            public const string FirstRun = @"FirstRun";
            public const string ResetTraceAge = @"ResetTraceAge";
            public const string RemoveChannelTrace = @"RemoveChannelTrace";
            public const string AddChannelTrace = @"AddChannelTrace";
            public const string ScopeStateCurrent = @"ScopeStateCurrent";
            public const string ProcessKeepTrace = @"ProcessKeepTrace";
            public const string PrepareToExecute = @"PrepareToExecute";
            public const string ScopeConfigureEnable = @"ScopeConfigureEnable";
            public const string ForceTriggerStartEnable = @"ForceTriggerStartEnable";
            public const string StartEnable = @"StartEnable";
            public const string AcquisitionStatus = @"AcquisitionStatus";
            public const string StopEnable = @"StopEnable";
            public const string RecordingTime = @"RecordingTime";
            public const string ShowTrace = @"ShowTrace";
            public const string ChangeTraceColor = @"ChangeTraceColor";
            /// <summary>
            /// SetTraceSampling is a prefix of SetTraceSamplingWindow two lines below, so a prefix
            /// match would conflate them; compare the whole string.
            /// </summary>
            public const string SetTraceSampling = @"SetTraceSampling";
            public const string ChangeTraceSelection = @"ChangeTraceSelection";
            public const string SetTraceSamplingWindow = "SetTraceSamplingWindow";
            /// <summary>
            /// RemoveChannel and AddChannel are prefixes of RemoveChannelTrace and AddChannelTrace
            /// above, another case where only full equality tells the ids apart.
            /// </summary>
            public const string RemoveChannel = @"RemoveChannel";
            public const string AddChannel = @"AddChannel";
            public const string SelectTrace = @"SelectTrace";
            public const string UnSelectChannels = @"UnSelectChannels";
            public const string SetControlValue = "SetControlValue";
            public const string SetControlModifiedState = "SetControlModifiedState";
            public const string SetSynchronizedValue = "SetSynchronizedValue";
            /// <summary>
            /// The constants carry no order or numbering, so a new id can go anywhere in a group
            /// without changing existing values.
            /// </summary>
            public const string SetCaptureValue = @"SetCaptureValue";
        }
    }
}
