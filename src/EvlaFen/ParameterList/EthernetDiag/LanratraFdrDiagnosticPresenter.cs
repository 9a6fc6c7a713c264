/*
 * Reads FDR diagnostic status and error from the drive's RAM parameter configuration.
 * Initialization looks up the device brick, the RAM configuration and the firmware-version
 * attribute, and a handler keeps the firmware text current. GetParameterPath uses that text to
 * send the two FDR diagnostic names either to the FDS0 and FDR0 RAM parameters or to the base
 * paths. NotificationLinkedDataHasChanged fills those two entries from the RAM configuration,
 * passes other values through as text and forwards each update to the panel as an event.
 */
using CommonDtmPresenter.Diag;
using CommonDtmShared.Diag;
using CommonDtmShared.Ethernet;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen.ParameterList.EthernetDiag
{
    public class LanratraFdrDiagnosticPresenter : AdvancedFdrPresenter
    {
        private IAttribute _fwVersionAttribute;
        private const string FdrStatusParam = "FDS0";
        private const string DeviceBrickPath = "#DEV#Drive#DeviceModule.DD.Device";
        private IDeviceBrick _deviceBrick;
        private IConfiguration _ramConfiguration;
        protected const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string DeviceParametersModel = "DeviceParameters";
        protected const string FirmwareVersionPath = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";

        protected DeviceBrick systemDevice;
        private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        public override bool InitializePresenter(string panelId)
        {
            // Base initialization runs first, and its result is returned unchanged even when the
            // device brick, device module or firmware attribute cannot be found.
            var res = base.InitializePresenter(panelId);

            var domain = kernel.DomainId;

            _deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(domain + DeviceBrickPath);

            var deviceModule = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            if (deviceModule != null)
            {
                _ramConfiguration = deviceModule.GetModel(DeviceParametersModel).GetConfiguration("RAM");
            }

            systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(domain + SystemDeviceBrickPath);
            if (systemDevice != null)
            {
                _fwVersionAttribute = systemDevice.ParametersManager.GetAttribute(FirmwareVersionPath);
                if (_fwVersionAttribute != null)
                {
                    // The firmware text is read at once and then kept current, since
                    // GetParameterPath checks it on every call.
                    _fwVersionAttribute.ValueChanged += FwAttribute_ValueChanged;
                    _driveFirmware = _fwVersionAttribute.AsString();
                }
            }

            
            return res;
        }

        void FwAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            _driveFirmware = _fwVersionAttribute.AsString();
        }
     
        /// <summary>
        /// Starts empty, so until a firmware value is read the redirection in GetParameterPath
        /// applies.
        /// </summary>
        private string _driveFirmware = "";
        
        /// <summary>
        /// Unless the firmware text equals "V1.1IEXX" exactly, the two FDR names map to the Value
        /// attribute of FDS0 or FDR0 in the RAM configuration, prefixed with the domain id. Every
        /// other name, and both names for that firmware, use the base path.
        /// </summary>
        protected override string GetParameterPath(string configurationName, string parameterName)
        {
            if (!"V1.1IEXX".Equals(_driveFirmware))
            {
                if (parameterName == "DiagFDRStatus")
                {
                    return string.Format(
                    "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDS0|ATB#Value",
                 kernel.DomainId); 
                }
                else if (parameterName == "DiagFDRError")
                {
                    return string.Format(
                    "{0}#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#FDR0|ATB#Value",
                 kernel.DomainId); 
                }
            }
            return base.GetParameterPath(configurationName, parameterName);
        }
        /// <summary>
        /// The two FDR entries take their displayed value from the RAM configuration and ignore
        /// newValue, while other entries take newValue as text. Any non-empty key produces an
        /// event, even one missing from ControlInfos.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            var keyName = objectId as string;
            if (!string.IsNullOrEmpty(keyName))
            {
                DiagControlInfo ctrlInfo;
                // An unknown key leaves ctrlInfo null, and the event below then carries a null
                // Value.
                ControlInfos.TryGetValue(keyName, out ctrlInfo);
                if (ctrlInfo != null)
                {
                    if (ctrlInfo.ParameterName == "DiagFDRError")
                    {
                        // _ramConfiguration stays null if the device module was not found during
                        // initialisation, and then the value is left as it was.
                        var parameterFdr0 = _ramConfiguration?.GetParameter("FDR0");
                        if (parameterFdr0 != null)
                        {
                            var attr = parameterFdr0.GetAttribute("Value");
                            ctrlInfo.Value = attr.AsDisplayedValue();
                        }
                    }
                    else if (ctrlInfo.ParameterName == "DiagFDRStatus")
                    {
                        var parameterFdrState = _ramConfiguration?.GetParameter(FdrStatusParam);
                        if (parameterFdrState != null)
                        {
                            var attr = parameterFdrState.GetAttribute("Value");
                            ctrlInfo.Value = attr.AsDisplayedValue();
                        }
                    }
                    else
                    {
                        ctrlInfo.Value = newValue.ToString();                        
                    }
                }

                var infoEventValue = new EventInfo(panelId) { InfoId = keyName, Value = ctrlInfo };
                NotifyHMIEventOccured(infoEventValue);
            }
        }
    }
}
