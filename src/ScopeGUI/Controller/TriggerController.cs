/*
 * Connects the trigger view to the trigger model of the active scope configuration and to the
 * parameter groups of the device parameter model. It builds a parameter tree from the device model
 * hierarchy for a selection dialog. It opens that dialog to add or replace trigger parameters and
 * writes each change into the active trigger's TriggerList entries. After almost every change it
 * calls ConfigureScopeService, and after parameter edits it mirrors the parameter codes into a
 * "current" group filled from a "supported" group, both resolved lazily by InitiliazeCurrentGroup.
 * The single and auto paths work on TriggerList entry 0, the start/stop paths index TriggerList by
 * StartStop, and value conversions look a parameter up by device name and path and hand its
 * attributes to parameterManagerService.
 */
namespace ScopeGUI.Controller
{
    using DD.FM;
    using GUILibraryInterfaces.DialogBox;
    using ParametersManager.Architecture;
    using ParametersManager.Descriptors.DataTypes;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Groups;
    using ParametersManager.Valorizations.Model;
    using ScopeCommon;
    using ScopeGUI.Architecture;
    using ScopeGUI.Architecture.ScopeModel;
    using ScopeGUI.Properties;
    using ScopeGUI.ScopeData;
    using ScopeGUI.Services;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Specific controller of trigger view
    /// </summary>
    public class TriggerController : Controller<ScopeGUI.IView.ITriggerView>
    {
        /// <summary>
        /// The cfg string
        /// </summary>
        private const string CFG = "CFG";

        /// <summary>
        /// The configuration main string
        /// </summary>
        private const string CFGMAIN = "CFG#Main";

        /// <summary>
        /// The MDL string
        /// </summary>
        private const string MDL = "MDL";

        /// <summary>
        /// The PRM string
        /// </summary>
        private const string PRM = "PRM";

        /// <summary>
        /// The splitter character
        /// </summary>
        private const char SPLITTER = '|';

        /// <summary>
        /// All parameters defined in the model
        /// </summary>
        private readonly IDeviceParameterService iDeviceParameterService;

        /// <summary>
        /// Access to information defined in the configuration
        /// </summary>
        private readonly IScopeConfiguration iScopeConfiguration;

        /// <summary>
        /// Holds configuration data
        /// </summary>
        private readonly ScopeGUI.ScopeData.TriggerData triggerData;

        /// <summary>
        /// The parameterManagerService of TriggerController
        /// </summary>
        private readonly ScopeParameterManagerService parameterManagerService;

        /// <summary>
        /// The device model
        /// </summary>
        private IModel DeviceModel;

        /// <summary>
        /// The current trigger group.
        /// </summary>
        private IGroup currentTriggerGroup;

        /// <summary>
        /// Group from which a parameter is fetched by id before it is put into currentTriggerGroup;
        /// null until InitiliazeCurrentGroup succeeds, and the group helpers call that initializer
        /// again whenever either group is still null.
        /// </summary>
        private IGroup supportedTriggerGroup;

        /// <summary>
        /// Path for trigger parameter data
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerController" /> class.
        /// </summary>
        /// <param name="triggerData">The triggerData.</param>
        /// <param name="serviceManager">The serviceManager.</param>
        public TriggerController(ScopeGUI.ScopeData.TriggerData triggerData, ServiceManager serviceManager)
            : base(serviceManager)
        {
            // Kept for GetTriggerConfigData, which copies the supported delays, filters, modes,
            // types and conditions from it on every call.
            this.triggerData = triggerData;
            // The services are resolved once here; most members below use them without a null
            // check, so they must be registered before the controller is built.
            this.iDeviceParameterService = serviceManager.GetService<IDeviceParameterService>();
            this.iScopeConfiguration = serviceManager.GetService<IScopeConfiguration>();
            this.parameterManagerService = serviceManager.GetService<ScopeParameterManagerService>();
        }

        /// <summary>
        /// Gets the parameter list.
        /// </summary>
        /// <returns>Parameter list</returns>
        public ParameterTreeInfo GetParameterList()
        {
            // Nothing is cached: every call walks the device model again and returns a new tree,
            // so changes to the device model show up the next time a dialog is opened.
            return this.GetParameterListFromDevice();
        }

        /// <summary>
        /// Gets the parameter list from device.
        /// </summary>
        /// <returns>Parameter quantity list</returns>
        private ParameterTreeInfo GetParameterListFromDevice()
        {
            // The root node is unnamed here; LoadTriggerParameter gives it the root device label
            // and hangs the configuration and sub-device nodes under it.
            ParameterTreeInfo device = new ParameterTreeInfo();
            this.LoadTriggerParameter(this.iDeviceParameterService.RootDeviceModel, device);
            return device;
        }

        /// <summary>
        /// Gets the list of all parameter corresponding to trigger.
        /// </summary>
        /// <param name="iDeviceModel">The i device model.</param>
        /// <param name="parent">The parent.</param>
        private void LoadTriggerParameter(IDeviceModel iDeviceModel, ParameterTreeInfo parent)
        {
            // Builds one device's branch. Each trigger parameter path is split on '|', and every
            // segment is classified in this order: a segment containing MDL names the device node,
            // one containing CFG#Main is skipped, one containing CFG selects or creates a
            // configuration node, and one containing PRM adds a leaf to the configuration node
            // chosen last. Contains is used, not StartsWith, so the test order decides which rule
            // a segment falls under.
            parent.Label = iDeviceModel.DeviceLabel;

            // Collects this device's configuration nodes and is attached to the parent only if at
            // least one of them was added, so devices without usable trigger parameters produce no
            // empty branch of their own.
            ParameterTreeInfo deviceParameterNode = new ParameterTreeInfo();
            foreach (ParameterInfo info in iDeviceModel.ActiveScopeSettings.Triggers.TriggerParameters)
            {
                // The as cast yields null for entries that are not TriggerParameterInfo; the copy
                // of the level values further down is guarded for that case.
                TriggerParameterInfo parameterInfo = info as TriggerParameterInfo;
                // Default target for a leaf, replaced as soon as a CFG segment is met. Because
                // segments are handled in path order, a CFG segment has to come before the PRM
                // segment for the leaf to end up under that configuration node.
                ParameterTreeInfo configNode = new ParameterTreeInfo();
                foreach (string item in info.Path.Split(SPLITTER))
                {
                    if (item.Contains(TriggerController.MDL))
                    {
                        // The first four characters of the segment are dropped to form the label;
                        // for example a segment "MDL_Axis" would give "Axis". Every MDL segment
                        // overwrites the label, so the last one seen for this device wins.
                        deviceParameterNode.Label = item.Substring(4, item.Length - 4);
                    }
                    else if (!item.Contains(CFGMAIN))
                    {
                        if (item.Contains(CFG))
                        {
                            // AddConfig returns an existing child with the same label, so
                            // parameters that share a configuration name are merged under a single
                            // node instead of getting duplicate siblings.
                            configNode = this.AddConfig(deviceParameterNode, item.Substring(4, item.Length - 4));
                        }
                        else if (item.Contains(PRM))
                        {
                            // The display text is caption 0, followed by " : " and caption 1 only
                            // when caption 1 is non-empty; captions "Speed" and "Ref" give "Speed
                            // : Ref", while "Speed" and an empty string give just "Speed".
                            string parameterText = info.ParameterCaption(0);
                            parameterText = parameterText + (string.IsNullOrEmpty(info.ParameterCaption(1)) ? string.Empty : " : " + info.ParameterCaption(1));
                            // A parameter whose combined caption is empty gets no leaf and so
                            // cannot be picked in the dialog.
                            if (!string.IsNullOrEmpty(parameterText))
                            {
                                ParameterTreeInfo nodeParameter = new ParameterTreeInfo(info.Id, parameterText);
                                // Code, DeviceName and Path are the keys used later to match
                                // trigger conditions (UpdateTrigger) and to find the parameter
                                // again for value conversions (GetEditModeValue and the like).
                                TriggerParamControlInfo controlInfo = new TriggerParamControlInfo { Code = info.Id, LongLabel = parameterText, DeviceName = info.DeviceName, Path = info.Path, Tooltip = Utility.GetToolTip(info) };
                                // Passing true seeds HighLevel and LowLevel with the parameter's
                                // current raw value, taken from its edit-mode value.
                                this.GetControlType(parameterInfo, controlInfo, true);
                                if (parameterInfo != null)
                                {
                                    // Copies the seeded levels back onto the model's trigger
                                    // parameter, so the model and the tree node start out with the
                                    // same thresholds.
                                    parameterInfo.HighLevel = controlInfo.HighLevel;
                                    parameterInfo.LowLevel = controlInfo.LowLevel;
                                }

                                // The control info travels with the tree node as its Tag;
                                // AddParameter and ModifyParameter later read the dialog's
                                // SelectedNodes as TriggerParamControlInfo objects.
                                nodeParameter.Tag = controlInfo;
                                configNode.AddChild(nodeParameter);
                            }
                        }
                    }
                }
            }

            // Skips the device node when no leaf or configuration node was added to it.
            if (deviceParameterNode.ChildParameters != null && deviceParameterNode.ChildParameters.Count > 0)
            {
                parent.AddChild(deviceParameterNode);
            }

            // Each sub-device gets its own node, added to the parent before the recursion fills
            // it, so the tree follows the device hierarchy at any depth.
            foreach (IDeviceModel subDevice in iDeviceModel.DeviceModels)
            {
                ParameterTreeInfo subDeviceNode = new ParameterTreeInfo(subDevice.Id, subDevice.DeviceLabel);
                parent.AddChild(subDeviceNode);
                this.LoadTriggerParameter(subDevice, subDeviceNode);
            }
        }

        /// <summary>
        /// Gets the type of the control.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="controlInfo">The control info.</param>
        /// <param name="getLevelValues">if set to <c>true</c> [get level values].</param>
        private void GetControlType(TriggerParameterInfo parameter, TriggerParamControlInfo controlInfo, bool getLevelValues)
        {
            // The attribute is chosen by the edit attribute name from the parameter's scope
            // mapping, and its data type decides the control kind, the current value, the optional
            // level seeding and the text box type.
            ParametersManager.Valorizations.Attributes.IExtendedAttribute extendedAttribute = parameter.Parameter.GetAttribute(parameter.ScopeMapping.EditParamAttribName);
            ParametersManager.Descriptors.DataTypes.IDataType dataType = ((IAttribute)extendedAttribute).DataType;
            // With no data type, controlInfo is left exactly as the caller built it.
            if (dataType != null)
            {
                // An enum is recognized by the name of the data type's base class starting with
                // "Enum", not by type identity; any data type class deriving from a class named
                // that way gets a combo box.
                Type dataTypeBaseType = dataType.GetType().BaseType;
                if (dataTypeBaseType != null && dataTypeBaseType.Name.StartsWith("Enum"))
                {
                    controlInfo.ValueControlType = ValueControlType.ComboBox;
                    // The possible values are copied into a new collection, and EnumItems is
                    // replaced only when they differ from the current items, so an unchanged list
                    // keeps its existing instance.
                    Collection<string> possibleValues = new Collection<string>(this.parameterManagerService.GetPossibleValues(extendedAttribute));
                    if (!Utilities.AreEnumItemsEqual(controlInfo.EnumItems, possibleValues))
                    {
                        controlInfo.EnumItems = possibleValues;
                    }
                }
                else
                {
                    // Every data type that is not enum-based is edited as a numeric text box;
                    // GetDataType then narrows the numeric format.
                    controlInfo.ValueControlType = ValueControlType.NumericTextBox;
                }

                // An empty display value leaves any Value already set on controlInfo untouched.
                string displayVal = this.parameterManagerService.GetDisplayModeValue(extendedAttribute);
                if (!string.IsNullOrEmpty(displayVal))
                {
                    controlInfo.Value = displayVal;
                }

                // Levels are seeded only when asked. Both HighLevel and LowLevel get the same raw
                // value, which is converted from the edit-mode value, so a fresh condition starts
                // with equal high and low thresholds. The restore paths pass false so that the
                // stored condition levels survive.
                if (getLevelValues)
                {
                    string edtVal = this.parameterManagerService.GetEditModeValueOfEditionAttribute(extendedAttribute);
                    string val = this.parameterManagerService.GetRawValueFromEditModeValue(extendedAttribute, edtVal);
                    controlInfo.HighLevel = val;
                    controlInfo.LowLevel = val;
                }

                // Runs only inside the data type null check, so a missing data type also leaves
                // DataType at whatever it held before.
                controlInfo.DataType = this.GetDataType(dataType);
            }
        }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>TextBoxType</returns>
        private TextBoxType GetDataType(IDataType dataType)
        {
            // Float is the fallback for a null data type and for any type not listed. The 16-bit
            // integer, enum, register and mixed variants map to Short, and the 32-bit ones map to
            // Integer; for example EnumType<ushort> gives Short, MixedType<uint> gives Integer,
            // and an unlisted 64-bit type stays Float.
            TextBoxType type = TextBoxType.Float;
            if (dataType != null)
            {
                if (dataType is Int16Type || dataType is UInt16Type || dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort> || dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<short>
                    || dataType is RegisterDataTypeTemplate<ushort> || dataType is RegisterDataTypeTemplate<short> || dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<ushort> || dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<short>)
                {
                    type = TextBoxType.Short;
                }
                else if (dataType is Int32Type || dataType is UInt32Type || dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<int> || dataType is ParametersManager.Descriptors.DataTypes.Enums.EnumType<uint>
                    || dataType is RegisterDataTypeTemplate<int> || dataType is RegisterDataTypeTemplate<uint> || dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<int> || dataType is ParametersManager.Descriptors.DataTypes.Mixed.MixedType<uint>)
                {
                    type = TextBoxType.Integer;
                }
            }

            return type;
        }

        /// <summary>
        /// Adds the configuration.
        /// </summary>
        /// <param name="deviceParameterNode">The device parameter node.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <returns>Node</returns>
        private ParameterTreeInfo AddConfig(ParameterTreeInfo deviceParameterNode, string nodeName)
        {
            // Searches the existing children linearly with case-sensitive Equals and returns the
            // first match. Only when no child has that label does it append a new node, so two
            // calls with "Limits" return the same node and add only one child.
            if (deviceParameterNode.ChildParameters != null)
            {
                foreach (ParameterTreeInfo item in deviceParameterNode.ChildParameters)
                {
                    if (item.Label.Equals(nodeName))
                    {
                        return item;
                    }
                }
            }

            ParameterTreeInfo node = new ParameterTreeInfo { Label = nodeName };
            deviceParameterNode.AddChild(node);
            return node;
        }

        /// <summary>
        /// Gets the selected parameters.
        /// </summary>
        /// <returns>The list of selected parameters.</returns>
        public List<ParamControlInfo> GetSelectedParameters()
        {
            // Because of the as cast, the result is null whenever the configuration does not
            // return an actual List<ParamControlInfo>; the dialog constructors receive that value
            // as is.
            return iScopeConfiguration.ActiveScope.Triggers.GetSelectedParameterList() as List<ParamControlInfo>;
        }

        /// <summary>
        /// Get the count of the selected parameters.
        /// </summary>
        /// <returns>The count of selected parameters.</returns>
        public int GetSelectedParametersCount()
        {
            // Counts the parameters in the current group, not the conditions in the trigger model,
            // and returns 0 until InitiliazeCurrentGroup has found the groups.
            int paramCount = 0;
            if (this.currentTriggerGroup != null)
            {
                paramCount = this.currentTriggerGroup.GetParameters().Count;
            }

            return paramCount;
        }

        /// <summary>
        /// Gets the selected start stop parameters.
        /// </summary>
        /// <returns>Parameters selected</returns>
        public List<ParameterInfo> GetSelectedStartStopParameters()
        {
            return iScopeConfiguration.ActiveScope.Triggers.GetSelectedStartStopParameterList();
        }

        /// <summary>
        /// Scope type
        /// </summary>
        private ScopeType ScopeType
        {
            get
            {
                // Read on each access, so a switch of the active scope type between calls is seen
                // by the dialogs and the value lookups.
                return iScopeConfiguration.ActiveScopeType;
            }
        }

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <returns>List of parameter information</returns>
        public IList<TriggerParamControlInfo> AddParameter()
        {
            // Opens the selection dialog for adding trigger parameters. A slow scope allows up to
            // 10 selections and uses the slow "current" list id, and any other scope type allows 1
            // and uses the fast one. The supported list id is the slow one in both cases. These
            // ids match the group names that InitiliazeCurrentGroup resolves.
            ParameterTreeInfo parameterTree = this.GetParameterList();
            List<ParamControlInfo> selectedParams = this.GetSelectedParameters();
            IList<TriggerParamControlInfo> selectedList = null;
            ParameterSelectionDialogSettings dialogSettings = null;
            string supportedParamsListId = "SlowSupportedTriggerParameters";
            string currentParamsListId = "FastCurrentTriggerParameters";
            // The using block disposes the form once the dialog has closed and the selected nodes
            // have been read.
            using (SelectParameter parameterForm = new SelectParameter(parameterTree, selectedParams, WidgetType.Trigger, kernel))
            {
                // Default limit for scope types other than Slow; the slow branch raises it to 10.
                parameterForm.MaxParameterAllowed = 1;
                if (this.ScopeType == ScopeType.Slow)
                {
                    parameterForm.MaxParameterAllowed = 10;
                    supportedParamsListId = "SlowSupportedTriggerParameters";
                    currentParamsListId = "SlowCurrentTriggerParameters";
                }

                // The limit is read back from the form, so the dialog settings and the form use
                // the same maximum; the three trailing false flags are passed through unchanged.
                dialogSettings = new ParameterSelectionDialogSettings(supportedParamsListId, currentParamsListId, parameterForm.MaxParameterAllowed, false, false, false);

                // Returns null, not an empty list, when the dialog is cancelled or reports no
                // selection, so callers must handle a null result.
                if (parameterForm.ShowDialog(WidgetAction.Add, dialogSettings) == DialogResult.OK && parameterForm.SelectedNodes != null)
                {
                    selectedList = new List<TriggerParamControlInfo>(parameterForm.SelectedNodes.Count);
                    // The typed foreach casts each selected node to TriggerParamControlInfo; null
                    // entries pass the cast and are skipped just below.
                    foreach (TriggerParamControlInfo controlInfo in parameterForm.SelectedNodes)
                    {
                        if (controlInfo != null)
                        {
                            selectedList.Add(controlInfo);
                            // A parameter without a link gets the supported condition whose Id is
                            // "And". If no such condition exists, the link stays null, and
                            // UpdateTrigger then stores the condition as unlinked.
                            if (controlInfo.ConditionLinkWithNext == null)
                            {
                                foreach (EnumDataObject name in this.GetTriggerConfigData().SupportedTriggerConditions)
                                {
                                    if (name.Id.Equals("And"))
                                    {
                                        controlInfo.ConditionLinkWithNext = name;
                                        break;
                                    }
                                }
                            }

                            // Each parameter goes through the single-parameter overload, so the
                            // trigger model, ConfigureScopeService and the group update run once
                            // per selected parameter, in selection order.
                            this.AddParameter(controlInfo);
                        }
                    }
                }
            }

            return selectedList;
        }

        /// <summary>
        /// Adds the selected parameter.
        /// </summary>
        /// <param name="parameterInfo">Selected control</param>
        /// <returns>bool</returns>
        public bool AddParameter(TriggerParamControlInfo parameterInfo)
        {
            // Adds the parameter to TriggerList entry 0, the single and auto trigger, then
            // reconfigures the scope and mirrors the code into the current group. The returned
            // flag is the model's result; the outcome of the group update is not reported.
            if (parameterInfo == null)
            {
                throw new ArgumentNullException("parameterInfo");
            }

            bool parameterAdded = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].AddParameter(parameterInfo);
            // The scope is reconfigured before the group update, so the group change follows a
            // configuration that already contains the parameter.
            this.ConfigureScopeService();
            this.AddParameterToGroup(parameterInfo.Code);
            return parameterAdded;
        }

        /// <summary>
        /// Adds the selected parameter.
        /// </summary>
        /// <param name="parameterInfo1">The parameter info1.</param>
        /// <param name="parameterInfo2">The parameter info2.</param>
        /// <returns>bool</returns>
        public bool AddParameter(TriggerParamControlInfo parameterInfo1, TriggerParamControlInfo parameterInfo2)
        {
            // A null in either argument stops the call before anything is changed.
            if ((parameterInfo1 == null) || (parameterInfo2 == null))
            {
                throw new ArgumentNullException("parameterInfo1");
            }

            // The start parameter goes to the start entry and the stop parameter to the stop
            // entry, each through AddParameter with 0 as the second argument. The method returns
            // true whatever those calls report.
            this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].AddParameter(parameterInfo1, 0);
            this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].AddParameter(parameterInfo2, 0);
            this.ConfigureScopeService();
            this.AddParameterToGroup(parameterInfo1.Code);
            this.AddParameterToGroup(parameterInfo2.Code);
            return true;
        }

        /// <summary>
        /// Removes the parameter.
        /// </summary>
        /// <param name="parameterInfo">Parameter information</param>
        /// <param name="triggerList">The trigger list.</param>
        /// <returns>bool</returns>
        public bool RemoveParameter(TriggerParamControlInfo parameterInfo, TriggersList triggerList)
        {
            // The TriggersList value is cast to an int and used directly as the TriggerList index,
            // so its numeric value must match the entry order of the active trigger.
            if (parameterInfo == null)
            {
                throw new ArgumentNullException("parameterInfo");
            }

            bool parameterRemoved = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)triggerList].RemoveParameter(parameterInfo);
            this.ConfigureScopeService();
            // Removes the parameter's code from the current group; if the groups cannot be
            // resolved, this step does nothing and the model result is still returned.
            this.RemoveParameterFromGroup(parameterInfo.Code);
            return parameterRemoved;
        }

        /// <summary>
        /// Modifies the selected parameter.
        /// </summary>
        /// <param name="oldParameter">Modifed control Info</param>
        /// <returns>TriggerParamControlInfo</returns>
        public TriggerParamControlInfo ModifyParameter(TriggerParamControlInfo oldParameter)
        {
            // Dialog variant of the replace flow: only one parameter may be picked, and the list
            // ids depend on the scope type as in AddParameter. Returns null when the dialog is
            // cancelled or does not return exactly one node.
            if (oldParameter == null)
            {
                throw new ArgumentNullException("oldParameter");
            }

            ParameterTreeInfo parameterTree = this.GetParameterList();
            List<ParamControlInfo> selectedParams = this.GetSelectedParameters();
            TriggerParamControlInfo selectedParameter = null;
            ParameterSelectionDialogSettings dialogSettings = null;
            string supportedParamsListId = "SlowSupportedTriggerParameters";
            string currentParamsListId = "FastCurrentTriggerParameters";
            using (SelectParameter parameterForm = new SelectParameter(parameterTree, selectedParams, WidgetType.Trigger, kernel))
            {
                parameterForm.MaxParameterAllowed = 1;
                if (this.ScopeType == ScopeType.Slow)
                {
                    supportedParamsListId = "SlowSupportedTriggerParameters";
                    currentParamsListId = "SlowCurrentTriggerParameters";
                }

                // This constructor receives the old parameter's code instead of the limit and
                // flags used by the add dialog.
                dialogSettings = new ParameterSelectionDialogSettings(supportedParamsListId, currentParamsListId, oldParameter.Code);
                if (parameterForm.ShowDialog(WidgetAction.Modify, dialogSettings) == DialogResult.OK)
                {
                    // Only a selection of exactly one node is applied; zero or several nodes leave
                    // the model unchanged and return null.
                    if (parameterForm.SelectedNodes != null && parameterForm.SelectedNodes.Count == 1)
                    {
                        // Type, link and enabled state are carried over from the old parameter, so
                        // only the parameter identity and its level and value data from the new
                        // node change.
                        selectedParameter = parameterForm.SelectedNodes[0] as TriggerParamControlInfo;
                        selectedParameter.Type = oldParameter.Type;
                        selectedParameter.ConditionLinkWithNext = oldParameter.ConditionLinkWithNext;
                        selectedParameter.Enabled = oldParameter.Enabled;
                        // Delegates the model change, reconfiguration and group swap to the
                        // two-argument overload.
                        this.ModifyParameter(oldParameter, selectedParameter);
                    }
                }
            }

            return selectedParameter;
        }

        /// <summary>
        /// Modifies the selected parameter.
        /// </summary>
        /// <param name="startStop">The start stop.</param>
        /// <param name="oldParameter">Modifed control Info</param>
        /// <returns>TriggerParamControlInfo</returns>
        public TriggerParamControlInfo ModifyParameter(StartStop startStop, TriggerParamControlInfo oldParameter)
        {
            // Start/stop variant of the dialog flow: it always uses the slow list ids and passes
            // the chosen slot on to the three-argument overload.
            if (oldParameter == null)
            {
                throw new ArgumentNullException("oldParameter");
            }

            ParameterTreeInfo parameterTree = this.GetParameterList();
            List<ParamControlInfo> selectedParams = this.GetSelectedParameters();
            TriggerParamControlInfo selectedParameter = null;
            ParameterSelectionDialogSettings dialogSettings = null;
            using (SelectParameter parameterForm = new SelectParameter(parameterTree, selectedParams, WidgetType.Trigger, kernel))
            {
                parameterForm.MaxParameterAllowed = 1;
                dialogSettings = new ParameterSelectionDialogSettings("SlowSupportedTriggerParameters", "SlowCurrentTriggerParameters", oldParameter.Code);
                if (parameterForm.ShowDialog(WidgetAction.Modify, dialogSettings) == DialogResult.OK)
                {
                    if (parameterForm.SelectedNodes != null && parameterForm.SelectedNodes.Count == 1)
                    {
                        selectedParameter = parameterForm.SelectedNodes[0] as TriggerParamControlInfo;
                        // Here the cast result is checked, so a selected node of another type is
                        // ignored and the method returns null.
                        if (selectedParameter != null)
                        {
                            selectedParameter.Type = oldParameter.Type;
                            selectedParameter.ConditionLinkWithNext = oldParameter.ConditionLinkWithNext;
                            selectedParameter.Enabled = oldParameter.Enabled;
                            this.ModifyParameter(startStop, oldParameter, selectedParameter);
                        }
                    }
                }
            }

            return selectedParameter;
        }

        /// <summary>
        /// Modifies the selected parameter with the new parameter.
        /// </summary>
        /// <param name="oldParameter">The old parameter.</param>
        /// <param name="newParameter">The new parameter.</param>
        /// <returns>bool</returns>
        public bool ModifyParameter(TriggerParamControlInfo oldParameter, TriggerParamControlInfo newParameter)
        {
            if ((oldParameter == null) || (newParameter == null))
            {
                throw new ArgumentNullException("newParameter");
            }

            bool paramModified = false;
            // In "StartStop" mode the replacement is tried on every TriggerList entry, and |=
            // makes the result true if any entry changed; for example false for the start entry
            // and true for the stop entry gives true. In any other mode only entry 0 is changed.
            if (this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode.Id == "StartStop")
            {
                foreach (ScopeGUI.Architecture.ScopeModel.TriggerData item in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList)
                {
                    paramModified |= item.ModifyParameter(oldParameter, newParameter);
                }
            }
            else
            {
                paramModified = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].ModifyParameter(oldParameter, newParameter);
            }

            this.ConfigureScopeService();
            // The group swap removes the old code first and adds the new one only if that removal
            // succeeded; see ModifyParameterInGroup.
            this.ModifyParameterInGroup(oldParameter.Code, newParameter.Code);
            return paramModified;
        }

        /// <summary>
        /// Modifies the selected parameter with the new parameter.
        /// </summary>
        /// <param name="startStop">The start stop.</param>
        /// <param name="oldParameter">The old parameter.</param>
        /// <param name="newParameter">The new parameter.</param>
        /// <returns>bool</returns>
        public bool ModifyParameter(StartStop startStop, TriggerParamControlInfo oldParameter, TriggerParamControlInfo newParameter)
        {
            if ((oldParameter == null) || (newParameter == null))
            {
                throw new ArgumentNullException("newParameter");
            }

            bool paramModified;
            // Any value other than Start selects the stop entry.
            if (startStop == StartStop.Start)
            {
                paramModified = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].ModifyParameter(oldParameter, newParameter);
            }
            else
            {
                paramModified = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].ModifyParameter(oldParameter, newParameter);
            }

            this.ConfigureScopeService();
            this.ModifyParameterInGroup(oldParameter.Code, newParameter.Code);
            return paramModified;
        }

        /// <summary>
        /// Sets the trigger view.
        /// </summary>
        /// <param name="triggerType">Type of the trigger.</param>
        public void SetTriggerView(TriggerType triggerType)
        {
            // Only the selected display changes before the scope is reconfigured; no parameter
            // data is touched.
            this.iScopeConfiguration.ActiveScope.Triggers.SelectedDisplay = triggerType;
            this.ConfigureScopeService();
        }

        /// <summary>
        /// Sets the trigger mode.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void SetTriggerMode(EnumDataObject mode)
        {
            // The mode is stored before the message is shown, so the information box in fast scope
            // "Auto" mode cannot undo the change. The mode id is compared ignoring case, and the
            // dialog's result is not used.
            this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode = mode;
            if (mode.Id.Equals("Auto", StringComparison.InvariantCultureIgnoreCase) && iScopeConfiguration.ActiveScopeType == ScopeType.Fast)
            {
                // The dialog service gets the kernel's resources before the message box is
                // displayed.
                DialogService.SetResource(this.kernel);
                List<string> parameters = new List<string>();
                parameters.Add(ScopeGUI.Properties.Resources.USER_INFORMATION_TRIGGER_MODE);
                DialogService.DisplayMessageDialogBox(new MsgConf(MsgIco.Information, MsgStyle.Yes_No_Default1, MsgBt.Ok, ScopeGUI.Properties.Resources.USER_INFORMATION_TRIGGER_MODE_TITLE), kernel, parameters);
            }

            this.ConfigureScopeService();
        }

        /// <summary>
        /// Sets the trigger delay.
        /// </summary>
        /// <param name="selectedDelay">The selected delay.</param>
        public void SetTriggerDelay(double selectedDelay)
        {
            // Single and auto triggers keep their delay on TriggerList entry 0; SetTriggerFilter
            // uses the same entry.
            this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Delay = selectedDelay;
            this.ConfigureScopeService();
        }

        /// <summary>
        /// Sets the trigger filter.
        /// </summary>
        /// <param name="selectedFilter">The selected filter.</param>
        public void SetTriggerFilter(double selectedFilter)
        {
            this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Filter = selectedFilter;
            this.ConfigureScopeService();
        }

        /// <summary>
        /// Gets the start stop trigger parameter.
        /// </summary>
        /// <returns>List of trigger parameter</returns>
        public List<TriggerParameterInfo> GetStartStopTriggerParameter()
        {
            // Collects distinct trigger parameters from the whole device tree in depth-first
            // order. With two or more found, it returns the first (int)StartStop.Stop + 1 of them;
            // with exactly one, a range of length (int)StartStop.Start; with none, the empty list.
            // GetRange copies the elements into a new list, so the caller may change the result
            // freely.
            List<TriggerParameterInfo> trigerParameterList = new List<TriggerParameterInfo>();
            this.LoadTriggerParameter(this.iDeviceParameterService.RootDeviceModel, trigerParameterList);
            if (trigerParameterList.Count >= 2)
            {
                return trigerParameterList.GetRange(0, (int)StartStop.Stop + 1);
            }
            else if (trigerParameterList.Count == 1)
            {
                return trigerParameterList.GetRange(0, (int)StartStop.Start);
            }

            return trigerParameterList;
        }

        /// <summary>
        /// Loads the trigger parameter.
        /// </summary>
        /// <param name="deviceModel">The device model.</param>
        /// <param name="list">The list.</param>
        private void LoadTriggerParameter(IDeviceModel deviceModel, List<TriggerParameterInfo> list)
        {
            // A device's own parameters are added before those of its sub-devices. Contains uses
            // equality, so a parameter reached twice is kept only at its first position, and the
            // typed foreach casts every entry to TriggerParameterInfo.
            foreach (TriggerParameterInfo item in deviceModel.ActiveScopeSettings.Triggers.TriggerParameters)
            {
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }

            foreach (IDeviceModel subDevice in deviceModel.DeviceModels)
            {
                this.LoadTriggerParameter(subDevice, list);
            }
        }

        /// <summary>
        /// Sets the trigger delay.
        /// </summary>
        /// <param name="startStop">The start stop.</param>
        /// <param name="delay">The delay.</param>
        public void SetTriggerDelay(StartStop startStop, double delay)
        {
            // Any value other than Start writes the delay to the stop entry; SetTriggerFilter with
            // a StartStop argument follows the same rule.
            if (startStop == StartStop.Start)
            {
                this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Delay = delay;
            }
            else
            {
                this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Delay = delay;
            }

            this.ConfigureScopeService();
        }

        /// <summary>
        /// Sets the trigger filter.
        /// </summary>
        /// <param name="startStop">The start stop.</param>
        /// <param name="filter">The filter.</param>
        public void SetTriggerFilter(StartStop startStop, double filter)
        {
            if (startStop == StartStop.Start)
            {
                this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Filter = filter;
            }
            else
            {
                this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Filter = filter;
            }

            this.ConfigureScopeService();
        }

        /// <summary>
        /// Updates the trigger.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="triggersList">The trigger list.</param>
        public void UpdateTrigger(TriggerParamControlInfo parameter, TriggersList triggersList)
        {
            // Updates every condition in the given entry whose device name and path are both
            // non-empty and equal to the parameter's (case-sensitive). Value1 takes HighLevel and
            // Value2 takes LowLevel. ConfigureScopeService runs even when no condition matched.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            foreach (TriggerCondition condition in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)triggersList].Conditions)
            {
                if (!string.IsNullOrEmpty(condition.ParameterDeviceName) && !string.IsNullOrEmpty(condition.ParameterPath) && condition.ParameterPath.Equals(parameter.Path) && condition.ParameterDeviceName.Equals(parameter.DeviceName))
                {
                    condition.Enabled = parameter.Enabled;
                    condition.Type = parameter.Type;
                    condition.Value1 = parameter.HighLevel;
                    condition.Value2 = parameter.LowLevel;
                    // Conditions are never linked in "StartStop" mode or when no link is set;
                    // otherwise they are linked with the parameter's link type. Conditions cleared
                    // by RemoveAllParameters have an empty path and are no longer matched here.
                    if (iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode.Id == "StartStop" || parameter.ConditionLinkWithNext == null)
                    {
                        condition.Linked = false;
                    }
                    else
                    {
                        condition.Linked = true;
                        condition.LinkType = parameter.ConditionLinkWithNext;
                    }
                }
            }

            this.ConfigureScopeService();
        }

        /// <summary>
        /// Updates the trigger.
        /// </summary>
        /// <param name="startStop">The start stop.</param>
        /// <param name="parameter">The parameter.</param>
        public void UpdateTrigger(StartStop startStop, TriggerParamControlInfo parameter)
        {
            // Acts only in "StartStop" mode and otherwise just reconfigures the scope. Unlike the
            // other overload, it copies the link type directly and leaves the Linked flag
            // unchanged.
            if (iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode.Id == "StartStop")
            {
                if (startStop == StartStop.Start)
                {
                    foreach (TriggerCondition condition in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Conditions)
                    {
                        if (!string.IsNullOrEmpty(condition.ParameterDeviceName) && !string.IsNullOrEmpty(condition.ParameterPath) && condition.ParameterPath.Equals(parameter.Path) && condition.ParameterDeviceName.Equals(parameter.DeviceName))
                        {
                            condition.Enabled = parameter.Enabled;
                            condition.LinkType = parameter.ConditionLinkWithNext;
                            condition.Type = parameter.Type;
                            condition.Value1 = parameter.HighLevel;
                            condition.Value2 = parameter.LowLevel;
                        }
                    }
                }
                else
                {
                    foreach (TriggerCondition condition in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Conditions)
                    {
                        if (!string.IsNullOrEmpty(condition.ParameterDeviceName) && !string.IsNullOrEmpty(condition.ParameterPath) && condition.ParameterPath.Equals(parameter.Path) && condition.ParameterDeviceName.Equals(parameter.DeviceName))
                        {
                            condition.Enabled = parameter.Enabled;
                            condition.LinkType = parameter.ConditionLinkWithNext;
                            condition.Type = parameter.Type;
                            condition.Value1 = parameter.HighLevel;
                            condition.Value2 = parameter.LowLevel;
                        }
                    }
                }
            }

            // Runs even when the mode is not "StartStop" and nothing was updated.
            this.ConfigureScopeService();
        }

        /// <summary>
        /// Remove all parameters
        /// </summary>
        public void RemoveAllParameters()
        {
            // Only the ParameterPath of each condition in every entry is cleared; device name, id,
            // values and the parameter groups stay as they are, and the scope is not reconfigured
            // here. RestoreTheLastParametersInSingleAutoModes still picks up a cleared condition
            // that has a device name, because it accepts either field.
            foreach (ScopeGUI.Architecture.ScopeModel.TriggerData item in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList)
            {
                foreach (TriggerCondition condition in item.Conditions)
                {
                    condition.ParameterPath = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the information of trigger
        /// </summary>
        /// <returns>TriggerConfigData</returns>
        public TriggerConfigData GetTriggerConfigData()
        {
            // A new snapshot on each call: the supported lists come from the stored triggerData,
            // the display and mode from the active scope, and the delay and filter from
            // TriggerList entry 0. Start/stop delays and filters come from GetStartStopDelayFilter
            // instead.
            return new TriggerConfigData
            {
                FmkTriggerViewsList = this.iScopeConfiguration.FmkTriggerViewsList,
                SupportedDelays = this.triggerData.SupportedDelays,
                SupportedFilters = this.triggerData.SupportedFilters,
                MultiTriggerSupported = this.triggerData.MultiTriggerSupported,
                SupportedModes = this.triggerData.SupportedModes,
                SupportedTypes = this.triggerData.SupportedTypes,
                SupportedTriggerConditions = this.triggerData.SupportedTriggerConditions,
                SelectedDisplay = this.iScopeConfiguration.ActiveScope.Triggers.SelectedDisplay,
                Mode = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode,
                SelectedTriggerDelay = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Delay,
                SelectedTriggerFilter = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Filter
            };
        }

        /// <summary>
        /// Gets the last parameters to update the since it is not updated into the configuration datum.
        /// </summary>
        /// <returns>The last parameter</returns>
        public IList<TriggerParamControlInfo> RestoreTheLastParametersInSingleAutoModes()
        {
            // Rebuilds the control infos from the conditions of entry 0, taking the levels,
            // enabled state, type and link from each condition and not from the device. Each
            // condition kept after the first marks Conditions[count - 1] as linked, where count is
            // the number kept so far; with kept conditions at positions 0 and 1, handling the
            // second sets Conditions[0].Linked, and the last kept condition's flag is left
            // unchanged.
            List<TriggerParamControlInfo> list = new List<TriggerParamControlInfo>();
            int numberOfOkConditions = 0;
            foreach (TriggerCondition condition in this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Conditions)
            {
                // A condition counts when either its device name or its path is set, which is
                // looser than the match in UpdateTrigger, where both are required.
                if (!string.IsNullOrEmpty(condition.ParameterDeviceName) || !string.IsNullOrEmpty(condition.ParameterPath))
                {
                    TriggerParameterInfo param = condition.TriggerParameter;
                    string text = param.ParameterCaption(0);
                    text = text + (string.IsNullOrEmpty(param.ParameterCaption(1)) ? string.Empty : " : " + param.ParameterCaption(1));
                    string tooltip = Utility.GetToolTip(param);
                    TriggerParamControlInfo info = new TriggerParamControlInfo { DeviceName = condition.ParameterDeviceName, Path = condition.ParameterPath, Code = condition.ParameterId, LongLabel = text, HighLevel = condition.Value1, LowLevel = condition.Value2, Enabled = condition.Enabled, Type = condition.Type, ConditionLinkWithNext = condition.LinkType, Tooltip = tooltip };
                    // Passing false keeps the stored levels; only the control type, enum items,
                    // the display value (when non-empty) and the text box type are refreshed from
                    // the device.
                    this.GetControlType(param, info, false);
                    list.Add(info);
                    if (numberOfOkConditions > 0)
                    {
                        this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Conditions[numberOfOkConditions-1].Linked = true;
                    }

                    numberOfOkConditions++;
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the existing parameter for start stop.
        /// </summary>
        /// <returns>The trigger control list</returns>
        public IList<TriggerParamControlInfo> GetExistingParamsForStartStop()
        {
            // Returns the start and stop control infos from Conditions[0] of the start and stop
            // entries. When both conditions already have a trigger parameter, the stored settings
            // are used. Otherwise a default pair from the device tree is taken, where a slot is
            // overridden by the configured parameter if that condition has both a device name and
            // a path. The pair is then registered through AddParameter and returned.
            List<TriggerParamControlInfo> list = new List<TriggerParamControlInfo>();
            TriggerParameterInfo startParam = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Conditions[0].TriggerParameter;
            TriggerCondition startCondition = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Conditions[0];
            TriggerParameterInfo stopParam = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Conditions[0].TriggerParameter;
            TriggerCondition stopCondition = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Conditions[0];
            // Both parameters must exist; if only one side is configured, the fallback branch
            // rebuilds the pair, keeping the configured side through the slot overrides.
            if (startParam != null && stopParam != null)
            {
                string parameterStartLabel = startParam.ParameterCaption(0);
                parameterStartLabel = parameterStartLabel + (string.IsNullOrEmpty(startParam.ParameterCaption(1)) ? string.Empty : " : " + startParam.ParameterCaption(1));
                string startToolTip = Utility.GetToolTip(startParam);
                TriggerParamControlInfo startInfo = new TriggerParamControlInfo { Code = startCondition.ParameterId, LongLabel = parameterStartLabel, Enabled = startCondition.Enabled, Type = startCondition.Type, DeviceName = startCondition.ParameterDeviceName, Path = startCondition.ParameterPath, Tooltip = startToolTip, HighLevel = startCondition.Value1, LowLevel = startCondition.Value2 };
                // Levels come from the stored condition values, so false is passed to avoid
                // overwriting them with the device's current value.
                this.GetControlType(startParam, startInfo, false);

                string parameterStopLabel = stopParam.ParameterCaption(0);
                parameterStopLabel = parameterStopLabel + (string.IsNullOrEmpty(stopParam.ParameterCaption(1)) ? string.Empty : " : " + stopParam.ParameterCaption(1));
                string stopToolTip = Utility.GetToolTip(stopParam);
                TriggerParamControlInfo stopInfo = new TriggerParamControlInfo { Code = stopCondition.ParameterId, LongLabel = parameterStopLabel, Enabled = stopCondition.Enabled, Type = stopCondition.Type, DeviceName = stopCondition.ParameterDeviceName, Path = stopCondition.ParameterPath, Tooltip = stopToolTip, LowLevel = stopCondition.Value2, HighLevel = stopCondition.Value1 };
                this.GetControlType(stopParam, stopInfo, false);

                list.Add(startInfo);
                list.Add(stopInfo);
            }
            else
            {
                // Default candidates in device-tree order; slot 0 stands for start and slot 1 for
                // stop in the replacements below.
                List<TriggerParameterInfo> startStopList = this.GetStartStopTriggerParameter();
                ScopeGUI.Architecture.ScopeModel.TriggerCondition startCondit = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Conditions[0];
                ScopeGUI.Architecture.ScopeModel.TriggerCondition stopCondit = this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Conditions[0];
                // The slot is replaced only if the list reaches it, so with an empty list the
                // configured start parameter is not used.
                if (!string.IsNullOrEmpty(startCondit.ParameterDeviceName) && !string.IsNullOrEmpty(startCondit.ParameterPath) && startStopList.Count > 0)
                {
                    startStopList.RemoveRange(0, 1);
                    startStopList.Insert(0, startCondit.TriggerParameter);
                }

                if (!string.IsNullOrEmpty(stopCondit.ParameterDeviceName) && !string.IsNullOrEmpty(stopCondit.ParameterPath) && startStopList.Count > 1)
                {
                    startStopList.RemoveRange(1, 1);
                    startStopList.Insert(1, stopCondit.TriggerParameter);
                }

                // Only a complete pair is registered and returned; with fewer than two candidates,
                // the result is an empty list and the model is left unchanged.
                if (startStopList.Count == 2)
                {
                    string parameterStartLabel = startStopList[0].ParameterCaption(0);
                    parameterStartLabel = parameterStartLabel + (string.IsNullOrEmpty(startStopList[0].ParameterCaption(1)) ? string.Empty : " : " + startStopList[0].ParameterCaption(1));
                    string startToolTip = Utility.GetToolTip(startStopList[0]);
                    TriggerParamControlInfo startControlInfo = new TriggerParamControlInfo { Code = startStopList[0].Id, LongLabel = parameterStartLabel, DeviceName = startStopList[0].DeviceName, Path = startStopList[0].Path, Tooltip = startToolTip };
                    // Unlike the stored path, true is passed here, so the fresh pair starts with
                    // high and low levels equal to the device's current raw value.
                    this.GetControlType(startStopList[0], startControlInfo, true);

                    string parameterStopLabel = startStopList[1].ParameterCaption(0);
                    parameterStopLabel = parameterStopLabel + (string.IsNullOrEmpty(startStopList[1].ParameterCaption(1)) ? string.Empty : " : " + startStopList[1].ParameterCaption(1));
                    string stopToolTip = Utility.GetToolTip(startStopList[1]);
                    TriggerParamControlInfo stopControlInfo = new TriggerParamControlInfo { Code = startStopList[1].Id, LongLabel = parameterStopLabel, DeviceName = startStopList[1].DeviceName, Path = startStopList[1].Path, Tooltip = stopToolTip };
                    this.GetControlType(startStopList[1], stopControlInfo, true);

                    // Writes both into their entries at position 0, reconfigures the scope and
                    // adds both codes to the current group before the pair is returned to the
                    // view.
                    this.AddParameter(startControlInfo, stopControlInfo);
                    list.Add(startControlInfo);
                    list.Add(stopControlInfo);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the trigger mode.
        /// </summary>
        /// <returns>Trigger mode</returns>
        public EnumDataObject GetTriggerMode()
        {
            return this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode;
        }

        /// <summary>
        /// Gets the trigger delay.
        /// </summary>
        /// <returns>Trigger delay</returns>
        public double GetTriggerDelay()
        {
            return this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Delay;
        }

        /// <summary>
        /// Gets the trigger filter.
        /// </summary>
        /// <returns>Trigger filter</returns>
        public double GetTriggerFilter()
        {
            return this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[0].Filter;
        }

        /// <summary>
        /// Gets the start stop delay filter.
        /// </summary>
        /// <returns>All trigger information</returns>
        public object GetStartStopDelayFilter()
        {
            // The boxed array has a fixed order: start delay, stop delay, start filter, stop
            // filter. Callers must cast the result to object[] and index it in that order.
            return new object[] { this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Delay, this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Delay, this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Start].Filter, this.iScopeConfiguration.ActiveScope.Triggers.ActiveTrigger.TriggerList[(int)StartStop.Stop].Filter };
        }

        /// <summary>
        /// Gets the information of parameter to Edit Mode
        /// </summary>
        /// <param name="controlInfo">Trigger Condition</param>
        /// <returns>String information to edit mode</returns>
        public string GetEditModeValue(ParamControlInfo controlInfo)
        {
            // The parameter is looked up by device name and path under the current scope type; if
            // the lookup does not give a TriggerParameterInfo, the result is an empty string.
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                value = this.parameterManagerService.GetEditModeValueOfEditionAttribute((info as TriggerParameterInfo).EditValueAttribute);
            }

            return value;
        }

        /// <summary>
        /// Gets the incremented edit mode value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>The new incremented value.</returns>
        internal string GetIncrementedEditModeValue(ParamControlInfo controlInfo)
        {
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                // The step is applied to the control's current Value through the edit attribute,
                // and true asks for an increment; GetDecrementedEditModeValue passes false for the
                // opposite step.
                value = this.parameterManagerService.GetEditModeIncDecrementedValue(extendedAttribute.EditValueAttribute, controlInfo.Value, true);
            }

            return value;
        }

        /// <summary>
        /// Gets the decremented edit mode value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>The new decremented value.</returns>
        internal string GetDecrementedEditModeValue(ParamControlInfo controlInfo)
        {
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                // Same lookup and empty-string fallback as the increment variant; only the
                // direction flag differs.
                value = this.parameterManagerService.GetEditModeIncDecrementedValue(extendedAttribute.EditValueAttribute, controlInfo.Value, false);
            }

            return value;
        }

        /// <summary>
        /// Gets the raw from display value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>The proper raw from display value.</returns>
        internal string GetRawFromDisplayValue(ParamControlInfo controlInfo)
        {
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                // The display-to-raw conversion uses the display attribute, while the raw-to-edit
                // and raw-to-display conversions below use the edit attribute.
                value = this.parameterManagerService.GetRawValueFromDisplayModeValue(extendedAttribute.DisplayValueAttribute, controlInfo.Value);
            }

            return value;
        }

        /// <summary>
        /// Get Edit Mode Value From RawValue
        /// </summary>
        /// <param name="controlInfo">The control information</param>
        /// <returns>Edit Mode Value</returns>
        public string GetEditModeValueFromRawValue(ParamControlInfo controlInfo)
        {
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                // Converts the control's RawValue; the empty second argument is passed as is, and
                // an unknown parameter gives an empty string.
                value = this.parameterManagerService.GetEditModeValueFromRawValue(extendedAttribute.EditValueAttribute, string.Empty, controlInfo.RawValue);
            }

            return value;
        }

        /// <summary>
        /// Gets the display value from raw value.
        /// </summary>
        /// <param name="controlInfo">The control information.</param>
        /// <returns>The proper display value from raw value.</returns>
        internal string GetDisplayValueFromRawValue(ParamControlInfo controlInfo)
        {
            string value = string.Empty;
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                // Uses the edit attribute with the same empty second argument as the edit-mode
                // conversion above.
                value = this.parameterManagerService.GetDisplayModeValueFromRawValue(extendedAttribute.EditValueAttribute, string.Empty, controlInfo.RawValue);
            }

            return value;
        }

        /// <summary>
        /// Update values of current parameter control
        /// </summary>
        /// <param name="controlInfo">control to update</param>
        /// <returns>New values from updated control</returns>
        internal object[] OnControlValidate(ScopeCommon.ParamControlInfo controlInfo)
        {
            // Returns a two-element array holding the raw value and then the display value. Both
            // elements stay null when the parameter cannot be found or the entered value is out of
            // range, so callers can detect a rejected value by checking for null.
            object[] result = new object[2];
            DeviceParameterInfo info = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel, ScopeType, controlInfo.DeviceName, controlInfo.Path);
            if (info is TriggerParameterInfo)
            {
                TriggerParameterInfo extendedAttribute = (info as TriggerParameterInfo);
                if (this.parameterManagerService.IsValueInRangeOfEditionAttribute(extendedAttribute.DisplayValueAttribute, controlInfo.Value))
                {
                    // The value is converted from display form to raw and then back to display
                    // form, so the view receives the normalized form of the value the user
                    // entered.
                    string rawValue = this.parameterManagerService.GetRawValueFromDisplayModeValue(extendedAttribute.DisplayValueAttribute, controlInfo.Value);
                    string displayValue = this.parameterManagerService.GetDisplayModeValueFromRawValue(extendedAttribute.EditValueAttribute, string.Empty, rawValue);
                    result[0] = rawValue;
                    result[1] = displayValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Resets the trigger groups.
        /// </summary>
        public void ResetTriggerGroups()
        {
            // Both groups are fetched again, which picks up a change of the active scope type.
            this.InitiliazeCurrentGroup();
        }

        /// <summary>
        /// Initiliazes the current group.
        /// </summary>
        public void InitiliazeCurrentGroup()
        {
            // Without a kernel nothing is resolved and the group fields keep their previous
            // values.
            if (this.kernel != null)
            {
                string domain = this.kernel.DomainId;
                // The parameter manager brick is located by the kernel's domain id, a '#', and the
                // fixed brick path.
                ParametersManagerBrick brick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domain + "#" + ParameterManagerBrickPath);
                this.DeviceModel = brick.GetModel("DeviceParameters");

                if (this.DeviceModel != null)
                {
                    if (iScopeConfiguration != null)
                    {
                        // The current group name follows the scope type, matching the current list
                        // ids the dialogs use; the supported group name is the same string for
                        // either scope type.
                        bool isFastScope = iScopeConfiguration.ActiveScopeType == ScopeCommon.ScopeType.Fast;
                        this.currentTriggerGroup = this.DeviceModel.GetGroup(isFastScope ? "FastCurrentTriggerParameters" : "SlowCurrentTriggerParameters");
                        this.supportedTriggerGroup = this.DeviceModel.GetGroup(isFastScope ? "SlowSupportedTriggerParameters" : "SlowSupportedTriggerParameters");
                    }
                }
            }
        }

        /// <summary>
        /// Adds the parameter to group.
        /// </summary>
        /// <param name="paramId">The parameter id.</param>
        /// <returns>True/False</returns>
        private bool AddParameterToGroup(string paramId)
        {
            // Returns false when the groups still cannot be resolved after the lazy
            // initialization. A code already present in the current group counts as success
            // without adding it again; otherwise the parameter is fetched from the supported group
            // by id and added under the same id.
            bool parameterAdded = false;
            if (this.supportedTriggerGroup == null || this.currentTriggerGroup == null)
            {
                this.InitiliazeCurrentGroup();
            }

            if (this.supportedTriggerGroup != null && this.currentTriggerGroup != null)
            {
                ParametersManager.Valorizations.Parameters.IParameter parameter = this.supportedTriggerGroup.GetParameter(paramId);
                if (this.currentTriggerGroup.GetParameter(paramId) == null)
                {
                    parameterAdded = this.currentTriggerGroup.AddParameter(parameter, paramId);
                }
                else
                {
                    parameterAdded = true;
                }
            }

            return parameterAdded;
        }

        /// <summary>
        /// Removes the parameter from group.
        /// </summary>
        /// <param name="paramId">The parameter id.</param>
        /// <returns>True/False</returns>
        private bool RemoveParameterFromGroup(string paramId)
        {
            // Removal needs only the current group; the result is whatever that group reports, and
            // false if the group is unavailable.
            bool parameterRemoved = false;
            
            if (this.supportedTriggerGroup == null || this.currentTriggerGroup == null)
            {
                this.InitiliazeCurrentGroup();
            }

            if (this.currentTriggerGroup != null)
            {
                parameterRemoved = this.currentTriggerGroup.RemoveParameter(paramId);
            }

            return parameterRemoved;
        }

        /// <summary>
        /// Modifies the parameter in group.
        /// </summary>
        /// <param name="oldparamId">The oldparam id.</param>
        /// <param name="newparamId">The newparam id.</param>
        /// <returns>True/False</returns>
        private bool ModifyParameterInGroup(string oldparamId, string newparamId)
        {
            // The new code is added only after the old one was removed. If the old code was not in
            // the current group, nothing is added and false is returned; for example, replacing
            // "P1" by "P2" when "P1" is absent leaves "P2" out of the group.
            bool parameterModified = false;
            if (this.supportedTriggerGroup == null || this.currentTriggerGroup == null)
            {
                this.InitiliazeCurrentGroup();
            }

            if (this.RemoveParameterFromGroup(oldparamId))
            {
                parameterModified = this.AddParameterToGroup(newparamId);
            }

            return parameterModified;
        }
    }
}
