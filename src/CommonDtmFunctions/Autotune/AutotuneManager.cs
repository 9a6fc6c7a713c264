/*
 * Runs the autotune user flow. After disabling the Autotune function, it asks the user to confirm.
 * A synchronous motor with AUT = ONE and TUS still PEND gets an error message; otherwise the
 * asynchronous "AutotuneLoop" service is launched with the erase flag and a wait dialog is shown.
 * When that loop finishes, NotifyAsynchronousServiceExecutionFinished re-enables Autotune, closes
 * the wait dialog and turns the returned status byte into a message. A successful tune also
 * launches "DtmSutService" with "AutotuneCounter".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArchitectureLayer.Services;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using DD.FM;
using ArchitectureLayer.Architecture.Attributes;
using System.Globalization;
using CommonDtmShared.PleaseWaitDialogBox;
using CommonDtmShared.Common;
namespace CommonDtmFunctions.Autotune
{
	public class AutotuneManager : SynchronousService, IAsynchronousServiceLauncher
	{
		#region Services
		private const string SERVICE_ID = "AutotuneManager";
		#endregion

		#region Path
		private const string ModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
		private const string _CTTParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#CTT|ATB#Value";
		private const string _AUTParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#AUT|ATB#Value";
		private const string _TUSParameterPath = "MDL#DeviceParameters|CFG#RAM|PRM#TUS|ATB#Value";
		#endregion

		#region Constants
		private const string _SynchronousMotor = "SYN";
		private const string _ONE = "ONE";
		#endregion

		private readonly IDeviceBrick device;
		private readonly DeviceBrick systemDevice;
		private PleaseDialogBoxManager pleaseDialogBoxManager;
		ParametersManagerBrick pmBrick;

		#region Constructor
		public AutotuneManager(IDeviceBrick serviceOwner)
				: base(SERVICE_ID, serviceOwner)
		{
			this.device = serviceOwner;
			systemDevice = serviceOwner.GetRootDevice() as DeviceBrick;
		}
		#endregion

		#region Protected methods

		/// <summary>
		/// Executes the actions of the service
		/// </summary>
		/// <param name="arguments">Arguments:
		/// - action type (boolean)</param>
		/// <returns>Results:
		/// - if erase OK by user</returns>
		protected override object[] DoExecute(params object[] arguments)
		{
			bool EraseAutotune = false;
			if (arguments != null && arguments.Length != 0)
			{
				// With no arguments this is a normal tune. Otherwise arguments[0] must be a bool,
				// where true selects erase, and it is passed unchanged to AutotuneLoop.
				EraseAutotune = (bool)arguments[0];
			}
			pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Concat(kernel.DomainId, ModelPath));
			// The cancel path and the error path re-enable Autotune in this method. A launched
			// loop re-enables it later in NotifyAsynchronousServiceExecutionFinished.
			systemDevice.functionManager.DisableFunctions("Autotune");
			object[] result = new object[1];
			// The returned array is always { true }, whatever the user chose or the tune did.
			result[0] = true;

			object[] autotuneConfirIdResult = systemDevice.functionManager.DisplayComplexDialogBoxNoBorder("AutotuneConfirmationServiceId", new object[0]);
			// The user has confirmed only when the first returned element reads "1". A null
			// result, any other answer or a missing parameter model all go to the else branch.
			if ((autotuneConfirIdResult != null) && (autotuneConfirIdResult[0].ToString() == "1") && (pmBrick != null))
			{
				#region Autotune
				var CTTAttribute = pmBrick.parameterManagerPort.GetElement(_CTTParameterPath) as IAttribute;
				var AUTAttribute = pmBrick.parameterManagerPort.GetElement(_AUTParameterPath) as IAttribute;
				var TUSAttribute = pmBrick.parameterManagerPort.GetElement(_TUSParameterPath) as IAttribute;

				// A synchronous motor with AUT = ONE and tuning still pending shows an error
				// instead of starting. Autotune is enabled again after the error.
				if ((CTTAttribute != null) && (AUTAttribute != null) && (TUSAttribute != null) && (CTTAttribute.AsString() == _SynchronousMotor) && (AUTAttribute.AsString() == _ONE) && (TUSAttribute.AsString() == "PEND"))
				{
					// The resource culture is set before the localized strings are read. A null
					// culture leaves the current one in place.
					CultureInfo locale = this.kernel.ServicesManager.GetUICulture();
					if (locale != null)
					{
						CommonDtmFunctions.Properties.Resource.Culture = locale;
					}
					MsgConf msgConf = new MsgConf(MsgIco.ERROR, MsgStyle.TCAT, MsgBt.OK, CommonDtmFunctions.Properties.Resource.Message_Title_AutoTune);
					systemDevice.functionManager.DisplayMessageDialogBox(msgConf, new List<string> { CommonDtmFunctions.Properties.Resource.Message_AutoTune_RunMotor });
					systemDevice.functionManager.EnableFunctions("Autotune");
				}
				else if (device.ExecuteAsynchronousDeviceService("AutotuneLoop", this, new object[] { EraseAutotune }) == true)
				{
					// The wait dialog manager is created once and reused for later runs. The
					// notification closes this same instance.
					if (this.pleaseDialogBoxManager == null)
						this.pleaseDialogBoxManager = new PleaseDialogBoxManager(systemDevice);

					this.pleaseDialogBoxManager.LaunchWaitDialogBox();
				}
				#endregion Autotune
			}
			else
			{
				systemDevice.functionManager.EnableFunctions("Autotune");
			}
			return result;
		}

		/// <summary>
		/// Notifies the execution end of an asynchronous service
		/// </summary>
		/// <param name="serviceId">Service id</param>
		/// <param name="owner">Service owner</param>
		/// <param name="result">Result of the service execution</param>
		public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
		{
			// SutAutotuneCount launches "DtmSutService" with this object as the launcher. Its
			// completion also arrives here, and it is skipped so it does not re-enable Autotune or
			// show a second message.
			if (serviceId != "DtmSutService")
			{
				systemDevice.functionManager.EnableFunctions("Autotune");

				// Closes the pleaseDialogBoxManager if it is not null
				if (pleaseDialogBoxManager != null)
				{
					this.pleaseDialogBoxManager.CloseWaitDialogBox();
				}
				byte status = 0;
				// AutotuneLoop.AfterRun returns { true, status }. A one-element result leaves
				// status at 0, which shows the erase success message.
				if (result.Length > 1)
				{
					status = (byte)result[1];
				}

				List<String> messages;
				CultureInfo locale = this.kernel.ServicesManager.GetUICulture();
				if (locale != null)
				{
					CommonDtmFunctions.Properties.Resource.Culture = locale;
				}
				// The status byte maps to a message. Status 4 (done) gives the success messages
				// and increments the counter, and 0 gives erase success. Status 7 or 100 gives the
				// timeout message, and any other value, such as 3, gives the failure message.
				switch (status)
				{
					case (byte)AutotuneLoop.AutotuneStates.TUS_AUTOTUNE_DONE://4
						messages = new List<String> { CommonDtmFunctions.Properties.Resource.AutotuneSuccess, CommonDtmFunctions.Properties.Resource.AUTOTUNE_SUCCESS_ACTION, CommonDtmFunctions.Properties.Resource.Message_Autotune_NeedRefresh };
						SutAutotuneCount(); // autotuning complete for erase dont need to be counted

						break;
					case (byte)0:
						messages = new List<String> { CommonDtmFunctions.Properties.Resource.Erase_AutotuneSuccess };

						break;
					case 7:
					case (byte)AutotuneLoop.AutotuneStates.AUTOTUNE_TIMEOUT:
						messages = new List<String> { CommonDtmFunctions.Properties.Resource.AutotuneTimeOut };
						break;
					default:
						messages = new List<String> { CommonDtmFunctions.Properties.Resource.AutotuneFailed };
						break;

				}
				// Every outcome, success included, uses the same dialog with the ERROR icon and
				// the autotune title.
				MsgConf msgConf = new MsgConf(MsgIco.ERROR, MsgStyle.TCAT, MsgBt.OK, CommonDtmFunctions.Properties.Resource.Message_Title_AutoTune);
				systemDevice.functionManager.DisplayMessageDialogBox(msgConf, messages);

			}
		}
		/// <summary>
		/// The counter service runs only when a root device exists and "DtmSutService" is
		/// registered on it.
		/// </summary>
		void SutAutotuneCount()
		{
			if (systemDevice != null)
			{
				if (this.systemDevice.AsynchronousServiceExists("DtmSutService"))
				{
					this.systemDevice.ExecuteAsynchronousDeviceService(
									 "DtmSutService", this, new object[] { "AutotuneCounter" });
				}
			}

		}
		#endregion Protected methods
	}
}
