/*
 * Copies drive identification and option values into the MaintenanceReportCfg configuration of the
 * device parameter model and keeps them in step afterwards. The drive reference and firmware
 * version attributes of the current drive identification feed InverterType and CurSwVer. The Value
 * attributes of O1CT and O2CT in the RAM configuration feed OptionHwInstalled1 and
 * OptionHwInstalled2. Each copy also subscribes OnAttributeValueChanged to its source, so later
 * changes are copied again. Calls must go Initialize, then ReadAutoFillParameters, which loads
 * deviceParameterModel; the change handler and UnbindEventHandlers use that model without checking
 * it.
 */
using ParametersManager.Valorizations.Model;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;


namespace EvlaFen.Services.DriveReports
{
    public class MntReportReadParams
    {
        private Dictionary<string, string> reportAutoFillParams;

        /// <summary>
        /// The topology manager supplies the current drive identification, and the device manager
        /// below supplies the DeviceParameters model.
        /// </summary>
        private IParametersManagerPort parametersManager_topology;
        private IParametersManagerPort parametersManager;
        private IKernel kernel;
        /// <summary>
        /// Set by ReadAutoFillParameters; null until then.
        /// </summary>
        private IModel deviceParameterModel;
        private const string TOPOLOGY_PROVIDER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string DEVICE_PARAMETER_MODEL_PATH = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";

        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification";
        private const string DRIVE_REFERENCE_ATB = "Drive_Reference";
        private const string DRIVE_FIRMWARE_VERSION_ATB = "Drive_Firmware Version";

        /// <summary>
        /// Current drive identification parameter from the topology model. Its attributes are the
        /// sources for InverterType and CurSwVer.
        /// </summary>
        private IParameter driveIdentificationParam;



        public MntReportReadParams(IKernel kernel)
        {
            reportAutoFillParams = new Dictionary<string, string>();
            this.kernel = kernel;
        }

        /// <summary>
        /// Resolves both managers and the identification parameter, and returns true on every path
        /// that completes.
        /// </summary>
        public bool Initialize()
        {
            // Reads the parameters managers:

            parametersManager_topology = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH).parameterManagerPort;
            parametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(DEVICE_PARAMETER_MODEL_PATH).parameterManagerPort;
            // The direct cast throws if the element is not an IParameter. A null element gives a
            // null parameter, which ReadAutoFillParameters treats as nothing to copy.
            driveIdentificationParam = (IParameter)parametersManager_topology.GetElement(PATH_CURRENT_DRIVE_IDENTIFICATION);

            return true;

        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription per source, however
        /// many times the copy runs, including when the change handler itself calls this. The
        /// source's displayed value is written into the target parameter's Value attribute with
        /// this object as sender. A missing target parameter or Value attribute only skips the
        /// copy; the subscription is still made.
        /// </summary>
        private void UpdateMntReportConfigValue(IAttribute sourceAttribute, string paramIdToUpdate)
        {
            IConfiguration inverterCfg_maintenanceReport = this.deviceParameterModel.GetConfiguration("MaintenanceReportCfg");

            if (sourceAttribute != null && inverterCfg_maintenanceReport != null)
            {
                sourceAttribute.ValueChanged -= OnAttributeValueChanged;
                sourceAttribute.ValueChanged += OnAttributeValueChanged;

                IParameter parameterToModify = inverterCfg_maintenanceReport.GetParameter(paramIdToUpdate);
                if (parameterToModify != null)
                {
                    IAttribute modifiedValueCfgAttribute = parameterToModify.GetAttribute("Value");
                    if (modifiedValueCfgAttribute != null)
                    {
                        modifiedValueCfgAttribute.ChangeFrom(this, sourceAttribute.AsDisplayedValue(), true);
                    }
                }
            }
        }

        public void ReadAutoFillParameters()
        {
            // Gets the Device model:

            deviceParameterModel = parametersManager.GetModel("DeviceParameters");

            // The model is fetched again on every call, and the maintenance report configuration
            // is fetched from it on each use.
            IConfiguration inverterCfg_maintenanceReport = this.deviceParameterModel.GetConfiguration("MaintenanceReportCfg");
            IConfiguration inverterCfg_RAM = this.deviceParameterModel.GetConfiguration("RAM");

            // Nothing is copied or subscribed unless the identification parameter and both
            // configurations exist.
            if (this.driveIdentificationParam != null && inverterCfg_maintenanceReport != null && inverterCfg_RAM != null)
            {
                IAttribute referenceAttribute = driveIdentificationParam.GetAttribute(DRIVE_REFERENCE_ATB);
                if (referenceAttribute != null)
                {
                    UpdateMntReportConfigValue(referenceAttribute, "InverterType");
                }

                IAttribute versionAttribute = driveIdentificationParam.GetAttribute(DRIVE_FIRMWARE_VERSION_ATB);
                if (versionAttribute != null)
                {
                    UpdateMntReportConfigValue(versionAttribute, "CurSwVer");
                }

                // The null-conditional calls let a missing O1CT or O2CT parameter just skip that
                // option.
                IAttribute o1ctValueAttribute = inverterCfg_RAM.GetParameter("O1CT")?.GetAttribute("Value");
                IAttribute o2ctValueAttribute = inverterCfg_RAM.GetParameter("O2CT")?.GetAttribute("Value");
                if (o1ctValueAttribute != null)
                {
                    UpdateMntReportConfigValue(o1ctValueAttribute, "OptionHwInstalled1");
                }
                if (o2ctValueAttribute != null)
                {
                    UpdateMntReportConfigValue(o2ctValueAttribute, "OptionHwInstalled2");
                }
            }
        }

        /// <summary>
        /// Routes a change by attribute id: the two identification ids recopy their own attribute,
        /// and a Value attribute is routed by its parent parameter's id. For O1CT and O2CT the
        /// value is fetched again from the RAM configuration instead of being taken from the
        /// sender. Other ids are ignored.
        /// </summary>
        private void OnAttributeValueChanged(object sender, IAttribute attribute)
        {
            string attributeId = attribute.Id;

            IConfiguration inverterCfg_maintenanceReport = this.deviceParameterModel.GetConfiguration("MaintenanceReportCfg");
            if (inverterCfg_maintenanceReport == null)
            {
                return;
            }

            switch (attributeId)
            {

                case DRIVE_REFERENCE_ATB:
                    UpdateMntReportConfigValue(attribute, "InverterType");
                    break;

                case DRIVE_FIRMWARE_VERSION_ATB:
                    UpdateMntReportConfigValue(attribute, "CurSwVer");
                    break;

                default:
                    break;
            }

            if (attribute.Id == "Value")
            {
                String paramId = attribute.Parent.Id;
                IConfiguration inverterCfg_RAM = this.deviceParameterModel.GetConfiguration("RAM");

                switch (paramId)
                {
                    case "O1CT":
                        IAttribute o1ctValueAttribute = inverterCfg_RAM.GetParameter("O1CT")?.GetAttribute("Value");
                        if (o1ctValueAttribute != null)
                        {
                            UpdateMntReportConfigValue(o1ctValueAttribute, "OptionHwInstalled1");
                        }
                        break;

                    case "O2CT":
                        IAttribute o2ctValueAttribute = inverterCfg_RAM.GetParameter("O2CT")?.GetAttribute("Value");
                        if (o2ctValueAttribute != null)
                        {
                            UpdateMntReportConfigValue(o2ctValueAttribute, "OptionHwInstalled2");
                        }
                        break;

                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Detaches the handler from the same four sources that ReadAutoFillParameters subscribes.
        /// It uses driveIdentificationParam and deviceParameterModel directly, so both Initialize
        /// and ReadAutoFillParameters must have run first.
        /// </summary>
        public void UnbindEventHandlers()
        {
            IAttribute referenceAttribute = driveIdentificationParam.GetAttribute(DRIVE_REFERENCE_ATB);
            if (referenceAttribute != null)
            {
                referenceAttribute.ValueChanged -= OnAttributeValueChanged;
            }

            IAttribute versionAttribute = driveIdentificationParam.GetAttribute(DRIVE_FIRMWARE_VERSION_ATB);
            if (versionAttribute != null)
            {
                versionAttribute.ValueChanged -= OnAttributeValueChanged;
            }

            IConfiguration inverterCfg_RAM = this.deviceParameterModel.GetConfiguration("RAM");

            IAttribute o1ctValueAttribute = inverterCfg_RAM.GetParameter("O1CT")?.GetAttribute("Value");
            IAttribute o2ctValueAttribute = inverterCfg_RAM.GetParameter("O2CT")?.GetAttribute("Value");
            if (o1ctValueAttribute != null)
            {
                o1ctValueAttribute.ValueChanged -= OnAttributeValueChanged;
            }
            if (o2ctValueAttribute != null)
            {
                o2ctValueAttribute.ValueChanged -= OnAttributeValueChanged;
            }

        }

    }
}
