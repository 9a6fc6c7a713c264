/*
 * Reads the drive O3SV attribute from the system topology model during initialization and parses
 * it as an unsigned 16-bit number, falling back to 1. It writes that number into the device RAM
 * parameter O3SV and into two OB3 safety-module version attributes of the system device's
 * parameter manager. During data loading it disables the system device's "Safety" dependency group
 * around the base load and re-enables it afterwards. Every model is found through the kernel's
 * element provider by fixed path strings, and steps whose lookup yields null are skipped.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using System.Xml;

namespace FortisSafetyParametersManagerBrick
{
    public class SafetyParametersManagerBrick : ParametersManager.Architecture.ParametersManagerBrick
    {

        #region Private Attributes

        private const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string O3SV_PATH = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O3SV";
        private const string TOPOLOGY_PROVIDER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        /// <summary>
        /// Prefixed with the kernel's DomainId in UpdateValueInModel to form the device parameter
        /// model's element id.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Joined with "PRM#" plus the parameter id and "|ATB#Value"; for O3SV this gives
        /// MDL#DeviceParameters|CFG#RAM|PRM#O3SV|ATB#Value.
        /// </summary>
        private const string MDL_path = "MDL#DeviceParameters|CFG#RAM|";

        /// <summary>
        /// Both version paths receive the same value in UpdateValueInTopologyModel.
        /// </summary>
        private const string SM_Version_PATH = "MDL#Topology|CFG#OB3_Temp|PRM#OB3_Identification|ATB#OB3_SM_Version";
        private const string SM_Current_Version_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_Version";

        #endregion

        #region Protected Methods

        protected override void OnInitialize()
        {
            base.OnInitialize();

            SystemDeviceBrick? systemDeviceBrick = this.kernel?.ElementsProvider?.GetElement<DeviceBrick>(SystemBrickPath) as SystemDeviceBrick;

            var topologyProvider = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH);
            // Runs only when the O3SV element exists and is an attribute; otherwise neither model
            // is updated.
            if (topologyProvider?.GetElement(O3SV_PATH) is ParametersManager.Valorizations.Attributes.IAttribute attribute)
            {
                ushort oldVersion = 1; // Default value if parsing fails
                // Text "3" yields 3; empty, non-numeric, negative or above-65535 text makes
                // TryParse fail, so the value is set back to 1.
                if (!ushort.TryParse(attribute.AsString(), out oldVersion))
                    oldVersion = 1;
                
                UpdateValueInModel("O3SV", oldVersion);
                // systemDeviceBrick may be null here, in which case only the device model above
                // was updated.
                UpdateValueInTopologyModel(systemDeviceBrick, oldVersion);
            }
        }

        protected override void LoadingData(XmlElement? dataElement)
        {
            SystemDeviceBrick? systemDeviceBrick = this.kernel?.ElementsProvider?.GetElement<DeviceBrick>(SystemBrickPath) as SystemDeviceBrick;

            if (systemDeviceBrick != null)
            {
                // The group is disabled only when it exists, so the base load runs with Safety
                // dependencies switched off.
                if (systemDeviceBrick.dependenciesEngine != null
                && systemDeviceBrick.dependenciesEngine.GroupExists("Safety"))
                {
                    if (systemDeviceBrick != null)
                        systemDeviceBrick.dependenciesEngine?.DisableDependencies("Safety");
                }
            }

            // The finally block re-enables the group even if the base load throws, so a failed
            // load does not leave Safety dependencies disabled.
            try
            {
                base.LoadingData(dataElement);
            }
            finally
            {
                if (systemDeviceBrick != null)
                {
                    if (systemDeviceBrick.dependenciesEngine != null
                    && systemDeviceBrick.dependenciesEngine.GroupExists("Safety"))
                    {
                        if (systemDeviceBrick != null)
                            systemDeviceBrick.dependenciesEngine?.EnableDependencies("Safety");
                    }
                }
            }
        }

        public void UpdateValueInModel(string paramId, ushort value)
        {
            var model = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(this.kernel.DomainId + DeviceModuleElementId);
            if (model != null)
            {
                string path = "PRM#" + paramId;

                // A missing path or a non-attribute element leaves the model unchanged.
                var att = model.GetElement(MDL_path + path + "|ATB#Value") as ParametersManager.Valorizations.Attributes.IAttribute;
                if (att != null)
                {
                    att.ChangeFrom(this, value, true);
                }
            }
        }

        public void UpdateValueInTopologyModel(SystemDeviceBrick systemDeviceBrick, ushort value)
        {
            if (systemDeviceBrick != null && systemDeviceBrick.ParametersManager != null)
            {
                // Each attribute is skipped when GetAttribute returns null, so one missing path
                // does not block the other update.
                systemDeviceBrick.ParametersManager.GetAttribute(SM_Version_PATH)?.ChangeFrom(this, value, true);
                systemDeviceBrick.ParametersManager.GetAttribute(SM_Current_Version_PATH)?.ChangeFrom(this, value, true);
            }
        }

        #endregion
    }
}
