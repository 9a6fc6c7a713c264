using ParametersManager.Architecture;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Settings that read themselves from the device parameter model.
    /// </summary>
    public interface IParameterModelAware
    {
        bool LoadFromModel(IParametersManagerPort parametersManagerPort, ServiceManager servicesManager);
    }
}
