// Stand-in for the missing framework's protocols manager: CheckForDrivePresenceService, the loop that watches that the connected drive stays the same.
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ProtocolsManager.Services
{
    /// <summary>
    /// Asynchronous loop "CheckForDrivePresence" on the system device: when it starts it reads the
    /// connected drive's identifier (GetDriveIdentifier, supplied by the product), then every
    /// GetCheckInterval() milliseconds reads it again. When the drive no longer answers or answers
    /// with another identifier, the protocols manager is put in timeout and the loop stops.
    /// </summary>
    public abstract class CheckForDrivePresenceService : AsynchronousServiceLoop
    {
        /// <summary>Service id.</summary>
        public const string ServiceId = "CheckForDrivePresence";

        /// <summary>The system device whose protocols manager is watched.</summary>
        protected readonly SystemDeviceBrick m_systemDevice;

        protected CheckForDrivePresenceService(IServiceOwner serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            this.m_systemDevice = serviceOwner as SystemDeviceBrick;
        }

        /// <summary>Identifier read when the loop started (null when the drive did not answer).</summary>
        public string DriveIdentifier { get; private set; }

        /// <summary>Time between two checks, in milliseconds.</summary>
        public abstract int GetCheckInterval();

        /// <summary>Reads the connected drive's identifier; null when it cannot be read.</summary>
        public abstract string GetDriveIdentifier();

        public override bool BeforeRun(params object[] arguments)
        {
            this.ChangeWaitTime(this.GetCheckInterval());
            this.DriveIdentifier = this.GetDriveIdentifier();
            return base.BeforeRun(arguments);
        }

        /// <summary>Each step: the drive must still answer with the identifier read first, else the link goes down.</summary>
        protected override void OnRun(params object[] arguments)
        {
            while (this.WaitWhilePaused())
            {
                this.CheckIdentifier();
                if (this.StopRequired())
                {
                    break;
                }
                this.DoOneStep();
                if (!this.WaitFor(this.WaitTime))
                {
                    break;
                }
            }
        }

        protected override void DoOneStep()
        {
        }

        private void CheckIdentifier()
        {
            if (this.m_systemDevice == null || this.m_systemDevice.ProtocolsManager == null)
            {
                this.Stop();
                return;
            }

            string identifier = this.GetDriveIdentifier();
            if (identifier == null || (this.DriveIdentifier != null && identifier != this.DriveIdentifier))
            {
                this.m_systemDevice.ProtocolsManager.SetTimeoutFlag(true);
                this.Stop();
            }
        }
    }
}
