/*
 * Starts and stops the asynchronous service registered as "EthernetDiagnosticsService" on the
 * owning device brick. DoExecute runs it with this launcher as owner and returns the outcome, and
 * EndExecute stops it. Both do nothing when no such service exists.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ValriZo.EtherDiagnostic
{
	public class EthernetDiagnosticsServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
	{
		private const string ServiceId = "EthernetDiagnosticsServiceLauncher";

		/// <summary>
		/// This must match the registered id of the Ethernet diagnostics service, or both lookups
		/// below find nothing.
		/// </summary>
		private const string etherDiagServiceId = "EthernetDiagnosticsService";

		private readonly IDeviceBrick deviceBrick;

		private string EtherDiagServiceId
		{
			get { return etherDiagServiceId; }
		}

		public EthernetDiagnosticsServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
			: base(serviceId, serviceOwner)
		{
			deviceBrick = serviceOwner;
		}

		public EthernetDiagnosticsServiceLauncher(IDeviceBrick serviceOwner)
			: base(ServiceId, serviceOwner)
		{
			deviceBrick = serviceOwner;
		}

		protected override object[] DoExecute(params object[] arguments)
		{
			// The result holds a single false unless the service exists, so callers always get a
			// one-element array.
			object[] result = { false };
			if (deviceBrick.AsynchronousServiceExists(EtherDiagServiceId))
			{
				result[0] = deviceBrick.ExecuteAsynchronousDeviceService(EtherDiagServiceId, this, null);
			}

			return result;
		}

		public override void EndExecute()
		{
			if (deviceBrick.AsynchronousServiceExists(EtherDiagServiceId))
			{
				deviceBrick.StopAsynchronousDeviceService(EtherDiagServiceId);
			}
		}

		/// <summary>
		/// This is left empty, so completion of the Ethernet diagnostics service is not acted on
		/// here.
		/// </summary>
		public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
		{
		}
	}
}
