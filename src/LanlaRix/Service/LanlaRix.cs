/*
 * Diagnostic service that, when executed, fetches the system device brick and walks its parameters
 * manager from the Topology model through the System_New and Drive_New configurations to the
 * Drive_Identification parameter, caching that parameter's Drive_Family attribute in a field. The
 * overrides for tab activation and APM support read only that cached attribute. DoExecute
 * therefore has to run first; until it finds the attribute, no tab is changed and APM is reported
 * as unsupported.
 */
using System;

using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using UIMessagesLibrary;
using CommonDtmFunctions.DiagnosticServices;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace LanlaRix.Service
{
    public class LanlaRix : DiagnosticServices
    {
        #region private constants

        /// <summary>
        /// Element path passed to the kernel's elements provider to locate the system device brick.
        /// </summary>
        private const string SystemBrickPath = "FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        #endregion

        #region own fields

        IParameter driveIdentParam = null;
        /// <summary>
        /// Written only by DoExecute and read by both overrides; stays null until the full lookup
        /// chain succeeds.
        /// </summary>
        IAttribute family = null;

        #endregion

        #region constructors

        public LanlaRix(IArchitectureElement serviceOwner) : base(serviceOwner) { }

        #endregion

        #region overridden methods
        /// <summary>
        /// Each lookup step is null-checked, so a missing link silently skips the rest and leaves
        /// the fields as they were.
        /// </summary>
        protected override object[] DoExecute(params object[] arguments)
        {
            if (this.kernel != null)
            {
                ISystemDevice systemBrick = this.kernel.ElementsProvider.GetElement<DeviceBrick>(SystemBrickPath) as ISystemDevice;
                if (systemBrick != null)
                {

                    IParametersManagerPort parametersManager = systemBrick.ParametersManager;
                    if (parametersManager != null)
                    {
                        IModel topologyModel = parametersManager.GetModel("Topology");
                        if (topologyModel != null)
                        {
                            IConfiguration System = topologyModel.GetConfiguration("System_New");
                            if (System != null)
                            {
                                IConfiguration Drive = System.GetSubConfiguration("Drive_New");
                                if (Drive != null)
                                {
                                    driveIdentParam = Drive.GetParameter("Drive_Identification");
                                    if (driveIdentParam != null)
                                    {
                                        family = driveIdentParam.GetAttribute("Drive_Family");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The lookup never changes what is returned; the base result is passed through.
            return base.DoExecute(arguments);
        }

        #endregion

        #region protected and private methods

        protected override void ActivateSpecificTabPages()
        {
            // A null family means no Drive_Family attribute has been cached, so tab visibility is
            // left untouched.
            if (this.kernel != null && family != null) 
            {
                // Only the families APMStandard and APMLowHarmonic qualify, matched by exact,
                // case-sensitive string comparison.
                if (family.AsString().Equals("APMStandard") || family.AsString().Equals("APMLowHarmonic"))
                {
                    // show panel builder tab page
                    this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", "DEV#Drive$DEV#MCE", "PanelBuilderTab", true);
                    // Specific tab pages activation
                    this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive$DEV#MCE", "PanelBuilderTab");
                }
            }
        }

        /// <summary>
        /// Uses the same family test as tab activation and returns false whenever no family is
        /// cached.
        /// </summary>
        protected override bool IsAPMSupported() {
           
            bool res = false;

            if (family != null) 
            {
                if (family.AsString().Equals("APMStandard") || family.AsString().Equals("APMLowHarmonic"))
                {
                    res = true;
                }
            }

            return res;

        }
        #endregion
    }
}
