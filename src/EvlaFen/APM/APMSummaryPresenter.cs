/*
 * Shows a firmware-update warning dialog for the APM summary when several environment states line
 * up. InitializePresenter fills the attributes and the function manager.
 * SynchOrActiveTabAttributeValueChanged then reruns the full check on every change of the
 * synchronized state or the active tab. The dialog therefore appears again each time either of
 * them changes while all conditions hold.
 */
using ArchitectureLayer.Architecture;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using EvlaFen.Properties;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Linq;

namespace EvlaFen.APM
{
    public partial class APMSummaryPresenter : SketchViewBaseBusinessPresenter
    {

        #region Fields

        IAttribute _synchronizedAttribute = null;
        IAttribute _activeTab = null;
        IAttribute _apmLockEnabledAttribute = null;
        IAttribute _currentAttribute = null;
        /// <summary>
        /// {0} is replaced by the kernel's domain id to form the element id of the extra-data
        /// parameter model.
        /// </summary>
        private const string ExtraDataPmFullId = "{0}#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string ApmLockPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#APMLockEnabled";
        private const string ActiveTabPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        private const string FirmwareVersionPath = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        /// <summary>
        /// Fixed element id of the function manager; unlike the extra-data id, it is not built from
        /// the domain id.
        /// </summary>
        private const string FunctionBrickPath = @"FORTIS" + "#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string Dev = @"DEV#";
        /// <summary>
        /// The two ActiveTab values that count as an APM tab; they are compared ordinally and
        /// case-sensitively.
        /// </summary>
        private const string ApmPartnerTab = "PanelBuilderTab";
        private const string ApmSeTab = "ApmSeTab";

        private FunctionsManagerBrick _functionManager;

        #endregion Fields
        /// <summary>
        /// Shows the firmware-update warning only when the APM lock is on, one of the two APM tabs
        /// is active, the device is synchronized, and the firmware version contains "V2.1".
        /// </summary>
        private void SynchOrActiveTabAttributeValueChanged(object sender, IAttribute attribute)
        {
            // A missing lock attribute counts as off.
            if (_apmLockEnabledAttribute != null && _apmLockEnabledAttribute.AsBoolean())
            {
                if (string.Equals(_activeTab.AsString(), ApmPartnerTab) || string.Equals(_activeTab.AsString(), ApmSeTab))
                {
                    // Synchronized must read exactly "YES". The firmware test is a substring
                    // match, so "V2.10" also matches "V2.1".
                    if (string.Equals(_synchronizedAttribute.AsString(), "YES") && _currentAttribute != null && _currentAttribute.AsString().Contains("V2.1"))
                    {
                        var complexmsgInfo = new object[3];
                        complexmsgInfo[0] = Resource.FwUpdateHeader;
                        complexmsgInfo[1] = Resource.MessageFwUpdate;
                        complexmsgInfo[2] = Resource.Warning;
                        _functionManager.DisplayComplexDialogBoxNoBorder("InformationDialog", complexmsgInfo);

                    }
                }
            }

        }

        /// <summary>
        /// Matches the id with or without the "DEV#" prefix; the last match wins, and a new empty
        /// DeviceBrick is returned when nothing matches.
        /// </summary>
        private IDeviceBrick GetDevice(IKernel kernel, string deviceId)
        {
            var devices = kernel.ElementsProvider.GetElements<DeviceBrick>();
            // This default keeps the result non-null when no device matches.
            DeviceBrick device = new DeviceBrick();
            foreach (var dev in devices)
            {
                // For "System", devices with id "DEV#System" and "System" both match; the loop
                // runs to the end, so the last match is returned.
                if (dev.DeviceId == Dev + deviceId || dev.DeviceId == deviceId)
                {
                    device = dev;
                }
            }
            return device;
        }
    }
}
