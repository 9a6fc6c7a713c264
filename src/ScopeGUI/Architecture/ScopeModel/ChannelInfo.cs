/*
 * Wraps one channel parameter of a scope. Device name and path are read from and written to the
 * parameter's own attributes, so the model stays the single store for them. The resolved parameter
 * is kept in a field: it is looked up once at construction and afterwards changes only through the
 * ChannelParamInfo setter, which also writes its device name and path back, or clears them when
 * set to null.
 */
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// One channel of a scope (a parameter of the "SlowChannels"/"FastChannels" configuration):
    /// the device and path of the recorded parameter, kept in the channel's "ParameterDeviceName"
    /// and "ParameterPath" attributes, and the resolved parameter.
    /// </summary>
    public class ChannelInfo
    {
        private readonly IParameter channelParameter;
        private readonly ScopeType scopeType;
        private ChannelParameterInfo channelParamInfo;

        public ChannelInfo(ScopeType scopeType, IParameter channelParameter, ServiceManager servicesManager)
        {
            this.scopeType = scopeType;
            this.channelParameter = channelParameter;
            // With a null parameter the Id is empty, every read returns an empty string and every
            // write does nothing.
            this.Id = channelParameter != null ? channelParameter.Id : string.Empty;

            // The parameter is resolved now if the device model knows it.
            string deviceName = this.DeviceName;
            string path = this.ParameterPath;
            IDeviceParameterService parameterService = servicesManager != null ? servicesManager.GetService<IDeviceParameterService>() : null;
            // An empty path means a free channel, so no lookup is made and the resolved parameter
            // stays null.
            if (parameterService != null && !string.IsNullOrEmpty(path))
            {
                this.channelParamInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(parameterService.RootDeviceModel, scopeType, deviceName, path);
            }
        }

        public string Id { get; private set; }

        /// <summary>
        /// Fixed at construction and used for the lookup in the device model.
        /// </summary>
        public ScopeType ScopeType
        {
            get { return this.scopeType; }
        }

        public string DeviceName
        {
            get { return this.Read("ParameterDeviceName"); }
            set { this.Write("ParameterDeviceName", value); }
        }

        public string ParameterPath
        {
            get { return this.Read("ParameterPath"); }
            set { this.Write("ParameterPath", value); }
        }

        /// <summary>
        /// Recorded parameter, null when the channel is free. Setting null also clears the model.
        /// </summary>
        public ChannelParameterInfo ChannelParamInfo
        {
            get
            {
                return this.channelParamInfo;
            }
            set
            {
                // The field is updated before the attributes, and it is set even when the model
                // writes below do nothing.
                this.channelParamInfo = value;
                if (value == null)
                {
                    this.DeviceName = string.Empty;
                    this.ParameterPath = string.Empty;
                }
                else
                {
                    this.DeviceName = value.DeviceName;
                    this.ParameterPath = value.Path;
                }
            }
        }

        private string Read(string attributeId)
        {
            IAttribute attribute = this.channelParameter != null ? this.channelParameter.GetAttribute(attributeId) : null;
            // A missing attribute or a null string both read as empty.
            return attribute != null ? attribute.AsString() ?? string.Empty : string.Empty;
        }

        private void Write(string attributeId, string value)
        {
            IAttribute attribute = this.channelParameter != null ? this.channelParameter.GetAttribute(attributeId) : null;
            // Writes only when the text differs, with null treated as empty, so writing the
            // current value leaves the attribute untouched.
            if (attribute != null && attribute.AsString() != (value ?? string.Empty))
            {
                attribute.ChangeFromString(this, value ?? string.Empty, true);
            }
        }
    }
}
