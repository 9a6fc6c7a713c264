using System.Collections.Generic;
using ParametersManager.Architecture;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device and the scope settings read from its parameter model ("DeviceParameters", group
    /// "Scope").
    /// </summary>
    public class DeviceModel : IDeviceModel
    {
        private readonly List<IDeviceModel> deviceModels = new List<IDeviceModel>();
        private readonly ServiceManager servicesManager;
        private ScopeSettings slowScopeSettings;
        private ScopeSettings fastScopeSettings;

        public DeviceModel(string id, string deviceLabel, IParametersManagerPort parametersManagerPort, ServiceManager servicesManager)
        {
            this.Id = id;
            this.DeviceLabel = deviceLabel;
            this.ParametersManagerPort = parametersManagerPort;
            this.servicesManager = servicesManager;
            this.ActiveScopeType = ScopeType.Slow;
        }

        public string Id { get; private set; }

        public string DeviceLabel { get; private set; }

        public IParametersManagerPort ParametersManagerPort { get; private set; }

        public IList<IDeviceModel> DeviceModels
        {
            get { return this.deviceModels; }
        }

        public ScopeType ActiveScopeType { get; set; }

        public ScopeSettings ActiveScopeSettings
        {
            get { return this.ActiveScopeType == ScopeType.Fast ? this.FastScopeSettings : this.SlowScopeSettings; }
        }

        /// <summary>
        /// Slow scope settings, read from the model on first use (the trigger settings need the
        /// scope configuration's trigger enumerations, loaded after the device models are made).
        /// </summary>
        public ScopeSettings SlowScopeSettings
        {
            get
            {
                if (this.slowScopeSettings == null)
                {
                    this.slowScopeSettings = new ScopeSettings(ScopeType.Slow, this.ParametersManagerPort, this.Id, this.servicesManager);
                }

                return this.slowScopeSettings;
            }
        }

        public ScopeSettings FastScopeSettings
        {
            get
            {
                if (this.fastScopeSettings == null)
                {
                    this.fastScopeSettings = new ScopeSettings(ScopeType.Fast, this.ParametersManagerPort, this.Id, this.servicesManager);
                }

                return this.fastScopeSettings;
            }
        }

        /// <summary>
        /// Forgets the settings read so far; they are read again on next use.
        /// </summary>
        public void Reload()
        {
            this.slowScopeSettings = null;
            this.fastScopeSettings = null;
        }
    }
}
