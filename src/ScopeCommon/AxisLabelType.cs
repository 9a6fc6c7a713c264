namespace ScopeCommon
{
    /// <summary>
    /// Units for the x axis. None is 0 and is the default value.
    /// </summary>
    public enum AxisLabelType
    {
        /// <summary>
        /// This is the default for an uninitialised field.
        /// </summary>
        None,

        /// <summary>
        /// X unit Millisecond.
        /// </summary>
        MiliSecond,

        /// <summary>
        /// X unit Second.
        /// </summary>
        Second,

        /// <summary>
        /// X unit Minutes
        /// </summary>
        Minute,

        /// <summary>
        /// X unit Hour.
        /// </summary>
        Hour,
    }
}
