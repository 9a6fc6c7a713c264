/*
 * Keeps a group of device parameters refreshed by reading one batch through the protocols manager
 * on each execution step. BeforeExecute resolves the device and environment groups and attributes,
 * adds fault, sub-code, diagnostic summary, other-state and FDR parameters to the monitoring
 * group, and builds a de-duplicated enumerator over that group. DoExecute uses its first call
 * after BeforeExecute for a one-time fault context request, then on later calls fills the read
 * group from the enumerator and runs one update step. Value-change handlers on PS30, DP0 and AGS
 * start a fault context upload and set an alarm label. The enumerator is shared with the
 * group-change handler under lockObj, and EndExecute detaches the handlers, drops the enumerator
 * and removes the parameters added earlier.
 */
using ArchitectureLayer.Services;
using DD.ProtMgr.Architecture;
using RENLAVO.SysDev.Architecture;
using BelroRa.Properties;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using System.Collections.Generic;
using System.Linq;
using ValriZo.Common;

namespace BelroRa.Connect
{
	/// <summary>
	/// State is set in BeforeExecute and cleared in EndExecute, so one instance can be run again
	/// after ending.
	/// </summary>
	public class MonitoreParametersDriveV1 : SynchronousService
	{
		#region Variables
		// ! WARNING: This name is internally used, do not modify !
		private const string SERVICE_ID = "Monitoring";
		/// <summary>
		/// Every Add method adds into this group, and DoExecute reads its parameters.
		/// </summary>
		const string MONITORING_GROUP_PATH = "MDL#DeviceParameters|GRP#MonitoringParameterList";
		/// <summary>
		/// Its parameters are copied into the monitoring group by Id on BeforeExecute and removed
		/// by Id on EndExecute.
		/// </summary>
		const string OTHER_STATE_GROUP = "MDL#DeviceParameters|GRP#OtherSteatesParameterGroup";
		/// <summary>
		/// Handled like the other-state group, but added and removed together with the fault
		/// parameters.
		/// </summary>
		const string FAULT_SUBCODE_GROUP = "MDL#DeviceParameters|GRP#FaultSubCodesMonitoringGroup";
		/// <summary>
		/// PS30 and DP0 are added to the monitoring group and their values are watched. HMIS is
		/// only resolved so that its current value can be passed to FaultContextData.
		/// </summary>
		const string PS30_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#PS30";
		const string HMIS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS";
		const string DP0_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#DP0";
		const string ALR1_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR1";
		const string ALR2_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR2";
		const string ALR3_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR3";
		const string ALR4_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR4";
		const string ALR5_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR5";
		const string ALR6_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR6";
		const string ALR7_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR7";
		const string ALR8_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR8";
		const string ALR9_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALR9";
		const string AGS_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#AGS";
		const string LALR_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LALR";
		const string LFT_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LFT";
		const string NSM_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#NSM";
		const string EPRW_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#EPRW";
		const string LADM_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LADM";
		const string LAMD_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#LAMD";
		const string ALCT_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ALCT";
		/// <summary>
		/// Resolves parameter FDS0, the same Id that RemoveFdrStatusParameters later removes
		/// through FDRStatusParameter.
		/// </summary>
		const string FDS1_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FDS0";
		const string FDR0_PARAMETER_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#FDR0";

		/// <summary>
		/// Resolved through kernel.ElementsProvider rather than the device PM. If it is missing,
		/// the whole environment block in BeforeExecute is skipped.
		/// </summary>
		const string EXTRADATA_PARAMETERMODEL_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

		private readonly object mutex;
		/// <summary>
		/// Guards paramsToAdd, enumerator and updateGroup between DoExecute and
		/// MonitoringGroup_OnGroupChanged, which can run on another thread.
		/// </summary>
		private readonly object lockObj = new object();
		private readonly IProtocolsManagerPort protocolsManager;

		private const string ReadFaultContextAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ReadFaultContext";
        protected const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private IAttribute readFaultContextAttribute;

		/// <summary>
		/// Removal goes by these fixed Ids, so they must match the Ids of the parameters added from
		/// the FDS1 and FDR0 paths.
		/// </summary>
		const string FDRStatusParameter = "FDS0";
		const string FDRErrorParameter = "FDR0";

		private IDeviceBrick _deviceBrick;
		private IParametersManagerPort _devicePM;
		private IGroup monitoringGroup;
		/// <summary>
		/// Set by BeforeExecute and by a NeedReConnect result; the next step that fills the read
		/// group connects it and clears the flag.
		/// </summary>
		private bool _needConnection;
		/// <summary>
		/// Created lazily in DoExecute and kept after EndExecute, which only clears and disconnects
		/// it; a later run reuses it and reconnects it, because BeforeExecute sets _needConnection
		/// again.
		/// </summary>
		private UpdateGroup updateGroup;
		private IParameter _ps30Parameter;
		private IParameter _hmisParameter;
		private IParameter _dp0Parameter;
		private IAttribute _ps30ValueAttribute;
		private IAttribute _hmisValueAttribute;
		private IAttribute _dp0ValueAttribute;
		private IAttribute _lalrAttribute;
		private IAttribute _agsAttribute;
		/// <summary>
		/// Collected by AddDiagnosticsSummaryParameterToMonitor so that EndExecute can remove the
		/// same Ids.
		/// </summary>
		private List<string> paramIds;

		private IAttribute _showFaultDataUploadProgress;

		private ParametersManagerBrick _environmentPm;
		private IGroup otherStateParameterGroup;
		private IGroup faultSubCodeGroup;

		private IAttribute _synchronizedAttribute;

		/// <summary>
		/// When true, the next DoExecute runs the fault context step instead of a read.
		/// </summary>
		private bool intializeFaultContextDataRequired = false;

		/// <summary>
		/// paramsToAdd is the group listing taken when the enumerator is built; enumerator walks a
		/// de-duplicated copy of it, so the monitoring group can be changed without breaking an
		/// enumeration already running.
		/// </summary>
		IList<IParameter> paramsToAdd;
		IEnumerator<IParameter> enumerator;

		#endregion

		/// <summary>
		/// DoExecute calls protocolsManager without a null check, so the owner must supply one.
		/// </summary>
		public MonitoreParametersDriveV1(IDeviceBrick serviceOwner)
			: base(SERVICE_ID, serviceOwner)
		{
			_deviceBrick = serviceOwner;
			_devicePM = _deviceBrick.ParametersManager;
			protocolsManager = _deviceBrick.ProtocolsManager;
			mutex = new object();
		}


		/// <summary>
		/// The groups must be resolved before the Add methods run.
		/// AddDiagnosticsSummaryParameterToMonitor and AddFdrParametersToMonitor use _devicePM and
		/// monitoringGroup without null checks.
		/// </summary>
		public override bool BeforeExecute()
		{
			if (_devicePM != null)
			{
				monitoringGroup = _devicePM.GetElement(MONITORING_GROUP_PATH) as IGroup;
				// When the kernel, its provider or the element is missing, this stays null and the
				// block below is skipped. The enumerator then stays null and DoExecute reads
				// nothing.
				_environmentPm = kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);
				otherStateParameterGroup = _devicePM.GetElement(OTHER_STATE_GROUP) as IGroup;
				faultSubCodeGroup = _devicePM.GetElement(FAULT_SUBCODE_GROUP) as IGroup;
			}
			AddFaultParameterToMonitor();
			AddDiagnosticsSummaryParameterToMonitor();
			AddOtherStateParameters();
			AddFdrParametersToMonitor();

			// Makes the first step that fills the read group connect it.
			_needConnection = true;

			if (_environmentPm != null)
			{
				IConfiguration AlarmAndFaultStatusConfiguration = _environmentPm.GetElement("MDL#ExtraDataPM|CFG#AlarmAndFaultStatus") as IConfiguration;

				if (AlarmAndFaultStatusConfiguration != null)
				{
					_showFaultDataUploadProgress = AlarmAndFaultStatusConfiguration.GetAttribute("ShowFaultDataUploadProgress");
				}

				readFaultContextAttribute = _environmentPm.GetElement(ReadFaultContextAttributePath) as IAttribute;

                _synchronizedAttribute = _environmentPm.GetElement(SynchronizedAttributeParametersManagerPath) as IAttribute;
                // Set only when the environment PM exists, so without it DoExecute goes straight
                // to reading.
                intializeFaultContextDataRequired = true;

				if (monitoringGroup != null)
				{
					// Avoid sporadic failures when adding parameters to the monitoring group:
					// monitoringGroup.Add modifies the enumerated list, so another list is created to enumerate the parameters.
					paramsToAdd = monitoringGroup.GetParameters();

					// Remove duplicated element to avoid "Item has already been added. Key in dictionary" issue
					Dictionary<string, IParameter> distinctParams = new Dictionary<string, IParameter>();
					// The first parameter seen for each Id is kept. For example, a listing with
					// DP0 twice yields one DP0 entry.
					foreach (IParameter p in paramsToAdd)
					{
						if (!distinctParams.ContainsKey(p.Id))
						{
							distinctParams.Add(p.Id, p);
						}
					}
					// The enumerator covers the parameters present at this moment; later additions
					// or removals reach DoExecute only because the handlers below rebuild it.
					enumerator = distinctParams.Values.GetEnumerator();

					// The handlers are attached after the enumerator exists, because the handler
					// replaces it.
					monitoringGroup.OnParameterAdded += MonitoringGroup_OnGroupChanged;
					monitoringGroup.OnParameterRemoved += MonitoringGroup_OnGroupChanged;
				}
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the de-duplicated enumerator from the group's current parameters, so the read
		/// cycle starts again from the first parameter. Holding lockObj keeps DoExecute from using
		/// a half-built enumerator.
		/// </summary>
		private void MonitoringGroup_OnGroupChanged(IGroup group, IParameter parameter)
		{
			// The event was from Enter Advance mode thread.
			// Need to pause the service to modify the list of enumerator.
			lock (lockObj)
			{
				paramsToAdd.Clear();
				enumerator = null;

				paramsToAdd = monitoringGroup.GetParameters();
				// Remove duplicated element to avoid "Item has already been added. Key in dictionary" issue
				Dictionary<string, IParameter> distinctParams = new Dictionary<string, IParameter>();
				foreach (IParameter p in paramsToAdd)
				{
					if (!distinctParams.ContainsKey(p.Id))
					{
						distinctParams.Add(p.Id, p);
					}
				}
				enumerator = distinctParams.Values.GetEnumerator();
			}
		}

		private void AddOtherStateParameters()
		{
			if (otherStateParameterGroup != null && monitoringGroup != null)
			{
				// Each parameter is keyed by its own Id, which is the key
				// RemoveOtherStateParameters later removes.
				foreach (IParameter parameter in otherStateParameterGroup.GetParameters())
					monitoringGroup.AddParameter(parameter, parameter.Id);
			}
		}

		private void RemoveOtherStateParameters()
		{
			if (otherStateParameterGroup != null && monitoringGroup != null)
			{
				foreach (IParameter parameter in otherStateParameterGroup.GetParameters())
					monitoringGroup.RemoveParameter(parameter.Id);
			}
		}

		/// <summary>
		/// The order matters: stop the read group, detach the group handlers, drop the enumerator,
		/// then remove the added parameters.
		/// </summary>
		public override void EndExecute()
		{
			intializeFaultContextDataRequired = false;

			if (updateGroup != null)
			{
				// The read group's parameters are cleared before disconnecting, and the object is
				// kept for reuse.
				updateGroup.ClearAllParams();
				updateGroup.Disconnect();
			}


			if (_needDisconnection)
			{
				_needDisconnection = false;
			}

			if (monitoringGroup != null)
			{
				monitoringGroup.OnParameterAdded -= MonitoringGroup_OnGroupChanged;
				monitoringGroup.OnParameterRemoved -= MonitoringGroup_OnGroupChanged;
			}
			// The enumerator is set to null here, and the group handlers are removed just before,
			// so a later DoExecute that reaches the read step without a new BeforeExecute reads
			// nothing while the enumerator is null.
			paramsToAdd = null;
			enumerator = null;

			// The group handlers are already detached, so MonitoringGroup_OnGroupChanged does not
			// run for these removals.
			RemoveFaultParameterToMonitor();
			RemoveOtherStateParameters();

			RemoveFdrStatusParameters();
			RemoveDiagnosticsSummaryParameterToMonitor();
		}

		/// <summary>
		/// Removes FDS0 and FDR0 by Id whether or not they were found when they were added.
		/// </summary>
		private void RemoveFdrStatusParameters()
		{
			if (monitoringGroup != null)
			{
				monitoringGroup.RemoveParameter(FDRStatusParameter);
				monitoringGroup.RemoveParameter(FDRErrorParameter);
			}
		}

		/// <summary>
		/// Each call does at most one unit of work: either the one-time fault context request or
		/// one read batch. It returns a single flag that is true while communication is neither in
		/// timeout nor being prepared for release.
		/// </summary>
		protected override object[]  DoExecute(params object[] arguments)
		{
			if (!protocolsManager.IsInTimeout() && !protocolsManager.IsPrepareToReleaseCommunicationInProgress())
			{
				// The fault context step runs at most once per run, on the first call that finds
				// communication available.
				if (intializeFaultContextDataRequired)
				{
					if (_synchronizedAttribute != null)
					{
						// The upload runs only when the environment reports "YES" for
						// Synchronized, the FaultContextData service exists and the progress
						// attribute was found. The progress flag is raised before the call and
						// lowered after it.
						if (_synchronizedAttribute != null && _synchronizedAttribute.AsString() == "YES" && _deviceBrick.SynchronousServiceExists("FaultContextData") && _showFaultDataUploadProgress != null)
						{
							_showFaultDataUploadProgress.ChangeFrom(this, true, true);
							_deviceBrick.ExecuteSynchronousDeviceService("FaultContextData", new object[] { _synchronizedAttribute.Parent.Id, "YES" });
							_showFaultDataUploadProgress.ChangeFrom(this, false, true);
						}
					}

					// Cleared even when the conditions above fail, so the request is not retried
					// in this run, and this call returns without reading.
					intializeFaultContextDataRequired = false;

					return new object[] { !protocolsManager.IsInTimeout() }; // do the action of the service
				}

				// Checked again because the release state can change between the first test and
				// this point.
				if (protocolsManager.IsPrepareToReleaseCommunicationInProgress())
					return new object[] { false };

				lock (lockObj)
				{
					if (updateGroup == null)
					{
						updateGroup = new UpdateReadGroup(protocolsManager, _deviceBrick);
					}
					// MoveNext is called inside the lock, so a handler cannot replace the
					// enumerator while a batch is being filled from it.
					if (enumerator != null && enumerator.MoveNext())
					{
						// if true, leave lock
						if (!protocolsManager.IsPrepareToReleaseCommunicationInProgress())
						{
							// Fill is given the enumerator positioned on the element MoveNext just
							// moved to.
							updateGroup.ClearAllParams();
							updateGroup.Fill(enumerator);
							// The group connects only after it has been filled, once per run or
							// after a NeedReConnect result.
							if (_needConnection)
							{
								updateGroup.Connect();
								_needConnection = false;
							}

							// only break when started. otherwise, never start.
							if (protocolsManager.IsPrepareToReleaseCommunicationInProgress())
								return new object[] { false }; // exit do action of the service

							// Only NeedReConnect changes state, by making the next step reconnect;
							// other results that are not Good are ignored.
							var result = updateGroup.PerformOnUpdateStep();
							if (result != ValriZo.Common.RefreshResult.Good)
							{
								if (result == ValriZo.Common.RefreshResult.NeedReConnect)
									_needConnection = true;
							}
						}
					}
					else
					{
						// After the last parameter, this call resets the enumerator and reads
						// nothing, so the following call starts the cycle again from the first
						// parameter. When the enumerator is null, nothing happens.
						enumerator?.Reset();
					}
				} // lock
			}

			return new object[] { (!protocolsManager.IsInTimeout() && !protocolsManager.IsPrepareToReleaseCommunicationInProgress()) }; // do the action of the service
		}

		/// <summary>
		/// PS30 and DP0 are added and watched only when all three of PS30, DP0 and HMIS resolve.
		/// The sub-code group is added on its own conditions.
		/// </summary>
		private void AddFaultParameterToMonitor()
		{
			if (_devicePM != null)
			{
				// When _devicePM is null, the fields keep whatever values they had from an earlier
				// run.
				_ps30Parameter = _devicePM.GetElement(PS30_PARAMETER_PATH) as IParameter;
				_dp0Parameter = _devicePM.GetElement(DP0_PARAMETER_PATH) as IParameter;
				_hmisParameter = _devicePM.GetElement(HMIS_PARAMETER_PATH) as IParameter;
			}

			if (_ps30Parameter != null && _dp0Parameter != null && _hmisParameter != null)
			{
				monitoringGroup?.AddParameter(_dp0Parameter, _dp0Parameter.Id);
				monitoringGroup?.AddParameter(_ps30Parameter, _ps30Parameter.Id);
				_ps30ValueAttribute = _ps30Parameter.GetAttribute("Value");
				_hmisValueAttribute = _hmisParameter.GetAttribute("Value"); 
				_dp0ValueAttribute = _dp0Parameter.GetAttribute("Value");

				if (_ps30ValueAttribute != null)
				{
					// UpdateFaultContextData is attached to both the PS30 and DP0 values and tells
					// them apart by the parent Id.
					_ps30ValueAttribute.ValueChanged += UpdateFaultContextData;
				}

				if (_dp0ValueAttribute != null)
				{
					_dp0ValueAttribute.ValueChanged += UpdateFaultContextData;
				}
			}

			if (faultSubCodeGroup != null && monitoringGroup != null)
			{
				foreach (IParameter parameter in faultSubCodeGroup.GetParameters())
					monitoringGroup.AddParameter(parameter, parameter.Id);
			}
		}

		//When fehler is NOF then get fault context
		private void UpdateFaultContextData(object sender, IAttribute attribute)
		{
            // Any change of PS30 starts the upload, while DP0 starts it only when its new value is
            // "NOF". For example, DP0 changing to "NOF" runs it, and DP0 changing to any other
            // value does nothing.
            if (!(attribute is null) && _deviceBrick.SynchronousServiceExists("FaultContextData")) 
			{
				if (attribute.Parent.Id == "PS30" || attribute.AsString() == "NOF")
				{
					// Without the progress attribute, nothing is uploaded at all, not just the
					// progress display.
					if (_showFaultDataUploadProgress != null)
					{
						_showFaultDataUploadProgress.ChangeFrom(this, true, true);
						// Passes the Id of the parameter that changed and the current HMIS value,
						// or null when HMIS has no Value attribute.
						_deviceBrick.ExecuteSynchronousDeviceService("FaultContextData", new object[] { attribute.Parent.Id, _hmisValueAttribute?.AsString() });

						if (_deviceBrick.IsServiceRunning("UploadFaultContextParameters"))
						{
							_deviceBrick.EndSynchronousDeviceService("UploadFaultContexParameterServiceManager", new object[0]);
						}

						_showFaultDataUploadProgress.ChangeFrom(this, false, true);
					}
				}
			}
			
		}

		/// <summary>
		/// Requires only PS30 and DP0, so it also undoes the additions made when HMIS was present.
		/// </summary>
		private void RemoveFaultParameterToMonitor()
		{
			if (_ps30Parameter != null && _dp0Parameter != null)
			{
			
				if (monitoringGroup != null)
				{
				  monitoringGroup.RemoveParameter(_dp0Parameter.Id);
				  monitoringGroup.RemoveParameter(_ps30Parameter.Id);
				}

				if (_ps30ValueAttribute != null)
				{
					_ps30ValueAttribute.ValueChanged -= UpdateFaultContextData;
				}

				if (_dp0ValueAttribute != null)
				{
					_dp0ValueAttribute.ValueChanged -= UpdateFaultContextData;
				}
			}

			if (faultSubCodeGroup != null && monitoringGroup != null)
			{
				foreach (IParameter parameter in faultSubCodeGroup.GetParameters())
					monitoringGroup.RemoveParameter(parameter.Id);
			}
		}

		/// <summary>
		/// Each parameter that resolves is added to the group; a path that does not resolve is
		/// skipped.
		/// </summary>
		private void AddDiagnosticsSummaryParameterToMonitor()
		{
			IParameter LalrParameter = _devicePM.GetElement(LALR_PARAMETER_PATH) as IParameter;
			IParameter alr1Parameter = _devicePM.GetElement(ALR1_PARAMETER_PATH) as IParameter;
			IParameter alr2Parameter = _devicePM.GetElement(ALR2_PARAMETER_PATH) as IParameter;
			IParameter alr3Parameter = _devicePM.GetElement(ALR3_PARAMETER_PATH) as IParameter;
			IParameter alr4Parameter = _devicePM.GetElement(ALR4_PARAMETER_PATH) as IParameter;
			IParameter alr5Parameter = _devicePM.GetElement(ALR5_PARAMETER_PATH) as IParameter;
			IParameter alr6Parameter = _devicePM.GetElement(ALR6_PARAMETER_PATH) as IParameter;
			IParameter alr7Parameter = _devicePM.GetElement(ALR7_PARAMETER_PATH) as IParameter;
			IParameter alr8Parameter = _devicePM.GetElement(ALR8_PARAMETER_PATH) as IParameter;
			IParameter alr9Parameter = _devicePM.GetElement(ALR9_PARAMETER_PATH) as IParameter;
			IParameter AgsParameter = _devicePM.GetElement(AGS_PARAMETER_PATH) as IParameter;
			IParameter LftParameter = _devicePM.GetElement(LFT_PARAMETER_PATH) as IParameter;
			IParameter NsmParameter = _devicePM.GetElement(NSM_PARAMETER_PATH) as IParameter;
			IParameter EprwParameter = _devicePM.GetElement(EPRW_PARAMETER_PATH) as IParameter;
			IParameter LadmParameter = _devicePM.GetElement(LADM_PARAMETER_PATH) as IParameter;
			IParameter LamdParameter = _devicePM.GetElement(LAMD_PARAMETER_PATH) as IParameter;
			IParameter AlctParameter = _devicePM.GetElement(ALCT_PARAMETER_PATH) as IParameter;

			if (LalrParameter != null)
			{
				monitoringGroup.AddParameter(LalrParameter, LalrParameter.Id);
			}

			if (AgsParameter != null)
			{
				monitoringGroup.AddParameter(AgsParameter, AgsParameter.Id);
				// AGS is the only summary parameter whose value is watched; each change rewrites
				// the alarm label.
				_agsAttribute = AgsParameter.GetAttribute("Value");
				_agsAttribute.ValueChanged += UpdateAlarm;
			}

			if (alr1Parameter != null)
			{
				monitoringGroup.AddParameter(alr1Parameter, alr1Parameter.Id);
			}

			if (alr2Parameter != null)
			{
				monitoringGroup.AddParameter(alr2Parameter, alr2Parameter.Id);
			}

			if (alr3Parameter != null)
			{
				monitoringGroup.AddParameter(alr3Parameter, alr3Parameter.Id);
			}

			if (alr4Parameter != null)
			{
				monitoringGroup.AddParameter(alr4Parameter, alr4Parameter.Id);
			}

			if (alr5Parameter != null)
			{
				monitoringGroup.AddParameter(alr5Parameter, alr5Parameter.Id);
			}

			if (alr6Parameter != null)
			{
				monitoringGroup.AddParameter(alr6Parameter, alr6Parameter.Id);
			}

			if (alr7Parameter != null)
			{
				monitoringGroup.AddParameter(alr7Parameter, alr7Parameter.Id);
			}

			if (alr8Parameter != null)
			{
				monitoringGroup.AddParameter(alr8Parameter, alr8Parameter.Id);
			}

			if (alr9Parameter != null)
			{
				monitoringGroup.AddParameter(alr9Parameter, alr9Parameter.Id);
			}
			if (LftParameter != null)
			{
				monitoringGroup.AddParameter(LftParameter, LftParameter.Id);
			}

			if (NsmParameter != null)
			{
				monitoringGroup.AddParameter(NsmParameter, NsmParameter.Id);
			}

			if (EprwParameter != null)
			{
				monitoringGroup.AddParameter(EprwParameter, EprwParameter.Id);
			}

			if (LadmParameter != null)
			{
				monitoringGroup.AddParameter(LadmParameter, LadmParameter.Id);
			}

			if (LamdParameter != null)
			{
				monitoringGroup.AddParameter(LamdParameter, LamdParameter.Id);
			}

			if (AlctParameter != null)
			{
				monitoringGroup.AddParameter(AlctParameter, AlctParameter.Id);
			}



			// Rebuilt on each BeforeExecute and used by
			// RemoveDiagnosticsSummaryParameterToMonitor.
			paramIds = new List<string>();

			if (alr1Parameter != null)
			{
				paramIds.Add(alr1Parameter.Id);
			}

			if (alr2Parameter != null)
			{
				paramIds.Add(alr2Parameter.Id);
			}

			if (alr3Parameter != null)
			{
				paramIds.Add(alr3Parameter.Id);
			}

			if (alr4Parameter != null)
			{
				paramIds.Add(alr4Parameter.Id);
			}

			if (alr5Parameter != null)
			{
				paramIds.Add(alr5Parameter.Id);
			}

			if (alr6Parameter != null)
			{
				paramIds.Add(alr6Parameter.Id);
			}

			if (alr7Parameter != null)
			{
				paramIds.Add(alr7Parameter.Id);
			}

			if (alr8Parameter != null)
			{
				paramIds.Add(alr8Parameter.Id);
			}

			if (alr9Parameter != null)
			{
				paramIds.Add(alr9Parameter.Id);
			}

			if (AgsParameter != null)
			{
				paramIds.Add(AgsParameter.Id);
			}

			if (LftParameter != null)
			{
				paramIds.Add(LftParameter.Id);
			}

			if (NsmParameter != null)
			{
				paramIds.Add(NsmParameter.Id);
			}

			if (EprwParameter != null)
			{
				paramIds.Add(EprwParameter.Id);
			}

			if (LadmParameter != null)
			{
				paramIds.Add(LadmParameter.Id);
			}

			if (LamdParameter != null)
			{
				paramIds.Add(LamdParameter.Id);
			}

			if (AlctParameter != null)
			{
				paramIds.Add(AlctParameter.Id);
			}
		}

		/// <summary>
		/// Removes the recorded Ids, skipping null or empty ones, and then detaches the AGS
		/// handler.
		/// </summary>
		private void RemoveDiagnosticsSummaryParameterToMonitor()
		{
			if (paramIds != null)
			{
				if(paramIds.Count > 0)
				{
					foreach (var paramId in paramIds)
					{
						if(!string.IsNullOrEmpty(paramId))
						{
							monitoringGroup.RemoveParameter(paramId);
						}
					}
				}
			}

			if (_agsAttribute != null)
			{
				_agsAttribute.ValueChanged -= UpdateAlarm;
			}
		}

		/// <summary>
		/// Adds FDS0 and FDR0 when they resolve; they are removed by the fixed Ids in
		/// RemoveFdrStatusParameters.
		/// </summary>
		private void AddFdrParametersToMonitor()
		{
		 
			IParameter fds1Parameter = _devicePM.GetElement(FDS1_PARAMETER_PATH) as IParameter;
			IParameter fdr0Parameter = _devicePM.GetElement(FDR0_PARAMETER_PATH) as IParameter;

			if (fds1Parameter != null)
			{
				monitoringGroup.AddParameter(fds1Parameter, fds1Parameter.Id);
			}
			if (fdr0Parameter != null)
			{
				monitoringGroup.AddParameter(fdr0Parameter, fdr0Parameter.Id);
			}
		}

		/// <summary>
		/// The configuration and label are looked up again on each call. An AGS value of exactly
		/// "0" writes the NoWarning resource text, and any other string, including an empty one,
		/// writes WarningYes.
		/// </summary>
		private void UpdateAlarm(object sender, IAttribute attribute)
		{
			if (_environmentPm != null)
			{
				IConfiguration AlarmAndFaultStatusConfiguration = _environmentPm.GetElement("MDL#ExtraDataPM|CFG#AlarmAndFaultStatus") as IConfiguration;

				if (AlarmAndFaultStatusConfiguration != null)
				{
					IAttribute AlarmLabelAttribute = AlarmAndFaultStatusConfiguration.GetAttribute("AlarmLabel");

					if (_agsAttribute != null)
					{
						if (_agsAttribute.AsString() == "0")
						{
							string NoWarning = Properties.Resources.NoWarning;

							if(AlarmLabelAttribute != null)
							{
								AlarmLabelAttribute.ChangeFrom(this, NoWarning, true);
							}
						}
						else
						{
							string WarningYes = Properties.Resources.WarningYes;

							if (AlarmLabelAttribute != null)
							{
								AlarmLabelAttribute.ChangeFrom(this, WarningYes, true);
							}
						}
					}
				}
			}
		}

		#region CustomECOs
		private bool _needDisconnection = false;
		#endregion
	}
}
