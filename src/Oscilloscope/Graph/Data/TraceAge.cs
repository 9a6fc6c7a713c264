namespace Oscilloscope.Graph.Data
{
    /// <summary>
    /// The ages available as marker styles.
    /// </summary>
    public enum TraceAge
    {
        /// <summary>
        /// New
        /// </summary>
        Age1,
        /// <summary>
        /// Old
        /// </summary>
        Age2,
        /// <summary>
        /// Older
        /// </summary>
        Age3,
        /// <summary>
        /// Oldest
        /// </summary>
        Age4,
        Current = Age1,
        CurrentTrace = Age1,
        ThirdTrace = Age2,
        ForthTrace = Age3,
        FifthTrace = Age4
    }
}
