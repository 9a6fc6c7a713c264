namespace CalneTec.Commands
{
    using System.Globalization;
    using ArchitectureLayer.Architecture;
    using DD.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;

    /// <summary>
    /// This services send a lock device command to drive.
    /// </summary>
    public class LanratraCommandConnectService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "ConnectCommandService";

        /// <summary>
        /// CurrentDevice.
        /// </summary>
        private readonly IDeviceBrick _currentDevice;

        /// <summary>
        /// ProtocolsManager.
        /// </summary>
        private readonly IProtocolsManagerPort _protocolsManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraCommandConnectService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner
        /// </param>
        public LanratraCommandConnectService(IArchitectureElement serviceOwner) :
            base(ServiceId, serviceOwner)
        {
            // The owner must implement IDeviceBrick; the protocols manager is captured once, at
            // construction.
            this._currentDevice = (IDeviceBrick)serviceOwner;
            this._protocolsManager = this._currentDevice.ProtocolsManager;
        }

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">
        /// Arguments
        /// </param>
        /// <returns>
        /// 'true' if success, 'false' otherwise.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {
            // Every actions must be ok. It is an AND which is postponed in the process.
            bool globalSuccess = false;
                   

            // Test if protocol manager is in timeout
            if (this._protocolsManager != null && !this._protocolsManager.IsInTimeout())
            {
                    // Execute a communication service to call remote drive method GetCommandStatus
                    object[] returnedValues = this._protocolsManager.ExecuteCommunicationService("GetCommandStatus", null);
                    // GetCommandStatus must succeed before LockDevice is tried. An empty returned
                    // array throws instead of failing.
                    if (returnedValues != null && (bool)returnedValues[0])
                    {
                        // Execute a communication service to call remote drive method LockDevice
                        returnedValues = this._protocolsManager.ExecuteCommunicationService("LockDevice", null);
                        if (returnedValues != null && (bool)returnedValues[0])
                        {
                            // Success means only that the lock succeeded; a null ServiceTool still
                            // leaves the command flag unset.
                            globalSuccess = true;

                            if (this.ServiceTool != null)
                            {
                                // Enables forced-local reporting in the background service.
                                this.ServiceTool.IsCommandActive = true;
                            }
                        }
                        else
                        {
                            string.Format(
                                                CultureInfo.InvariantCulture,
                                                _ErrorMsgCanNotGetCommunicationResultData,
                                                this.GetType().FullName,
                                                _FunctionNameDoExecute);
                        }
                    }
                    else
                    {
                        string.Format(
                                            CultureInfo.InvariantCulture,
                                            _ErrorMsgCanNotGetCommunicationResultData,
                                            this.GetType().FullName,
                                            _FunctionNameDoExecute);
                    }
                 
            }
            else
            {
                string.Format(
                                    CultureInfo.InvariantCulture,
                                    _ErrorMsgCanNotGetCommunicationResultData,
                                    this.GetType().FullName,
                                    _FunctionNameDoExecute);
            }

            // False for a timeout, a missing manager, a failed status query or a failed lock.
            return new object[] { globalSuccess };
        }
    }
}
