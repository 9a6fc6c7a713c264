/*
 * Binds the operate monitoring service launcher to a device brick, passing a fixed service name to
 * the base constructor.
 */
using RENLAVO.SysDev.Architecture;
using Operate.MonitoringServices.Services;


namespace ValriZo.Operate
{
    public class FortisOperateMonitoringServiceLauncher : OperateMonitoringServiceLauncher
    {
        #region Constructor

        public FortisOperateMonitoringServiceLauncher(IDeviceBrick serviceOwner)
            : base("OperateMonitoringServiceLauncher", serviceOwner) { }

        #endregion
    }
}
