/*
 * Presents a hierarchical parameter grid. It loads a grid configuration model from the panel's XML
 * into PSGridSetting and into a serializable GridSettingInfo snapshot. It then walks the data
 * source model's groups, configurations and parameters to fill the node, row and cell caches that
 * the HMI receives. GetInfoRqst ids return cached structures, and PerformActionRqst ids go to
 * parameter lookups and the CellElementRequestsHandler. Group events and cell events become HMI
 * messages tagged with this panel id. BuildDataSource does nothing until both the configuration
 * model and the data source model are set, which REGISTER_CLIENT# does once
 * UI_OWNER_ID_NAME_PROPERTY has named the owner.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml;

using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;

using KernelInterfaces.Techno;

using GUIManager.Architecture;
using GUILibraryInterfaces.DataObjects.Common;

using ExtPSGridGrouplingModel = GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;

using GUILibraryInterfaces.UIPresenter;

using CommonFmkBusinessLib.ExtPSGridGrouping.UserControl;
using CommonFmkBusinessLib.ExtPSGridGrouping.Common;
using CommonFmkBusinessLib.ExtPSGridGrouping.Model;

using ExtPSGridGroupingStyleModel = CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonFmkBusinessLib.HierarchicalGrid
{
    /// <summary>
    /// Presenter for GridPanelView
    /// </summary>
    public class GridPanelBusinessPresenter : FunctionalBusinessPresenter
    {
        #region Delegate

        /// <summary>
        /// Signature of GridModeChanged handlers; they receive the grid mode before and after a
        /// change.
        /// </summary>
        public delegate void GridModeChangedEventHandler(ExtPSGridGrouplingModel.eGridMode oldMode, ExtPSGridGrouplingModel.eGridMode newMode);

        #endregion

        #region Event

        public event GridModeChangedEventHandler GridModeChanged;

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Method which returns the result of the safety dialog display
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <returns>safety dialog result</returns>
        public virtual bool GetSafetyDialogResult(string paramName)
        {
            // The base answer is always true, so the GetSafetyDialogRes action reports true for
            // any path that resolves to a parameter. A derived presenter can override this to
            // return another answer for a given parameter id.
            return true;
        }

        /// <summary>
        /// Hook called from group_OnGroupModified once for each cached row of the modified node,
        /// before that node's rows are cleared. The base does nothing, so a derived presenter
        /// decides what per-row state to undo.
        /// </summary>
        public virtual void RemoveExtendedCellSettingsForTheRow(ExtPSGridGrouplingModel.RowInfo info)
        {
        }

        /// <summary>
        /// Per-cell hook that receives the cell, its parameter and the displayed attribute name; a
        /// derived presenter can override it, and the base does nothing.
        /// </summary>
        public virtual void ApplyExtededCellSettings(CellElement cellElement, IParameter parameter, string displayedAttributeName)
        {
        }

        /// <summary>
        /// Called at the end of CreateRowCells with the path's whole cell list. That list may still
        /// hold cells kept from an earlier build of the same path; the base implementation does
        /// nothing.
        /// </summary>
        public virtual void ApplyExtededCellSettingsForTheRow(List<CellElement> cellElements, IParameter parameter, string rowId)
        {
        }

        #endregion

        #region Private data

        /// <summary>
        /// Grid setting object
        /// </summary>
        PSGridSetting gridSetting = new PSGridSetting();

        /// <summary>
        /// ReleasePresenter sets this to true again and returns it.
        /// </summary>
        bool IsPresenterReleased = true;
        /// <summary>
        /// Handles requests from the UI control
        /// </summary>
        CellElementRequestsHandler requestsHandler;

        /// <summary>
        /// PM object (script containing grid configuration)
        /// </summary>
        private IModel gridConfigPM;

        /// <summary>
        /// PM model with the data source
        /// </summary>
        public IModel dataSourcePM;

        /// <summary>
        /// Selected & displayed data set
        /// </summary>
        IElement selectedDisplayedDataSet;

        /// <summary>
        /// this is the param model extApplicativeStates.xml parametersmanager object
        /// </summary>
        ParametersManagerBrick extraDataParametersManagerBrick;

        /// <summary>
        /// Extended attribute used as label to be displayed for the 
        /// selected and displayed data set
        /// </summary>
        IExtendedAttribute selectedDisplayedDataSetLabel;

        /// <summary>
        /// Parameter manger port of the selected data source PM
        /// </summary>
        IParametersManagerPort parametersManagerPort;

        protected bool lastSearchSuccessfull;

        /// <summary>
        /// Hierarchy list
        /// </summary>
        private ExtPSGridGrouplingModel.HierarchyLevelList hierarchyLevelList;

        /// <summary>
        /// Nodes
        /// </summary>
        private Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> nodesInformation;

        /// <summary>
        /// Rows info
        /// </summary>
        protected IDictionary<string, ExtPSGridGrouplingModel.RowInfo> rowsInformation;

        /// <summary>
        /// Grid setting info
        /// </summary>
        private ExtPSGridGrouplingModel.GridSettingInfo gridSettingInfo;


        /// <summary>
        /// Parameter Manager attribute where the edit state is being stored
        /// </summary>
        private IAttribute editingModeAttr;
        /// <summary>
        /// Parameter Manager attribute where 'AllowModification' value is stored
        /// </summary>
        private IAttribute allowModificationAttribute;
        /// <summary>
        /// Updated from the AllowModification attribute and from the second argument of a
        /// GetNodeInfoDictionary request. bool.TryParse writes false into it when that argument's
        /// text is not a boolean.
        /// </summary>
        private bool _allowModification;
        /// <summary>
        /// Persists between GetNodeInfoDictionary requests because it only changes when a request
        /// carries at least three arguments; a later request without arguments repeats the previous
        /// choice.
        /// </summary>
        private bool _rebuildDataSource;
        /// <summary>
        /// Bulkupdate flag
        /// </summary>
        private bool bulkUpdatedInProgress;

        /// <summary>
        /// Owner name set through UI_OWNER_ID_NAME_PROPERTY. REGISTER_CLIENT# registrations are
        /// ignored while it is empty and accepted only when their owner name equals it exactly,
        /// using ordinal, case-sensitive string Equals.
        /// </summary>
        private string uiOwner;

        private readonly Dictionary<string, IParametersManagerPort> _dataSourcePMPorts = new Dictionary<string, IParametersManagerPort>();
        private readonly Dictionary<string, IParametersManagerPort> _configPMPorts = new Dictionary<string, IParametersManagerPort>();

        /// <summary>
        /// Dictionary containing the the Parameter and corresponding cell element cells
        /// </summary>
        private Dictionary<string, List<CellElement>> parameterCellCollection = new Dictionary<string, List<CellElement>>();

        #endregion

        #region Const
        /// <summary>
        /// Property names handled by UpdatePropertyToModel. They are compared for exact equality,
        /// unlike the prefix tests that SetPropertyValue uses for registration and owner
        /// properties.
        /// </summary>
        private const string _HIDE_COLUMN = "HideColumn";
        private const string _SHOW_COLUMN = "ShowColumn";
        private const string _SET_COLUMN_HEADER = "SetColumnHeader";
        #endregion

        /// <summary>
        /// Initializes the view
        /// </summary>
        /// <param name="panelId">Panel Id</param>
        /// <returns>true / false</returns>
        public override bool InitializePresenter(string panelId)
        {
            // Stored first because every HMI event and response built later carries this panel id.
            this.panelId = panelId;
            bool result = true;
            // The environment brick must be resolved before subscribing to the editing mode: the
            // subscription reads its attribute from that brick and does nothing when the brick is
            // null.
            InitializeEnvironmentModel();
            this.SubscribeToEditingModeValueChange();
            // The handler is built with whatever dataSourcePM holds at this moment; a data source
            // set later through SetGridDataSourcePM is not passed to it through this constructor.
            this.requestsHandler = new CellElementRequestsHandler(kernel, this.dataSourcePM);
            // Always true; a missing brick or attribute is not reported through the return value.
            return result;
        }

        private void SetAllowModificationValue()
        {
            // Absolute element path inside the environment parameter model. The EditingMode
            // attribute used by SubscribeToEditingModeValueChange lives in the same configuration.
            var parameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#AllowModification";
            // Resolves the brick lazily in case initialization ran before the kernel had a domain
            // id.
            if (this.extraDataParametersManagerBrick == null)
            {
                this.InitializeEnvironmentModel();
            }
            this.allowModificationAttribute = this.extraDataParametersManagerBrick.GetElement(parameterPath) as IAttribute;
            // If the attribute is missing or not an IAttribute, _allowModification keeps its
            // previous value.
            if (this.allowModificationAttribute != null)
            {
                this._allowModification = this.allowModificationAttribute.AsBoolean();
            }
        }

        /// <summary>
        /// Keeps _allowModification in step with the attribute's boolean value; a null attribute
        /// leaves the flag unchanged.
        /// </summary>
        private void allowModificationAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                this._allowModification = attribute.AsBoolean();
            }
        }

        /// <summary>
        /// Subcribe to the editing mode value changes
        /// </summary>
        private void SubscribeToEditingModeValueChange()
        {
            const string parameterPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode";
            if (this.extraDataParametersManagerBrick != null)
            {
                this.editingModeAttr = this.extraDataParametersManagerBrick.GetElement(parameterPath) as IAttribute;
                if (this.editingModeAttr != null)
                {
                    this.editingModeAttr.ValueChanged += new IAttributeValueChangedHandler(this.editingModeAttr_ValueChanged);
                    // Invoked once by hand right after subscribing, so the HMI receives the
                    // current editing mode at start-up and not only on the next change.
                    this.editingModeAttr_ValueChanged(this, this.editingModeAttr);
                }
            }
        }

        /// <summary>
        /// Turns an attribute change into an EDITING_MODE_CHANGED HMI event carrying the boolean
        /// value. When the attribute is null no event is sent, so the local false default is never
        /// published.
        /// </summary>
        private void editingModeAttr_ValueChanged(object sender, IAttribute editingModeAttr)
        {
            bool editingMode = false;
            if (editingModeAttr != null)
            {
                editingMode = editingModeAttr.AsBoolean();
                NotifyHMIEventOccured(new UiEventMessage[] { new HMIEventMessage(this.panelId, "EDITING_MODE_CHANGED", editingMode) }, false);
            }
        }

        /// <summary>
        /// Looks up the environment parameter brick by a path built from the kernel's domain id.
        /// Without a kernel or domain id the field keeps its value, and an element that is not a
        /// ParametersManagerBrick yields null through the as-cast.
        /// </summary>
        private void InitializeEnvironmentModel()
        {
            if (kernel != null && kernel.DomainId != null)
            {
                extraDataParametersManagerBrick = this.kernel.ElementsProvider.GetElement(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
            }
        }


        /// <summary>
        /// Processes the request from the UI
        /// </summary>
        /// <param name="request">Request to process</param>
        /// <returns>Response</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Stays null for unknown info ids and for request types other than the two handled
            // here.
            UiResponseMessage response = null;

            // Exact type comparison: a subclass of GetInfoRqst or PerformActionRqst does not match
            // either branch and gets a null response.
            if (request.GetType() == typeof(UIMessagesLibrary.UISpecificMessages.GetInfoRqst))
            {
                string infoId = ((UIMessagesLibrary.UISpecificMessages.GetInfoRqst)request).InfoId;
                object[] arguments = ((UIMessagesLibrary.UISpecificMessages.GetInfoRqst)request).arguments;

                switch (infoId)
                {
                    case "SetGridConfiguration":
                        string buffer = "";
                        SetGridConfiguration(buffer);
                        break;
                    // Returns the snapshot built by PopulateGridSettingInfo and the populate steps
                    // after it; the value is null until a grid configuration model has been
                    // loaded.
                    case "GetGridSettings":
                        {
                            response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                            {
                                InfoId = "GetGridSettings",
                                Value = gridSettingInfo
                            };
                        }
                        break;
                    // Answers with the footer panel id from the loaded settings; unlike the other
                    // responses, this one carries no InfoId.
                    case "FooterPanelId":
                        {
                            if (gridSetting != null)
                            {
                                response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                                {
                                    Value = gridSetting.FooterPanelId
                                };
                            }
                        }
                        break;
                    case "GetNodeInfoDictionary":
                        {
                            // When at least three arguments are present, they are: the rebuild
                            // flag, the allow-modification flag, and a root data set id. Both
                            // flags are parsed from their ToString text, so "True" or "false" work
                            // and any other text yields false.
                            if (arguments != null && arguments.Length > 2)
                            {

                                bool.TryParse(arguments[0].ToString(), out this._rebuildDataSource);
                                bool.TryParse(arguments[1].ToString(), out this._allowModification);
                                string optionalRootDataSet = arguments[2].ToString();
                            }
                            var infoResponse = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                            {
                                InfoId = "GetNodeInfoDictionary"
                            };
                            // A rebuild drops the cached nodes and, when the optimized root id
                            // names a group, detaches from that group and clears the cell cache.
                            // Clearing matters because CreateRowCells appends to any cell list
                            // already stored for a path.
                            if (this._rebuildDataSource)
                            {
                                this.nodesInformation = null;
                                if (gridSetting != null && dataSourcePM != null && gridSetting.OptimizedRootDataSourceId != null)
                                {
                                    IGroup rootDataGroup = dataSourcePM.GetGroup(gridSetting.OptimizedRootDataSourceId);
                                    if (rootDataGroup != null)
                                    {
                                        RemoveGroupSubscription(rootDataGroup, rootDataGroup.Parent.Path);
                                    }
                                    parameterCellCollection.Clear();
                                }
                                BuildDataSource();
                            }
                            // Covers a first request without the rebuild flag, when nothing has
                            // been built yet. The value stays null if either the data source or
                            // the grid configuration model is missing.
                            if (this.nodesInformation == null)
                            {
                                BuildDataSource();
                            }
                            infoResponse.Value = this.nodesInformation;
                            response = infoResponse;
                        }
                        break;
                    case "GetUpdatedNodeInfoDictionary":
                        {
                            // Rebuilds on every request. AddGroup detaches each group's old
                            // handlers before attaching new ones, so repeated requests do not
                            // stack group subscriptions.
                            var infoResponse = new GetInfoRsp(panelId);
                            BuildDataSource();
                            infoResponse.Value = this.nodesInformation;
                            response = infoResponse;
                        }
                        break;
                    case "GetHierarchyLevelList":
                        // Returns the hierarchy built by the last BuildDataSource; it is null
                        // before the first build.
                        response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId)
                        {
                            InfoId = "GetHierarchyLevelList",
                            Value = this.hierarchyLevelList
                        };
                        break;
                    default:
                        break;
                }
            }
            else if (request.GetType() == typeof(UIMessagesLibrary.UISpecificMessages.PerformActionRqst))
            {
                // Action requests always get a PerformActionRspExt, even for an unknown action id;
                // its Result is then left unset.
                return HandlerequestsFromUI(request as UIMessagesLibrary.UISpecificMessages.PerformActionRqst);
            }

            return response;
        }

        /// <summary>
        /// Get the selected data source dictionary
        /// </summary>
        /// <param name="selectedDataSourceId">Selected data source id</param>
        /// <returns>Node info dictionary</returns>
        private Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> GetNodeInfoSelectedDataSrc(string selectedDataSourceId)
        {
            Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> dictionary = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo>();
            // A null id yields an empty dictionary instead of a scan.
            if (selectedDataSourceId == null)
            {
                Trace.WriteLine("QRT: selecteddatasource is null");
                return dictionary;
            }
            // Keeps the node whose id equals the requested id, plus every node whose parent path
            // contains that id as a substring. Nested descendants at any depth are therefore
            // included, since each carries its ancestors' ids in its parent path.
            foreach (KeyValuePair<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> keyValuePair in this.nodesInformation)
            {
                if (keyValuePair.Key.NodeId == selectedDataSourceId || keyValuePair.Key.NodeParentPath.Contains(selectedDataSourceId))
                {
                    dictionary.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Handle the request from UI
        /// </summary>
        /// <param name="performActionRqst">Request from UI</param>
        /// <returns>Response</returns>
        private UIMessagesLibrary.UISpecificMessages.PerformActionRspExt HandlerequestsFromUI(UIMessagesLibrary.UISpecificMessages.PerformActionRqst performActionRqst)
        {
            // Created up front so every path returns a response bound to this panel, even when
            // arguments are missing or have the wrong count.
            UIMessagesLibrary.UISpecificMessages.PerformActionRspExt performActionRspExt = new UIMessagesLibrary.UISpecificMessages.PerformActionRspExt(this.panelId);

            if (performActionRqst != null)
            {
                switch (performActionRqst.ActionId)
                {
                    // Both ids take the same branch, which expects exactly one argument: the
                    // parameter path.
                    case "GetGridSettings":
                    case "GetGroupBarInformation":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 1)
                                {
                                    string parameterPath = argumentsArray[0].ToString();

                                    bool response = this.HasGroupBar(parameterPath);
                                }
                            }
                            break;
                        }

                    // The parameter-based actions below share one pattern: an exact argument
                    // count, the path resolved through GetParameter, and a neutral Result (an
                    // empty collection, an empty string or false) when the path does not resolve
                    // to an IParameter.
                    case "GetPossibleValuesOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    StringCollection possibleValues = new StringCollection();
                                    if (parameter != null)
                                    {
                                        possibleValues = this.requestsHandler.GetPossibleValuesOfEditionAttribute(parameter, attributeName);
                                    }
                                    performActionRspExt.Result = possibleValues;
                                }
                            }
                            break;
                        }

                    // Arguments are the element id of a parameters-manager brick and a model id.
                    // The brick's port replaces parametersManagerPort even when the model turns
                    // out unchanged, and later GetParameter calls reuse that port. Result tells
                    // whether the data source model actually changed.
                    case "DATA_SOURCE_PMPORT_MODELID":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    var deviceParametersProvider = argumentsArray[0].ToString();
                                    ParametersManagerBrick deviceParametersBrick = this.kernel.ElementsProvider.GetElement(deviceParametersProvider) as ParametersManagerBrick;
                                    if (deviceParametersBrick == null)
                                        break;
                                    this.parametersManagerPort = deviceParametersBrick.parameterManagerPort;
                                    string modelId = argumentsArray[1].ToString();
                                    bool bChanged = this.SetGridDataSourcePM(this.parametersManagerPort, modelId);
                                    performActionRspExt.Result = bChanged;
                                }
                            }
                            break;
                        }

                    // Selecting a data set also triggers the one-time BuildGridView message inside
                    // SelectDisplayedData; no Result is set for this action.
                    case "DATA_SOURCE_DATASET":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 1)
                                {
                                    string dataSetId = argumentsArray[0].ToString();

                                    this.SelectDisplayedData(dataSetId);
                                }
                            }
                            break;
                        }

                    // Arguments are the parameter path and the edition attribute name; Result is
                    // the handler's edit-mode text, or an empty string when the path does not
                    // resolve.
                    case "GetEditModeValueOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    string editValue = "";
                                    if (parameter != null)
                                    {
                                        editValue = this.requestsHandler.GetEditModeValueOfEditionAttribute(parameter, attributeName);
                                    }
                                    performActionRspExt.Result = editValue;
                                }
                            }
                            break;
                        }

                    case "GetDisplayModeValueOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    string displayValue = "";
                                    if (parameter != null)
                                    {
                                        displayValue = this.requestsHandler.GetDisplayModeValueOfEditionAttribute(parameter, attributeName);
                                    }
                                    performActionRspExt.Result = displayValue;
                                }
                            }
                            break;
                        }

                    // Same shape as the edition-attribute query above, but it asks the handler for
                    // the display-mode text of a display attribute.
                    case "GetDisplayModeValueOfDisplayAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    string displayValue = "";
                                    if (parameter != null)
                                    {
                                        displayValue = this.requestsHandler.GetDisplayModeValueOfDisplayAttribute(parameter, attributeName);
                                    }
                                    performActionRspExt.Result = displayValue;
                                }
                            }
                            break;
                        }

                    // The third argument is the current text value. The handler returns the
                    // stepped value as a string, or an empty string when the parameter is unknown;
                    // the decrement action below works the same way.
                    case "GetEditModeIncrementedValueOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 3)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();
                                    string value = argumentsArray[2].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    string incrementedValue = "";
                                    if (parameter != null)
                                    {
                                        incrementedValue = this.requestsHandler.GetEditModeIncrementedValueOfEditionAttribute(parameter, attributeName, value);
                                    }
                                    performActionRspExt.Result = incrementedValue;
                                }
                            }
                            break;
                        }

                    case "GetEditModeDecrementedValueOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 3)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();
                                    string value = argumentsArray[2].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    string decrementedValue = "";
                                    if (parameter != null)
                                    {
                                        decrementedValue = this.requestsHandler.GetEditModeDecrementedValueOfEditionAttribute(parameter, attributeName, value);
                                    }
                                    performActionRspExt.Result = decrementedValue;
                                }
                            }
                            break;
                        }

                    // Result is false both when the value is out of range and when the path does
                    // not resolve, so the caller sees one answer for both cases.
                    case "IsValueInRangeOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 3)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();
                                    string value = argumentsArray[2].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    bool isValueInRange = false;
                                    if (parameter != null)
                                    {
                                        isValueInRange = this.requestsHandler.IsValueInRangeOfEditionAttribute(parameter, attributeName, value);
                                    }
                                    performActionRspExt.Result = isValueInRange;
                                }
                            }
                            break;
                        }

                    // Writes the text value through the requests handler; Result is the handler's
                    // success flag, or false when the parameter is unknown.
                    case "WriteEditModeValueOfEditionAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 3)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();
                                    string value = argumentsArray[2].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    bool isValueWritten = false;
                                    if (parameter != null)
                                    {
                                        isValueWritten = this.requestsHandler.WriteEditModeValueOfEditionAttribute(parameter, attributeName, value);
                                    }
                                    performActionRspExt.Result = isValueWritten;
                                }
                            }
                            break;
                        }

                    case "GetSafetyDialogRes":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 1)
                                {
                                    string parameterPath = argumentsArray[0].ToString();

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    // Short-circuits to false without calling the virtual
                                    // GetSafetyDialogResult when the path does not resolve. The
                                    // dialog hook receives the parameter id, not the path.
                                    performActionRspExt.Result = parameter != null && this.GetSafetyDialogResult(parameter.Id);
                                }
                            }
                            break;
                        }

                    case "SetEditedState":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 3)
                                {
                                    string parameterPath = argumentsArray[0].ToString();
                                    string attributeName = argumentsArray[1].ToString();
                                    // The third argument is unboxed directly, so it must be a
                                    // boxed bool; any other type throws InvalidCastException here.
                                    bool isEditing = (bool)(argumentsArray[2]);

                                    IParameter parameter = this.GetParameter(parameterPath);
                                    bool isEditStateSet = false;
                                    if (parameter != null)
                                    {
                                        isEditStateSet = this.requestsHandler.SetEditedState(parameter, attributeName, isEditing);
                                    }
                                    performActionRspExt.Result = isEditStateSet;
                                }
                            }
                            break;
                        }

                    case "SetEditingAttribute":
                        {
                            if (performActionRqst.Arguments != null)
                            {
                                object[] argumentsArray = performActionRqst.Arguments as object[];
                                if (argumentsArray != null && argumentsArray.Length == 2)
                                {
                                    string parameterPath = argumentsArray[0] as string;
                                    // The attribute path is formed by appending |ATB#editing to
                                    // the parameter path before it is trimmed below; the second
                                    // argument is unboxed as a bool just like in SetEditedState.
                                    parameterPath += "|ATB#editing";
                                    bool status = (bool)(argumentsArray[1]);

                                    if (parameterPath != null)
                                    {
                                        // Keeps the text from the last GRP# onward. For example,
                                        // X|GRP#A|GRP#B|P|ATB#editing becomes GRP#B|P|ATB#editing,
                                        // which is then resolved as a child of dataSourcePM. A
                                        // path without GRP# leaves every attribute untouched.
                                        var lastLastIndex = parameterPath.LastIndexOf("GRP#", StringComparison.Ordinal);
                                        if (lastLastIndex != -1)
                                        {
                                            var groupPath = parameterPath.Substring(lastLastIndex, parameterPath.Length - lastLastIndex);
                                            var attribute = dataSourcePM.GetChild(groupPath) as IAttribute;
                                            if (attribute != null)
                                            {
                                                this.requestsHandler.SetEditingAttribute(attribute, status);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            return performActionRspExt;
        }

        /// <summary>
        /// Public counterpart of the GetDisplayModeValueOfEditionAttribute action. It fetches the
        /// extended attribute itself and calls the handler's single-argument overload, and it
        /// returns an empty string when the parameter or attribute is missing.
        /// </summary>
        public string GetDisplayModeValueOfEditionAttribute(string parameetrPath, string attributeName)
        {
            IParameter parameter = this.GetParameter(parameetrPath);
            string displayValue = string.Empty;

            if (parameter != null)
            {
                IExtendedAttribute attribute = parameter.GetAttribute(attributeName);
                if (attribute != null)
                {
                    displayValue = this.requestsHandler.GetDisplayModeValueOfEditionAttribute(attribute);
                }
            }

            return displayValue;
        }

        /// <summary>
        /// Provides the reference of the parameter.
        /// </summary>
        /// <param name="parameterPath">Parameter path</param>
        /// <returns>Parameter</returns>
        private IParameter GetParameter(string parameterPath)
        {
            IParameter parameter = null;
            // Without a port, this looks up the device parameter brick of the current domain and
            // caches its port in parametersManagerPort, so later calls skip the lookup. A port set
            // earlier by DATA_SOURCE_PMPORT_MODELID or REGISTER_CLIENT# takes precedence.
            if (parametersManagerPort == null)
            {
                ParametersManagerBrick deviceParametersBrick = this.kernel.ElementsProvider.GetElement(kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel") as ParametersManagerBrick;
                if (deviceParametersBrick != null)
                {
                    parametersManagerPort = deviceParametersBrick.parameterManagerPort;
                    if (parametersManagerPort != null)
                    {
                        parameter = this.parametersManagerPort.GetElement(parameterPath) as IParameter;
                    }
                }
            }
            else
            {
                // Elements that exist but are not parameters come back as null through the
                // as-cast.
                parameter = this.parametersManagerPort.GetElement(parameterPath) as IParameter;
            }
            return parameter;
        }

        /// <summary>
        /// Check whether the grid has group bar or not
        /// </summary>
        /// <param name="parameterPath">Path of the PM parameter</param>
        /// <returns>True/False</returns>
        private bool HasGroupBar(string parameterPath)
        {
            return false;
        }

        /// <summary>
        /// Send information to HMI
        /// </summary>
        /// <param name="infoId">Request Id</param>
        /// <param name="newValue">New value of request id</param>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            // Wraps the value in an EventInfo tagged with infoId and bound to this panel; the HMI
            // side tells these messages apart by that id, for example BuildGridView.
            EventInfo eventInfo = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId);
            eventInfo.InfoId = infoId;
            eventInfo.Value = newValue;
            this.NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
        }

        /// <summary>
        /// Sets the grid configuration
        /// </summary>
        /// <param name="buffer">Xml buffer of the grid configuration</param>
        private void SetGridConfiguration(string buffer)
        {
            string pmPortModelID = null;
            String modelID = null;
            String modelXML = null;

            XmlDocument xmldoc = new XmlDocument();
            // A null XmlResolver stops the document from fetching external resources referenced by
            // the buffer, such as a DTD.
            xmldoc.XmlResolver = null;
            if (!string.IsNullOrEmpty(buffer) && !xmldoc.Equals(string.Empty))
            {
                xmldoc.InnerXml = buffer;

                // Only the first ParameterManagerPortId element counts; its value attribute must
                // match a port's PMId.
                XmlNodeList listParamMgrID = xmldoc.GetElementsByTagName("ParameterManagerPortId");
                if (listParamMgrID.Count > 0)
                {
                    XmlAttributeCollection xmlAttrColl = listParamMgrID[0].Attributes;
                    if (xmlAttrColl != null)
                    {
                        XmlAttribute xmlAttr = xmlAttrColl["value"];
                        if (xmlAttr != null)
                        {
                            pmPortModelID = xmlAttr.Value;
                        }
                    }

                }

                // Only the first Model element is used: its id selects the model afterwards, and
                // its whole OuterXml is what gets loaded into the port.
                XmlNodeList modelList = xmldoc.GetElementsByTagName("Model");
                if (modelList.Count > 0)
                {
                    XmlAttributeCollection xmlAttrColl = modelList[0].Attributes;
                    if (xmlAttrColl != null)
                    {
                        XmlAttribute xmlAttr = xmlAttrColl["id"];
                        if (xmlAttr != null)
                        {
                            modelID = xmlAttr.Value;
                        }
                    }
                    modelXML = modelList[0].OuterXml;

                }
            }

            // Both ids are required; when either is missing nothing is loaded and the current grid
            // configuration stays as it is.
            if (pmPortModelID != null && modelID != null)
            {
                IParametersManagerPort paramManagerPort = null;
                // Find the param mgr port
                IList<ParametersManagerBrick> absoluteChildPMBrickCollection = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                // Scans the bricks from the elements provider and takes the first whose port PMId
                // equals the configured id. With value P1, the first brick reporting PMId P1 is
                // picked even if a later brick also matches.
                foreach (ParametersManagerBrick pmbrick in absoluteChildPMBrickCollection)
                {
                    if (pmbrick.parameterManagerPort.PMId == pmPortModelID)
                    {
                        paramManagerPort = pmbrick.parameterManagerPort;
                        break;
                    }
                }

                if (paramManagerPort != null)
                {
                    // The model XML is loaded first so that GetModel(modelID) inside
                    // UpdateGridConfigurationToModel can find it.
                    paramManagerPort.LoadModelFromResource(modelXML, null);
                    UpdateGridConfigurationToModel(paramManagerPort, modelID);
                }
            }
        }

        /// <summary>
        /// Updates the grid configuration to model
        /// </summary>
        /// <param name="paramManagerPort">Param manager port</param>
        /// <param name="modelId">Model id</param>
        private void UpdateGridConfigurationToModel(IParametersManagerPort paramManagerPort, string modelId)
        {
            if (paramManagerPort != null)
            {
                IModel model = paramManagerPort.GetModel(modelId);
                // Reference comparison: reloading happens only when the port returns a different
                // model object than the current one, so reapplying the same configuration changes
                // nothing.
                if (model != null && this.gridConfigPM != model)
                {
                    gridConfigPM = model;
                    // Release is called on the existing settings object before the new model is
                    // loaded into that same object.
                    gridSetting.Release();
                    gridSetting.LoadConfiguration(gridConfigPM);

                    //Convert PSGridSetting Object to PSGridSettingInfo Object
                    PopulateGridSettingInfo();
                    // Order matters. PopulateGridSettingInfo creates the new gridSettingInfo that
                    // the later steps fill. Style application entries then look up definitions by
                    // id in the dictionary that PopulateStyleDefinationSettingInfo filled just
                    // before.
                    PopulateEditionWidgetSettings();
                    PopulateStyleDefinationSettingInfo();
                    PopulateStyleApplicationSettingInfo();
                }
            }
        }

        /// <summary>
        /// Populates the grid setting info from grid setting object
        /// </summary>
        private void PopulateGridSettingInfo()
        {
            // A fresh snapshot is built on each load, so fields from a previous configuration do
            // not survive a reload.
            gridSettingInfo = new ExtPSGridGrouplingModel.GridSettingInfo();

            //Apply column settings
            gridSettingInfo.ColumnSettingsInfo = PopulateColumnSettingInfo();

            // Scalar settings are copied from gridSetting as they are; the UI receives only this
            // snapshot, not the PSGridSetting object.
            gridSettingInfo.DefaultFont = gridSetting.DefaultFont;
            gridSettingInfo.DisplayColumnHeader = gridSetting.DisplayColumnHeader;
            gridSettingInfo.ColumnHeaderHeight = gridSetting.ColumnHeaderHeight;
            gridSettingInfo.DisplayRowHeader = gridSetting.DisplayRowHeader;
            gridSettingInfo.GridMode = gridSetting.GridMode;
            gridSettingInfo.UniversalNodeStyle = gridSetting.UniversalNodeStyle;

            // populate the group bar info object
            gridSettingInfo.GroupBarSettings = this.PopulateGroupBarSettings();

            gridSettingInfo.HideNodeWithNoChild = gridSetting.HideNodeWithNoChild;
            gridSettingInfo.AllowDuplicateParameter = gridSetting.AllowDuplicateParameter;
            gridSettingInfo.MultiSelection = gridSetting.MultiSelection;
            // BuildDataSource and ReleasePresenter read the optimized root id directly from
            // gridSetting; this copy is the one the UI sees.
            gridSettingInfo.OptimizedRootDataSourceId = gridSetting.OptimizedRootDataSourceId;
            gridSettingInfo.ShowParameterTableBorders = gridSetting.ShowParameterTableBorders;

            gridSettingInfo.DefaultReadonlyBackColor = gridSetting.DefaultReadonlyBackColor;

            gridSettingInfo.DefaultFont = gridSetting.DefaultFont;
            gridSettingInfo.DefaultTextColor = gridSetting.DefaultTextColor;

            gridSettingInfo.GridBackColor = gridSetting.GridBackColor;
            gridSettingInfo.GridLineColor = gridSetting.GridLineColor;
            gridSettingInfo.GroupBarDarkColor = gridSetting.GroupBarDarkColor;
            gridSettingInfo.GroupBarMainColor = gridSetting.GroupBarMainColor;
            gridSettingInfo.ReadOnlyCellBackColor = gridSetting.ReadOnlyCellBackColor;
            gridSettingInfo.ReadOnlyColumnBackColor = gridSetting.ReadOnlyColumnBackColor;
        }

        /// <summary>
        /// Populates the Edition widget settings
        /// </summary>
        private void PopulateEditionWidgetSettings()
        {
            if (gridSetting != null)
            {
                // Each edition widget setting is keyed in the snapshot by its data type name. The
                // dictionary is created with its first entry, so it stays null when the
                // configuration has none.
                foreach (ExtPSGridGroupingStyleModel.EditionWidgetSetting editionWidgetSetting in gridSetting.EditionWidgetSettings.Values)
                {
                    ExtPSGridGrouplingModel.EditionWidgetSettingInfo widgetSettingInfo = new ExtPSGridGrouplingModel.EditionWidgetSettingInfo(editionWidgetSetting.Id, editionWidgetSetting.DataTypeName, editionWidgetSetting.WidgetCtrlId);

                    if (gridSettingInfo.EditionWidgetSettings == null)
                        gridSettingInfo.EditionWidgetSettings = new ExtPSGridGrouplingModel.EditionWidgetInfoDictionary();
                    gridSettingInfo.EditionWidgetSettings.Add(widgetSettingInfo.DataTypeName, widgetSettingInfo);
                }
            }
        }

        /// <summary>
        /// Populate the style settings information
        /// </summary>
        private void PopulateStyleDefinationSettingInfo()
        {
            // Rebuilt from scratch on each load; when two definitions share an id, the ContainsKey
            // check below keeps only the first.
            gridSettingInfo.StyleDefinitionSettingDict = new SerializableDictionary<string, StyleDefinitionSetting>();

            foreach (ExtPSGridGroupingStyleModel.StyleDefinitionSetting styleSetting in gridSetting.styleDefSettingDict.Values)
            {
                StyleDefinitionSetting objStyleDefinationSetting = new StyleDefinitionSetting();
                objStyleDefinationSetting.BackColor = styleSetting.BackColor;
                objStyleDefinationSetting.BitMapImage = styleSetting.BitMapImage;

                // Only the three listed bitmap modes are copied; any other value leaves the new
                // object's default. The style type checks below work the same way.
                if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.CenterImage)
                {
                    objStyleDefinationSetting.BitmapDisplayMode = eBitmapDisplayMode.CenterImage;
                }
                if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.CenterText)
                {
                    objStyleDefinationSetting.BitmapDisplayMode = eBitmapDisplayMode.CenterText;
                }
                if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.StretchImage)
                {
                    objStyleDefinationSetting.BitmapDisplayMode = eBitmapDisplayMode.StretchImage;
                }

                objStyleDefinationSetting.BitmapDisplayWidth = styleSetting.BitmapDisplayWidth;
                // Bitmap paths are made absolute through the kernel before they reach the UI.
                objStyleDefinationSetting.BitmapPath = kernel.GetFullAbsoluteBitmapsPath(styleSetting.BitmapPath);
                objStyleDefinationSetting.Bold = styleSetting.Bold;
                objStyleDefinationSetting.FontColor = styleSetting.FontColor;
                objStyleDefinationSetting.FontName = styleSetting.FontName;
                objStyleDefinationSetting.FontSize = styleSetting.FontSize;
                objStyleDefinationSetting.StyleDefinationId = styleSetting.Id;
                objStyleDefinationSetting.Italic = styleSetting.Italic;

                if (styleSetting.Type == eStyleType.Default)
                {
                    objStyleDefinationSetting.StyleType = eStyleType.Default;
                }
                if (styleSetting.Type == eStyleType.Failure)
                {
                    objStyleDefinationSetting.StyleType = eStyleType.Failure;
                }
                if (styleSetting.Type == eStyleType.Success)
                {
                    objStyleDefinationSetting.StyleType = eStyleType.Success;
                }

                if (!gridSettingInfo.StyleDefinitionSettingDict.ContainsKey(objStyleDefinationSetting.StyleDefinationId))
                {
                    gridSettingInfo.StyleDefinitionSettingDict.Add(objStyleDefinationSetting.StyleDefinationId, objStyleDefinationSetting);
                }
            }
        }

        /// <summary>
        /// Populate the style application settings
        /// </summary>
        private void PopulateStyleApplicationSettingInfo()
        {
            // Each application entry points at the UI-side definition with the same id, so all
            // applications of one style share that definition object.
            gridSettingInfo.StyleApplicationSettingDict = new SerializableDictionary<string, StyleApplicationSetting>();
            foreach (ExtPSGridGroupingStyleModel.StyleApplicationSetting styleAppSetting in gridSetting.styleAppSettingDict.Values)
            {
                StyleApplicationSetting objStyleApplicationSetting = new StyleApplicationSetting();
                objStyleApplicationSetting.AreaNumber = styleAppSetting.AreaNumber;
                objStyleApplicationSetting.ColumnId = styleAppSetting.ColumnId;
                objStyleApplicationSetting.GroupBarId = styleAppSetting.GroupBarId;
                objStyleApplicationSetting.ID = styleAppSetting.Id;
                objStyleApplicationSetting.NodeId = styleAppSetting.NodeId;

                // Reads the definition by the applied style's id from the dictionary built in the
                // previous step; a match is shared by reference, not copied.
                if (gridSettingInfo.StyleDefinitionSettingDict[styleAppSetting.Style.Id] != null)
                    objStyleApplicationSetting.Style = gridSettingInfo.StyleDefinitionSettingDict[styleAppSetting.Style.Id];

                objStyleApplicationSetting.StyleElementValue = styleAppSetting.StyleElementValue;

                if (styleAppSetting.Type == eStyleApplicationType.OnCell)
                {
                    objStyleApplicationSetting.Type = eStyleApplicationType.OnCell;
                }
                if (styleAppSetting.Type == eStyleApplicationType.OnColumn)
                {
                    objStyleApplicationSetting.Type = eStyleApplicationType.OnColumn;
                }
                if (styleAppSetting.Type == eStyleApplicationType.OnGroupBar)
                {
                    objStyleApplicationSetting.Type = eStyleApplicationType.OnGroupBar;
                }

                // The first entry for each id is kept, and later duplicates are dropped.
                if (!gridSettingInfo.StyleApplicationSettingDict.ContainsKey(objStyleApplicationSetting.ID))
                {
                    gridSettingInfo.StyleApplicationSettingDict.Add(objStyleApplicationSetting.ID, objStyleApplicationSetting);
                }
            }
        }

        /// <summary>
        /// Converts each non-null group bar setting into a GroupBarSettingInfo keyed by its id. The
        /// element type is copied only for Attribute and Property; other values keep the default.
        /// </summary>
        private ExtPSGridGrouplingModel.GroupBarInfoDictionary PopulateGroupBarSettings()
        {
            ExtPSGridGrouplingModel.GroupBarInfoDictionary grpBarSetting = new ExtPSGridGrouplingModel.GroupBarInfoDictionary();
            foreach (CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style.GroupBarSetting ui_setting in this.gridSetting.GroupBarSettings.Values)
            {
                if (ui_setting != null)
                {
                    ExtPSGridGrouplingModel.GroupBarSettingInfo originalObject = new ExtPSGridGrouplingModel.GroupBarSettingInfo();

                    if (ui_setting.StyleElementType == GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel.eElementType.Attribute)
                    {
                        originalObject.EElementType = GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel.eElementType.Attribute;
                    }
                    else if (ui_setting.StyleElementType == GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel.eElementType.Property)
                    {
                        originalObject.EElementType = GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel.eElementType.Property;

                    }
                    originalObject.GroupBarId = ui_setting.Id;
                    originalObject.LinkAttributeName = ui_setting.LinkedAttributeName;
                    originalObject.NodeTypeId = ui_setting.NodeTypeId;
                    originalObject.StyleElementName = ui_setting.StyleElementName;

                    grpBarSetting.Add(originalObject.GroupBarId, originalObject);
                }
            }

            return grpBarSetting;
        }

        /// <summary>
        /// Produces one ColumnSettingsInfo per configured column, in the order of
        /// gridSetting.ColumnSettings. Enum-typed fields are mapped value by value, so an unlisted
        /// value leaves the target's default.
        /// </summary>
        private ExtPSGridGrouplingModel.ListOfColumnSettingsInfo PopulateColumnSettingInfo()
        {
            ExtPSGridGrouplingModel.ListOfColumnSettingsInfo columnInfo = new ExtPSGridGrouplingModel.ListOfColumnSettingsInfo();

            foreach (CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style.ColumnSetting columnSetting in gridSetting.ColumnSettings)
            {
                ExtPSGridGrouplingModel.ColumnSettingsInfo objColSetting = new ExtPSGridGrouplingModel.ColumnSettingsInfo();
                objColSetting.AllowFilter = columnSetting.AllowFilter;
                objColSetting.AllowSort = columnSetting.AllowSort;

                objColSetting.AlwaysVisible = columnSetting.AlwaysVisible;
                objColSetting.AutoHideOrder = columnSetting.AutoHideOrder;

                if (columnSetting.ColumnDisplayType == ExtPSGridGrouplingModel.eColumnDisplayType.Text)
                {
                    objColSetting.ColumnDisplayType = ExtPSGridGrouplingModel.eColumnDisplayType.Text;
                }
                else if (columnSetting.ColumnDisplayType == ExtPSGridGrouplingModel.eColumnDisplayType.ComboBox)
                {
                    objColSetting.ColumnDisplayType = ExtPSGridGrouplingModel.eColumnDisplayType.ComboBox;
                }
                else if (columnSetting.ColumnDisplayType == ExtPSGridGrouplingModel.eColumnDisplayType.CheckBox)
                {
                    objColSetting.ColumnDisplayType = ExtPSGridGrouplingModel.eColumnDisplayType.CheckBox;
                }

                objColSetting.DefaultColWidth = columnSetting.DefaultWidth;
                objColSetting.DependentParamAttributeName = columnSetting.DependentParamAttribName;
                objColSetting.DisplayParamAttributeName = columnSetting.DisplayParamAttribName;
                objColSetting.EditParamAttributeName = columnSetting.EditParamAttribName;
                objColSetting.FilterValue = columnSetting.FilterValue;

                // Per-column value styles are converted separately, including absolute bitmap
                // paths.
                objColSetting.ElementValueStyleDictionary = PopulateElementeValueStyleDictionary(columnSetting);

                objColSetting.Hidden = columnSetting.Hidden;
                objColSetting.HideRowElementName = columnSetting.HideRowElementName;

                if (columnSetting.HideRowElementType == ExtPSGridGrouplingModel.eElementType.Attribute)
                {
                    objColSetting.HideRowElementType = ExtPSGridGrouplingModel.eElementType.Attribute;
                }
                else if (columnSetting.HideRowElementType == ExtPSGridGrouplingModel.eElementType.Property)
                {
                    objColSetting.HideRowElementType = ExtPSGridGrouplingModel.eElementType.Property;
                }

                objColSetting.HideRowElementValue = columnSetting.HideRowElementValue;

                objColSetting.Id = columnSetting.Id;
                objColSetting.IsFixedSize = columnSetting.IsFixedSize;
                objColSetting.IsMoveable = columnSetting.IsMoveable;
                objColSetting.IsReadOnly = columnSetting.IsReadOnly;
                objColSetting.IsResizeable = columnSetting.IsResizeable;
                objColSetting.Label = columnSetting.Label;
                objColSetting.Number = columnSetting.ColumnNumber;

                objColSetting.ReadOnlyAttributeName = columnSetting.ReadOnlyAttributeName;
                objColSetting.ReadOnlyPropName = columnSetting.ReadOnlyPropertyName;

                objColSetting.Searchable = columnSetting.Searchable;

                // ListSortDirection from System.ComponentModel is mapped onto the model's own
                // SortDirection enum; any other value leaves the default.
                if (columnSetting.SortDirection == ListSortDirection.Ascending)
                {
                    objColSetting.SortDirection = ExtPSGridGrouplingModel.SortDirection.Ascending;
                }
                else if (columnSetting.SortDirection == ListSortDirection.Descending)
                {
                    objColSetting.SortDirection = ExtPSGridGrouplingModel.SortDirection.Descending;
                }

                objColSetting.SortOrder = columnSetting.SortOrder;
                objColSetting.StyleElementName = columnSetting.StyleElementName;

                if (columnSetting.StyleElementType == ExtPSGridGrouplingModel.eElementType.Attribute)
                {
                    objColSetting.StyleElementType = ExtPSGridGrouplingModel.eElementType.Attribute;
                }
                if (columnSetting.StyleElementType == ExtPSGridGrouplingModel.eElementType.Property)
                {
                    objColSetting.StyleElementType = ExtPSGridGrouplingModel.eElementType.Property;
                }

                if (columnSetting.StyleType == eStyleType.Default)
                {
                    objColSetting.StyleType = eStyleType.Default;
                }
                else if (columnSetting.StyleType == eStyleType.Success)
                {
                    objColSetting.StyleType = eStyleType.Success;
                }
                else if (columnSetting.StyleType == eStyleType.Failure)
                {
                    objColSetting.StyleType = eStyleType.Failure;
                }

                columnInfo.Add(objColSetting);
            }
            return columnInfo;
        }

        /// <summary>
        /// Populate the ElementValueStyle declarations
        /// </summary>
        /// <param name="columnSetting"></param>
        /// <returns>ElementValueStyle SerializableDictionary</returns>
        private SerializableDictionary<string, StyleDefinitionSetting> PopulateElementeValueStyleDictionary(ExtPSGridGrouping.Model.Style.ColumnSetting columnSetting)
        {
            SerializableDictionary<string, StyleDefinitionSetting> elementValueStyleDictionary = new SerializableDictionary<string, StyleDefinitionSetting>();
            foreach (ExtPSGridGroupingStyleModel.StyleDefinitionSetting styleSetting in columnSetting.ElementValueStyleDictionary.Values)
            {
                // Null entries in the column's style dictionary are skipped.
                if (styleSetting != null)
                {
                    StyleDefinitionSetting ui_objStyleSetting = new StyleDefinitionSetting();

                    ui_objStyleSetting.BackColor = styleSetting.BackColor;
                    ui_objStyleSetting.BitMapImage = styleSetting.BitMapImage;

                    if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.CenterText)
                    {
                        ui_objStyleSetting.BitmapDisplayMode = eBitmapDisplayMode.CenterText;
                    }
                    if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.CenterImage)
                    {
                        ui_objStyleSetting.BitmapDisplayMode = eBitmapDisplayMode.CenterImage;
                    }
                    if (styleSetting.BitmapDisplayMode == eBitmapDisplayMode.StretchImage)
                    {
                        ui_objStyleSetting.BitmapDisplayMode = eBitmapDisplayMode.StretchImage;
                    }

                    ui_objStyleSetting.BitmapDisplayWidth = styleSetting.BitmapDisplayWidth;
                    // Without a kernel, the configured bitmap path is passed through unchanged.
                    ui_objStyleSetting.BitmapPath = kernel != null ? kernel.GetFullAbsoluteBitmapsPath(styleSetting.BitmapPath) : styleSetting.BitmapPath;
                    ui_objStyleSetting.Bold = styleSetting.Bold;
                    ui_objStyleSetting.FontColor = styleSetting.FontColor;
                    ui_objStyleSetting.FontName = styleSetting.FontName;
                    ui_objStyleSetting.FontSize = styleSetting.FontSize;
                    ui_objStyleSetting.StyleDefinationId = styleSetting.Id;
                    ui_objStyleSetting.Italic = styleSetting.Italic;

                    if (styleSetting.Type == eStyleType.Default)
                    {
                        ui_objStyleSetting.StyleType = eStyleType.Default;
                    }
                    if (styleSetting.Type == eStyleType.Failure)
                    {
                        ui_objStyleSetting.StyleType = eStyleType.Failure;
                    }
                    if (styleSetting.Type == eStyleType.Success)
                    {
                        ui_objStyleSetting.StyleType = eStyleType.Success;
                    }

                    elementValueStyleDictionary.Add(ui_objStyleSetting.StyleDefinationId, ui_objStyleSetting);
                }
            }

            return elementValueStyleDictionary;
        }

        /// <summary>
        /// Sets the property value
        /// </summary>
        /// <param name="panelId">Panel id</param>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="propertyValue">Value of the property</param>
        public override void SetPropertyValue(string panelId, string propertyName, object propertyValue)
        {
            // Registration values are an object array: owner name, extra data port and data source
            // port. Once the owner matches, the data source port is assigned to
            // parametersManagerPort before the null checks, so it is replaced even if the extra
            // data port is missing.
            if (propertyName.StartsWith("REGISTER_CLIENT#"))
            {
                object[] values = propertyValue as object[];
                if (values != null)
                {
                    string ownerUIName = values[0] as string;
                    if (!string.IsNullOrEmpty(ownerUIName) && !string.IsNullOrEmpty(this.uiOwner) && this.uiOwner.Equals(ownerUIName))
                    {
                        var extraDataPort = values[1] as IParametersManagerPort;
                        parametersManagerPort = values[2] as IParametersManagerPort;
                        if (extraDataPort != null && parametersManagerPort != null)
                        {
                            // Order: the panel's configuration is loaded into gridSetting first,
                            // then gridConfigPM is set to the ExtraDataPM model, then the data
                            // source is set. That last step runs BuildDataSource only when the
                            // DeviceParameters model differs from the current one.
                            UpdateGridConfiguration(panelId);
                            gridConfigPM = extraDataPort.GetModel("ExtraDataPM");
                            this.SetAllowModificationValue();
                            SetGridDataSourcePM(parametersManagerPort, "DeviceParameters");
                        }
                    }
                }
                // Registration returns here and never reaches the model update or the HMI echo
                // below.
                return;
            }
            else if (propertyName.StartsWith("UI_OWNER_ID_NAME_PROPERTY"))
            {
                // Must arrive before REGISTER_CLIENT#, which compares its owner name against this
                // value.
                this.uiOwner = propertyValue as string;
                return;
            }

            // Any other property is written into the grid configuration model and then echoed to
            // the HMI as a SetPropertyValue event carrying its name and value.
            HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "SetPropertyValue", new object[] { propertyName, propertyValue }    );

            UpdatePropertyToModel(panelId, propertyName, propertyValue);

            this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, false);
        }

        private void UpdatePropertyToModel(string panelId, string propertyName, object propertyValue)
        {
            // The model is resolved from the panel's configuration XML on each call, not taken
            // from gridConfigPM; a null model makes all three branches do nothing.
            IModel model = this.GetGridPMModel(panelId);
            // ShowColumn and HideColumn take the column's parameter name in the Columns
            // configuration and set its Hidden attribute to false or true.
            if (propertyName == _SHOW_COLUMN)
            {
                string columnName = propertyValue as string;
                if (columnName != null && model != null)
                {
                    IConfiguration cfg = model.GetConfiguration("Columns");
                    if (cfg != null)
                    {
                        IParameter column = cfg.GetParameter(columnName);
                        if (column != null)
                        {
                            IExtendedAttribute attribute = column.GetAttribute("Hidden");
                            if (attribute != null)
                            {
                                attribute.ChangeFrom(this, false, true);
                            }
                        }
                    }
                }
            }
            else if (propertyName == _HIDE_COLUMN)
            {
                string columnName = propertyValue as string;
                if (columnName != null && model != null)
                {
                    IConfiguration cfg = model.GetConfiguration("Columns");
                    if (cfg != null)
                    {
                        IParameter column = cfg.GetParameter(columnName);
                        if (column != null)
                        {
                            IExtendedAttribute attribute = column.GetAttribute("Hidden");
                            if (attribute != null)
                            {
                                attribute.ChangeFrom(this, true, true);
                            }
                        }
                    }
                }
            }
            else if (propertyName == _SET_COLUMN_HEADER)
            {
                object[] columnNameAndLabel = propertyValue as object[];
                // SetColumnHeader expects exactly two strings, the column name and the new label;
                // any other shape is ignored.
                if (columnNameAndLabel != null && columnNameAndLabel.Length == 2 && columnNameAndLabel[0] is string && columnNameAndLabel[1] is string)
                {
                    if (model != null)
                    {
                        IConfiguration cfg = model.GetConfiguration("Columns");
                        if (cfg != null)
                        {
                            IParameter column = cfg.GetParameter(columnNameAndLabel[0] as string);
                            if (column != null)
                            {
                                IExtendedAttribute attribute = column.GetAttribute("Label");
                                if (attribute != null)
                                {
                                    attribute.ChangeFrom(this, columnNameAndLabel[1] as string, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void UpdateGridConfiguration(string panel_Id)
        {
            // Reads this panel's configuration text from the domain's GUI manager and passes it to
            // SetGridConfiguration; a missing manager or panel leaves the configuration unchanged.
            GUIManagerBrick manager = kernel.ElementsProvider.GetElement<GUIManagerBrick>(this.kernel.DomainId + "#GUIModule#GUIModule.CD.GUIManager");

            if (manager != null)
            {
                GUIManager.Common.PanelData panel = manager.GetPanelData(panel_Id);
                if (panel != null)
                {
                    SetGridConfiguration(panel.Configuration);
                }
            }
        }

        /// <summary>
        /// Uses the same XML lookup as SetGridConfiguration, but it only fetches an already loaded
        /// model by id and never loads XML into a port. It returns null if the panel, either id,
        /// the port or the model is missing.
        /// </summary>
        private IModel GetGridPMModel(string panelId)
        {
            string buffer = string.Empty;

            IModel model = null;
            string pmPortModelID = null;
            String modelID = null;

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            GUIManagerBrick manager = kernel.ElementsProvider.GetElement<GUIManagerBrick>(this.kernel.DomainId + "#GUIModule#GUIModule.CD.GUIManager");
            if (manager != null)
            {
                GUIManager.Common.PanelData panel = manager.GetPanelData(panelId);
                if (panel != null)
                {
                    buffer = panel.Configuration;
                }
            }

            if (!string.IsNullOrEmpty(buffer) && !xmldoc.Equals(string.Empty))
            {
                xmldoc.InnerXml = buffer;

                XmlNodeList listParamMgrID = xmldoc.GetElementsByTagName("ParameterManagerPortId");
                if (listParamMgrID.Count > 0)
                {
                    XmlAttributeCollection xmlAttrColl = listParamMgrID[0].Attributes;
                    if (xmlAttrColl != null)
                    {
                        XmlAttribute xmlAttr = xmlAttrColl["value"];
                        if (xmlAttr != null)
                        {
                            pmPortModelID = xmlAttr.Value;
                        }
                    }

                }

                XmlNodeList modelList = xmldoc.GetElementsByTagName("Model");
                if (modelList.Count > 0)
                {
                    XmlAttributeCollection xmlAttrColl = modelList[0].Attributes;
                    if (xmlAttrColl != null)
                    {
                        XmlAttribute xmlAttr = xmlAttrColl["id"];
                        if (xmlAttr != null)
                        {
                            modelID = xmlAttr.Value;
                        }
                    }
                }
            }

            if (pmPortModelID != null && modelID != null)
            {
                IParametersManagerPort paramManagerPort = null;
                // Find the param mgr port
                IList<ParametersManagerBrick> absoluteChildPMBrickCollection = kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                foreach (ParametersManagerBrick pmbrick in absoluteChildPMBrickCollection)
                {
                    if (pmbrick.parameterManagerPort.PMId == pmPortModelID)
                    {
                        paramManagerPort = pmbrick.parameterManagerPort;
                        break;
                    }
                }

                if (paramManagerPort != null)
                {
                    model = paramManagerPort.GetModel(modelID);
                }
            }
            return model;
        }

        /// <summary>
        /// Swaps the data source model and rebuilds the grid data only when the port returns a
        /// different model object; it returns true exactly in that case.
        /// </summary>
        private bool SetGridDataSourcePM(IParametersManagerPort paramManagerPort, string modelId)
        {
            bool bChanged = false;
            if (paramManagerPort != null)
            {
                IModel model = paramManagerPort.GetModel(modelId);
                if (model != null && this.dataSourcePM != model)
                {
                    dataSourcePM = model;
                    this.BuildDataSource();
                    bChanged = true;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// While true, Cell_ReadOnlyChanged neither updates the cached cell info nor notifies the
        /// HMI.
        /// </summary>
        public bool IsBulkUpdate
        {
            get { return this.bulkUpdatedInProgress; }
            set { this.bulkUpdatedInProgress = value; }
        }

        #region BuildGrid

        /// <summary>
        /// Set by the first SelectDisplayedData call, right after BuildGridView is sent, so later
        /// calls do not resend the whole grid.
        /// </summary>
        public bool IsGridBuit { get; set; }

        public void RequestToBuildGridView()
        {

        }

        #endregion

        #region Build Data Source

        private void BuildDataSource()
        {
            // Both models must be present; otherwise the cached nodes, rows and hierarchy keep
            // their previous values.
            if (dataSourcePM != null && gridConfigPM != null)
            {

                string parentPath = null;
                IList<IGroup> rootGroups = null;
                IList<IConfiguration> rootConfigurations = null;
                // An optimized root id narrows the grid to one group of that id or, if there is
                // none, one configuration of that id. The parent path becomes that element's
                // parent path, so the node paths built below stay absolute.
                if (!string.IsNullOrEmpty(gridSetting.OptimizedRootDataSourceId))
                {
                    IGroup diagAppStateGrp = dataSourcePM.GetGroup(gridSetting.OptimizedRootDataSourceId);
                    if (diagAppStateGrp != null)
                    {
                        parentPath = diagAppStateGrp.Parent.Path;
                        rootGroups = new List<IGroup>();
                        rootGroups.Add(diagAppStateGrp);
                    }
                    else
                    {
                        // Check if it is a configuration
                        IConfiguration diagAppStateCfg = dataSourcePM.GetConfiguration(gridSetting.OptimizedRootDataSourceId);
                        if (diagAppStateCfg != null)
                        {
                            parentPath = diagAppStateCfg.Parent.Path;
                            rootConfigurations = new List<IConfiguration>();
                            rootConfigurations.Add(diagAppStateCfg);
                        }
                    }
                }

                // Without a matched root, the whole model is used: all root groups and root
                // configurations under the model's own path.
                if (string.IsNullOrEmpty(parentPath))
                {
                    parentPath = dataSourcePM.Path;
                    rootGroups = dataSourcePM.GetRootGroups();
                    rootConfigurations = dataSourcePM.GetRootConfigurations();
                }

                // The hierarchy, node and row caches are recreated, but parameterCellCollection is
                // kept; callers that need fresh cells clear it first.
                this.hierarchyLevelList = new ExtPSGridGrouplingModel.HierarchyLevelList(parentPath);

                //only make the dictionary for the nodes
                this.nodesInformation = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo>();
                this.rowsInformation = new Dictionary<string, ExtPSGridGrouplingModel.RowInfo>();

                // construct tree based on parameter path
                if (rootGroups != null)
                {
                    // Groups are added before configurations, each under the same parent path.
                    AddGroups(rootGroups, parentPath);
                }
                if (rootConfigurations != null)
                {
                    AddConfigurations(rootConfigurations, parentPath);
                }
            }
        }

        /// <summary>
        /// Add child groups and parameters
        /// </summary>  
        private void AddGroups(IList<IGroup> list, string parentPath)
        {
            foreach (IGroup grp in list)
            {
                this.AddGroup(grp, parentPath);
            }
        }

        private string AddGroup(IGroup group, string parentPath)
        {
            // Detaches first so that rebuilding the same group does not attach its handlers twice.
            // This also unhooks and releases cell elements created earlier for its parameters.
            RemoveGroupSubscription(group, parentPath);

            // The absolute node path is derived from the parent path and the group id; child
            // groups and parameters use it as their parent path.
            string groupAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetGroupAbsolutePath(group.Id, parentPath);

            ExtPSGridGrouplingModel.NodeInfo grpInfo = new ExtPSGridGrouplingModel.NodeInfo();

            // The display name comes from the GroupName attribute when present, otherwise from the
            // group id.
            IExtendedAttribute groupNameAttribute = group.GetAttribute("GroupName");
            if (groupNameAttribute != null)
            {
                grpInfo.NodeName = groupNameAttribute.AsString();
            }
            else
            {
                grpInfo.NodeName = group.Id;
            }
            grpInfo.NodeId = group.Id;
            grpInfo.NodePath = groupAbsPath;
            grpInfo.NodeParentPath = parentPath;

            // Groups start with an empty row list, while configurations start with null;
            // ConstructRowAndCells handles both.
            nodesInformation.Add(grpInfo, new ExtPSGridGrouplingModel.RowsInfo());

            // These four events are attached here; RemoveGroupSubscription detaches them together
            // with OnParameterRemoved.
            group.OnGroupCleared += new GroupCleared(group_OnGroupCleared);
            group.OnSubGroupAdded += new SubGroupAdded(group_OnSubGroupAdded);
            group.OnSubGroupRemoved += new SubGroupRemoved(group_OnSubGroupRemoved);
            group.OnGroupModified += new NotifyGroupModified(group_OnGroupModified);

            // The group's level is added before its children and parameters, so the hierarchy
            // lists each parent before its children.
            this.hierarchyLevelList.AddLevel(groupAbsPath);

            IList<IGroup> children = group.GetSubgroups();
            if (children != null)
            {
                AddGroups(children, groupAbsPath);
            }
            // Parameters are keyed by local id, and the local id, not parameter.Id, forms the row
            // path. RemoveGroupSubscription builds paths the same way to find the rows again.
            IDictionary<string, IParameter> parametersByLocalId = group.GetParametersByLocalId();
            if (parametersByLocalId != null)
            {
                AddParameters(parametersByLocalId, groupAbsPath, grpInfo);
            }

            return groupAbsPath;
        }

        /// <summary>
        /// Rebuilds the rows of a modified group, then sends the HMI both the new rows and a copy
        /// of the rows that were cleared.
        /// </summary>
        void group_OnGroupModified(IGroup group, bool modified)
        {
            if (group != null)
            {
                Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> newRowsAdded = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo>();
                ExtPSGridGrouplingModel.NodeInfo nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();

                IExtendedAttribute groupNameAttribute = group.GetAttribute("GroupName");

                if (groupNameAttribute != null)
                {
                    nodeInfo.NodeName = groupNameAttribute.AsString();
                }
                else
                {
                    nodeInfo.NodeName = group.Id;
                }
                nodeInfo.NodeId = group.Id;
                nodeInfo.NodePath = group.Path;
                nodeInfo.NodeParentPath = group.Parent.Path;

                IList<IParameter> parameters = group.GetParameters();
                Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> removedRows = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo>();
                if (parameters != null)
                {
                    // Finds the cached node by id and snapshots its rows with GetRowsInfoObject
                    // before clearing them. The derived presenter then gets a chance, row by row,
                    // to undo its extended cell settings.
                    foreach (KeyValuePair<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> item in nodesInformation)
                    {
                        if (item.Key.NodeId.Equals(nodeInfo.NodeId))
                        {
                            // The copy matters: rowsInfo.Clear below would otherwise empty the
                            // list the HMI receives as removed rows.
                            removedRows = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> { { item.Key, GetRowsInfoObject(item.Value) } };
                            ExtPSGridGrouplingModel.RowsInfo rowsInfo = item.Value;
                            if (rowsInfo == null)
                                break;
                            foreach (ExtPSGridGrouplingModel.RowInfo row in rowsInfo)
                            {
                                foreach (ExtPSGridGrouplingModel.CellElementInfo cell in row.CellElements)
                                {
                                }
                                RemoveExtendedCellSettingsForTheRow(row);
                            }
                            rowsInfo.Clear();
                            break;
                        }
                    }

                    // Each current parameter is added again under the group's path, appending to
                    // the node's row list that was just cleared.
                    foreach (IParameter parameter in parameters)
                    {
                        ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
                        rowInfo.ParameterId = parameter.Id;
                        rowInfo.ParentPath = parameter.PMId;
                        rowInfo.ParameterPath = parameter.PMId + parameter.Path;

                        AddParameter(parameter, group.Path, rowInfo, nodeInfo, newRowsAdded);
                    }
                }

                // The lookup uses a freshly built NodeInfo, so it depends on NodeInfo's own
                // equality; if no key matches, no HMI event is sent.
                if (nodesInformation.ContainsKey(nodeInfo))
                {
                    newRowsAdded.Add(nodeInfo, nodesInformation[nodeInfo]);
                    HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "OnGroupModified", new object[] { newRowsAdded, removedRows });
                    this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, true);
                }
            }
        }

        /// <summary>
        /// Copies every row and every cell info field by field into new objects, so later changes
        /// to the cached rows do not show in the copy.
        /// </summary>
        private ExtPSGridGrouplingModel.RowsInfo GetRowsInfoObject(ExtPSGridGrouplingModel.RowsInfo rowsInfo)
        {
            ExtPSGridGrouplingModel.RowsInfo copyOfRowsInfo = new ExtPSGridGrouplingModel.RowsInfo();
            foreach (ExtPSGridGrouplingModel.RowInfo rowInfo in rowsInfo)
            {
                List<ExtPSGridGrouplingModel.CellElementInfo> cellElements = new List<ExtPSGridGrouplingModel.CellElementInfo>();
                foreach (ExtPSGridGrouplingModel.CellElementInfo cellInfo in rowInfo.CellElements)
                {
                    ExtPSGridGrouplingModel.CellElementInfo copyOfCellInfo = new ExtPSGridGrouplingModel.CellElementInfo()
                    {
                        ParamId = cellInfo.ParamId,
                        ColumnId = cellInfo.ColumnId,
                        RowId = cellInfo.RowId,
                        HideRow = cellInfo.HideRow,
                        IsReadOnly = cellInfo.IsReadOnly,
                        DisplayedValue = cellInfo.DisplayedValue,
                        EditModeValue = cellInfo.EditModeValue,
                        StyleElementValue = cellInfo.StyleElementValue,
                        CellType = cellInfo.CellType
                    };
                    cellElements.Add(copyOfCellInfo);
                }


                ExtPSGridGrouplingModel.RowInfo copyOfRowInfo = new ExtPSGridGrouplingModel.RowInfo()
                {
                    ParameterPath = rowInfo.ParameterPath,
                    ParentPath = rowInfo.ParentPath,
                    ParameterId = rowInfo.ParameterId,
                    CellElements = cellElements
                };

                copyOfRowsInfo.Add(copyOfRowInfo);
            }

            return copyOfRowsInfo;
        }

        /// <summary>
        /// Collects node info for the removed subgroup and all its descendants, detaches the
        /// subtree, then reports the collected nodes to the HMI as OnGroupRemoved.
        /// </summary>
        void group_OnSubGroupRemoved(IGroup group, IGroup subGroup)
        {
            if (subGroup != null)
            {
                Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> removedNodesInformation = new Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo>();
                GetNodeRowsInfoFromGroup(group, subGroup, ref removedNodesInformation);
                RemoveGroupSubscription(subGroup, group.Path);

                HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "OnGroupRemoved", new object[] { removedNodesInformation });
                this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, true);

            }
        }

        /// <summary>
        /// Recursive: each level adds one NodeInfo with an empty row list, built from the parent's
        /// path and the child's id. The ref dictionary gathers the whole subtree, so for a subgroup
        /// with two children it ends with three entries.
        /// </summary>
        private void GetNodeRowsInfoFromGroup(IGroup group, IGroup subGroup, ref Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> removedNodesInformation)
        {
            if (group != null)
            {
                string groupPath = group.Path;
                string groupAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetGroupAbsolutePath(subGroup.Id, groupPath);

                ExtPSGridGrouplingModel.NodeInfo grpInfo = new ExtPSGridGrouplingModel.NodeInfo();

                IExtendedAttribute groupNameAttribute = subGroup.GetAttribute("GroupName");

                if (groupNameAttribute != null)
                {
                    grpInfo.NodeName = groupNameAttribute.AsString();
                }
                else
                {
                    grpInfo.NodeName = subGroup.Id;
                }
                grpInfo.NodeId = subGroup.Id;
                grpInfo.NodePath = groupAbsPath;
                grpInfo.NodeParentPath = groupPath;

                removedNodesInformation.Add(grpInfo, new ExtPSGridGrouplingModel.RowsInfo());

                foreach (IGroup children in subGroup.GetSubgroups())
                {
                    GetNodeRowsInfoFromGroup(subGroup, children, ref removedNodesInformation);
                }

            }
        }

        void group_OnParameterRemoved(IGroup group, IParameter parameter)
        {
            if (group != null)
            {
                ExtPSGridGrouplingModel.NodeInfo nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();
                nodeInfo.NodeId = group.Id;
                nodeInfo.NodePath = group.PMId + group.Path;
                nodeInfo.NodeParentPath = group.PMId;

                ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
                rowInfo.ParameterId = parameter.Id;
                rowInfo.ParentPath = parameter.PMId;
                rowInfo.ParameterPath = parameter.PMId + parameter.Path;
            }
        }

        /// <summary>
        /// Sends the whole current node dictionary to the HMI as OnGroupAdded.
        /// </summary>
        void group_OnSubGroupAdded(IGroup group, IGroup subGroup)
        {
            if (subGroup != null && group != null)
            {
                HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "OnGroupAdded", new object[] { nodesInformation });
                this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, true);
            }
        }

        void group_OnGroupCleared(IGroup group)
        {
            if (group != null)
            {
                ExtPSGridGrouplingModel.NodeInfo nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();
                nodeInfo.NodeId = group.Id;
                nodeInfo.NodePath = group.PMId + group.Path;
                nodeInfo.NodeParentPath = group.PMId;
            }
        }

        /// <summary>
        /// Creates cells for a parameter under an absolute path, without attaching the row to any
        /// node or hierarchy level; group_OnParameterAdded uses it.
        /// </summary>
        private void AddParameter(IParameter param, string parentPath, ExtPSGridGrouplingModel.RowInfo rowInfo)
        {
            string paramAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetParameterAbsolutePath(param.Id, parentPath);
            CreateRowCells(param, paramAbsPath, rowInfo);
        }

        private bool Search(string dataValue, string columnName, string strWay)
        {
            return false;
        }

        /// <summary>
        /// Add child config and parameters to tree
        /// </summary>        
        private void AddConfigurations(IList<IConfiguration> list, string parentPath)
        {
            foreach (IConfiguration cfg in list)
            {
                AddConfiguration(cfg, parentPath);
            }
        }

        /// <summary>
        /// Mirrors AddGroup for configurations, but attaches no event handlers and starts the node
        /// with a null row list.
        /// </summary>
        private string AddConfiguration(IConfiguration config, string parentPath)
        {
            string cfgPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetConfigAbsolutePath(config.Id, parentPath);
            ExtPSGridGrouplingModel.NodeInfo configInfo = new ExtPSGridGrouplingModel.NodeInfo();

            IExtendedAttribute groupNameAttribute = config.GetAttribute("GroupName");

            if (groupNameAttribute != null)
            {
                configInfo.NodeName = groupNameAttribute.AsString();
            }
            else
            {

                configInfo.NodeName = config.Id;
            }

            configInfo.NodeId = config.Id;
            configInfo.NodePath = cfgPath;
            configInfo.NodeParentPath = parentPath;

            nodesInformation.Add(configInfo, null);
            this.hierarchyLevelList.AddLevel(cfgPath);

            // Add child configurations
            IList<IConfiguration> children = config.GetSubConfigurations();
            if (children != null)
            {
                AddConfigurations(children, cfgPath);
            }

            // Add parameters
            IList<IParameter> parameters = config.GetParameters();
            if (parameters != null)
            {
                AddParameters(parameters, cfgPath, configInfo);
            }

            return cfgPath;
        }

        /// <summary>
        /// Overload for parameters keyed by local id; the key, not parameter.Id, forms the row
        /// path.
        /// </summary>
        private void AddParameters(IEnumerable<KeyValuePair<string, IParameter>> parameters, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {

            foreach (KeyValuePair<string, IParameter> param in parameters)
            {
                AddParameter(param.Key, param.Value, parentPath, nodeInfo);
            }
        }

        /// <summary>
        /// Overload for plain parameter lists; parameter.Id forms the row path.
        /// </summary>
        private void AddParameters(IEnumerable<IParameter> parameters, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {

            foreach (IParameter param in parameters)
            {
                AddParameter(param, parentPath, nodeInfo);
            }
        }

        /// <summary>
        /// Add a leaf node of parameter nature to the tree
        /// </summary>
        private string AddParameter(IParameter param, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {
            string paramAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetParameterAbsolutePath(param.Id, parentPath);
            ConstructRowAndCells(param, paramAbsPath, parentPath, nodeInfo);
            return paramAbsPath;
        }

        /// <summary>
        /// Builds a RowInfo, creates its cells, and appends the row to the node's list, creating
        /// that list when the node was registered with null. A node missing from the dictionary
        /// gets no row, but the row still reaches rowsInformation and the hierarchy.
        /// </summary>
        private void ConstructRowAndCells(IParameter param, string paramPath, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {
            ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
            rowInfo.ParameterPath = paramPath;
            rowInfo.ParentPath = parentPath;
            rowInfo.ParameterId = param.Id;

            CreateRowCells(param, paramPath, rowInfo);

            if (this.nodesInformation.ContainsKey(nodeInfo))
            {
                var nodeRows = nodesInformation[nodeInfo];
                if (nodeRows == null)
                {
                    nodeRows = new ExtPSGridGrouplingModel.RowsInfo();
                    nodesInformation[nodeInfo] = nodeRows;
                    nodeRows.Add(rowInfo);
                }
                else
                {
                    nodeRows.Add(rowInfo);
                }
            }

            //add the row to the hierarchy and mark it as a leaf node of the tree
            this.hierarchyLevelList.AddLevel(paramPath, true);
        }

        /// <summary>
        /// This method constructs mappings of RowInfo-CellElementInfo-key-NodeInfo in a dictionary
        /// </summary>
        /// <param name="param">parameter</param>
        /// <param name="paramPath">path of the parameter</param>
        /// <param name="parentPath">groupPath of the parameter</param>
        /// <param name="nodeInfo">node info object</param>
        private void ConstructRowAndCells(IParameter param, string paramPath, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo, Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> myNodeInformation)
        {
            ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
            rowInfo.ParameterPath = paramPath;
            rowInfo.ParentPath = parentPath;
            rowInfo.ParameterId = param.Id;

            CreateRowCells(param, paramPath, rowInfo);

            foreach (KeyValuePair<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> keyValuePair in this.nodesInformation)
            {
                if (!keyValuePair.Key.NodeId.Equals(nodeInfo.NodeId))
                {
                    break;
                }
                ExtPSGridGrouplingModel.RowsInfo nodeRows = keyValuePair.Value;
                if (nodeRows == null)
                {
                    nodeRows = new ExtPSGridGrouplingModel.RowsInfo();
                    nodeRows.Add(rowInfo);
                    nodesInformation[nodeInfo] = nodeRows;
                }
                else
                {
                    nodeRows.Add(rowInfo);
                }
                var myNodeRows = myNodeInformation[nodeInfo];
                if (myNodeRows == null)
                {
                    myNodeRows = new ExtPSGridGrouplingModel.RowsInfo();
                    myNodeRows.Add(rowInfo);
                    myNodeInformation[nodeInfo] = myNodeRows;
                    break;
                }
                else
                {
                    myNodeRows.Add(rowInfo);
                    break;
                }
            }

            //add the row to the hierarchy and mark it as a leaf node of the tree
            this.hierarchyLevelList.AddLevel(paramPath, true);
        }

        /// <summary>
        /// Local-id variant that AddGroup uses, so group rows are addressed by local id.
        /// </summary>
        private string AddParameter(string localId, IParameter param, string parentPath, ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {
            string paramAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetParameterAbsolutePath(localId, parentPath);
            ConstructRowAndCells(param, paramAbsPath, parentPath, nodeInfo);
            return paramAbsPath;
        }

        private string AddParameter(IParameter param, string parentPath, ExtPSGridGrouplingModel.RowInfo rowInfo, ExtPSGridGrouplingModel.NodeInfo nodeInfo, Dictionary<ExtPSGridGrouplingModel.NodeInfo, ExtPSGridGrouplingModel.RowsInfo> myNodeInformation)
        {
            string paramAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetParameterAbsolutePath(param.Id, parentPath);
            ConstructRowAndCells(param, paramAbsPath, parentPath, nodeInfo);
            return paramAbsPath;
        }

        /// <summary>
        /// Creates the cell elements for the row
        /// </summary>
        /// <param name="param">Parameter</param>
        /// <param name="paramPath">Parameter path</param>
        private void CreateRowCells(IParameter param, string paramPath, ExtPSGridGrouplingModel.RowInfo rowInfo)
        {
            // rowsInformation is keyed by parameter path; when a path is already present, the
            // first RowInfo stays and this one is not stored there.
            if (!this.rowsInformation.ContainsKey(paramPath))
            {
                this.rowsInformation.Add(paramPath, rowInfo);
            }
            List<CellElement> rowCells = null;
            // An existing cell list for the path is reused and extended, so cells from an earlier
            // build stay in it unless RemoveRowCells took them out.
            if (this.parameterCellCollection.ContainsKey(paramPath))
            {
                rowCells = this.parameterCellCollection[paramPath];
            }
            else
            {
                rowCells = new List<CellElement>();
            }

            // One CellElement is created per configured column, each as a TextBox; the UI widget
            // type is set later from the edition widget settings.
            foreach (ExtPSGridGroupingStyleModel.ColumnSetting colSetting in gridSetting.ColumnSettings)
            {
                string colstyleName = "TextBox";
                CellElement cell = new CellElement(paramPath, colSetting.Id, param, colSetting, "TextBox", colstyleName, new GetServicesManagerExecuteInternalService(this.GetServicesManagerExecuteInternalService));

                // Edit value changes are forwarded only for the ModifiedCV, Modified, ModifiedEx
                // and CompareValue columns, and for CurrentValue when the parameter is an
                // ICustomEthernetParameter. RemoveRowCells detaches under the same conditions.
                if (colSetting.Id.Equals("ModifiedCV"))
                {
                    cell.EditValueChanged += new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                }
                if (colSetting.Id.Equals("Modified"))
                {
                    cell.EditValueChanged += new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                }
                if (colSetting.Id.Equals("ModifiedEx"))
                {
                    cell.EditValueChanged += new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                }
                if (colSetting.Id.Equals("CompareValue"))
                {
                    cell.EditValueChanged += new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                }
                if (colSetting.Id.Equals("CurrentValue") && param is ICustomEthernetParameter)
                {
                    cell.EditValueChanged += new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                }
                // Hide-row and read-only changes are observed on every cell, whatever its column.
                cell.HideRowChanged += new EventHandler<CommonFmkBusinessLib.ExtPSGridGrouping.Common.HideRowChangedEventArgs>(Cell_HideRowChanged);
                cell.ReadOnlyChanged += new EventHandler<CellValueChangedEventArgs>(Cell_ReadOnlyChanged);

                // The CellElementInfo is a serializable snapshot of the cell's state at creation;
                // later changes reach it only through the cell event handlers.
                ExtPSGridGrouplingModel.CellElementInfo cellInfo = new ExtPSGridGrouplingModel.CellElementInfo();
                cellInfo.ParamId = param.Id;
                cellInfo.ColumnId = cell.ColId;
                cellInfo.RowId = cell.RowId;
                cellInfo.IsReadOnly = cell.IsReadOnly;
                cellInfo.HideRow = cell.HideRow;

                if (cell.Style != null)
                {
                    cellInfo.StyleElementValue = cell.Style.Id;
                }
                cellInfo.DisplayedValue = cell.DisplayValue;
                cellInfo.EditModeValue = cell.EditValue;

                // The widget type is looked up by the data type id of the cell's type; without a
                // matching edition widget setting, CellType stays unset.
                if (cell.Type != null && gridSetting.EditionWidgetSettings.ContainsKey(cell.Type.DataType.Id))
                {
                    cellInfo.CellType = gridSetting.EditionWidgetSettings[cell.Type.DataType.Id].WidgetCtrlId;
                }

                rowCells.Add(cell);

                //dictionary to contain all the cell info of a particular Parameter (cell-info = view; cell = model)
                rowInfo.CellElements.Add(cellInfo);
            }
            //Parameter vs row cell collection
            this.parameterCellCollection[paramPath] = rowCells;

            ApplyExtededCellSettingsForTheRow(rowCells, param, paramPath);
        }

        /// <summary>
        /// Copies a cell's read-only change into the cached CellElementInfo of the matching column,
        /// then forwards the event arguments as READONLY_CHANGED. The HMI event is sent even when
        /// the row id is empty or unknown.
        /// </summary>
        private void Cell_ReadOnlyChanged(object sender, CellValueChangedEventArgs e)
        {
            if (!this.IsBulkUpdate)
            {
                if (!string.IsNullOrEmpty(e.RowId))
                {
                    //mapping the rowid (which is suppose to be relative path) with 
                    //the given paramater path with multiple column cell (cell-info = view; cell = model)
                    if (this.rowsInformation.ContainsKey(e.RowId))
                    {
                        foreach (ExtPSGridGrouplingModel.CellElementInfo cell in this.rowsInformation[e.RowId].CellElements)
                        {
                            if (cell.ColumnId.Equals(e.ColId))
                            {
                                cell.IsReadOnly = e.IsReadOnly;
                                break;
                            }
                        }
                    }
                }
                HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(this.panelId, "READONLY_CHANGED", e);
                this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, false);
            }
        }

        /// <summary>
        /// Asks the HMI to set the read-only state of the given parameter ids; the cached row data
        /// is not changed.
        /// </summary>
        protected void SetParameterReadOnly(List<string> parameterIdList, bool readOnly)
        {
            HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(this.panelId, "SetParameterReadOnly", new object[] { parameterIdList, readOnly });
            this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, false);
        }

        /// <summary>
        /// Ignores events for rows not in rowsInformation. For the four modified and compare
        /// columns, the cached display and edit values are refreshed before VALUE_CHANGED is sent;
        /// a CurrentValue change is forwarded without touching the cache.
        /// </summary>
        private void Cell_EditValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (rowsInformation.ContainsKey(e.RowId))
            {
                if (e.ColId == "ModifiedCV" || e.ColId == "Modified" || e.ColId == "ModifiedEx" || e.ColId == "CompareValue")
                {
                    // RowInfo's indexer by column id supplies the cached cell info that the UI
                    // snapshot holds.
                    ExtPSGridGrouplingModel.CellElementInfo cell = rowsInformation[e.RowId][e.ColId];
                    cell.DisplayedValue = e.DisplayValue;
                    cell.EditModeValue = e.Value;
                }

                HMIEventMessage hmiEventMessage = new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(this.panelId, "VALUE_CHANGED", e);
                this.NotifyHMIEventOccured(new UiEventMessage[] { hmiEventMessage }, true);
            }
        }

        private void Cell_HideRowChanged(object sender, HideRowChangedEventArgs e)
        {
        }
        #endregion

        #region public method IGridPanel (IGridPanelView)

        /// <summary>
        /// Select and displays the specific data set in the grid view.
        /// </summary>
        /// <param name="dataSetId">Data set</param>
        public void SelectDisplayedData(string dataSetId)
        {
            // The first call sends the whole grid model (settings, nodes and hierarchy) as
            // BuildGridView; later calls skip this.
            if (!this.IsGridBuit)
            {
                object[] arguments = { this.gridSettingInfo, this.nodesInformation, this.hierarchyLevelList };

                SendInfoToHMI("BuildGridView", arguments);
                this.IsGridBuit = true;
            }

            // IsGridBuit is always true at this point. The selection message carries null node
            // info when the data set was already selected.
            if (!string.IsNullOrEmpty(dataSetId) && this.IsGridBuit)
            {
                ExtPSGridGrouplingModel.NodeInfo selectedNodeInfo = this.SelectDisplayedData(dataSetId, null);
                object[] arguments = new object[] { selectedNodeInfo };

                SendInfoToHMI("BuildGridViewToShowSelectedData", arguments);
            }
        }

        /// <summary>
        /// Select and displays the specific data set in the grid view
        /// </summary>
        /// <param name="dataSetId">Data set path i.e absolute path</param>
        /// <param name="attribLabel">Extended attribute label</param>
        public ExtPSGridGrouplingModel.NodeInfo SelectDisplayedData(string dataSetId, IExtendedAttribute attribLabel)
        {
            // Returns null when the data source is missing or the resolved element is already
            // selected, so callers get node info only for an actual change.
            ExtPSGridGrouplingModel.NodeInfo nodeInfo = null;
            if (dataSourcePM != null)
            {
                IElement selectDataSetElement = null;
                if (!string.IsNullOrEmpty(dataSetId))
                {
                    // A group with this id is tried first, then a configuration; an empty id or no
                    // match selects the whole data source model.
                    selectDataSetElement = dataSourcePM.GetGroup(dataSetId);

                    if (selectDataSetElement == null)
                        selectDataSetElement = dataSourcePM.GetConfiguration(dataSetId);
                }

                if (selectDataSetElement == null)
                {
                    // New data set to display is the complete Parameter Manager.
                    if (this.selectedDisplayedDataSet != dataSourcePM)
                    {
                        this.selectedDisplayedDataSet = dataSourcePM;
                        this.selectedDisplayedDataSetLabel = attribLabel;

                        nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();
                        nodeInfo.NodeId = dataSourcePM.Id;
                        nodeInfo.NodePath = dataSourcePM.Path;
                        nodeInfo.NodeParentPath = null;
                    }
                }
                else
                {
                    // New data set to display is the selected group or configuration.
                    if (selectedDisplayedDataSet != selectDataSetElement)
                    {
                        this.selectedDisplayedDataSet = selectDataSetElement;
                        this.selectedDisplayedDataSetLabel = attribLabel;

                        nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();

                        IExtendedAttribute groupNameAttribute = null;
                        if (selectDataSetElement is IGroup)
                        {
                            groupNameAttribute = (selectDataSetElement as IGroup).GetAttribute("GroupName");
                        }
                        else if (selectDataSetElement is IConfiguration)
                        {
                            groupNameAttribute = (selectDataSetElement as IConfiguration).GetAttribute("GroupName");
                        }

                        if (groupNameAttribute != null)
                        {
                            nodeInfo.NodeName = groupNameAttribute.AsString();
                        }
                        else
                        {
                            nodeInfo.NodeName = selectDataSetElement.Id;
                        }
                        nodeInfo.NodeId = selectDataSetElement.Id;
                        nodeInfo.NodePath = selectDataSetElement.Path;
                        // The parent path is left null for a selected data set in both branches.
                        nodeInfo.NodeParentPath = null;
                    }
                }

                // The label is stored even when the selection did not change.
                this.selectedDisplayedDataSetLabel = attribLabel;
            }
            return nodeInfo;
        }

        private void RequestToDisplaySelectedData(ExtPSGridGrouplingModel.NodeInfo nodeInfo)
        {

        }
        #endregion

        #region Release Resources

        /// <summary>
        /// Always returns true. Detaching happens only when the optimized root id names a group in
        /// the data source; otherwise the cached nodes and cells stay as they are.
        /// </summary>
        public override bool ReleasePresenter()
        {
            IsPresenterReleased = true;
            if (gridSetting != null && dataSourcePM != null && gridSetting.OptimizedRootDataSourceId != null)
            {
                IGroup rootDataGroup = dataSourcePM.GetGroup(gridSetting.OptimizedRootDataSourceId);
                if (rootDataGroup != null)
                {
                    nodesInformation = null;
                    RemoveGroupSubscription(rootDataGroup, rootDataGroup.Parent.Path);
                    parameterCellCollection.Clear();
                }
            }
            return IsPresenterReleased;
        }

        /// <summary>
        /// Recursively detaches a group subtree. For each parameter it rebuilds the absolute row
        /// path that AddGroup produced and removes that row and its cells, then repeats for
        /// subgroups and finally removes the group's handlers.
        /// </summary>
        private void RemoveGroupSubscription(IGroup group, string parentPath)
        {
            if (group != null)
            {

                // Remove the parameter
                IDictionary<string, IParameter> parametersByLocalId = group.GetParametersByLocalId();
                // parentPath is first turned into this group's absolute path. Parameter paths and
                // the recursion then use the same prefixes as AddGroup: a group B under parent
                // path P gives _GetGroupAbsolutePath(B, P) for both its parameters and its
                // subgroups.
                parentPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetGroupAbsolutePath(group.Id, parentPath);
                foreach (KeyValuePair<string, IParameter> kvPair in parametersByLocalId)
                {
                    string paramAbsPath = ExtPSGridGrouplingModel.HierarchyLevelList._GetParameterAbsolutePath(kvPair.Key, parentPath);
                    ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
                    rowInfo.ParameterId = kvPair.Value.Id;
                    rowInfo.ParentPath = parentPath;
                    rowInfo.ParameterPath = paramAbsPath;
                    RemoveParameter(kvPair.Value, parentPath, rowInfo);
                }

                // Remove the sub-group
                IList<IGroup> children = group.GetSubgroups();
                foreach (IGroup subGrp in children)
                {
                    RemoveGroupSubscription(subGrp, parentPath);
                }

                group.OnGroupCleared -= new GroupCleared(group_OnGroupCleared);
                group.OnSubGroupAdded -= new SubGroupAdded(group_OnSubGroupAdded);
                group.OnSubGroupRemoved -= new SubGroupRemoved(group_OnSubGroupRemoved);
                group.OnGroupModified -= new NotifyGroupModified(group_OnGroupModified);
                group.OnParameterRemoved -= new ParameterRemoved(group_OnParameterRemoved);
            }
        }

        /// <summary>
        /// Builds a row for the added parameter from its PMId and path, then creates its cells
        /// under the parameter's PMId through the three-argument AddParameter.
        /// </summary>
        private void group_OnParameterAdded(IGroup group, IParameter parameter)
        {
            if (group != null)
            {
                ExtPSGridGrouplingModel.NodeInfo nodeInfo = new ExtPSGridGrouplingModel.NodeInfo();

                IExtendedAttribute groupNameAttribute = group.GetAttribute("GroupName");

                if (groupNameAttribute != null)
                {
                    nodeInfo.NodeName = groupNameAttribute.AsString();
                }
                else
                {
                    nodeInfo.NodeName = group.Id;
                }
                nodeInfo.NodeId = group.Id;
                nodeInfo.NodePath = group.PMId + group.Path;
                nodeInfo.NodeParentPath = group.PMId;

                ExtPSGridGrouplingModel.RowInfo rowInfo = new ExtPSGridGrouplingModel.RowInfo();
                rowInfo.ParameterId = parameter.Id;
                rowInfo.ParentPath = parameter.PMId;
                rowInfo.ParameterPath = parameter.PMId + parameter.Path;

                AddParameter(parameter, rowInfo.ParentPath, rowInfo);
            }
        }

        /// <summary>
        /// parentPath is not read; removal goes by the row's ParameterPath.
        /// </summary>
        private void RemoveParameter(IParameter parameter, string parentPath, ExtPSGridGrouplingModel.RowInfo rowInfo)
        {
            RemoveRowCells(parameter, rowInfo.ParameterPath, rowInfo);
        }

        /// <summary>
        /// Removes the cell elements for the row
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="paramPath">Parameter path</param>
        private void RemoveRowCells(IParameter parameter, string paramPath, ExtPSGridGrouplingModel.RowInfo rowInfo)
        {
            // Drops the row entry first. Then, for each column, it builds a probe CellElement with
            // the same constructor arguments as CreateRowCells and uses it to find the stored
            // cell, which relies on CellElement's equality.
            if (rowsInformation.ContainsKey(paramPath))
            {
                rowsInformation.Remove(paramPath);
            }
            if (parameterCellCollection.ContainsKey(paramPath))
            {
                List<CellElement> oldRowCells = parameterCellCollection[paramPath];
                foreach (ExtPSGridGroupingStyleModel.ColumnSetting colSetting in gridSetting.ColumnSettings)
                {
                    string colstyleName = "TextBox";
                    CellElement cell = new CellElement(paramPath, colSetting.Id, parameter, colSetting, "TextBox", colstyleName, new GetServicesManagerExecuteInternalService(this.GetServicesManagerExecuteInternalService));

                    //if present unsubscribe the cell events
                    if (oldRowCells.Contains(cell))
                    {
                        // Handlers are detached under the same column and parameter-type
                        // conditions that attached them in CreateRowCells.
                        CellElement oldCell = oldRowCells[oldRowCells.IndexOf(cell)];

                        if (colSetting.Id.Equals("ModifiedCV"))
                        {
                            oldCell.EditValueChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                        }

                        if (colSetting.Id.Equals("Modified"))
                        {
                            oldCell.EditValueChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                        }

                        if (colSetting.Id.Equals("ModifiedEx"))
                        {
                            oldCell.EditValueChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                        }

                        if (colSetting.Id.Equals("CompareValue"))
                        {
                            oldCell.EditValueChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                        }
                        if (colSetting.Id.Equals("CurrentValue") && parameter is ICustomEthernetParameter)
                        {
                            oldCell.EditValueChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_EditValueChanged);
                        }

                        oldCell.HideRowChanged -= new EventHandler<CommonFmkBusinessLib.ExtPSGridGrouping.Common.HideRowChangedEventArgs>(Cell_HideRowChanged);
                        oldCell.ReadOnlyChanged -= new EventHandler<CellValueChangedEventArgs>(Cell_ReadOnlyChanged);

                        // Looks up the cell info by row and column id; when that yields null,
                        // nothing is removed from the row.
                        ExtPSGridGrouplingModel.CellElementInfo cellInfo = rowInfo[oldCell.RowId, oldCell.ColId];
                        if (cellInfo != null)
                        {
                            rowInfo.CellElements.Remove(cellInfo);
                        }

                        //remove the old rows from the old row cell collection
                        oldRowCells.Remove(oldCell);

                        //release the old cell element
                        oldCell.Release(false);
                    }

                    // The probe cell is released too, whether or not it matched. The path's list
                    // stays in parameterCellCollection, emptied of the matched cells, and a later
                    // CreateRowCells for that path reuses it.
                    cell.Release(false);
                }
            }
        }

        #endregion

        #region ctor
        #endregion
    }
}
