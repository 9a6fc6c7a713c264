// Stand-in for the missing functions manager: FunctionsProvider, the function states (kept in the function parameter models) and the running of function services.
namespace DD.FM.Architecture
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using GUILibraryInterfaces.DialogBox;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// Function states and function services of a functions manager.
    /// A function is a configuration (CFG#&lt;functionId&gt;, at any depth) of a function model
    /// ("SystemFunctions", "&lt;deviceId&gt;Functions") in the functions parameter model; a state
    /// "Status.enabled" is its attribute PRM#Status|ATB#enabled. States of functions the model does
    /// not hold are kept here. A function runs the service registered under its id (RegisterFunction),
    /// or else the service of that id owned by a kernel element.
    /// </summary>
    public class FunctionsProvider : IFunctionsProvider
    {
        /// <summary>Suffix of a device's function model id: "System" + FUNCTIONS_KEYWORD = "SystemFunctions".</summary>
        public const string FUNCTIONS_KEYWORD = "Functions";

        /// <summary>Function model of the system device.</summary>
        public const string SystemFunctionModelId = "SystemFunctions";

        public const string StatusEnabled = "Status.enabled";

        private const string AnyModel = "*";

        private readonly FunctionsManagerBrick owner;
        private readonly object sync = new object();
        private readonly Dictionary<string, Service> functions = new Dictionary<string, Service>();
        private readonly List<string> functionModelIds = new List<string> { SystemFunctionModelId };
        private readonly Dictionary<string, string> states = new Dictionary<string, string>();
        private readonly Dictionary<string, IConfiguration> functionConfigurations = new Dictionary<string, IConfiguration>();
        private bool notificationsEnabled = true;

        public FunctionsProvider(FunctionsManagerBrick owner)
        {
            this.owner = owner;
        }

        /// <summary>Raised when a function state changes (while notifications are on).</summary>
        public event EventHandler<FunctionStateChangedEventArgs> FunctionStateChanged;

        public FunctionsManagerBrick Owner
        {
            get { return owner; }
        }

        /// <summary>Function models searched by EnableFunctions/DisableFunctions.</summary>
        public IList<string> FunctionModelIds
        {
            get
            {
                lock (sync)
                {
                    return functionModelIds.ToArray();
                }
            }
        }

        public void RegisterFunctionModel(string functionModelId)
        {
            if (string.IsNullOrEmpty(functionModelId))
            {
                return;
            }
            lock (sync)
            {
                if (!functionModelIds.Contains(functionModelId))
                {
                    functionModelIds.Add(functionModelId);
                }
            }
        }

        /// <summary>Registers (or replaces) the service run by the function of the service's id.</summary>
        public void RegisterFunction(Service service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            RegisterFunction(service.Id, service);
        }

        /// <summary>Registers (or replaces) the service run by the function functionId.</summary>
        public void RegisterFunction(string functionId, Service service)
        {
            if (string.IsNullOrEmpty(functionId))
            {
                throw new ArgumentException("A function needs an id.", "functionId");
            }
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            lock (sync)
            {
                functions[functionId] = service;
            }
        }

        public bool UnregisterFunction(string functionId)
        {
            lock (sync)
            {
                return functionId != null && functions.Remove(functionId);
            }
        }

        /// <summary>The service the function runs, or null.</summary>
        public Service GetFunctionService(string functionId)
        {
            if (string.IsNullOrEmpty(functionId))
            {
                return null;
            }
            lock (sync)
            {
                Service registered;
                if (functions.TryGetValue(functionId, out registered))
                {
                    return registered;
                }
            }

            IKernel kernel = owner != null ? owner.Kernel : null;
            if (kernel == null || kernel.ElementsProvider == null)
            {
                return null;
            }
            Service found = null;
            foreach (ArchitectureElement element in kernel.ElementsProvider.GetElements<ArchitectureElement>())
            {
                Service service = element.GetService(functionId);
                if (service == null)
                {
                    continue;
                }
                if (service is RENLAVO.SysDev.Device.FunctionService)
                {
                    return service;
                }
                if (found == null)
                {
                    found = service;
                }
            }
            return found;
        }

        public ServiceResult ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher)
        {
            ServiceResult result;
            ExecuteFunctionId(functionId, launcher, out result);
            return result;
        }

        public bool ExecuteFunctionId(string functionId, IAsynchronousServiceLauncher launcher, out ServiceResult result)
        {
            Service service = GetFunctionService(functionId);
            if (service == null)
            {
                Trace.WriteLine("FunctionsProvider: no function service '" + functionId + "'.");
                result = ServiceResult.UNAVAILABLE;
                return false;
            }

            AsynchronousService asynchronous = service as AsynchronousService;
            if (asynchronous != null)
            {
                if (asynchronous.Start(launcher))
                {
                    result = ServiceResult.INPROGRESS;
                    return true;
                }
                result = ServiceResult.ServiceRejected;
                return false;
            }

            SynchronousService synchronous = service as SynchronousService;
            if (synchronous != null)
            {
                object[] answer = synchronous.Execute();
                result = answer != null ? ServiceResult.ServiceAccepted : ServiceResult.ServiceRejected;
                if (launcher != null)
                {
                    launcher.NotifyAsynchronousServiceExecutionFinished(functionId, service.Owner, answer);
                }
                return answer != null;
            }

            result = ServiceResult.UNAVAILABLE;
            return false;
        }

        public void EnableFunctions(params string[] functionIds)
        {
            SetFunctionsState(functionIds, StatusEnabled, true);
        }

        public void DisableFunctions(params string[] functionIds)
        {
            SetFunctionsState(functionIds, StatusEnabled, false);
        }

        private void SetFunctionsState(string[] functionIds, string state, bool value)
        {
            if (functionIds == null)
            {
                return;
            }
            string text = value ? "true" : "false";
            foreach (string functionId in functionIds)
            {
                if (string.IsNullOrEmpty(functionId))
                {
                    continue;
                }
                bool inModel = false;
                foreach (string modelId in FunctionModelIds)
                {
                    if (FindFunctionConfiguration(modelId, functionId) != null)
                    {
                        inModel = true;
                        ChangeFunctionState(modelId, functionId, state, text);
                    }
                }
                if (!inModel)
                {
                    ChangeFunctionState(AnyModel, functionId, state, text);
                }
            }
        }

        public object GetFunctionState(string functionModelId, string functionId, string state)
        {
            string text = null;
            IAttribute attribute = FindStateAttribute(functionModelId, functionId, state);
            if (attribute != null)
            {
                text = attribute.AsString();
            }
            else
            {
                lock (sync)
                {
                    if (!states.TryGetValue(Key(functionModelId, functionId, state), out text))
                    {
                        states.TryGetValue(Key(AnyModel, functionId, state), out text);
                    }
                }
            }

            if (text == null)
            {
                // A function nobody has changed is enabled, shown and not checked.
                return string.Equals(AttributeIdOf(state), "enabled", StringComparison.OrdinalIgnoreCase);
            }
            bool booleanValue;
            if (TryReadBoolean(text, out booleanValue))
            {
                return booleanValue;
            }
            return text;
        }

        public bool ChangeFunctionState(string functionModelId, string functionId, string state, string value)
        {
            if (string.IsNullOrEmpty(functionId) || string.IsNullOrEmpty(state))
            {
                return false;
            }
            if (functionModelId != AnyModel)
            {
                RegisterFunctionModel(functionModelId);
            }

            bool changed = true;
            IAttribute attribute = FindStateAttribute(functionModelId, functionId, state);
            if (attribute != null)
            {
                string text = value;
                bool booleanValue;
                if (TryReadBoolean(value, out booleanValue) && IsBooleanAttribute(attribute))
                {
                    text = booleanValue ? "true" : "false";
                }
                changed = attribute.ChangeFromString(this, text, true);
            }
            lock (sync)
            {
                states[Key(functionModelId, functionId, state)] = value;
            }

            EventHandler<FunctionStateChangedEventArgs> handler = FunctionStateChanged;
            if (changed && notificationsEnabled && handler != null)
            {
                handler(this, new FunctionStateChangedEventArgs(functionModelId, state, value));
            }
            return changed;
        }

        public void EnableNotifications(bool enable)
        {
            notificationsEnabled = enable;
        }

        /// <summary>The configuration CFG#functionId of the function model (searched at any depth), or null.</summary>
        public IConfiguration FindFunctionConfiguration(string functionModelId, string functionId)
        {
            if (string.IsNullOrEmpty(functionModelId) || functionModelId == AnyModel || string.IsNullOrEmpty(functionId))
            {
                return null;
            }
            string key = functionModelId + "|" + functionId;
            lock (sync)
            {
                IConfiguration cached;
                if (functionConfigurations.TryGetValue(key, out cached))
                {
                    return cached;
                }
            }

            IParametersManagerPort port = owner != null ? owner.parametersManager : null;
            IModel model = port != null ? port.GetModel(functionModelId) : null;
            if (model == null)
            {
                return null;
            }
            IConfiguration found = model.GetConfiguration(functionId);
            if (found == null)
            {
                IList<IConfiguration> roots = model.GetConfigurations();
                if (roots != null)
                {
                    foreach (IConfiguration root in roots)
                    {
                        found = FindConfiguration(root, functionId);
                        if (found != null)
                        {
                            break;
                        }
                    }
                }
            }
            if (found != null)
            {
                lock (sync)
                {
                    functionConfigurations[key] = found;
                }
            }
            return found;
        }

        /// <summary>Forgets where the functions were found (after a function model was reloaded).</summary>
        public void ClearCache()
        {
            lock (sync)
            {
                functionConfigurations.Clear();
            }
        }

        private static IConfiguration FindConfiguration(IConfiguration configuration, string id)
        {
            if (configuration == null)
            {
                return null;
            }
            if (configuration.Id == id)
            {
                return configuration;
            }
            IList<IConfiguration> children = configuration.GetSubConfigurations();
            if (children == null)
            {
                return null;
            }
            foreach (IConfiguration child in children)
            {
                IConfiguration found = FindConfiguration(child, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private IAttribute FindStateAttribute(string functionModelId, string functionId, string state)
        {
            IConfiguration function = FindFunctionConfiguration(functionModelId, functionId);
            if (function == null || string.IsNullOrEmpty(state))
            {
                return null;
            }
            int dot = state.IndexOf('.');
            if (dot < 0)
            {
                return function.GetAttribute(state);
            }
            IParameter parameter = function.GetParameter(state.Substring(0, dot));
            return parameter != null ? parameter.GetAttribute(state.Substring(dot + 1)) : null;
        }

        private static string AttributeIdOf(string state)
        {
            if (state == null)
            {
                return string.Empty;
            }
            int dot = state.LastIndexOf('.');
            return dot < 0 ? state : state.Substring(dot + 1);
        }

        private static bool IsBooleanAttribute(IAttribute attribute)
        {
            bool ignored;
            return attribute is BooleanAttribute || TryReadBoolean(attribute.AsString(), out ignored);
        }

        private static bool TryReadBoolean(string text, out bool value)
        {
            value = false;
            if (text == null)
            {
                return false;
            }
            string trimmed = text.Trim();
            if (bool.TryParse(trimmed, out value))
            {
                return true;
            }
            if (string.Equals(trimmed, "YES", StringComparison.OrdinalIgnoreCase) || trimmed == "1")
            {
                value = true;
                return true;
            }
            if (string.Equals(trimmed, "NO", StringComparison.OrdinalIgnoreCase) || trimmed == "0")
            {
                value = false;
                return true;
            }
            return false;
        }

        private static string Key(string functionModelId, string functionId, string state)
        {
            return (functionModelId ?? string.Empty) + "|" + functionId + "|" + state;
        }

        // Dialogs are the brick's.

        public MsgBt DisplayMessageDialogBox(MsgConf configuration, IList<string> messages)
        {
            return owner.DisplayMessageDialogBox(configuration, messages);
        }

        public object[] DisplayComplexDialogBox(string panelId, params object[] userData)
        {
            return owner.DisplayComplexDialogBox(panelId, userData);
        }

        public object[] DisplayComplexDialogBoxNoBorder(string panelId, params object[] userData)
        {
            return owner.DisplayComplexDialogBoxNoBorder(panelId, userData);
        }

        public bool IsDisplayComplexDialogBoxAvailable(string panelId)
        {
            return owner.IsDisplayComplexDialogBoxAvailable(panelId);
        }

        public object[] DisplayFileDialogBox(FileDialogSettings settings)
        {
            return owner.DisplayFileDialogBox(settings);
        }
    }
}
