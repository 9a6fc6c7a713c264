using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter usable as a scope capturedata parameter.
    /// </summary>
    public class CaptureDataParameterInfo : DeviceParameterInfo
    {
        public CaptureDataParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            : base(id, parameter, scopeMapping)
        {
        }

        /// <summary>
        /// Value captured at the end of the last acquisition.
        /// </summary>
        public string CaptureValue { get; set; }
    }
}
