using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using FMP.FileTransfert;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ValriZo.Fault
{
    /// <summary>
    /// The service in charge of uploading the fault history file
    /// </summary>
    public class FortisUploadFaultContextService : AsynchronousServiceLoop
    {
        private const string ServiceId = "UploadFaultContextParameters";
        private readonly IProtocolsManagerPort _protocolsManager;
        private readonly IAttribute _allowModification;
        private IDeviceBrick systemDevice = null;
        private IDeviceBrick currentDevice = null;
        private FMP.Handle fileHandle = null;
        private bool isFileClosed;
        public const string AllowmodificationPath = "MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification";

        public FortisUploadFaultContextService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            if (serviceOwner != null)
            {
                this.systemDevice = serviceOwner;
                this._protocolsManager = serviceOwner.ProtocolsManager;
            }

            IDeviceBrick rootDevice = this.GetRootDevice(serviceOwner);
            if (rootDevice != null)
            {
                this._allowModification = (IAttribute)rootDevice.ExtraDataParametersManager.GetElement(AllowmodificationPath);
            }
        }

        /// <summary>
        /// Walks up parents until none is left or a device is its own parent; the self-parent check
        /// stops an endless loop. deviceBrick must not be null.
        /// </summary>
        protected IDeviceBrick GetRootDevice(IDeviceBrick deviceBrick)
        {
            IDeviceBrick rootDevice = deviceBrick;
            while (rootDevice.ParentDevice != null && rootDevice.ParentDevice != rootDevice)
            {
                rootDevice = rootDevice.ParentDevice;
            }

            return rootDevice;
        }


        /// <summary>
        ///  Uploads the fault history file from the device
        /// </summary>
        protected override void DoOneStep()
        {

            // Each step does nothing while the protocol manager is missing or timed out.
            if ((this._protocolsManager != null) && !this._protocolsManager.IsInTimeout())
            {
                bool isSuccessful = false;
                string errorMessage = null;

                FileTransferArgs fileTransferArgs = new FileTransferArgs();
                fileTransferArgs.FileOpenMode = "r";
                fileTransferArgs.FilePath = "User:/Drive/Log/FaultHistory.csv";
                // The result index 1 is read without a length check, so a one-element result
                // throws.
                fileTransferArgs.OperationAborted = true;

                object[] result = this._protocolsManager.ExecuteCommunicationService("UploadFile", fileTransferArgs);

                if (result != null && result.Length > 0)
                {
                     // A result whose first element does not parse as a boolean leaves
                     // isSuccessful false.
                     bool.TryParse(result[0].ToString(), out isSuccessful);
                    // A reported success without a byte array payload is treated as failure, and
                    // the message is taken from the third element.
                    if (isSuccessful && (result[1] is byte[]) == false)
                    {
                        isSuccessful = false;
                        errorMessage = result[2] as string;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Perform actions at the end of the loop.
        /// </summary>
        /// <param name="interupted">the loop has been terminated by calling the method FinishLoop.</param>
        /// <param name="arguments">N/A.</param>
        /// <returns>the result of the execution of the service(s).</returns>
        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { };
        }

        /// <summary>
        /// Perform actions at the beginning of the loop.
        /// </summary>
        /// <param name="arguments">N/A.</param>
        /// <returns>True if the loop can be executed, False else.</returns>
        public override bool BeforeRun(params object[] arguments)
        {
            return true;
        }
    }
}
