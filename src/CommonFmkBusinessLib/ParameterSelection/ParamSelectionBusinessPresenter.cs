/*
 * Presenter for a parameter-selection panel that answers UI messages with grid data built from a
 * device parameter model. InitializePresenter must run first: it fetches the device model and its
 * "RAM" configuration, then reads the panel's XML configuration, loads the model named there into
 * the matching parameter manager port, and builds the column definitions from that model's
 * "Columns" configuration. Requests are routed by message type to three handlers; PerformAction
 * picks its work by action id and returns columns, row lists for a group and all its subgroups, or
 * the RAM parameter that has a given address. Each row-list action replaces the list kept in the
 * matching field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ExtGUILibrary.Common;
using GUILibraryInterfaces.DataObjects.ParameterSelection;
using GUILibraryInterfaces.UIPresenter;
using GUIManager.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonFmkBusinessLib.ParameterSelection
{
	public class ParamSelectionBusinessPresenter : PSDialogBoxGenericPresenter
	{
		#region Private PM ID
		/// <summary>
		/// Appended to kernel.DomainId to form the element id of the GUI manager brick that
		/// supplies this panel's configuration.
		/// </summary>
		private const string GuiModuleElementId = "#GUIModule#GUIModule.CD.GUIManager";
		#endregion

		#region PM Attributes
		/// <summary>
		/// The "RAM" configuration of the device model, set in InitializePresenter.
		/// GetParameterByAddress searches it directly; GetMbAdress skips its fallback while it is
		/// null.
		/// </summary>
		private IConfiguration ramConfiguration;
		private const string AttributeMnemo = "Mnemo";
		private const string AttributeLongLabel = "LongLabel";
		private const string AttributeValue = "Value";
		/// <summary>
		/// Name of the attribute holding a parameter's address. GetParameterByAddress compares its
		/// persisted string text with the requested address.
		/// </summary>
		private const string AttributeAddress = "mbAddress";
		#endregion

		/// <summary>
		/// Rows from the last "SupporteParameters" action that found its group; each such action
		/// replaces this list.
		/// </summary>
		protected IList<SupportedRowData> supportedRowData;
		protected ParametersManager.Valorizations.Model.IModel DeviceModel { get; set; }
		/// <summary>
		/// Replaced each time "CurrentParameters" finds its group.
		/// </summary>
		protected IList<RowData> selectedRowData; // This stores the Current Parameter list to avoid further processing each time the grid is loaded

		#region Initialization

		/// <summary>
		/// Checks for SetInfoRqst, then GetInfoRqst, then PerformActionRqst; any other request type
		/// gets a null response. TreatCurrentExternalRequest uses the same routing.
		/// </summary>
		public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
		{
			UiResponseMessage response = null;
			var message = request as SetInfoRqst;

			if (message != null)
			{
				response = SetInfoIdValue(message.InfoId, message.Value);
			}
			else
			{
				var infoQuery = request as GetInfoRqst;
				if (infoQuery != null)
				{
					response = GetInfoIdValue(infoQuery.InfoId);
				}
				else
				{
					var cmd = request as PerformActionRqst;
					if (cmd != null)
					{
						response = PerformAction(cmd.ActionId, cmd.Arguments);
					}
				}
			}
			return response;
		}

		private const string _CONFIG_COLUMNS = "Columns";
		/// <summary>
		/// The config name goes to the exception beside this text; LoadColumnSettings passes
		/// "Columns".
		/// </summary>
		private const string _EXCEPTION_MODEL_HAS_NO_CONFIG = "The model has no '%1' configuration!";
		private const string _EXCEPTION_CONFIG_HAS_NO_DEFINED_PARAM = "The configuration '%1' has no parameter defined!";

		/// <summary>
		/// Built by LoadColumnSettings while SetConfiguration runs. It stays null if configuration
		/// never loaded, so "GetColumnList" then returns null.
		/// </summary>
		private IList<ColumnData> listOfColumns; 

		/// <summary>
		/// Returns the information value
		/// </summary>
		/// <param name="infoId"></param>
		/// <returns></returns>
		private UiResponseMessage GetInfoIdValue(string infoId)
		{
			// The info id is looked up as a group id. If no group matches, the response keeps the
			// id and has no Value.
			var response = new GetInfoRsp(panelId)
			{
				InfoId = infoId
			};
			var group = DeviceModel.GetGroup(infoId);
			if (group != null)
			{
				var infoResult = group.GetParameters();
				response.Value = infoResult;
			}
			return response;
		}

		/// <summary>
		/// Sets the value of the information
		/// </summary>
		/// <param name="infoId"></param>
		/// <param name="newValue"></param>
		/// <returns></returns>
		private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
		{
			// Success is false on every call, and newValue is not used.
			var response = new SetInfoRsp(panelId)
			{
				InfoId = infoId,
				Success = false
			};
			return response;
		}

		private UiResponseMessage PerformAction(string actionId, object arguments)
		{
			PerformActionRspExt response = new PerformActionRspExt(panelId);
			string groupId = string.Empty;
			IList<IParameter> parameterList = new List<IParameter>();
			IGroup group;
			// An unknown action id returns the fresh response with no Result set.
			switch (actionId)
			{

				case "GetColumnList":
					response.Result = listOfColumns;
					break;

				case "CurrentParameters":
					// Convert.ToString turns a null argument into an empty string, so the group
					// lookup then runs with "".
					groupId = Convert.ToString(arguments);
					if (groupId != null)
					{
						group = DeviceModel.GetGroup(groupId);
						if (group != null)
						{
							// Flattens the group and all nested subgroups into one list before
							// building rows. A group that is not found leaves Result unset.
							FillParameterList(group, ref parameterList);
							selectedRowData = PopulateSelectedParameters(parameterList);
							response.Result = selectedRowData;
						}
					}
					break;

				// The caller must send this spelling of the action id exactly.
				case "SupporteParameters":
					groupId = Convert.ToString(arguments);
					if (groupId != null)
					{
						group = DeviceModel.GetGroup(groupId);
						if (group != null)
						{
							FillParameterList(group, ref parameterList);
							supportedRowData = PopulateSupportededParameters(parameterList);
							response.Result = supportedRowData;
						}
					}
					break;
				case "GetParameterByAddress":
					// The first array element is the address. A non-array argument leaves the
					// plain response with no ActionId or Result.
					var args = arguments as Object[];
					if (args != null)
					{
						// Replaces the whole response, so this result carries its own ActionId.
						response = GetParameterByAddress(args);
					}
					break;
			}
			return response;
		}

		private PerformActionRspExt GetParameterByAddress(Object[] arguments)
		{
			// Stays unsuccessful until a RAM parameter's address matches.
			var response = new PerformActionRspExt(panelId)
			{
				ActionId = "GetParameterByAddress",
				Success = false
			};

			// Layout: [0] parameter id, [1] long label, which defaults to "", [2] bit length,
			// which is null without a Value attribute. For example, a match labelled "Speed" with
			// a 16-bit value gives {id, "Speed", "16"}.
			string [] resultArray = new string[3];
			resultArray[1] = "";

			ushort address = 0;
			// The address must parse as a ushort (0 to 65535), so "-1" or "70000" leaves the
			// response unsuccessful. The parsed number is not used after this; matching compares
			// the original text, so "0100" matches only a persisted "0100".
			if (arguments.Length > 0 && ushort.TryParse(arguments[0].ToString(), out address))
			{
				// GetParameterNameByAddress
				foreach (var param in ramConfiguration.GetParameters())
				{
					var attribute = param.GetAttribute(AttributeAddress);
					// The first match in configuration order wins, and the loop stops there.
					if (attribute != null && attribute.PersistedValueAsString() == arguments[0].ToString())
					{
						response.Success = true;

						var longlabelAttribute = param.GetAttribute(AttributeLongLabel);
						if (longlabelAttribute != null)
						{
							var longLabel = longlabelAttribute.AsString();
							resultArray[1] = longLabel;
						}

						var valueAttribute = param.GetAttribute(AttributeValue);
						if (valueAttribute != null)
						{
							string bitLength = GetBitLengthValue(valueAttribute);
							resultArray[2] = bitLength;
						}
						
						// MnemoLabel
						resultArray[0] = param.Id;

						// Result is set only on a match; without one, Success stays false and
						// Result stays unset.
						response.Result = resultArray;
						break;
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Populate Current Parameters
		/// </summary>
		/// <param name="parameterList"></param>
		/// <returns></returns>
		private IList<RowData> PopulateSelectedParameters(IList<IParameter> parameterList)
		{
			// One row per parameter, in list order; an empty list gives an empty result. The
			// RowData created before the loop is overwritten on each pass.
			IList<RowData> supporteparameterdata = new List<RowData>();
			RowData rowData = new RowData();

			foreach (var param in parameterList)
			{
				rowData = PrepareRowData(param);
				supporteparameterdata.Add(rowData);
			}
			return supporteparameterdata;
		}

		/// <summary>
		/// populate supported parameters
		/// </summary>
		/// <param name="parameterList"></param>
		/// <returns></returns>
		private IList<SupportedRowData> PopulateSupportededParameters(IList<IParameter> parameterList)
		{
			// Builds one row per parameter in list order, the same way as
			// PopulateSelectedParameters.
			IList<SupportedRowData> supportedparameterdata = new List<SupportedRowData>();
			SupportedRowData supporteParameter = new SupportedRowData();

			foreach (var param in parameterList)
			{
				supporteParameter = PrepareSupportedRowData(param);
				supportedparameterdata.Add(supporteParameter);
			}
			return supportedparameterdata;
		}

		private SupportedRowData PrepareSupportedRowData(IParameter param)
		{
			// A null parameter yields a row with default fields. Otherwise Selected is always
			// reset to false.
			SupportedRowData rowData = new SupportedRowData();

			if (param != null)
			{
				rowData.Code = param.Id;
				IExtendedAttribute attribute = param.GetAttribute(AttributeLongLabel);
				if (attribute != null)
				{
					rowData.LongLabel = attribute.AsString();
				}
				IExtendedAttribute attributevalue = param.GetAttribute(AttributeValue);
				if (attributevalue != null)
				{
					rowData.BitLength = GetBitLengthValue(attributevalue);
				}
				// Missing addresses come back as "" rather than null.
				rowData.Address = GetMbAdress(param);
				rowData.Selected = false;
			}
			return rowData;
		}

		/// <summary>
		/// Fetch the addres of parameters from configuration if it is not available in IParameter
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private string GetMbAdress(IParameter param)
		{
			// The parameter's own address attribute is used first. Otherwise, for an id containing
			// ':', the text before the first ':' is looked up as a parameter of the RAM
			// configuration. For example, "CFG:3" takes the address of RAM parameter "CFG". The
			// result is "" when neither source has one.
			string address = string.Empty;
			IExtendedAttribute mbAddAttribute = param.GetAttribute(AttributeAddress);
			if (mbAddAttribute != null)
			{
				address = mbAddAttribute.AsString();
			}
			else
			{
				// Split always returns at least one element, so Length > 1 holds only when the id
				// contains ':'.
				string[] result = param.Id.Split(':');
				if (result.Length > 1)
				{
					string configName = result[0];
					if (ramConfiguration != null)
					{
						var configure = ramConfiguration.GetParameter(configName);
						if (configure != null)
						{
							mbAddAttribute = configure.GetAttribute(AttributeAddress);
							if (mbAddAttribute != null)
							{
								address = mbAddAttribute.AsString();
							}
						}
					}
				}
			}
			return address;
		}

		/// <summary>
		/// Fills the same fields as PrepareSupportedRowData except Selected, and also returns a
		/// default row for a null parameter.
		/// </summary>
		private RowData PrepareRowData(IParameter param)
		{
			RowData rowData = new RowData();

			if (param != null)
			{
				rowData.Code = param.Id;
				IExtendedAttribute attribute = param.GetAttribute(AttributeLongLabel);
				if (attribute != null)
				{
					rowData.LongLabel = attribute.AsString();
				}
				IExtendedAttribute attributevalue = param.GetAttribute(AttributeValue);
				if (attributevalue != null)
				{
					rowData.BitLength = GetBitLengthValue(attributevalue);
				}
				rowData.Address = GetMbAdress(param);

			}
			return rowData;
		}

		/// <summary>
		/// Get bitlength on the basis of data type
		/// </summary>
		/// <param name="atrribute"></param>
		/// <returns></returns>
		private string GetBitLengthValue(IAttribute atrribute)
		{
			// Returns "32" for signed or unsigned 32-bit integer, enum, mixed and register data
			// types, and "16" for their 16-bit forms. It returns "1" for a BooleanAttribute and ""
			// for anything else or for a null attribute.
			string length = string.Empty;
			if (atrribute != null)
			{
				var type = atrribute.DataType;
				// 32 bit length
				if (type is ParametersManager.Descriptors.DataTypes.UInt32Type
					|| type is ParametersManager.Descriptors.DataTypes.Int32Type
					|| type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<uint>
					|| type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<int>
					|| type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<uint>
					|| type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<int>
					|| type is ParametersManager.Descriptors.DataTypes.RegisterDataTypeTemplate<uint>
					|| type is ParametersManager.Descriptors.DataTypes.RegisterDataTypeTemplate<int>)
				{
					length = "32";
				}
				else if (type is ParametersManager.Descriptors.DataTypes.UInt16Type
						 || type is ParametersManager.Descriptors.DataTypes.Int16Type
						 || type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>
						 || type is ParametersManager.Descriptors.DataTypes.Enums.EnumType<short>
						 || type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<ushort>
						 || type is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<short>
						 || type is ParametersManager.Descriptors.DataTypes.RegisterDataTypeTemplate<ushort>
						 || type is ParametersManager.Descriptors.DataTypes.RegisterDataTypeTemplate<short>)
				{
					length = "16";
				}
				else if (atrribute is BooleanAttribute)
				{
					length = "1";
				}
			}
			return length;
		}

		public override bool InitializePresenter(string id)
		{
			// Set first because every response constructor uses panelId.
			panelId = id;
			string domainId = kernel.DomainId;
			// The id is the domain plus a fixed path; for domain "D" it is
			// "D#DEV#Drive#DeviceModule.CD.ParameterModel". The device model and RAM configuration
			// are fetched before, and regardless of, the GUI brick check below.
			var ramPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
			this.DeviceModel = ramPM.GetModel("DeviceParameters");

			ramConfiguration = this.DeviceModel.GetConfiguration("RAM");

			bool retVal = true;
			// Returns false when this brick or its panel configuration is missing; true means
			// SetConfiguration ran without throwing.
			GUIManagerBrick brick = kernel.ElementsProvider.GetElement<GUIManagerBrick>(kernel.DomainId + GuiModuleElementId);
			if (brick != null)
			{
				var data = brick.GetPanelData(id);
				if (data != null && !string.IsNullOrEmpty(data.Configuration))
				{
					// Exceptions from SetConfiguration, such as a model without a "Columns"
					// configuration, are not caught here.
					SetConfiguration(data.Configuration);
				}
				else
				{
					retVal = false;
				}
			}
			else
			{
				retVal = false;
			}
			return retVal;
		}



		/// <summary>
		/// Returns true without clearing the model, configuration or row lists.
		/// </summary>
		public override bool ReleasePresenter()
		{
			return true;
		}

		public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
		{
			UiResponseMessage response = null;
			var message = request as SetInfoRqst;

			if (message != null)
			{
				response = SetInfoIdValue(message.InfoId, message.Value);
			}
			else
			{
				var infoQuery = request as GetInfoRqst;
				if (infoQuery != null)
				{
					response = GetInfoIdValue(infoQuery.InfoId);
				}
				else
				{
					var cmd = request as PerformActionRqst;
					if (cmd != null)
					{
						response = PerformAction(cmd.ActionId, cmd.Arguments);
					}
				}
			}
			return response;
		}

		/// <summary>
		/// Parses the XML panel configuration. It takes the port id from the "value" attribute of
		/// the first ParameterManagerPortId element, and the model id and markup from the first
		/// Model element. Only when all three are present does it load the model into the
		/// ParametersManagerBrick whose port PMId matches, then build the columns. For example,
		/// &lt;ParameterManagerPortId value="P"/&gt;&lt;Model id="M"&gt;…&lt;/Model&gt; gives port
		/// "P" and model "M".
		/// </summary>
		public void SetConfiguration(string buffer)
		{
			string brickId = null;
			string pmId = null;
			string modelInnerXml = null;

			XmlDocument document = new XmlDocument();
			// With no resolver, external references in the XML are not fetched while it is parsed.
			document.XmlResolver = null;
			if (!string.IsNullOrEmpty(buffer) && !document.Equals(string.Empty))
			{
				// Malformed XML raises XmlException, which propagates to the caller.
				document.InnerXml = buffer;
				XmlNodeList idList = document.GetElementsByTagName("ParameterManagerPortId");
				if (idList.Count > 0)
				{
					var attributes = idList[0].Attributes;
					if (attributes != null)
					{
						XmlAttribute xmlAttribute = attributes["value"];
						if (xmlAttribute != null)
						{
							brickId = xmlAttribute.Value;
						}
					}
				}
				XmlNodeList modelList = document.GetElementsByTagName("Model");
				if (modelList.Count > 0)
				{
					var attributes = modelList[0].Attributes;
					if (attributes != null)
					{
						XmlAttribute xmlAttributeModel = attributes["id"];
						if (xmlAttributeModel != null)
						{
							pmId = xmlAttributeModel.Value;
						}
					}
					// OuterXml includes the Model element itself, not only its children.
					modelInnerXml = modelList[0].OuterXml;
				}
			}
			if (brickId != null && pmId != null && !string.IsNullOrEmpty(modelInnerXml))
			{
				IParametersManagerPort ParameterManager = null;
				// The first brick whose port PMId matches is used. If none matches, nothing loads
				// and listOfColumns keeps its previous value.
				foreach (var brick in kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
				{
					if (brick.parameterManagerPort.PMId == brickId)
					{
						ParameterManager = brick.parameterManagerPort;
						break;
					}
				}
				if (ParameterManager != null)
				{
					// The model must be loaded first so SetConfigurationPM can find it by id. If
					// the id is not found, nothing else happens.
					ParameterManager.LoadModelFromResource(modelInnerXml);
					SetConfigurationPM(ParameterManager, pmId);
				}
			}
		}

		/// <summary>
		/// Sets the configuration.
		/// </summary>
		/// <param name="paramManagerPort">The parameter manager port.</param>
		/// <param name="modelId">The model id.</param>
		/// <returns>Always false.</returns>
		public bool SetConfigurationPM(IParametersManagerPort paramManagerPort, String modelId)
		{
			bool retVal = false;
			if (paramManagerPort != null)
			{
				var model = paramManagerPort.GetModel(modelId);
				if (model != null)
				{
					LoadConfiguration(model);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <param name="model">The model.</param>
		public virtual void LoadConfiguration(IModel model)
		{
			// Load the columns settings.
			LoadColumnSettings(model);
		}

		/// <summary>
		/// Loads the column settings.
		/// </summary>
		/// <param name="gridConfigPM">The grid configuration object.</param>
		private void LoadColumnSettings(IModel gridConfigPM)
		{
			// Load the columns setting
			var configuration = gridConfigPM.GetConfiguration(_CONFIG_COLUMNS);

			// The grid cannot be built without column definitions, so a missing "Columns"
			// configuration throws instead of leaving the list empty.
			if (configuration == null)
			{
				throw new ExtGUILibraryException("PSGridSetting::LoadColumnSettings()", _EXCEPTION_MODEL_HAS_NO_CONFIG, _CONFIG_COLUMNS);
			}

			var columns = configuration.GetParameters();

			this.listOfColumns = PrepareColumnList(columns);
		}

		
		/// <summary>
		/// Builds one ColumnData per "Columns" parameter, in order, from the Label,
		/// ColumnDisplayType, DisplayParamAttributeName and ColumnWidth attributes. A null input
		/// gives an empty list.
		/// </summary>
		private IList<ColumnData> PrepareColumnList(IList<IParameter> listofColumns)
		{
			IList<ColumnData> parameterdata = new List<ColumnData>();
			if (listofColumns != null)
			{
				ColumnData columData = null;
				foreach (var column in listofColumns)
				{
					string label = string.Empty;
					string dataType = string.Empty;
					string paramName = string.Empty;
					// The width is 70 when the ColumnWidth attribute is absent.
					short width = 70;

					columData = new ColumnData();

					if (column.GetAttribute("Label") != null)
						columData.Label = column.GetAttribute("Label").AsString();
					if (column.GetAttribute("ColumnDisplayType") != null)
						columData.DataType = column.GetAttribute("ColumnDisplayType").AsString();
					if (column.GetAttribute("DisplayParamAttributeName") != null)
						columData.MappedPMAttribute = column.GetAttribute("DisplayParamAttributeName").AsString();
					if (column.GetAttribute("ColumnWidth") != null)
						short.TryParse(column.GetAttribute("ColumnWidth").AsString(), out width);

					columData.ColumnWidth = width.ToString();
					parameterdata.Add(columData);
				}
			}
			return parameterdata;
		}

		/// <summary>
		/// Recursive method to get all parameters
		/// </summary>
		/// <param name="group"></param>
		/// <param name="parameterList"></param>
		private void FillParameterList(IGroup group, ref IList<IParameter> parameterList)
		{
			// Walks the tree depth-first, adding each group's own parameters before recursing into
			// its subgroups in order. The list is passed by ref and shared across all calls.
			List<IParameter> parameters;
			// Parameters are collected only when GetParameters returns an actual List<IParameter>;
			// other IList types are skipped, but subgroups are still walked.
			if ((parameters = group.GetParameters() as List<IParameter>) != null)
			{
				foreach (var param in parameters)
				{
					// A parameter reached through several groups appears once, at its first
					// position. The Contains check is linear, so the whole walk grows
					// quadratically with the parameter count.
					if (!parameterList.Contains(param))
					{
						parameterList.Add(param);
					}
				}
			}

			foreach (IGroup sub in group.GetSubgroups())
			{
				// Recursion depth equals the group nesting depth.
				FillParameterList(sub, ref parameterList);
			}
		}
		#endregion
	}
}
