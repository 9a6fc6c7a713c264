using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter usable as a scope setting parameter.
    /// </summary>
    public class SettingParameterInfo : DeviceParameterInfo
    {
        public SettingParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            : base(id, parameter, scopeMapping)
        {
        }
    }
}
