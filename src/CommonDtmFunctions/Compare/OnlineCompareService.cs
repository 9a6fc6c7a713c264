/*
 * Runs an online compare by leaving editing mode for the run, pausing the connection timer and
 * launching the system device's refresh-configuration service, then blocking until that service
 * reports back. BeforeRun finds the editing-mode attribute in the system device's extra data
 * parameters and sets it false unless the continue-in-lock-mode flag is present and true. OnRun
 * starts the refresh only when a protocol is active and the synchronized attribute reads "YES";
 * otherwise it sets editing mode back to true and reports an error.
 * NotifyAsynchronousServiceExecutionFinished re-enables the refresh function, restores editing
 * mode and releases the event OnRun waits on, so the methods share connectFinishedEvent and
 * editingMode.
 */
using System;
using System.Threading;
using ArchitectureLayer.Services;
using CommonDtmFunctions.Properties;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using CommonDtmShared.Common;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.Compare
{
    public class OnlineCompareService : AsynchronousServiceSingle, IAsynchronousServiceLauncher
    {

        /// <summary>
        /// Service ID of the Service implemented in this class.
        /// </summary>
        private const string SERVICE_ID = "OnlineRefreshCompareService";

        /// <summary>
        /// Identifier of the asynchronous service launched in OnRun; the completion callback acts
        /// only when its serviceId equals this value.
        /// </summary>
        private const string REFRESH_CONFIGURATION_SERVICE_ID = "RefreshConfigurationSystem";
        
        private const string EDITING_MODE_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";

        private const string PARAM_SERVICE_ID = "ParametersManagerServices";
        /// <summary>
        /// The synchronized attribute must hold exactly this string for OnRun to start the compare;
        /// any other value, including another letter case, is rejected.
        /// </summary>
        private const string SYNCHRO_ON = "YES";
        private const string SYNCHRONIZED_PARAM_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private const string REFRESH_FUN_ID = "RefreshConfiguration";
        private const string ONLINE_COMPARE_SERVICE_ID = "OnlineCompare";
        /// <summary>
        /// Read again on each BeforeRun; when the attribute is missing or false, editing mode is
        /// forced off for the run.
        /// </summary>
        private const string CONTINUE_IN_LOCKMODE = "MDL#Environment|CFG#ProtectionStates|PRM#ContinueInLockMode|ATB#value";

        /// <summary>
        /// Reference of the systemDevice which aggregates this service.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Created unset in OnRun just before the launch and set by the completion callback, which
        /// releases the waiting OnRun thread.
        /// </summary>
        private ManualResetEvent connectFinishedEvent;
        /// <summary>
        /// Kept after the first successful lookup, so later runs skip the lookup in BeforeRun.
        /// </summary>
        private IAttribute editingMode;

        private IAttribute continueInLockMode;

        public OnlineCompareService(IServiceOwner serviceOwner) : base(SERVICE_ID, serviceOwner) 
        {
            DeviceBrick deviceBrick = (DeviceBrick)serviceOwner;
            // The owner must be a DeviceBrick whose root device is a SystemDeviceBrick, or these
            // casts throw.
            this.systemDevice = (SystemDeviceBrick)deviceBrick.GetRootDevice();
        }

        public override bool BeforeRun(params object[] arguments)
        {
            bool result = true;
            //Editing Mode False
            if (editingMode == null)
            {
                this.editingMode = this.systemDevice.ExtraDataParametersManager.GetAttribute(EDITING_MODE_PARAM_PATH);
            }
            // A false return reports the failed lookup, but the remaining steps below still run.
            if (editingMode == null)
            {
                result = false;
            }
            continueInLockMode = this.systemDevice.ExtraDataParametersManager.GetAttribute(CONTINUE_IN_LOCKMODE);
            if (continueInLockMode != null)
            {
                if (!continueInLockMode.AsBoolean())
                {
                    editingMode.ChangeFrom(this, false);
                }
            }
            else
            {
                editingMode.ChangeFrom(this, false);
            }
            // The stop request is sent only when the parameters service is registered, with false
            // passed along in the argument array.
            if (this.systemDevice != null && this.systemDevice.SynchronousServiceExists(PARAM_SERVICE_ID)) 
            {
                // Stops the connection timer to avoid refresh during the online service execution
                object[] param = new object[] { PMServicesType.StopConnectionTimer, false };
                this.systemDevice.ExecuteSynchronousDeviceService(PARAM_SERVICE_ID, param);
            }
            return result;
        }

        protected override void OnRun(params object[] arguments)
        {
            if (this.systemDevice.ProtocolManager.GetActiveProtocol() != null)
            {
                // Plain string equality, so the value must match "YES" exactly.
                if (this.systemDevice.extraDataParametersManager.GetAttribute(SYNCHRONIZED_PARAM_PATH).AsString() == SYNCHRO_ON)
                {
                    // Disables the refresh configuration menu
                    this.systemDevice.functionManager.DisableFunctions(new string[] { REFRESH_FUN_ID });

                    // Launch asynchronous service for connecting
                    this.connectFinishedEvent = new ManualResetEvent(false);
                    // The wait happens only when the launch returns true; this service passes
                    // itself as launcher so the callback below is invoked, and "OnlineCompare" is
                    // the argument given to the refresh service.
                    if (this.systemDevice.ExecuteAsynchronousDeviceService(REFRESH_CONFIGURATION_SERVICE_ID,
                        this, ONLINE_COMPARE_SERVICE_ID))
                    {
                        // Wait for the connection result
                        this.connectFinishedEvent.WaitOne();
                    }
                }
                else
                {
                    // Restores editing mode, which BeforeRun may have turned off, before reporting
                    // that the device is not synchronized.
                    if (editingMode != null)
                    {
                        editingMode.ChangeFrom(this, true);
                    }
                    this.kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.Error, Resource.SUPPORTED_ONLY_IN_SYNCHRONIZED);
                }
            }
            else
            {
                // Same restore when no protocol is active, followed by the offline error.
                if (editingMode != null)
                {
                    editingMode.ChangeFrom(this, true);
                }
                this.kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.Error, Resource.DTM_IS_OFFLINE);
            }
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Reports success whether or not the run was interrupted.
            return new object[] { true };
        }

        /// <summary>
        /// Refresh Configuration is finished
        /// </summary>
        /// <param name="serviceId">The asynchronous service identifier.</param>
        /// <param name="owner">The <see cref="IServiceOwner"/> which executes the asynchronous service.</param>
        /// <param name="result">The result of asynchronous service.</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Callbacks for other service identifiers are ignored and do not release the wait.
            if (!string.IsNullOrEmpty(serviceId) && serviceId.Equals(REFRESH_CONFIGURATION_SERVICE_ID))
            {
                // Enables the refresh configuration menu
                this.systemDevice.functionManager.EnableFunctions(new string[] { REFRESH_FUN_ID });
                if (editingMode != null)
                {
                    editingMode.ChangeFrom(this, true);
                }
                // Set last, after the function is re-enabled and editing mode restored, so OnRun
                // resumes only once that state is back.
                this.connectFinishedEvent.Set();
            }
        }
    }
}
