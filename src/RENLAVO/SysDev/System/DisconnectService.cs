namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Device;
    using RENLAVO.SysDev.Properties;
    using ParametersManager.Valorizations.Attributes;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;

    /// <summary>
    /// Service to disconnect the SD.
    /// </summary>
    [DefaultService(false)]
    internal class DisconnectService : FunctionService, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Delegate method for stopping an asynchronous service.
        /// </summary>
        /// <param name="serviceId">Service ID.</param>
        /// <returns>True when the service is finished.</returns>
        private delegate bool StopService(string serviceId);

        /// <summary>
        /// The system device.
        /// </summary>
        private readonly SystemDeviceBrick systemDevice;

        /// <summary>
        /// Asynchronous States Synchronisation service id.
        /// </summary>
        private const string STATES_SYNCHRO_SERVICE_ID = "StatesSynchro";

        /// <summary>
        /// Asynchronous Monitoring Synchronisation service id.
        /// </summary>
        private const string MONITORING_SYNCHRO_SERVICE_ID = "Monitoring";

        /// <summary>
        /// Asynchronous Command Synchronisation service id.
        /// </summary>
        private const string COMMAND_SYNCHRO_SERVICE_ID = "CommandSynchroService";

        /// <summary>
        /// Asynchronous Scop Synchronisation service id.
        /// </summary>
        private const string SCOPE_SYNCHRO_SERVICE_ID = "ScopeSynchroService";

        /// <summary>
        /// Asynchronous drive presence check service id.
        /// </summary>
        private const string CHECK_FOR_DRIVE_PRESENCE_SERVICE_ID = "CheckForDrivePresence";

        /// <summary>
        /// Attribute path for the synchronised boolean data value.
        /// </summary>
        private const string SYNCHRO_ATT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        /// <summary>
        /// Attribute value for Synchro on.
        /// </summary>
        private const string SYNCHRO_ON = "YES";

        /// <summary>
        /// Attribute value for Synchro off.
        /// </summary>
        private const string SYNCHRO_OFF = "NO";

        /// <summary>
        /// Boolean Attribute for synchonise ON or OFF
        /// </summary>
        private IAttribute syncrhroAtt;

        /// <summary>
        /// Synchornisastion finished event.
        /// </summary>
        private ManualResetEvent synchroFinished;

        /// <summary>
        /// Boolean indicating if all the asynchronous services have terminated (printing services too).
        /// </summary>
        private bool servicesEnded;

        /// <summary>
        /// StopWatch time measurer.
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// Time elapsed.
        /// </summary>
        private long elapsedTime;

        /// <summary>
        /// Flag for the support of the scope in order to take it into account in the case of the workbench for example.
        /// </summary>
        private bool scopeSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectService"/> class.
        /// </summary>
        /// <param name="serviceOwner">Service owner.</param>
        public DisconnectService(SystemDeviceBrick serviceOwner)
            : base("SystemFunctions", "Disconnect", serviceOwner)
        {
            systemDevice = serviceOwner;
            // Stays false unless a synchronized disconnect has stopped its services, and AfterRun
            // reports this value.
            servicesEnded = false;
        }

        /// <summary>
        /// This method is invoked before the execution of the ExecuteFunction method.
        /// </summary>
        /// <param name="arguments">An array of the parameters.</param>
        public override bool BeforeRun(params object[] arguments)
        {
            // A fresh unsignalled event for each run, so a signal from an earlier disconnect
            // cannot satisfy this one.
            synchroFinished = new ManualResetEvent(false);
            syncrhroAtt = systemDevice.extraDataParametersManager.GetAttribute(SYNCHRO_ATT_PATH);
            return true;
        }

        /// <summary>
        /// This method is invoked after the execution of the ExecuteFunction method.
        /// </summary>
        /// <param name="interupted">The value of the flag indicating if the ExecuteFunction method was interupted.</param>
        /// <param name="arguments">An array of the parameters previously passed to the ExecuteFunction method.</param>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { servicesEnded };
        }
        
        /// <summary>
        /// This method co-manages all synchronous operations when execution is requested through the execution of the function immaterial Service Manager.
        /// </summary>
        /// <returns>Returns the result of the execution. True when the service is finished.</returns>
        protected override bool ExecuteFunction()
        {
            // set time measuring
            stopwatch = Stopwatch.StartNew();

            // The wait for the synchronized flag to turn NO is capped at 30000 ms. When it times
            // out the method goes on and still marks the services as ended.
            const int WAIT_BEFORE_DEVICE_PART_CLEARANCE = 30000;

            StringAttribute statusBar = this.systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#DTMStatusBar|PRM#CurrentOperation_Area|ATB#label.Text") as StringAttribute;

            if (statusBar != null)
            {
                statusBar.ChangeFromString(this, Resources.MESSAGE_DISCONNECTING);
            }

            // used to control the bandwidth of the services to stop
            syncrhroAtt.ValueChanged += new IAttributeValueChangedHandler(this.syncrhroAtt_ValueChanged);
            // The value before stopping is kept because the flag changes during the stop. This
            // saved value decides whether timing is reported below.
            string oldSynchroValue = syncrhroAtt.AsString();
            if (oldSynchroValue == SYNCHRO_ON)
            {
                ManualResetEvent statesManualEvent = new ManualResetEvent(false);
                ManualResetEvent monitoringManualEvent = new ManualResetEvent(false);
                ManualResetEvent commandManualEvent = new ManualResetEvent(false);
                ManualResetEvent scopeManualEvent = new ManualResetEvent(false);
                ManualResetEvent drivePresenceManualEvent = new ManualResetEvent(false);

                List<EventWaitHandle> list = new List<EventWaitHandle>();

                // Only running services are stopped and added to the wait list, since a service
                // that is not running would never signal its event.
                if (systemDevice.IsServiceRunning(STATES_SYNCHRO_SERVICE_ID))
                {
                    list.Add(statesManualEvent);
                    systemDevice.StopAsynchronousDeviceService(STATES_SYNCHRO_SERVICE_ID, statesManualEvent);
                }

                if (systemDevice.IsServiceRunning(MONITORING_SYNCHRO_SERVICE_ID))
                {
                    list.Add(monitoringManualEvent);
                    systemDevice.StopAsynchronousDeviceService(MONITORING_SYNCHRO_SERVICE_ID, monitoringManualEvent);
                }

                if (systemDevice.IsServiceRunning(COMMAND_SYNCHRO_SERVICE_ID))
                {
                    list.Add(commandManualEvent);
                    systemDevice.StopAsynchronousDeviceService(COMMAND_SYNCHRO_SERVICE_ID, commandManualEvent);
                }

                if (systemDevice.IsServiceRunning(CHECK_FOR_DRIVE_PRESENCE_SERVICE_ID))
                {
                    list.Add(drivePresenceManualEvent);                    
                    systemDevice.StopAsynchronousDeviceService(CHECK_FOR_DRIVE_PRESENCE_SERVICE_ID, drivePresenceManualEvent);
                }

                // The scope service is stopped only when this device or any sub-device supports a
                // scope.
                scopeSupported = CheckIfScopeSupported(this.systemDevice);
                if (scopeSupported && systemDevice.IsServiceRunning(SCOPE_SYNCHRO_SERVICE_ID))
                {
                    list.Add(scopeManualEvent);
                    systemDevice.StopAsynchronousDeviceService(SCOPE_SYNCHRO_SERVICE_ID, scopeManualEvent);
                }
                
                // WaitAll is called only with a non-empty list because it rejects an empty array.
                // It has no timeout, so a service that never signals blocks here.
                if (list.Count > 0)
                {
                    WaitHandle[] handles = list.ToArray();
                        WaitHandle.WaitAll(handles);
                }

                bool signalReceived = false;
                lock (synchroFinished)
                {
                    // wait for synchronization operation to stop
                    signalReceived = synchroFinished.WaitOne(WAIT_BEFORE_DEVICE_PART_CLEARANCE, false);
                }

                servicesEnded = true;
            }

            if (statusBar != null)
            {
                statusBar.ChangeFromString(this, string.Empty);
            }

            // The handler is detached on every path so later flag changes do not reach this
            // service.
            syncrhroAtt.ValueChanged -= new IAttributeValueChangedHandler(this.syncrhroAtt_ValueChanged);

            if (oldSynchroValue == SYNCHRO_ON)
            {
                // set time measuring
                stopwatch.Stop();
                elapsedTime = stopwatch.ElapsedMilliseconds;
                stopwatch.Reset();

                if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                {
                    systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "DisconnectTime", elapsedTime });
                }
            }

            return true;
        }

        /// <summary>
        /// Check if scope is supported.
        /// </summary>
        /// <param name="deviceBrick">Device brick.</param>
        /// <returns>True if the scope is supported.</returns>
        private bool CheckIfScopeSupported(IDeviceBrick deviceBrick)
        {
            // Searches this device and then its sub-devices depth-first, returning true at the
            // first one that supports a scope.
            this.scopeSupported = deviceBrick.ScopeSupported;
            if (!scopeSupported)
            {
                foreach (KeyValuePair<string, IDeviceBrick> kvp in deviceBrick.SubDevices)
                {
                    if (CheckIfScopeSupported(kvp.Value))
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return scopeSupported;
        }

        /// <summary>
        /// Event treatment for the Synchronized boolean attribute change event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="attribute">The attribute provoking the event.</param>
        private void syncrhroAtt_ValueChanged(object sender, IAttribute attribute)
        {
            // get the new value of the attribute
            string newSynchroValue = attribute.AsString();
            // Only the transition to NO releases the wait in ExecuteFunction; other values are
            // ignored.
            if (newSynchroValue == SYNCHRO_OFF)
            {
                // notify the service
                synchroFinished.Set();
            }
        }

        /// <summary>
        /// Notify the end of the asynchronous service.
        /// </summary>
        /// <param name="serviceId">Service ID.</param>
        /// <param name="owner">Owner of the service.</param>
        /// <param name="result">Result of the service.</param>
        void IAsynchronousServiceLauncher.NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
        }
    }
}
