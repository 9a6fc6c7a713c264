/*
 * Runs an upload as an asynchronous service on a system device. BeforeRun may warn the user,
 * depending on the device type and a tool-identification attribute. OnRun hands the transfer to
 * the first sub-device whose upload service initialises, and AfterRun ends that sub-device's
 * service and returns the outcome. TranferSuceeded and currentDevice carry state from the run to
 * AfterRun.
 */
using System.Collections.Generic;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;

namespace BriraTix.Upload {
	[ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute (true)]
	public class FortisUploadProduct : AsynchronousService {
		#region Attributes

		private const string UploadDriveServiceId = "UploadDevice";
		private const string UploadSystemServiceId = "UploadSystem";
		private const string FdtToolIdentificationPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name";

		protected bool TranferSuceeded;
		protected IDeviceBrick SystemDevice;
		private ParametersManager.Valorizations.Attributes.IAttribute isPs3Attribute;

		private SystemDeviceBrick systemDeviceBrick;
		private IDeviceBrick currentDevice;

		#endregion

		#region Constructor

		public FortisUploadProduct(IDeviceBrick serviceOwner)
			: base(UploadSystemServiceId, serviceOwner) {
				SystemDevice = serviceOwner;
		}

		#endregion

		#region IService

		public override bool BeforeRun(params object[] arguments) {
			systemDeviceBrick = SystemDevice as SystemDeviceBrick;
			// Only a SystemDeviceBrick not identified as PS3 FDT gets a warning. The dialog's
			// answer is not read, so the run is never stopped here.
			if (systemDeviceBrick != null && !systemDeviceBrick.IsPS3FDT()) {
				ParametersManager.Valorizations.Attributes.IAttribute attribute = systemDeviceBrick.ExtraDataParametersManager.GetAttribute(FdtToolIdentificationPath);

				// A tool name without "Unity" shows a yes/no dialog; a missing attribute or a name
				// containing "Unity" raises a warning notification instead.
				if (attribute != null && !attribute.AsString().Contains("Unity")) {
					DD.FM.MsgConf myConf = new DD.FM.MsgConf(DD.FM.MsgIco.Question, DD.FM.MsgStyle.YesNo, DD.FM.MsgBt.First, BriraTix.Properties.Resources.Message_Title_Upload_Status);
					List<string> messages = new List<string>() { BriraTix.Properties.Resources.Message_Upload_Warning };
					systemDeviceBrick.FunctionManager.DisplayMessageDialogBox(myConf, messages);
				} else {
					kernel.ServicesManager.NotifyError(ErrorLevel.Warning, BriraTix.Properties.Resources.Message_Upload_Warning);
				}
			}
			return true;
		}

		protected override void OnRun(params object[] arguments) {

			this.LaunchTransfer();
		}

		#endregion

		#region Private methods

		private void LaunchTransfer() {
			TranferSuceeded = false;

			if (SystemDevice != null && SystemDevice.SubDevices != null && SystemDevice.SubDevices.Count > 0) {
				foreach (IDeviceBrick subDevice in SystemDevice.SubDevices.Values) {
					// Set before the checks, so AfterRun ends the service on the last sub-device
					// visited, even a skipped one.
					currentDevice = subDevice;

					// Sub-devices lacking the service or failing its init are skipped.
					if (subDevice.SynchronousServiceExists(UploadDriveServiceId) == false || subDevice.InitSynchronousDeviceService(UploadDriveServiceId, null) == false) {
						continue;
					}

					object[] results = subDevice.ExecuteSynchronousDeviceService(UploadDriveServiceId, null);
					// Null or empty results leave TranferSuceeded false.
					if (results == null || results.Length == 0) {
						break;
					}

					// The first result element is taken as the success flag.
					TranferSuceeded = (bool) results[0];
					break;
				}
			}
		}

		#endregion

		#region IService

		public override object[] AfterRun(bool interupted, params object[] arguments) {
			if (currentDevice != null) {
				currentDevice.EndSynchronousDeviceService(UploadDriveServiceId, null);
			}

			return new object[] { TranferSuceeded };
		}

		#endregion
	}
}
