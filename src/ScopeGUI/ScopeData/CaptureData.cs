using ScopeCommon;
using ScopeGUI.Architecture;
using ScopeGUI.Services;

namespace ScopeGUI.ScopeData
{
    /// <summary>
    /// Provides all objects to be consumed by UI.
    /// Provides all object to typecast UI related ones to UI types
    /// </summary>
    public class CaptureData : WidgetData
    {
        /// <summary>
        /// Initializes a new instance of the CaptureData class.
        /// </summary>
        /// <param name="serviceManager"></param>
        public CaptureData(ServiceManager serviceManager) : base(serviceManager)
        {

        }

        /// <summary>
        /// Capture Data Supported
        /// </summary>
        public bool CaptureDataSupported
        {
            get
            {
                // With no connected device there are no capabilities, so capture data is reported
                // as unsupported.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return false;

                return DeviceParameterService.ActiveScopeCapabilities.CaptureDataSupported;
            }
        }

        /// <summary>
        /// Maximum Capture Data
        /// </summary>
        public int ScopeMaxParameters
        {
            get
            {
                // Zero capture slots when no device is connected. This hides the base
                // ScopeMaxParameters, whose default is -1.
                if (DeviceParameterService.ActiveScopeCapabilities == null)
                    return 0;

                return DeviceParameterService.ActiveScopeCapabilities.MaxSupportedCapturedData;
            }
        }
    }
}
