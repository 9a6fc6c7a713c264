using System.Collections.Generic;
using ScopeCommon;
using ScopeGUI.Architecture;
using ScopeGUI.Services;

namespace ScopeGUI.ScopeData
{
    /// <summary>
    /// Provides all objects to be consumed by UI.
    /// Provides all object to typecast UI related ones to UI types
    /// </summary>
    public class TriggerData : WidgetData
    {
        /// <summary>
        /// Initializes a new instance of the TriggerData class.
        /// </summary>
        /// <param name="serviceManager"></param>
        public TriggerData(ServiceManager serviceManager) : base(serviceManager)
        {
        }

        /// <summary>
        /// Supported Trigger Modes
        /// </summary>
        public List<EnumDataObject> SupportedModes
        {
            get
            {
                // Every trigger list falls back to a new empty list when no device is connected,
                // so drop-downs stay empty instead of throwing.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<EnumDataObject>();

                // The device's own list is returned, so edits made by the UI reach the shared
                // capabilities.
                return DeviceParameterService.ActiveScopeCapabilities.SupportedTriggerModes;
            }
        }

        /// <summary>
        /// Supported Trigger Types
        /// </summary>
        public List<EnumDataObject> SupportedTypes
        {
            get
            {
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<EnumDataObject>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedTriggerTypes;
            }
        }

        /// <summary>
        /// Supported Trigger Conditions
        /// </summary>
        public List<EnumDataObject> SupportedTriggerConditions
        {
            get
            {
                // Conditions follow the same no-device rule: an empty list.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<EnumDataObject>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedTriggerConditions;
            }
        }

        /// <summary>
        /// Supported Trigger Delays
        /// </summary>
        public List<RateDuration> SupportedDelays
        {
            get
            {
                // Delays and filters are RateDuration values, like channel rates.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<RateDuration>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedTriggerDelays;
            }
        }

        /// <summary>
        /// Supported Trigger Filters
        /// </summary>
        public List<RateDuration> SupportedFilters
        {
            get
            {
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return new List<RateDuration>();

                return DeviceParameterService.ActiveScopeCapabilities.SupportedTriggerFilters;
            }
        }

        /// <summary>
        /// Force Trigger Supported by Device or not
        /// </summary>
        public bool IsForceTriggerSupported
        {
            get
            {
                // Without a device, force trigger counts as unsupported, so the UI must not offer
                // it.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return false;

                return DeviceParameterService.ActiveScopeCapabilities.ForceTriggerSupported;
            }
        }

        /// <summary>
        /// Trigger Disable Supported by Device or not
        /// </summary>
        public bool IsTriggerDisableSupported
        {
            get
            {
                // Trigger disable is likewise unsupported when no capabilities exist.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return false;

                return DeviceParameterService.ActiveScopeCapabilities.TriggerDisableSupported;
            }
        }

        /// <summary>
        /// Mutli Trigger Supported
        /// </summary>
        public bool MultiTriggerSupported
        {
            get
            {
                // Multi-trigger defaults to off without a device.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return false;

                return DeviceParameterService.ActiveScopeCapabilities.MultiTriggerSupported;
            }
        }
    }
}
