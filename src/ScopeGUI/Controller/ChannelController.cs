/*
 * Connects the scope's channel slots, the device parameter model and the view. A parameter picked
 * in a selection dialog is bound to a slot in ActiveScope.Channels, and the ChannelData at the
 * same position in ChannelLinkList receives traces taken from the scope configuration, so loops
 * over slots that then index ChannelLinkList keep a running index that must equal the slot
 * position. Each add, modify or remove also updates the current parameter group, sends a named
 * message through SendInfoToHMI and calls ConfigureScopeService. On slow scopes, a parameter found
 * only in the device model's RAM configuration is registered in the groups and the root device
 * model and tracked in CurrentRamParameters, so that removal can undo it. Events from the scope
 * configuration and changes to the sampling settings reach the view through the same messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.ScopeData;
using ScopeGUI.Services;
using GUILibraryInterfaces.DialogBox;
using ScopeGUI.Properties;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture;
using FilesManager.Architecture;
using System.Windows.Forms;
using ChannelData = ScopeGUI.Architecture.ScopeModel.ChannelData;

namespace ScopeGUI.Controller
{
    /// <summary>
    /// Most of the state this controller changes lives in the scope configuration and device
    /// parameter services rather than in its own fields; its own fields hold the resolved services,
    /// the window size and the parameter groups.
    /// </summary>
    public class ChannelController : Controller<ScopeGUI.IView.IChannelView>
    {

        #region "Private Fields"

        /// <summary>
        /// Assigned in the constructor. The local ChannelData variables in the methods below use
        /// the using alias, which names the Architecture.ScopeModel type, so they are a different
        /// type from this ScopeData field.
        /// </summary>
        private readonly ScopeData.ChannelData channelData;
        /// <summary>
        /// Both services are resolved once in the constructor. Most methods dereference
        /// iScopeConfiguration without testing it for null.
        /// </summary>
        private readonly IDeviceParameterService iDeviceParameterService;
        private readonly IScopeConfiguration iScopeConfiguration;
        /// <summary>
        /// Set only by InitiliazeCurrentGroup. Until that runs it stays null, and the slow-scope
        /// RAM fallbacks in AddParameter and ModifyParameter are then skipped.
        /// </summary>
        private IModel DeviceModel { get; set; }
        
        /// <summary>
        /// InitiliazeCurrentGroup prefixes this with the kernel's domain id and "#" to build the
        /// lookup key of the parameters-manager element.
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// The group pair is chosen by scope type in InitiliazeCurrentGroup, and the group helpers
        /// at the end reload it when either field is null. Otherwise the fields keep pointing at
        /// the previous scope type's groups until ResetChannelGroups or InitiliazeCurrentGroup runs
        /// again.
        /// </summary>
        private ParametersManager.Valorizations.Groups.IGroup currentChannelGroup;
        private ParametersManager.Valorizations.Groups.IGroup supportedChannelGroup;
        /// <summary>
        /// Reloaded from the device model's RAM configuration whenever a slow-scope dialog opens or
        /// a RAM fallback runs, so every read follows a fresh load.
        /// </summary>
        private ParametersManager.Valorizations.Configurations.IConfiguration ramConfiguration;

        /// <summary>
        /// The 180 default is replaced in the constructor by Acquisition.WindowPoints.
        /// SetTraceSampling uses the value to size the slow-scope window.
        /// </summary>
        double windowPoints = 180;
        #endregion

        #region "Constructor"


        /// <summary>
        /// Resolves the parameter and scope-configuration services and copies the acquisition
        /// window size. It then subscribes the five trace handlers below, each of which only
        /// repackages the event data for the HMI.
        /// </summary>
        public ChannelController(ScopeData.ChannelData channelData, Services.ServiceManager serviceManager)
            : base(serviceManager)
        {
            this.channelData = channelData;
            servicesManager = serviceManager;

            iDeviceParameterService = serviceManager.GetService<IDeviceParameterService>();
            iScopeConfiguration = serviceManager.GetService<IScopeConfiguration>();
            // The value is read only here, so later changes to Acquisition.WindowPoints do not
            // reach SetTraceSampling.
            windowPoints = iScopeConfiguration.Acquisition.WindowPoints;

            iScopeConfiguration.TraceDataUpdated += new EventHandler<TraceDataUpdateEventArgs>(iScopeConfiguration_TraceDataUpdated);
            iScopeConfiguration.TraceDataPointsCleared += new EventHandler(iScopeConfiguration_TraceDataPointsCleared);
            iScopeConfiguration.KeepTraceChanged += new EventHandler<KeepTraceChangedEventArgs>(iScopeConfiguration_KeepTraceChanged);
            iScopeConfiguration.TraceImported += new EventHandler(iScopeConfiguration_TraceImported);
            iScopeConfiguration.TraceRemoved += new EventHandler<TraceRemovedEventArgs>(iScopeConfiguration_TraceRemoved);
        }

        #endregion

        #region "TraceInfo"

        /// <summary>
        /// Counts the channel slots whose ParameterPath is non-empty. RemoveParameter leaves
        /// cleared slots with string.Empty, so they are not counted. Example: four slots with paths
        /// "a", "", null and "b" give 2.
        /// </summary>
        public int GetChannelCount()
        {
            int count = 0;
            if (iScopeConfiguration != null)
                if (iScopeConfiguration?.ActiveScope?.Channels?.Count != 0)
                    foreach (var channel in iScopeConfiguration.ActiveScope.Channels)
                        if (!string.IsNullOrEmpty(channel?.ParameterPath)) count++;
            return count;
        }

        /// <summary>
        /// Forwards only the removed trace id, under the RemoveChannelTrace message.
        /// </summary>
        void iScopeConfiguration_TraceRemoved(object sender, TraceRemovedEventArgs e)
        {
            SendInfoToHMI("RemoveChannelTrace", e.TraceId);
        }

        /// <summary>
        /// The imported TraceData arrives as the sender, not in the event args; any other sender is
        /// ignored. The trace id is used as both channel id and trace id. An empty Y-axis label
        /// becomes a single space, and the display text falls back to ParameterId when Name is
        /// empty: a trace with no name and ParameterId "P1" is shown as "P1".
        /// </summary>
        void iScopeConfiguration_TraceImported(object sender, EventArgs e)
        {
            TraceData td = sender as TraceData;
            if (td != null)
            {
                TraceControlInfo tc = new TraceControlInfo();
                var axislabelY = " ";
                if (!string.IsNullOrEmpty(td.AxisLabelY))
                    axislabelY = td.AxisLabelY;
                tc.ChannelId = td.Id; 
                tc.TraceId = td.Id; 
                tc.AxisLabelY = axislabelY;
                tc.DisplayText = string.IsNullOrEmpty(td.Name) ? td.ParameterId : td.Name;
                tc.Type = td.Type;
                tc.Data = td.Data;
                tc.Path = td.ParameterPath;
                SendInfoToHMI("AddChannelTrace", tc);

            }
        }

        /// <summary>
        /// Sends a two-element array whose first element is the channel id and whose second is the
        /// new keep-trace flag, so the receiving side must read them in that order.
        /// </summary>
        void iScopeConfiguration_KeepTraceChanged(object sender, KeepTraceChangedEventArgs e)
        {
            SendInfoToHMI("UpdateChannelOnKeepTraceChange", new object[2] { e.ChannelInfoData.Id, e.KeepTraceActive });
        }

        /// <summary>
        /// Only the trace id and the new data are filled; every other TraceControlInfo field keeps
        /// its default.
        /// </summary>
        void iScopeConfiguration_TraceDataUpdated(object sender, TraceDataUpdateEventArgs e)
        {
            SendInfoToHMI("UpdateTrace", new TraceControlInfo { TraceId = e.TraceId, Data = e.Data });
        }

        /// <summary>
        /// As with TraceImported, the cleared trace is the sender, and only its id is forwarded.
        /// </summary>
        void iScopeConfiguration_TraceDataPointsCleared(object sender, EventArgs e)
        {
            TraceData td = sender as TraceData;
            if (td != null)
                SendInfoToHMI("ClearDataPoints", td.Id);
        }

        #endregion

        #region "Parameter Selection Manager"

        /// <summary>
        /// The tree is rebuilt from the root device model on every call. Each dialog therefore sees
        /// the current parameter set, including RAM parameters that earlier RAM fallbacks added to
        /// the root model.
        /// </summary>
        public ParameterTreeInfo GetParameterList()
        {
            return GetParameterListFromDevice();


        }

        /// <summary>
        /// Starts with an empty root node and fills it recursively from the root device model.
        /// </summary>
        private ParameterTreeInfo GetParameterListFromDevice()
        {

            ParameterTreeInfo parameterList = new ParameterTreeInfo();
            LoadSupportedParameters(iDeviceParameterService.RootDeviceModel, parameterList);

            return parameterList;
        }

        /// <summary>
        /// Markers that are searched for with Contains in each '|'-separated segment of a parameter
        /// path. CFG#Main is tested before CFG because any segment that holds CFG#Main also holds
        /// CFG.
        /// </summary>
        const string CFG = "CFG";
        const string CFGMAIN = "CFG#Main";
        const string MDL = "MDL";
        const string PRM = "PRM";
        const char SPLITTER = '|';

        /// <summary>
        /// Builds the selection tree for one device and then recurses into its child devices. A
        /// single device node collects configuration nodes, and each configuration node holds the
        /// parameters whose path names it. Example: path "MDL#Drive|CFG#Motor|PRM#Speed" labels the
        /// device node "Drive", finds or creates configuration node "Motor" and adds the parameter
        /// under it. The first test that matches a segment wins, so a segment containing MDL
        /// anywhere is taken as the device label.
        /// </summary>
        private static void LoadSupportedParameters(ScopeGUI.Architecture.IDeviceModel iDeviceModel, ParameterTreeInfo parent)
        {

            parent.Label = iDeviceModel.DeviceLabel;
            // One node is shared by every parameter of this device. Each MDL segment relabels it,
            // so the last one seen names the node.
            ParameterTreeInfo deviceParameterNode = new ParameterTreeInfo();


            foreach (ChannelParameterInfo parameter in iDeviceModel.ActiveScopeSettings.Channels.ChannelParameters)
            {
                // A fresh node is made for each parameter. If no CFG segment comes before the PRM
                // segment, the parameter is attached to this node, which is never linked into the
                // tree.
                ParameterTreeInfo parameterParent = new ParameterTreeInfo();
                foreach (string path in parameter.Path.Split(SPLITTER))
                {

                    if (path.Contains(MDL))
                    {
                        // Drops the first four characters, the marker plus its separator;
                        // Substring throws if the segment is shorter than four characters.
                        deviceParameterNode.Label = path.Substring(4, path.Length - 4);
                    }
                    else if (path.Contains(CFGMAIN))
                    {
                        // The main configuration gets no node of its own; a later PRM segment
                        // attaches to whatever parameterParent already holds.
                        continue;

                    }
                    else if (path.Contains(CFG))
                    {
                        // Reuses an existing configuration node with the same label, so parameters
                        // of one configuration end up under one node.
                        parameterParent = AddConfig(deviceParameterNode, path.Substring(4, path.Length - 4));
                    }
                    else if (path.Contains(PRM))
                    {
                        // The label is caption 0, followed by " : " and caption 1 when caption 1
                        // is non-empty, and falls back to the parameter id when the result is
                        // empty. Example: captions "Speed" and "Ref" give "Speed : Ref".
                        string parameterLabel = parameter.ParameterCaption(0);
                        parameterLabel += string.IsNullOrEmpty(parameter.ParameterCaption(1)) ? "" : " : " + parameter.ParameterCaption(1);
                        parameterLabel = string.IsNullOrEmpty(parameterLabel) ? parameter.Id : parameterLabel;

                        // The parameter is skipped only when both captions and the id are empty.
                        if (!string.IsNullOrEmpty(parameterLabel))
                        {
                            
                            ParameterTreeInfo newParam = new ParameterTreeInfo(parameter.Id, parameterLabel);
                            // The tag carries the Path and DeviceName that the binding methods
                            // compare against, and every listed parameter starts enabled.
                            newParam.Tag = new ChannelParamControlInfo
                            {
                                Code = parameter.Id,
                                LongLabel = parameterLabel,
                                DeviceName = parameter.DeviceName,
                                Path = parameter.Path,
                                Enabled = true, 
                                Tooltip = Utility.GetToolTip(parameter)
                            };
                            parameterParent.AddChild(newParam);
                        }
                    }

                }
            }

            // The device node is attached only if at least one configuration node was created
            // under it, so a device whose paths never reach a CFG segment adds nothing at this
            // level.
            if (deviceParameterNode.ChildParameters != null && deviceParameterNode.ChildParameters.Count > 0)
                parent.AddChild(deviceParameterNode);

            // Each child device's node is attached to the parent before recursing, even if the
            // recursion leaves it empty.
            foreach (ScopeGUI.Architecture.IDeviceModel childDevice in iDeviceModel.DeviceModels)
            {
                ParameterTreeInfo parameterList = new ParameterTreeInfo(childDevice.Id, childDevice.DeviceLabel);
                parent.AddChild(parameterList);
                LoadSupportedParameters(childDevice, parameterList);
            }
        }

        /// <summary>
        /// Returns the existing child whose label equals configName exactly (case-sensitive), or
        /// appends and returns a new child. Example: two calls with "Motor" produce a single node,
        /// while "motor" would create a second one.
        /// </summary>
        private static ParameterTreeInfo AddConfig(ParameterTreeInfo deviceParameterNode, string configName)
        {
            if (deviceParameterNode.ChildParameters != null)
            {
                foreach (ParameterTreeInfo configInfo in deviceParameterNode.ChildParameters)
                {

                    if (configInfo.Label.Equals(configName))
                    {
                        return configInfo;
                    }

                }
            }

            ParameterTreeInfo config = new ParameterTreeInfo { Label = configName };
            deviceParameterNode.AddChild(config);

            return config;




        }


        #endregion


        /// <summary>
        /// Takes a snapshot, in slot order, of the parameters bound to slots, with only code, path
        /// and device filled in. The selection dialogs receive it as the existing selection. Null
        /// slots and slots without parameter info are skipped.
        /// </summary>
        public List<ParamControlInfo> GetSelectedParameters()
        {
            List<ParamControlInfo> selectedParameters = new List<ParamControlInfo>();

            foreach (ChannelInfo channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channel != null && channel.ChannelParamInfo != null)
                {
                    ParamControlInfo paramControlInfo = new ParamControlInfo
                   {
                       Code = channel.ChannelParamInfo.Id,
                       Path = channel.ChannelParamInfo.Path,
                       DeviceName = channel.ChannelParamInfo.DeviceName
                   };
                    selectedParameters.Add(paramControlInfo);
                }
            }

            return selectedParameters;
        }
        
        /// <summary>
        /// Re-reads the group pair for the active scope type.
        /// </summary>
        public void ResetChannelGroups()
        {
            InitiliazeCurrentGroup();
        }

        /// <summary>
        /// Looks up the parameters-manager element under the domain id, takes its DeviceParameters
        /// model and picks the fast or slow group pair according to ActiveScopeType. Nothing
        /// happens while kernel is null. If the model or the configuration is missing, the group
        /// fields keep their previous values.
        /// </summary>
        public void InitiliazeCurrentGroup()
        {
            if (kernel != null)
            {
                var domainId = kernel.DomainId;
                // Example: domain id "D1" gives the key
                // "D1#DEV#Drive#DeviceModule.CD.ParameterModel".
                var parameterManagerBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(domainId + "#" + ParameterManagerBrickPath);
                DeviceModel = parameterManagerBrick.GetModel("DeviceParameters");

                if (DeviceModel != null && iScopeConfiguration != null)
                {
                    bool isFastScope = (iScopeConfiguration.ActiveScopeType == ScopeType.Fast);
                    currentChannelGroup = DeviceModel.GetGroup(isFastScope ? @"FastCurrentChannelParameters" : @"SlowCurrentChannelParameters");
                    supportedChannelGroup = DeviceModel.GetGroup(isFastScope ? @"FastSupportedChannelParameters" : @"SlowSupportedChannelParameters");
                }
            }
        }

        /// <summary>
        /// This property has the same name as the enum. In expressions such as ScopeType ==
        /// ScopeType.Slow, the left side is this property and the right side is the enum member.
        /// </summary>
        private ScopeType ScopeType
        {
            get
            {
                return iScopeConfiguration.ActiveScopeType;
            }
        }

        /// <summary>
        /// Opens the multi-select dialog over the full parameter tree, passing the current
        /// selection, and returns the picked nodes. A null result means the dialog was not
        /// confirmed or gave no nodes; an empty list means it was confirmed without any usable
        /// entry.
        /// </summary>
        public IList<ChannelParamControlInfo> AddParameter(int maxPrameterAllowed)
        {
            //prepare input data
            var parameterList = GetParameterList();
            var existingParameter = GetSelectedParameters();

            IList<ChannelParamControlInfo> selectedParameters = null;
            // The fast-scope group ids are the defaults; the slow ids replace them below.
            string supportedGroupId = @"FastSupportedChannelParameters";
            string selectionGroupId = @"FastCurrentChannelParameters";
            ParameterSelectionDialogSettings settings = null;
            var isfastscope = iScopeConfiguration != null ? iScopeConfiguration.ActiveScopeType == ScopeType.Fast : false;

            using (SelectParameter select = new SelectParameter(parameterList,
                existingParameter, WidgetType.Channel, kernel))
            {
                select.MaxParameterAllowed = maxPrameterAllowed;
                if (ScopeType == ScopeType.Slow)
                {
                    supportedGroupId = @"SlowSupportedChannelParameters";
                    selectionGroupId = @"SlowCurrentChannelParameters";
                }
                settings = new ParameterSelectionDialogSettings(supportedGroupId, selectionGroupId, select.MaxParameterAllowed, false, false, false);

                

                // Slow scopes may also offer internal parameters. The RAM configuration is loaded
                // here only if InitiliazeCurrentGroup has already set DeviceModel.
                if (iScopeConfiguration.ActiveScopeType == ScopeType.Slow)
                {
                    if (DeviceModel != null)
                    {
                        ramConfiguration = DeviceModel.GetConfiguration(@"RAM");
                    }
                    settings.AllowInternalParameters = true;
                }

                // Entries are kept only when the dialog returns OK and SelectedNodes is non-null.
                // The typed foreach casts every node, so a node of another type throws
                // InvalidCastException, and null entries are dropped.
                if (select.ShowDialog(WidgetAction.Add, settings) == System.Windows.Forms.DialogResult.OK && select.SelectedNodes != null)
                {
                    selectedParameters = new List<ChannelParamControlInfo>(select.SelectedNodes.Count);
                    foreach (ChannelParamControlInfo selectedParameter in select.SelectedNodes)
                    {
                        if (selectedParameter != null)
                            selectedParameters.Add(selectedParameter);
                    }
                }
            }

            return selectedParameters;
        }

        /// <summary>
        /// Binds one parameter to the first free channel slot. It returns false when the same path
        /// and device are already bound or when no slot is free. Otherwise it fills the slot,
        /// resolves the parameter info, allocates traces, tells the HMI, reconfigures the scope,
        /// records the code in the current group and returns true.
        /// </summary>
        public bool AddParameter(ChannelParamControlInfo paramInfo)
        {
            if (paramInfo == null) throw new ArgumentNullException("paramInfo");
            int index = 0;

            // A parameter is identified by path and device together, so the same path on another
            // device may be bound again.
            foreach (ChannelInfo channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channel.ChannelParamInfo != null &&
                        channel.ChannelParamInfo.Path.Equals(paramInfo.Path) &&
                        channel.ChannelParamInfo.DeviceName.Equals(paramInfo.DeviceName))
                {
                    return false;
                }
            }


            // A slot is free when both DeviceName and ParameterPath are null or empty, which is
            // how RemoveParameter leaves it. index follows the slot position so that the
            // ChannelData at the same position is used. Example: with slots 0 and 1 taken, slot 2
            // is bound and ChannelLinkList[2] gets the traces.
            foreach (ChannelInfo channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (string.IsNullOrEmpty(channel.DeviceName) && string.IsNullOrEmpty(channel.ParameterPath))
                {
                    channel.DeviceName = paramInfo.DeviceName;
                    channel.ParameterPath = paramInfo.Path;
                    ScopeGUI.Architecture.IDeviceParameterService parameterService = servicesManager.GetService<IDeviceParameterService>();
                    ChannelParameterInfo channelParameterInfo = null;

                    // The parameter is first looked up in the root device model for the active
                    // scope type; the as-cast gives null for a result of any other type.
                    channelParameterInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(parameterService.RootDeviceModel, iScopeConfiguration.ActiveScopeType, paramInfo.DeviceName, paramInfo.Path) as ChannelParameterInfo;

                    // RAM fallback for slow scopes: it runs only when the model lookup failed and
                    // DeviceModel has been loaded.
                    if (channelParameterInfo == null && iScopeConfiguration.ActiveScopeType == ScopeType.Slow && DeviceModel != null)
                    {
                        ramConfiguration = DeviceModel.GetConfiguration(@"RAM");

                        // Finds the RAM parameter with the requested path and registers it in the
                        // slow supported and current groups. It builds the parameter's
                        // ChannelParameterInfo into the root model's channel list and records the
                        // path once in CurrentRamParameters. The break stops at the first match,
                        // and the lookup after the loop then finds the newly added info.
                        foreach (IParameter configParam in ramConfiguration.GetParameters())
                        {
                            if (configParam.Path.Equals(paramInfo.Path))
                            {
                                // These locals have the same names as the fields and hide them, so
                                // the fields are left unchanged.
                                ParametersManager.Valorizations.Groups.IGroup supportedChannelGroup = DeviceModel.GetGroup(@"SlowSupportedChannelParameters");
                                ParametersManager.Valorizations.Groups.IGroup currentChannelGroup = DeviceModel.GetGroup(@"SlowCurrentChannelParameters");

                                if (supportedChannelGroup != null)
                                    supportedChannelGroup.AddParameter(configParam, configParam.Id);

                                if(currentChannelGroup != null)
                                    currentChannelGroup.AddParameter(configParam, configParam.Id);

                                ScopeGUI.Architecture.ScopeModel.DeviceScopeAttributeMapping scopeAttributeMapping = servicesManager.GetService<ScopeGUI.Architecture.ScopeModel.DeviceScopeAttributeMapping>();
                                ChannelParameterInfo newChannelParameterInfo = Utility._GetParameterInfoFromModel<ChannelParameterInfo>(new ChannelParameterInfo(configParam.Id, configParam, scopeAttributeMapping), "DEV#Drive", configParam, scopeAttributeMapping);

                                if (newChannelParameterInfo != null)
                                    iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters.Add(newChannelParameterInfo);

                                // RemoveParameter and ModifyParameter check CurrentRamParameters
                                // later to undo these additions, and the Contains test keeps each
                                // path in it only once.
                                if (!iScopeConfiguration.ActiveScope.CurrentRamParameters.Contains(configParam.Path))
                                    iScopeConfiguration.ActiveScope.CurrentRamParameters.Add(configParam.Path);


                                break;
                            }


                        }
                        //get info from device model

                        channelParameterInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(parameterService.RootDeviceModel, iScopeConfiguration.ActiveScopeType, paramInfo.DeviceName, paramInfo.Path) as ChannelParameterInfo;
                    }

                    // The color and enabled state come from the caller's selection, not from the
                    // model.
                    channelParameterInfo.ChannelColor = paramInfo.Color;
                    channelParameterInfo.ChannelEnabled = paramInfo.Enabled;
                    channel.ChannelParamInfo = channelParameterInfo;

                    // Subscribed each time a parameter is bound. RemoveParameter and
                    // ModifyParameter unsubscribe with a new delegate for the same target and
                    // method, which C# treats as equal, so the earlier subscription is removed.
                    channelParameterInfo.UnitChanged += new EventHandler<UnitChangedEventArgs>(channelParamInfo_UnitChanged);

                    // Trace 1 becomes active and is bound to the parameter using a trace returned
                    // by GetFreeTrace. With keep-trace on, traces 2 to 4 each take one more free
                    // trace, so the channel holds four traces in all.
                    iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 1;      
                    iScopeConfiguration.ChannelLinkList[index].AddTraceData(1, channelParameterInfo, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);

                    if (iScopeConfiguration.Acquisition.KeepTrace)
                    {
                        iScopeConfiguration.ChannelLinkList[index].AddTraceData(2, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        iScopeConfiguration.ChannelLinkList[index].AddTraceData(3, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        iScopeConfiguration.ChannelLinkList[index].AddTraceData(4, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                    }

                    // The view message is built from the ChannelData just filled. The Y-axis label
                    // defaults to a single space, and the display text falls back to the parameter
                    // id when caption 0 is empty.
                    ChannelData channelData = iScopeConfiguration.ChannelLinkList[index];
                    TraceControlInfo traceinfo = new TraceControlInfo();
                    var axislabelY = " ";

                    if (!string.IsNullOrEmpty(channelData.ActiveTraceData.AxisLabelY))
                        axislabelY = channelData.ActiveTraceData.AxisLabelY;

                    var displaytext = channelData.ChannelParamInfo.ParameterCaption(0);

                    if (string.IsNullOrEmpty(displaytext)) displaytext = channelData.ChannelParamInfo.Id;
                    traceinfo.ChannelId = channelData.Id;
                    traceinfo.DisplayText = displaytext;
                    traceinfo.AxisLabelX = channelData.ActiveTraceData.AxisLabelX;
                    traceinfo.AxisLabelY = axislabelY;
                    traceinfo.Color = channelData.ChannelParamInfo.ChannelColor;
                    traceinfo.Enabled = channelData.ChannelParamInfo.ChannelEnabled;
                    traceinfo.DeviceName = channelData.ChannelParamInfo.DeviceName;
                    traceinfo.Path = channelData.ChannelParamInfo.Path;
                    traceinfo.TraceId = channelData.ActiveTraceData.Id;
                    traceinfo.Type = channelData.ActiveTraceData.Type;

                    traceinfo.Data = channelData.ActiveTraceData.Data;

                    SendInfoToHMI("AddChannel", traceinfo);

                    // The group update uses paramInfo.Code, and its result is ignored, so the
                    // return value reflects only the slot binding.
                    ConfigureScopeService();

                    AddParameterToGroup(paramInfo.Code);

                    return true;
                }
                // Reached only for occupied slots, which keeps index equal to the slot position.
                index++;
            }

            // No free slot was found, so nothing was changed.
            return false;

        }
        /// <summary>
        /// Fills only device, path and unit, so the message identifies the channel by device and
        /// path rather than by channel id.
        /// </summary>
        void channelParamInfo_UnitChanged(object sender, UnitChangedEventArgs e)
        {
            SendInfoToHMI("ParameterUnitChanged", new TraceControlInfo { DeviceName = e.DeviceName, Path = e.Path, Unit = e.Unit });
        }


        /// <summary>
        /// Opens the selection dialog limited to one pick, with the old code passed in the
        /// settings. It returns the picked node, or null when the dialog is cancelled, when the
        /// selection is not exactly one node, or when that node is not a ChannelParamControlInfo.
        /// </summary>
        public ChannelParamControlInfo ModifyParameter(ChannelParamControlInfo oldParameter)
        {
            if (oldParameter == null) throw new ArgumentNullException("oldParameter");

            ////prepare input data
            var parameterList = GetParameterList();
            var existingParameter = GetSelectedParameters();
            ChannelParamControlInfo newParamInfo = null;

            ParameterSelectionDialogSettings settings = null;

            string supportedGroupId = @"FastSupportedChannelParameters";
            string selectionGroupId = @"FastCurrentChannelParameters";

            using (SelectParameter select = new SelectParameter(parameterList,
                existingParameter, WidgetType.Channel, kernel))
            {
                select.MaxParameterAllowed = 1;
                if (ScopeType == ScopeType.Slow)
                {
                    supportedGroupId = @"SlowSupportedChannelParameters";
                    selectionGroupId = @"SlowCurrentChannelParameters";
                }

                settings = new ParameterSelectionDialogSettings(supportedGroupId, selectionGroupId, oldParameter.Code);
                // Slow scopes also allow internal parameters and turn on the bit-length limit on
                // the selection.
                if (iScopeConfiguration.ActiveScopeType == ScopeType.Slow)
                {
                    if (DeviceModel != null)
                    {
                        ramConfiguration = DeviceModel.GetConfiguration(@"RAM");
                    }
                    settings.AllowInternalParameters = true;
                    settings.SelectionLimitByBitLength = true;
                }

                if (select.ShowDialog(WidgetAction.Modify, settings) == System.Windows.Forms.DialogResult.OK && select.SelectedNodes != null && select.SelectedNodes.Count == 1)
                {

                    newParamInfo = select.SelectedNodes[0] as ChannelParamControlInfo;

                }
            }

            return newParamInfo;
        }

        /// <summary>
        /// Rebinds the slot that holds oldParamInfo to newParamInfo in place. It unsubscribes the
        /// old info and resolves the new one with the same RAM fallback as AddParameter. It undoes
        /// the old RAM registration if there is one, frees all of the slot's traces, takes fresh
        /// ones and sends the channel to the HMI again. Returns false when no slot holds the old
        /// path and device.
        /// </summary>
        public bool ModifyParameter(ChannelParamControlInfo oldParamInfo, ChannelParamControlInfo newParamInfo)
        {
            // ArgumentNullException is thrown when either argument is null.
            if (oldParamInfo == null | newParamInfo == null) throw new ArgumentNullException("oldParamInfo");

            int index = 0;


            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {

                // index advances on both branches, so it always equals the slot position in
                // ActiveScope.Channels and addresses the matching ChannelLinkList entry.
                if (channelInfo.ChannelParamInfo == null)
                    index++;
                else
                {

                    if (channelInfo.ChannelParamInfo.Path.Equals(oldParamInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(oldParamInfo.DeviceName))
                    {
                        // Unsubscribes before the slot's parameter info is replaced; the new info
                        // is subscribed further down.
                        channelInfo.ChannelParamInfo.UnitChanged -= new EventHandler<UnitChangedEventArgs>(channelParamInfo_UnitChanged);
                        channelInfo.DeviceName = newParamInfo.DeviceName;
                        channelInfo.ParameterPath = newParamInfo.Path;
                        ScopeGUI.Architecture.IDeviceParameterService parameterService = servicesManager.GetService<IDeviceParameterService>();
                        ChannelParameterInfo parameterInfo = null;

                        parameterInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(parameterService.RootDeviceModel, iScopeConfiguration.ActiveScopeType, newParamInfo.DeviceName, newParamInfo.Path) as ChannelParameterInfo;
                        // Unlike the fallback in AddParameter, this one removes the old code from
                        // the current group before the new RAM parameter goes in.
                        if (parameterInfo == null && iScopeConfiguration.ActiveScopeType == ScopeType.Slow && DeviceModel != null)
                        {
                            ramConfiguration = ramConfiguration = DeviceModel.GetConfiguration(@"RAM");


                            foreach (IParameter configParam in ramConfiguration.GetParameters())
                            {
                                if (configParam.Path.Equals(newParamInfo.Path))
                                {

                                    ParametersManager.Valorizations.Groups.IGroup supportedChannelGroup = DeviceModel.GetGroup(@"SlowSupportedChannelParameters");
                                    ParametersManager.Valorizations.Groups.IGroup currentChannelGroup = DeviceModel.GetGroup(@"SlowCurrentChannelParameters");

                                    if (supportedChannelGroup != null)
                                        supportedChannelGroup.AddParameter(configParam, configParam.Id);
                                    if (currentChannelGroup != null)
                                    {
                                        if (currentChannelGroup.GetParameter(oldParamInfo.Code) != null)
                                            currentChannelGroup.RemoveParameter(oldParamInfo.Code);
                                        currentChannelGroup.AddParameter(configParam, configParam.Id);
                                    }
                                    ScopeGUI.Architecture.ScopeModel.DeviceScopeAttributeMapping scopeAttributeMapping = servicesManager.GetService<ScopeGUI.Architecture.ScopeModel.DeviceScopeAttributeMapping>();
                                    ChannelParameterInfo newChannelParameterInfo = Utility._GetParameterInfoFromModel<ChannelParameterInfo>(new ChannelParameterInfo(configParam.Id, configParam, scopeAttributeMapping), "DEV#Drive", configParam, scopeAttributeMapping);
                                    if (newChannelParameterInfo != null)
                                        iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters.Add(newChannelParameterInfo);
                                    if (!iScopeConfiguration.ActiveScope.CurrentRamParameters.Contains(configParam.Path))
                                        iScopeConfiguration.ActiveScope.CurrentRamParameters.Add(configParam.Path);

                                    break;
                                }
                            }
                            //get info from device model

                            parameterInfo = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(parameterService.RootDeviceModel, iScopeConfiguration.ActiveScopeType, newParamInfo.DeviceName, newParamInfo.Path) as ChannelParameterInfo;
                        }else  if (parameterInfo != null && iScopeConfiguration.ActiveScopeType == ScopeType.Slow && DeviceModel != null)
                        {
                            // The new parameter is already known to the model on a slow scope, so
                            // its entry is copied from the supported group into the current group
                            // when the supported group has it.
                            ParametersManager.Valorizations.Groups.IGroup supportedChannelGroup = DeviceModel.GetGroup(@"SlowSupportedChannelParameters");
                            ParametersManager.Valorizations.Groups.IGroup currentChannelGroup = DeviceModel.GetGroup(@"SlowCurrentChannelParameters");
                            IParameter ramParameter =  supportedChannelGroup.GetParameter(newParamInfo.Code);
                            if (ramParameter != null)
                                currentChannelGroup.AddParameter(ramParameter, ramParameter.Id);
                        }
                       

                        // Runs for any scope type whenever the old path was registered as a RAM
                        // parameter. It removes the old code from both slow groups and from the
                        // root model's channel list, and drops the path from CurrentRamParameters,
                        // undoing what the RAM fallback added.
                        if (iScopeConfiguration.ActiveScope.CurrentRamParameters.Contains(oldParamInfo.Path))
                        {
                            ramConfiguration = DeviceModel.GetConfiguration(@"RAM");


                            foreach (IParameter configParam in ramConfiguration.GetParameters())
                            {
                                if (configParam.Path.Equals(oldParamInfo.Path))
                                {
                                    ParametersManager.Valorizations.Groups.IGroup supportedChannelGroup = DeviceModel.GetGroup(@"SlowSupportedChannelParameters");
                                    ParametersManager.Valorizations.Groups.IGroup currentChannelGroup = DeviceModel.GetGroup(@"SlowCurrentChannelParameters");

                                    if (supportedChannelGroup != null)
                                        supportedChannelGroup.RemoveParameter(oldParamInfo.Code);
                                    if (currentChannelGroup != null)
                                        currentChannelGroup.RemoveParameter(oldParamInfo.Code);



                                    foreach (IParameterInfo param in iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters)
                                    {
                                        // The loop stops right after Remove, so enumeration does
                                        // not continue over the changed list.
                                        if (param.Id.Equals(oldParamInfo.Code))
                                        {
                                            iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters.Remove(param);
                                            break;
                                        }
                                    }

                                    if (iScopeConfiguration.ActiveScope.CurrentRamParameters.Contains(oldParamInfo.Path))
                                        iScopeConfiguration.ActiveScope.CurrentRamParameters.Remove(oldParamInfo.Path);
                                    break;
                                }
                            }
                            
                                
                        }

                       
                        // Resubscribes on the new info and applies the caller's color and enabled
                        // state before the slot takes it.
                        parameterInfo.UnitChanged += new EventHandler<UnitChangedEventArgs>(channelParamInfo_UnitChanged);
                        parameterInfo.ChannelColor = newParamInfo.Color;
                        parameterInfo.ChannelEnabled = newParamInfo.Enabled;
                        channelInfo.ChannelParamInfo = parameterInfo;
                        // The view drops the old channel first. With ActiveTrace at 0, every trace
                        // of the slot is handed back through SetFreeTraceByName. Trace 1, plus
                        // traces 2 to 4 when keep-trace is on, are then taken again from
                        // GetFreeTrace.
                        SendInfoToHMI("RemoveChannel", new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id });
                        iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 0;
                        foreach (TraceData td in iScopeConfiguration.ChannelLinkList[index].Traces)
                        {
                            if (td != null)
                                iScopeConfiguration.SetFreeTraceByName(td.TraceId);
                        }
                        iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 1;
                        iScopeConfiguration.ChannelLinkList[index].AddTraceData(1, parameterInfo, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        if (iScopeConfiguration.Acquisition.KeepTrace)
                        {
                            iScopeConfiguration.ChannelLinkList[index].AddTraceData(2, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            iScopeConfiguration.ChannelLinkList[index].AddTraceData(3, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            iScopeConfiguration.ChannelLinkList[index].AddTraceData(4, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        }

                        // Builds the same message as AddParameter, with the same single-space
                        // label and id fallbacks.
                        TraceControlInfo traceinfo = new TraceControlInfo();
                        ChannelData channelData = iScopeConfiguration.ChannelLinkList[index];
                        var axislabelY = " ";

                        if (!string.IsNullOrEmpty(channelData.ActiveTraceData.AxisLabelY))
                            axislabelY = channelData.ActiveTraceData.AxisLabelY;

                        var displaytext = channelData.ChannelParamInfo.ParameterCaption(0);

                        if (string.IsNullOrEmpty(displaytext)) displaytext = channelData.ChannelParamInfo.Id;
                        traceinfo.ChannelId = channelData.Id;
                        traceinfo.DisplayText = displaytext;
                        traceinfo.AxisLabelX = channelData.ActiveTraceData.AxisLabelX;
                        traceinfo.AxisLabelY = axislabelY;
                        traceinfo.Color = channelData.ChannelParamInfo.ChannelColor;
                        traceinfo.Enabled = channelData.ChannelParamInfo.ChannelEnabled;
                        traceinfo.DeviceName = channelData.ChannelParamInfo.DeviceName;
                        traceinfo.Path = channelData.ChannelParamInfo.Path;
                        traceinfo.TraceId = channelData.ActiveTraceData.Id;
                        traceinfo.Type = channelData.ActiveTraceData.Type;

                        traceinfo.Data = channelData.ActiveTraceData.Data;
                        SendInfoToHMI("AddChannel", traceinfo);
                        ConfigureScopeService();

                        // The new code is added to the current group only if removing the old code
                        // reports success.
                        ModifyParameterInGroup(oldParamInfo.Code, newParamInfo.Code);

                        return true;
                    }
                    index++;
                }
            }

            return false;

        }

        /// <summary>
        /// Unbinds the slot that holds paramInfo's path and device. It clears the slot so that
        /// AddParameter treats it as free, tells the HMI, frees the slot's traces, reconfigures the
        /// scope and removes the code from the current group. On slow scopes a RAM parameter is
        /// also removed from the root model, the supported group and CurrentRamParameters. Returns
        /// false when no slot matches.
        /// </summary>
        public bool RemoveParameter(ChannelParamControlInfo paramInfo)
        {
            if (paramInfo == null) throw new ArgumentNullException("paramInfo");
            int index = 0;


            foreach (ChannelInfo channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channel.ChannelParamInfo == null)
                    index ++;
                else
                {
                    if (channel.ChannelParamInfo.Path.Equals(paramInfo.Path) && channel.ChannelParamInfo.DeviceName.Equals(paramInfo.DeviceName))
                    {
                        channel.ChannelParamInfo.UnitChanged -= new EventHandler<UnitChangedEventArgs>(channelParamInfo_UnitChanged);
                        // Empty strings mark the slot as free for AddParameter and leave it out of
                        // GetChannelCount.
                        channel.DeviceName = string.Empty;
                        channel.ParameterPath = string.Empty;
                        channel.ChannelParamInfo = null;
                        SendInfoToHMI("RemoveChannel", new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id }); 
                        iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 0;

                        // Every trace of this channel that shares the path of trace 0 is cleared
                        // and freed. That includes the keep-trace copies.
                        if (iScopeConfiguration.ChannelLinkList[index].Traces[0] != null)
                        {
                            // Example: trace 0 has path P. A trace in TraceDataList that also has
                            // path P but belongs to another channel is left alone, because
                            // ChannelHasTrace compares by reference.
                            string traceParamPath = iScopeConfiguration.ChannelLinkList[index].Traces[0].ParameterPath;
                           
                            foreach (var tr in iScopeConfiguration.TraceDataList)
                            {
                               if (tr.ParameterPath.Equals(traceParamPath) && ChannelHasTrace(iScopeConfiguration.ChannelLinkList[index], tr))
                                {
                                    tr.ClearDataPoints();
                                    iScopeConfiguration.SetFreeTraceByName(tr.TraceId);
                                }
                            }
                           
                        }
                        ConfigureScopeService();

                        RemoveParameterFromGroup(paramInfo.Code);
                        // The RAM cleanup runs only for paths that a RAM fallback recorded in
                        // CurrentRamParameters. It uses the supportedChannelGroup field, which the
                        // RemoveParameterFromGroup call just above loads if it was still null.
                        if (iScopeConfiguration.ActiveScopeType == ScopeType.Slow)
                        {
                            if (iScopeConfiguration.ActiveScope.CurrentRamParameters.Contains(paramInfo.Path))
                            {
                                foreach (IParameterInfo param in iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters)
                                {
                                    if (param.Id.Equals(paramInfo.Code))
                                    {
                                        iDeviceParameterService.RootDeviceModel.ActiveScopeSettings.Channels.ChannelParameters.Remove(param);
                                        break;
                                    }
                                }
                            
                                supportedChannelGroup.RemoveParameter(paramInfo.Code);
                                iScopeConfiguration.ActiveScope.CurrentRamParameters.Remove(paramInfo.Path);
                            }
                        }
                        return true;
                    }
                    index++;
                }
            }

            return false;

        }

        /// <summary>
        /// Sends a selection message for every linked channel bound to the path and device; the
        /// loop does not stop at the first match.
        /// </summary>
        public void ChangeTraceSelection(string path, string deviceName, bool isSelected)
        {
            foreach (ChannelData channel in iScopeConfiguration.ChannelLinkList)
            {
                if (channel.ChannelParamInfo != null &&
                    channel.ChannelParamInfo.Path.Equals(path) && channel.ChannelParamInfo.DeviceName.Equals(deviceName))
                {
                    SendInfoToHMI("ChangeTraceSelection", new TraceControlInfo { ChannelId = channel.Id,Selected = isSelected});
                }
            }
        }

        /// <summary>
        /// Fast scopes derive the duration from the bound channels; slow scopes return the stored
        /// Duration.
        /// </summary>
        public double GetSamplingDuration()
        {
            if (iScopeConfiguration.ActiveScope.ScopeType == ScopeType.Fast)
            {
                return GetFastScopeSamplingDuration();
            }
            else
            {
                return iScopeConfiguration.ActiveScope.Sampling.Duration;
            }
        }
        
        /// <summary>
        /// Each bound channel counts once, and once more when its Value attribute has one of the
        /// listed 32-bit integer, enum, mixed or register types. The result is (4 / count) × (rate
        /// / 1000). Example: three channels, one of them 32-bit, give count 4, and with rate 2000
        /// the result is 1 × 2 = 2.
        /// </summary>
        public double GetFastScopeSamplingDuration()
        {
            double samplingDuration = 0;
            int numberOfParameters = 0;

            // Count number of parameters
            foreach (var channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channel.ChannelParamInfo != null)
                {
                    numberOfParameters += 1;
                    var parameter = channel.ChannelParamInfo.Parameter;
                    if (parameter != null)
                    {
                        var valueAttribute = parameter.GetAttribute("Value");
                        if (valueAttribute != null)
                        {
                            var dataType = valueAttribute.DataType;
                            if (dataType != null)
                            {
                                
                                // Any other type, as well as a missing parameter, attribute or
                                // data type, leaves the channel at a weight of one.
                                if ( dataType is UInt32Type ||
                                     dataType is Int32Type ||
                                     dataType is EnumType<uint> ||
                                     dataType is EnumType<int> ||
                                     dataType is MixedType<uint> ||
                                     dataType is MixedType<int> ||
                                     dataType is RegisterDataTypeTemplate<uint> ||
                                     dataType is RegisterDataTypeTemplate<int>
                                   )
                                {
                                    numberOfParameters += 1;
                                }
                            }
                        }
                    }
                }
            }

            // Guards the division, so with no bound channels the method returns 0.
            if (numberOfParameters > 0)
            {
                double samplingRate = iScopeConfiguration.ActiveScope.Sampling.Rate;
                samplingDuration = (4.0 / numberOfParameters) * (samplingRate / 1000);
            }

            return samplingDuration;
        }

        /// <summary>
        /// While Loading is set, the value goes to PersistedDuration instead of Duration. In either
        /// case the HMI sampling and the trigger trace descriptions are then refreshed from the
        /// live Duration and Rate.
        /// </summary>
        public void SetSamplingDuration(double selectedDuration)
        {
            if (Loading) iScopeConfiguration.ActiveScope.Sampling.PersistedDuration = selectedDuration; 
            else  iScopeConfiguration.ActiveScope.Sampling.Duration = selectedDuration;

            SetTraceSampling();
            SetTraceConfigDescription();
        }
        public string PresetRate
        {
            get
            {
                return iScopeConfiguration.ActiveScope.Sampling.PresetRate;
            }
        }

        public double GetSamplingRate()
        {
            return iScopeConfiguration.ActiveScope.Sampling.Rate;
        }

        /// <summary>
        /// Same pattern as SetSamplingDuration, with ConfigureScopeService called afterwards as
        /// well.
        /// </summary>
        public void SetSamplingRate(double selectedSamplingRate)
        {
            if (Loading) iScopeConfiguration.ActiveScope.Sampling.PersistedRate = selectedSamplingRate;
            else iScopeConfiguration.ActiveScope.Sampling.Rate = selectedSamplingRate;
            SetTraceSampling();            
            SetTraceConfigDescription();
            ConfigureScopeService();
        }

        /// <summary>
        /// Writes "Duration$Rate" into each trigger trace; for example, duration 500 and rate 2
        /// give "500$2". string.Format uses the current culture for doubles. ConfigureScopeService
        /// runs once for each trigger trace found and not at all when there is none.
        /// </summary>
        private void SetTraceConfigDescription()
        {
            foreach (var trace in iScopeConfiguration.TraceDataList)
            {
                if (trace != null && trace.Type == TraceType.Trigger)
                {
                    trace.ConfigDescription = string.Format("{0}${1}",
                        iScopeConfiguration.ActiveScope.Sampling.Duration,
                        iScopeConfiguration.ActiveScope.Sampling.Rate);
                    ConfigureScopeService();
                }
            }
        }

        /// <summary>
        /// A duration of -1 is replaced by 50 × Rate, and the value is then divided by 1000. Fast
        /// scopes send only that value. Slow scopes send a window width of (Rate / 1000) ×
        /// windowPoints together with a trigger width, which equals the window width when the
        /// duration is -1 and Duration / 1000 otherwise. Example: rate 200, duration -1 and 180
        /// window points give 10 on a fast scope, or window 36 and trigger 36 on a slow one.
        /// </summary>
        private void SetTraceSampling()
        {
            double samplingDuration = 0;

            if (iScopeConfiguration.ActiveScope.Sampling.Duration == -1)
                samplingDuration = (50 * iScopeConfiguration.ActiveScope.Sampling.Rate);
            else
                samplingDuration = iScopeConfiguration.ActiveScope.Sampling.Duration;

            samplingDuration /= 1000;

            if (iScopeConfiguration.ActiveScopeType == ScopeType.Fast)
            {
                SendInfoToHMI("SetTraceSampling", samplingDuration);
            }
            else
            {
                double windowWidth = (iScopeConfiguration.ActiveScope.Sampling.Rate / 1000) * windowPoints;
                double triggerWidth;

                if (iScopeConfiguration.ActiveScope.Sampling.Duration == -1)
                    triggerWidth = windowWidth;
                else
                    triggerWidth = iScopeConfiguration.ActiveScope.Sampling.Duration / 1000;

                SendInfoToHMI("SetTraceSamplingWindow", new object[] { windowWidth, triggerWidth });
            }
        }

        /// <summary>
        /// Stores the preset and reconfigures the scope; the HMI sampling is not refreshed here.
        /// </summary>
        public void SetSamplingLevel(string selectedSamplingLevel)
        {
            iScopeConfiguration.ActiveScope.Sampling.PresetRate = selectedSamplingLevel;
            ConfigureScopeService();
        }

        /// <summary>
        /// Returns early when the mode is unchanged, so the view gets no repeated message; the
        /// message is sent through SendInfoToHMIAsync.
        /// </summary>
        public void SetTraceDisplayMode(TraceDisplayType selectedDisplayMode)
        {
            if (iScopeConfiguration.ActiveDisplayType == selectedDisplayMode)
                return;
            
            iScopeConfiguration.ActiveDisplayType = selectedDisplayMode;
            SendInfoToHMIAsync("SetTraceDisplayType", selectedDisplayMode);
        }


        /// <summary>
        /// Sets the color on the first matching slot and, if it is bound, on the ChannelData at the
        /// same position, then sends ChangeTraceColor with that ChannelData's id. index counts
        /// every slot, empty ones included, so the positions line up.
        /// </summary>
        public void SetChannelColor(ChannelParamControlInfo controlInfo)
        {
            int index = 0;

            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo != null &&
                    channelInfo.ChannelParamInfo.Path.Equals(controlInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(controlInfo.DeviceName))
                {
                    channelInfo.ChannelParamInfo.ChannelColor = controlInfo.Color;

                    if (iScopeConfiguration.ChannelLinkList[index].ChannelParamInfo != null)
                        iScopeConfiguration.ChannelLinkList[index].ChannelParamInfo.ChannelColor = controlInfo.Color;

                    SendInfoToHMI("ChangeTraceColor", new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id, Color = controlInfo.Color });
                    break;
                }
                index++;
            }
        }


        /// <summary>
        /// Follows the same matching and index rules as SetChannelColor, but sets the inverted-Y
        /// flag and sends InvertYAxis.
        /// </summary>
        public void InvertChannelYAxis(ChannelParamControlInfo controlInfo)
        {
            int index = 0;

            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo != null &&
                    channelInfo.ChannelParamInfo.Path.Equals(controlInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(controlInfo.DeviceName))
                {
                    channelInfo.ChannelParamInfo.InvertYaxis = controlInfo.YAxisInverted;
                    iScopeConfiguration.ChannelLinkList[index].ChannelParamInfo.InvertYaxis = controlInfo.YAxisInverted;

                    SendInfoToHMI("InvertYAxis", new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id, YAxisInverted = controlInfo.YAxisInverted});
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Sets the dialog resources for kernel, then shows a modal error box with a single OK
        /// button and the cyclic-error text.
        /// </summary>
        public void ShowCyclicError()
        {
            DialogService.SetResource(kernel);
            List<string> errorMessage = new List<string>();
            errorMessage.Add(Resources.Error_CyclicError);
            DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.IcoError, DD.FM.MsgStyle.Modal, DD.FM.MsgBt.Ok, Resources.Message_Title_Error), kernel, errorMessage);
        }

        /// <summary>
        /// For a channel that is not a parent, first finds the slot whose path equals
        /// ParentChannelId on the same device and takes the linked ChannelData id as the reference;
        /// for a parent channel the reference stays empty. It then sends ApplyScaling for the
        /// channel's own slot as a two-element array: the TraceControlInfo holding the scaling
        /// info, followed by the reference id.
        /// </summary>
        public void ApplyManualScaling(ChannelScalingInfo scallingInfo)
        {
            int index = 0;
            string viewTraceRefId = string.Empty;

            if (!scallingInfo.IsParentChannel)
            {
                foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
                {
                    if (channelInfo.ChannelParamInfo != null && channelInfo.ChannelParamInfo.Path.Equals(scallingInfo.ParentChannelId) && channelInfo.ChannelParamInfo.DeviceName.Equals(scallingInfo.ChannelParamControlInfo.DeviceName))
                    {
                        viewTraceRefId = iScopeConfiguration.ChannelLinkList[index].Id; //Parent channel id to be send to the HMI
                        break;
                    }
                    index++;
                }
            }

            // index is reset because the second search walks the slots again from the start.
            index = 0;
            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo != null &&
                    channelInfo.ChannelParamInfo.Path.Equals(scallingInfo.ChannelParamControlInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(scallingInfo.ChannelParamControlInfo.DeviceName))
                {

                    SendInfoToHMI("ApplyScaling", new object[] { new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id, ChannelScalingInfo = scallingInfo }, viewTraceRefId });
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Follows the same matching and index rules as SetChannelColor, but updates the enabled
        /// flag on both objects and sends ShowTrace.
        /// </summary>
        public void SetChannelEnable(ChannelParamControlInfo controlInfo)
        {
            int index = 0;

            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo != null &&
                    channelInfo.ChannelParamInfo.Path.Equals(controlInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(controlInfo.DeviceName))
                {
                    channelInfo.ChannelParamInfo.ChannelEnabled = controlInfo.Enabled;
                    iScopeConfiguration.ChannelLinkList[index].ChannelParamInfo.ChannelEnabled = controlInfo.Enabled;

                    SendInfoToHMI("ShowTrace", new TraceControlInfo { ChannelId = iScopeConfiguration.ChannelLinkList[index].Id, Enabled = controlInfo.Enabled });
                    break;
                }
                index++;
            }
        }

        /// <summary>
        /// Returns a new ChannelParamControlInfo copied from the first bound slot with this path
        /// and device, or null when there is none.
        /// </summary>
        public ChannelParamControlInfo GetParameter(string path,string deviceName)
        {
            foreach (ChannelInfo channel in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channel.ChannelParamInfo != null &&
                    channel.ChannelParamInfo.Path.Equals(path) &&
                    channel.ChannelParamInfo.DeviceName.Equals(deviceName))
                {
                    return new ChannelParamControlInfo { 
                        Code = channel.ChannelParamInfo.Id,
                        LongLabel = channel.ChannelParamInfo.LongLabel, 
                        DeviceName = channel.ChannelParamInfo.DeviceName,
                        Path = channel.ChannelParamInfo.Path
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the comment on the active trace of the first linked channel bound to the
        /// parameter's path and device; if nothing matches, nothing changes.
        /// </summary>
        public void AddComment(ChannelParameterInfo parameter, string comment)
        {
            foreach (ChannelData channel in iScopeConfiguration.ChannelLinkList)
            {
                if (channel.ChannelParamInfo != null &&
                    channel.ChannelParamInfo.Path.Equals(parameter.Path) &&
                    channel.ChannelParamInfo.DeviceName.Equals(parameter.DeviceName))
                {
                    channel.ActiveTraceData.Comments = comment;
                    break;
                }
            }
        }

		/// <summary>
		/// Sets the comment on the first trace whose Id equals traceId.
		/// </summary>
		public void AddComment(string traceId, string comment)
		{
			foreach (TraceData trace in iScopeConfiguration.TraceDataList)
			{
				if (trace.Id.Equals(traceId))
				{
					trace.Comments = comment;
					break;
				}
			}
		}


        /// <summary>
        /// Returns the active trace of the first linked channel bound to the path and device, or
        /// null.
        /// </summary>
        public TraceData GetTraceData(string path, string deviceName)
        {
            foreach (ChannelData channel in iScopeConfiguration.ChannelLinkList)
            {
                if (channel != null && channel.ChannelParamInfo != null && 
                        channel.ChannelParamInfo.Path.Equals(path) && 
                        channel.ChannelParamInfo.DeviceName.Equals(deviceName))
                {
                    return channel.ActiveTraceData;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the traces of every slot bound to the given channel's path and device. Trace 1
        /// is always considered and traces 2 to 4 only with keep-trace; each is added only if the
        /// TraceDataList entry at the slot's position is not a trigger trace. ActiveTrace is set to
        /// 1 either way, and ConfigureScopeService runs once per match.
        /// </summary>
        public void AddChannelInfoToTrace(ChannelInfo channel)
        {
            int index = 0;

            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo == null)
                    index++;
                else
                {
                    if (channelInfo.ChannelParamInfo.Path.Equals(channel.ChannelParamInfo.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(channel.ChannelParamInfo.DeviceName))
                    {
                        iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 1;
                        // TraceDataList is indexed by the slot position here, so the check reads
                        // whichever trace sits at that position in the configuration's list.
                        if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                        {
                            iScopeConfiguration.ChannelLinkList[index].AddTraceData(1, channelInfo.ChannelParamInfo, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        }

                        if (iScopeConfiguration.Acquisition.KeepTrace)
                        {
                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(2, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }

                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(3, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }

                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(4, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }
                        }

                        ConfigureScopeService();
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Same as the ChannelInfo overload, then also sends AddChannel, taking color and enabled
        /// from the argument rather than from the bound parameter info.
        /// </summary>
        public void AddChannelInfoToTrace(ChannelParamControlInfo channel)
        {
            int index = 0;

            foreach (ChannelInfo channelInfo in iScopeConfiguration.ActiveScope.Channels)
            {
                if (channelInfo.ChannelParamInfo == null)
                    index++;
                else
                {
                    if (channelInfo.ChannelParamInfo.Path.Equals(channel.Path) && channelInfo.ChannelParamInfo.DeviceName.Equals(channel.DeviceName))
                    {
                        iScopeConfiguration.ChannelLinkList[index].ActiveTrace = 1;
                        if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                        {
                            iScopeConfiguration.ChannelLinkList[index].AddTraceData(1, channelInfo.ChannelParamInfo, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                        }

                        if (iScopeConfiguration.Acquisition.KeepTrace)
                        {
                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(2, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }

                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(3, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }

                            if (iScopeConfiguration.TraceDataList[index].Type != TraceType.Trigger)
                            {
                                iScopeConfiguration.ChannelLinkList[index].AddTraceData(4, iScopeConfiguration.GetFreeTrace(), iScopeConfiguration);
                            }
                        }

                        ChannelData channelData = iScopeConfiguration.ChannelLinkList[index];
                        TraceControlInfo traceinfo = new TraceControlInfo();
                        var axislabelY = " ";

                        if (!string.IsNullOrEmpty(channelData.ActiveTraceData.AxisLabelY))
                            axislabelY = channelData.ActiveTraceData.AxisLabelY;

                        var displaytext = channelData.ChannelParamInfo.ParameterCaption(0);

                        if (string.IsNullOrEmpty(displaytext)) displaytext = channelData.ChannelParamInfo.Id;
                        traceinfo.ChannelId = channelData.Id;
                        traceinfo.DisplayText = displaytext;
                        traceinfo.AxisLabelX = channelData.ActiveTraceData.AxisLabelX;
                        traceinfo.AxisLabelY = axislabelY;
                        traceinfo.Color = channel.Color;
                        traceinfo.Enabled = channel.Enabled;
                        traceinfo.DeviceName = channelData.ChannelParamInfo.DeviceName;
                        traceinfo.Path = channelData.ChannelParamInfo.Path;
                        traceinfo.TraceId = channelData.ActiveTraceData.Id;
                        traceinfo.Type = channelData.ActiveTraceData.Type;

                        traceinfo.Data = channelData.ActiveTraceData.Data;

                        SendInfoToHMI("AddChannel", traceinfo);

                        ConfigureScopeService();
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Finds the active trace for the path and device and shows the AddTraceComment dialog with
        /// the trace's current comment. The new text is stored only when the first element of the
        /// first result array is "OK". Returns true whenever the trace exists, whatever the dialog
        /// did, and false otherwise. Example: result [["OK", "note"]] sets the comment to "note".
        /// </summary>
        internal bool AddComment(TraceControlInfo traceControlInfo)
        {
            TraceData tr = GetTraceData(traceControlInfo.Path, traceControlInfo.DeviceName);
			
            if (tr != null)
            {

                var dialogResult = DialogService.ShowDialog("AddTraceComment", kernel, new object[] { tr.Comments });

                // A null result means the dialog panel is not defined: an error box names the
                // panel, and the call still counts as handled.
                if (dialogResult == null)
                {
                    DialogService.SetResource(kernel);
                    List<string> errorMessage = new List<string>();
                    errorMessage.Add(String.Format(Resources.Exception_DialogPanelNotDefined, "AddTraceComment"));
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.IcoError, DD.FM.MsgStyle.Modal, DD.FM.MsgBt.Ok, Resources.Message_Title_Error), kernel, errorMessage);
                    return true;
                }

                var result = dialogResult[0] as object[];
                if (result == null) return true;

                if (result.Length == 0) { return true; }

                var response = result[0] as string;

                if (response != null && response == "OK")
                {
                    // The as-cast gives null when element 1 is not a string, and that null becomes
                    // the comment.
                    tr.Comments = result[1] as string;
                }

                return true;
            }

            return false;
        }


		/// <summary>
		/// Same flow as AddComment(TraceControlInfo), but the trace is found by id through the
		/// scope configuration and nothing is returned.
		/// </summary>
		internal void AddCommentTrace(string traceId)
		{
			TraceData tr = iScopeConfiguration.GetTraceData(traceId);
			if (tr != null)
			{

				var dialogResult = DialogService.ShowDialog("AddTraceComment", kernel, new object[] { tr.Comments });

				if (dialogResult == null)
				{
					DialogService.SetResource(kernel);
					List<string> errorMessage = new List<string>();
					errorMessage.Add(String.Format(Resources.Exception_DialogPanelNotDefined, "AddTraceComment"));
					DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.IcoError, DD.FM.MsgStyle.Modal, DD.FM.MsgBt.Ok, Resources.Message_Title_Error), kernel, errorMessage);
					return;
				}

				var result = dialogResult[0] as object[];

				if (result == null)
				{
					return;
				}

				if (result.Length == 0)
				{
					return;
				}

				var response = result[0] as string;

				if (response != null && response.Equals("OK"))
				{
					tr.Comments = result[1] as string;
				}



			}
		}
		#region Private Methods

		#region Group Methodsaddcha
		/// <summary>
		/// Loads the groups if they are missing, then adds the supported group's parameter with
		/// this id to the current group. Returns false when either group is unavailable, and
		/// otherwise returns what the current group's AddParameter reports.
		/// </summary>
		private bool AddParameterToGroup(string paramId)
        {
            bool isParameterAdded = false;
            if (supportedChannelGroup == null || currentChannelGroup == null)
                InitiliazeCurrentGroup();

            if (supportedChannelGroup != null && currentChannelGroup != null)
            {
                IParameter parameter = supportedChannelGroup.GetParameter(paramId);
                isParameterAdded = currentChannelGroup.AddParameter(parameter, paramId);
            }

            return isParameterAdded;
        }



        /// <summary>
        /// Loads the groups if they are missing. It needs only the current group, and returns false
        /// when that group is unavailable.
        /// </summary>
        private bool RemoveParameterFromGroup(string paramId)
        {
            bool isParameterRemoved = false;
            if (supportedChannelGroup == null || currentChannelGroup == null)
                InitiliazeCurrentGroup();

            if (currentChannelGroup != null)
                isParameterRemoved = currentChannelGroup.RemoveParameter(paramId);

            return isParameterRemoved;
        }



        /// <summary>
        /// The new id is added only when the removal of the old id reports true; otherwise nothing
        /// is added and false is returned.
        /// </summary>
        private bool ModifyParameterInGroup(string oldparamId, string newparamId)
        {
            bool isSuccess = false;
            if (supportedChannelGroup == null || currentChannelGroup == null)
                InitiliazeCurrentGroup();

            if (RemoveParameterFromGroup(oldparamId))
                isSuccess = AddParameterToGroup(newparamId);

            return isSuccess;
        }
        #endregion

        /// <summary>
        /// Removes the Existing channels
        /// </summary>
        /// <param name="scopeChannelList"></param>
        public void RemoveExistingChannels(List<ChannelInfo> scopeChannelList)
        {
            // Only bound channels are passed on. RemoveParameter matches each one by path and
            // device, so an entry that is not bound in the active scope is skipped and nothing
            // changes for it.
            foreach (ChannelInfo channel in scopeChannelList)
            
            {
                if(channel.ChannelParamInfo!=null)
                {
                    ChannelParamControlInfo channelInfo = ConvertToChannelParamControlInfo(channel);
                    RemoveParameter(channelInfo);
                }
            }
        }
        /// <summary>
        /// Creates the instance of ChannelParameterControlInfo from channelInfo
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        private ChannelParamControlInfo ConvertToChannelParamControlInfo(ChannelInfo channel)
        {
            return new ChannelParamControlInfo() { DeviceName = channel.ChannelParamInfo.DeviceName, Code = channel.ChannelParamInfo.Id, Path = channel.ChannelParamInfo.Path, LongLabel=channel.ChannelParamInfo.LongLabel};
        }

        /// <summary>
        /// Checks identity, not value equality, so a trace with equal fields but a different
        /// instance does not match; null entries in the channel's Traces are skipped.
        /// </summary>
        private static bool ChannelHasTrace(ChannelData channel, TraceData trace)
        {
            foreach (TraceData td in channel.Traces)
            {
                if (td != null && ReferenceEquals(td, trace))
                    return true;
            }
            return false;
        }


		#endregion

    }
}
