using System.Collections.Generic;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device whose parameters the scope can record (with its sub-devices).
    /// </summary>
    public interface IDeviceModel
    {
        /// <summary>
        /// Device id (e.g. "DEV#Drive"), the device name kept with each scope parameter.
        /// </summary>
        string Id { get; }

        string DeviceLabel { get; }

        IList<IDeviceModel> DeviceModels { get; }

        /// <summary>
        /// Scope settings of the device for the active scope type.
        /// </summary>
        ScopeSettings ActiveScopeSettings { get; }

        ScopeSettings SlowScopeSettings { get; }

        ScopeSettings FastScopeSettings { get; }
    }
}
