using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// The control panel's background loop ("CommandBackGroundManager" on the system device, started
    /// and stopped by the active zone): each cycle runs the devices' "CommandBackgroundService",
    /// which sends the run, reverse and reset orders and the speed to the drive.
    /// </summary>
    public class CommandBackGroundManager : AsynchronousServiceLoop
    {
        public const string ServiceId = "CommandBackGroundManager";
        public const string DeviceServiceId = "CommandBackgroundService";
        private const int CycleMilliseconds = 200;

        private readonly SystemDeviceBrick systemDevice;

        public CommandBackGroundManager(SystemDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        public override bool BeforeRun(params object[] arguments)
        {
            ChangeWaitTime(CycleMilliseconds);
            return base.BeforeRun(arguments);
        }

        protected override void DoOneStep()
        {
            foreach (IDeviceBrick device in systemDevice.SubDevices.Values)
            {
                if (device.SynchronousServiceExists(DeviceServiceId))
                {
                    device.ExecuteSynchronousDeviceService(DeviceServiceId);
                }
            }
        }
    }
}
