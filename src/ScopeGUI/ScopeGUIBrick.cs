using System;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ScopeCommon;
using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Controller;
using ScopeGUI.Services;

namespace ScopeGUI
{
    /// <summary>
    /// The oscilloscope module: owns the scope's service registry (device models, scope model,
    /// acquisition services, value converters) and its controller, found by the scope screen's
    /// presenter and the scope menu functions through the kernel (GetElements&lt;ScopeGUIBrick&gt;).
    /// Its parts are built on first use, once the parameter models and the drive are loaded.
    /// </summary>
    public class ScopeGUIBrick : ArchitectureElement
    {
        /// <summary>Device whose parameters are recorded, and whose function model holds the scope menu.</summary>
        public const string DeviceId = "DEV#Drive";

        public const string DeviceParametersSuffix = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        public const string DeviceElementSuffix = "#DEV#Drive#DeviceModule.DD.Device";
        public const string ScopeDataSuffix = "#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel";
        public const string FunctionsSuffix = "#FunctionModule#FunctionModule.DD.UserFunctions";

        private static readonly string[] MenuFunctionsLockedWhileRunning =
        {
            "ScopeSlowService", "ScopeFastService", "ScopeOpenConfigurationService", "ScopeSaveConfigurationService",
            "ScopeImportService", "ScopeExportService", "ScopeCopyTraceImageService", "ScopeFFTConfigurationService"
        };

        private readonly object buildLock = new object();
        private ServiceManager servicesManager;
        private ScopeController controller;
        private IParametersManagerPort devicePort;
        private ScopeServices scopeServices;
        private bool building;

        public ScopeGUIBrick()
        {
        }

        public ScopeGUIBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
        }

        /// <summary>
        /// The scope's service registry (IScopeConfiguration, IDeviceParameterService,
        /// IScopeServices, DeviceScopeAttributeMapping, ScopeParameterManagerService).
        /// </summary>
        public ServiceManager ServicesManager
        {
            get
            {
                this.Build();
                return this.servicesManager;
            }
        }

        public ScopeController Controller
        {
            get
            {
                this.Build();
                return this.controller;
            }
        }

        /// <summary>
        /// Parameters of the recorded device; its BrickId is the device id, so BrickId +
        /// "Functions" names the device's function model.
        /// </summary>
        public IParametersManagerPort devicesTreeParametersManagerPort
        {
            get
            {
                this.Build();
                return this.devicePort;
            }
        }

        public IFunctionsProvider FunctionManager
        {
            get
            {
                if (this.kernel == null)
                {
                    return null;
                }

                FunctionsManagerBrick functions = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + FunctionsSuffix);
                if (functions == null)
                {
                    IList<FunctionsManagerBrick> all = this.kernel.ElementsProvider.GetElements<FunctionsManagerBrick>();
                    functions = all != null && all.Count > 0 ? all[0] : null;
                }

                return functions;
            }
        }

        public IFunctionsProvider functionManager
        {
            get { return this.FunctionManager; }
        }

        /// <summary>
        /// Enables the scope menu functions that may run in the current acquisition state (no
        /// scope switch, file or image command while an acquisition runs).
        /// </summary>
        public void ManageMenu()
        {
            IFunctionsProvider functions = this.FunctionManager;
            IScopeConfiguration configuration = this.servicesManager != null ? this.servicesManager.GetService<IScopeConfiguration>() : null;
            if (functions == null || configuration == null || this.devicePort == null)
            {
                return;
            }

            bool running = configuration.Acquisition != null && configuration.Acquisition.Run;
            string model = this.devicePort.BrickId + "Functions";
            foreach (string function in MenuFunctionsLockedWhileRunning)
            {
                functions.ChangeFunctionState(model, function, "Status.enabled", (!running).ToString(CultureInfo.InvariantCulture));
            }
        }

        protected override void Releasing()
        {
            if (this.scopeServices != null)
            {
                this.scopeServices.Dispose();
            }

            base.Releasing();
        }

        /// <summary>
        /// Builds the scope's services and controller (once). The scope model must be loaded
        /// after the device models are registered, and the device scope settings after the scope
        /// model's trigger enumerations, so the device models read their settings on first use.
        /// </summary>
        private void Build()
        {
            lock (this.buildLock)
            {
                // The controller reads this brick's members while it is made: those calls see
                // the parts built so far.
                if (this.controller != null || this.building || this.kernel == null)
                {
                    return;
                }

                this.building = true;
                try
                {
                    this.BuildParts();
                }
                finally
                {
                    this.building = false;
                }
            }
        }

        private void BuildParts()
        {
            string domain = this.kernel.DomainId;
            ServiceManager services = new ServiceManager();
            DeviceScopeAttributeMapping mapping = new DeviceScopeAttributeMapping();
            services.RegisterService<DeviceScopeAttributeMapping>(mapping);
            services.RegisterService<ScopeParameterManagerService>(new ScopeParameterManagerService());

            ParametersManagerBrick deviceBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domain + DeviceParametersSuffix);
            ParametersManagerBrick scopeBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domain + ScopeDataSuffix);
            IParametersManagerPort deviceParameters = deviceBrick != null ? deviceBrick.parameterManagerPort : null;
            IParametersManagerPort scopeParameters = scopeBrick != null ? scopeBrick.parameterManagerPort : null;
            this.devicePort = new DeviceTreePort(DeviceId, deviceParameters);

            string dataFolder = this.kernel.GetFullAbsoluteDataPath(null, string.Empty) ?? string.Empty;
            ScopeConfiguration configuration = new ScopeConfiguration(scopeParameters, dataFolder, services, this.kernel);
            services.RegisterService<IScopeConfiguration>(configuration);

            DeviceModel root = new DeviceModel(DeviceId, DeviceId, deviceParameters, services);
            services.RegisterService<IDeviceParameterService>(new DeviceParameterService(root, deviceBrick != null ? deviceBrick.Id : domain + DeviceParametersSuffix));

            this.scopeServices = new ScopeServices(this.kernel, scopeParameters, services, domain + DeviceElementSuffix);
            services.RegisterService<IScopeServices>(this.scopeServices);

            if (scopeParameters != null)
            {
                configuration.LoadModel();
                IDeviceParameterService parameterService = services.GetService<IDeviceParameterService>();
                parameterService.SetActiveScope(configuration.ActiveScopeType);
            }

            this.servicesManager = services;
            this.controller = new ScopeController(this, services);
        }

        /// <summary>
        /// The device's parameters seen under the device id.
        /// </summary>
        private sealed class DeviceTreePort : IParametersManagerPort
        {
            private readonly string deviceId;
            private readonly IParametersManagerPort port;

            public DeviceTreePort(string deviceId, IParametersManagerPort port)
            {
                this.deviceId = deviceId;
                this.port = port;
            }

            public string BrickId
            {
                get { return this.deviceId; }
            }

            public string PMId
            {
                get { return this.port != null ? this.port.PMId : this.deviceId; }
            }

            public IModel GetModel(string modelId)
            {
                return this.port != null ? this.port.GetModel(modelId) : null;
            }

            public IList<IModel> GetModels()
            {
                return this.port != null ? this.port.GetModels() : new List<IModel>();
            }

            public IElement GetElement(string path)
            {
                return this.port != null ? this.port.GetElement(path) : null;
            }

            public IAttribute GetAttribute(string path)
            {
                return this.port != null ? this.port.GetAttribute(path) : null;
            }

            public void LoadModelFromResource(string modelXml)
            {
                if (this.port != null)
                {
                    this.port.LoadModelFromResource(modelXml);
                }
            }

            public void LoadModelFromResource(string modelXml, string modelDataBuffer)
            {
                if (this.port != null)
                {
                    this.port.LoadModelFromResource(modelXml, modelDataBuffer);
                }
            }

            public bool DisableConsistency()
            {
                return this.port != null && this.port.DisableConsistency();
            }

            public bool EnableConsistency()
            {
                return this.port != null && this.port.EnableConsistency();
            }
        }
    }
}
