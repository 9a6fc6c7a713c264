/*
 * Starts and stops the asynchronous service registered as "DiagnosticService" on the owning device
 * brick. DoExecute runs it with this launcher as owner and returns the outcome, and EndExecute
 * stops it. Both do nothing if the brick has no such service.
 */
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace ValriZo.DiagnosticService
{
	public class DiagnosticServiceLauncher : SynchronousService, IAsynchronousServiceLauncher
	{
		/// <summary>
		/// To change if the class is renamed. The string is the class name and id to register the service dll
		/// </summary>
		public const string ServiceId = "DiagnosticServiceLauncher";

		private readonly IDeviceBrick deviceBrick;

		private const string diagnosticServiceId = "DiagnosticService";

		/// <summary>
		/// This property only wraps the constant. The lookups depend on it matching the registered
		/// service's id.
		/// </summary>
		private string DiagnosticServiceId
		{
			get { return diagnosticServiceId; }
		}

		public DiagnosticServiceLauncher(string serviceId, IDeviceBrick serviceOwner)
			: base(serviceId, serviceOwner)
		{
			deviceBrick = serviceOwner;
		}

		public DiagnosticServiceLauncher(IDeviceBrick serviceOwner)
			: base(ServiceId, serviceOwner)
		{
			deviceBrick = serviceOwner;
		}

		public override void EndExecute()
		{
			if (deviceBrick.AsynchronousServiceExists(DiagnosticServiceId))
			{
				deviceBrick.StopAsynchronousDeviceService(DiagnosticServiceId);
			}
		}

		protected override object[] DoExecute(params object[] arguments)
		{
			// The result holds a single false unless the service exists, so callers always get a
			// one-element array.
			object[] result = { false };
			if (deviceBrick.AsynchronousServiceExists(DiagnosticServiceId))
			{
				result[0] = deviceBrick.ExecuteAsynchronousDeviceService(DiagnosticServiceId, this, null);
			}

			return result;
		}

		/// <summary>
		/// This is left empty, so completion of the diagnostic service is ignored here.
		/// </summary>
		public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
		{
		}
	}
}
