namespace ScopeCommon
{
    /// <summary>
    /// Display mode, linear or logarithmic
    /// </summary>
    public enum FftDisplayMode
    {
        /// <summary>
        /// The explicit values keep the stored numbers stable if members are reordered. Linear is
        /// 0, which is also the default.
        /// </summary>
        Linear  = 0,

        Logarithmic = 1,

        AverageOfSegments = 2,
    }
}
