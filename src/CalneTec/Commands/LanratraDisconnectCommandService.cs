namespace CalneTec.Commands
{
    using System.Globalization;
    using ArchitectureLayer.Architecture;
    using DD.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Model;

    /// <summary>
    /// This services send an unlock device command to drive.
    /// </summary>
    public class LanratraDisconnectCommandService : LanratraCommandBaseService
    {
        /// <summary>
        /// ServiceId.
        /// </summary>
        public const string ServiceId = "DisconnectCommandService";

        /// <summary>
        /// CurrentDevice.
        /// </summary>
        private readonly IDeviceBrick _currentDevice;

        /// <summary>
        /// Null when the extra-data manager is missing, in which case the reset after unlock is skipped.
        /// </summary>
        private IAttribute forcedLocalAttrib;

     
        /// <summary>
        /// ProtocolsManager.
        /// </summary>
        private readonly IProtocolsManagerPort _protocolsManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraDisconnectCommandService"/> class.
        /// </summary>
        /// <param name="serviceOwner">
        /// ServiceOwner
        /// </param>
        public LanratraDisconnectCommandService(IArchitectureElement serviceOwner) :
            base(ServiceId, serviceOwner)
        {
            this._currentDevice = (IDeviceBrick)serviceOwner;
            this._protocolsManager = this._currentDevice.ProtocolsManager;

            // The owner must implement IDeviceBrick; the manager and attribute are captured once,
            // at construction.
            IParametersManagerPort epm = this.DeviceBrick.ParentDevice.ExtraDataParametersManager as IParametersManagerPort;
            if (epm != null)
            {
                IModel model = epm.GetModel("Environment");
                this.forcedLocalAttrib = model.GetConfiguration("ATVCommandState").GetParameter("State_LocalForcingActive").GetAttribute("command.state");
            }
        }

        /// <summary>
        /// Executes the specified arguments.
        /// </summary>
        /// <param name="arguments">
        /// Arguments
        /// </param>
        /// <returns>
        /// Always 'true'.
        /// </returns>
        protected override object[] DoExecute(params object[] arguments)
        {          
            // Test if protocol manager is in timeout
            if (this._protocolsManager != null && !this._protocolsManager.IsInTimeout() && this.IsOnline() ) 
           {
              
                    
                    // Execute a communication service to call remote drive method UnlockDevice
                    object[] returnedValues = this._protocolsManager.ExecuteCommunicationService("UnlockDevice", null);
                    // Only on a successful unlock are the command flag and the forced-local
                    // indication cleared. On failure both stay as they were.
                    if (returnedValues != null && (bool)returnedValues[0])
                    {

                        if (this.ServiceTool != null)
                        {
                            this.ServiceTool.IsCommandActive = false;

                            // Clears the forced-local display immediately rather than waiting for
                            // the next background cycle.
                            if (this.forcedLocalAttrib != null)
                            {
                                this.forcedLocalAttrib.ChangeFrom(this, false, true);
                            }
                        }

                        return new object[] { true };
                    }                        
            }
            else
            {
                // warn the user that communication is broken
                string.Format(
                                    CultureInfo.InvariantCulture,
                                    _ErrorMsgCanNotGetProtocolManager,
                                    this.GetType().FullName,
                                    _FunctionNameDoExecute);
            }

            // The caller always receives true: unlock failure, timeout and offline state are not
            // reported.
            return new object[] { true };
        }
    }
}
