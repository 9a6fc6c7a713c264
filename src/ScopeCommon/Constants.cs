using System;

namespace ScopeCommon
{
    /// <summary>
    /// Xml element, attribute, header, and FMK type string constants.
    /// </summary>
    [CLSCompliant(true)]
    public static class Constants
    {
        /// <summary>
        /// These names must match the persisted XML exactly. Renaming a value breaks reading of
        /// files written before the change.
        /// </summary>
        public const string ActiveTrace = "ActiveTrace";
        /// <summary>
        /// This is the same text as TRIGGER_MODE_AUTO, but it is a separate constant.
        /// </summary>
        public const string Auto = "Auto";
        public const string Capture = "Capture";
        public const string CaptureData = "CaptureData";
        public const string CaptureDataEnable = "CaptureDataEnable";
        public const string Channels = "Channels";
        public const string Color = "Color";
        public const string Comment = "Comment";

        /// <summary>
        /// Attribute name of ConfigObject.
        /// </summary>
        public const string ConfigDescription = "ConfigDescription";
        /// <summary>
        /// The constant name differs from its value, "DeviceParameters". The XML uses the value.
        /// </summary>
        public const string DeviceModelName = "DeviceParameters";
        /// <summary>
        /// The dialog names below differ from their constant names. Look them up by value.
        /// </summary>
        public const string DialogPanelAddComment = "AddTraceComment";
        public const string DialogPanelFftConfiguration = "FftConfiguration";
        public const string DialogPanelSelectParameter = "SelectScopeParameter";

        /// <summary>
        /// Attribute name of TraceConfig.
        /// </summary>
        public const string DtmId = "DtmId";
        public const string Enabled = "Enabled";
        public const string Expert = "Expert";
        public const string Fast = "Fast";
        public const string FastChannels = "FastChannels";
        public const string FastExpertTrigger1 = "FastExpertTrigger1";
        public const string FastExpertTrigger2 = "FastExpertTrigger2";
        public const string FastExpertTriggers = "FastExpertTriggers";
        public const string FastScope = "FastScope";
        public const string FastStandardTrigger1 = "FastStandardTrigger1";
        public const string FastStandardTrigger2 = "FastStandardTrigger2";
        public const string FastStandardTriggers = "FastStandardTriggers";
        /// <summary>
        /// The Fast names below have Slow counterparts. Both sets are kept so each acquisition type
        /// has its own nodes.
        /// </summary>
        public const string FastTriggers = "FastTriggers";

        /// <summary>
        /// Default value of NumberPoint.
        /// </summary>
        public const int FFT_NUMBER_POINT = 128;

        /// <summary>
        /// Setting value of StartingPoint.
        /// </summary>
        public const int FFT_STARTING_POINT = 0;
        public const string KeepTraceActivated = "KeepTraceActivated";
        public const string LastErrorMessage = "LastErrorMessage";
        public const string LastErrorService = "LastErrorService";
        public const string LinkedWithCondition = "LinkedWithCondition";
        public const string LinkWithNextCondition = "LinkWithNextCondition";
        /// <summary>
        /// Element name of ParameterDeviceName
        /// </summary>
        public const string ParameterDeviceName = "ParameterDeviceName";
        /// <summary>
        /// Element name of ParameterDeviceNamesList
        /// </summary>
        public const string ParameterDeviceNamesList = "ParameterDeviceNamesList";
        /// <summary>
        /// Element name of ParameterPath
        /// </summary>
        public const string ParameterPath = "ParameterPath";
        /// <summary>
        /// This maps to the generic element "Name", so it can clash with other elements called
        /// Name.
        /// </summary>
        public const string TraceDataName = "Name";

        /// <summary>
        /// Header text and node value in ScopeData xml
        /// </summary>
        public const string ParameterSettings = "ParametersSetting";

        /// <summary>
        /// Element name of ParametersList
        /// </summary>
        public const string ParametersList = "ParametersList";

        /// <summary>
        /// Element name of ParametersSetting
        /// </summary>
        public const string ParametersSetting = "ParametersSetting";

        /// <summary>
        /// Element name of ParametersSettingsDeviceNames
        /// </summary>
        public const string ParametersSettingsDeviceNames = "ParametersSettingsDeviceNames";

        /// <summary>
        /// Element name of ParametersSettingsPath
        /// </summary>
        public const string ParametersSettingsPath = "ParametersSettingsPath";

        /// <summary>
        /// Element name of ParametersSettingsValues
        /// </summary>
        public const string ParametersSettingsValues = "ParametersSettingsValues";

        /// <summary>
        /// Element name of ParametersValues
        /// </summary>
        public const string ParametersValues = "ParametersValues";
        public const string RemainingRecordingTime = "RemainingRecordingTime";

        /// <summary>
        /// Attribute name of TraceConfig
        /// </summary>
        public const string WindowPoints = "WindowPoints";
        public const string Run = "Run";
        public const string Sampling = "Sampling";
        public const string Scope = "Scope";
        public const string ScopeAcquisition = "ScopeAcquisition";
        public const string ScopeConfig = "ScopeConfig";
        /// <summary>
        /// The constant name differs from its value, "ScopeDataPM".
        /// </summary>
        public const string ScopeModelName = "ScopeDataPM";
        public const string ScopeTraceChannelLinks = "ScopeTraceChannelLinks";
        public const string ScopeTraces = "ScopeTraces";
        public const string Selected = "Selected";
        public const string SelectedDelay = "SelectedDelay";
        public const string SelectedDisplay = "SelectedDisplay";
        public const string SelectedDuration = "SelectedDuration";
        public const string SelectedFilter = "SelectedFilter";
        public const string SelectedMode = "SelectedMode";
        public const string SelectedPresetRate = "SelectedPresetRate";
        public const string SelectedRate = "SelectedRate";
        public const string SelectedScopeType = "SelectedScopeType";
        public const string SettingPanel = "SettingPanel";
        /// <summary>
        /// This is the same text as TRIGGER_MODE_SINGLE.
        /// </summary>
        public const string Single = "Single";
        public const string Slow = "Slow";
        public const string SlowChannels = "SlowChannels";
        public const string SlowExpertTrigger1 = "SlowExpertTrigger1";
        public const string SlowExpertTrigger2 = "SlowExpertTrigger2";
        public const string SlowExpertTriggers = "SlowExpertTriggers";
        public const string SlowScope = "SlowScope";
        public const string SlowStandardTrigger1 = "SlowStandardTrigger1";
        public const string SlowStandardTrigger2 = "SlowStandardTrigger2";
        public const string SlowStandardTriggers = "SlowStandardTriggers";
        public const string SlowTriggers = "SlowTriggers";
        public const string Standard = "Standard";
        public const string StartEnable = "StartEnable";
        /// <summary>
        /// This is the same text as TRIGGER_MODE_START_STOP.
        /// </summary>
        public const string StartStop = "StartStop";
        public const string Status = "Status";
        public const string StopEnable = "StopEnable";
        public const string Trace = "Trace";
        /// <summary>
        /// The verbatim prefix has no effect here because these strings hold no escapes. Each value
        /// includes the leading dot.
        /// </summary>
        public const string TRACE_FILE_EXT_ASCII = @".ascii";
        public const string TRACE_FILE_EXT_CSV = @".csv";
        public const string TRACE_FILE_EXT_PS3TRACE = @".ps3trace";
        public const string TRACE_FILE_EXT_TXT = @".txt";
        public const string TRACE_FILE_EXT_XLS = @".xls";
        public const string Trace1 = "Trace1";
        public const string Trace2 = "Trace2";
        public const string Trace3 = "Trace3";
        public const string Trace4 = "Trace4";
        public const string TraceType = "TraceType";
        public const string Trigger = "Trigger";
        public const string Trigger1 = "Trigger1";
        public const string Trigger2 = "Trigger2";
        public const string Triggers = "Triggers";
        public const string Type = "Type";
        public const string UnitXLabel = "UnitXLabel";
        public const string UnitYLabel = "UnitYLabel";
        public const string UsedDevices = "UsedDevices";
        public const string UserPreference = "UserPreference";
        /// <summary>
        /// This is lowercase, unlike the other names, and XML names are case-sensitive.
        /// </summary>
        public const string value = "value";
        public const string Value1 = "Value1";
        public const string Value2 = "Value2";
        public const string Value3 = "Value3";
        public const string Value4 = "Value4";
        public const string Value5 = "Value5";
        public const string Visible = "Visible";
        public const string Width = "Width";
        /// <summary>
        /// Used with XML_VERSION when writing the declaration. The encoding must match the writer
        /// actually used.
        /// </summary>
        public const string XML_ENCODING = "utf-8";
        public const string XML_VERSION = "1.0";

        /// <summary>
        /// Decimal digit of 4.
        /// </summary>
        public const int NUMBER_FOUR = 4;

        /// <summary>
        /// Decimal digit of 1.
        /// </summary>
        public const int NUMBER_ONE = 1;

        /// <summary>
        /// Decimal digit of 3.
        /// </summary>
        public const int NUMBER_THREE = 3;

        /// <summary>
        /// Decimal digit of 2.
        /// </summary>
        public const int NUMBER_TWO = 2;

        /// <summary>
        /// Decimal digit of 0.
        /// </summary>
        public const int NUMBER_ZERO = 0;

        #region Device Parameter constants
        /// <summary>
        /// Element name of TriggerSpecifications.
        /// </summary>
        public const string GRP_TRIGGER_SPECIFICATION = "TriggerSpecifications";

        /// <summary>
        /// Value of TriggerViews.
        /// </summary>
        public const string ATTR_TRIGGERVIEWS = "TriggerViews";

        /// <summary>
        /// Value of TriggerConditionType.
        /// </summary>
        public const string ATTR_TRIGGERCONDITIONTYPE = "TriggerConditionType";

        /// <summary>
        /// Value of MultiConditionLinks.
        /// </summary>
        public const string ATTR_MULTICONDITIONLINKS = "MultiConditionLinks";

        /// <summary>
        /// Value of TriggerMode.
        /// </summary>
        public const string ATTR_TRIGGERMODE = "TriggerMode";

        /// <summary>
        /// Element value of Auto.
        /// </summary>
        public const string TRIGGER_MODE_AUTO = "Auto";

        /// <summary>
        /// Element value of Single.
        /// </summary>
        public const string TRIGGER_MODE_SINGLE = "Single";

        /// <summary>
        /// Element value of StartStop.
        /// </summary>
        public const string TRIGGER_MODE_START_STOP = "StartStop";

        /// <summary>
        /// Element value of GrowingEdge.
        /// </summary>
        public const string TRIGGERS_TYPE_GROWING_EDGE = "GrowingEdge";

        /// <summary>
        /// Element value of FallingEdge.
        /// </summary>
        public const string TRIGGERS_TYPE_FALLING_EDGE = "FallingEdge";

        /// <summary>
        /// Element value of FallingGrowingEdge.
        /// </summary>
        public const string TRIGGERS_TYPE_FALLING_GROWING_EDGE = "FallingGrowingEdge";

        /// <summary>
        /// Element value of WindowsOut.
        /// </summary>
        public const string TRIGGERS_TYPE_WINDOWS_OUT = "WindowsOut";

        /// <summary>
        /// Element value of WindowsIn.
        /// </summary>
        public const string TRIGGERS_TYPE_WINDOWS_IN = "WindowsIn";

        /// <summary>
        /// Element value of BinaryAnd.
        /// </summary>
        public const string TRIGGERS_TYPE_BINART_AND = "BinaryAnd";

        /// <summary>
        /// Element value of BinaryOr.
        /// </summary>
        public const string TRIGGERS_TYPE_BINART_OR = "BinaryOr";

        /// <summary>
        /// Element value of And.
        /// </summary>
        public const string TRIGGER_CONDITION_AND = "And";

        /// <summary>
        /// Element value of Or.
        /// </summary>
        public const string TRIGGER_CONDITION_OR = "Or";

        #endregion

        #region Key codes (WM_KEYDOWN wParam) handled by the scope text boxes

        public static readonly System.IntPtr BACK_KEY = new System.IntPtr(0x08);
        public static readonly System.IntPtr LEFT_KEY = new System.IntPtr(0x25);
        public static readonly System.IntPtr RIGHT_KEY = new System.IntPtr(0x27);
        public static readonly System.IntPtr DEL_KEY = new System.IntPtr(0x2E);

        #endregion
    }
}
