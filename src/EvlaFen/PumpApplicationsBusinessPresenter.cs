/*
 * Serves the pump applications panel of a drive device. It reads and writes the "APPT" parameter
 * in the RAM configuration of the device parameter model and asks the device functions panel to
 * select a tree node. InitializePresenter resolves the configurations and GUI manager that the
 * other methods read, so it must run first. TreatCurrentRequest routes UI get-info, set-info and
 * perform-action requests to private handlers. Once SubscribeParams has registered links, changes
 * to the linked data arrive in NotificationLinkedDataHasChanged, which pushes the current "APPT"
 * state back to the HMI. ReleasePresenter removes the links registered for "APPT".
 */
namespace EvlaFen
{
	using System;
	using ApplicativeFunctions;
	using RENLAVO.SysDev.Architecture;
	using CalveRen;
	using GUIDeviceLibrary.SketchView;
	using GUILibraryInterfaces.UIPresenter;
	using GUIManager.Architecture;
	using GUIManager.Common;
	using KernelInterfaces.Architecture;
	using KernelInterfaces.Techno;
	using ParametersManager.Architecture;
	using ParametersManager.Valorizations.Attributes;
	using ParametersManager.Valorizations.Attributes.Enum;
	using ParametersManager.Valorizations.Configurations;
	using ParametersManager.Valorizations.Parameters;
	using UIMessagesLibrary.UISpecificMessages;
	
	public class PumpApplicationsBusinessPresenter : SketchViewBaseBusinessPresenter
	{
		DeviceBrick deviceBrick;
		IConfiguration ramConfiguration;

		#region Private const fields
		
		private const string PropertyModifiedfs = "ModifiedFS";
		private const string PropertyReadOnly = "ReadOnly";
		private IConfiguration functionsLnkConfiguration;
		private const string FuntionPanelID = "DeviceView.TabsPanel.DeviceFunctionsPanel";
		private const string PumpLevelControlPanelID = "LevelControlPanel"; 
		private const string PumpBoosterControlPanelID = "BoosterControlPanel"; 


		private const string FunctionsLnkConfigurationPath =
				"MDL#ExtraDataPM|CFG#Functions|CFG#Functions.Links";


		#endregion

		private GUIManagerBrick guiManager;
		private bool isDirectMode;

		public override bool InitializePresenter(string id)
		{
			String domainId = kernel.DomainId;
			deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>
				(domainId + "#DEV#Drive#DeviceModule.DD.Device");
			ParametersManagerBrick paramManager =
				kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
			if (paramManager != null)
			{
				ramConfiguration = paramManager.GetModel("DeviceParameters").GetConfiguration("RAM");
			}
			// Decides whether UpdateParamValueToModel wraps writes in the "editing" toggle.
			isDirectMode = kernel.DtmMode == DtmMode.DIRECT;
			ParametersManagerBrick ExtraDataPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>
				("FORTIS#DEV#Drive#DeviceModule.CD.ExtraData.ParameterModel");
			functionsLnkConfiguration = ExtraDataPM.GetElement(FunctionsLnkConfigurationPath) as IConfiguration;
			// Takes the first GUI manager brick that the provider returns.
			guiManager = kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];

			return base.InitializePresenter(id);
		}

		public override bool ReleasePresenter()
		{
			// These ids match the links that SubscribeParams("APPT") registers: the base id, plus
			// "_ReadOnly" when the value has a ReadOnly property.
			UnRegisterLinker("APPT");
			UnRegisterLinker("APPT_ReadOnly");
			return base.ReleasePresenter();
		}

		private void UnRegisterLinker(String id)
		{
			Linker.UnRegisterLink(id);
		}

		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			UiResponseMessage responseMessage = null;
			// Each request type is tested in turn. If more than one cast succeeded, the later
			// handler's response would replace the earlier one. Any exception is caught, and the
			// method returns whatever response was set before it, which may be null.
			try
			{
				// GetInfo
				GetInfoRqst getInfoRqst = request as GetInfoRqst;
				if (request != null && getInfoRqst != null)
				{
					responseMessage = GetInfoIdValue(getInfoRqst.InfoId);
				}

				// PerformAction
				PerformActionRqst performActionRqst = request as PerformActionRqst;
				if (request != null && performActionRqst != null)
				{
					responseMessage = GetPerformActionRes(performActionRqst.ActionId, performActionRqst.Arguments);
				}

				//SetInfoRqst
				SetInfoRqst setInfoRqst = request as SetInfoRqst;
				if (request != null && setInfoRqst != null)
				{
					responseMessage = GetSetInfoRes(setInfoRqst.InfoId, setInfoRqst.Value);
				}

			}
			catch (Exception)
			{
			}

			return responseMessage;
		}

		private UiResponseMessage GetSetInfoRes(string infoId, object args)
		{
			if (string.IsNullOrEmpty(infoId))
			{
				return null;
			}

			SetInfoRsp response = new SetInfoRsp(panelId) {InfoId = infoId};

			// Only "SubscribeParams" sets Success. Any other id gets a response whose Success is
			// left as constructed.
			if (infoId == "SubscribeParams")
			{
				response.Success = SubscribeParams(args as String);
			}
			return response;
		}

		private UiResponseMessage GetPerformActionRes(string actionId, object args)
		{
			if (string.IsNullOrEmpty(actionId) && (args != null))
			{
				return null;
			}

			PerformActionRsp response = new PerformActionRsp(panelId) {ActionId = actionId};
			// An action id that is not listed still returns a response, with Success left as
			// constructed.
			switch (actionId)
			{
				case "ApplyApptValue":
					response.Success = UpdateParamValueToModel("APPT", args as string);
					break;
				case "LoadLevelControlPanel":
					response.Success = GetAndLoadTreeNode(PumpLevelControlPanelID);
					break;
				case "LoadBoosterControlPanel":
					response.Success = GetAndLoadTreeNode(PumpBoosterControlPanelID);
					break;
				}
			return response;
		}

		/// <summary>
		/// Returns false when the value is null, the RAM configuration is absent, "APPT" is
		/// missing, or the parameter has no extended Value attribute. Otherwise it returns the
		/// result of the string conversion.
		/// </summary>
		private bool UpdateParamValueToModel(string ParamName, string paramvalue)
		{
			if (paramvalue == null)
			{
				return false;
			}
			bool returnValue = false;

			if (ramConfiguration != null)
			{
				IParameter parameter = ramConfiguration.GetParameter(ParamName);
				if (parameter != null)
				{
					IExtendedAttribute valueAtt = parameter.GetAttribute("Value") as IExtendedAttribute;
					if (valueAtt != null)
					{
						IAttribute parameterEditingProperty = GetAttributeOfParameter(parameter, "editing");
						// In direct mode the parameter's "editing" attribute is set true for the
						// duration of the write and then reset to false, and the write passes true
						// as its extra argument.
						if (isDirectMode)
						{
							parameterEditingProperty.ChangeFrom(this, true);
							returnValue = valueAtt.ChangeFromString(this, paramvalue, true);
							parameterEditingProperty.ChangeFrom(this, false);

						}
						else
						{
							returnValue = valueAtt.ChangeFromString(this, paramvalue);
						}
					}

				}
			}
			return returnValue;
		}

		/// <summary>
		/// Whichever linked object changed, whether the value or its ReadOnly property, the full
		/// "APPT" info is recomputed and sent as a "SetControlValue" event.
		/// </summary>
		public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			if (objectId != null && newValue != null)
			{
				string id = objectId.ToString();
				SendInfoToHMI("SetControlValue", GetParameterValue("APPT"));
			}
		}

		private void SendInfoToHMI(string infoId, object newValue)
		{
			EventInfo response = new EventInfo(panelId) {InfoId = infoId, Value = newValue};
			NotifyHMIEventOccured(new UiEventMessage[] {response}, true);
		}

		private UiResponseMessage GetInfoIdValue(string infoId)
		{
			if (string.IsNullOrEmpty(infoId))
			{
				return null;
			}

			GetInfoRsp response = new GetInfoRsp(panelId) {InfoId = infoId};
			if (infoId == "APPT")
			{
				response.Value = GetParameterValue("APPT");
			}
			return response;
		}

		private void RegisterLinker(string id, string path)
		{
			Linker.RegisterLink(id, path);
		}

		private IAttribute GetAttributeOfParameter(IParameter parameter, string attributeId)
		{
			if (parameter != null && !string.IsNullOrEmpty(attributeId))
			{
				IExtendedAttribute attribute = parameter.GetAttribute(attributeId);
				if (attribute != null)
				{
					return attribute;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the control info for a parameter, using its name as both Id and Code, or returns
		/// null when the parameter is not in the RAM configuration.
		/// </summary>
		private Object GetParameterValue(String paramName)
		{
			SettingParamControlInfo parameterInfo = new SettingParamControlInfo() {Id = paramName, Code = paramName};
			
			IParameter parameter = ramConfiguration.GetParameter(paramName);
			if (parameter == null)
			{
				return null;
			}

			IAttribute valueAtt = GetAttributeOfParameter(parameter, "Value");
			IAttribute readOnlyProperty;
			if (valueAtt != null)
			{
				// The displayed value is turned back into its enumeration code. For an attribute
				// that is not enumerable, GetCodeFromValue yields an empty string.
				parameterInfo.Value = GetCodeFromValue(valueAtt, valueAtt.AsDisplayedValue());
				
				//status indicate enabled or readOnly
				IExtendedAttribute attribute = valueAtt as IExtendedAttribute;
				if (attribute != null)
				{

					readOnlyProperty = attribute.GetProperty(PropertyReadOnly);
					if (readOnlyProperty != null)
					{
						// ValueControlEnabled is the inverse of ReadOnly: ReadOnly true gives
						// false. Without a ReadOnly property it keeps its initial value.
						parameterInfo.ValueControlEnabled = !readOnlyProperty.AsBoolean();
					}
				}
			}
			return parameterInfo;

		}

		/// <summary>
		/// Returns false only when the parameter is missing. It returns true even when there is no
		/// Value attribute and nothing was registered.
		/// </summary>
		private bool SubscribeParams(String paramName)
		{
			IParameter parameter = ramConfiguration.GetParameter(paramName);
			if (parameter == null)
			{
				return false;
			}

			IAttribute valueAtt = GetAttributeOfParameter(parameter, "Value");

			if (valueAtt != null)
			{
				// For "APPT" this links the id "APPT" to the path "<PMId>|<Path>|ATB#Value". The
				// ReadOnly link appends "|PPT#ReadOnly".
				RegisterLinker(paramName, parameter.PMId + "|" + parameter.Path + "|ATB#Value");

				IExtendedAttribute attribute = valueAtt as IExtendedAttribute;
				if (attribute != null && attribute.GetProperty(PropertyReadOnly) != null)
				{
					RegisterLinker(paramName + "_ReadOnly", parameter.PMId + "|" + parameter.Path + "|ATB#Value|PPT#ReadOnly");
				}

			}

			return true;
		}

		
		#region GetCodeFromValue
		
		private String GetCodeFromValue(IAttribute attribute, String editValue)
		{
			if (attribute != null)
			{
				IEnumerableAttribute enumAtt = attribute as IEnumerableAttribute;
				if (enumAtt != null)
				{
					return enumAtt.GetCodeValueFromDisplayedValue(editValue);
				}
			}
			return string.Empty;
		}

		#endregion
		
		/// <summary>
		/// Finds the first Functions.Links parameter whose "panelId" equals PanelID and reads its
		/// "treeViewStructureNodeId". It then tells the device functions panel's presenter to
		/// select that node.
		/// </summary>
		private bool GetAndLoadTreeNode(string PanelID)
		{
			bool blReturn = false;
			string nodeID = string.Empty;

			if (functionsLnkConfiguration != null)
			{
				foreach (IParameter parameter in functionsLnkConfiguration.GetParameters())
				{
					if (parameter.GetAttribute("panelId") != null &&
					    parameter.GetAttributeValue("panelId").Equals(PanelID))
					{
						nodeID = parameter.GetAttribute("treeViewStructureNodeId").AsString();
						break;
					}
				}
			}

			// The result becomes true as soon as a node id is found and a GUI manager exists, even
			// if the functions panel data or its presenter is absent and no selection is made.
			if (!nodeID.Equals(string.Empty) && guiManager != null)
			{
				blReturn = true;
				PanelData panelData = guiManager.GetPanelData(FuntionPanelID);
				if (panelData != null)
				{
					ApplicativeFunctionsBusinessPresenter applicativeFunctionsBusinessPresenter =
						(ApplicativeFunctionsBusinessPresenter)panelData.Presenter;
					if (applicativeFunctionsBusinessPresenter != null)
					{
						applicativeFunctionsBusinessPresenter.SetPropertyValue(FuntionPanelID, "SELECT_NODE", new Object[] {nodeID});
					}
				}
			}
			return blReturn;
		}

	}
}
