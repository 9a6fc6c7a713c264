/*
 * Drives the scope screen by wiring the device parameter service, the shared scope configuration
 * and five child controllers (channel, trigger, settings, capture data and trace), and by turning
 * user commands into model changes plus messages sent to the HMI through SendInfoToHMI or
 * SendInfoToHMIAsync. Importing a configuration reads an XML file and checks its DtmId against the
 * current device set. It then resets each scope and fills its sampling, settings, capture, channel
 * and trigger data, before restoring user preferences and clearing all traces. Export, image and
 * FFT commands go through dialogs and report their outcome in message boxes. Most user-started
 * changes first call ValidateModification so that pending parameter edits can be confirmed or
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ScopeCommon;

using System.Globalization;
using System.Collections.ObjectModel;

using KernelInterfaces.Techno;

using ParametersManager.Services;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Descriptors.DataTypes;

using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;

using ScopeGUI.IView;
using ScopeGUI.Services;
using ScopeGUI.ScopeData;
using ScopeGUI.Properties;

using GUILibraryInterfaces.DialogBox;

namespace ScopeGUI.Controller
{
    /// <summary>
    /// Controller for an IScopeView. The base controller supplies kernel, scopeGUIBrick,
    /// funcModelId, Loading and the HMI messaging methods used throughout this class.
    /// </summary>
    public class ScopeController : Controller<IScopeView>
    {
        /// <summary>
        /// Provides device capabilities, the root device model and the active scope selection. Its
        /// OnChanged event is subscribed in the constructor and leads to stray-channel cleanup and
        /// an HMI reload.
        /// </summary>
        private readonly IDeviceParameterService iDeviceParameterService;
        /// <summary>
        /// Shared scope model holding the slow and fast scope data, channel links, trace list and
        /// active scope type. Import, export and trace handlers all read or write it.
        /// </summary>
        private readonly IScopeConfiguration scopeConfiguration;

        /// <summary>
        /// Panel visibility and width restored from the last opened configuration file.
        /// OpenScopeConfiguration(string) replaces it as a whole. Saving builds a fresh
        /// UserPreference from the function states instead of reading this field.
        /// </summary>
        private UserPreference userPreferenceData;

        /// <summary>
        /// Absolute schema path, built once in the constructor by joining the kernel's absolute
        /// data path with _ScopeConfigSchemaPath.
        /// </summary>
        private readonly string scopeConfigurationFileSchemaPath;
        /// <summary>
        /// Relative path that Path.Combine appends to the kernel data directory.
        /// </summary>
        private const string _ScopeConfigSchemaPath = @".\Schemas\DtmFmk\DeviceDomain\ScopeGUI\ScopeConfig.xsd";

        /// <summary>
        /// Used by GetControlType to list the possible enum values and the display value of setting
        /// parameters.
        /// </summary>
        private ScopeParameterManagerService parameterManagerService;

        /// <summary>
        /// Local copy of the active scope type. The SelectedScopeType getter resynchronises it from
        /// scopeConfiguration, and ResetScope writes it directly without the setter's change check.
        /// </summary>
        private ScopeType selectedScopeType;

        /// <summary>
        /// Starts as UserDataModification, so ValidateModification asks the parameters manager
        /// service about pending edits unless something sets NoModification.
        /// </summary>
        private TypeOfDatasetChange _typeOfDataChanged = TypeOfDatasetChange.UserDataModification;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeController"/> class.
        /// </summary>
        /// <param name="scopeGUIBrick">The scope GUI brick.</param>
        /// <param name="servicesManager">The services manager.</param>
        /// <exception cref="System.ArgumentNullException">The exception denoting the case where:
        /// - Any of the constructor aguments is null.</exception>
        public ScopeController(ScopeGUIBrick scopeGUIBrick, ServiceManager servicesManager)
            : base(servicesManager)
        {
            // Only the brick is checked here. servicesManager goes to the base constructor first
            // and is then used for every service lookup below.
            if (scopeGUIBrick == null)
            {
                throw new ArgumentNullException(Properties.Resources.Exception_NullArgs);
            }

            this.scopeGUIBrick = scopeGUIBrick;
            // Function model id used by every ChangeFunctionState and GetFunctionState call in
            // this class. It is formed by appending "Functions" to the brick id of the devices
            // tree parameters manager port.
            this.funcModelId = scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions";
            // The kernel is set before the child controllers are created because each of them is
            // handed this same kernel through SetKernel right after construction.
            this.SetKernel(scopeGUIBrick.Kernel);

            iDeviceParameterService = servicesManager.GetService<IDeviceParameterService>();
            // Any device parameter change runs DeviceParameterService_OnChanged, which prunes
            // stray channels and asks the HMI to reload.
            iDeviceParameterService.OnChanged += new Changed(DeviceParameterService_OnChanged);

            scopeConfiguration = servicesManager.GetService<IScopeConfiguration>();
            parameterManagerService = servicesManager.GetService<ScopeParameterManagerService>();

            // The four data holders are built from the same service manager and are then each
            // passed to their matching controller. TraceController is the only child controller
            // built without a data holder.
            ChannelData = new ScopeGUI.ScopeData.ChannelData(servicesManager);
            SettingsData = new SettingsData(servicesManager);
            TriggerData = new ScopeGUI.ScopeData.TriggerData(servicesManager);
            CaptureData = new ScopeGUI.ScopeData.CaptureData(servicesManager);

            // Each child controller receives the kernel immediately. SetBusinessPresenter and
            // SetLoadingState later fan out to these same five controllers.
            CaptureDataController = new CaptureDataController(CaptureData, servicesManager);
            CaptureDataController.SetKernel(kernel);

            SettingsController = new SettingsController(SettingsData, servicesManager);
            SettingsController.SetKernel(kernel);

            TraceController = new TraceController(servicesManager);
            TraceController.SetKernel(kernel);

            ChannelController = new ChannelController(ChannelData, servicesManager);
            ChannelController.SetKernel(kernel);

            this.TriggerController = new TriggerController(TriggerData, servicesManager);
            this.TriggerController.SetKernel(kernel);

            // The kernel's data path is taken with a null argument and an empty name, and the
            // schema's relative path is appended to it.
            this.scopeConfigurationFileSchemaPath = System.IO.Path.Combine(scopeGUIBrick.Kernel.GetFullAbsoluteDataPath(null, ""), ScopeController._ScopeConfigSchemaPath);
        }

        #endregion

        #region ParameterService/ConfigService Events Handler

        /// <summary>
        /// Stray channels are removed first, which sends RemoveChannel messages synchronously. Only
        /// then is the asynchronous ReloadData request queued, so the reload comes after the
        /// removals.
        /// </summary>
        private void DeviceParameterService_OnChanged(object sender)
        {
            RemoveAnyStrayChannels();
            SendInfoToHMIAsync("ReloadData", true);
        }

        // Channels for which the parameter is no longer available are removed from the scope.
        private void RemoveAnyStrayChannels()
        {
            // Collects the active scope's channels that still resolve to a parameter. Channels
            // whose ChannelParamInfo is null are left out of this list.
            List<ChannelInfo> active = scopeConfiguration.ActiveScope.Channels.FindAll(
                c => {
                    if (c.ChannelParamInfo != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                );

            // Walks every channel link. A link counts as stray when it has parameter info but no
            // active channel matches its device name and parameter path. The inner Find treats an
            // active channel without parameter info as a match, but the filter above has already
            // removed such channels.
            for (int channelIdx = 0; channelIdx < scopeConfiguration.ChannelLinkList.Count; channelIdx++)
            {
                if (scopeConfiguration.ChannelLinkList[channelIdx].ChannelParamInfo != null && active.Find(c => {
                        if (c.ChannelParamInfo != null)
                        {
                            return c.DeviceName == scopeConfiguration.ChannelLinkList[channelIdx].ChannelParamInfo.DeviceName &&
                                   c.ParameterPath == scopeConfiguration.ChannelLinkList[channelIdx].ChannelParamInfo.Path;
                        }
                        else
                        {
                            return true;
                        }
                    }
                ) == null)
                {
                    // For a stray link, each current-trace entry is switched to None and the HMI
                    // is told to remove the channel by its id. This happens only while the link's
                    // first trace holds no data, so a stray link whose first trace has captured
                    // points is left in place.
                    for (int traceIdx = 0; traceIdx < scopeConfiguration.ChannelLinkList[channelIdx].Traces.Count; traceIdx++)
                    {
                        if (scopeConfiguration.ChannelLinkList[channelIdx].Traces[traceIdx] != null &&
                            scopeConfiguration.ChannelLinkList[channelIdx].Traces[0].Data.Count == 0 &&
                            scopeConfiguration.ChannelLinkList[channelIdx].Traces[traceIdx].Type == TraceType.CurrentTrace)
                        {
                            scopeConfiguration.ChannelLinkList[channelIdx].Traces[traceIdx].Type = TraceType.None;
                            SendInfoToHMI("RemoveChannel", scopeConfiguration.ChannelLinkList[channelIdx].Id);
                        }
                    }
                }
            }
        }
        #endregion

        #region Public Properites

        /// <summary>
        /// Data holders created in the constructor and shared with the matching child controllers.
        /// </summary>
        public ScopeGUI.ScopeData.ChannelData ChannelData { get; private set; }
        public ScopeGUI.ScopeData.CaptureData CaptureData { get; private set; }
        public SettingsData SettingsData { get; private set; }
        public ScopeGUI.ScopeData.TriggerData TriggerData { get; private set; }

        /// <summary>
        /// Indicates if fast scope is supported by the device. This method checks for the device capabilities.
        /// </summary>
        /// <value></value>
        public bool FastScopeSupported
        {
            get
            {
                return iDeviceParameterService.FastScopeCapabilities.ScopeTypeSupported;
            }
        }

        /// <summary>
        /// Indicates if slow scope is supported by the device. This method checks for the device capabilities.
        /// </summary>
        /// <value></value>
        public bool SlowScopeSupported
        {
            get
            {
                return iDeviceParameterService.SlowScopeCapabilities.ScopeTypeSupported;
            }
        }

        /// <summary>
        /// The getter always returns scopeConfiguration.ActiveScopeType and refreshes the cached
        /// field on the way, so the configuration is the reference. The private setter acts only
        /// when the value differs from the cached field.
        /// </summary>
        public ScopeType SelectedScopeType
        {
            get
            {
                if (selectedScopeType != scopeConfiguration.ActiveScopeType)
                {
                    selectedScopeType = scopeConfiguration.ActiveScopeType;
                }
                return scopeConfiguration.ActiveScopeType;
            }
            private set
            {
                if (selectedScopeType != value)
                {
                    selectedScopeType = value;
                    // The device service is switched before the configuration is. SelectSlowScope
                    // and SelectFastScope read CaptureSupported right after this, and
                    // CaptureSupported queries the device service's active capabilities.
                    iDeviceParameterService.SetActiveScope(selectedScopeType);
                    scopeConfiguration.ActiveScopeType = selectedScopeType;
                }
            }
        }

        /// <summary>
        /// Switching goes ahead only when pending edits are validated and, if traces exist, the
        /// user confirms. A refused confirmation asks the HMI to show Fast again, putting back the
        /// selector the user just changed. After a switch the menu check marks are swapped and the
        /// capture data function is enabled from CaptureSupported, sent as "True" or "False".
        /// </summary>
        public void SelectSlowScope()
        {
            if (!ValidateModification())
            {
                return;
            }

            // Selecting the type that is already active does nothing at all, not even a menu
            // update.
            if (SelectedScopeType != ScopeType.Slow)
            {
                if (AskUserConfirmationOnTypeChange())
                {
                    SelectedScopeType = ScopeType.Slow;                    
                    // The field, which is now Slow, is sent to the HMI rather than the property,
                    // which would read the configuration again.
                    SendInfoToHMIAsync("ScopeTypeChanged", selectedScopeType);

                    // Slow selection uses SetMenuCheckedState, while SelectFastScope changes the
                    // ScopeFastService and ScopeSlowService check states directly through the
                    // function manager.
                    SetMenuCheckedState("ScopeSlowService", true);
                    SetMenuCheckedState("ScopeFastService", false);
                    scopeGUIBrick.functionManager.ChangeFunctionState(this.funcModelId, "ScopeCaptureDataService", "Status.enabled", CaptureSupported.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // Ask to revert view
                    SendInfoToHMIAsync("ScopeTypeSelection", ScopeType.Fast);
                }
            }
        }

        /// <summary>
        /// Mirror of SelectSlowScope for the fast scope. If the user refuses the change, the HMI is
        /// told to show Slow again.
        /// </summary>
        public void SelectFastScope()
        {
            if (!ValidateModification())
            {
                return;
            }

            if (SelectedScopeType != ScopeType.Fast)
            {
                if (AskUserConfirmationOnTypeChange())
                {
                    SelectedScopeType = ScopeType.Fast;
                    SendInfoToHMIAsync("ScopeTypeChanged", selectedScopeType);

                    scopeGUIBrick.functionManager.ChangeFunctionState(this.funcModelId, "ScopeFastService", "Status.checked", "true");
                    scopeGUIBrick.functionManager.ChangeFunctionState(this.funcModelId, "ScopeSlowService", "Status.checked", "false");
                    scopeGUIBrick.functionManager.ChangeFunctionState(this.funcModelId, "ScopeCaptureDataService", "Status.enabled", CaptureSupported.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // Ask to revert view                    
                    SendInfoToHMIAsync("ScopeTypeSelection", ScopeType.Slow);
                }
            }
        }

        /// <summary>
        /// Returns true without asking when no channel holds trace data. Otherwise a Yes/No
        /// question with No as the default is shown, and only a Yes result returns true; any other
        /// result keeps the current type.
        /// </summary>
        private bool AskUserConfirmationOnTypeChange()
        {
            bool retVal = true;

            if (HasTrace)
            {
                // Prepares the dialog service with this kernel before the question box is shown.
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(Resources.USER_CONFIRMATION_ON_TYPE_CHANGE);
                retVal = DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Question, DD.FM.MsgStyle.Yes_No, DD.FM.MsgBt.No, Resources.USER_CONFIRMATION_ON_TYPE_CHANGE_TITLE),
                                                         this.kernel, param) == DD.FM.MsgBt.Yes;
            }

            return retVal;
        }

        /// <summary>
        /// Indicates if Capture Data panel is supported by the device. This method checks for the device capabilities.
        /// </summary>
        /// <value></value>
        public bool CaptureSupported
        {
            get
            {
                // Every active-scope capability property returns false when the device service has
                // no active capabilities, so a missing capability set reads as unsupported instead
                // of throwing.
                if (iDeviceParameterService.ActiveScopeCapabilities == null)
                {
                    return false;
                }

                return iDeviceParameterService.ActiveScopeCapabilities.CaptureDataSupported;
            }
        }

        /// <summary>
        /// Indicates if User can Force on Trigger. This method on the device capabilities.
        /// </summary>
        /// <value></value>
        public bool ForceTriggerSupported
        {
            get
            {
                if (iDeviceParameterService.ActiveScopeCapabilities == null)
                {
                    return false;
                }

                return iDeviceParameterService.ActiveScopeCapabilities.ForceTriggerSupported;
            }
        }

        /// <summary>
        /// Indicates if User can disable Trigger.
        /// </summary>
        /// <value></value>
        public bool TriggerDisableSupported
        {
            get
            {
                if (iDeviceParameterService.ActiveScopeCapabilities == null)
                {
                    return false;
                }

                return iDeviceParameterService.ActiveScopeCapabilities.TriggerDisableSupported;
            }
        }

        /// <summary>
        /// Indicates if the remaining recording time is supported by the device.
        /// </summary>
        /// <value>True if the remaining recording time is supported.</value>
        public bool SupportedRemainingRecordingTime
        {
            get
            {
                if (iDeviceParameterService.ActiveScopeCapabilities == null)
                {
                    return false;
                }
                return iDeviceParameterService.ActiveScopeCapabilities.RemainingTimeSupported;
            }
        }

        /// <summary>
        /// Indicates if Performance Cursor is supported by the device. This method checks for the device capabilities.
        /// </summary>
        /// <value></value>
        public bool PerformanceCursorSupported
        {
            get
            {
                if (iDeviceParameterService.ActiveScopeCapabilities == null)
                {
                    return false;
                }

                return iDeviceParameterService.ActiveScopeCapabilities.PerformanceCursorSupported;
            }
        }

        /// <summary>
        /// Plain accessor over userPreferenceData. After a successful read,
        /// OpenScopeConfiguration(string) overwrites the same field.
        /// </summary>
        public UserPreference UserPreferenceData
        {
            get
            {
                return this.userPreferenceData;
            }
            set
            {
                this.userPreferenceData = value;
            }
        }

        /// <summary>
        /// Child controllers created in the constructor. Each shares this controller's kernel,
        /// business presenter and loading flag.
        /// </summary>
        public ChannelController ChannelController { get; private set; }
        public TriggerController TriggerController { get; private set; }
        public SettingsController SettingsController { get; private set; }
        public CaptureDataController CaptureDataController { get; private set; }
        public TraceController TraceController { get; private set; }

        #endregion
       
        #region protected methods
        /// <summary>
        /// Called when the view is set to this instance of this controller, it can be any type of <see cref="IView"/>, even an other controller.
        /// </summary>
        protected override void OnViewSet()
        {
            // Adds nothing to the base behaviour.
            base.OnViewSet();
        }

        #endregion

        #region Import Configuration

        /// <summary>
        /// Converts the alphanumeric string value to the corresponding integer
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <returns>converted value</returns>
        private static int GetInt(string value)
        {
            // TryParse leaves the out value at 0 when it fails, and its success flag is ignored.
            // So null, empty or non-numeric text gives 0: "42" gives 42, while "abc" gives 0.
            int retVal;
            int.TryParse(value, out retVal);
            return retVal;
        }

        /// <summary>
        /// Gets the triggers setting information from the xml configuration file.
        /// </summary>
        /// <param name="node">The xml node to be read.</param>
        /// <param name="scopeType">Type of the scope</param>
        /// <returns>retrieved triggers setting data</returns>
        private void GetTriggers(Triggers triggers, XmlNode node, ScopeType scopeType)
        {
            // Slow and fast node names are handled alike. Both expert nodes fill triggers.Expert
            // and both standard nodes fill triggers.Standard. The scopeType argument, not the node
            // name, decides which scope's parameters are looked up. Unknown child nodes are
            // skipped.
            foreach (XmlNode triggerNode in node)
            {
                switch (triggerNode.Name)
                {
                    case "SelectedDisplay":
                        // Enum.Parse is case-sensitive and throws for an unknown name, and a
                        // missing value attribute throws as well. OpenScopeConfiguration(string)
                        // turns any such exception into InvalidScopeConfigFileException.
                        triggers.SelectedDisplay = (TriggerType)GetEnumValue(typeof(TriggerType), triggerNode.Attributes["value"].Value);
                        break;
                    case "SlowExpertTriggers":
                        GetExpertTrigger(triggers.Expert, triggerNode, scopeType);
                        break;
                    case "SlowStandardTriggers":
                        GetStandardTrigger(triggers.Standard, triggerNode, scopeType);
                        break;
                    case "FastExpertTriggers":
                        GetExpertTrigger(triggers.Expert, triggerNode, scopeType);
                        break;
                    case "FastStandardTriggers":
                        GetStandardTrigger(triggers.Standard, triggerNode, scopeType);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the expert trigger setting information from the xml configuration file.
        /// </summary>
        /// <param name="standardExpertTrigger">The standard expert trigger.</param>
        /// <param name="triggerNode">The trigger node.</param>
        /// <param name="scopeType">Type of the scope.</param>
        private void GetExpertTrigger(StandardExpertTrigger standardExpertTrigger, XmlNode triggerNode, ScopeType scopeType)
        {
            // Trigger node 1 fills TriggerList[0] and node 2 fills TriggerList[1], so the list
            // must already hold at least two entries. Inside a trigger node, SelectedDelay and
            // SelectedFilter are parsed as doubles, and every other child is treated as a
            // condition whose element name is the condition id.
            foreach (XmlNode expertTriggersNode in triggerNode)
            {
                switch (expertTriggersNode.Name)
                {
                    case "SelectedMode":
                        // GetEnumDataObject returns null when no mode id matches, so an unknown
                        // mode clears the mode instead of failing.
                        standardExpertTrigger.Mode = GetEnumDataObject(scopeConfiguration.FmkTriggerModeList, expertTriggersNode.Attributes["value"].Value);
                        break;
                    case "SlowExpertTrigger1":
                        foreach (XmlNode slowExpertTrigger1 in expertTriggersNode)
                        {
                            switch (slowExpertTrigger1.Name)
                            {
                                case "SelectedDelay":
                                    // GetDouble yields 0 for text that does not parse, so an
                                    // unreadable delay silently becomes 0.
                                    standardExpertTrigger.TriggerList[0].Delay = GetDouble(slowExpertTrigger1.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[0].Filter = GetDouble(slowExpertTrigger1.Attributes["value"].Value);
                                    break;
                                default:
                                    // The child element name is used as the condition id.
                                    // AddCondition throws InvalidScopeConfigFileException when the
                                    // trigger has no condition with that id.
                                    AddCondition(slowExpertTrigger1.Name, slowExpertTrigger1, standardExpertTrigger.TriggerList[0], scopeType);
                                    break;
                            }
                        }
                        break;
                    case "SlowExpertTrigger2":
                        foreach (XmlNode slowExpertTrigger2 in expertTriggersNode)
                        {
                            switch (slowExpertTrigger2.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[1].Delay = GetDouble(slowExpertTrigger2.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[1].Filter = GetDouble(slowExpertTrigger2.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(slowExpertTrigger2.Name, slowExpertTrigger2, standardExpertTrigger.TriggerList[1], scopeType);
                                    break;
                            }
                        }
                        break;
                    // Fast trigger nodes write to the same two list slots as the slow ones. Which
                    // scope is filled depends only on the StandardExpertTrigger object passed in.
                    case "FastExpertTrigger1":
                        foreach (XmlNode fastExpertTrigger1 in expertTriggersNode)
                        {
                            switch (fastExpertTrigger1.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[0].Delay = GetDouble(fastExpertTrigger1.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[0].Filter = GetDouble(fastExpertTrigger1.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(fastExpertTrigger1.Name, fastExpertTrigger1, standardExpertTrigger.TriggerList[0], scopeType);
                                    break;
                            }
                        }
                        break;
                    case "FastExpertTrigger2":
                        foreach (XmlNode fastExpertTrigger2 in expertTriggersNode)
                        {
                            switch (fastExpertTrigger2.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[1].Delay = GetDouble(fastExpertTrigger2.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[1].Filter = GetDouble(fastExpertTrigger2.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(fastExpertTrigger2.Name, fastExpertTrigger2, standardExpertTrigger.TriggerList[1], scopeType);
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the standard trigger setting information from the xml configuration file.
        /// </summary>
        /// <param name="standardExpertTrigger">The standard expert trigger.</param>
        /// <param name="triggerNode">The trigger node.</param>
        /// <param name="scopeType">Type of the scope.</param>
        private void GetStandardTrigger(StandardExpertTrigger standardExpertTrigger, XmlNode triggerNode, ScopeType scopeType)
        {
            // Follows the same layout as GetExpertTrigger, applied to the standard trigger set:
            // trigger node 1 fills TriggerList[0], node 2 fills TriggerList[1], and unknown
            // children are ignored.
            foreach (XmlNode standardTriggersNode in triggerNode)
            {
                switch (standardTriggersNode.Name)
                {
                    case "SelectedMode":
                        // Uses the same mode list as the expert triggers, matched by id without
                        // regard to case.
                        standardExpertTrigger.Mode = GetEnumDataObject(scopeConfiguration.FmkTriggerModeList, standardTriggersNode.Attributes["value"].Value);
                        break;

                    case "SlowStandardTrigger1":
                        foreach (XmlNode slowStandardTrigger1 in standardTriggersNode)
                        {
                            switch (slowStandardTrigger1.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[0].Delay = GetDouble(slowStandardTrigger1.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[0].Filter = GetDouble(slowStandardTrigger1.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(slowStandardTrigger1.Name, slowStandardTrigger1, standardExpertTrigger.TriggerList[0], scopeType);
                                    break;
                            }
                        }
                        break;
                    case "SlowStandardTrigger2":
                        foreach (XmlNode slowStandardTrigger2 in standardTriggersNode)
                        {
                            switch (slowStandardTrigger2.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[1].Delay = GetDouble(slowStandardTrigger2.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[1].Filter = GetDouble(slowStandardTrigger2.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(slowStandardTrigger2.Name, slowStandardTrigger2, standardExpertTrigger.TriggerList[1], scopeType);
                                    break;
                            }
                        }
                        break;
                    case "FastStandardTrigger1":
                        foreach (XmlNode fastStandardTrigger1 in standardTriggersNode)
                        {
                            switch (fastStandardTrigger1.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[0].Delay = GetDouble(fastStandardTrigger1.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[0].Filter = GetDouble(fastStandardTrigger1.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(fastStandardTrigger1.Name, fastStandardTrigger1, standardExpertTrigger.TriggerList[0], scopeType);
                                    break;
                            }
                        }
                        break;

                    case "FastStandardTrigger2":
                        foreach (XmlNode fastStandardTrigger2 in standardTriggersNode)
                        {
                            switch (fastStandardTrigger2.Name)
                            {
                                case "SelectedDelay":
                                    standardExpertTrigger.TriggerList[1].Delay = GetDouble(fastStandardTrigger2.Attributes["value"].Value);
                                    break;
                                case "SelectedFilter":
                                    standardExpertTrigger.TriggerList[1].Filter = GetDouble(fastStandardTrigger2.Attributes["value"].Value);
                                    break;
                                default:
                                    AddCondition(fastStandardTrigger2.Name, fastStandardTrigger2, standardExpertTrigger.TriggerList[1], scopeType);
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the Trigger condition.
        /// </summary>
        /// <param name="triggerId">The trigger Id.</param>
        /// <param name="trigger1">The trigger1 node.</param>
        /// <param name="trigger">The trigger data.</param>
        /// <param name="scopeType">Type of the scope.</param>
        /// <exception cref="ParameterNotFoundException">
        /// Exception denoting the case where parameter is not found.
        /// </exception>
        /// <exception cref="InvalidScopeConfigFileException">
        /// The exception thrown when the configuration file content is invalid.
        /// </exception>
        private void AddCondition(string triggerId, XmlNode trigger1, ScopeGUI.Architecture.ScopeModel.TriggerData trigger, ScopeType scopeType)
        {
            // Fails with InvalidScopeConfigFileException when the id does not name an existing
            // condition, before any child node is read.
            TriggerCondition triggerCondition = GetTriggerCondition(triggerId, trigger);

            if (triggerCondition == null)
            {
                throw new InvalidScopeConfigFileException();
            }

            // Children are applied in document order. The parameter lookup happens when
            // ParameterPath is read and uses whatever ParameterDeviceName is set at that moment. A
            // file listing the path before the device name therefore skips the lookup, unless the
            // condition already carried a device name.
            foreach (XmlNode conditionNode in trigger1)
            {
                switch (conditionNode.Name)
                {

                    case "ParameterDeviceName":
                        triggerCondition.ParameterDeviceName = conditionNode.Attributes["value"].Value;
                        break;
                    case "ParameterPath":
                        triggerCondition.ParameterPath = conditionNode.Attributes["value"].Value;

                        if (!string.IsNullOrEmpty(triggerCondition.ParameterPath) &&
                            !string.IsNullOrEmpty(triggerCondition.ParameterDeviceName))
                        {
                            // Resolves the trigger parameter in the root device model for the
                            // given scope type. A path that cannot be resolved raises
                            // ParameterNotFoundException, which the import maps to an invalid
                            // file.
                            TriggerParameterInfo item =
                                Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(iDeviceParameterService.RootDeviceModel,
                                                                                              scopeType,
                                                                                              triggerCondition.ParameterDeviceName,
                                                                                              triggerCondition.ParameterPath) as TriggerParameterInfo;
                            if (item != null)
                            {
                                // A new TriggerParameterInfo is built from the found item's id,
                                // parameter and scope mapping, with the device name copied, and
                                // that new object is stored on the condition.
                                TriggerParameterInfo trgInfo = new TriggerParameterInfo(item.Id, item.Parameter, item.ScopeMapping);
                                trgInfo.DeviceName = item.DeviceName;
                                triggerCondition.TriggerParameter = trgInfo;
                            }
                            else
                            {
                                throw new ParameterNotFoundException(triggerCondition.ParameterPath);
                            }
                        }
                        break;
                    case "Selected":
                        // Text that does not parse as a boolean gives false, which disables the
                        // condition.
                        triggerCondition.Enabled = GetBoolean(conditionNode.Attributes["value"].Value);
                        break;
                    case "Type":
                        triggerCondition.Type = GetEnumDataObject(scopeConfiguration.FmkTriggerConditionTypeList, conditionNode.Attributes["value"].Value);
                        break;
                    case "LinkedWithCondition":
                        // The link type is set only when link choices exist and the value is
                        // non-empty. Otherwise the condition keeps the link type it already had.
                        if (scopeConfiguration.FmkTriggerMultiConditionLinksList.Count != 0 && !string.IsNullOrEmpty(conditionNode.Attributes["value"].Value))
                        {
                            triggerCondition.LinkType = GetEnumDataObject(scopeConfiguration.FmkTriggerMultiConditionLinksList, conditionNode.Attributes["value"].Value);
                        }
                        break;
                    case "Value1":
                        // Both condition values are kept as raw strings, without numeric parsing.
                        triggerCondition.Value1 = conditionNode.Attributes["value"].Value;
                        break;
                    case "Value2":
                        triggerCondition.Value2 = conditionNode.Attributes["value"].Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the condition.
        /// </summary>
        /// <param name="triggerId">The trigger id.</param>
        /// <param name="trigger">The trigger data.</param>
        private TriggerCondition GetTriggerCondition(string triggerId, ScopeGUI.Architecture.ScopeModel.TriggerData trigger)
        {
            // Linear search by exact, case-sensitive id. The first match wins, and null means no
            // condition has that id.
            foreach (TriggerCondition condition in trigger.Conditions)
            {
                if (condition.Id.Equals(triggerId))
                {
                    return condition;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the enum value.
        /// </summary>
        /// <param name="type">Type of the enum.</param>
        /// <param name="value">Value of the enum.</param>
        private object GetEnumValue(Type type, string value)
        {
            // Thin wrapper over Enum.Parse. It is case-sensitive and throws ArgumentException for
            // names that are not defined in the enum.
            return Enum.Parse(type, value);
        }

        /// <summary>
        /// Gets the channel setting information from the xml configuration file
        /// </summary>
        /// <param name="node">The xml node to be read.</param>
        /// <param name="scopeType">Type of the scope.</param>
        private void GetChannels(List<ChannelInfo> list, XmlNode nodes, ScopeType scopeType)
        {
            // idx is the slot in list that the next configured channel will use. It advances only
            // for nodes that have a non-empty path.
            int idx = 0;
            foreach (XmlNode parameterObject in nodes)
            {
                // Each child must carry both a ParameterPath and a ParameterDeviceName attribute.
                // A missing attribute throws, which the import reports as an invalid file.
                string path = parameterObject.Attributes["ParameterPath"].Value;
                string deviceName = parameterObject.Attributes["ParameterDeviceName"].Value;

                if (!string.IsNullOrEmpty(path))
                {
                    ChannelParameterInfo item = Utility.GetParameterInfoFromDeviceModel<ChannelParameterInfo>(iDeviceParameterService.RootDeviceModel,
                                                                                                              scopeType,
                                                                                                              deviceName,
                                                                                                              path) as ChannelParameterInfo;
                    // The result of ConvertToChannelParamControllInfo, which is null when the
                    // lookup found nothing, is passed to ChannelController either way.
                    ChannelParamControlInfo controllInfo = ConvertToChannelParamControllInfo(item);
                    this.ChannelController.AddParameter(controllInfo);

                    // The slot is filled only when the parameter resolves. An unresolved path
                    // still moves idx on and leaves that slot as it was.
                    if (item != null)
                    {
                        list[idx].DeviceName = deviceName;
                        list[idx].ParameterPath = path;
                        list[idx].ChannelParamInfo = item;
                    }

                    idx++;
                }
                else
                {
                    // An empty path clears the slot at idx without advancing it. For nodes with
                    // paths "A", "" and "B": A fills slot 0, the empty node clears slot 1, and B
                    // then fills slot 1.
                    list[idx].ChannelParamInfo = null;
                }
            }
        }

        /// <summary>
        /// Gets the capture data setting information from the xml configuration file
        /// </summary>
        /// <param name="capture">The capture data.</param>
        /// <param name="nodes">The xml node to be read.</param>
        private void GetCaptureData(ScopeGUI.Architecture.ScopeModel.CaptureData capture, XmlNode nodes)
        {
            // Copies the capture enable flag and three raw text values (device names, parameter
            // names, parameter values) into the model. The strings are stored unparsed, and
            // unknown children are ignored.
            foreach (XmlNode settings in nodes)
            {
                switch (settings.Name)
                {
                    case "CaptureDataEnable":
                        capture.CaptureEnable = GetBoolean(settings.Attributes["value"].Value);
                        break;
                    case "ParameterDeviceNamesList":
                        capture.ModelParameterDeviceNamesList = settings.Attributes["value"].Value;
                        break;
                    case "ParametersList":
                        capture.ModelParametersList = settings.Attributes["value"].Value;
                        break;
                    case "ParametersValues":
                        capture.ModelParametersValues = settings.Attributes["value"].Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the parameter settings information from the xml configuration file
        /// </summary>
        /// <param name="scopeParameterSettingsData">The parameter settings data.</param>
        /// <param name="nodes">The xml node to be read.</param>
        private void GetSettingsData(ScopeGUI.Architecture.ScopeModel.ScopeParameterSettingsData scopeParameterSettingsData, XmlNode nodes)
        {
            // Stores the three raw text lists of the settings panel without parsing them. Unknown
            // children are ignored.
            foreach (XmlNode settings in nodes)
            {
                switch (settings.Name)
                {
                    case "ParameterDeviceNamesList":
                        scopeParameterSettingsData.ModelParameterDeviceNamesList = settings.Attributes["value"].Value;
                        break;
                    case "ParametersList":
                        scopeParameterSettingsData.ModelParametersList = settings.Attributes["value"].Value;
                        break;
                    case "ParametersValues":
                        scopeParameterSettingsData.ModelParametersValues = settings.Attributes["value"].Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the sampling setting information from the xml configuration file.
        /// </summary>
        /// <param name="node">The xml node to be read.</param>
        /// <param name="scopeType">Type of the scope.</param>
        /// <returns> retrieved sampling setting from configuration file</returns>
        private void GetSampling(SamplingData samplingData, XmlNode nodes, ScopeType scopeType)
        {
            // Duration and rate are parsed as doubles, with 0 for unreadable text. The preset rate
            // is kept as text.
            foreach (XmlNode samplingNode in nodes)
            {
                switch (samplingNode.Name)
                {
                    case "SelectedDuration":
                        samplingData.Duration = GetDouble(samplingNode.Attributes["value"].Value);
                        break;
                    case "SelectedRate":
                        samplingData.Rate = GetDouble(samplingNode.Attributes["value"].Value);
                        break;
                    case "SelectedPresetRate":
                        samplingData.PresetRate = samplingNode.Attributes["value"].Value;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Converts the alphanumeric string value to the bool value
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <returns>converted value</returns>
        private static bool GetBoolean(string value)
        {
            // bool.TryParse accepts only "True" or "False", ignoring case and surrounding
            // whitespace. Anything else, including "1" or null, yields false.
            bool returnValue;
            bool.TryParse(value, out returnValue);
            return returnValue;
        }

        /// <summary>
        /// Converts the alphanumeric string value to the double value
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <returns>converted value</returns>
        private static double GetDouble(string value)
        {
            // Parsing follows the current culture's number format. Text that does not parse gives
            // 0, so "abc" becomes 0.0.
            double retVal;
            double.TryParse(value, out retVal);
            return retVal;
        }

        /// <summary>
        /// Gets the value which consists of Id and Description, are parsed from the configuration file.
        /// </summary>
        /// <param name="list">source IEnumerator of the enum for comparison</param>
        /// <param name="value">Id value which should be searched in the enum source IEnumerator</param>
        /// <returns>Returns enum value consists of retrieved Id and Description</returns>
        private EnumDataObject GetEnumDataObject(IEnumerable<EnumDataObject> list, string value)
        {
            // Matches on Id, ignoring case under the invariant culture, and the first hit wins.
            // Returns null when nothing matches or the list is empty.
            EnumDataObject retVal = null;
            foreach (EnumDataObject option in list)
            {
                if (option.Id.Equals(value, StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = option;
                    break;
                }
            }
            return retVal;
        }

        #endregion

        #region Scope Configuration

        /// <summary>
        /// Saves the scope configuration.
        /// </summary>
        public bool SaveScopeConfiguration()
        {
            // Opens a save dialog on the desktop with the untitled default name. A cancelled
            // dialog gives a null name and returns false without any message.
            bool retVal = false;

            String fileName = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.functionManager,
                scopeGUIBrick.Kernel,
                new FileDialogSettings("SaveFileDialog",
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Resources.Setting_Untitled_FileName, Resources.ScopeConfig_FileFilter, false));

            if (fileName != null)
            {
                // An access-denied error shows a message naming the file. Any other exception
                // shows a generic failure message. In both cases the result stays false.
                try
                {
                    retVal = SaveScopeConfiguration(fileName);
                }
                catch (UnauthorizedAccessException)
                {
                    DialogService.SetResource(this.kernel);

                    List<string> param = new List<string>();
                    param.Add(string.Format(Resources.Exception_UnAuthorisedFileAccess, fileName));
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
                }
                catch 
                {
                    DialogService.SetResource(this.kernel);

                    List<string> param = new List<string>();
                    param.Add(Resources.Exception_SaveConfig_Failed);
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
                }
            }

            return retVal;
        }

        public bool SaveScopeConfiguration(string fileName)
        {
            // A null or empty name returns false without showing any dialog.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            // A new preference object is filled from the current check state of the four panel
            // functions. Each cast needs GetFunctionState to return a boxed bool. Any other value
            // throws, and the dialog overload reports that as a failed save.
            UserPreference userPreferenceData = new UserPreference();
            userPreferenceData.CaptureVisible = (bool)this.scopeGUIBrick.FunctionManager.GetFunctionState(this.funcModelId, "ScopeCaptureDataService", "Status.checked");
            userPreferenceData.TriggerVisible = (bool)this.scopeGUIBrick.FunctionManager.GetFunctionState(this.funcModelId, "ScopeTriggerService", "Status.checked");
            userPreferenceData.ChannelVisible = (bool)this.scopeGUIBrick.FunctionManager.GetFunctionState(this.funcModelId, "ScopeChannelService", "Status.checked");
            userPreferenceData.SettingsVisible = (bool)this.scopeGUIBrick.FunctionManager.GetFunctionState(this.funcModelId, "ScopeParameterSettingsService", "Status.checked");

            // The saved panel width is always 50; it is not read from the view.
            userPreferenceData.SettingPanelWidth = 50;

            // IsFileOpenOrReadOnly takes the name by reference and returns an array. Its first
            // item is read as a bool and its second as a message string. An existing file flagged
            // this way stops the save, and the message is appended to the failure text.
            object[] ret = Utility.IsFileOpenOrReadOnly(ref fileName);
            if (System.IO.File.Exists(fileName) && (bool)ret[0])
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>(new string[] {Resources.Exception_SaveConfig_Failed + "\n" + (string)ret[1]});
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.scopeGUIBrick.Kernel, param);
                return false;
            }

            // On success an information box confirms the export and true is returned. A false
            // result from Utility.SaveScopeConfiguration returns false without a message.
            if (Utility.SaveScopeConfiguration(this.scopeConfiguration, fileName, userPreferenceData))
            {
                List<string> param = new List<string>(new string[] { Resources.ConfigurationEXPORT });
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Infos, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.ExportTITLE), this.scopeGUIBrick.Kernel, param);
                return true;
            }
            return false;
        }

        public string OpenScopeConfigurationFile()
        {
            // An empty directory makes the overload start the file dialog on the desktop.
            return OpenScopeConfigurationFile(String.Empty);
        }

        /// <summary>
        /// Returns an empty string when validation fails, the overwrite warning is refused, opening
        /// fails or a mismatch or invalid-file error is reported. A cancelled file dialog leaves
        /// fileName as the null value the dialog returned, and that value is returned as is.
        /// </summary>
        public string OpenScopeConfigurationFile(string initialDirectory)
        {
            bool userConfirmation = true;
            String fileName = String.Empty;

            // Unlike OpenScopeConfiguration(), a failed validation does not return early. The
            // overwrite warning is still shown, but its answer cannot restore the confirmation.
            if (!ValidateModification())
            {
                userConfirmation = false;
            }
            
            DialogService.SetResource(this.kernel);
            // The overwrite warning defaults to No, and a No answer cancels the open.
            if (DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Warning, DD.FM.MsgStyle.Yes_No, DD.FM.MsgBt.No, Resources.Message_Title_Warning),
                                                     this.kernel, new List<string>() { Resources.Message_ConfigOverwrite }) == DD.FM.MsgBt.No)
            {
                userConfirmation = false;
            }

            if (userConfirmation)
            {
                try
                {
                    if (String.IsNullOrEmpty(initialDirectory))
                    {
                        initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    }

                    fileName = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.functionManager,
                        scopeGUIBrick.Kernel,
                        new FileDialogSettings("OpenFileDialog", initialDirectory, String.Empty, Resources.ScopeConfig_FileFilter, false));

                    if (userConfirmation && fileName != null)
                    {
                        // On success the HMI reloads synchronously before keep-trace is
                        // reconfigured. ConfigureScopeService runs whether or not the open
                        // succeeded, and the failure box is shown only after it.
                        bool isConfigOpen = OpenScopeConfiguration(fileName);
                        if (isConfigOpen)
                        {
                            SendInfoToHMI("ReloadData", true);

                            if (scopeConfiguration.KeepTrace)
                            {
                                scopeConfiguration.ReconfigureKeepTrace();
                            }
                        }

                        ConfigureScopeService();

                        if (!isConfigOpen)
                        {
                            DialogService.SetResource(this.kernel);

                            List<string> param = new List<string>();
                            param.Add(Resources.Exception_OpenConfig_Failed);
                            DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
                        }

                        // A failed open clears the confirmation, so an empty string is returned
                        // below.
                        userConfirmation = isConfigOpen;
                    }
                }
                catch (DeviceMismatchException)
                {
                    // DeviceMismatchException comes from the DtmId checks in
                    // OpenScopeConfiguration(string); InvalidScopeConfigFileException covers its
                    // other read errors. Exceptions of other types thrown from the dialog or
                    // ConfigureScopeService are not caught here.
                    DialogService.SetResource(this.kernel);

                    List<string> param = new List<string>();
                    param.Add(Resources.Exception_OpenConfig_DeviceMisMatch);
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error),
                                                       this.kernel, param);
                    userConfirmation = false;
                }
                catch (InvalidScopeConfigFileException)
                {
                    DialogService.SetResource(this.kernel);

                    List<string> param = new List<string>();
                    param.Add(Resources.Exception_OpenConfig_InvalidFile);
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error),
                                                       this.kernel, param);
                    userConfirmation = false;
                }
            }

            if (!userConfirmation)
            {
                return String.Empty;
            }

            return fileName;
        }

        /// <summary>
        /// Opens the scope configuration.
        /// </summary>
        /// <returns>True if a configuration file was chosen; otherwise, false.</returns>
        public bool OpenScopeConfiguration()
        {
            // Stops immediately when pending edits are not validated.
            if (!ValidateModification())
            {
                return false;
            }

            DialogService.SetResource(this.kernel);
            if (DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Warning, DD.FM.MsgStyle.Yes_No, DD.FM.MsgBt.No, Resources.Message_Title_Warning),
                                                     this.kernel, new List<string>() { Resources.Message_ConfigOverwrite }) == DD.FM.MsgBt.No)
            {
                return false;
            }

            try
            {
                // The open dialog starts on the desktop with no default name.
                string fileName = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.functionManager,
                    scopeGUIBrick.Kernel,
                    new FileDialogSettings("OpenFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), String.Empty, Resources.ScopeConfig_FileFilter, false));

                if (fileName != null)
                {
                    bool isConfigOpen = OpenScopeConfiguration(fileName);
                    if (isConfigOpen)
                    {
                        // Reload is sent synchronously, before keep-trace is reconfigured.
                        SendInfoToHMI("ReloadData", true);

                        if (scopeConfiguration.KeepTrace)
                        {
                            scopeConfiguration.ReconfigureKeepTrace();
                        }
                    }

                    // Runs after a failed open as well as after a successful one.
                    ConfigureScopeService();
                    
                    if (!isConfigOpen)
                    {
                        DialogService.SetResource(this.kernel);

                        List<string> param = new List<string>();
                        param.Add(Resources.Exception_OpenConfig_Failed);
                        DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
                    }

                    // even file is valid but failed to open
                    return true;
                }
            }
            catch (DeviceMismatchException)
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(Resources.Exception_OpenConfig_DeviceMisMatch);
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error),
                                                   this.kernel, param);
            }
            catch (InvalidScopeConfigFileException)
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(Resources.Exception_OpenConfig_InvalidFile);
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error),
                                                   this.kernel, param);
            }
            return false;
        }

        /// <summary>
        /// Opens the scope configuration.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True if the configuration is succesfully opened; otherwise, false.</returns>
        public bool OpenScopeConfiguration(string fileName)
        {
            // Null, empty or nonexistent names return false without throwing. Once the file
            // exists, every error except a device mismatch surfaces as
            // InvalidScopeConfigFileException. A file without a ScopeConfig root still returns
            // true, after only the channel and trace resets at the end.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (!System.IO.File.Exists(fileName))
            {
                return false;
            }

            try
            {
                XmlDocument configFile = new XmlDocument();
                // With a null XmlResolver, Load resolves no external entities or DTDs.
                configFile.XmlResolver = null;
                configFile.Load(fileName);
                // A bare element name matches only a root element called ScopeConfig.
                XmlNode configNode = configFile.SelectSingleNode("ScopeConfig");
                if (configNode != null)
                {
                    // The file's DtmId must equal the current DtmId exactly. A missing DtmId
                    // element or value attribute throws and ends up as an invalid-file error.
                    if (!scopeConfiguration.DtmId.Equals(configNode["DtmId"].Attributes["value"].Value))
                    {
                        throw new DeviceMismatchException(scopeConfiguration.DtmId, scopeConfiguration.UsedDevices);
                    }

                    // UsedDevices is split on commas without trimming, so "a, b" yields "a" and "
                    // b".
                    List<string> usedDevices = new List<string>(scopeConfiguration.UsedDevices.Split(',').Length);
                    foreach (string devid in scopeConfiguration.UsedDevices.Split(','))
                    {
                        usedDevices.Add(devid);
                    }

                    // Every comma-separated part of the DtmId must appear among the used devices.
                    // With DtmId "a,b" and UsedDevices "a,b,c" both checks pass; with UsedDevices
                    // "a,c" this second check throws a mismatch.
                    bool match = true;
                    string[] idList = configNode["DtmId"].Attributes["value"].Value.ToString().Split(',');
                    foreach (string id in idList)
                    {
                        if (!usedDevices.Contains(id))
                        {
                            match = false;
                        }
                    }

                    if (!match)
                    {
                        throw new DeviceMismatchException(scopeConfiguration.DtmId, scopeConfiguration.UsedDevices);
                    }

                    // From here on the model is changed step by step, and nothing is rolled back
                    // if a later node throws.
                    scopeConfiguration.UsedDevices = configNode["UsedDevices"].Attributes["value"].Value;

                    // Each scope is made active through ResetScope before its section is read, so
                    // lookups and channel-group resets apply to that scope. The file's
                    // SelectedScopeType is applied last.
                    ResetScope(ScopeType.Slow);
                    // The SlowScope section must exist. If it is missing, the indexer returns
                    // null, the loop throws, and the import reports an invalid file.
                    foreach (XmlNode node in configNode["SlowScope"].ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Sampling":
                                GetSampling(scopeConfiguration.SlowScope.Sampling, node, ScopeType.Slow);
                                break;
                            case "ParametersSetting":
                                GetSettingsData(scopeConfiguration.SlowScope.SettingsData, node);
                                break;
                            case "CaptureData":
                                GetCaptureData(scopeConfiguration.SlowScope.Capture, node);
                                break;
                            case "SlowChannels":
                                // Existing channels of this scope are removed from
                                // ChannelController before GetChannels adds the channels from the
                                // file.
                                ChannelController.RemoveExistingChannels(scopeConfiguration.SlowScope.Channels);
                                GetChannels(scopeConfiguration.SlowScope.Channels, node, ScopeType.Slow);
                                break;
                            case "SlowTriggers":
                                GetTriggers(scopeConfiguration.SlowScope.Triggers, node, ScopeType.Slow);
                                break;
                            default:
                                break;
                        }
                    }

                    ResetScope(ScopeType.Fast);
                    foreach (XmlNode node in configNode["FastScope"].ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Sampling":
                                GetSampling(scopeConfiguration.FastScope.Sampling, node, ScopeType.Fast);
                                break;
                            case "ParametersSetting":
                                GetSettingsData(scopeConfiguration.FastScope.SettingsData, node);
                                break;
                            case "CaptureData":
                                GetCaptureData(scopeConfiguration.FastScope.Capture, node);
                                break;
                            case "FastChannels":
                                ChannelController.RemoveExistingChannels(scopeConfiguration.FastScope.Channels);
                                GetChannels(scopeConfiguration.FastScope.Channels, node, ScopeType.Fast);
                                // After the fast channels are loaded, the sampling duration that
                                // ChannelController computes is pushed to the HMI.
                                double samplingDuration = ChannelController.GetFastScopeSamplingDuration();
                                SendInfoToHMI("UpdateFastScopeDuration", samplingDuration);
                                break;
                            case "FastTriggers":
                                GetTriggers(scopeConfiguration.FastScope.Triggers, node, ScopeType.Fast);
                                break;
                            default:
                                break;
                        }
                    }


                    // Parses the selected type case-sensitively, then makes it active again
                    // through ResetScope, which also notifies the HMI.
                    ScopeType scopeType = (ScopeType)Enum.Parse(typeof(ScopeType), configNode["SelectedScopeType"].Attributes["value"].Value);
                    ResetScope(scopeType);
                    UserPreference user = new UserPreference();
                    // When the UserPreference section is missing, every preference keeps the
                    // default of a new UserPreference.
                    XmlNode userNode = configNode["UserPreference"];
                    if (userNode != null)
                    {
                        foreach (XmlNode node in userNode)
                        {
                            switch (node.Name)
                            {
                                case "SettingPanel":
                                    {
                                        // The width is parsed with GetInt, so unreadable text
                                        // gives 0.
                                        user.SettingPanelWidth = GetInt(node.Attributes["Width"].Value);
                                        break;
                                    }
                                case "Channels":
                                    user.ChannelVisible = GetBoolean(node.Attributes["Visible"].Value);
                                    // Channel child nodes map by position onto the active scope's
                                    // channel slots. Slot k takes the k-th node's enabled flag and
                                    // colour, but only if the slot holds parameter info. More
                                    // nodes than slots throws, which is reported as an invalid
                                    // file.
                                    int channelIndex = 0;
                                    // get saved values of 'enable/disable' & 'color' from configuration file
                                    foreach (XmlNode curveNode in node)
                                    {
                                        if (this.scopeConfiguration.ActiveScope.Channels[channelIndex].ChannelParamInfo != null)
                                        {
                                            this.scopeConfiguration.ActiveScope.Channels[channelIndex].ChannelParamInfo.ChannelEnabled = GetBoolean(curveNode.Attributes["Enabled"].Value);                                           
                                            // Color.FromArgb(int) reads the stored integer as one
                                            // packed 32-bit ARGB value.
                                            this.scopeConfiguration.ActiveScope.Channels[channelIndex].ChannelParamInfo.ChannelColor = Color.FromArgb(GetInt(curveNode.Attributes["Color"].Value));                                            
                                        }

                                        channelIndex += 1;
                                    }
                                    break;
                                case "Trigger":
                                    user.TriggerVisible = GetBoolean(node.Attributes["Visible"].Value);
                                    break;
                                case "ParametersSetting":
                                    user.SettingsVisible = GetBoolean(node.Attributes["Visible"].Value);
                                    break;
                                case "Capture":
                                    user.CaptureVisible = GetBoolean(node.Attributes["Visible"].Value);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Replaces the stored preferences even when the file had no UserPreference
                    // node.
                    userPreferenceData = user;
                }

                // Every loaded configuration starts with no trace selected. Each channel link's
                // active trace is set to 0 and every trace is switched off, then the HMI is told
                // to clear its trace display.
                foreach (ScopeGUI.Architecture.ScopeModel.ChannelData channel in scopeConfiguration.ChannelLinkList)
                {
                    if (channel != null)
                    {
                        channel.ActiveTrace = 0;
                    }
                }

                foreach (ScopeGUI.Architecture.ScopeModel.TraceData trace in scopeConfiguration.TraceDataList)
                {
                    if (trace != null)
                    {
                        trace.Type = TraceType.None;
                    }
                }

                SendInfoToHMI("ClearTraceHMI", string.Empty);
            }
            catch (DeviceMismatchException)
            {
                // Device mismatch is rethrown unchanged so that callers can show their specific
                // message.
                throw;
            }
            catch (Exception)
            {
                // Every other failure, including XML parse errors, missing nodes, failed parameter
                // lookups and enum parsing, becomes InvalidScopeConfigFileException.
                throw new InvalidScopeConfigFileException();
            }

            return true;
        }

        #endregion

        #region Import/Export Traces
        /// <summary>
        /// Shows the import trace dialog box.
        /// </summary>
        public bool ImportScopeTraces()
        {
            // Returns false when the dialog is cancelled. Otherwise the HMI switches display mode
            // before the import. A false result and an exception each show their own error box.
            bool status = false;
            string path = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.FunctionManager,
                                                      kernel,
                                                      new FileDialogSettings("OpenFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), String.Empty, Resources.TraceImport_FileFilter, false));

            if (path != null)
            {
                SendInfoToHMI("ChangeDisplayMode", true);
                try
                {
                    DialogService.SetResource(this.kernel);

                    status = ImportTrace(path);
                    if (!status)
                    {
                        List<string> param = new List<string>();
                        param.Add(Resources.Exception_ImportTrace_Failed);
                        DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), kernel, param);
                    }
                }
                catch
                {
                    // Any exception from the import is reported as an invalid file, and status
                    // stays false.
                    List<string> param = new List<string>();
                    param.Add(Resources.Exception_ImportTrace_InvalidFile);
                    DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), kernel, param);
                }
            }
            return status;
        }

        public bool ImportTrace(string fileName)
        {
            // Delegates entirely to the scope configuration.
            return scopeConfiguration.ImportTrace(fileName);
        }

        /// <summary>
        /// Shows the export trace dialog box.
        /// </summary>
        public bool ExportScopeTraces()
        {
            // fileName stays empty until a name has been chosen, so an access-denied error raised
            // before that shows an empty file name in the message.
            string fileName = string.Empty;
            bool retVal = false;
            try
            {
                string folder = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.FunctionManager,
                                                            kernel,
                                                            new FileDialogSettings("SaveFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Resources.Setting_Untitled_TraceFileName, Resources.TraceExport_FileFilter, false));
                if (folder != null)
                {
                    fileName = folder;
                    // The domain id comes from the kernel. ExportTrace itself reports success or
                    // the open-file error.
                    ExportTrace(kernel.DomainId, folder);
                    retVal = true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(string.Format(Resources.Exception_UnAuthorisedFileAccess, fileName));
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
            }
            catch
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(Resources.Exception_ExportTrace_Failed);
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
            }

            return retVal;
        }

        /// <summary>
        /// Works like the parameterless overload but starts in folderName. Returns the chosen file
        /// name, or an empty string when the dialog is cancelled.
        /// </summary>
        public string ExportScopeTraces(string folderName)
        {
            string fileName = string.Empty;
            try
            {
                string folder = Utility.GetFileOfTypeDialog(this.scopeGUIBrick.FunctionManager,
                                                            kernel,
                                                            new FileDialogSettings("SaveFileDialog", folderName, Resources.Setting_Untitled_TraceFileName, Resources.TraceExport_FileFilter, false));
                if (folder != null)
                {
                    fileName = folder;
                    ExportTrace(kernel.DomainId, folder);
                }
            }
            catch (UnauthorizedAccessException)
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(string.Format(Resources.Exception_UnAuthorisedFileAccess, fileName));
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
            }
            catch
            {
                DialogService.SetResource(this.kernel);

                List<string> param = new List<string>();
                param.Add(Resources.Exception_ExportTrace_Failed);
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.kernel, param);
            }
            return fileName;
        }

        /// <summary>
        /// Refuses to overwrite a file that IsFileOpenOrReadOnly flags and shows its message
        /// instead. Otherwise it writes the domain id, DtmId, used devices and the whole trace
        /// list, then confirms with an information box.
        /// </summary>
        public void ExportTrace(string domainId, string fileName)
        {
            object[] ret = Utility.IsFileOpenOrReadOnly(ref fileName);
            if (System.IO.File.Exists(fileName) && (bool)ret[0])
            {
                List<string> param = new List<string>();
                param.Add(Resources.Exception_SaveTraces_Failed + "\n" + (string)ret[1]);
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error), this.scopeGUIBrick.Kernel, param);
                return;
            }

            ExportTraceData.WriteFile(domainId, scopeConfiguration.DtmId, scopeConfiguration.UsedDevices, scopeConfiguration.TraceDataList, fileName);

            List<string> param1 = new List<string>(new string[] { Resources.TraceEXPORT });
            DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Infos, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.TraceEXPORTTITLE), this.scopeGUIBrick.Kernel, param1);
        }

        #endregion

        #region SaveTraceImage/AddTraceComment/ShowPerformanceCursor/CopyTraceImageToClipboard
        public bool SaveTraceImage()
        {
            // The dialog result array holds a status at index 0, where 1 means a file was chosen,
            // and the updated settings at index 1.
            bool isDone = false;
            FileDialogSettings settings = new FileDialogSettings("SaveFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Resources.TraceImage_FileName, Resources.CopyTrace_Filter, false);
            object[] items = this.scopeGUIBrick.functionManager.DisplayFileDialogBox(settings);

            if (items != null && (int)items[0] == 1)
            {
                FileDialogSettings settings1 = (FileDialogSettings)items[1];  

                ImageFormat imgFormat = null;
                ImageFormat imgFormatFromFileExt = null;
                string ext = System.IO.Path.GetExtension(settings1.SelectedFile);
                bool isInvalidExtension = false;
                // Recognised extensions are .bmp, .jpeg and .png, compared without regard to case.
                // Any other extension, including .jpg, stops the save and returns false. A name
                // with no extension is accepted.
                if (!string.IsNullOrEmpty(ext))
                {
                    if (ext.Equals(".bmp", StringComparison.CurrentCultureIgnoreCase))
                    {
                        imgFormatFromFileExt = ImageFormat.Bmp;
                    }
                    else if (ext.Equals(".jpeg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        imgFormatFromFileExt = ImageFormat.Jpeg;
                    }
                    else if (ext.Equals(".png", StringComparison.CurrentCultureIgnoreCase))
                    {
                        imgFormatFromFileExt = ImageFormat.Png;
                    }
                    else
                    {
                        isInvalidExtension = true;
                    }
                }


                // The filter index maps 0 to PNG, 1 to BMP and 2 to JPEG. Any other index leaves
                // the format null.
                switch (settings1.FilterIndex)
                {
                    case 0:
                        imgFormat = ImageFormat.Png;
                        break;
                    case 1:
                        imgFormat = ImageFormat.Bmp;
                        break;
                    case 2:
                        imgFormat = ImageFormat.Jpeg;
                        break;
                }

                if (!isInvalidExtension)
                {
                    string localFileName = settings1.SelectedFile;
                    ImageFormat localImgFormat = null;

                    // When the extension and the filter differ, the extension wins. With filter
                    // index 1 (BMP), the name trace.png saves as PNG, while the name trace with no
                    // extension saves as BMP.
                    if (imgFormatFromFileExt == imgFormat || String.IsNullOrEmpty(ext))
                    {
                        localImgFormat = imgFormat;
                    }
                    else
                    {
                        localImgFormat = imgFormatFromFileExt;
                    }

                    // The image is not written here. A TraceImage request is queued for the HMI,
                    // so true means the request was sent.
                    SendInfoToHMIAsync("SaveTraceImage", new TraceImage(localFileName, localImgFormat));
                    isDone = true;
                }
            }

            return isDone;
        }

        public void ShowPerformanceCursor()
        {
            // Does nothing unless the kernel exists and a synchronous DeviceCustomCursor service
            // is registered. A null service result sends nothing to the HMI.
            if (kernel != null && kernel.ServicesManager.SynchronousServiceRegistered("DeviceCustomCursor"))
            {
                object[] curs = kernel.ServicesManager.ExecuteInternalService("DeviceCustomCursor");
                if (curs != null)
                {
                    SendInfoToHMI("ShowPerformanceCursor", curs);
                }
            }
        }

        public bool CopyTraceImageToClipboard()
        {
            // Returns true as soon as the asynchronous request is queued.
            SendInfoToHMIAsync("CopyTraceImageToClipboard", null);
            return true;
        }

        public void AddTraceComment()
        {
            // Sends the request synchronously with an empty payload.
            SendInfoToHMI("AddTraceComment", String.Empty);
        }

        public bool GetFftConfiguration()
        {
            bool isFftChanged = false;
            try
            {
                // A new FftSettings built from the current one is handed to the FftConfiguration
                // dialog.
                FftSettings setting = new FftSettings(scopeConfiguration.FftSetting);
                object[] ret = DialogService.ShowDialog("FftConfiguration", this.scopeGUIBrick.Kernel, new object[] { setting });
                // The result must have more than one element. Its first element must be an object
                // array whose first item is "OK", and the new settings are at index 1 of that
                // inner array.
                if (ret != null && ret.Length > 1)
                {
                    var retArray = ret[0] as Object[];
                    if (retArray != null && retArray.Length > 0 && ((string)retArray[0]).Equals("OK"))
                    {
                        // When the == comparison finds the settings unchanged, the method returns
                        // true at once without touching any trace.
                        if (scopeConfiguration.FftSetting == (FftSettings)retArray[1])
                        {
                            return true;
                        }

                        scopeConfiguration.FftSetting = (FftSettings)retArray[1];
                        // The new settings are always stored, but traces are recomputed only while
                        // the frequency display is active. Then the HMI data points are cleared,
                        // each trace that is not None runs ApplyFFT and has its data resent, and
                        // the view autoscales. Only this path sets the result to true.
                        if (scopeConfiguration.ActiveDisplayType == TraceDisplayType.Frequency && TraceController != null)
                        {
                            SendInfoToHMI("ClearDataPoints", String.Empty);
                            foreach (ScopeGUI.Architecture.ScopeModel.TraceData trace in scopeConfiguration.TraceDataList)
                            {
                                if (trace.Type != TraceType.None)
                                {
                                    trace.ApplyFFT();
                                    SendInfoToHMI("UpdateTraceData", new TraceControlInfo() { TraceId = trace.Id, Data = trace.Data });
                                }
                            }
                            SendInfoToHMI("AutoScale", String.Empty);
                            isFftChanged = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a failed cast of the dialog result, is shown with its
                // own message text, and the result stays false.
                DialogService.SetResource(this.kernel);
                List<string> param = new List<string>() { e.Message };
                DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.OK, DD.FM.MsgBt.OK, Resources.Message_Title_Error),
                                                   this.kernel, param);
            }

            return isFftChanged;
        }

        public void ReloadScopeHmi()
        {
            // Asynchronous reload request, unlike the synchronous ReloadData sent after opening a
            // configuration.
            SendInfoToHMIAsync("ReloadData", true);
        }
        #endregion

        /// <summary>
        /// Checks if Scope contains any trace
        /// </summary>
        /// <value></value>
        public bool HasTrace
        {
            get
            {
                // True when any channel link has an active trace index above 0 and a first trace
                // holding data. A link with ActiveTrace 1 and points in Traces[0] gives true.
                // Right after a configuration is opened, every ActiveTrace is 0, so it gives
                // false. A null link would throw here.
                bool flag = false;
                foreach (ScopeGUI.Architecture.ScopeModel.ChannelData channel in scopeConfiguration.ChannelLinkList)
                {
                    if (channel.ActiveTrace > 0 && channel.Traces[0] != null && channel.Traces[0].Data.Count > 0)
                    {
                        flag = true;
                    }
                }
                return flag;
            }
        }
               
        /// <summary>
        /// Sets the business presenter.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        public override void SetBusinessPresenter(ScopeBusinessPresenter presenter)
        {
            // The base class stores the presenter first, then the same presenter goes to all five
            // child controllers.
            base.SetBusinessPresenter(presenter);

            this.ChannelController.SetBusinessPresenter(presenter);
            this.TriggerController.SetBusinessPresenter(presenter);
            this.SettingsController.SetBusinessPresenter(presenter);
            this.CaptureDataController.SetBusinessPresenter(presenter);
            this.TraceController.SetBusinessPresenter(presenter);
        }

        /// <summary>
        /// Gets the current settings parameters.
        /// </summary>
        /// <returns>List of setting panel parameters.</returns>
        public IList<SettingParamControlInfo> GetCurrentSettingsParameters()
        {
            // The foreach casts every entry to SettingParameterInfo, so the list must hold only
            // that type. The label joins captions 0 and 1 with " : " when caption 1 is non-empty:
            // "Speed" and "Axis 1" give "Speed : Axis 1".
            List<ParameterInfo> settingParameters = this.scopeConfiguration.ActiveScope.SettingsData.ParameterList;
            IList<SettingParamControlInfo> result = new List<SettingParamControlInfo>(settingParameters.Count);
            foreach (SettingParameterInfo param in settingParameters)
            {
                string caption = param.ParameterCaption(0);
                caption += string.IsNullOrEmpty(param.ParameterCaption(1)) ? "" : " : " + param.ParameterCaption(1);

                SettingParamControlInfo info = new SettingParamControlInfo();
                info.Code = param.Id;
                info.LongLabel = caption;
                info.DeviceName = param.DeviceName;
                info.Path = param.Path;
                info.Tooltip = Utility.GetToolTip(param);

                // Fills in the control type, enum items, display value and modified flag.
                GetControlType(param, info);

                result.Add(info);        
            }
            return result;
        }

        private void GetControlType(SettingParameterInfo parameter, SettingParamControlInfo controlInfo)
        {
            // The attribute to edit is named by the parameter's scope mapping, and its data type
            // picks the control. A base type whose name starts with "Enum" gives a combo box
            // filled with the possible values, any other type a text box, and a null type leaves
            // the control type untouched.
            IExtendedAttribute attMap = parameter.Parameter.GetAttribute(parameter.ScopeMapping.EditParamAttribName);
            IDataType dataType = attMap.DataType;
            if (dataType != null)
            {
                Type dataTypeName = dataType.GetType().BaseType;
                if (dataTypeName != null && dataTypeName.Name.StartsWith("Enum"))
                {
                    controlInfo.ValueControlType = ValueControlType.ComboBoxType;
                    Collection<string> enumItems = new Collection<string>(this.parameterManagerService.GetPossibleValues(attMap));
                    // The caller passes a newly created SettingParamControlInfo, so this compares
                    // against the EnumItems a fresh instance starts with.
                    if (!ScopeCommon.Utilities.AreEnumItemsEqual(controlInfo.EnumItems, enumItems))
                    {                        
                        controlInfo.EnumItems = enumItems;
                    }
                }
                else
                {
                    controlInfo.ValueControlType = ValueControlType.TextBoxType;
                }
            }
            
            // An empty display value keeps the control's existing value instead of clearing it.
            string fValue = parameterManagerService.GetDisplayModeValue(attMap);
            if (!string.IsNullOrEmpty(fValue))
            {
                controlInfo.Value = fValue;
            }

            // The modified flag comes from the attribute's ModifiedFS property when that property
            // is an IAttribute. Otherwise Modified keeps its default.
            IAttribute modifiedAtt = attMap.GetProperty("ModifiedFS") as IAttribute;
            if (modifiedAtt != null)
            {
                controlInfo.Modified = modifiedAtt.AsBoolean();
            }
        }

        /// <summary>
        /// Gets the capture parameters.
        /// </summary>
        /// <returns>List of capture panel parameters.</returns>
        public IList<ParamControlInfo> GetCurrentCaptureParameters()
        {
            // Builds one entry per capture parameter, in list order, with the same two-part
            // caption as the settings panel and the parameter's CaptureValue as its value. Each
            // entry must be a CaptureDataParameterInfo.
            List<ParameterInfo> captureParameters = this.scopeConfiguration.ActiveScope.Capture.ParametersList;
            IList<ParamControlInfo> result = new List<ParamControlInfo>(captureParameters.Count);
            foreach (CaptureDataParameterInfo param in captureParameters)
            {
                string caption = param.ParameterCaption(0);
                caption += string.IsNullOrEmpty(param.ParameterCaption(1)) ? "" : " : " + param.ParameterCaption(1);

                ParamControlInfo info = new ParamControlInfo ();
                info.Code = param.Id;
                info.LongLabel = caption;
                info.DeviceName = param.DeviceName;
                info.Path = param.Path;
                info.Value = param.CaptureValue;
                info.Tooltip = Utility.GetToolTip(param);                

                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Gets the current channel parameters.
        /// </summary>
        /// <returns> List of used defined channel parameters.</returns>
        public IList<ChannelParamControlInfo> GetCurrentChannelParameters()
        {
            // Channel slots without parameter info are skipped, so the result can be shorter than
            // the channel list.
            List<ChannelInfo> channelParameters = this.scopeConfiguration.ActiveScope.Channels;
            IList<ChannelParamControlInfo> result = new List<ChannelParamControlInfo>(channelParameters.Count);
            foreach (ChannelInfo param in channelParameters)
            {
                if (param.ChannelParamInfo != null)
                {
                    string caption = param.ChannelParamInfo.ParameterCaption(0);
                    caption += string.IsNullOrEmpty(param.ChannelParamInfo.ParameterCaption(1)) ? "" : " : " + param.ChannelParamInfo.ParameterCaption(1);
                    // When both captions are empty, the parameter id becomes the label.
                    caption = string.IsNullOrEmpty(caption) ? param.ChannelParamInfo.Id : caption;

                    ChannelParamControlInfo info = new ChannelParamControlInfo();
                    info.Code = param.ChannelParamInfo.Id;
                    info.LongLabel = caption;
                    // Every returned entry is marked as enabled.
                    info.Enabled = true;
                    info.DeviceName = param.ChannelParamInfo.DeviceName;
                    info.Path = param.ChannelParamInfo.Path;
                    info.Tooltip = Utility.GetToolTip(param.ChannelParamInfo);
                    info.Color = param.ChannelParamInfo.ChannelColor;
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes all traces.
        /// </summary>
        public bool DeleteAllTraces()
        {
            // Only a Yes answer deletes. The trace controller deletes the traces first, and the
            // configuration's next-active-trace state is reset afterwards.
            bool ret = false;
            DialogService.SetResource(this.kernel);

            if (DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Question, DD.FM.MsgStyle.Yes_No, DD.FM.MsgBt.No, Resources.Message_Title_DeleteAllTrace),
                                                        this.kernel, new List<string>() { Resources.Message_DeleteAllTraces }) == DD.FM.MsgBt.Yes)
            {
                this.TraceController.DeleteAllTrace();
                scopeConfiguration.ResetNextActiveTrace();
                ret = true;
            }

            return ret;
        }

        internal void SetFunctions(FunctionState functionState)
        {
            // States without a function id are ignored. Otherwise the function state is changed
            // and function manager notifications are switched on.
            if (!string.IsNullOrEmpty(functionState.FuntionId))
            {
                scopeGUIBrick.functionManager.ChangeFunctionState(funcModelId, functionState.FuntionId, functionState.FuntionName, functionState.State);
                scopeGUIBrick.functionManager.EnableNotifications(true);
            }
        }

        public void SetLoadingState(bool newValue)
        {
            // Sets the same loading flag on this controller and on each of the five child
            // controllers, so all of them share one loading state.
            Loading = newValue;
            ChannelController.Loading = newValue;
            TriggerController.Loading = newValue;
            SettingsController.Loading = newValue;
            CaptureDataController.Loading = newValue;
            TraceController.Loading = newValue;
        }

        private ScopeCommon.ChannelParamControlInfo ConvertToChannelParamControllInfo(ChannelParameterInfo channelParameter)
        {
            // Returns null for a null parameter. Otherwise it copies the device name, path and
            // long label, and uses the parameter id as the code.
            ScopeCommon.ChannelParamControlInfo result = null;
            if (channelParameter != null)
            {
                result = new ChannelParamControlInfo();
                result.DeviceName = channelParameter.DeviceName;
                result.Path = channelParameter.Path;
                result.LongLabel = channelParameter.LongLabel;
                result.Code = channelParameter.Id;
            }
            return result;
        }

        private void ResetScope(ScopeType scope)
        {
            // Unlike the SelectedScopeType setter, this always applies the type, even when it is
            // already active, and never asks the user. It then tells the HMI and resets the
            // channel groups.
            selectedScopeType = scope;
            scopeConfiguration.ActiveScopeType = scope;
            iDeviceParameterService.SetActiveScope(scopeConfiguration.ActiveScopeType);

            SendInfoToHMI("SetScopeType", selectedScopeType);
            ChannelController.ResetChannelGroups();
        }

        /// <summary>
        /// Read by ValidateModification, where NoModification skips the confirmation request.
        /// </summary>
        protected TypeOfDatasetChange TypeOfDataChanged
        {
            get { return _typeOfDataChanged; }
            set { _typeOfDataChanged = value; }
        }
        
        /// <summary>
        /// Sets the change kind back to user data modification, and derived classes may override
        /// this.
        /// </summary>
        protected virtual void UpdateModifiedDataType()
        {
            TypeOfDataChanged = TypeOfDatasetChange.UserDataModification;
        }

        protected bool ValidateModification()
        {
            // Returns true when nothing is pending or the ParametersManagerServices service is not
            // registered. Otherwise the service receives a cancel-modification request for the
            // current change kind. A bool in the first result slot decides the outcome, and any
            // other result keeps true.
            bool result = true;
            if (TypeOfDataChanged != TypeOfDatasetChange.NoModification)
            {
                string name = "ParametersManagerServices";
                if (kernel.ServicesManager.SynchronousServiceRegistered(name))
                {
                    object[] servicesParams = new object[] { PMServicesType.SendUserCancelModificationRequest, TypeOfDataChanged };
                    object[] ret = kernel.ServicesManager.ExecuteInternalService(name, servicesParams);
                    if (ret != null && ret.Length > 0 && ret[0] is bool)
                    {
                        result = (bool)ret[0];
                    }
                }
            }

            return result;
        }
    }
}
