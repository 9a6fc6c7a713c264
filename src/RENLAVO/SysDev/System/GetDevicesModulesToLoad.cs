/*
 * Synchronous service base that decides from the current topology parameters which device modules
 * must be loaded. A subclass fills topologyModulesList in RegisterTopologyData, which runs on an
 * execution that finds the list empty. Each module names a list attribute to fill and the topology
 * parameters with their accepted values. On each execution the target lists are cleared, and a
 * module is added as "data\\" plus its name only when each of its parameters holds an accepted
 * value. The single boolean result tells whether any module was added.
 */
using System;
using System.Collections.Generic;

using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;

namespace RENLAVO.SysDev.System
{
    public abstract class GetDevicesModulesToLoad : SynchronousService
    {
        protected const string SERVICE_ID = "GetDevicesModulesToLoad";
        protected readonly SystemDeviceBrick systemDevice = null;

        public GetDevicesModulesToLoad(IDeviceBrick serviceOwner)
            : base(SERVICE_ID, serviceOwner)
        {
            systemDevice = (SystemDeviceBrick)serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool result;

            DateTime dt1 =  DateTime.Now;

            // Registration is lazy; if a subclass registers nothing, it is tried again on the next
            // call.
            if (topologyModulesList.Count == 0)
                RegisterTopologyData();

            result = AnalyseModulesToLoad();

            TimeSpan elapsedTs = DateTime.Now - dt1;



            return new object[] { result };
        }

        protected abstract void RegisterTopologyData();

        private Dictionary<string,Dictionary<string, List<string>>> modulesAndSupportedValues = new Dictionary<string,Dictionary<string, List<string>>>();
        protected List<TopologyModule> topologyModulesList = new List<TopologyModule>();

        public class TopologyParameter
        {
            public readonly string parameterPath;
            public readonly List<string> supportedValues;

            /// <summary>
            /// The supported values must really be a List&lt;string&gt;; any other IEnumerable is
            /// stored as null.
            /// </summary>
            public TopologyParameter(string parameterPath, global::System.Collections.IEnumerable supportedValues)
            {
                this.parameterPath = parameterPath; 
                this.supportedValues = supportedValues as List<string>;
            }
        }

        public class TopologyConfiguration
        {
            public readonly List<TopologyParameter> supportedTopologyParametersList;

            public TopologyConfiguration( global::System.Collections.IEnumerable supportedTopologyParametersList)
            {
                // The parameter list must really be a List<TopologyParameter>; any other
                // IEnumerable is stored as null.
                this.supportedTopologyParametersList = supportedTopologyParametersList as List<TopologyParameter>;
            }
        }

        public class TopologyModule
        {
            public readonly string moduleName;
            public readonly string modulePath;
            public TopologyConfiguration topologyConfiguration;

            public TopologyModule(string moduleName, string modulePath, TopologyConfiguration topologyConfiguration)
            {
                this.moduleName = moduleName;
                this.modulePath = modulePath;
                this.topologyConfiguration = topologyConfiguration;
            }
        }


        /// <summary>
        /// Registering the same module name twice throws. The value is stored only as a
        /// Dictionary&lt;string, List&lt;string&gt;&gt;; otherwise null is stored under the name.
        /// </summary>
        protected void AddModuleWithSupportedValues(string moduleName, global::System.Collections.IEnumerable moduleAndSupportedValues)
        {
            if (!modulesAndSupportedValues.ContainsKey(moduleName))
                modulesAndSupportedValues.Add(moduleName, moduleAndSupportedValues as Dictionary<string, List<string>>);
            else
                throw new Exception("GetDevicesModulesToLoad Service:AddModuleWithSupportedValues - module already registered");
        }

        private bool AnalyseModulesToLoad()
        {
            bool result = false;
            // on vide la liste avant de l'alimenter
            foreach (TopologyModule topoMod in topologyModulesList)
            {
                // The cast throws if the attribute at modulePath exists but is not a
                // ListOfStringsAttribute.
                ListOfStringsAttribute modToInMan = (ListOfStringsAttribute)systemDevice.parametersManager.GetAttribute(topoMod.modulePath);
                if (modToInMan != null)
                    modToInMan.Clear();
            }

            foreach (TopologyModule topoMod in topologyModulesList)
            {
                bool addCommModule = true;

                ListOfStringsAttribute modToInMan = (ListOfStringsAttribute)systemDevice.parametersManager.GetAttribute(topoMod.modulePath);

                // A module with no topology parameters is added whenever its target attribute
                // exists.
                foreach (TopologyParameter topoParam in topoMod.topologyConfiguration.supportedTopologyParametersList)
                {
                    IAttribute topoParamAttribute = systemDevice.parametersManager.GetAttribute(topoParam.parameterPath);
                    string currentParam = null;
                    // A missing parameter attribute rejects the module outright.
                    if (topoParamAttribute == null)
                    {
                        addCommModule = false;
                    }
                    else
                    {
                        currentParam = topoParamAttribute.AsString();
                    }

                    // Example: supported values {"A","B"} and current value "C" reject the module
                    // and skip its remaining parameters.
                    if (!topoParam.supportedValues.Contains(currentParam))
                    {
                        addCommModule = false;
                        break;
                    }
                }
                if (addCommModule && modToInMan != null)
                {
                   // Entries take the form data\<moduleName>, and result turns true as soon as one
                   // module is added.
                   modToInMan.Add("data\\"+topoMod.moduleName, true);
                    result = true;
                }
            }

            return result;
        }

    }
}
