namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using DD.FM;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Helpers;
    using RENLAVO.SysDev.Properties;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Attributes.Enum;
    using global::System;
    using global::System.Collections.Generic;
    using Tools.Xml;

    /// <summary>
    /// This service is the one to check if a service access is authorized based on the current
    /// device states
    /// </summary>
    [DefaultService(true)]
    public class CheckIsServiceAuthorized : SynchronousService
    {
        /// <summary>
        /// The service id
        /// </summary>
        private const string _ServiceID = "CheckIsServiceAuthorized";

        /// <summary>
        /// CURRENT_UC
        /// </summary>
        protected const string CURRENT_UC = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC";

        /// <summary>
        /// COMPARED_MODE
        /// </summary>
        protected const string COMPARE_MODE = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CompareMode";

        /// <summary>
        /// Command panel active state
        /// </summary>
        protected const string COMMAN_ACTIVE_STATE = "MDL#Environment|CFG#CommandStates|PRM#Command.Connect|ATB#command.state";

        /// <summary>
        /// Control panel Active state
        /// </summary>
        protected const string CONTROL_ACTIVE_STATE = "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state";

        /// <summary>
        /// MDL#ExtraDataPM|CFG#ScopeAcquisition|ATB#ScopeStateCurrent
        /// </summary>
        protected const string SCOPE_STATE = "MDL#ExtraDataPM|CFG#ScopeAcquisition|ATB#ScopeStateCurrent";

        /// <summary>
        /// CONNEXION_STATUS_PATH
        /// </summary>
        protected const string CONNEXION_STATUS_PATH = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";

        /// <summary>
        /// DRIVE_STATES_PATH
        /// </summary>
        protected const string DRIVE_STATES_PATH = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#";

        /// <summary>
        /// ATB_VALUE
        /// </summary>
        protected const string ATB_VALUE = "|ATB#value";

        /// <summary>
        /// MEMO_IN_PROGRESS
        /// </summary>
        protected const string MEMO_IN_PROGRESS = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MemoInProgress|ATB#value";
        
        /// <summary>
        /// HIGH_POWER_SUPPLY
        /// </summary>
        protected const string HIGH_POWER_SUPPLY = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#HighPowerSupply|ATB#value";

        /// <summary>
        /// MOTOR_RUNNING
        /// </summary>
        protected const string MOTOR_RUNNING = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";

        /// <summary>
        /// CURRENT_INJECTION
        /// </summary>
        protected const string CURRENT_INJECTION = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#CurrentInjection|ATB#value";

        /// <summary>
        /// RUNNING_FORWARD
        /// </summary>
        protected const string RUNNING_FORWARD = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#RunningForward|ATB#value";

        /// <summary>
        /// IN_FAULT
        /// </summary>
        protected const string IN_FAULT = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value";

        /// <summary>
        /// FAULT_DETAILS
        /// </summary>
        protected const string FAULT_DETAILS = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#FaultDetails|ATB#value";

        /// <summary>
        /// FAULT_RESET_ALLOWED
        /// </summary>
        protected const string FAULT_RESET_ALLOWED = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#FaultResetAllowed|ATB#value";

        /// <summary>
        /// DEVICE_CONTROLED_BY_ANOTHER_PS3
        /// </summary>
        protected const string DEVICE_CONTROLED_BY_ANOTHER_PS3 = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#DeviceControledByAnotherPS3|ATB#value";

        /// <summary>
        /// DEVICE_CONTROLED_BY_PS3
        /// </summary>
        protected const string DEVICE_CONTROLED_BY_PS3 = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#DeviceControledByPS3|ATB#value";

        /// <summary>
        /// LOCAL_MODE_FORCED
        /// </summary>
        protected const string LOCAL_MODE_FORCED = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalModeForced|ATB#value";

        /// <summary>
        /// READY_FOR_GATING_REQUEST
        /// </summary>
        protected const string READY_FOR_GATING_REQUEST = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ReadyForGatingRequest|ATB#value";

        /// <summary>
        /// DISABLE_VOLTA
        /// </summary>
        protected const string DISABLE_VOLTA = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#NotReadyForGatingRequest_DisableVolta|ATB#value";

        /// <summary>
        /// DC_STOP
        /// </summary>
        protected const string DC_STOP = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#NotReadyForGatingRequest_DCStop|ATB#value";

        /// <summary>
        /// FAST_STOP
        /// </summary>
        protected const string FAST_STOP = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#NotReadyForGatingRequest_FastStop|ATB#value";

        /// <summary>
        /// POWER_REMOVAL
        /// </summary>
        protected const string POWER_REMOVAL = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#NotReadyForGatingRequest_PowerRemoval|ATB#value";

        /// <summary>
        /// VELOCITY
        /// </summary>
        protected const string VELOCITY = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#Velocity|ATB#value";

        /// <summary>
        /// LOCAL_STOP
        /// </summary>
        protected const string LOCAL_STOP = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#LocalStop|ATB#value";

        /// <summary>
        /// FORCED_LOCAL
        /// </summary>
        protected const string FORCED_LOCAL = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForcedLocal|ATB#value";

        /// <summary>
        /// FORCE_RUN
        /// </summary>
        protected const string FORCE_RUN = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#ForceRun|ATB#value";

        /// <summary>
        /// NO_POWER
        /// </summary>
        protected const string NO_POWER = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#NoPower|ATB#value";

        /// <summary>
        /// AUTOTUNE_RUNNING
        /// </summary>
        protected const string AUTOTUNE_RUNNING = "MDL#Environment|CFG#States|CFG#ApplicativeStates|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#Running|ATB#value";

        /// <summary>
        /// connectedAtt
        /// </summary>
        private IAttribute connectedAtt;

        /// <summary>
        /// isCommandPanelActive
        /// </summary>
        protected IAttribute isCommandPanelActive;

        /// <summary>
        /// scopeState
        /// </summary>
        protected Int32EnumAttribute scopeState;

        /// <summary>
        /// isControlPanelActive
        /// </summary>
        protected IAttribute isControlPanelActive;

        /// <summary>
        /// memoInProgress
        /// </summary>
        protected IAttribute memoInProgress;

        /// <summary>
        /// highPowerSupply
        /// </summary>
        protected IAttribute highPowerSupply;

        /// <summary>
        /// motorRunning
        /// </summary>
        protected IAttribute motorRunning;

        /// <summary>
        /// currentInjection
        /// </summary>
        protected IAttribute currentInjection;

        /// <summary>
        /// runningForward
        /// </summary>
        protected IAttribute runningForward;

        /// <summary>
        /// inFault
        /// </summary>
        protected IAttribute inFault;

        /// <summary>
        /// faultDetails
        /// </summary>
        protected UInt16Attribute faultDetails;

        /// <summary>
        /// faultResetAllowed
        /// </summary>
        protected IAttribute faultResetAllowed;

        /// <summary>
        /// deviceControledByAnotherPS3
        /// </summary>
        protected IAttribute deviceControledByAnotherPS3;

        /// <summary>
        /// deviceControledByPS3
        /// </summary>
        protected IAttribute deviceControledByPS3;

        /// <summary>
        /// localModeForced
        /// </summary>
        protected IAttribute localModeForced;

        /// <summary>
        /// readyForGatingRequest
        /// </summary>
        protected IAttribute readyForGatingRequest;

        /// <summary>
        /// notReadyForGatingRequest_DisableVolta
        /// </summary>
        protected IAttribute notReadyForGatingRequest_DisableVolta;

        /// <summary>
        /// notReadyForGatingRequest_DCStop
        /// </summary>
        protected IAttribute notReadyForGatingRequest_DCStop;

        /// <summary>
        /// notReadyForGatingRequest_FastStop
        /// </summary>
        protected IAttribute notReadyForGatingRequest_FastStop;

        /// <summary>
        /// notReadyForGatingRequest_PowerRemoval
        /// </summary>
        protected IAttribute notReadyForGatingRequest_PowerRemoval;

        /// <summary>
        /// velocity
        /// </summary>
        protected Int16Attribute velocity;

        /// <summary>
        /// localStop
        /// </summary>
        protected IAttribute localStop;

        /// <summary>
        /// forcedLocal
        /// </summary>
        protected IAttribute forcedLocal;

        /// <summary>
        /// forceRun
        /// </summary>
        protected IAttribute forceRun;

        /// <summary>
        /// autotuneRunning
        /// </summary>
        protected IAttribute autotuneRunning;

        /// <summary>
        /// curentUC
        /// </summary>
        protected IAttribute currentUC;

        /// <summary>
        /// SystemDeviceBrick
        /// </summary>
        protected readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// compareModeAtt
        /// </summary>
        private IAttribute compareModeAtt;

        /// <summary>
        /// isFirstWarning
        /// </summary>
        protected bool isFirstWarning = true;

        /// <summary>
        /// authorizationsServicesTable
        /// </summary>
        private Dictionary<string, AddCustomizedServiceAutorization> authorizationsServicesTable = new Dictionary<string, AddCustomizedServiceAutorization>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckIsServiceAuthorized"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public CheckIsServiceAuthorized(IArchitectureElement serviceOwner)
            : base(_ServiceID, (IServiceOwner)serviceOwner)
        {
            // The cast yields null when the owner is not a SystemDeviceBrick; every later use of
            // systemDevice assumes it succeeded, so this service only works when owned by a
            // SystemDeviceBrick.
            this.systemDevice = serviceOwner as SystemDeviceBrick;
        }

        /// <summary>
        /// Befores the execute.
        /// </summary>
        /// <returns></returns>
        public override bool BeforeExecute()
        {
            // Attribute lookups run once, on the first call; currentUC acts as the "already
            // resolved" marker, so it must stay the first assignment and must never be reset to
            // null unless every attribute should be looked up again.
            if (currentUC == null)
            {
                currentUC = systemDevice.extraDataParametersManager.GetAttribute(CURRENT_UC);
                connectedAtt = systemDevice.extraDataParametersManager.GetAttribute(CONNEXION_STATUS_PATH);
                compareModeAtt = systemDevice.extraDataParametersManager.GetAttribute(COMPARE_MODE);
                isCommandPanelActive = systemDevice.extraDataParametersManager.GetAttribute(COMMAN_ACTIVE_STATE);
                isControlPanelActive = systemDevice.extraDataParametersManager.GetAttribute(CONTROL_ACTIVE_STATE);
                // Direct casts throw InvalidCastException if the attribute at this path has
                // another type, unlike the "as" cast used for the owner.
                scopeState = (Int32EnumAttribute)systemDevice.extraDataParametersManager.GetAttribute(SCOPE_STATE);
                memoInProgress = systemDevice.extraDataParametersManager.GetAttribute(MEMO_IN_PROGRESS);
                highPowerSupply = systemDevice.extraDataParametersManager.GetAttribute(HIGH_POWER_SUPPLY);
                motorRunning = systemDevice.extraDataParametersManager.GetAttribute(MOTOR_RUNNING);
                currentInjection = systemDevice.extraDataParametersManager.GetAttribute(CURRENT_INJECTION);
                runningForward = systemDevice.extraDataParametersManager.GetAttribute(RUNNING_FORWARD);
                inFault = systemDevice.extraDataParametersManager.GetAttribute(IN_FAULT);
                faultDetails = (UInt16Attribute)systemDevice.extraDataParametersManager.GetAttribute(FAULT_DETAILS);
                faultResetAllowed = systemDevice.extraDataParametersManager.GetAttribute(FAULT_RESET_ALLOWED);
                deviceControledByAnotherPS3 = systemDevice.extraDataParametersManager.GetAttribute(DEVICE_CONTROLED_BY_ANOTHER_PS3);
                deviceControledByPS3 = systemDevice.extraDataParametersManager.GetAttribute(DEVICE_CONTROLED_BY_PS3);
                localModeForced = systemDevice.extraDataParametersManager.GetAttribute(LOCAL_MODE_FORCED);
                readyForGatingRequest = systemDevice.extraDataParametersManager.GetAttribute(READY_FOR_GATING_REQUEST);
                notReadyForGatingRequest_DisableVolta = systemDevice.extraDataParametersManager.GetAttribute(DISABLE_VOLTA);
                notReadyForGatingRequest_DCStop = systemDevice.extraDataParametersManager.GetAttribute(DC_STOP);
                notReadyForGatingRequest_FastStop = systemDevice.extraDataParametersManager.GetAttribute(FAST_STOP);
                notReadyForGatingRequest_PowerRemoval = systemDevice.extraDataParametersManager.GetAttribute(POWER_REMOVAL);
                velocity = (Int16Attribute)systemDevice.extraDataParametersManager.GetAttribute(VELOCITY);
                localStop = systemDevice.extraDataParametersManager.GetAttribute(LOCAL_STOP);
                forcedLocal = systemDevice.extraDataParametersManager.GetAttribute(FORCED_LOCAL);
                forceRun = systemDevice.extraDataParametersManager.GetAttribute(FORCE_RUN);
                autotuneRunning = systemDevice.extraDataParametersManager.GetAttribute(AUTOTUNE_RUNNING);
            }

            return base.BeforeExecute();
        }

        /// <summary>
        /// Executes the service just before effective service lifecycle.
        /// </summary>
        /// <param name="arguments">The service execution arguments.</param>
        /// <returns>
        /// service Result
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Any argument shape that fails the checks below falls through as accepted, so
            // malformed requests are never refused here.
            ServiceResult result = ServiceResult.ServiceAccepted;
            // Called here as well so the attribute fields are resolved even when the framework
            // runs DoExecute without first calling BeforeExecute; the null check makes the second
            // call cheap.
            this.BeforeExecute();
            // We first check arguments are valid
            if (arguments != null && arguments.Length > 0 && arguments[0] is string)
            {
                // We pick or service Id
                string serviceId = (string)arguments[0];

                // The second argument, when present, must be an object array; any other type makes
                // this cast throw.
                object[] serviceParameters = null;
                if (arguments.Length > 1)
                {
                    serviceParameters = (object[])arguments[1];
                }
                // then we check that a true service Id exists
                if (!string.IsNullOrEmpty(serviceId))
                {
                    // We check if the servic eshould be accepted
                    if (this.kernel.ServicesManager.SynchronousServiceRegistered(serviceId) || this.kernel.ServicesManager.SynchronousServiceRegistered(serviceId, this.systemDevice) || this.kernel.ServicesManager.AsynchronousServiceRegistered(serviceId))
                    {
                        // if yes we check if we can execute the service depending on
                        // the drive status and service id
                        if (authorizationsServicesTable.ContainsKey(serviceId))
                        {
                            result = authorizationsServicesTable[serviceId](serviceId, serviceParameters);
                        }
                        else
                        {
                            result = this.IsAuthorizedService(serviceId, serviceParameters);
                        }
                    }
                }
            }

            //Continue execute for monObservators and others
            return new object[] { true, result };
        }

        /// <summary>
        /// Customized Service Authorization.
        /// </summary>
        /// <param name="serviceId">serviceId.</param>
        /// <param name="addCustomizedServiceAuthorization">addCustomizedServiceAuthorization.</param>
        protected void AddCustomizedServiceAutorization(string serviceId, AddCustomizedServiceAutorization addCustomizedServiceAuthorization)
        {
            // The first registration for an id wins; later registrations for the same id are
            // silently ignored.
            if (!authorizationsServicesTable.ContainsKey(serviceId))
            {
                authorizationsServicesTable.Add(serviceId, addCustomizedServiceAuthorization);
            }
        }

        /// <summary>
        /// Determines whether the service the authorized.
        /// </summary>
        /// <param name="serviceId">The service.</param>
        /// <param name="serviceArgs">The service arguments.</param>
        /// <returns>service result</returns>
        protected virtual ServiceResult IsAuthorizedService(string serviceId, object[] serviceArgs)
        {
            // Any id not named in the switch is accepted without checks.
            ServiceResult result = ServiceResult.ServiceAccepted;

            switch (serviceId)
            {
                case "Disconnect":
                    // Uses connectedAtt without a null check, unlike the scope test below; a
                    // missing connection-status attribute throws here.
                    if (connectedAtt.AsString() == "ONLINE")
                    {
                                // Either panel active is enough to refuse; the user sees a warning
                                // dialog before the rejection.
                                if (isCommandPanelActive.AsBoolean() || isControlPanelActive.AsBoolean())
                                {
                                    // If a command or control panel is active then the system prevents disconnection
                                    this.systemDevice.functionManager.DisplayMessageDialogBox(
                                        new MsgConf(MsgIco.ICO_WARNING, MsgStyle.None, MsgBt.ButtonOk, Resources.DISCONNECT_REFUSED_DURING_COMMAND_ACTIVE_TITLE),
                                        new List<string>() { Resources.DISCONNECT_REFUSED_DURING_COMMAND_ACTIVE_MESSAGE });

                                    result = ServiceResult.ServiceRejected;
                                }
                                else
                                {
                                    result = ServiceResult.ServiceAccepted;
                                }
                    }

                    // If scope acquitision is running then error system prevent disconnection
                    if (result == ServiceResult.ServiceAccepted && connectedAtt != null && connectedAtt.AsString() == "ONLINE" && scopeState != null && (scopeState.AsString() == "TRIGGERING" || scopeState.AsString() == "READY"))
                    {
                        this.systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.ICO_ERROR, MsgStyle.None, MsgBt.ButtonOk, Resources.DISCONNECT_REFUSED_DURING_SCOPE_ACQUISITION_TITLE), new List<string>() { Resources.DISCONNECT_REFUSED_DURING_SCOPE_ACQUISITION_MESSAGE });
                        result = ServiceResult.ServiceRejected;
                    }

                    break;

                case "Connect":
                    {
                        // Connect succeeds only if the danger screen is skipped or confirmed;
                        // closing it otherwise rejects the connection.
                        result = this.DisplayFirstActivationDangerScreen(serviceId) ? ServiceResult.ServiceAccepted : ServiceResult.ServiceRejected;
                    }

                    break;

                case "Upload":
                case "Download":

                    // The first time an upload or download is done, a power element danger screen is displayed
                    if (!this.DisplayFirstActivationDangerScreen(serviceId))
                    {
                        // The waiting caller is told the transfer finished, so it is not left
                        // pending after the refusal.
                        this.NotifyUploadOrDownloadCancelled(serviceId, serviceArgs);
                        // In the PS3FDT context the refusal is reported as a cancellation;
                        // elsewhere it is a rejection.
                        result = this.systemDevice.IsPS3FDT() ? ServiceResult.ServiceCanceled : ServiceResult.ServiceRejected;
                    }
                    else
                    {
                        result = ServiceResult.ServiceAccepted;
                    }

                    break;

                default:
                    {
                        result = ServiceResult.ServiceAccepted;
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Dsplays the firstactivationdangerscreen.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        /// <returns></returns>
        protected bool DisplayFirstActivationDangerScreen(string serviceId)
        {
            // Defaults to refusal, so a first-time request for any id other than Upload, Download
            // or Connect returns false.
            bool result = false;
            // We check the first activation of the device
            if (this.isFirstWarning)
            {
                // if yes we actvate the display of the warning notice
                if (serviceId == "Upload" || serviceId == "Download" || serviceId == "Connect")
                {
                    // In download-compare mode the danger screen is skipped and the request
                    // accepted, but isFirstWarning stays true, so the screen still appears on the
                    // next normal request.
                    if (compareModeAtt != null && "DOWNLOAD_COMPARE".Equals(compareModeAtt.AsString()))
                    {
                        result = true;
                    }
                    else
                    {
                        // We display the warning notice until the user validates
                        object[] answers = this.systemDevice.functionManager.DisplayComplexDialogBoxNoBorder("SafetyPopup.FirstActivationDangerScreen");
                        // Only an explicit OK answer accepts; a null answer or any other button
                        // refuses and leaves the warning armed for the next attempt.
                        if (answers != null && ((int)answers[0]) == (int)global::System.Windows.Forms.DialogResult.OK)
                        {
                            // We define the serviceAccepted result answer
                            result = true;
                            // Cleared only after confirmation, so the screen is shown at most once
                            // per service instance once confirmed.
                            this.isFirstWarning = false;
                        }
                    }
                }
            }
            else
            {
                // No danger screen is diplayed and we define the serviceAccepted
                // result answer
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Notifies that an upload or download was cancelled.
        /// </summary>
        /// <param name="serviced">The service id.</param>
        /// <param name="serviceArgs">The service arguments.</param>
        protected void NotifyUploadOrDownloadCancelled(string serviced, object[] serviceArgs)
        {
            
            // The invoke id must be the first service argument; a null array or a non-string first
            // element throws here.
            var invokeId = (string)serviceArgs[0];
            string type, eventName;
            var message = new global::System.Text.StringBuilder();
            var xmlWriter = Writing.CreateXmlWriter(true, true, message);

            if (serviced == "Upload")
            {
                type = "UploadFinished";
                eventName = "OnUploadFinished";
            }
            else if (serviced == "Download")
            {
                type = "DownloadFinished";
                eventName = "OnDownloadFinished";
            }
            else
            {
                // Only Upload and Download have a finished event; any other id is a caller error.
                throw new Exception("CheckIsServiceAuthorized notification unknown");
            }

            Writing.StartBuffer(xmlWriter, type, null);
            xmlWriter.WriteAttributeString("invokeId", invokeId);
            if (this.systemDevice.IsPS3FDT())
            {
                // In the PS3FDT context the finish is reported as unsuccessful, matching the
                // cancel result returned above; elsewhere it is reported as successful.
                xmlWriter.WriteAttributeString("success", false.ToString());
            }
            else
            {
                xmlWriter.WriteAttributeString("success", true.ToString());
            }
            Writing.CloseBuffer(xmlWriter);

            // Raised as the normal finished event so listeners waiting for the transfer to end are
            // released.
            this.systemDevice.Kernel.ServicesManager.NotifyEvent(eventName, message.ToString());
        }
    }
}
