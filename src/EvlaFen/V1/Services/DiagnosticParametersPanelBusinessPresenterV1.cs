/*
 * Reads a drive's diagnostic values for a panel and writes one warranty date back to the device.
 * InitializePresenter must run first: it looks up the device brick, that brick's RAM parameter
 * configuration and an environment "Synchronized" attribute, and every later read or write depends
 * on them. A read starts from a "GetData" action or from the attribute changing to "YES".
 * ReadDiagnosticParameters then runs five group readers. Each makes one ReadParamsNonCons call,
 * copies the values into the RAM model and adds display strings to a shared dictionary. A
 * "WriteWarrantyDate" action packs the date into 16 bits and writes it between two writes of
 * parameter 1500.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalveRen;
using KernelInterfaces.Techno;
using DriveTransportServices.DriveTransportTypes;
using RENLAVO.SysDev.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Services;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen.V1.Services
{
	public class DiagnosticParametersPanelBusinessPresenterV1 : GUIDeviceLibrary.SketchView.SketchViewBaseBusinessPresenter
	{
			
		#region Attribute
		/// <summary>
		/// Appended to the kernel domain id with a "#" separator to find the device brick in
		/// InitializePresenter.
		/// </summary>
		private const string DeviceBrickPath							= "DEV#Drive#DeviceModule.DD.Device";
		/// <summary>
		/// Already starts with "#", so InitializePresenter appends it straight to the domain id
		/// with no separator.
		/// </summary>
		private const string EnvironmentModuleElementId					= "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
		/// <summary>
		/// Path inside the environment parameter model; changes to the attribute at this path call
		/// SynchronizedAttributeValueChanged.
		/// </summary>
		private const string SynchronizedPath							= "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
		private const string SynchronizedAttributeEnumYes				= "YES";
		private const string SynchronizedAttributeEnumNo				= "NO";
		/// <summary>
		/// Kept in a field so the ValueChanged subscription made in InitializePresenter stays
		/// attached to this attribute instance.
		/// </summary>
		private IAttribute _synchronizedAttribute						= null;
		
		/// <summary>
		/// Set in InitializePresenter; every reader returns an empty list while it is null.
		/// </summary>
		IDeviceBrick deviceBrick = null;
		/// <summary>
		/// Read service: its argument array lists device addresses, and callers expect the result
		/// {bool success, ReadParamResult[] values} in that order.
		/// </summary>
		private const string ReadParamsNonCons = "ReadParamsNonCons";
		/// <summary>
		/// Write service: it takes one dictionary of address to WriteParamArgs, and callers treat a
		/// two-element result with a true first element as success.
		/// </summary>
		private const string WriteParamsNonConsService = "WriteParamsNonCons";
		
		//IGBT Diagnostic parameters
		///TAC parameter
		private const ushort TAC_PARM_ADD = 3235;
		/// <summary>
		/// Each *_PARM_ADD is a device address sent to the read service, and each *_PARAM_CODE
		/// names a RAM model parameter. The readers pair them by array position, so the address
		/// list and the code list inside a reader must stay in the same order.
		/// </summary>
		private const string TAC_PARAM_CODE = "TAC";
		///TAC2 parameter
		private const ushort TAC2_PARM_ADD = 3242;
		private const string TAC2_PARAM_CODE = "TAC2";
		///NTJ parameter
		private const ushort NTJ_PARM_ADD = 3248;
		private const string NTJ_PARAM_CODE = "NTJ";
		///NTJI parameter
		private const ushort NTJI_PARM_ADD = 13734;
		private const string NTJI_PARAM_CODE = "NTJI";
		
		//ThermalSensor Diagnostic parameters
		///TSU1 parameter
		private const ushort ThermalSize_PARM_ADD = 0x07F1;
		private const ushort TSU1_PARM_ADD = 13760;
		private const string TSU1_PARAM_CODE = "TSU1";
		///TSU2 parameter
		private const ushort TSU2_PARM_ADD = 13761;
		private const string TSU2_PARAM_CODE = "TSU2";
		///TSV1 parameter
		private const ushort TSV1_PARM_ADD = 13762;
		private const string TSV1_PARAM_CODE = "TSV1";
		///TSV2 parameter
		private const ushort TSV2_PARM_ADD = 13763;
		private const string TSV2_PARAM_CODE = "TSV2";
		///TSW1 parameter
		private const ushort TSW1_PARM_ADD = 13764;
		private const string TSW1_PARAM_CODE = "TSW1";
		///TSW2 parameter
		private const ushort TSW2_PARM_ADD = 13765;
		private const string TSW2_PARAM_CODE = "TSW2";
		///TSR1 parameter
		private const ushort TSR1_PARM_ADD = 13766;
		private const string TSR1_PARAM_CODE = "TSR1";
		///TSR2 parameter
		private const ushort TSR2_PARM_ADD = 13767;
		private const string TSR2_PARAM_CODE = "TSR2";
		
		//DriveState Diagnostic parameters
		///SUP1 parameter
		private const ushort SUP1_PARM_ADD = 13742;
		private const string SUP1_PARAM_CODE = "SUP1";
		///SUP2 parameter
		private const ushort SUP2_PARM_ADD = 13743;
		private const string SUP2_PARAM_CODE = "SUP2";
		///SUP3 parameter
		private const ushort SUP3_PARM_ADD = 13744;
		private const string SUP3_PARAM_CODE = "SUP3";
		///SUP4 parameter
		private const ushort SUP4_PARM_ADD = 13745;
		private const string SUP4_PARAM_CODE = "SUP4";
		///SUP5 parameter
		private const ushort SUP5_PARM_ADD = 13746;
		private const string SUP5_PARAM_CODE = "SUP5";
		///ULN pararameter
		private const ushort ULN_PARM_ADD = 3207;
		private const string ULN_PARAM_CODE = "ULN";
		///UL1 pararameter
		private const ushort UL1_PARM_ADD = 13747;
		private const string ULN1_PARAM_CODE = "ULN1";
		///UL2 pararameter
		private const ushort UL2_PARM_ADD = 13748;
		private const string ULN2_PARAM_CODE = "ULN2";
		///UL3 pararameter
		private const ushort UL3_PARM_ADD = 13749;
		private const string ULN3_PARAM_CODE = "ULN3";
		///VBUS pararameter
		private const ushort VBUS_PARM_ADD = 3243;
		private const string VBUS_PARAM_CODE = "VBUS";
		
		//FanManagement Diagnostic parameters
		///FSPD parameter
		private const ushort FSPD_PARM_ADD = 3263;
		private const string FSPD_PARAM_CODE = "FSPD";
		///FCPT parameter
		private const ushort FCPT_PARM_ADD = 3262;
		private const string FCPT_PARAM_CODE = "FCPT";
		
		//Warranty Diagnostic parameters
		///LCAD Parameter
		private const ushort LCAD_PARM_ADD = 13721;
		private const string LCAD_PARAM_CODE = "LCAD";
		
		
		//Dictionary to hold Diagnistic parameters
		private Dictionary<string, IList<string>> parameterArray = null;
		/// <summary>
		/// Thermal sensor readings above this value are turned into negative numbers by subtracting
		/// them from it.
		/// </summary>
		private const int MAX_THERMALSENSOR_VALUE = 65534;
		
		/// <summary>
		/// The "RAM" configuration of the "DeviceParameters" model. Every reader looks up
		/// parameters here by code and pushes raw device values into their "Value" attribute.
		/// </summary>
		private IConfiguration ramConfiguration = null;
		#endregion
			
		#region Methods : Redefined Function
		/// <summary>
		/// The order matters. The brick is fetched first because the RAM configuration comes from
		/// its parameters manager. Subscribing to the synchronized attribute makes every later
		/// "YES" trigger a full read and panel refresh.
		/// </summary>
		public override bool InitializePresenter(string id)
		{
			deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#" + DeviceBrickPath);
			ramConfiguration = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM");
			_synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
			_synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
			return base.InitializePresenter(id);
		}

		/// <summary>
		/// Execute a request
		/// <param name="request">request a executer</param>
		/// </summary>
		public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
		{
			// Stays null for requests of other types, for a GetInfoRqst whose InfoId is null, and
			// for actions that GetNotificationInfo does not handle.
			UiResponseMessage responseMessage = null;
			// Case 1 : PerformActionRqst
			if(request != null)
			{
				PerformActionRqst performActionRequest;
				if((performActionRequest = request as PerformActionRqst) != null)
				{
					responseMessage = GetNotificationInfo(performActionRequest);
				}
			}
			// Case 2 : GetInfoRqst
			if(request != null)
			{
				GetInfoRqst getInfoRequest;
				if((getInfoRequest = request as GetInfoRqst) != null)
				{
					// "IsPS3FDT" goes explicitly to the base implementation. Every other non-null
					// id goes through GetInfoIdValue as it resolves on this instance.
					if (getInfoRequest.InfoId != null && getInfoRequest.InfoId != "IsPS3FDT")
					{
						responseMessage = GetInfoIdValue(getInfoRequest.InfoId);
					}
					else if (getInfoRequest.InfoId != null && getInfoRequest.InfoId == "IsPS3FDT")
					{
						responseMessage = base.GetInfoIdValue(getInfoRequest.InfoId);
					}
				}
			}
			return responseMessage;
		}

		/// <summary>
		/// Execute an notification information demand
		/// <param name="request">perform action command</param>
		/// <returns>information demanded</returns>
		/// </summary>
		public virtual KernelInterfaces.Techno.UiResponseMessage GetNotificationInfo(PerformActionRqst request)
		{
			if (request != null && request.ActionId != null)
			{
				// The request's ActionId is copied back so the caller can match the response to
				// its request.
				PerformActionRspExt response = new PerformActionRspExt(this.panelId);
				response.ActionId = request.ActionId;

				switch (request.ActionId)
				{
					case "GetData":
						{
							// The result is the shared parameterArray dictionary, keyed by group
							// name, with a list of display strings for each group.
							response.Result = ReadDiagnosticParameters();
							return response;
						}
					case "WriteWarrantyDate":
						{
							// Arguments must hold a boxed DateTime; any other value makes this
							// unboxing cast throw InvalidCastException.
							response.Result = WriteWarrantyDate((DateTime)request.Arguments);
							return response;
						}
				}
			}
			// Reached for a null request, a null ActionId or an ActionId other than the two
			// handled above.
			return null;

		}
		#endregion
		#region Methods :Private Function
		
		/// <summary>
		/// Write Warranty date parameter
		/// </summary>
		/// <param name="dateTime"></param>
		/// <returns></returns>
		private bool WriteWarrantyDate(DateTime dateTime)
		{
			// Packs day, month and year into one 16-bit value before anything is sent to the
			// device.
			uint dt = ConvertDate(dateTime);

			// Parameter 1500 is set to one mode value before the date write and to the other after
			// it. The results of these two writes are ignored, so only the date write's result is
			// returned.
			WriteModeParam(true);
			bool operationResultWrite = WriteWarrantyDateToDevice(dt);
			WriteModeParam(false);

			return operationResultWrite;
		}
		
		private bool WriteWarrantyDateToDevice(uint dateValue)
		{
			Dictionary<ushort, WriteParamArgs> parametersToWrite = new Dictionary<ushort, WriteParamArgs>();
			// The packed date goes to the LCAD address as an unsigned 16-bit value, in a
			// dictionary with only that entry.
			parametersToWrite.Add(LCAD_PARM_ADD, new WriteParamArgs() { type = eType.e_UNSIGNED16, value = dateValue });
			
			Object[] operationResult = deviceBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new Object[] { parametersToWrite });
			
			// Returns true only for a non-null two-element array whose first element is a boxed
			// true. A null, a different length or a non-bool first element all give false.
			return ((operationResult != null) && (operationResult.Length == 2) && (operationResult[0] is bool) && ((bool)operationResult[0]));
		}

		private UInt32 GetIntFromBitArray(BitArray bitArray)
		{
			uint result = 0;
			// Adds 2 to the power i for each set bit i. With the 16-bit array from ConvertDate,
			// the largest term is 2^15, which still fits the UInt16 conversion each term goes
			// through.
			for (int i = 0; i < bitArray.Count; i++)
				if (bitArray[i])
					result += Convert.ToUInt16(Math.Pow(2, i));
			return result;
		}
		private UInt32 ConvertDate(DateTime dateTime)
		{
			int yy = dateTime.Year;
			int mm = dateTime.Month;
			int dd = dateTime.Day;

			// The stored year is an offset from 2000, so 2024 becomes 24.
			yy = yy - 2000;

			// Each int becomes four bytes, so each BitArray holds 32 bits. Bit 0 is the least
			// significant bit of the first byte.
			byte[] dayByte = BitConverter.GetBytes(dd);
			byte[] monthByte = BitConverter.GetBytes(mm);
			byte[] yearByte = BitConverter.GetBytes(yy);

			BitArray dayBitrray = new BitArray(dayByte);
			BitArray monthBitrray = new BitArray(monthByte);
			BitArray yearBitrray = new BitArray(yearByte);

			BitArray warrantyBitrray = new BitArray(16);

			// The day fills bits 0-4, the month bits 5-8 and the year offset bits 9-15. Only the
			// low 5, 4 and 7 bits of each are copied, so years outside 2000-2127 wrap. For
			// example, 15 March 2024 gives 15 + 3*32 + 24*512 = 12399.
			int dd_position_copy_start = 0;
			int dd_position_paste_start = 0;
			while (dd_position_copy_start <= 4)
				warrantyBitrray[dd_position_copy_start++] = dayBitrray[dd_position_paste_start++];

			int ff_position_copy_start = 5;
			int ff_position_paste_start = 0;
			while (ff_position_copy_start <= 8)
				warrantyBitrray[ff_position_copy_start++] = monthBitrray[ff_position_paste_start++];

			int yy_position_copy_start = 9;
			int yy_position_paste_start = 0;
			while (yy_position_copy_start <= 15)
				warrantyBitrray[yy_position_copy_start++] = yearBitrray[yy_position_paste_start++];

			return GetIntFromBitArray(warrantyBitrray);
		}

		private bool WriteModeParam(bool writeToTp)
		{
			// Builds a one-entry write to address 1500, with the value chosen by writeToTp. It is
			// sent through the same write service and success check as the warranty date.
			Dictionary<ushort, WriteParamArgs> parametersToWrite = new Dictionary<ushort, WriteParamArgs>();
			if (writeToTp)
				parametersToWrite.Add(1500, new WriteParamArgs() { type = eType.e_UNSIGNED16, value = 21584 });//TP
			else
				parametersToWrite.Add(1500, new WriteParamArgs() { type = eType.e_UNSIGNED16, value = 20299 });//ST

			Object[] operationResult = deviceBrick.ProtocolsManager.ExecuteCommunicationService(WriteParamsNonConsService, new Object[] { parametersToWrite });

			return ((operationResult != null) && (operationResult.Length == 2) && (operationResult[0] is bool) && ((bool)operationResult[0]));
		}

		private void SynchronizedAttributeValueChanged(object sender, IAttribute attribute)
		{
			// Sent only on YES, where the read result replaces it. For other values it stays false
			// and is never used.
			object messageObjectValue = false;
			if (attribute != null)
			{
				// YES
				if (attribute.AsString() == SynchronizedAttributeEnumYes)
				{
					// The device is read first, so the panel receives fresh values before the
					// warranty date control is enabled.
					messageObjectValue = ReadDiagnosticParameters();
					EventInfo setParamViewEvent						= new EventInfo(panelId);
					setParamViewEvent.InfoId						= "SetParamValues";
					setParamViewEvent.Value							= messageObjectValue;
						
					// Sends the dictionary of group lists to the panel under the info id
					// "SetParamValues".
					this.NotifyHMIEventOccured(setParamViewEvent);
					
					EventInfo enableWarrantyDate			= new EventInfo(panelId);
					enableWarrantyDate.InfoId				= "EnableWarrantyDateControl";
					enableWarrantyDate.Value				= true;
					
					this.NotifyHMIEventOccured(enableWarrantyDate);
				}
				// NO
				else if (attribute.AsString() == SynchronizedAttributeEnumNo)
				{
					// On "NO" no device read is made; only the warranty date control is disabled.
					EventInfo disableWarrantyDate			= new EventInfo(panelId);
					disableWarrantyDate.InfoId				= "EnableWarrantyDateControl";
					disableWarrantyDate.Value				= false;
					
					this.NotifyHMIEventOccured(disableWarrantyDate);
				}
			}
		}

		#region REAL FUNCTIONS
		/// <summary>
		/// Read Diagnostic Parameters
		/// </summary>
		/// <returns></returns>
		private object ReadDiagnosticParameters ()
		{
			//clear parameterArray
			if (this.parameterArray != null)
				this.parameterArray.Clear();
			else
				this.parameterArray = new Dictionary<string, IList<string>>();
			
			//IGBT
			if (!this.parameterArray.ContainsKey("IGBT"))
			{
				// The dictionary was just cleared, so none of the keys is present. Each group is
				// therefore read on every call, in the order IGBT, ThermalSensor, DriveState,
				// FanManagement, WarrantyManagement, with one service call per group.
				IList<string> tempIGBT = ReadDiagnosticIGBTParameters();
				this.parameterArray.Add("IGBT", tempIGBT);
			}
			
			//ThermalSensor
			if (!this.parameterArray.ContainsKey("ThermalSensor"))
			{
				IList<string> tempThermalSensor = ReadDiagnosticThermalSensorParameters();
				this.parameterArray.Add("ThermalSensor", tempThermalSensor);
			}
			
			//DriveState
			if (!this.parameterArray.ContainsKey("DriveState"))
			{
				IList<string> tempDriveState = ReadDiagnosticDriveStateParameters();
				this.parameterArray.Add("DriveState", tempDriveState);
			}
			
			//FanManagement
			if (!this.parameterArray.ContainsKey("FanManagement"))
			{
				IList<string> tempFanManagement = ReadDiagnosticFanManagementParameters();
				this.parameterArray.Add("FanManagement", tempFanManagement);
			}
			
			//Warranty Management
			if (!this.parameterArray.ContainsKey("WarrantyManagement"))
			{
				IList<string> tempWarrantyManagement = ReadDiagnosticWarrantyManagementParameters();
				this.parameterArray.Add("WarrantyManagement", tempWarrantyManagement);
			}

			// Returns the field itself, not a copy. The next read or ReleasePresenter clears the
			// same dictionary the caller received.
			return this.parameterArray;
		}
		
		
		/// <summary>
		/// Empties the cached readings before the base release. The dictionary instance is kept and
		/// refilled by any later read.
		/// </summary>
		public override bool ReleasePresenter()
		{
			if (parameterArray != null)
				parameterArray.Clear();
			return base.ReleasePresenter();
		}

		private IList<string> ReadDiagnosticIGBTParameters()
		{
			// Stays empty if the brick is missing, the protocol manager reports a timeout, the
			// service fails or the number of values is not 4.
			List<string> resultIGBTProtocolParams = new List<string>();
			string[] IGBTModelParams = new string[] { TAC_PARAM_CODE, TAC2_PARAM_CODE, NTJ_PARAM_CODE, NTJI_PARAM_CODE };
			if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
			{
				// The four addresses are sent in the same order as IGBTModelParams, so value i
				// belongs to code i.
				Object[] readProtocolParams = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new Object[] { TAC_PARM_ADD, TAC2_PARM_ADD, NTJ_PARM_ADD, NTJI_PARM_ADD });

				if ((readProtocolParams != null) && (readProtocolParams.Length == 2) &&
					(readProtocolParams[0] is bool) && (bool)readProtocolParams[0])
				{
					ReadParamResult[] allParams = (ReadParamResult[])readProtocolParams[1];
					if (allParams != null)
					{
						for (int i = 0; i < allParams.Length; i++)
						{
							// Checked inside the loop, so a count other than the four requested
							// breaks on the first pass and leaves the list empty.
							if (allParams.Length != 4)
								break;

							// If a model parameter or its Value attribute is missing, that entry
							// is skipped, and later values move to earlier positions in the list.
							IParameter modelParam = ramConfiguration.GetParameter(IGBTModelParams[i]);
							if (modelParam != null)
							{
								IExtendedAttribute valueAttribute = modelParam.GetAttribute("Value");
								if (valueAttribute != null)
								{
									valueAttribute.ChangeFrom(this, allParams[i].value); //RAM
									valueAttribute.ChangeFrom(this, allParams[i].value);
									// Uses the model's DisplayedValue after the raw value has been
									// pushed into Value, and falls back to the raw value's text
									// when that is null.
									string displayedValue = modelParam.GetAttributeValue("DisplayedValue") ?? allParams[i].value.ToString();
									resultIGBTProtocolParams.Add(displayedValue);
								}
							}
						}
					}
				}
			}
			return resultIGBTProtocolParams;
		}

		private IList<string> ReadDiagnosticThermalSensorParameters()
		{
			List<string> resultThermalSensorProtocolParams = new List<string>();
			string[] ThermalSensorModelParams = new string[] { TSU1_PARAM_CODE, TSU2_PARAM_CODE, TSV1_PARAM_CODE, TSV2_PARAM_CODE, TSW1_PARAM_CODE, TSW2_PARAM_CODE, TSR1_PARAM_CODE, TSR2_PARAM_CODE };
			if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
			{
				// Eight sensor addresses, in the same order as ThermalSensorModelParams.
				Object[] readProtocolParams = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new Object[] { TSU1_PARM_ADD, TSU2_PARM_ADD, TSV1_PARM_ADD, TSV2_PARM_ADD, TSW1_PARM_ADD, TSW2_PARM_ADD, TSR1_PARM_ADD, TSR2_PARM_ADD });

				if ((readProtocolParams != null) && (readProtocolParams.Length == 2) &&
					(readProtocolParams[0] is bool) && (bool)readProtocolParams[0])
				{
					ReadParamResult[] allParams = (ReadParamResult[])readProtocolParams[1];
					if (allParams != null)
					{
						for (int i = 0; i < allParams.Length; i++)
						{
							// Eight values must come back; any other count gives an empty list.
							if (allParams.Length != 8)
								break;

							IParameter modelParam = ramConfiguration.GetParameter(ThermalSensorModelParams[i]);
							if (modelParam != null)
							{
								IExtendedAttribute valueAttribute = modelParam.GetAttribute("Value");
								if (valueAttribute != null)
								{
									if (allParams[i].value > MAX_THERMALSENSOR_VALUE)
									{
										// For example, a raw 65535 becomes 65534 - 65535 = -1.
										// That int is stored in RAM and shown as "-1" without
										// consulting DisplayedValue.
										int minusValue = MAX_THERMALSENSOR_VALUE - (int)allParams[i].value;
										valueAttribute.ChangeFrom(this, minusValue);

										resultThermalSensorProtocolParams.Add(minusValue.ToString());
									}
									else
									{
										valueAttribute.ChangeFrom(this, allParams[i].value); //RAM
										string displayedValue = modelParam.GetAttributeValue("DisplayedValue") ?? allParams[i].value.ToString();
										resultThermalSensorProtocolParams.Add(displayedValue);
									}
								}
							}
						}
					}
				}
			}
			return resultThermalSensorProtocolParams;
		}

		private IList<string> ReadDiagnosticDriveStateParameters()
		{
			List<string> resultDriveStateProtocolParams = new List<string>();
			// Entry i names the model parameter for address i in the read call below. Both lists
			// hold ten entries.
			string[] DriveStateModelParams = new string[] { SUP1_PARAM_CODE, SUP2_PARAM_CODE, SUP3_PARAM_CODE, SUP4_PARAM_CODE, SUP5_PARAM_CODE, ULN_PARAM_CODE, "UL1", "UL2", "UL3", VBUS_PARAM_CODE };
			if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
			{
				Object[] readProtocolParams = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new Object[] { SUP1_PARM_ADD, SUP2_PARM_ADD, SUP3_PARM_ADD, SUP4_PARM_ADD, SUP5_PARM_ADD, ULN_PARM_ADD, UL1_PARM_ADD, UL2_PARM_ADD, UL3_PARM_ADD, VBUS_PARM_ADD });

				if ((readProtocolParams != null) && (readProtocolParams.Length == 2) &&
					(readProtocolParams[0] is bool) && (bool)readProtocolParams[0])
				{
					ReadParamResult[] allParams = (ReadParamResult[])readProtocolParams[1];
					if (allParams != null)
					{
						for (int i = 0; i < allParams.Length; i++)
						{
							// Ten values must come back; any other count gives an empty list.
							if (allParams.Length != 10)
								break;

							IParameter modelParam = ramConfiguration.GetParameter(DriveStateModelParams[i]);
							if (modelParam != null)
							{
								IExtendedAttribute valueAttribute = modelParam.GetAttribute("Value");
								if (valueAttribute != null)
								{
									valueAttribute.ChangeFrom(this, allParams[i].value); //RAM
									// For an enumeration attribute, the parameters manager service
									// returns the state list and the first element is shown. A
									// null result adds nothing for that parameter, which moves
									// later entries forward.
									if (valueAttribute is IEnumerableAttribute)
									{
										object[] states = kernel.ServicesManager.ExecuteInternalService(PMServicesRequestTypes.ParametersManagerServices.ToString(),
																										PMServicesType.GetEnumerationStates, valueAttribute);
										if (states != null)
										{
											resultDriveStateProtocolParams.Add((string)states[0]);
										}
									}
									else
									{
										string displayedValue = modelParam.GetAttributeValue("DisplayedValue") ?? allParams[i].value.ToString();
										resultDriveStateProtocolParams.Add(displayedValue);
									}
								}
							}
						}
					}
				}
			}
			return resultDriveStateProtocolParams;
		}

		private IList<string> ReadDiagnosticFanManagementParameters()
		{
			List<string> resultFanManagementProtocolParams = new List<string>();
			string[] FanManagementModelParams = new string[] { FSPD_PARAM_CODE, FCPT_PARAM_CODE };
			if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
			{
				// Fan speed and fan count addresses, in the same order as
				// FanManagementModelParams.
				Object[] readProtocolParams = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new Object[] { FSPD_PARM_ADD, FCPT_PARM_ADD });

				if ((readProtocolParams != null) && (readProtocolParams.Length == 2) &&
					(readProtocolParams[0] is bool) && (bool)readProtocolParams[0])
				{
					ReadParamResult[] allParams = (ReadParamResult[])readProtocolParams[1];
					if (allParams != null)
					{
						for (int i = 0; i < allParams.Length; i++)
						{
							// Both values must come back, or the list stays empty.
							if (allParams.Length != 2)
								break;

							IParameter modelParam = ramConfiguration.GetParameter(FanManagementModelParams[i]);
							if (modelParam != null)
							{
								IExtendedAttribute valueAttribute = modelParam.GetAttribute("Value");
								if (valueAttribute != null)
								{
									valueAttribute.ChangeFrom(this, allParams[i].value); //RAM
									string displayedValue = modelParam.GetAttributeValue("DisplayedValue") ?? allParams[i].value.ToString();
									resultFanManagementProtocolParams.Add(displayedValue);
								}
							}
						}
					}
				}
			}
			return resultFanManagementProtocolParams;
		}

		private IList<string> ReadDiagnosticWarrantyManagementParameters()
		{
			List<string> resultDiagnosticWarrantyParams = new List<string>();
			if (deviceBrick != null && !deviceBrick.ProtocolsManager.IsInTimeout())
			{
				// Only the warranty date address is requested, so exactly one value is expected.
				Object[] readProtocolParams = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonCons, new Object[] { LCAD_PARM_ADD });
				if ((readProtocolParams != null) && (readProtocolParams.Length == 2) &&
					(readProtocolParams[0] is bool) && (bool)readProtocolParams[0])
				{
					ReadParamResult[] allParams = (ReadParamResult[])readProtocolParams[1];
					if (allParams != null)
					{
						for (int i = 0; i < allParams.Length; i++)
						{
							if (allParams.Length != 1)
								break;

							// Looked up by the single LCAD code rather than by index, since there
							// is only one parameter.
							IParameter modelParam = ramConfiguration.GetParameter(LCAD_PARAM_CODE);
							if (modelParam != null)
							{
								IExtendedAttribute valueAttribute = modelParam.GetAttribute("Value");
								if (valueAttribute != null)
								{
									DateTimeDecoder decoder = new DateTimeDecoder();
									ushort valueResult;
									// Text shown when the raw value's string form does not parse
									// as a UInt16.
									string decodedValue = "00/00/0000";
									if (UInt16.TryParse(allParams[i].value.ToString(), out valueResult))
									{
										// Turns the packed 16-bit date into display text.
										decodedValue = decoder.GetDate(valueResult);
									}
									// RAM stores the raw packed value; only the returned list
									// holds the decoded text.
									valueAttribute.ChangeFrom(this, allParams[i].value); //RAM
									resultDiagnosticWarrantyParams.Add(decodedValue);
								}
							}
						}
					}
				}
			}
			return resultDiagnosticWarrantyParams;
		}
		#endregion
		#endregion
	}
}
