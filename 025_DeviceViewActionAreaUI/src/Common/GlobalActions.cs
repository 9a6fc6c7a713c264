namespace DeviceView.ActionArea.Common
{
    /// <summary>
    /// The global actions of the action area's button panel. A screen's business presenter
    /// answers "GetInitialStateOfActions" with a Dictionary&lt;GlobalActions, bool&gt; (enabled
    /// state of each button) and receives the pressed one as argument of
    /// "ExecuteGlobalAction". The values are those of the global actions of the message ids.
    /// </summary>
    public enum GlobalActions
    {
        /// <summary>No action.</summary>
        None = 0,

        /// <summary>Apply the changes and close.</summary>
        OK = 1,

        /// <summary>Discard the changes.</summary>
        Cancel = 2,

        /// <summary>Apply the changes.</summary>
        Apply = 3,

        /// <summary>Show the help.</summary>
        Help = 4,
    }
}
