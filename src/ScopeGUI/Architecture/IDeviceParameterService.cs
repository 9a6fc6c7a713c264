using ScopeCommon;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Raised when the device models or the active scope type changed.
    /// </summary>
    public delegate void Changed(object sender);

    /// <summary>
    /// The devices the scope works on and what their scopes can do.
    /// </summary>
    public interface IDeviceParameterService
    {
        event Changed OnChanged;

        IDeviceModel RootDeviceModel { get; }

        ScopeCapabilities ActiveScopeCapabilities { get; }

        ScopeCapabilities SlowScopeCapabilities { get; }

        ScopeCapabilities FastScopeCapabilities { get; }

        void SetActiveScope(ScopeType scopeType);

        /// <summary>
        /// Element id of the parameters manager brick of a device ("" or unknown: the root device).
        /// </summary>
        string GetParameterBrickId(string deviceName);
    }
}
