namespace CalneTec.Commands
{
    using ArchitectureLayer.Architecture;
    using ArchitectureLayer.Services;
    using DD.ProtMgr.Architecture;
    using RENLAVO.SysDev.Architecture;
    using DriveTransportServices;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations.Model;

    /// <summary>
    /// This class is the base class of all the command services
    /// </summary>
    public abstract class LanratraCommandBaseService : SynchronousService
    {
        /// <summary>
        /// Device brick
        /// </summary>
        private readonly DeviceBrick _device;

        /// <summary>
        /// device
        /// </summary>
        protected SystemDeviceBrick systemDevice;

        // ////////////////////////////////////////////////
        // constants
        // ////////////////////////////////////////////////
        // <summary>
        // Execution function name.
        // </summary>
        protected const string _FunctionNameDoExecute = "DoExecute";

        // <summary>
        // Error message when the comm service does not return enough result
        // //
        protected const string _ErrorMsgCommunicationServiceReturnBadLength =
            "{0}-{1} : the communication service has returned an unexpected count of data.";

        // <summary>
        // Error message when the result data can not be initialized.
        // //
        protected const string _ErrorMsgCanNotGetCommunicationResultData =
            "{0}-{1} : can not get the communication result data.";

        // <summary>
        // Error message when the protocol manager can not be reached.
        // //
        protected const string _ErrorMsgCanNotGetProtocolManager = "{0}-{1} : Connection Lost Occuared. Protocol manager in Timout !!!";

        /// <summary>
        /// Null when the parent device has no IParametersManagerPort; IsOnline then always returns
        /// false.
        /// </summary>
        private IParametersManagerPort port;

        // the service tool, look LanratraCommandServiceTool documentation for more details
        protected LanratraCommandServiceTool serviceTool;

        /// <summary>
        /// Instances hold this field themselves; the shared state is ServiceTool.IsCommandActive.
        /// </summary>
        protected bool isCommandActive;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanratraCommandBaseService"/> class.
        /// </summary>
        /// <param name="serviceId">
        /// Service Id
        /// </param>
        /// <param name="serviceOwner">
        /// Service owner
        /// </param>
        protected LanratraCommandBaseService(string serviceId, IArchitectureElement serviceOwner) :
            base(serviceId, serviceOwner)
        {
            // The owner must be a DeviceBrick whose ParentDevice is a SystemDeviceBrick; otherwise
            // the casts throw during construction.
            this._device = null;
            this._device = (DeviceBrick)serviceOwner;

            this.systemDevice = (SystemDeviceBrick)this._device.ParentDevice;          

            this.port = this.systemDevice.ExtraDataParametersManager as IParametersManagerPort;
            
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        protected DeviceBrick DeviceBrick
        {
            get
            {
                return this._device;
            }
        }

        /// <summary>
        /// Determines whether this instance is online.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is online; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsOnline()
        {
            bool result = false;
            // Returns false, not an error, when the port or the Synchronized attribute is missing.
            if (this.port != null)
            {
                IAttribute attribute = this.port.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
                if (attribute != null)
                {
                    // Only the exact string "YES" counts as online; any other value, including a
                    // different case, means offline.
                    result = attribute.AsString() == "YES";
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the syste device.
        /// </summary>
        /// <value>
        /// The system
        /// </value>
        protected SystemDeviceBrick SystemDevice
        {
            get
            {
                return this.systemDevice;
            }
        }


        /// <summary>
        /// Get the service tool
        /// </summary>
        protected LanratraCommandServiceTool ServiceTool
        {
            get
            {
                // One tool is registered per kernel under "ServiceTool", so run, reverse and reset
                // orders set by separate services are shared with the background service.
                if (this.kernel != null && this.kernel.ElementsProvider.ContainsElement("ServiceTool") == false)
                {
                    LanratraCommandServiceTool serviceTool = new LanratraCommandServiceTool();
                    this.kernel.ElementsProvider.RegisterElement("ServiceTool", serviceTool);
                }

                // Returns the cached field. When the kernel is null, this is whatever was stored
                // last, or null.
                if (this.kernel != null && this.kernel.ElementsProvider.ContainsElement("ServiceTool") == true)
                {
                    serviceTool = this.kernel.ElementsProvider.GetElement("ServiceTool") as LanratraCommandServiceTool;
                }

                return this.serviceTool;
            }
        }
    }
}
