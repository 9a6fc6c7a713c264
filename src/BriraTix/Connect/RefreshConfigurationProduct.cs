/*
 * Drives a configuration refresh across the owning device's sub-devices through their
 * "RefreshConfigurationDevice" service. BeforeRun initialises that service on every sub-device
 * that offers it and warns the user, either by a yes/no dialog box or by a warning notification
 * depending on the tool identification attribute. OnRun executes the service and keeps the last
 * returned flag; AfterRun ends the service and reports that flag. The flag is cleared in
 * BeforeRun, set in OnRun and read in AfterRun, so a run needs that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using CommonDtmServices;
using DD.FM;
using BriraTix.Properties;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.System;


namespace BriraTix.Connect
{

    public class RefreshConfigurationProduct : AsynchronousService
    {
        #region Constants
        private const string RefreshConfigurationServiceId = "RefreshConfigurationSystem";
        private const string SubRefreshConfigurationServiceId = "RefreshConfigurationDevice";
        
        /// <summary>
        /// Attribute read in BeforeRun; its name decides between the dialog box and the
        /// notification.
        /// </summary>
        private const string FdtToolIdentificationPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";

        #endregion Constants


        #region attributes

        private readonly IDeviceBrick systemDevice;
        /// <summary>
        /// Reassigned in every loop; after a loop it holds the last sub-device visited.
        /// </summary>
        private IDeviceBrick currentDevice;
        private SystemDeviceBrick systemDeviceBrick = null;
        
        /// <summary>
        /// Answer of the last sub-device that returned a non-empty result in OnRun; it stays false
        /// when none did.
        /// </summary>
        private bool tranferSuceeded;
        #endregion attributes


        #region Constructors

        public RefreshConfigurationProduct(IDeviceBrick serviceOwner)
            : base(RefreshConfigurationServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        #endregion Constructors


        #region Service methods

        public override bool BeforeRun(params object[] arguments)
        {
            bool success = false;
            tranferSuceeded = false;
            if (systemDevice.SubDevices != null && systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in systemDevice.SubDevices.Values)
                {
                    this.currentDevice = systemSubDevice;

                    if (currentDevice.SynchronousServiceExists(SubRefreshConfigurationServiceId))
                    {
                        // Overwritten per sub-device, so BeforeRun returns the last initialisation
                        // result, or false when no sub-device has the service; the warning below
                        // does not change it.
                        success = currentDevice.InitSynchronousDeviceService(SubRefreshConfigurationServiceId, null);
                    }
                }
            }

            systemDeviceBrick = this.systemDevice as SystemDeviceBrick;

            // No warning is given when the owner is not a SystemDeviceBrick or when IsPS3FDT() is
            // true.
            if(systemDeviceBrick != null && !systemDeviceBrick.IsPS3FDT())
            {
                IAttribute check = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);
                // A missing attribute, or a name containing "Unity", takes the notification branch
                // instead of the dialog box.
                if (check != null && !check.AsString().Contains("Unity"))
                {
                    MsgConf conf = new MsgConf(MsgIco.IcoQuestion, MsgStyle.StyleClassicMessageBox, MsgBt.BtnYesNo, Resources.Message_Title_Refresh_Status);

                    // The refresh warning text is passed as the only entry of the label list that
                    // goes with the dialog configuration.
                    List<string> dialogbuttonsLabel = new List<string>() { Resources.Message_Refresh_Warning };

                    systemDeviceBrick.FunctionManager.DisplayMessageDialogBox(conf, dialogbuttonsLabel);
                }
                else
                {
                    this.kernel.ServicesManager.NotifyError(ErrorLevel.WARNING, Resources.Message_Refresh_Warning);
                }
            }
            return success;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {

            if (systemDevice.SubDevices != null && systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in systemDevice.SubDevices.Values)
                {
                    this.currentDevice = systemSubDevice;

                    if (currentDevice.SynchronousServiceExists(SubRefreshConfigurationServiceId))
                    {
                        currentDevice.EndSynchronousDeviceService(SubRefreshConfigurationServiceId, new object[] { });
                    }
                }
            }
            return new object[] { tranferSuceeded };
        }

        #endregion Service methods

        #region Execute
        protected override void OnRun(params object[] arguments)
        {
            if (systemDevice.SubDevices != null && systemDevice.SubDevices.Count > 0)
            {
                foreach (IDeviceBrick systemSubDevice in systemDevice.SubDevices.Values)
                {
                    this.currentDevice = systemSubDevice;

                    if (currentDevice.SynchronousServiceExists(SubRefreshConfigurationServiceId))
                    {
                        object[] result = currentDevice.ExecuteSynchronousDeviceService(SubRefreshConfigurationServiceId, arguments);
                        if(result != null && result.Length > 0)
                        {
                            // Throws InvalidCastException if the first entry is not a bool; the
                            // answer of a later sub-device replaces an earlier one.
                            tranferSuceeded = (bool) result[0];
                        }
                    }
                }
            }
        }

        #endregion Execute
    }
}
