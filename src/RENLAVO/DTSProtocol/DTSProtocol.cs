/*
 * Implements the DTS protocol layer. Its constructor registers every DTS request, including the
 * file-transfer requests, which all share one FMP FileManager built around this instance, and sets
 * the requester identity that request encoders read back. Connect and Disconnect keep a reference
 * count, so only the last Disconnect closes the default connection of the physical protocol at the
 * bottom of the SubProtocol chain. The session id and SessionOpen flag are plain state set from
 * outside and read by request encoders. A heartbeat asynchronous service runs through the kernel's
 * services manager, and a shared timeout flag on the protocols manager lets long retry loops, such
 * as FileManager's, stop early.
 */
using System;

using ArchitectureLayer.Architecture;
using DD.ProtMgr.Communication;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;

using RENLAVO.DTSProtocol.src;

namespace RENLAVO.DTSProtocol
{
    public class DTSProtocol : Protocol, IServiceOwner, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Backing field for RequesterId. The heartbeat and MSMonitor encoders pass it into every
        /// frame they build.
        /// </summary>
        private DriveTransportServices.DriveTransportTypes.Requester _requesterId;

        private object[] ConnectResult;

        /// <summary>
        /// Protocol identification.
        /// </summary>
        private const string PROTOCOL_ID = "DTS";

        /// <summary>
        /// Number of Connect calls not yet matched by a Disconnect. It is a long, so it does not
        /// wrap around in practice.
        /// </summary>
        private long ConnectCounter = 0;

        private FMP.Manager.FileManager fileManager;

        /// <summary>
        /// Creates a new instance of the DTSProtocol class.
        /// </summary>
        public DTSProtocol(IKernel kernel, ProtocolsManagerBrick protocolManager)
            : base(PROTOCOL_ID, kernel, protocolManager)
        {
            // Runs before RequesterId and servicesManager are assigned, so request constructors
            // called from here must not rely on either of them yet.
            RegisterBaseRequests();
            RequesterId = new DriveTransportServices.DriveTransportTypes.Requester() { accessLevel = 0, deviceType = 1, familyType = 1 };
            servicesManager = kernel.ServicesManager;
        }
        /// <summary>
        /// Connect only counts users and does not open anything. For example, two calls leave
        /// ConnectCounter at 2, and each call returns the new count.
        /// </summary>
        public override object[] Connect(params object[] arguments)
        {
            ConnectCounter++;
            System.Diagnostics.Trace.WriteLine("DTS::Connect()::ConnectCounter= " + ConnectCounter);
            return new object[] { ConnectCounter };

        }

        /// <summary>
        /// Walks SubProtocol down to its deepest protocol. While more than one user remains,
        /// Disconnect only decrements the count. With 2, the first call returns 1 and the
        /// connection stays open. The next call brings the count to 0 and closes the physical
        /// default connection.
        /// </summary>
        public override object[] Disconnect(params object[] arguments)
        {
            if (SubProtocol != null)
            {
                Protocol last = SubProtocol;
                while (last.SubProtocol != null)
                {
                    last = last.SubProtocol;
                }

                PhysicalProtocol physical = last as PhysicalProtocol;

                // Counts above one are decremented even when the deepest protocol is not a
                // PhysicalProtocol.
                if(ConnectCounter>1)
                {
                    ConnectCounter--;
                    System.Diagnostics.Trace.WriteLine("DTS::Disconnect()::ConnectCounter= " + ConnectCounter);
                    return new object[] { ConnectCounter };
                }
                else
                    if (physical != null)
                    {
                        ConnectCounter--;
                        // Clamping to 0 means an extra Disconnect with a count of 0 still closes
                        // the connection, and the count does not go negative.
                        if (ConnectCounter <= 0)
                        {
                            physical.CloseDefaultConnection();
                            ConnectCounter = 0;
                        }
                        System.Diagnostics.Trace.WriteLine("DTS::Disconnect()::ConnectCounter= " + ConnectCounter);
                        return new object[] { ConnectCounter };
                    }
            }
            // Reached when there is no SubProtocol, or when the count is at most one and the
            // deepest protocol is not physical. In both cases the counter is left unchanged.
            return null;
        }

        public DriveTransportServices.DriveTransportTypes.Requester RequesterId 
        {
            get
            {
                return this._requesterId;
            }
            set
            {
                this._requesterId = value;
            }
        }

        /// <summary>
        /// Session id stored by SetSessionId and handed unchanged to the frame encoders.
        /// </summary>
        private byte _sessionID;

        public byte GetSessionId()
        {
            return _sessionID;
        }

        /// <summary>
        /// MSMonitorRequest builds no frame while this is false.
        /// </summary>
        public bool SessionOpen
        {
            get;
            set;
        }

        public void SetSessionId(byte sessionId)
        {
            _sessionID = sessionId;
        }

        /// <summary>
        /// The base-class frame wrapping hooks are not used by DTS, so any path that reaches them
        /// fails with NotSupportedException.
        /// </summary>
        protected override byte[] DecapsulateFrame(byte[] frameToDecapsulate, DD.ProtMgr.Communication.Request request)
        {
            throw new NotSupportedException("Frame decapsulation is not supported by the DTS protocol.");
        }

        protected override byte[] EncapsulateFrame(object[] connectionInfo, byte[] frameToEncapsulate, DD.ProtMgr.Communication.Request request)
        {
            throw new NotSupportedException("Frame encapsulation is not supported by the DTS protocol.");
        }


        /// <summary>
        /// Registers all supported requests.
        /// </summary>
        private void RegisterBaseRequests()
        {
            // Must be created before the FMP requests below, because each of them receives this
            // single shared instance.
            fileManager = new FMP.Manager.FileManager(this);

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.ReadParamsNonConsRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.WriteParamsNonConsRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.ReadObjectsRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.WriteObjectsRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.GetParamDescRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Session_Access.OpenSessionRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Session_Access.CloseSessionRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Session_Access.GetSessionInfoRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.HeartBeatRequest(kernel,this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Lock_Access.LockDeviceRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Lock_Access.UnlockDeviceRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Lock_Access.GetCommandStatusRequest(kernel, this));

            RegisterRequest(new Requests.Params_Access.WriteCommandAndTarget(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Protection_Access.PasswordConfigurationRequest(kernel, this));
            RegisterRequest(new Requests.Protection_Access.LockUnlockRequest(kernel, this));
            RegisterRequest(new Requests.Params_Access.DeviceVisualLocalizationRequest(kernel, this));

            RegisterRequest(new Requests.Params_Access.FirmwareUpdateRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Config_Access.DeletePresetConfigRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.Config_Access.DeleteSavedConfigRequest(kernel, this));
            RegisterRequest(new Requests.Service_Access.GetAsyncServiceStatus(kernel, this));

            RegisterRequest(new Requests.Fdr_Access.ExecuteManualFdrRequest(kernel, this));

            RegisterRequest(new RENLAVO.DTSProtocol.Requests.SafetyModule_Access.SafetyPasswordConfigurationRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.SafetyModule_Access.SafetyUnlockRequest(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.SafetyModule_Access.SafetyConfigurationValidation(kernel, this));
            RegisterRequest(new RENLAVO.DTSProtocol.Requests.SafetyModule_Access.SafetyConfirmConfiguration(kernel, this));

            //File Manager Requests
            RegisterRequest(new FMP.FileTransfert.OpenFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.OpenDirectory(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.CloseFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.CloseDirectory(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.ReadFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.WriteFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.UploadFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.DownloadFile(this.kernel, this, this.fileManager));
            RegisterRequest(new FMP.FileTransfert.DeleteFile(this.kernel, this, this.fileManager));

            RegisterRequest(new src.Requests.MasterSlave_Access.MSMonitorRequest(kernel, this));
        }
        #region HeartBeat service
        private const string HeartBeatService = "DTSHeartBeat";
        private readonly IServicesManager servicesManager;
        /// <summary>
        /// Tracks whether this instance believes the heartbeat is running, so repeated Start or
        /// Stop calls are ignored. NotifyAsynchronousServiceExecutionFinished also clears it.
        /// </summary>
        private bool _isHeartBeatRunning;
       
        public void StartHeartbeatService()
        {

            // Does nothing if the heartbeat service was never registered with the services
            // manager.
            if (servicesManager.AsynchronousServiceRegistered(HeartBeatService))
            {
                if(!_isHeartBeatRunning)
                {
                    // The flag takes the result of Start, so a failed start leaves it false and a
                    // later call can retry.
                    var running  = servicesManager.Start(HeartBeatService, this);
                    _isHeartBeatRunning = running;
                }
            }
        }

        public void StopHeartBeatSevice()
        {
            if (servicesManager.AsynchronousServiceRegistered(HeartBeatService))
            {
                if(_isHeartBeatRunning)
                {
                    servicesManager.Stop(HeartBeatService);
                    _isHeartBeatRunning = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes to a flag held on the shared ProtocolsManager, so every protocol using that
        /// manager sees the change.
        /// </summary>
        public void OnTimeoutChange(bool isTimeOut)
        {
           base.ProtocolsManager.IsInTimeout =isTimeOut;
        }

        /// <summary>
        /// Polled by FileManager's open, read, and write retry loops so they stop sleeping and
        /// retrying once a timeout is in effect.
        /// </summary>
        public bool IsAlReadyInTimeOut()
        {
            return  base.ProtocolsManager.IsInTimeout;
        }

        #region IServiceOwner Membres
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // Clearing the flag lets StartHeartbeatService launch the service again after it ends
            // on its own.
            if (serviceId == HeartBeatService)
            {
                _isHeartBeatRunning = false;

            }
           
        }

        /// <summary>
        /// Returns no state, and LoadSavedData ignores its input, so nothing about this protocol is
        /// persisted.
        /// </summary>
        public override string GetDataToSave()
        {
            return "";
            
        }

        public override void LoadSavedData(string dataToLoad)
        {
            
        }


        /// <summary>
        /// Always accepts, with no check on session or connection state.
        /// </summary>
        protected override bool CanAcceptRequest()
        {
            return true;
        }

        #endregion
    }
}
