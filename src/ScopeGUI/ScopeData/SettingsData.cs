using ScopeGUI.Architecture;
using ScopeGUI.Services;

namespace ScopeGUI.ScopeData
{
    /// <summary>
    /// Provides all objects to be consumed by UI.
    /// Provides all object to typecast UI related ones to UI types
    /// </summary>
    public class SettingsData : WidgetData
    {
        /// <summary>
        /// Initializes a new instance of the SettingsData class.
        /// </summary>
        /// <param name="serviceManager"></param>
        public SettingsData(ServiceManager serviceManager) : base(serviceManager)
        {

        }

        /// <summary>
        /// Maximum Setting Parameters
        /// </summary>
        public int ScopeMaxParameters
        {
            get
            {
                // Zero settings without a device. Like the other subclasses, this hides rather
                // than overrides the base property.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return 0;

                return DeviceParameterService.ActiveScopeCapabilities.MaxSupportedSettings;
            }
        }
    }
}
