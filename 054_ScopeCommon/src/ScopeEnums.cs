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
        FastScope,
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
    }

    /// <summary>
    /// Trace's type
    /// </summary>
    public enum TraceType
	{
        Free = 0,
        Imported,
        Acquired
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
    }

    public enum WidgetType
	{
        Channel,
        Settings,
        Trigger, 
        CaptureData,
        Trace
	}
    /// <summary>
    /// This is the different possible mode for trigger
    /// </summary>
    public enum TriggerType
    {
        Standard,
        Expert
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
        TriggerStop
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
        NumericUpDown
    }
}
