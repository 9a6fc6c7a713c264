using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter usable as a scope channel parameter.
    /// </summary>
    public class ChannelParameterInfo : DeviceParameterInfo
    {
        public ChannelParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            : base(id, parameter, scopeMapping)
        {
        }
    }
}
