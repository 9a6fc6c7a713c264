/*
 * Answers what one scope of the root device supports by reading its settings through a delegate on
 * every property access. Nothing is cached, so the answers change as soon as the underlying
 * settings change. Each property walks settings, then its channel, trigger or data-capture
 * section, and stops at the first missing piece. A missing piece yields false for flags, 0 for
 * counts and an empty list for lists, so callers never need null checks.
 */
using System.Collections.Generic;
using ScopeCommon;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// What one scope (slow or fast) of the root device supports, read from its settings.
    /// </summary>
    public class ScopeCapabilities
    {
        /// <summary>
        /// Invoked anew on every read; a null delegate, or one that returns null, makes every
        /// capability report nothing supported.
        /// </summary>
        private readonly System.Func<ScopeSettings> settingsSource;

        public ScopeCapabilities(System.Func<ScopeSettings> settingsSource)
        {
            this.settingsSource = settingsSource;
        }

        /// <summary>
        /// Each access calls the source again, so a property such as CaptureDataSupported may call
        /// it up to three times in one read.
        /// </summary>
        private ScopeSettings settings
        {
            get { return this.settingsSource != null ? this.settingsSource() : null; }
        }

        public bool ScopeTypeSupported
        {
            get { return this.settings != null && this.settings.ScopeTypeSupported; }
        }

        public bool RemainingTimeSupported
        {
            get { return this.settings != null && this.settings.RemainingTimeSupported; }
        }

        public bool PerformanceCursorSupported
        {
            get { return this.settings != null && this.settings.PerformanceCursorSupported; }
        }

        public int MaxSupportedChannels
        {
            // Taken from the channel settings' own limit, not from how many channels are
            // configured.
            get { return this.Channels != null ? this.Channels.MaxSupportedChannels : 0; }
        }

        public int MaxSupportedSettings
        {
            // The count of configurable parameters in the settings, not a separate limit value.
            get { return this.settings != null ? this.settings.ConfigurableParameters.Count : 0; }
        }

        public bool CaptureDataSupported
        {
            get { return this.settings != null && this.settings.DataCapture != null && this.settings.DataCapture.CaptureDataSupported; }
        }

        public int MaxSupportedCapturedData
        {
            get { return this.settings != null && this.settings.DataCapture != null ? this.settings.DataCapture.MaxSupportedCapturedData : 0; }
        }

        public List<RateDuration> SupportedRates
        {
            // The fallback is a fresh list on each call, so adding to it changes no shared state.
            get { return this.Channels != null ? this.Channels.SupportedRates : new List<RateDuration>(); }
        }

        public List<RateDuration> SupportedDurations
        {
            get { return this.Channels != null ? this.Channels.SupportedDurations : new List<RateDuration>(); }
        }

        public List<Preset> SupportedPresetRates
        {
            get { return this.Channels != null ? this.Channels.SupportedPresetRates : new List<Preset>(); }
        }

        public List<Rdc> SupportedRdc
        {
            get { return this.Channels != null ? this.Channels.SupportedRdc : new List<Rdc>(); }
        }

        public bool ForceTriggerSupported
        {
            // False both when the trigger section is missing and when it reports no force-trigger
            // support.
            get { return this.Triggers != null && this.Triggers.IsForceTriggerSupported; }
        }

        public bool TriggerDisableSupported
        {
            get { return this.Triggers != null && this.Triggers.IsTriggerDisableSupported; }
        }

        public bool MultiTriggerSupported
        {
            get { return this.Triggers != null && this.Triggers.MultiConditionSupported; }
        }

        public List<EnumDataObject> SupportedTriggerTypes
        {
            // As with the channel lists, a missing trigger section yields a new empty list rather
            // than null.
            get { return this.Triggers != null ? this.Triggers.SupportedTypes : new List<EnumDataObject>(); }
        }

        public List<EnumDataObject> SupportedTriggerConditions
        {
            get { return this.Triggers != null ? this.Triggers.SupportedConditions : new List<EnumDataObject>(); }
        }

        public List<EnumDataObject> SupportedTriggerModes
        {
            get { return this.Triggers != null ? this.Triggers.SupportedModes : new List<EnumDataObject>(); }
        }

        public List<RateDuration> SupportedTriggerDelays
        {
            get { return this.Triggers != null ? this.Triggers.SupportedDelays : new List<RateDuration>(); }
        }

        public List<RateDuration> SupportedTriggerFilters
        {
            get { return this.Triggers != null ? this.Triggers.SupportedFilters : new List<RateDuration>(); }
        }

        /// <summary>
        /// Private shortcut adding one null step between settings and the channel section, used by
        /// every channel-based property above.
        /// </summary>
        private ChannelSettings Channels
        {
            get { return this.settings != null ? this.settings.Channels : null; }
        }

        /// <summary>
        /// Same shortcut for the trigger section, used by every trigger-based property.
        /// </summary>
        private TriggerSettings Triggers
        {
            get { return this.settings != null ? this.settings.Triggers : null; }
        }
    }
}
