/*
 * Reads the drive family from the system device's Topology model and uses it to choose which
 * device-view tab to show and activate, and whether to mark an APM SE module as loaded. DoExecute
 * stores the family attribute in a field before handing off to the base service.
 * ActivateSpecificTabPages, IsAPMSupported and LoadAPMSeModule all read that field and treat a
 * null family as "not APM", so they do nothing or return false until DoExecute has found it.
 * LoadAPMSeModule can set a module-loaded flag, reapply the topology, refresh the APM tree nodes
 * and then activate the tabs.
 */
namespace LanlaRix.Service
{
    using System;
    using ArchitectureLayer.Architecture;
    using CommonDtmFunctions.DiagnosticServices;
    using static CommonDtmShared.Services.CommParameterEnums;
    using RENLAVO.SysDev.Architecture;
    using FortisParametersManager;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// Represents an instance of the Display Custom Tab service.
    /// </summary>
    public class FortisDisplayCustomTab : DiagnosticServices
    {
        /// <summary>
        /// Drive identification parameter from the Topology model; it is kept only so the family
        /// attribute can be read from it.
        /// </summary>
        private IParameter driveIdentParam;

        /// <summary>
        /// Drive family attribute; null until DoExecute finds it, and every override checks for
        /// null before using it.
        /// </summary>
        private IAttribute family;

        /// <summary>
        /// Parent of the owning device; it holds the Topology model that supplies both the family
        /// and the module-loaded flags.
        /// </summary>
        private SystemDeviceBrick sysDevice;

        /// <summary>
        /// The owner seen as a device brick; it is null for any other owner type, which is why
        /// every use is null-conditional.
        /// </summary>
        private IDeviceBrick deviceBrick;

        private FortisParametersManagerPort pmPort;

        /// <summary>
        /// Initializes a new instance of the <see cref="FortisDisplayCustomTab"/> class.
        /// </summary>
        /// <param name="serviceOwner">Owner of service.</param>
        public FortisDisplayCustomTab(IArchitectureElement serviceOwner)
            : base(serviceOwner)
        {
            // An "as" cast, so an owner of another type gives null here instead of throwing.
            this.deviceBrick = serviceOwner as DeviceBrick;
            this.sysDevice = (this.deviceBrick?.ParentDevice) as SystemDeviceBrick;
            this.pmPort = this.deviceBrick?.ParametersManager as FortisParametersManagerPort;
        }

        /// <summary>
        /// Launch of Service.
        /// </summary>
        /// <param name="arguments">argument which we pass.</param>
        /// <returns> returns object.</returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Getting drive identification family
            var driveConfig = this.sysDevice?.ParametersManager?.GetModel("Topology")?.GetConfiguration("System_New")?.GetSubConfiguration("Drive_New");
            // If any link in the chain is missing, the family is not reset and keeps whatever an
            // earlier run stored.
            if (driveConfig != null)
            {
                this.driveIdentParam = driveConfig.GetParameter("Drive_Identification");
                if (this.driveIdentParam != null)
                {
                    this.family = (IAttribute)this.driveIdentParam.GetAttribute("Drive_Family");
                }
            }

            // The family is stored first, so anything the base execution reaches through these
            // overrides already sees the current value.
            return base.DoExecute(arguments);
        }

        /// <summary>
        /// Activation of tabs.
        /// </summary>
        protected override void ActivateSpecificTabPages()
        {
            // Without a kernel or a known family, no tab is changed.
            if (this.kernel != null && this.family != null)
            {
                if (this.family.AsString().Equals("APMStandard") || this.family.AsString().Equals("APMLowHarmonic"))
                {
                    // Expert service level shows the APM SE tab; any other or missing level falls
                    // through to the panel builder tab.
                    if ((this.environmentPM?.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ServicePasswordLevel|ATB#ServiceExpertLevel") as IAttribute) is IAttribute val && val.AsString().Equals(PasswordLevel.Expert.ToString()))
                    {
                        if (this.family.AsString().Equals("APMStandard"))
                        {
                            // The tab is made visible first and then activated, using the same
                            // device path and tab name.
                            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive$DEV#APMSEModule", "ApmSeTab", true });
                            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive$DEV#APMSEModule", "ApmSeTab" });
                        }
                        else if (this.family.AsString().Equals("APMLowHarmonic"))
                        {
                            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive$DEV#APMSE_LH_Module", "ApmSeTab", true });
                            this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive$DEV#APMSE_LH_Module", "ApmSeTab" });
                        }
                    }
                    else
                    {
                        // Non-expert users get the panel builder tab on the MCE device, whichever
                        // of the two APM families is present.
                        this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive$DEV#MCE", "PanelBuilderTab", true });
                        this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive$DEV#MCE", "PanelBuilderTab" });
                    }
                }
            }
        }

        /// <summary>
        /// IsAPMSupported.
        /// </summary>
        /// <returns>Boolean true or false.</returns>
        protected override bool IsAPMSupported()
        {
            return this.family != null && (this.family.AsString().Equals("APMStandard") || this.family.AsString().Equals("APMLowHarmonic"));
        }

        /// <summary>
        /// Loads module.
        /// </summary>
        /// <returns>Boolean true or false.</returns>
        protected override bool LoadAPMSeModule()
        {
            bool modLoad = false;
            bool applyStoT = false;
            var extAttri = this.deviceBrick?.ParametersManager?.GetModel("DeviceParameters")?.GetConfiguration("RAM")?.GetParameter("PWT")?.GetAttribute("Value");
            // The PWT value is compared as text, for example a value of 27 gives "27" and matches
            // the standard family, while 28 is required for the low-harmonic family.
            if (this.family != null && this.family.AsString().Equals("APMStandard") && extAttri != null && extAttri.AsObject().ToString().Equals("27", StringComparison.InvariantCulture))
            {
                var attrModule = this.sysDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#APMSEModule_Temp|PRM#APMSEModule_Identification|ATB#APMSEModule_APMSEModuleLoaded");

                if (attrModule != null)
                {
                    // The flag is written only when empty or not "YES"; when it is already "YES",
                    // the topology is not reapplied and only the tabs are activated.
                    if (string.IsNullOrEmpty(attrModule.AsString()) || !attrModule.AsString().Equals("YES", StringComparison.InvariantCulture))
                    {
                        attrModule.ChangeFrom(this, "YES", true);
                        this.sysDevice?.ApplyTopology(false);
                        // Records that the topology changed, so the APM tree nodes are refreshed
                        // once at the end.
                        applyStoT = true;
                    }

                    this.ActivateSpecificTabPages();
                    // Reported as loaded whenever the flag attribute exists, whether or not it had
                    // to be changed.
                    modLoad = true;
                }
            }
            else if (this.family != null && this.family.AsString().Equals("APMLowHarmonic") && extAttri != null && extAttri.AsObject().ToString().Equals("28", StringComparison.InvariantCulture))
            {
                var attrModule = this.sysDevice?.ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#APMSE_LH_Module_Temp|PRM#APMSE_LH_Module_Identification|ATB#APMSE_LH_Module_APMSE_LH_ModuleLoaded");
                if (attrModule != null)
                {
                    if (string.IsNullOrEmpty(attrModule.AsString()) || !attrModule.AsString().Equals("YES", StringComparison.InvariantCulture))
                    {
                        attrModule.ChangeFrom(this, "YES", true);
                        this.sysDevice?.ApplyTopology(false);
                        applyStoT = true;
                    }

                    this.ActivateSpecificTabPages();
                    modLoad = true;
                }
            }

            if (applyStoT)
            {
                // Runs only after a topology change in either branch.
                this.pmPort?.EnableDisableTreeNodeofApmTabs("ApmSe");
            }

            // False when the family, the PWT value or the flag attribute does not match.
            return modLoad;
        }
    }
}
