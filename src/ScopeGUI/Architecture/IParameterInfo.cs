using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter the scope can use (channel, trigger, setting or captured parameter).
    /// </summary>
    public interface IParameterInfo
    {
        string Id { get; }

        string Path { get; set; }

        string DeviceName { get; set; }

        string ParameterCaption { get; set; }

        IParameter Parameter { get; }

        DeviceScopeAttributeMapping ScopeMapping { get; }
    }
}
