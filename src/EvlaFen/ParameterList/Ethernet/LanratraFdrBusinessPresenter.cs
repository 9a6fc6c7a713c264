/*
 * Specialises the FDR advanced settings presenter for a drive whose behaviour depends on its
 * firmware version string. InitializePresenter looks up the device brick, the RAM configuration of
 * the device parameters and the firmware version attribute, and subscribes to changes of that
 * attribute so _driveFirmware stays current. GetPushRestoreButtonState and
 * CheckFdrActionCompletion both branch on that string. For "V1.1IEXX" the base completion check is
 * used; otherwise the drive's status and error values are read directly through the protocols
 * manager, and the outcome goes into _fdrActionResult and, on error, _fdrStatusOrError.
 */
using DriveTransportServices.DriveTransportTypes;
using ParametersManager.Valorizations.Attributes;
using System;
using System.Globalization;
using System.Threading;

namespace EvlaFen.ParameterList.Ethernet
{
    public class LanratraFdrBusinessPresenter : CommonDtmPresenter.Ethernet.Settings.FDRAdvancedBusinessPresenter
    {
        #region private fields

        private ParametersManager.Valorizations.Attributes.IAttribute _fwVersionAttribute;
        /// <summary>
        /// Empty until the firmware attribute is read, so GetPushRestoreButtonState returns true
        /// before that.
        /// </summary>
        private string _driveFirmware = "";

        private const string FdrStatusParam = "FDS0";
        /// <summary>
        /// Appended to the kernel's domain id to form the element path of the device brick.
        /// </summary>
        private const string DeviceBrickPath = "#DEV#Drive#DeviceModule.DD.Device";
        private RENLAVO.SysDev.Architecture.IDeviceBrick _deviceBrick;
        private ParametersManager.Valorizations.Configurations.IConfiguration _ramConfiguration;

        /// <summary>
        /// Passed as status address, then error address, to ReadParamsNonCons, so entry 0 of the
        /// returned ReadParamResult array is the status and entry 1 the error code.
        /// </summary>
        private const ushort FdrStatusParamAdd = 64433;
        private const ushort FdrErrorParamAdd = 64432;
        #endregion private fields
        public override bool InitializePresenter(string panelId)
        {
            bool returnValue = base.InitializePresenter(panelId);

            // The lookups below run whatever the base returned; only the base result is passed
            // back.
            string domainId = kernel.DomainId;
            _deviceBrick = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(domainId + DeviceBrickPath);

            // Without a device parameter manager _ramConfiguration stays null, and the error
            // branch of CheckFdrActionCompletion then skips writing FDR0.
            if (_devicePm != null)
            {
                _ramConfiguration = _devicePm.GetModel("DeviceParameters").GetConfiguration("RAM");
            }

            if (systemDevice != null)
            {
                _fwVersionAttribute = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version");
                if(_fwVersionAttribute!=null)
                {
                    // Re-reads the firmware on each change, so the button state and the completion
                    // branch follow the drive's current firmware.
                    _fwVersionAttribute.ValueChanged += FwAttribute_ValueChanged;
                    _driveFirmware = _fwVersionAttribute.AsString();
                }
            }
            return returnValue;
        }

        private void FwAttribute_ValueChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            // Reads from the stored attribute rather than the event argument, then pushes the
            // recomputed button state to the panel as a PushRestoreAlwaysEnabled event.
            _driveFirmware = _fwVersionAttribute.AsString();
            bool currentState = GetPushRestoreButtonState();
            NotifyHMIEventOccured(new KernelInterfaces.Techno.UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "PushRestoreAlwaysEnabled", currentState) });
        }

        public override bool GetPushRestoreButtonState()
        {
            // Only the exact string V1.1IEXX gives false; an empty or any other firmware value
            // gives true.
            return !"V1.1IEXX".Equals(_driveFirmware);
        }
        protected override bool CheckFdrActionCompletion()
        {
            // Blocks the calling thread for four seconds before polling the drive.
            Thread.Sleep(4000);

            bool resultCompleted = false;

            if (!"V1.1IEXX".Equals(_driveFirmware))
            {
                // With no device brick, while the protocols manager reports a timeout, or when the
                // read fails, the method returns false and leaves _fdrActionResult unchanged.
                if (_deviceBrick != null && !_deviceBrick.ProtocolsManager.IsInTimeout())
                {
                    object[] readResult = null;
                    readResult = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", FdrStatusParamAdd, FdrErrorParamAdd);
                    // The service result must be exactly two items, a true success flag followed
                    // by the ReadParamResult array; any other shape also yields false.
                    if (readResult != null && readResult.Length == 2 && readResult[0] is bool && (bool)readResult[0])
                    {
                        ReadParamResult[] paramResult = (ReadParamResult[])readResult[1];

                        if (paramResult != null)
                        {
                            uint status = (uint)paramResult[0].value;

                            // Status 2 and status 7 both end the wait, as success and error; any
                            // other status sets _fdrActionResult false but reports the action as
                            // not completed.
                            if (status.ToString(CultureInfo.InvariantCulture).Equals("2"))//OK
                            {
                                _fdrActionResult = true;
                                resultCompleted = true;
                            }
                            else if (status.ToString(CultureInfo.InvariantCulture).Equals("7"))//error
                            {
                                _fdrActionResult = false;
                                resultCompleted = true;
                                uint errorCode = (uint)paramResult[1].value;

                                // Set error in FDR0 parameter value
                                ParametersManager.Valorizations.Parameters.IParameter errorParam = _ramConfiguration != null ? _ramConfiguration.GetParameter("FDR0") : null;
                                if (errorParam != null)
                                {
                                    // The error code becomes FDR0's value in the RAM configuration
                                    // and its displayed form is kept in _fdrStatusOrError; if the
                                    // configuration or FDR0 is missing, neither is updated, yet
                                    // the action still counts as completed and failed.
                                    ParametersManager.Valorizations.Attributes.IExtendedAttribute valueAttribute = errorParam.GetAttribute("Value");
                                    valueAttribute.ChangeFrom(this, errorCode, true);
                                    _fdrStatusOrError = valueAttribute.AsDisplayedValue();
                                }



                            }
                            else
                            {
                                _fdrActionResult = false;
                                resultCompleted = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // For firmware V1.1IEXX the inherited completion check decides instead.
                resultCompleted = base.CheckFdrActionCompletion();
            }
            
            return resultCompleted;
        }

        protected override string GetDhcpParameterId()
        {
            return "IM00";
        }
    }
}
