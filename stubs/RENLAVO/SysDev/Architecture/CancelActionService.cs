// Stand-in for the missing device-architecture library: the system device's "CancelActionService" (HomePagePumpProtectionBusinessPresenter).
namespace RENLAVO.SysDev.Architecture
{
    using ArchitectureLayer.Services;
    using ParametersManager.Services;

    /// <summary>
    /// "CancelActionService": the action area's Cancel; the parameters-manager service gives the edited values back their
    /// values before the edit. Answers { cancelled, failure detail }.
    /// </summary>
    public class CancelActionService : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;

        public CancelActionService(SystemDeviceBrick serviceOwner)
            : base("CancelActionService", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = systemDevice.ExecuteSynchronousDeviceService(ParametersManagerServices.ServiceId, PMServicesType.SendUserCancelModificationRequest);
            bool cancelled = result != null && result.Length > 0 && true.Equals(result[0]);
            return new object[] { cancelled, cancelled ? null : "Cancel refused" };
        }
    }
}
