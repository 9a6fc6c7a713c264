using ScopeCommon;
using ScopeGUI.Architecture;
using ScopeGUI.Services;
using System.Collections.Generic;

namespace ScopeGUI.ScopeData
{
    /// <summary>
    /// Provides all objects to be consumed by UI.
    /// Provides all object to typecast UI related ones to UI types
    /// </summary>
    public class ChannelData : WidgetData
    {
        /// <summary>
        /// Initializes a new instance of the ChannelData class.
        /// </summary>
        /// <param name="serviceManager"></param>
        public ChannelData(ServiceManager serviceManager) : base(serviceManager)
        {

        }

        /// <summary>
        /// Supported Channel Durations
        /// </summary>
        public List<RateDuration> SupportedDurations
        {
            get
            {
                // Each call without a device builds a fresh empty list, so callers can bind or
                // iterate without a null check. Changes to that list are not kept.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<RateDuration>();

                // With a device, the capabilities' own list is handed out, so changes made by a
                // caller reach it.
                return DeviceParameterService.ActiveScopeCapabilities.SupportedDurations;
            }
        }

        /// <summary>
        /// Maximum Parameters
        /// </summary>
        public int ScopeMaxParameters
        {
            get
            {
                // Zero channels without a device. This hides the base ScopeMaxParameters, so a
                // caller holding a WidgetData reference gets the base value instead.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return 0;

                return DeviceParameterService.ActiveScopeCapabilities.MaxSupportedChannels;
            }
        }

        /// <summary>
        ///  Supported Channel Rates
        /// </summary>
        public List<RateDuration> SupportedRates
        {
            get
            {
                // Same empty-list fallback as the durations, so rate selectors show no entries
                // instead of failing.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<RateDuration>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedRates;
            }
        }

        /// <summary>
        /// Supported Preset Channel Rates
        /// </summary>
        public List<Preset> SupportedPresetRates
        {
            get
            {
                // Without a device there are no preset rates to offer.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<Preset>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedPresetRates;
            }
        }

        /// <summary>
        /// Supported RDC Durations
        /// </summary>
        public List<Rdc> SupportedRdc
        {
            get
            {
                // Without a device the RDC list is empty.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<Rdc>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedRdc;
            }
        }
    }
}
