using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace CommonSafetyPresenter.Services
{
    /// <summary>
    /// "ValidateStatusService" of the safety board: the safety configuration may be validated when
    /// the project has a safety password and the device's mandatory conditions hold. Answers { bool }.
    /// </summary>
    public abstract class ValidateStatusService : SynchronousService
    {
        protected string dtmSafetyPassword;

        protected ValidateStatusService(IDeviceBrick serviceOwner)
            : base("ValidateStatusService", serviceOwner)
        {
        }

        protected static IDeviceBrick GetRootDevice(IDeviceBrick device)
        {
            while (device != null && device.ParentDevice != null && !ReferenceEquals(device.ParentDevice, device))
            {
                device = device.ParentDevice;
            }
            return device;
        }

        /// <summary>The device's own conditions (mandatory parameters set, no warnings).</summary>
        protected abstract bool MandatoryConditionSatisfied();

        protected override object[] DoExecute(params object[] arguments)
        {
            return new object[] { !string.IsNullOrEmpty(dtmSafetyPassword) && MandatoryConditionSatisfied() };
        }
    }
}
