// Stand-in for the missing device-architecture library: the system device's "ApplyActionService" (HomePagePumpProtectionBusinessPresenter).
namespace RENLAVO.SysDev.Architecture
{
    using ArchitectureLayer.Services;
    using ParametersManager.Services;

    /// <summary>
    /// "ApplyActionService": the action area's Apply; the parameters-manager service makes the edited values the persisted
    /// ones. Answers { applied }.
    /// </summary>
    public class ApplyActionService : SynchronousService
    {
        private readonly SystemDeviceBrick systemDevice;

        public ApplyActionService(SystemDeviceBrick serviceOwner)
            : base("ApplyActionService", serviceOwner)
        {
            systemDevice = serviceOwner;
        }

        protected override object[] DoExecute(params object[] arguments)
        {
            object[] result = systemDevice.ExecuteSynchronousDeviceService(ParametersManagerServices.ServiceId, PMServicesType.CHANGE_PARAMETERS);
            return new object[] { result != null && result.Length > 0 && true.Equals(result[0]) };
        }
    }
}
