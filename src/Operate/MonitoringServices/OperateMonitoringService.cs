using System.Collections.Generic;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Architecture;

namespace Operate.MonitoringServices
{
    /// <summary>
    /// Polling loop of the operate screen, registered as "OperateMonitoringService" on its device: each step
    /// refreshes the values of the parameters GetUploadParameters names.
    /// </summary>
    public abstract class OperateMonitoringService : AsynchronousServiceLoop
    {
        public const string ServiceId = "OperateMonitoringService";

        protected OperateMonitoringService(IDeviceBrick serviceOwner)
            : base(ServiceId, serviceOwner)
        {
        }

        protected abstract IList<IParameter> GetUploadParameters();
    }
}
