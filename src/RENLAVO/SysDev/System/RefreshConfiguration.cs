namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Services;
    using DD.FM;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Device;
    using RENLAVO.SysDev.Properties;
    using ParametersManager.Services;
    using ParametersManager.Valorizations.Attributes;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;

    /// <summary>
    /// Service which refreshes the configuration from the device.
    /// </summary>
    public class RefreshConfiguration : FunctionService, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// The service identifier.
        /// </summary>
        public const string SERVICE_ID = "RefreshConfiguration";

        /// <summary>
        /// Parameter path to the DTM mode.
        /// </summary>
        public const string DTM_MODE_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#DtmMode";

        /// <summary>
        /// "Is Editing" parameter path.
        /// </summary>
        public const string IS_EDITING_PARAM_PATH = "MDL#Environment|CFG#ApplicativeStates|ATB#IsEditing";

        /// <summary>
        /// "EditingMode" attribute path.
        /// </summary>
        public const string EDITING_MODE_ATTRIBUTE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";

        /// <summary>
        /// "ContinueInLockMode" data path.
        /// </summary>
        private const string CONTINUE_IN_LOCKMODE = "MDL#Environment|CFG#ProtectionStates|PRM#ContinueInLockMode|ATB#value";

        /// <summary>
        /// Reference to the system DT.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Attribute which indicates if the edit mode is activated.
        /// </summary>
        private IAttribute editingMode;

        /// <summary>
        /// Attribute which indicates if the actual description type can stay in edit mode whe the mode manager is locked
        /// </summary>
        private IAttribute continueInLockMode;

        /// <summary>
        /// StopWatch time measurer.
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// Time elapsed.
        /// </summary>
        private long elapsedTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshConfiguration"/> class.
        /// </summary>
        /// <param name="serviceOwner">The owner SD.</param>
        public RefreshConfiguration(SystemDeviceBrick serviceOwner)
            : base("SystemFunctions", "RefreshConfiguration", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        /// <summary>
        /// This method is invoked before the execution of the ExecuteFunction method.
        /// </summary>
        /// <param name="arguments">An array of the parameters.</param>
        public override bool BeforeRun(params object[] arguments)
        {
            bool result = true;
            // The editing-mode attribute is looked up once and cached across runs; later runs
            // reuse it.
            if (editingMode == null)
            {
                editingMode = systemDevice.extraDataParametersManager.GetAttribute(EDITING_MODE_ATTRIBUTE_PATH);
            }

            if (editingMode == null)
            {
                result = false;
            }

            // Edit mode is left unless ContinueInLockMode is present and true. These calls are
            // skipped when editingMode was not found.
            continueInLockMode = systemDevice.extraDataParametersManager.GetAttribute(CONTINUE_IN_LOCKMODE);
            if (continueInLockMode != null)
            {
                if (!continueInLockMode.AsBoolean() && editingMode != null)
                {
                    editingMode.ChangeFrom(this, false);
                }
            }
            else if (editingMode != null)
            {
                editingMode.ChangeFrom(this, false);
            }

            // When the user declines the upload, the function and edit mode are restored here,
            // since no completion notification will do it, and the run is cancelled by returning
            // false.
            if (!CheckUserPreference() && editingMode != null)
            {
                systemDevice.functionManager.EnableFunctions(new string[] { SERVICE_ID });
                editingMode.ChangeFrom(this, true);
                result = false;
            }

            // The parameter-provider lock is switched with false here and with true when the
            // refresh completes, so the two calls must stay paired.
            if (result && systemDevice != null && systemDevice.SynchronousServiceExists("ParametersManagerServices"))
            {
                object[] parameters = { PMServicesType.DISABLE_PARAMETER_PROVIDER_LOCK_ON_CONFIG_LIST, false };
                systemDevice.ExecuteSynchronousDeviceService("ParametersManagerServices", parameters);
            }

            return result;
        }

        /// <summary>
        /// This method is invoked after the execution of the ExecuteFunction method.
        /// </summary>
        /// <param name="interupted">The value of the flag indicating if the ExecuteFunction method was interupted.</param>
        /// <param name="arguments">An array of the parameters previously passed to the ExecuteFunction method.</param>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // After an interrupted run no completion notice arrives, so edit mode is restored here
            // instead.
            if (editingMode != null)
            {
                if (interupted)
                {
                    editingMode.ChangeFrom(this, true);
                }
            }

            return base.AfterRun(interupted, arguments);
        }

        /// <summary>
        /// Notify the asynchronous service execution finished.
        /// </summary>
        /// <param name="serviceId">The service identifier.</param>
        /// <param name="owner">The service owner.</param>
        /// <param name="result">Array containing result.</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Notices from DtmSutService are ignored, since this service itself launches
            // DtmSutService for timing and must not treat its completion as a refresh completion.
            if (serviceId != "DtmSutService")
            {
                systemDevice.functionManager.EnableFunctions(new string[] { SERVICE_ID });
                if (editingMode != null)
                {
                    editingMode.ChangeFrom(this, true);
                }
                
                if (systemDevice != null && systemDevice.SynchronousServiceExists("ParametersManagerServices"))
                {
                     object[] parameters = { PMServicesType.DISABLE_PARAMETER_PROVIDER_LOCK_ON_CONFIG_LIST, true };
                     systemDevice.ExecuteSynchronousDeviceService("ParametersManagerServices", parameters);
                }

                // Listeners are told about parameter changes only when the first result is the
                // bool true; null, empty or false results skip the event.
                if (result != null && result.Length >= 1 && result[0] is bool && (bool)result[0])
                {
                    kernel.ServicesManager.NotifyEvent("OnParameterChanged", "<OnParameterChanged/>");
                }

                // The stopwatch is started in ExecuteFunction, so timing is reported only for a
                // successful RefreshConfigurationSystem run, in milliseconds.
                if (serviceId == "RefreshConfigurationSystem" && result != null && result.Length != 0 && result[0] is bool && (bool)result[0])
                {
                    stopwatch.Stop();
                    elapsedTime = stopwatch.ElapsedMilliseconds;
                    stopwatch.Reset();
                    
                    if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                    {
                        systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "RefreshTime", elapsedTime });
                    }
                }
            }
        }

        /// <summary>
        /// Check user preferences.
        /// </summary>
        /// <returns>True if the user selected yes.</returns>
        private bool CheckUserPreference()
        {
            // Returns true unless the mode is BLOCKED_MODE with editing active and the user picks
            // the second button. With no function manager no dialog is shown and the default first
            // button counts as yes.
            bool result = true;
            MsgBt uploadConfirmation = MsgBt.BTN1;
            
            if (systemDevice != null && systemDevice.extraDataParametersManager != null)
            {
                IAttribute rerunMode = systemDevice.extraDataParametersManager.GetAttribute(DTM_MODE_PARAM_PATH);
                IAttribute isEditing = systemDevice.extraDataParametersManager.GetAttribute(IS_EDITING_PARAM_PATH);
                if (rerunMode != null && isEditing != null)
                {
                    string rerunModeString = rerunMode.AsString();
                    if (!string.IsNullOrEmpty(rerunModeString) && rerunModeString == "BLOCKED_MODE" && isEditing.AsBoolean())
                    {
                        if (systemDevice.functionManager != null)
                        {
                            MsgConf confirmationDialog = new MsgConf(MsgIco.INFORMATION, MsgStyle.BTN1 | MsgStyle.BTN2, MsgBt.BTN11, Resources.MESSAGE_UPLOAD_CONFIRMATION_TITLE);
                            List<string> uploadMessage = new List<string>() { Resources.MESSAGE_UPLOAD_CONFIRMATION };
                            uploadConfirmation = this.systemDevice.functionManager.DisplayMessageDialogBox(confirmationDialog, uploadMessage);
                        }

                        if (uploadConfirmation == MsgBt.BTN2)
                        {
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// This method co-manages all synchronous operations when execution is requested through the execution of the function immaterial Service Manager.
        /// </summary>
        /// <returns>Returns the result of the execution. True when the service is finished.</returns>
        protected override bool ExecuteFunction()
        {
            // Timing starts before the checks, but it is read only when the asynchronous refresh
            // reports success.
            stopwatch = Stopwatch.StartNew();
            
            bool result = false;
            if (systemDevice.ProtocolManager.GetActiveProtocol() != null)
            {
                // A refresh runs only when a protocol is active and the device is synchronized.
                // The function stays disabled until the completion notice enables it again.
                if (systemDevice.extraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").AsString() == "YES")
                {
                    systemDevice.functionManager.DisableFunctions(new string[] { SERVICE_ID });
                    result = systemDevice.ExecuteAsynchronousDeviceService("RefreshConfigurationSystem", this);
                }
                else
                {
                    kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, Resources.SUPPORTED_ONLY_IN_SYNCHRONIZED);
                }
            }
            else
            {
               kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, Resources.DTM_IS_OFFLINE);
            }

            return result;
        }
    }
}
