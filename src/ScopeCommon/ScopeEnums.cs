namespace ScopeCommon
{
    ///<Summary>
    /// Different Type of Scope
    ///</Summary>
    public enum ScopeType
    {
        /// <summary>
        /// None is -1 so that SlowScope keeps the value 0 and FastScope 1; changing the explicit
        /// values alters every stored or cast integer.
        /// </summary>
        None = -1,
        SlowScope = 0,
        // Callers spell the two scopes several ways (all the same value). The code looks
        // configurations and groups up by ToString(), which must give "Slow" and "Fast": for equal
        // values the runtime's name lookup (binary search over the names sorted by value, declaration
        // order kept) picks the 3rd name of the 0 group and the 1st name of the 1 group, so keep
        // this order.
        Fast = 1,
        FastScope = Fast,
        SLOWSCOPE = SlowScope,
        Slow = SlowScope,
        LowScope = SlowScope,
        SLOW_MOTION_SCOPE = SlowScope,
        FASTSCOPE = FastScope,
        SCOPE = FastScope,
        Invalid = None,
        CMSO = 2,
    }

    /// <summary>
    /// NONE is -1, so STOPPED is 0 and the later states count up from it; inserting a member shifts
    /// the values of all that follow.
    /// </summary>
    public enum ScopeStates
    {
        NONE = -1,
        STOPPED,
        WAITING,
        TRIGGERING,
        READY,
        UNDEFINED = NONE,
        Idle = STOPPED,
        DefaultState = STOPPED,
        InStop = STOPPED,
        INITIALIZED = STOPPED,
        DATA_ACQUISITION_STOPPED = STOPPED,
        WAITING_FOR_TRIGGER = WAITING,
        DATA_ACQUISITION_STARTED = TRIGGERING,
        Data_arriving_from_device = TRIGGERING,
        DATA_ACQUISITION_STARTING = 4,
    }

    /// <summary>
    /// Trace's type
    /// </summary>
    public enum TraceType
	{
        Free = 0,
        Imported,
        Acquired,
        None = Free,
        Active = Acquired,
        CurrentTrace = Acquired,
        Reference = Imported,
        OFFLINE = Imported,
        Inactive = Free,
        Trigger = 3,
        Save = 4
    }

    /// <summary>
    /// Time is pinned to 0 with None at -1; appending new display modes after FFT keeps the
    /// existing integer values.
    /// </summary>
    public enum TraceDisplayType
    {
        None = -1,
        Time = 0,
        dyDt,
        FFT,
        NORMAL = Time,
        Oscilloscope = Time,
        Frequency = FFT,
    }

    public enum WidgetType
	{
        Channel,
        Settings,
        Trigger, 
        CaptureData,
        Trace,
        CHANNEL = Channel,
        ScopeChannelWidget = Channel,
        SpectrumAnalyzer = Channel,
        Setting = Settings,
        SETTING = Settings,
        Configuration = Settings,
        ScopeParameterSettingsWidget = Settings,
        TRIGGER = Trigger,
        ScopeTriggerWidget = Trigger,
        CAPTURE = CaptureData,
        ScopeCaptureDataWidget = CaptureData,
        Simple = CaptureData,
        Statistics = CaptureData,
        SAMPLING = 5
	}
    /// <summary>
    /// This is the different possible mode for trigger
    /// </summary>
    public enum TriggerType
    {
        Standard,
        Expert,
        SingleStopTrigger = Expert,
        StopTrigger = Standard,
        TRANSIENT = 2,
        OR = 3
    }

    public enum WindowType
    {
        /// <summary>
        /// Member order fixes each window's integer value, so reordering changes what a stored
        /// integer selects.
        /// </summary>
        WINDOW_CARBOX,
        WINDOW_HAMMING,
        WINDOW_HANNING,
        WINDOW_BLACKMAN,
    }

    /// <summary>
    /// Start or Stop trigger
    /// </summary>
    public enum TriggersList
    {
        TriggerStart,
        TriggerStop,
        CommonTrigger = TriggerStart,
        StartStopTrigger = 3
    }

    /// <summary>
    /// Marked serializable so values of this type can be written out with the objects that hold
    /// them.
    /// </summary>
    [System.Serializable]
    public enum ValueControlType
    {
        Unassigned,
        Combobox,
        NumericUpDown,
        ComboBox = Combobox,
        ComboBoxType = Combobox,
        Numeric = NumericUpDown,
        NumericTextBox = NumericUpDown,
        TextBox,
        TextBoxType = TextBox,
        Legacy = Combobox,
        FormulaGrammar = NumericUpDown
    }
}
