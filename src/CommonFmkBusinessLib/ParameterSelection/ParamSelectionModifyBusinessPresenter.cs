/*
 * Serves a parameter-selection dialog by answering UI request messages with device parameter data
 * taken from a parameters-manager model. InitializePresenter must run first. It loads the
 * "DeviceParameters" model and its "RAM" configuration, then reads the panel's XML configuration
 * to find a parameters-manager port and load a grid model whose "Columns" configuration becomes
 * the column list. Both request entry points send Set, Get and PerformAction requests to the same
 * private handlers. Row lists come from walking a group and its subgroups and turning each
 * parameter's long label, value data type (as a bit length) and address attribute into row
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.DataObjects.ParameterSelection;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Groups;
using ExtGUILibrary.Common;

using GUIManager.Architecture;

using UIMessagesLibrary.UISpecificMessages;
using GUIManager.Common;

namespace CommonFmkBusinessLib.ParameterSelection
{
    public class ParamSelectionModifyBusinessPresenter : PSDialogBoxGenericPresenter
    {
        /// <summary>
        /// Holds the rows last built by the "SupporteParameters" action; it is replaced only when
        /// the requested group exists.
        /// </summary>
        protected IList<SupportedRowData> supportedRowData;
        /// <summary>
        /// Holds the rows last built by the "CurrentParameters" action; it is replaced only when
        /// the requested group exists.
        /// </summary>
        protected IList<RowData> selectedRowData;
        /// <summary>
        /// Set in InitializePresenter and scanned by GetParameterByAddress, so address lookups
        /// depend on initialization having run.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Appended to the kernel's DomainId to form the element id of the GUI manager brick that
        /// supplies panel data.
        /// </summary>
        private const string GuiModuleElementId = "#GUIModule#GUIModule.CD.GUIManager";
        private const string AttributeMnemo = "Mnemo";
        private const string AttributeLongLabel = "LongLabel";
        private const string AttributeValue = "Value";
        private const string AttributeAddress = "mbAddress";

        /// <summary>
        /// Assigned in InitializePresenter from the "DeviceParameters" model; every group lookup in
        /// the request handlers goes through it.
        /// </summary>
        protected IModel DeviceModel { get; set; }

        #region API

        /// <summary>
        /// Dispatches on the request's runtime type, and the first matching type wins. Any other
        /// request type gets a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            if (request is SetInfoRqst)
            {
                var setInfoRqst = request as SetInfoRqst;
                return this.SetInfoIdValue(setInfoRqst.InfoId, setInfoRqst.Value);
            }

            if (request is GetInfoRqst)
            {
                var getInfoRqst = request as GetInfoRqst;
                return this.GetInfoIdValue(getInfoRqst.InfoId);
            }

            if (request is PerformActionRqst)
            {
                var performActionRqst = request as PerformActionRqst;
                return this.PerformAction(performActionRqst.ActionId, performActionRqst.Arguments);
            }

            return null;
        }

        /// <summary>
        /// Treats infoId as a group id. Value receives that group's own parameters, without those
        /// of its subgroups. An unknown id still returns a response carrying the InfoId, with Value
        /// left unset.
        /// </summary>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            UiResponseMessage response = new GetInfoRsp(this.panelId);
            ((GetInfoRsp)response).InfoId = infoId;

            IGroup paramGroup = DeviceModel.GetGroup(infoId);

            if (paramGroup != null)
            {
                ((GetInfoRsp)response).Value = paramGroup.GetParameters();
            }

            return response;
        }

        /// <summary>
        /// Never writes anything: newValue is ignored and every set request is answered with
        /// Success false.
        /// </summary>
        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            UiResponseMessage response = new SetInfoRsp(this.panelId);
            ((SetInfoRsp)response).InfoId = infoId;
            ((SetInfoRsp)response).Success = false;

            return response;
        }

        /// <summary>
        /// For the group actions, arguments is read as the group id in string form. For
        /// "GetParameterByAddress" it is read as an object array. For an unknown action id, or a
        /// group id the model doesn't know, the response goes back with Result unset.
        /// </summary>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            PerformActionRspExt response = new PerformActionRspExt(this.panelId);
            string deviceId = string.Empty;

            IList<IParameter> parameterList = new List<IParameter>();

            if ((deviceId = System.Convert.ToString(arguments)) != null)
            {
                switch (actionId)
                {
                    // Returns the columns built from the panel configuration; if that
                    // configuration was never loaded, this is null.
                    case "GetColumnList":
                        response.Result = listOfColumns;
                        break;

                    // Flattens the group tree into unique parameters, maps them to RowData and
                    // caches the list before returning it.
                    case "CurrentParameters":
                        IGroup currentParamGroup = DeviceModel.GetGroup(deviceId);
                        if (currentParamGroup == null)
                        {
                            break;
                        }

                        this.FillParameterList(currentParamGroup, ref parameterList);
                        selectedRowData = this.PopulateSelectedParameters(parameterList);
                        response.Result = selectedRowData;
                        break;

                    // The action id is matched exactly as spelled here. It works like
                    // "CurrentParameters" but builds SupportedRowData rows, each marked not
                    // selected.
                    case "SupporteParameters":
                        IGroup supportedParamGroup = DeviceModel.GetGroup(deviceId);
                        if (supportedParamGroup == null)
                        {
                            break;
                        }

                        this.FillParameterList(supportedParamGroup, ref parameterList);
                        supportedRowData = this.PopulateSupportededParameters(parameterList);
                        response.Result = supportedRowData;
                        break;

                    // The whole response is replaced by the one GetParameterByAddress builds,
                    // which carries its own ActionId and Success. If arguments is not an object
                    // array, the plain response is returned.
                    case "GetParameterByAddress":
                        object[] args = arguments as object[];
                        if (args != null)
                        {
                            response = GetParameterByAddress(args);
                        }
                        break;

                    default:
                        break;
                }
            }

            return response;
        }

        /// <summary>
        /// The first argument must parse as a ushort (0 to 65535), so "300" proceeds while "-1" or
        /// "70000" end with Success false. Matching is then textual: arguments[0].ToString() is
        /// compared with each RAM parameter's persisted address string, and the first equal one
        /// wins. So "0300" parses but doesn't match a stored "300".
        /// </summary>
        private PerformActionRspExt GetParameterByAddress(object[] arguments)
        {
            PerformActionRspExt resultMessages = new PerformActionRspExt(this.panelId)
                                                                        {
                                                                            ActionId = "GetParameterByAddress",
                                                                            Success = false
                                                                        };

            // Result layout: [0] is the parameter id, [1] is the long label (it stays "" when the
            // LongLabel attribute is absent), and [2] is the bit length (it stays null when the
            // Value attribute is absent). Result is attached only on a match.
            string[] resultParam = { null, "", null };
            ushort address;
            if (arguments.Length != 0 && ushort.TryParse(arguments[0].ToString(), out address))
            {
                foreach (IParameter parameter in ramConfiguration.GetParameters())
                {
                    IExtendedAttribute temp = parameter.GetAttribute("mbAddress");
                    if (temp != null && temp.PersistedValueAsString() == (arguments[0].ToString()))
                    {
                        resultMessages.Success = true;
                        IExtendedAttribute longLabel = parameter.GetAttribute("LongLabel");
                        if (longLabel != null)
                        {
                            string longLabelStr = longLabel.AsString();
                            resultParam[1] = longLabelStr;
                        }

                        IExtendedAttribute dataType = parameter.GetAttribute("Value");
                        if (dataType != null)
                        {
                            // Yields "" when the value type is neither a 16-bit nor a 32-bit
                            // integer form.
                            string bitlength = this.GetBitLengthValue(dataType.DataType);
                            resultParam[2] = bitlength;
                        }

                        resultParam[0] = parameter.Id;
                        resultMessages.Result = resultParam;
                        break;
                    }
                }
            }


            return resultMessages;
        }

        /// <summary>
        /// Produces one RowData per parameter, in input order; the row created before the loop is
        /// overwritten on the first pass.
        /// </summary>
        private IList<RowData>PopulateSelectedParameters(IList<IParameter> parameterList)
        {
            IList<RowData> listOfParameter = new List<RowData>();
            RowData rowData = new RowData();

            foreach (IParameter param in parameterList)
            {
                rowData = this.PrepareRowData(param);
                listOfParameter.Add(rowData);
            }

            return listOfParameter;
        }

        /// <summary>
        /// Same mapping as PopulateSelectedParameters, but produces SupportedRowData rows through
        /// PrepareSupportedRowData.
        /// </summary>
        private IList<SupportedRowData> PopulateSupportededParameters(IList<IParameter> parameterList)
        {
            IList<SupportedRowData> listOfParameter = new List<SupportedRowData>();
            SupportedRowData rowData = new SupportedRowData();

            foreach (IParameter param in parameterList)
            {
                rowData = this.PrepareSupportedRowData(param);
                listOfParameter.Add(rowData);
            }

            return listOfParameter;
        }

        /// <summary>
        /// A null parameter yields a row with default field values. Otherwise the id, long label,
        /// bit length and address are copied when present, and Selected is set to false.
        /// </summary>
        private SupportedRowData PrepareSupportedRowData(IParameter param)
        {
            SupportedRowData rowData = new SupportedRowData();

            if (param != null)
            {
                rowData.Code = param.Id;
                IExtendedAttribute temp = param.GetAttribute(AttributeLongLabel);
                if (temp != null)
                {
                    rowData.LongLabel = temp.AsString();
                }

                IExtendedAttribute dataTypeTemp = param.GetAttribute(AttributeValue);

                if (dataTypeTemp != null)
                {
                    rowData.BitLength = this.GetBitLengthValue(dataTypeTemp.DataType);
                }

                IExtendedAttribute addressTemp = param.GetAttribute(AttributeAddress);
                if (addressTemp != null)
                {
                    rowData.Address = addressTemp.AsString();
                }

                rowData.Selected = false;
            }

            return rowData;
        }

        /// <summary>
        /// Same field mapping as PrepareSupportedRowData, minus the Selected flag, which RowData is
        /// not given here.
        /// </summary>
        private RowData PrepareRowData(IParameter param)
        {
            RowData rowData = new RowData();

            if (param != null)
            {
                rowData.Code = param.Id;

                IExtendedAttribute temp = param.GetAttribute(AttributeLongLabel);
                if (temp != null)
                {
                    rowData.LongLabel = temp.AsString();
                }

                IExtendedAttribute dataTypeTemp = param.GetAttribute(AttributeValue);

                if (dataTypeTemp != null)
                {
                    rowData.BitLength = this.GetBitLengthValue(dataTypeTemp.DataType);
                }

                IExtendedAttribute addressTemp = param.GetAttribute(AttributeAddress);
                if (addressTemp != null)
                {
                    rowData.Address = addressTemp.AsString();
                }
            }

            return rowData;
        }

        /// <summary>
        /// Maps an integer width to text and ignores signedness, covering plain integer types and
        /// the enum, mixed and register types built on them. For example, EnumType&lt;UInt16&gt;
        /// gives "16" and RegisterDataTypeTemplate&lt;Int32&gt; gives "32". Any other type gives an
        /// empty string.
        /// </summary>
        private string GetBitLengthValue(IDataType dataType)
        {
            string bitlengthValue = string.Empty;
            if (dataType is UInt32Type || dataType is Int32Type ||
               (dataType is global::ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt32>) ||
               (dataType is global::ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int32>) ||
               dataType is global::ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt32> || dataType is global::ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int32> ||
               dataType is RegisterDataTypeTemplate<UInt32> || dataType is RegisterDataTypeTemplate<Int32>)
            {
                bitlengthValue = "32";
            }
            else if (dataType is UInt16Type || dataType is Int16Type ||
                    (dataType is global::ParametersManager.Descriptors.DataTypes.Enums.EnumType<UInt16>) ||
                    (dataType is global::ParametersManager.Descriptors.DataTypes.Enums.EnumType<Int16>) ||
                     dataType is global::ParametersManager.Descriptors.DataTypes.Mixed.MixedType<UInt16> || dataType is global::ParametersManager.Descriptors.DataTypes.Mixed.MixedType<Int16> ||
                     dataType is RegisterDataTypeTemplate<UInt16> || dataType is RegisterDataTypeTemplate<Int16>)
            {
                bitlengthValue = "16";
            }

            return bitlengthValue;
        }

        #endregion API

        #region presenter

        /// <summary>
        /// DeviceModel and ramConfiguration are assigned before the panel checks, so they are set
        /// even when this returns false. It returns false when the GUI manager brick or the panel's
        /// configuration text is missing, and the column list then stays unset. Exceptions from
        /// SetConfiguration propagate to the caller.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            this.panelId = id;

            string domainId = this.kernel.DomainId;

            //ParameterManager initialization
            ParametersManagerBrick paramModelService = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
            // The model and configuration lookups are used without checks here; later handlers
            // dereference both.
            this.DeviceModel = paramModelService.GetModel("DeviceParameters");
            this.ramConfiguration = this.DeviceModel.GetConfiguration("RAM");

            bool result = true;

            // Getting the panel data
            GUIManagerBrick guiService = this.kernel.ElementsProvider.GetElement<GUIManagerBrick>(this.kernel.DomainId + GuiModuleElementId);
            if (guiService != null)
            {
                // The panel id given to this method is the key for looking up the panel's XML
                // configuration.
                PanelData panelData = guiService.GetPanelData(id);
                if (panelData != null && !string.IsNullOrEmpty(panelData.Configuration))
                {
                    this.SetConfiguration(panelData.Configuration);
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Holds nothing that needs releasing and reports success every time.
        /// </summary>
        public override bool ReleasePresenter()
        {
            return true;
        }

        #endregion presenter

        #region external Parameter Manager API

        /// <summary>
        /// Uses the same dispatch as TreatCurrentRequest, so external callers get identical
        /// answers.
        /// </summary>
        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            if (request is SetInfoRqst)
            {
                var setInfoRqst = request as SetInfoRqst;
                return this.SetInfoIdValue(setInfoRqst.InfoId, setInfoRqst.Value);
            }

            if (request is GetInfoRqst)
            {
                var getInfoRqst = request as GetInfoRqst;
                return this.GetInfoIdValue(getInfoRqst.InfoId);
            }

            if (request is PerformActionRqst)
            {
                var performActionRqst = request as PerformActionRqst;
                return this.PerformAction(performActionRqst.ActionId, performActionRqst.Arguments);
            }

            return null;
        }

        #endregion external Parameter Manager API

        #region GridSetting API

        /// <summary>
        /// Takes the value attribute of the first ParameterManagerPortId element, plus the id
        /// attribute and outer XML of the first Model element. For example,
        /// &lt;Cfg&gt;&lt;ParameterManagerPortId value="P1"/&gt;&lt;Model
        /// id="Grid"&gt;…&lt;/Model&gt;&lt;/Cfg&gt; gives pmId "P1", modelId "Grid" and the full
        /// Model element as modelConfig. Nothing is loaded unless all three are found.
        /// </summary>
        public void SetConfiguration(string buffer)
        {
            string pmId = null;
            string modelId = null;
            string modelConfig = null;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities referenced by the
            // buffer are not fetched while parsing.
            xmlDoc.XmlResolver = null;

            // set gui specific configuration
            if (!string.IsNullOrEmpty(buffer) && !xmlDoc.Equals(string.Empty))
            {
                // Malformed XML makes this setter throw an XmlException, which propagates out of
                // SetConfiguration.
                xmlDoc.InnerXml = buffer;

                XmlNodeList pmIdNodeList = xmlDoc.GetElementsByTagName("ParameterManagerPortId");
                if (pmIdNodeList.Count > 0)
                {
                    XmlAttributeCollection attributeCollection = pmIdNodeList[0].Attributes;
                    if (attributeCollection != null)
                    {
                        var pmIdValue = attributeCollection["value"];
                        if (pmIdValue != null)
                        {
                            pmId = pmIdValue.Value;
                        }
                    }
                }

                XmlNodeList modelNodeList = xmlDoc.GetElementsByTagName("Model");
                if (modelNodeList.Count > 0)
                {
                    XmlAttributeCollection attributeCollection = modelNodeList[0].Attributes;
                    if (attributeCollection != null)
                    {
                        var modelIdValue = attributeCollection["id"];
                        if (modelIdValue != null)
                        {
                            modelId = modelIdValue.Value;
                        }
                    }

                    modelConfig = modelNodeList[0].OuterXml;
                }
            }

            if (pmId != null && modelId != null && !string.IsNullOrEmpty(modelConfig))
            {
                IParametersManagerPort paramManagerPort = null;
                // The first brick whose port PMId equals pmId is used. If none matches, nothing is
                // loaded and no error is raised.
                foreach (var paramManager in this.kernel.ElementsProvider.GetElements<ParametersManagerBrick>())
                {
                    if (paramManager.parameterManagerPort.PMId == pmId)
                    {
                        paramManagerPort = paramManager.parameterManagerPort;
                        break;
                    }
                }

                if (paramManagerPort != null)
                {
                    // The model must be loaded into the port from the Model element's XML before
                    // SetConfigurationPM asks the port for it by id.
                    paramManagerPort.LoadModelFromResource(modelConfig, null);
                    this.SetConfigurationPM(paramManagerPort, modelId);
                }
            }
        }

        /// <summary>
        /// Returns false on every path. Whether columns were loaded shows only in listOfColumns, or
        /// in an exception from LoadColumnSettings.
        /// </summary>
        public bool SetConfigurationPM(IParametersManagerPort paramManagerPort, string modelId)
        {
            bool result = false;
            if (paramManagerPort != null)
            {
                IModel gridConfigPM = paramManagerPort.GetModel(modelId);

                if (gridConfigPM != null)
                {
                    this.LoadConfiguration(gridConfigPM);
                }
            }

            return result;
        }

        /// <summary>
        /// Virtual hook for the grid model; the base version loads only the column settings.
        /// </summary>
        public virtual void LoadConfiguration(IModel model)
        {
            this.LoadColumnSettings(model);
        }

        /// <summary>
        /// The "Columns" configuration is mandatory. Without it an ExtGUILibraryException is
        /// thrown, which propagates through SetConfiguration and InitializePresenter. On success
        /// listOfColumns is replaced entirely.
        /// </summary>
        private void LoadColumnSettings(IModel gridConfigPM)
        {
            // Check Mandatory configuration
            IConfiguration columnConfig = gridConfigPM.GetConfiguration(_CONFIG_COLUMNS);
            if (columnConfig == null)
            {
                throw new ExtGUILibraryException("PSGridSetting::LoadColumnSettings()", _EXCEPTION_MODEL_HAS_NO_CONFIG, _CONFIG_COLUMNS);
            }

            IList<IParameter> columnList = columnConfig.GetParameters();

            listOfColumns = this.PrepareColumnList(columnList);
        }

        /// <summary>
        /// Each configuration parameter becomes one column, in order. Label, display type and
        /// mapped attribute name are copied only when their attributes exist. A null list gives an
        /// empty column list.
        /// </summary>
        private IList<ColumnData> PrepareColumnList(IList<IParameter> listofColumns)
        {
            IList<ColumnData> colList = new List<ColumnData>();

            if (listofColumns != null)
            {
                ColumnData colDetail = null;
                foreach (IParameter param in listofColumns)
                {
                    // The default width is used when the parameter has no ColumnWidth attribute.
                    short width = 70;

                    colDetail = new ColumnData();

                    if (param.GetAttribute("Label") != null)
                    {
                        colDetail.Label = param.GetAttribute("Label").AsString();
                    }

                    if (param.GetAttribute("ColumnDisplayType") != null)
                    {
                        colDetail.DataType = param.GetAttribute("ColumnDisplayType").AsString();
                    }

                    if (param.GetAttribute("DisplayParamAttributeName") != null)
                    {
                        colDetail.MappedPMAttribute = param.GetAttribute("DisplayParamAttributeName").AsString();
                    }

                    // Column width
                    if (param.GetAttribute("ColumnWidth") != null)
                    {
                        // TryParse writes 0 when it fails, so a ColumnWidth such as "wide" or
                        // "40000" (outside the short range) ends up as "0", not the 70 default.
                        short.TryParse(param.GetAttribute("ColumnWidth").AsString(), out width);
                    }

                    colDetail.ColumnWidth = width.ToString();

                    colList.Add(colDetail);
                }
            }

            return colList;
        }

        #endregion GridSetting API

        #region Members

        private const string _CONFIG_COLUMNS = "Columns";

        private const string _EXCEPTION_MODEL_HAS_NO_CONFIG = "The model has no '%1' configuration!";

        private const string _EXCEPTION_CONFIG_HAS_NO_DEFINED_PARAM = "The configuration '%1' has no parameter defined!";

        #endregion Members

        /// <summary>
        /// Filled by LoadColumnSettings and returned by the "GetColumnList" action.
        /// </summary>
        private IList<ColumnData> listOfColumns;

        /// <summary>
        /// Walks depth-first, adding a group's own parameters before those of its subgroups.
        /// Contains keeps each parameter once, at its first position, even when several groups
        /// reach it. Direct parameters are taken only when GetParameters returns a
        /// List&lt;IParameter&gt; instance; otherwise the group adds none, but its subgroups are
        /// still visited.
        /// </summary>
        private void FillParameterList(IGroup group, ref IList<IParameter> parameterList)
        {
            List<IParameter> parameterItemList;
            if ((parameterItemList = group.GetParameters() as List<IParameter>) != null)
            {
                foreach (IParameter v in parameterItemList)
                {
                    if (!parameterList.Contains(v))
                    {
                        parameterList.Add(v);
                    }
                }
            }

            IList<IGroup> subgroupList = group.GetSubgroups();

            // Recursion goes as deep as the group nesting, and every subgroup adds to the same
            // shared list.
            foreach (IGroup subgroup in subgroupList)
            {
                this.FillParameterList(subgroup, ref parameterList);
            }
        }
    }
}
