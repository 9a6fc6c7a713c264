/*
 * Applies compare data to the sub-devices of the system device, then updates the compare UI and
 * state according to an action command. The arguments are the compare XML (a DTM root with device
 * elements), the action, and the compared project's name. Each sub-device that has a matching
 * device element and a GetCompareInstanceData service receives that element's XML and returns a
 * boolean. For PROJECT_COMPARE, the CompareValue column is shown and titled on a fixed set of
 * panels, and the compare status and project name attributes are set. Download, or upload when the
 * last result was true, opens a result dialog. The returned value is the negation of the last
 * sub-device result.
 */
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using System;
using System.Xml;
using RENLAVO.SysDev.Architecture;

namespace BriraTix.Compare
{
    internal class LanratraCompareCurrentInstanceData : SynchronousService
    {
        private const string COMPARE_INSTACE_DATA_SERVICE_ID = "CompareCurrentInstanceData";

        /// <summary>
        /// Functional property and column key sent to each panel to reveal the compare column.
        /// </summary>
        private const string _SHOW_COLUMN = "ShowColumn";
        private const string _COLUMN_NAME = "CompareValue";

        private const string PROJECT_COMPARE = "PROJECT_COMPARE";
        private const string DOWNLOAD_COMPARE = "DOWNLOAD_COMPARE";
        private const string UPLOAD_COMPARE = "UPLOAD_COMPARE";

        private const string _SET_COLUMN_HEADER = "SetColumnHeader";

        /// <summary>
        /// Panels whose compare column is shown and titled for a project compare. Both panel lists
        /// in DoExecute must name the same panels.
        /// </summary>
        private const string DEVICE_GRID_PANEL_ID = @"PS3GridPanel";
        private const string DEVICE_MENU_GRID_PANEL_ID = @"PS3MenuGridPanel";
        private const string DEVICE_MODIFIED_PANEL_ID = @"PS3ModifiedPanel";
        private const string DEVICE_MCE_GRID_PANEL_ID = @"PS3MCEGridPanel"; 
        private const string DEVICE_MCE_MENU_GRID_PANEL_ID = @"PS3MCEMenuGridPanel";
        private const string CANOPEN_OPTION_CARD_GRID_PANEL_ID = "CANOpenGridPanel";
        private const string DEVICENET_OPTION_CARD_MENU_PANEL_ID = "DeviceNetMenuPanel";
        private const string POWERLINK_OPTION_CARD_MENU_PANEL_ID = "PowerlinkMenuPanel";
        private const string PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID = "ProfibusDPV1MenuPanel";
        private const string ETHERCAT_OPTION_CARD_MENU_PANEL_ID = "EtherCATMenuPanel";
        private const string DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "DigitalEncoderPanel";
        private const string HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "HTLDigitalEncoderPanel";
        /// <summary>
        /// Element id of the extra-data parameter model. The LANRATRA prefix is used literally here
        /// and is not replaced by the domain id.
        /// </summary>
        private const string EXTRADATAPM = "LANRATRA#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Attribute paths, within that model, of the compare flag and of the compared project's
        /// name.
        /// </summary>
        private const string CompareStatus = "MDL#Environment|CFG#ConfigurationCompare|PRM#ConfigurationCompare|ATB#CompareStatus";
        private const string ProjectName = "MDL#Environment|CFG#ConfigurationCompare|PRM#ConfigurationCompare|ATB#ProjectName";

        private readonly SystemDeviceBrick _systemDevice;

        public LanratraCompareCurrentInstanceData(IServiceOwner serviceOwner) : base(COMPARE_INSTACE_DATA_SERVICE_ID, serviceOwner)
        {
            _systemDevice = serviceOwner as SystemDeviceBrick;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            bool returnValue = false;
            var xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // All three arguments must be strings. Otherwise nothing is changed and the call
            // returns true, the negation of the initial false.
            if (arguments != null && arguments.Length > 2 && arguments[0] is string && arguments[1] is string && arguments[2] is string)
            {
                // LoadXml throws on malformed XML, and this method does not catch it.
                xmlDocument.LoadXml(arguments[0] as string);
                var actionCommand = arguments[1] as string;

                XmlNode dtmNode = xmlDocument.SelectSingleNode("DTM");
                if (dtmNode != null && dtmNode.Attributes != null)
                {
                    // The compare applies only when the DTM id equals this kernel's domain id,
                    // which is the id LanratraGetCurrentInstanceData writes.
                    string dtmNodeAttribute = dtmNode.Attributes["id"].Value;
                    if (_systemDevice.Kernel.DomainId.Equals(dtmNodeAttribute) && _systemDevice.SubDevices != null)
                    {
                        foreach (var subDevice in _systemDevice.SubDevices.Values)
                        {
                            // Selects the device element whose id attribute equals the
                            // sub-device's DeviceId; sub-devices without one are skipped.
                            var deviceInfo = xmlDocument.SelectSingleNode("DTM/device[@id='" + subDevice.DeviceId + "']");

                            if (deviceInfo != null && subDevice.SynchronousServiceExists(@"GetCompareInstanceData"))
                            {
                                var result = subDevice.ExecuteSynchronousDeviceService(@"GetCompareInstanceData", deviceInfo.OuterXml);
                                if (result != null && result.Length != 0 && result[0] != null)
                                {
                                    // Each answer overwrites returnValue, so the last sub-device
                                    // that answered decides it. For example, results true then
                                    // false leave false.
                                    returnValue = Convert.ToBoolean(result[0]);
                                }
                            }
                        }

                        // Equals is called on the constant, so a null action simply matches none
                        // of the commands.
                        if (PROJECT_COMPARE.Equals(actionCommand))
                        {
                            //ShowColumn
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_GRID_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MENU_GRID_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MODIFIED_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_GRID_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_MENU_GRID_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(CANOPEN_OPTION_CARD_GRID_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_MENU_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_MENU_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(ETHERCAT_OPTION_CARD_MENU_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);
                            _systemDevice.guiManager.SetFunctionalProperty(HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SHOW_COLUMN, _COLUMN_NAME);

                            //Column Name
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MODIFIED_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(CANOPEN_OPTION_CARD_GRID_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(ETHERCAT_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });
                            _systemDevice.guiManager.SetFunctionalProperty(HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new object[] { _COLUMN_NAME, arguments[2] });

                            //CompareStatus
                            var extraDataParametersManager = _systemDevice.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(EXTRADATAPM);
                            if (extraDataParametersManager != null)
                            {
                                var compareStatus = extraDataParametersManager.GetElement(CompareStatus) as ParametersManager.Valorizations.Attributes.IAttribute;
                                var projectName = extraDataParametersManager.GetElement(ProjectName) as ParametersManager.Valorizations.Attributes.IAttribute;
                                if (compareStatus != null)
                                {
                                    // Marks a project compare as active; RemoveProjectCompare sets
                                    // this flag back to false.
                                    compareStatus.ChangeFrom(this, true, true);
                                }
                                if (projectName != null)
                                {
                                    var projectCompareName = arguments[2] as string;
                                    projectName.ChangeFrom(this, projectCompareName, true);
                                }
                            }
                        }
                        else if (DOWNLOAD_COMPARE.Equals(actionCommand) || (UPLOAD_COMPARE.Equals(actionCommand) && returnValue))
                        {
                            _systemDevice.functionManager.DisplayComplexDialogBox(@"UploadCompareResult", actionCommand);
                        }
                    }
                }
            }
            // The result is inverted: true means the last answer was false, or that no sub-device
            // answered at all.
            return new object[] { !returnValue };
        }
    }
}
