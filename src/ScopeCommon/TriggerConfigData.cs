namespace ScopeCommon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Aggregator for trigger configuration data
    /// </summary>
    [Serializable]
    public class TriggerConfigData
    {
        /// <summary>
        /// Valid delays
        /// </summary>
        public List<RateDuration> SupportedDelays { get; set; }

        /// <summary>
        /// List of typed trigger views (conditions) supported
        /// </summary>
        public List<EnumDataObject> FmkTriggerViewsList { get; set; }

        /// <summary>
        /// Valid filters
        /// </summary>
        public List<RateDuration> SupportedFilters { get; set; }

        /// <summary>
        /// Flag to indicate if standard/expert triggers are supported
        /// </summary>
        public bool MultiTriggerSupported { get; set; }

        /// <summary>
        /// Display friendly labels to represent actual trigger modes
        /// </summary>
        public List<EnumDataObject> SupportedModes { get; set; }

        /// <summary>
        /// List of trigger types (based on device configuration)
        /// </summary>
        public List<EnumDataObject> SupportedTypes { get; set; }

        /// <summary>
        /// List of display-friendly conditions
        /// </summary>
        public List<EnumDataObject> SupportedTriggerConditions { get; set; }

        /// <summary>
        /// Configuration type to display
        /// </summary>
        public TriggerType SelectedDisplay { get; set; }

        /// <summary>
        /// Currently selected model
        /// </summary>
        public EnumDataObject Mode { get; set; }

        /// <summary>
        /// Currently selected delay in seconds
        /// </summary>
        public double SelectedTriggerDelay { get; set; }

        /// <summary>
        /// Currently selected filter in seconds
        /// </summary>
        public double SelectedTriggerFilter { get; set; }
    }
}
