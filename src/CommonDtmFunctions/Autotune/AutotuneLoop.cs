using System;
using System.Collections.Generic;
using System.Linq;
using ArchitectureLayer.Architecture.Attributes;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;
using ArchitectureLayer.Services;

using DriveTransportServices.DriveTransportTypes;
using CommonDtmShared.Common;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace CommonDtmFunctions.Autotune
{
	[DefaultService(true)]
	public class AutotuneLoop : AsynchronousServiceLoop
	{
		#region Enums
		public enum AutotuneStates
		{
			TUS_AUTOTUNE_TAB = 0x0,     //Tuning Table Active
			TUS_AUTOTUNE_PEND = 0x1,    //Tuning Pending
			TUS_AUTOTUNE_PROG = 0x2,    //autotuning in progress  
			TUS_AUTOTUNE_FAIL = 0x3,    //Tuning Failed 
			TUS_AUTOTUNE_DONE = 0x4,    //Tuning complete 
			TUS_AUTOTUNE_STRD = 0x5,    //Standard Tuning complete 
			TUS_AUTOTUNE_CUS = 0x6,		//Custom Tuning complete 

			/// <summary>
			/// Never read from the drive. Set only when the step counter passes TimeOutDelay, so
			/// AutotuneManager can tell a timeout from a drive state.
			/// </summary>
			AUTOTUNE_TIMEOUT = 100,
		};
		#endregion Enums

		#region Services
		private const string SERVICE_ID = "AutotuneLoop";
		#endregion

		#region ModelPath
		private const string ModelPath = "#DEV#Drive#DeviceModule.CD.ParameterModel";
		#endregion

		#region SynchronizedAttribute constants
		/// <summary>
		/// Parameters manager path for the synchronisation (used to know if the currentView present in the model is Online)
		/// </summary>
		protected const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

		/// <summary>
		/// Yes value of the synchronize attribute
		/// </summary>
		protected const string SynchronizedAttributeEnumYesId = "YES";

		#endregion

		/// <summary>
		/// Holds the final state as a byte for AfterRun. AutotuneManager switches on this byte.
		/// </summary>
		private byte _status;
		/// <summary>
		/// Counts steps since StartAutotune reset it to 0. With a 1000 ms wait, each count is
		/// roughly one second.
		/// </summary>
		private ushort _timer;

		private AutotuneStates m_CurrentAutotuneState;

		/// <summary>
		/// Service identifier
		/// </summary>
		private const string WriteParamSynchroServiceId = "WriteSynchronizedParameter";

		private const string ParameterPathTun = "MDL#DeviceParameters|CFG#RAM|PRM#TUN";
		private const string ParameterPathTus = "MDL#DeviceParameters|CFG#RAM|PRM#TUS";
		private const string ParameterPathTRA = "MDL#DeviceParameters|CFG#RAM|PRM#TRA";
		private const ushort TunValueStart = 1;
		private const ushort TunValueToClr = 2;
		private const ushort TunValueStop = 0;
		private const string AttributeValue = "Value";

		private readonly DeviceBrick deviceBrick;
		private readonly DeviceBrick systemDevice;

		/// <summary>
		/// Upper limit on steps. Default 40; it is replaced when TRA is read back successfully.
		/// </summary>
		private int TimeOutDelay = 40;

		private ParametersManager.Valorizations.Parameters.IParameter _tunParameter, _tusParameter;
		ParametersManagerBrick pmBrick;
		private bool performAutoTuneClear;

		#region ctor

		public AutotuneLoop(IDeviceBrick serviceOwner)
			: base("AutotuneLoop", serviceOwner)
		{
			deviceBrick = (DeviceBrick)serviceOwner;
			systemDevice = this.deviceBrick.GetRootDevice() as DeviceBrick;

		}

		#endregion ctor

		#region Start, Log In Out, Pg upload, Powerup and autotune 

		/// <summary>
		/// Operations that are performed before the executing the commands
		/// </summary>
		/// <param name="arguments"></param>
		/// <returns></returns>
		public override bool BeforeRun(params object[] arguments)
		{
			bool isRunConsiderer = false;
			pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Concat(kernel.DomainId, ModelPath));

			if (arguments != null && arguments.Length != 0)
			{
				// Cast without a type check: a non-bool first argument throws. With no arguments
				// the value from the previous run is kept.
				performAutoTuneClear = (bool)arguments[0];
			}

			if (IsConnected() == true)
			{
				// The protocol stays locked for the whole loop and is released only in AfterRun.
				// Every path that starts the loop must end through AfterRun.
				systemDevice.ProtocolsManager.LockProtocol();
				StartAutotune(performAutoTuneClear);
				// TRA is read after the start command so that TimeOutDelay is set before the first
				// poll.
				ReadTraValueOnline(0x25C3); //TRA
				// Sets the poll period to 1000 ms, which the seconds-based TimeOutDelay formula
				// relies on.
				ChangeWaitTime(1000);
				isRunConsiderer = true;
			}
			else
			{
				// Stop is called here and false is returned, so the run is not counted as started.
				Stop();
			}

			return isRunConsiderer;
		}

		/// <summary>
		///  Operations that are performed after the execution of the commands
		/// </summary>
		/// <param name="interupted"></param>
		/// <param name="arguments"></param>
		/// <returns></returns>
		public override object[] AfterRun(bool interupted, params object[] arguments)
		{
			systemDevice.ProtocolsManager.ReleaseProtocolLock();

			_status = (byte)m_CurrentAutotuneState;
			return new object[] { true, _status };

		}
		#endregion

		protected override void DoOneStep()
		{
			GetAutotuneStatus();

			// Done is checked before the step counter. A run that finishes on the last allowed
			// poll is still reported as done, not as a timeout.
			if (m_CurrentAutotuneState == AutotuneStates.TUS_AUTOTUNE_DONE)
			{
				Stop();
				return;
			}

			// Pre-increment: with TimeOutDelay 40, the timeout hits on the 41st poll.
			if (++_timer > TimeOutDelay)
			{
				m_CurrentAutotuneState = AutotuneStates.AUTOTUNE_TIMEOUT;
				// The state was just set to AUTOTUNE_TIMEOUT, so StopAutotune always sends the
				// stop command and stops the loop.
				StopAutotune();
			}
			else if (performAutoTuneClear && m_CurrentAutotuneState == AutotuneStates.TUS_AUTOTUNE_TAB)
			{
				// In erase mode, reading the tuning-table state back means the erase has taken
				// effect.
				Stop();
			}
			else if (m_CurrentAutotuneState == AutotuneStates.TUS_AUTOTUNE_DONE
					|| m_CurrentAutotuneState == AutotuneStates.TUS_AUTOTUNE_FAIL
					|| m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_PROG && m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_PEND && m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_TAB)
			{
				Stop();
			}
		}

		/// <summary>
		/// used to check if connection is proper 
		/// </summary>
		/// <returns></returns>
		public bool IsConnected()
		{
			// Throws if the Synchronized attribute is missing or is not an EnumAttribute<uint>.
			return ((EnumAttribute<uint>)systemDevice.ExtraDataParametersManager.GetAttribute(SynchronizedAttributeParametersManagerPath)).AsString().Equals(SynchronizedAttributeEnumYesId);
		}
		#region AutotuneEngine

		/// <summary>
		/// Starts the Autotune process
		/// </summary>
		private void StartAutotune(bool peformAutoTuneClear)
		{
			if (peformAutoTuneClear == true)
			{
				// The values 2, 1 and 0 sent here match TunValueToClr, TunValueStart and
				// TunValueStop.
				SendAutotuneCommand(2); //erase autotune
			}
			else
			{
				SendAutotuneCommand(1); //start autotune

			}
			// Resets the step counter so that each run gets the full timeout.
			_timer = 0;
		}

		/// <summary>
		/// Send Autotune command
		/// </summary>
		/// <param name="command">Started or not</param>
		/// <returns></returns>
		private bool SendAutotuneCommand(ushort command)
		{
			return WriteAutotuneParameterOnline(0x2588, command, "WriteTUN");
		}

		/// <summary>
		/// Writes a parameter value in the component    added for autotune start and erase
		/// </summary>
		/// <param name="paramAddress">Address of the parameter</param>
		/// <returns>OK if the value has been correctly written, boolean</returns>
		public bool WriteAutotuneParameterOnline(ushort paramAddress, ushort valueToWrite, string ActionId)
		{
			bool res = false;

			// The model's TUN value is updated before the drive write, whether or not that write
			// succeeds.
			WriteTusParamOffline(valueToWrite);

			//drive's action writing TUN in current view
			Dictionary<ushort, WriteParamArgs> _writeParam =
							new Dictionary<ushort, WriteParamArgs>()
							{	
								{paramAddress, new WriteParamArgs(){type = eType.VALUE, value = valueToWrite} },
							};


			// Nothing is sent while the protocol is in timeout, and false is returned.
			if (deviceBrick != null && systemDevice != null && !(systemDevice.ProtocolManager.IsInTimeout()))
			{
				object[] returned = systemDevice.ProtocolManager.ExecuteCommunicationService("WriteParamsNonCons", new object[] { _writeParam });

				if (returned != null && returned.Length == 2 && returned[0] is bool && returned[1] is eReadWriteParam[])
				{
					eReadWriteParam[] statuses = returned[1] as eReadWriteParam[];

					bool tmp_res = (bool)returned[0];
					// The write counts as OK only if the service returned true and every
					// per-parameter status is OK. An empty status array keeps the service flag.
					foreach (eReadWriteParam status in statuses)
						tmp_res &= status == eReadWriteParam.OK;

					res = tmp_res;
				}
			}

			return res;
		}

		/// <summary>
		/// Writes a parameter value in the offline
		/// </summary>
		/// <param name="valueToWrite">Value to write</param>
		protected void WriteTusParamOffline(ushort valueToWrite)
		{
			// Searches for the parameter in the default Model
			_tunParameter = pmBrick.parameterManagerPort.GetElement(ParameterPathTun) as IParameter;
			
			if (_tunParameter != null)
			{
				// Change the value
				_tunParameter.GetAttribute(AttributeValue).ChangeFrom(this, (short)valueToWrite, true);
			}
		}

		protected void UpdateTusParamToModel(ushort valueToWrite)
			{
				// If the port is null, the TUS parameter found on an earlier call is reused.
				if (pmBrick.parameterManagerPort != null)
				{
					// Searches for the parameter in the default Model
                    _tusParameter = pmBrick.parameterManagerPort.GetElement(ParameterPathTus) as IParameter;
                }

			if (_tusParameter != null)
			{
				// Change the value
				_tusParameter.GetAttribute(AttributeValue).ChangeFrom(this, (short)valueToWrite, true);
			}
		}

		protected void UpdateTRAParamToModel(ushort valueToWrite)
		{
			if (pmBrick.parameterManagerPort != null)
			{
				// Searches for the parameter in the default Model
				IParameter _traParameter = pmBrick.parameterManagerPort.GetElement(ParameterPathTRA) as IParameter;

				if (_traParameter != null)
				{
					// Change the value
					_traParameter.GetAttribute(AttributeValue).ChangeFrom(this, (short)valueToWrite, true);
				}
			}
		}

		#endregion

		/// <summary>
		/// Gets the current status of the Autotune
		/// </summary>
		private void GetAutotuneStatus()
		{
			if (IsConnected() == true)
			{
                ushort currentState = ReadTusStatusOnlineEx(0x2589);
				m_CurrentAutotuneState = (AutotuneStates)currentState;
			}
			else
			{
				Stop();
			}
		}

		/// <summary>
		/// Stops the Autotune if needed
		/// </summary>
		/// <returns></returns>
		private bool StopAutotune()
		{
			bool res = false;

			// The stop command is not sent while tuning is in progress, failed or done. In those
			// states the loop is also not stopped here.
			if (m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_PROG && m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_FAIL && m_CurrentAutotuneState != AutotuneStates.TUS_AUTOTUNE_DONE)
			{
				// Send TUN stop command
				res = SendAutotuneCommand(0);
				Stop();
			}

			return res;
		}

		/// <summary>
		/// Reads the status Autotune parameter online ushort currentState; using the old Autotune URS (using TUN)
		/// </summary>
		/// <param name="tusAddress"></param>
		public ushort ReadTusStatusOnlineEx(ushort tusAddress)
		{
			ushort result = 0;
			object[] returned = null;

			object[] parameters = { tusAddress };
			// Reads through deviceBrick's ProtocolsManager, while the timeout check below uses
			// systemDevice's ProtocolManager.
			returned = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", parameters);

			if (returned != null && returned.Length == 2 && returned[0] is bool)
			{
				if ((bool)returned[0])
				{
					// Cast is unchecked: a non-array second element throws.
					ReadParamResult[] results = (ReadParamResult[])returned[1];
					if (results != null && results.Length != 0)
					{
						ReadParamResult res = results[0];
						if (res.result == eReadWriteParam.OK)
						{
							// When the read fails, 0 is returned, which is the tuning-table state.
							result = (ushort)res.value;
							UpdateTusParamToModel(result);
						}
					}
				}
			}
			else if (systemDevice.ProtocolManager.IsInTimeout())
			{
				// 3 is TUS_AUTOTUNE_FAIL, so a protocol timeout ends the loop as a failure.
				UpdateTusParamToModel(3);
				result = 3;
			}

			return result;
		}
		private void ReadTraValueOnline(ushort traAddress)
		{
			ushort result = 0;
			object[] returned = null;

			object[] parameters = { traAddress };
			returned = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", parameters);

			if (returned != null && returned.Length == 2 && returned[0] is bool && (bool)returned[0])
			{
				ReadParamResult[] results = (ReadParamResult[])returned[1];
				if (results != null && results.Length != 0)
				{
					ReadParamResult res = results[0];
					if (res.result == eReadWriteParam.OK)
					{
						result = (ushort)res.value;
						UpdateTRAParamToModel(result);
						// Step limit in whole seconds, plus one: (18 × TRA + 2000) / 1000 + 1. For
						// example, TRA 1000 gives 20000 / 1000 + 1 = 21 steps. The int product
						// cannot overflow for any ushort value.
						TimeOutDelay = ((18 * result) + 2000) / 1000 + 1;
					}
				}
			}
		}

		/// <summary>
		/// Reads the status Autotune parameter online (using TUN and TRA- absolute Path)
		/// </summary>
		/// <param name="tusAddress">Address of the Tus paramter</param>
		/// <param name="traAddress">Address of the Tra paramter address</param>
		/// <returns>OK if the reading is correct, status</returns>
		public ushort ReadTusStatusOnline(ushort tusAddress, ushort traAddress)
		{
			ushort result = 0;
			object[] returned = null;

			object[] parameters = { tusAddress, traAddress };
			returned = deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons", parameters);

			if (returned != null && returned.Length == 2 && returned[0] is bool)
			{
				if ((bool)returned[0])
				{
					ReadParamResult[] results = (ReadParamResult[])returned[1];
					if (results != null && results.Length != 0)
					{
						ReadParamResult res = results[0];
						if (res.result == eReadWriteParam.OK)
						{
							result = (ushort)res.value;
							UpdateTusParamToModel(result);
						}
						// TRA is optional in the reply. Only a read that returns at least two
						// results updates TimeOutDelay.
						if (results.Length > 1)
						{
							ReadParamResult resTRA = results[1];
							if (resTRA.result == eReadWriteParam.OK)
							{
								ushort traValue = (ushort)resTRA.value;
								UpdateTRAParamToModel(traValue);
								TimeOutDelay = ((18 * traValue) + 2000) / 1000 + 1;
							}

						}
					}
				}
			}
			else if (systemDevice.ProtocolManager.IsInTimeout())
			{
				UpdateTusParamToModel(3);
				result = 3;
			}

			return result;
		}
		/// <summary>
		/// Big-endian: byte 0 is the high byte. For example, {0x01, 0x02} gives 258. The array
		/// needs at least two elements.
		/// </summary>
		public int ConvertToInt(byte[] inTwoBytePassword)
		{
			byte tmpLow;
			byte tmpHigh;

			tmpHigh = inTwoBytePassword[0];
			tmpLow = inTwoBytePassword[1];

			int value = (int)tmpHigh << 8;
			value += (int)tmpLow;

			return value;
		}
	}
}
