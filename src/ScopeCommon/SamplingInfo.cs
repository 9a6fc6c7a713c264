namespace ScopeCommon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Encapsulates the sampling configuration data
    /// </summary>
    [Serializable]
    public class SamplingInfo
    {
        /// <summary>
        /// Valid Durations
        /// </summary>
        public List<RateDuration> SupportedDurations { get; set; }

        /// <summary>
        /// Valid Rates
        /// </summary>
        public List<RateDuration> SupportedRates { get; set; }

        /// <summary>
        /// Preset rates as Rate-Duration pairs
        /// </summary>
        public List<Preset> SupportedPresetRates { get; set; }

        /// <summary>
        /// Valid Durations paired with Valid Rates
        /// </summary>
        public List<Rdc> SupportedRdc { get; set; }
    }
}
