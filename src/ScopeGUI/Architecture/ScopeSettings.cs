/*
 * Holds the capability flags and configurable parameters of one scope type, fast or slow, read
 * from the device's "DeviceParameters" model, and owns the channel, trigger and capture settings
 * objects for that type. The constructor fetches the DeviceScopeAttributeMapping service and, when
 * a model provider is given, loads at once; otherwise LoadFromModel must be called later.
 * LoadFromModel walks down to the Scope group's subgroup for the scope type and stops early when
 * that path is missing or the type is unsupported. Only then does it fill the parameter list and
 * ask the three child settings objects to load themselves from the same model.
 */
namespace ScopeGUI.Architecture
{
    using System.Collections.Generic;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using ScopeCommon;
    using ScopeGUI.Architecture.ScopeModel;
    using ScopeGUI.Services;

    /// <summary>
    /// This class manage the scope configuration data about channel, capture and trigger.
    /// </summary>
    public class ScopeSettings : IParameterModelAware
    {
        private const string _GrpFastSettingsParameter         = "FastSupportedParametersSettings";
        private const string _GrpSlowSettingsParameter         = "SlowSupportedParametersSettings";
        private const string _RamainingRecordingTimeType       = "RemainingRecordingTimeType";
        private const string _RemainingRecordingTimeSupported  = "SupportedRemainingRecordingTime";
        private const string _ScopeTypeSupported               = "ScopeTypeSupported";
        private const string _PerformanceCursorSupported       = "PerformanceCursorSupported";
        /// <summary>
        /// Passed to the child settings objects and to Utility._GetParameterInfoFromModel; it is
        /// null when the two-argument constructor is used.
        /// </summary>
        private readonly string deviceName;
        private readonly ScopeCommon.ScopeType scopeType;
        private ChannelSettings channels;
        private IList<IParameterInfo> configurableParameters;
        private CaptureSettings dataCapture;
        private bool remainingTimeSupported;
        private bool performanceCursorSupported;
        private string remainingTimeUnit;
        private bool scopeTypeSupported;
        private TriggerSettings triggers;
        /// <summary>
        /// Fetched once from the service manager and shared with every child settings object and
        /// parameter info built here.
        /// </summary>
        private DeviceScopeAttributeMapping scopeMapping;

        /// <summary>
        /// Initializes a new instance of the ScopeSettings class.
        /// </summary>
        /// <param name="scopeType">Scope type, fast or slow</param>
        /// <param name="servicesManager">Services Manager</param>
        public ScopeSettings(ScopeCommon.ScopeType scopeType, ServiceManager servicesManager)
            : this(scopeType, null, null, servicesManager)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ScopeSettings class.
        /// </summary>
        /// <param name="scopeType">Scope type, fast or slow</param>
        /// <param name="modelProvider">Model provider</param>
        /// <param name="deviceName">Device name</param>
        /// <param name="servicesManager">Services Manager</param>
        public ScopeSettings(ScopeCommon.ScopeType scopeType, IParametersManagerPort modelProvider, string deviceName, ServiceManager servicesManager)
        {
            this.scopeType = scopeType;
            // Created before any load so ConfigurableParameters is never null, even when no model
            // provider is given or loading stops early.
            this.configurableParameters = new List<IParameterInfo>();
            this.deviceName = deviceName;
            // Read before LoadFromModel runs, because that method hands the mapping to the child
            // settings objects it creates.
            this.scopeMapping = servicesManager.GetService<DeviceScopeAttributeMapping>();

            if (modelProvider != null)
            {
                this.LoadFromModel(modelProvider, servicesManager);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to check the remaining time supported.
        /// </summary>
        public bool RemainingTimeSupported
        {
            get
            {
                return this.remainingTimeSupported;
            }

            set
            {
                this.remainingTimeSupported = value;
            }
        }

        /// <summary>
        /// Set only by LoadFromModel from an optional attribute; it stays false when the device
        /// model omits that attribute.
        /// </summary>
        public bool PerformanceCursorSupported
        {
            get
            {
                return this.performanceCursorSupported;
            }

            set
            {
                this.performanceCursorSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets RemainingTimeUnit
        /// </summary>
        public string RemainingTimeUnit
        {
            get
            {
                return this.remainingTimeUnit;
            }

            set
            {
                this.remainingTimeUnit = value;
            }
        }

        /// <summary>
        /// Filled by LoadFromModel with one entry per parameter of the fast or slow settings group;
        /// assigning a new list here changes the list that later loads append to.
        /// </summary>
        public IList<IParameterInfo> ConfigurableParameters
        {
            get
            {
                return this.configurableParameters;
            }

            set
            {
                this.configurableParameters = value;
            }
        }
        
        /// <summary>
        /// Gets or sets Scope type
        /// </summary>
        public bool ScopeTypeSupported
        {
            get
            {
                return this.scopeTypeSupported;
            }

            set
            {
                this.scopeTypeSupported = value;
            }
        }

        /// <summary>
        /// Gets or sets ChannelSettings
        /// </summary>
        public ChannelSettings Channels
        {
            get
            {
                return this.channels;
            }

            set
            {
                this.channels = value;
            }
        }

        /// <summary>
        /// Gets or sets CaptureSettings
        /// </summary>
        public CaptureSettings DataCapture
        {
            get
            {
                return this.dataCapture;
            }

            set
            {
                this.dataCapture = value;
            }
        }

        /// <summary>
        /// Gets or sets TriggerSettings
        /// </summary>
        public TriggerSettings Triggers
        {
            get
            {
                return this.triggers;
            }

            set
            {
                this.triggers = value;
            }
        }

        /// <summary>
        /// Loads the scope settings from the device parameters model.
        /// </summary>
        /// <param name="parametersManagerPort">Parameter Manager Object</param>
        /// <param name="servicesManager">Services Manager</param>
        /// <returns>True if the scope type is supported and the settings were loaded</returns>
        public bool LoadFromModel(IParametersManagerPort parametersManagerPort, ServiceManager servicesManager)
        {
            // The three child objects are replaced before any check, so after an early false
            // return they exist but hold nothing loaded by this call.
            this.Channels = new ChannelSettings(this.scopeType, this.deviceName, this.scopeMapping);
            this.Triggers = new TriggerSettings(this.scopeType, this.deviceName, this.scopeMapping);
            this.DataCapture = new CaptureSettings(this.scopeType, this.deviceName, this.scopeMapping);

            var model = parametersManagerPort.GetModel("DeviceParameters");
            if (model == null)
            {
                return false;
            }

            // Each level of the path DeviceParameters, Scope, scope-type subgroup is checked for
            // null, and a missing level makes the method return false without touching the
            // capability flags.
            if (model.GetGroup("Scope") == null)
            {
                return false;
            }

            // The subgroup name comes from the enum's ToString, so for ScopeType.Slow the group
            // looked up is the one named Slow.
            var scope = model.GetGroup("Scope").GetSubgroup(this.scopeType.ToString());
            if (scope == null)
            {
                return false;
            }
            
            this.ScopeTypeSupported = scope.GetAttribute(_ScopeTypeSupported).AsBoolean();

            // An unsupported scope type ends loading here: the remaining flags keep their previous
            // values and the child settings are not loaded.
            if (!this.ScopeTypeSupported)
            {
                return false;
            }
            
            this.RemainingTimeSupported = scope.GetAttribute(_RemainingRecordingTimeSupported).AsBoolean();

            // Unlike the other attributes, this one may be absent: a null attribute leaves the
            // flag false instead of being dereferenced.
            bool performanceCursorSupportedLocal = false;
            var performanceCursorSupported = scope.GetAttribute(_PerformanceCursorSupported);
            if (performanceCursorSupported != null)
            {
                performanceCursorSupportedLocal = performanceCursorSupported.AsBoolean();
            }

            this.PerformanceCursorSupported = performanceCursorSupportedLocal;
            this.RemainingTimeUnit = scope.GetAttribute(_RamainingRecordingTimeType).AsString();

            // Slow reads the slow settings group; every other scope type reads the fast one.
            IGroup configurableParametersGroup = this.scopeType == ScopeCommon.ScopeType.Slow ? scope.GetSubgroup(_GrpSlowSettingsParameter) : scope.GetSubgroup(_GrpFastSettingsParameter);
            foreach (IParameter parameter in configurableParametersGroup.GetParameters())
            {
                // Each model parameter is first wrapped with the scope mapping, then completed by
                // Utility._GetParameterInfoFromModel with the device name; the returned info, not
                // the wrapper itself, is appended.
                var pInfo = new SettingParameterInfo(parameter.Id, parameter, this.scopeMapping);

                this.configurableParameters.Add(Utility._GetParameterInfoFromModel(pInfo, this.deviceName, parameter, this.scopeMapping));
            }

            // Children load only after the scope type is known to be supported; their own results
            // are ignored, so this method returns true even if a child returns false.
            this.Channels.LoadFromModel(parametersManagerPort, servicesManager);
            this.Triggers.LoadFromModel(parametersManagerPort, servicesManager);
            this.DataCapture.LoadFromModel(parametersManagerPort, servicesManager);
            return true;
        }
    }
}
