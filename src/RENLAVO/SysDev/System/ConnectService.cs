namespace RENLAVO.SysDev.System
{
    using ArchitectureLayer.Architecture.Attributes;
    using ArchitectureLayer.Services;
    using DD.ProtMgr.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using RENLAVO.SysDev.Architecture;
    using RENLAVO.SysDev.Device;

    /// <summary>
    /// The "Connect" function of the system device (SystemFunctions): goes online with the
    /// protocols manager's protocol, runs the system "BeforeConnectedMode" service (the drive opens
    /// its session there), marks the system synchronized, and starts the heartbeat
    /// ("DTSHeartBeat"), the states synchronization ("StatesSynchro") and the monitoring ("Monitoring"). When the states
    /// synchronization ends (Disconnect stops it, or the link is lost) the heartbeat and the monitoring stop, the
    /// system "AfterConnectedMode" service runs (the drive closes its session), the protocol is
    /// released and Synchronized turns back to NO, which is what DisconnectService waits for.
    /// </summary>
    [DefaultService(false)]
    internal class ConnectService : FunctionService, IAsynchronousServiceLauncher
    {
        private const string SERVICE_ID = "Connect";
        private const string BEFORE_CONNECTED_MODE_SERVICE_ID = "BeforeConnectedMode";
        private const string AFTER_CONNECTED_MODE_SERVICE_ID = "AfterConnectedMode";
        private const string STATES_SYNCHRO_SERVICE_ID = "StatesSynchro";
        private const string MONITORING_SERVICE_ID = "Monitoring";
        private const string HEARTBEAT_SERVICE_ID = "DTSHeartBeat";
        private const string DISCONNECT_FUNCTION_ID = "Disconnect";

        private const string SYNCHRO_ATT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SYNCHRO_SHORT_ATT_PATH = "MDL#Environment|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string DTM_SYNCHRO_ATT_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value";
        private const string SYNCHRO_ON = "YES";
        private const string SYNCHRO_OFF = "NO";

        private readonly SystemDeviceBrick systemDevice;
        private readonly object sync = new object();
        private bool online;

        public ConnectService(SystemDeviceBrick serviceOwner)
            : base("SystemFunctions", SERVICE_ID, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        /// <summary>True between a successful connect and the end of the states synchronization.</summary>
        public bool IsOnline
        {
            get
            {
                lock (sync)
                {
                    return online;
                }
            }
        }

        protected override bool ExecuteFunction()
        {
            lock (sync)
            {
                if (online)
                {
                    return true;
                }
            }

            ProtocolsManagerBrick protocolsManager = systemDevice.ProtocolsManager as ProtocolsManagerBrick;
            if (protocolsManager != null && protocolsManager.GetActiveProtocol() == null && protocolsManager.Protocols.Count > 0)
            {
                // The first registered protocol is the device's protocol (DTS); a refused physical
                // connection leaves no active protocol, which BeforeConnectedMode reports.
                if (!protocolsManager.ActivateProtocol(protocolsManager.Protocols[0].Id))
                {
                    kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR,
                        "Connect: the device does not answer (" + protocolsManager.Protocols[0].Id + ").");
                }
            }

            bool connected = false;
            if (systemDevice.SynchronousServiceExists(BEFORE_CONNECTED_MODE_SERVICE_ID))
            {
                try
                {
                    object[] before = systemDevice.ExecuteSynchronousDeviceService(BEFORE_CONNECTED_MODE_SERVICE_ID, new object[0]);
                    connected = before != null && before.Length > 0 && before[0] is bool && (bool)before[0];
                }
                catch (global::System.Exception exception)
                {
                    kernel.ServicesManager.NotifyError(ArchitectureLayer.Services.ErrorLevel.ERROR, "Connect: " + BEFORE_CONNECTED_MODE_SERVICE_ID + " failed: " + exception.Message);
                }
            }

            if (!connected)
            {
                if (protocolsManager != null)
                {
                    protocolsManager.ReleaseProtocol();
                }
                SetSynchronized(false);
                return false;
            }

            lock (sync)
            {
                online = true;
            }
            SetSynchronized(true);
            SetMenuState(true);

            if (systemDevice.AsynchronousServiceExists(HEARTBEAT_SERVICE_ID))
            {
                systemDevice.ExecuteAsynchronousDeviceService(HEARTBEAT_SERVICE_ID, this, new object[0]);
            }
            if (!systemDevice.AsynchronousServiceExists(STATES_SYNCHRO_SERVICE_ID)
                || !systemDevice.ExecuteAsynchronousDeviceService(STATES_SYNCHRO_SERVICE_ID, this, new object[0]))
            {
                // Without the states synchronization nothing would end the connected mode: end it now.
                GoOffline();
                return false;
            }
            if (systemDevice.AsynchronousServiceExists(MONITORING_SERVICE_ID))
            {
                systemDevice.ExecuteAsynchronousDeviceService(MONITORING_SERVICE_ID, this, new object[0]);
            }
            return true;
        }

        /// <summary>Ends the connected mode (once): heartbeat off, AfterConnectedMode, protocol released, Synchronized NO.</summary>
        private void GoOffline()
        {
            lock (sync)
            {
                if (!online)
                {
                    return;
                }
                online = false;
            }
            foreach (string loop in new[] { HEARTBEAT_SERVICE_ID, MONITORING_SERVICE_ID })
            {
                if (systemDevice.IsServiceRunning(loop))
                {
                    systemDevice.StopAsynchronousDeviceService(loop);
                }
            }
            try
            {
                if (systemDevice.SynchronousServiceExists(AFTER_CONNECTED_MODE_SERVICE_ID))
                {
                    systemDevice.ExecuteSynchronousDeviceService(AFTER_CONNECTED_MODE_SERVICE_ID, new object[0]);
                }
            }
            finally
            {
                ProtocolsManagerBrick protocolsManager = systemDevice.ProtocolsManager as ProtocolsManagerBrick;
                if (protocolsManager != null)
                {
                    protocolsManager.ReleaseProtocol();
                }
                SetSynchronized(false);
                SetMenuState(false);
            }
        }

        /// <summary>Online: Connect off, Disconnect on; offline the other way round.</summary>
        private void SetMenuState(bool connected)
        {
            DD.FM.Architecture.FunctionsManagerBrick functions = systemDevice.functionManager;
            if (functions == null)
            {
                return;
            }
            if (connected)
            {
                functions.DisableFunctions(SERVICE_ID);
                functions.EnableFunctions(DISCONNECT_FUNCTION_ID);
            }
            else
            {
                functions.EnableFunctions(SERVICE_ID);
                functions.DisableFunctions(DISCONNECT_FUNCTION_ID);
            }
        }

        private void SetSynchronized(bool synchronized)
        {
            string value = synchronized ? SYNCHRO_ON : SYNCHRO_OFF;
            // DtmSynchronized (project against drive configuration) is set by the device services while online.
            foreach (string path in synchronized ? new string[] { SYNCHRO_SHORT_ATT_PATH, SYNCHRO_ATT_PATH } : new string[] { SYNCHRO_SHORT_ATT_PATH, DTM_SYNCHRO_ATT_PATH, SYNCHRO_ATT_PATH })
            {
                string pathValue = path == DTM_SYNCHRO_ATT_PATH ? "NOCON" : value;
                IAttribute attribute = systemDevice.ExtraDataParametersManager != null
                    ? systemDevice.ExtraDataParametersManager.GetAttribute(path)
                    : null;
                if (attribute != null && attribute.AsString() != pathValue)
                {
                    attribute.ChangeFromString(this, pathValue, true);
                }
            }
        }

        void IAsynchronousServiceLauncher.NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            if (serviceId == STATES_SYNCHRO_SERVICE_ID)
            {
                GoOffline();
            }
        }
    }
}
