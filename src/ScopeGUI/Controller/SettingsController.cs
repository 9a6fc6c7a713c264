/*
 * Builds the tree of configurable device parameters shown in the parameter selection dialog. It
 * also keeps the active scope's settings parameters and the matching parameter manager group in
 * step when parameters are added, removed or swapped. The tree is built recursively from the root
 * device model, and each parameter path is split into device, configuration and parameter
 * segments. After each change the trace data parameter settings are refreshed and the scope is
 * reconfigured through the base class. Linked data notifications update a parameter's value or
 * modified flag and forward it to the HMI asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ArchitectureLayer.Architecture;

using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;

using KernelInterfaces.Techno;

using ParametersManager.Architecture;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

using ScopeCommon;

using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Controller;
using ScopeGUI.IView;
using ScopeGUI.ScopeData;
using ScopeGUI.Services;
using DialogResult = System.Windows.Forms.DialogResult;

using UIMessagesLibrary.UISpecificMessages;

namespace ScopeGUI.Controller
{
    public class SettingsController : Controller<ISettingsView>
    {
        #region Private Constants
        /// <summary>
        /// Path segment prefixes, each four characters long, which is why labels are cut with
        /// Substring(4, ...).
        /// </summary>
        private const string CFG = "CFG#";
        private const string CFGMAIN = "CFG#Main";
        private const string MDL = "MDL#";
        private const string PRM = "PRM#";
        private const char Splitter = '|';
        #endregion

        #region Private Fields
        private readonly IDeviceParameterService iDeviceParameterService;
        private readonly IScopeConfiguration iScopeConfiguration;
        private readonly SettingsData settingsData;
        private ScopeParameterManagerService parameterManagerService;

        /// <summary>
        /// Element path of the parameters manager brick; InitiliazeCurrentGroup prefixes it with
        /// the kernel's domain id and "#".
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";
        private IModel DeviceModel;
        /// <summary>
        /// Current and supported settings groups for the active scope type, loaded lazily by
        /// InitiliazeCurrentGroup and reused afterwards.
        /// </summary>
        private IGroup currentSettingGroup;
        private IGroup supportedSettingGroup;
        #endregion

        #region Constructors
        public SettingsController(SettingsData settingsData, ServiceManager servicesManager): base(servicesManager)
        {
            this.settingsData = settingsData;
            iDeviceParameterService = servicesManager.GetService<IDeviceParameterService>();
            iScopeConfiguration = servicesManager.GetService<IScopeConfiguration>();
            parameterManagerService = servicesManager.GetService<ScopeParameterManagerService>();
        }
        #endregion

        #region Public Methods
        public ParameterTreeInfo GetParameterList()
        {
            return GetParameterListFromDevice();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Starts from an empty root node and fills it from the device service's root model, so
        /// each call rebuilds the whole tree.
        /// </summary>
        private ParameterTreeInfo GetParameterListFromDevice()
        {
            ParameterTreeInfo rootDeviceParameter = new ParameterTreeInfo();
            LoadSupportedParameters(iDeviceParameterService.RootDeviceModel, rootDeviceParameter);
            return rootDeviceParameter;
        }

        /// <summary>
        /// Gives parent one node for this device's own parameters plus one node per sub-device,
        /// recursively. Each path is split on '|': MDL# names the device node, CFG# picks or
        /// creates a configuration node under it, and PRM# adds the parameter leaf there. For
        /// example, "MDL#Drive|CFG#Motor|PRM#Speed" gives Drive &gt; Motor &gt; leaf.
        /// </summary>
        private void LoadSupportedParameters(IDeviceModel iDeviceModel, ParameterTreeInfo parent)
        {
            parent.Label = iDeviceModel.DeviceLabel;

            ParameterTreeInfo deviceParameterNode = new ParameterTreeInfo();
            foreach (SettingParameterInfo item in iDeviceModel.ActiveScopeSettings.ConfigurableParameters)
            {
                // Starts as a fresh node outside the tree; only a CFG# segment (other than
                // CFG#Main) earlier in the same path replaces it with a node under
                // deviceParameterNode.
                ParameterTreeInfo mdlParameterNode = new ParameterTreeInfo();
                foreach (string pathItem in item.Path.Split(Splitter))
                {
                    // Test order matters: "CFG#Main" also contains "CFG#", so it is checked first
                    // to be skipped instead of becoming a configuration node. Matching uses
                    // Contains, not a prefix test. Each MDL# segment overwrites the device label,
                    // so the last one seen wins.
                    if (pathItem.Contains(MDL))
                        deviceParameterNode.Label = pathItem.Substring(4, pathItem.Length - 4);
                    else if (pathItem.Contains(CFGMAIN))
                        continue;
                    else if (pathItem.Contains(CFG))
                    {
                        mdlParameterNode = AddConfig(deviceParameterNode, pathItem.Substring(4, pathItem.Length - 4));
                    }
                    else if (pathItem.Contains(PRM))
                    {
                        string paramLongLabel = item.ParameterCaption(0);
                        // Long label is caption 0, plus " : " and caption 1 when caption 1 is
                        // non-empty. For example, "Speed" and "Motor 1" give "Speed : Motor 1". A
                        // parameter with an empty result is left out.
                        paramLongLabel += string.IsNullOrEmpty(item.ParameterCaption(1)) ? "" : " : " + item.ParameterCaption(1);

                        if (!string.IsNullOrEmpty(paramLongLabel))
                        {
                            ParameterTreeInfo paramControl = new ParameterTreeInfo(item.Id, paramLongLabel);
                            SettingParamControlInfo paramInfo = new SettingParamControlInfo
                            {
                                Code = item.Id,
                                LongLabel = paramLongLabel,
                                DeviceName = item.DeviceName,
                                Path = item.Path,
                                Tooltip = Utility.GetToolTip(item),
                            };
                            // Fills the control type, enum items and display value before the info
                            // becomes the node's Tag.
                            GetControlType(item, paramInfo);
                            paramControl.Tag = paramInfo;
                            mdlParameterNode.AddChild(paramControl);
                        }
                    }
                }
            }
            // Append to parent, only if at least one parameters has been inserted
            if ((deviceParameterNode.ChildParameters != null) && (deviceParameterNode.ChildParameters.Count > 0))
            {
                parent.AddChild(deviceParameterNode);
            }

            // Each sub-device node is added before recursing, even if it ends up with no
            // parameters; the recursive call sets its label again from DeviceLabel.
            foreach (IDeviceModel subDevice in iDeviceModel.DeviceModels)
            {
                ParameterTreeInfo subDeviceNode = new ParameterTreeInfo(subDevice.Id, subDevice.DeviceLabel);
                parent.AddChild(subDeviceNode);
                LoadSupportedParameters(subDevice, subDeviceNode);
            }
        }

        /// <summary>
        /// Reads the attribute named by the scope mapping's edit attribute. A data type whose base
        /// type name starts with "Enum" gets a combo box with the parameter manager's possible
        /// values; any other type gets a text box. The display value is copied only when non-empty.
        /// With no data type, controlInfo is left untouched.
        /// </summary>
        private void GetControlType(SettingParameterInfo parameter, SettingParamControlInfo controlInfo)
        {
            IExtendedAttribute attrib = parameter.Parameter.GetAttribute(parameter.ScopeMapping.EditParamAttribName);
            IDataType dataType = attrib.DataType;

            if (dataType != null)
            {
                Type baseType = dataType.GetType().BaseType;
                if (baseType != null && baseType.Name.StartsWith("Enum"))
                {
                    controlInfo.ValueControlType = ValueControlType.ComboBox;
                    Collection<string> possibleValues = new Collection<string>(parameterManagerService.GetPossibleValues(attrib));
                    // EnumItems is replaced only when the lists differ.
                    if (!Utilities.AreEnumItemsEqual(controlInfo.EnumItems, possibleValues))
                    {
                        controlInfo.EnumItems = possibleValues;
                    }
                }
                else
                {
                    controlInfo.ValueControlType = ValueControlType.TextBox;
                }

                string displayValue = parameterManagerService.GetDisplayModeValue(attrib);
                if (!string.IsNullOrEmpty(displayValue))
                    controlInfo.Value = displayValue;
            }
        }

        /// <summary>
        /// Returns the existing child whose Label equals nodeName (ordinal, case-sensitive) or
        /// appends a new one, so parameters sharing a CFG# segment land under a single
        /// configuration node.
        /// </summary>
        private ParameterTreeInfo AddConfig(ParameterTreeInfo deviceParameterNode, string nodeName)
        {
            if (deviceParameterNode.ChildParameters != null)
            {
                foreach (ParameterTreeInfo mdlParameterNode in deviceParameterNode.ChildParameters)
                {
                    if (mdlParameterNode.Label.Equals(nodeName))
                    {
                        return mdlParameterNode;
                    }
                }
            }
            ParameterTreeInfo newMdlParameterNode = new ParameterTreeInfo() { Label = nodeName };
            deviceParameterNode.AddChild(newMdlParameterNode);
            return newMdlParameterNode;
        }
        #endregion

        #region parameter selection
        /// <summary>
        /// Adds the parameter to the active scope's settings data, then mirrors its id into the
        /// current settings group. Only the settings data result is returned; the group result is
        /// dropped.
        /// </summary>
        private bool AddParameter(SettingParamControlInfo parameterInfo)
        {
            if (parameterInfo == null)
                throw new ArgumentNullException("parameterInfo");
            bool ret = iScopeConfiguration.ActiveScope.SettingsData.AddParameter(parameterInfo);
            AddParameterToGroup(parameterInfo.Code); // Add parameter to settings group

            return ret;
        }

        private ScopeType ScopeType { get { return iScopeConfiguration.ActiveScopeType; } }

        /// <summary>
        /// Shows the Add dialog over a fresh tree, with the current selection and a cap of
        /// maxParamToAdd. Group names default to the Fast ones and switch to Slow for a slow scope.
        /// Returns null on cancel or an empty selection. Otherwise each non-null selected item is
        /// added and returned, and trace settings are refreshed and the scope reconfigured once for
        /// the whole batch.
        /// </summary>
        public List<SettingParamControlInfo> AddParameter(int maxParamToAdd)
        {
            ParameterTreeInfo list = GetParameterList();
            List<ParamControlInfo> currentParametersList = GetCurrentParameters();
            List<SettingParamControlInfo> ret = null;
            string supportedSetting = "FastSupportedParametersSettings";
            string currentSetting = "FastCurrentSettingsParameters";

            using (SelectParameter select = new SelectParameter(list, currentParametersList, WidgetType.Configuration, kernel))
            {
                select.MaxParameterAllowed = maxParamToAdd;
                if (ScopeType == ScopeType.Slow)
                {
                    supportedSetting = "SlowSupportedParametersSettings";
                    currentSetting = "SlowCurrentSettingsParameters";
                }
                var selectionSettings = new ParameterSelectionDialogSettings(supportedSetting, currentSetting, select.MaxParameterAllowed, false, false, true);
                if (select.ShowDialog(WidgetAction.Add, selectionSettings) == DialogResult.OK && select.SelectedNodes != null)
                {
                    ret = new List<SettingParamControlInfo>(select.SelectedNodes.Count);
                    foreach (SettingParamControlInfo settingParam in select.SelectedNodes)
                    {
                        if (settingParam != null)
                        {
                            ret.Add(settingParam);
                            AddParameter(settingParam);
                        }
                    }
                    iScopeConfiguration.UpdateTraceDataParameterSettings();
                    ConfigureScopeService();
                }
            }
            return ret;
        }

        /// <summary>
        /// Snapshot of the active settings parameters (code, path, device name), skipping null
        /// entries; passed to the dialog as the current selection.
        /// </summary>
        private List<ParamControlInfo> GetCurrentParameters()
        {
            List<ParamControlInfo> currentParametersList = new List<ParamControlInfo>();
            foreach (ParameterInfo param in this.iScopeConfiguration.ActiveScope.SettingsData.ParameterList)
            {
                if (param != null)
                {
                    ParamControlInfo paramControl = new ParamControlInfo
                    {
                        Code = param.Id,
                        Path = param.Path,
                        DeviceName = param.DeviceName,
                    };
                    currentParametersList.Add(paramControl);
                }
            }
            return currentParametersList;
        }

        /// <summary>
        /// Order: remove the parameter from settings data, refresh trace data settings, drop it
        /// from the current group, then reconfigure. Returns the settings data result.
        /// </summary>
        public bool RemoveParameter(SettingParamControlInfo parameterInfo)
        {
            if (parameterInfo == null)
                throw new ArgumentNullException("parameterInfo");

            bool ret = iScopeConfiguration.ActiveScope.SettingsData.RemoveParameter(parameterInfo);
            iScopeConfiguration.UpdateTraceDataParameterSettings();
            RemoveParameterFromGroup(parameterInfo.Code); // Remove from settings group
            ConfigureScopeService();
            return ret;
        }

        /// <summary>
        /// Follows the same order as RemoveParameter, with the group entry swapped through
        /// ModifyParameterInGroup.
        /// </summary>
        public bool ModifyParameter(SettingParamControlInfo oldParameter, SettingParamControlInfo newParameter)
        {
            if ((oldParameter == null) |(newParameter == null))
                throw new ArgumentNullException("oldParameter");
            bool ret = iScopeConfiguration.ActiveScope.SettingsData.ModifyParameter(oldParameter, newParameter);
            iScopeConfiguration.UpdateTraceDataParameterSettings();
            ModifyParameterInGroup(oldParameter.Code, newParameter.Code);
            ConfigureScopeService();
            return ret;
        }

        /// <summary>
        /// Shows the dialog in Modify mode, limited to one parameter, with oldParameter's code in
        /// the dialog settings. Acts only on OK with exactly one selected node. That node is
        /// returned even if ModifyParameter reports false; otherwise null is returned.
        /// </summary>
        public SettingParamControlInfo ModifyParameter(SettingParamControlInfo oldParameter)
        {
            if (oldParameter == null)
                throw new ArgumentNullException("oldParameter");

            ParameterTreeInfo list = GetParameterList();
            List<ParamControlInfo> currentParametersList = GetCurrentParameters();
            SettingParamControlInfo ret = null;
            ParameterSelectionDialogSettings selectionSettings = null;
            string supportedSetting = "FastSupportedParametersSettings";
            string currentSetting = "FastCurrentSettingsParameters";

            using (SelectParameter select = new SelectParameter(list, currentParametersList, WidgetType.Configuration, kernel))
            {
                select.MaxParameterAllowed = 1;
                if (ScopeType == ScopeType.Slow)
                {
                    supportedSetting = "SlowSupportedParametersSettings";
                    currentSetting = "SlowCurrentSettingsParameters";
                }
                selectionSettings = new ParameterSelectionDialogSettings(supportedSetting, currentSetting, oldParameter.Code);

                if (select.ShowDialog(WidgetAction.Modify, selectionSettings) == DialogResult.OK
                    && select.SelectedNodes != null
                    && select.SelectedNodes.Count == 1)
                {
                    SettingParamControlInfo settingParam = select.SelectedNodes[0] as SettingParamControlInfo;
                    ret = settingParam;
                    if (ModifyParameter(oldParameter, settingParam))
                    {
                        ConfigureScopeService();
                    }
                }
            }
            return ret;
        }

        #endregion parameter selection

        /// <summary>
        /// linkerId must split on '$' into exactly three parts, such as "SETTINGS_VALUE$a$b". The
        /// first part selects the action, and the other two are passed on as the parameter's lookup
        /// keys. Any other shape or action, an empty id or a null value is ignored.
        /// </summary>
        public void NotificationLinkedDataHasChanged(string linkerId, object newValue)
        {
            if (string.IsNullOrEmpty(linkerId) || (newValue == null))
                return;

            string[] parameterLinkerId = linkerId.Split('$');
            if (parameterLinkerId.Length == 3)
            {
                switch (parameterLinkerId[0])
                {
                    case "SETTINGS_VALUE":
                    {
                        SettingParamControlInfo parameterInfo = iScopeConfiguration.ActiveScope.SettingsData.UpdateParameterValue(parameterLinkerId[1], parameterLinkerId[2], newValue);
                        if (parameterInfo != null)
                            SendInfoToHMIAsync("SetControlValue", parameterInfo);
                    } break;

                    case "SETTINGS_MOD":
                    {
                        SettingParamControlInfo parameterInfo = iScopeConfiguration.ActiveScope.SettingsData.GetParameterControlInfo(parameterLinkerId[1], parameterLinkerId[2]);
                        if (parameterInfo != null)
                        {
                            // newValue must be a boxed bool here; any other type throws
                            // InvalidCastException.
                            parameterInfo.Modified = (bool)newValue;
                            SendInfoToHMIAsync("SetControlModifiedState", parameterInfo);
                        }
                    } break;
                }
            }
        }

        #region Settings Groups
        public void ResetSettingsGroups()
        {
            InitiliazeCurrentGroup();
        }

        /// <summary>
        /// Does nothing without a kernel. Otherwise it loads the "DeviceParameters" model of the
        /// domain's parameters manager brick and takes the Fast or Slow groups according to the
        /// active scope type. If the model is missing, the previous groups are kept.
        /// </summary>
        public void InitiliazeCurrentGroup()
        {
            if (kernel != null)
            {
                string domainId = kernel.DomainId;
                ParametersManagerBrick parameterManagerBrick =
                    kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainId + "#" + ParameterManagerBrickPath);
                DeviceModel = parameterManagerBrick.GetModel("DeviceParameters");

                if (DeviceModel != null && iScopeConfiguration != null)
                {
                    bool fast = iScopeConfiguration.ActiveScopeType == ScopeType.Fast;
                    currentSettingGroup = DeviceModel.GetGroup(fast ? "FastCurrentSettingsParameters" : "SlowCurrentSettingsParameters");
                    supportedSettingGroup = DeviceModel.GetGroup(fast ? "FastSupportedParametersSettings" : "SlowSupportedParametersSettings");
                }
            }
        }

        /// <summary>
        /// Loads the groups lazily, then adds the supported group's parameter object for paramId to
        /// the current group under the same id. Returns false if either group is still missing.
        /// </summary>
        private bool AddParameterToGroup(string paramId)
        {
            bool ret = false;
            // Initialize one of two Group if needed
            if (supportedSettingGroup == null || currentSettingGroup == null)
            {
                InitiliazeCurrentGroup();
            }

            if (supportedSettingGroup != null && currentSettingGroup != null)
            {
                IParameter param = supportedSettingGroup.GetParameter(paramId);
                ret = currentSettingGroup.AddParameter(param, paramId);
            }

            return ret;
        }

        /// <summary>
        /// Removal needs only the current group; returns false when it is missing.
        /// </summary>
        private bool RemoveParameterFromGroup(string paramId)
        {
            bool ret = false;
            // Initialize one of two Group if needed
            if (supportedSettingGroup == null || currentSettingGroup == null)
            {
                InitiliazeCurrentGroup();
            }

            if (currentSettingGroup != null)
            {
                ret = currentSettingGroup.RemoveParameter(paramId);
            }

            return ret;
        }

        /// <summary>
        /// The new id is added only if the old one was removed, so when the old id is not in the
        /// group nothing changes and false is returned.
        /// </summary>
        private bool ModifyParameterInGroup(string oldparamId, string newparamId)
        {
            bool ret = false;
            // Initialize one of two Group if needed
            if (supportedSettingGroup == null || currentSettingGroup == null)
            {
                InitiliazeCurrentGroup();
            }

            // Remove old param
            if (RemoveParameterFromGroup(oldparamId))
            {
                ret = AddParameterToGroup(newparamId);
            }

            return ret;
        }
        #endregion Settings Groups
    }
}
