/*
 * Runs as a repeating asynchronous loop that polls the drive's "GetSessionInfo" communication
 * service. It keeps the root device's AllowModification attribute in step with each reply. A step
 * grants modification only when the reply's second element is true and the EditingMode attribute
 * is set, and then only to users not at Loader level; otherwise it withdraws modification.
 * BeforeRun sets the loop's wait time and AfterRun always reports success.
 */
using ArchitectureLayer;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace BelroRa.Connect
{
    [DefaultServiceAttribute(true)]
    public class GetSessionInfoService : AsynchronousServiceLoop
    {
        #region Fields

        /// <summary>
        /// Taken from the owner; when null, each step does nothing.
        /// </summary>
        private readonly IProtocolsManagerPort _protocolsManager;
        private readonly IAttribute _allowModification;
        private readonly IAttribute _refreshInProgress;

        #endregion

        #region Constructor

        private const string ServiceId = "GetSessionInfoService";
        public const string AllowmodificationPath = "MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification";
        public const string EditingModePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";
        public GetSessionInfoService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            if (serviceOwner != null)
            {
                _protocolsManager = serviceOwner.ProtocolsManager;
            }

            IDeviceBrick rootDevice = GetRootDevice(serviceOwner);

            if (rootDevice != null)
            {
                // Both attributes come from the root device's extra-data parameter manager, not
                // from the owning device's.
                _refreshInProgress =(IAttribute) rootDevice.ExtraDataParametersManager.GetElement(EditingModePath);
                _allowModification = (IAttribute)rootDevice.ExtraDataParametersManager.GetElement(AllowmodificationPath);
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Walks ParentDevice links upward, stopping at a null parent or at a device that is its
        /// own parent.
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
        #endregion


        protected override void DoOneStep()
        {
            // While the protocols manager is in timeout, the attribute keeps its last value.
            if (_protocolsManager != null && !_protocolsManager.IsInTimeout())
            {
                var reply = _protocolsManager.ExecuteCommunicationService("GetSessionInfo", null);
                // Replies of any length other than two are ignored, leaving the attribute
                // unchanged.
                if (reply != null
                && reply.Length == 2)
                {
                    if (((bool)reply[1]) && _refreshInProgress.AsBoolean())
                    {
                        // Loader users are never granted modification, and are revoked here if
                        // they already hold it.
                        if (kernel.UserLevel != UserLevel.Loader &&
                               _allowModification != null && !_allowModification.AsBoolean())
                        {
                            _allowModification.ChangeFrom(this, true);
                        }
                        else if (kernel.UserLevel == UserLevel.Loader &&
                               _allowModification != null && _allowModification.AsBoolean())
                        {
                            _allowModification.ChangeFrom(this, false);
                        }
                    }
                    else if (_allowModification != null)
                    {
                        _allowModification.ChangeFrom(this, false);
                    }
                }
           }
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            // Reports success whether or not the loop was interrupted.
            return new object[] { true };
        }

        public override bool BeforeRun(params object[] arguments)
        {
            // Sets the loop's wait time to 2500 before the first step runs.
            ChangeWaitTime(2500);
            return true;
        }
    }
}
