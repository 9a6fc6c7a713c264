/*
 * Restarts the drive after the user confirms a warning dialog, by setting a fixed value on the
 * MODE parameter of the RAM configuration in the device parameters and sending it through the
 * "WriteSynchronizedParameters" internal service. On a successful write it asks the system
 * device's "DtmSutService" to reset a counter; on a rejected write it shows a localized error box.
 * The function manager found in the constructor serves both the warning and the error dialog,
 * while the system device is looked up on the first success and kept for later runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using CommonDtmShared.PanelBuilder;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.DeviceReboot
{
    /// <summary>
    /// Service name : Drive Reboot Service
    /// Action : 
    ///     -Check whether the drive is communicating
    ///     -Writes the All Reset word in MODE,RAM of Device Parameters
    ///     -Disconnect the communication after the parameters are written.(Done internally when the mode is switched to off line)
    /// </summary>
    public class DriveRebootService : FunctionService, IAsynchronousServiceLauncher
    {

        /// <summary>
        /// Model ID of this function.
        /// </summary>
        private const string myFunctionModelId = "DriveRebootService";
        /// <summary>
        /// Service ID of this function.
        /// </summary>
        private const string serviceId = "DriveRebootService";
        /// <summary>
        /// Path for FunctionLibrary "#FunctionModule#FunctionModule.DD.UserFunctions"
        /// </summary>
        private const string functionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        /// <summary>
        /// Constraint DriveRestartWarningDialog
        /// </summary>
        private const string DriveRestartWarningDialog = "RestartDeviceWarningDialog";

        /// <summary>Reference with FunctionManager brick</summary>
        private readonly FunctionsManagerBrick functionManager;

        /// <summary>
        /// Owner of the service; supplies the kernel, protocols manager and parameters manager that
        /// ExecuteFunction uses.
        /// </summary>
        private readonly DeviceBrick deviceBrick;

        
        /// <summary>
        /// Null until the first successful write, then kept for later runs.
        /// </summary>
        private SystemDeviceBrick systemDevice;

        public DriveRebootService(IArchitectureElement serviceOwner) : base(serviceId, myFunctionModelId, serviceOwner)
        {
            deviceBrick = (DeviceBrick)serviceOwner;

            // Resolved by prefixing the kernel domain identifier to the function library path; if
            // this is null, ExecuteFunction does nothing and returns true.
            functionManager = this.deviceBrick.Kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.deviceBrick.Kernel.DomainId + functionManagerBrickPath);
        }

        
        protected override bool ExecuteFunction()
        {
            if (functionManager != null)   
            {
                // Only a first result whose string form is "1" counts as confirmation; a null,
                // empty or other result skips the restart.
                object[] funcResult = functionManager.DisplayComplexDialogBoxNoBorder(DriveRestartWarningDialog);
                // Display warning dialog before the Drive Restart function is executed 
                if(funcResult != null && funcResult.Length>0 && "1".Equals(funcResult[0].ToString()))
                {
                    // No write is attempted while the protocols manager reports a timeout.
                    if (!deviceBrick.protocolsManager.IsInTimeout())
                    {
                        IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
                        if (model != null)
                        {
                            IConfiguration configuration = model.GetConfiguration("RAM");
                            if(configuration != null)
                            {
                                //Get the mode parameter form RAM configuration of Device Parameters folder : Value is 21072
                                IParameter parameter = configuration.GetParameter("MODE");
                                if(parameter != null)
                                {
                                    IExtendedAttribute attribute = parameter.GetAttribute("Value");
                                    if(attribute != null)
                                    {                                
                                        // The value is set on the attribute first, and the call
                                        // below sends the parameter to the drive; the write runs
                                        // even when the attribute lookup returned null.
                                        attribute.ChangeFrom(this, 21072, true);
                                    }
                                    //Writes the value in the Drive when the parameter is changed
                                    object[] executeResult = kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", deviceBrick, parameter);

                                    bool result = false;
                                    // The first result element is parsed from its string form, so
                                    // a bool or a "True"/"False" string is accepted; an empty or
                                    // unparsable result shows neither the reset nor the error.
                                    if (executeResult != null && executeResult.Length >0 && bool.TryParse(executeResult[0].ToString(), out result))
                                    {
                                        if (result)
                                        {
                                            if (systemDevice == null && kernel != null)
                                            {
                                                // Fetched by its full element path and kept only if
                                                // it is a SystemDeviceBrick.
                                                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
                                            }
                                            if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                                            {
                                                // Launched asynchronously with this service as
                                                // launcher;
                                                // NotifyAsynchronousServiceExecutionFinished is
                                                // empty, so the counter reset outcome is not
                                                // checked.
                                                systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "ResetCounter" });
                                            }
                                        }
                                        else 
                                        {
                                            CultureInfo cultureInfo = kernel.ServicesManager.GetUICulture();
                                            if (cultureInfo != null)
                                            {
                                                // The culture is applied before the resource strings
                                                // below are read, so title and message use the UI
                                                // language.
                                                Resource.Culture = cultureInfo;
                                            }
                                            MsgConf msgConf = new MsgConf
                                            {
                                                defaultResultButton = MsgBt.Ok,
                                                buttonsList = MsgStyle.OK,
                                                iconType = MsgIco.Error,
                                                title = Resource.Title_RestartDevice,
                                            };
                                            // Error box with a single OK button, shown only when
                                            // the drive write returned false.
                                            functionManager.DisplayMessageDialogBox(msgConf, new List<string> { Resource.Message_RestartFailed });
                                        }
                                    }
                                }
                                
                            }
                        }
                        
                    }
                }
            }
				// Every path returns true, including a declined dialog, a timeout or a failed
				// write; failures are reported only through the error box.
				return true;
		}

        /// <summary>
        /// Required by IAsynchronousServiceLauncher for the DtmSutService launch; its completion
        /// needs no handling here.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            
        }
    }
}
