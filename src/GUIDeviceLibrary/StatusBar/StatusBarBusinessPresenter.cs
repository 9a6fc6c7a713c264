/*
 * Mirrors a fixed set of status-bar areas, held as attributes of the system device's extra-data
 * parameter model, into StatusBarInfo objects that are pushed to the HMI. InitializePresenter
 * resolves the parameter manager and dependencies engine. It then has InitializeStatusStrip look
 * up each area's properties, subscribe to their ValueChanged events and send their first values,
 * and only then loads the dependency file. Later changes flow from OnAttributeValueChanged through
 * UpdateStatusBar to the same update methods, keyed by statusToolsDictionary. TreatCurrentRequest
 * answers two GetInfoRqst ids, and ReleasePresenter undoes the subscriptions and dependency group
 * so a later InitializePresenter rebuilds everything.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UIMessagesLibrary.UISpecificMessages;
using DependenciesEngine;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.UIPresenter;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;

namespace GUIDeviceLibrary.StatusBar
{
    /// <summary>
    /// Set business features to the status bar control.
    /// </summary>
    public class StatusBarBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// dependencies engine.
        /// </summary>
        private IDependenciesEngine dependenciesEngine;
        /// <summary>
        /// functions manager brick ref.
        /// </summary>
        private FunctionsManagerBrick functionManager;
        /// <summary>
        /// dependencies file path.
        /// </summary>
        private string dependenciesFilePath;
        /// <summary>
        /// At least one status panel was initialized.
        /// </summary>
        private bool isStatusPanelInitialized;
        /// <summary>
        /// To be use to get all tools of all DTM status area and instance state area
        /// </summary>
        private IParametersManagerPort parametersManager;
        /// <summary>
        /// To be use to get statuses to valorize according to modified attributes.
        /// </summary>
        private Dictionary<IAttribute, StatusBarInfo> statusToolsDictionary;

        private const string PM_ENVIRONMENT_MODEL = "Environment";
        /// <summary>
        /// Configuration segment used in every attribute ID built by GetAndStoreAttribute, so all
        /// area attributes live under the same CFG node of the Environment model.
        /// </summary>
        private const string CONFIG_DTM_STATUS_BAR = "DTMStatusBar";
        /// <summary>
        /// Area names form the PRM segment of the attribute ID and become the outer keys of the map
        /// returned for GetStatusBarInfoList.
        /// </summary>
        private const string PARAM_DATA_SOURCE_AREA = "DataSource_Area";
        private const string PARAM_DATA_SET_STATE_AREA = "DataSetState_Area";
        private const string PARAM_PROGRESS_ACTION_AREA = "ProgressAction_Area";
        private const string PARAM_CURRENT_OPERATION_AREA = "CurrentOperation_Area";
        private const string PARAM_DEVICE_STATUS_AREA = "DeviceStatus_Area";
        private const string PARAM_WARNING_MESSAGE_AREA = "WarningMessage_Area";
        private const string PARAM_CONNEXION_STATE_AREA = "ConnexionState_Area";
        private const string PARAM_DIRECT_MODE_AREA = "DirectMode_Area";
        private const string PARAM_INSTANCE_DATASET_STATE_AREA = "InstanceDatasetState_Area";
        private const string PARAM_COMM_IN_PROGRESS_AREA = "CommInProgress_Area";

        /// <summary>
        /// Property names form the ATB segment of the attribute ID, key the inner per-area
        /// dictionary, and select the branch in UpdateToolIconLabel.
        /// </summary>
        private const string ATB_LABEL_TEXT_PROPERTY = "label.Text";
        private const string ATB_LABEL_FONT_COLOR_PROPERTY = "label.Font.Color";
        private const string ATB_ICON_PATH_PROPERTY = "icon.Path";
        private const string ATB_TOOLTIP_TEXT_PROPERTY = "tooltip.Text";
        private const string ATB_PROGRESS_BAR_MIN_PROPERTY = "progressBar.Min";
        private const string ATB_PROGRESS_BAR_MAX_PROPERTY = "progressBar.Max";
        private const string ATB_PROGRESS_BAR_VALUE_PROPERTY = "progressBar.Value";
        private const string ATB_PROGRESS_BAR_STEP_PROPERTY = "progressBar.Step";
        private const string ATB_PROGRESS_BAR_ROLLING_MODE_PROPERTY = "progressBar.UseRollingMode";

        /// <summary>
        /// Placeholder that may appear in icon paths; ImageFromFile replaces it with the bin path,
        /// and OnAttributeValueChanged leaves paths containing it unprefixed.
        /// </summary>
        private const string ABSOLUTE_PATH_PM_TAG = "{AbsoluteRootPath}";

        /// <summary>
        /// Treats the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Stays null for any request that is not a GetInfoRqst, or whose InfoId is neither of
            // the two handled ids.
            UiResponseMessage ret = null;
            GetInfoRqst qtrmsg = request as GetInfoRqst;

            if (qtrmsg != null)
            {
                // Ordinal comparison under the invariant culture; the two ids are distinct, so at
                // most one of the two branches assigns ret.
                if ("GetStatusBarInfoList".Equals(qtrmsg.InfoId, StringComparison.InvariantCulture))
                {
                    ret = this.GetInfoIdValue();
                }
                if ("GetModifiedParameters".Equals(qtrmsg.InfoId, StringComparison.InvariantCulture))
                {
                    ret = this.GetListOfModifiedParameters();
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets the list of modified parameters.
        /// </summary>
        /// <returns></returns>
        private UiResponseMessage GetListOfModifiedParameters()
        {
            GetInfoRsp rspMsg = new GetInfoRsp(this.panelId);
            rspMsg.InfoId = "GetModifiedParameters";
            // The device is looked up on every call rather than cached, because only this method
            // needs it.
            SystemDeviceBrick device = (SystemDeviceBrick)this.kernel.ElementsProvider.GetElement<DeviceBrick>(this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
            // Assigned here on every call; this method is the only place the field is used.
            functionManager = this.kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(this.kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions");

            // When the service is absent nothing is shown, but the response still reports DONE.
            if (device.SynchronousServiceExists("ParametersManagerServices"))
            {
                // The service receives a single argument selecting the modified-parameters query.
                object[] parameters = new object[] { ParametersManager.Services.PMServicesType.GET_MODIFIED_PARAMETERS_INFO };
                object[] data = device.ExecuteSynchronousDeviceService("ParametersManagerServices", parameters);
                if ((data != null) && (data.Length > 0) && (data[0] != null))
                {
                    object[] columnInfo = data[0] as object[];
                    // The first result is expected to be an object array whose element 0 is a
                    // success flag and element 1 the list of modified parameters; fewer than two
                    // elements skips the dialog.
                    if ((columnInfo != null) && (columnInfo.Length > 1) && (((bool)columnInfo[0]) == true))
                    {
                        List<ModifiedParametersInfo> columnName = columnInfo[1] as List<ModifiedParametersInfo>;
                        if ((columnName != null) && (columnName.Count > 0))
                        { 
                            // The dialog is shown only when at least one modified parameter is
                            // returned; an empty list opens nothing.
                            functionManager.DisplayComplexDialogBox("ModifiedParameterDialog", new object[] { (columnName) });
                        }
                    }
                }
            }
            rspMsg.Value = "DONE";
            return rspMsg;
        }

        /// <summary>
        /// Gets the tool box default configuration.
        /// </summary>
        /// <returns></returns>
        private UiResponseMessage GetInfoIdValue()
        {
            // Requires InitializePresenter to have run, since statusToolsDictionary is only
            // created there.
            GetInfoRsp rspMsg = new GetInfoRsp(this.panelId);
            rspMsg.InfoId = "GetStatusBarInfoList";

            // Split by Area.
            Dictionary<string, Dictionary<string, StatusBarInfo>> infoByArea = new Dictionary<string, Dictionary<string, StatusBarInfo>>();
            // Regroups the flat attribute-keyed dictionary by area, then by property name; for
            // example, label.Text and icon.Path of DataSource_Area end up as two keys under
            // infoByArea["DataSource_Area"]. A second entry with the same area and property name
            // would make Dictionary.Add throw.
            foreach (KeyValuePair<IAttribute, StatusBarInfo> info in this.statusToolsDictionary)
            {
                // Both branches add the entry the same way; the first branch only creates the
                // inner dictionary before adding.
                if (!infoByArea.ContainsKey(info.Value.Area))
                {
                    infoByArea.Add(info.Value.Area, new Dictionary<string, StatusBarInfo>());
                    // Add the First One.
                    infoByArea[info.Value.Area].Add(info.Value.PropertyName, info.Value);
                }
                else
                {
                    infoByArea[info.Value.Area].Add(info.Value.PropertyName, info.Value);
                }
            }
            // The map holds the same StatusBarInfo instances the update methods modify, so each
            // value reflects the latest attribute change.
            rspMsg.Value = infoByArea;
            return rspMsg;
        }

        /// <summary>
        /// Initializes the presenter.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when exception occures during call.</exception>
        /// <exception cref="System.InvalidOperationException">Thrown when exception occures during call.</exception>
        public override bool InitializePresenter(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id", "Panel Id can't be null");
            }
            if (this.kernel == null)
            {
                throw new InvalidOperationException("kernel can't be null");
            }
            this.panelId = id;

            // Skips the lookups and subscriptions when already initialized, so a second call only
            // updates panelId and does not subscribe twice; ReleasePresenter resets the flag.
            if (!isStatusPanelInitialized)
            {
               // A fresh dictionary on each real initialization, so ReleasePresenter followed by
               // InitializePresenter starts from empty.
               this.statusToolsDictionary = new Dictionary<IAttribute, StatusBarInfo>();
               SystemDeviceBrick device = (SystemDeviceBrick)this.kernel.ElementsProvider.GetElement<DeviceBrick>(this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");

                // The status-bar attributes are read from the system device's extra-data parameter
                // model, not from any other model.
                string pathPM = this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
                this.parametersManager = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(pathPM).parameterManagerPort;

                // Fill dependencies engine & 
                string dePath = this.kernel.DomainId + "#DependencyModule#DependencyModule.CD.DependencyEngine";
                this.dependenciesEngine = this.kernel.ElementsProvider.GetElement<DependenciesEngine.DependencyEngineBrick>(dePath).dependenciesEngine;
                // The dependency file name is resolved against the device's data path;
                // LinkStatusDataToStatusBar checks whether it exists.
                this.dependenciesFilePath = this.kernel.GetFullAbsoluteDataPath(device, "DeviceStatusBar.GUI.DE.xml");

                // Runs before the dependencies are loaded so the dictionary and handlers already
                // exist; any attribute change raised while loading then reaches
                // OnAttributeValueChanged.
                this.InitializeStatusStrip();

                this.LinkStatusDataToStatusBar();

                this.isStatusPanelInitialized = true;
            }
            return true;
        }

        /// <summary>
        /// Initialize the status strip.
        /// </summary>
        private void InitializeStatusStrip()
        {
            // Without a parameter manager no tool is created, the dictionary stays empty and
            // GetStatusBarInfoList returns an empty map.
            if (this.parametersManager != null)
            {

                // Call order sets the order in which the initial events reach the HMI; only the
                // progress action area uses the progress-bar properties.
                this.InitializeIconLabelTool(PARAM_CONNEXION_STATE_AREA);

                this.InitializeIconLabelTool(PARAM_COMM_IN_PROGRESS_AREA);

                this.InitializeIconLabelTool(PARAM_DATA_SOURCE_AREA);

                this.InitializeIconLabelTool(PARAM_INSTANCE_DATASET_STATE_AREA);

                this.InitializeIconLabelTool(PARAM_DATA_SET_STATE_AREA);

                this.InitializeIconLabelTool(PARAM_DIRECT_MODE_AREA);

                this.InitializeIconLabelTool(PARAM_DEVICE_STATUS_AREA);

                this.InitializeIconLabelTool(PARAM_CURRENT_OPERATION_AREA);

                this.InitializeProgressBarTool(PARAM_PROGRESS_ACTION_AREA);

                this.InitializeIconLabelTool(PARAM_WARNING_MESSAGE_AREA);
            }
        }

        /// <summary>
        /// Initializes icon label tool.
        /// </summary>
        /// <param name="areaName">Name of the area.</param>
        private void InitializeIconLabelTool(string areaName)
        {
            // For each of the four properties: create its info, look up and subscribe to its
            // attribute, then send the current value. A missing attribute is returned as null, is
            // not stored, and UpdateToolIconLabel then sends nothing.
            StatusBarInfo statusBarInfo = new StatusBarInfo(areaName, ATB_LABEL_TEXT_PROPERTY);
            IAttribute changingAttribute = this.GetAndStoreAttribute(areaName, ATB_LABEL_TEXT_PROPERTY, statusBarInfo);
            this.UpdateToolIconLabel(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_LABEL_FONT_COLOR_PROPERTY);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_LABEL_FONT_COLOR_PROPERTY, statusBarInfo);
            this.UpdateToolIconLabel(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_TOOLTIP_TEXT_PROPERTY);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_TOOLTIP_TEXT_PROPERTY, statusBarInfo);
            this.UpdateToolIconLabel(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_ICON_PATH_PROPERTY);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_ICON_PATH_PROPERTY, statusBarInfo);
            this.UpdateToolIconLabel(changingAttribute, statusBarInfo);
        }

        /// <summary>
        /// Initialize progress bar tool.
        /// </summary>
        /// <param name="areaName">Name of the area.</param>
        private void InitializeProgressBarTool(string areaName)
        {
            // Same pattern as the icon-label tool but with five numeric-style properties typed
            // PROGRESSBARTYPE, so later changes are routed to UpdateToolProgressBar; Max is sent
            // before Min and Value.
            StatusBarInfo statusBarInfo = new StatusBarInfo(areaName, ATB_PROGRESS_BAR_MAX_PROPERTY, StatusBarInfo.StatusType.PROGRESSBARTYPE);
            IAttribute changingAttribute = this.GetAndStoreAttribute(areaName, ATB_PROGRESS_BAR_MAX_PROPERTY, statusBarInfo);
            this.UpdateToolProgressBar(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_PROGRESS_BAR_MIN_PROPERTY, StatusBarInfo.StatusType.PROGRESSBARTYPE);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_PROGRESS_BAR_MIN_PROPERTY, statusBarInfo);
            this.UpdateToolProgressBar(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_PROGRESS_BAR_VALUE_PROPERTY, StatusBarInfo.StatusType.PROGRESSBARTYPE);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_PROGRESS_BAR_VALUE_PROPERTY, statusBarInfo);
            this.UpdateToolProgressBar(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_PROGRESS_BAR_STEP_PROPERTY, StatusBarInfo.StatusType.PROGRESSBARTYPE);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_PROGRESS_BAR_STEP_PROPERTY, statusBarInfo);
            this.UpdateToolProgressBar(changingAttribute, statusBarInfo);

            statusBarInfo = new StatusBarInfo(areaName, ATB_PROGRESS_BAR_ROLLING_MODE_PROPERTY, StatusBarInfo.StatusType.PROGRESSBARTYPE);
            changingAttribute = this.GetAndStoreAttribute(areaName, ATB_PROGRESS_BAR_ROLLING_MODE_PROPERTY, statusBarInfo);
            this.UpdateToolProgressBar(changingAttribute, statusBarInfo);
        }

        /// <summary>
        /// Gets and stores changing attribute.
        /// </summary>
        /// <param name="parameterName">Name of the area.</param>
        /// <param name="attributeName">Name of the toolstrip property.</param>
        /// <param name="statusBarInfo">StatusBarInfo associated to the toolstrip property.</param>
        /// <returns>The changing attribute.</returns>
        private IAttribute GetAndStoreAttribute(string parameterName, string attributeName, StatusBarInfo statusBarInfo)
        {
            // Worked example: area DataSource_Area and property label.Text give
            // MDL#Environment|CFG#DTMStatusBar|PRM#DataSource_Area|ATB#label.Text.
            const string ENVIRONMENT_MODEL = "Environment";
            const string PM_MODEL_VALUE = "MDL#" + ENVIRONMENT_MODEL;
            const string PARAM_VALUE = "|CFG#" + CONFIG_DTM_STATUS_BAR + "|PRM#";
            const string ATB_VALUE = "|ATB#";

            string changingAttribID = PM_MODEL_VALUE + PARAM_VALUE + parameterName + ATB_VALUE + attributeName;
            IAttribute changingAttrib = this.parametersManager.GetAttribute(changingAttribID);
            if (changingAttrib != null)
            {
                // Only attributes that exist are subscribed and stored; the attribute object
                // itself is the dictionary key, so the same attribute cannot be stored twice.
                changingAttrib.ValueChanged += OnAttributeValueChanged;
                this.statusToolsDictionary.Add(changingAttrib, statusBarInfo);
            }
            return changingAttrib;
        }

        /// <summary>
        /// Called when the attribute value changes.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="attribute">The modificated attribute.</param>
        private void OnAttributeValueChanged(object sender, IAttribute attribute)
        {
            // convert stays false unless an icon path is rewritten below, in which case this call
            // sends nothing for the relative value.
            bool convert = false;
            // Changes made by this presenter itself carry this as sender and skip the rewrite
            // check, so a ValueChanged raised by the rewrite goes straight to UpdateStatusBar.
            if (sender != this)
            {
                if (((ParametersManager.Valorizations.IElement)attribute).Id == ATB_ICON_PATH_PROPERTY)
                {
                    string value = attribute.AsString();
                    // A path is prefixed only if it does not already start with the bin path,
                    // holds no placeholder tag and is not rooted; for example Images\ok.png
                    // becomes the bin path followed by \Images\ok.png.
                    if (!value.StartsWith(this.kernel.GetFullAbsoluteBinPath(".")) && !value.Contains(ABSOLUTE_PATH_PM_TAG) && !Path.IsPathRooted(value))
                    {
                        attribute.ChangeFromString(this, this.kernel.GetFullAbsoluteBinPath(".") + "\\" + value);
                        convert = true;
                    }
                }
            }

            if (!convert)
            {
                this.UpdateStatusBar(attribute);
            }
        }

        /// <summary>
        ///  Add the tool strip associated to attribute in agument to the toolstrip dictionary and update it.
        /// </summary>
        /// <param name="attribute">Changed attribute.</param>
        private void UpdateStatusBar(IAttribute attribute)
        {
            // Attributes that were never stored in the dictionary are ignored.
            if (this.statusToolsDictionary.ContainsKey(attribute))
            {
                if (this.statusToolsDictionary[attribute].Type == StatusBarInfo.StatusType.ICONLABELTYPE)
                {
                    this.UpdateToolIconLabel(attribute, this.statusToolsDictionary[attribute]);
                }
                else if (this.statusToolsDictionary[attribute].Type == StatusBarInfo.StatusType.PROGRESSBARTYPE)
                {
                    this.UpdateToolProgressBar(attribute, this.statusToolsDictionary[attribute]);
                }
            }
        }

        /// <summary>
        /// Updates the tool icon label.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="toolStripLabel">The Status Bar Info of the tool to be updated </param>
        private void UpdateToolIconLabel(IAttribute attribute, StatusBarInfo toolStripLabel)
        {
            if (attribute != null)
            {
                string type = toolStripLabel.PropertyName;
                switch (type)
                {
                    // Attribute is label.Text
                    case ATB_LABEL_TEXT_PROPERTY:
                        // The label text uses the displayed form of the value, while the other
                        // properties use the raw string.
                        toolStripLabel.Value = attribute.AsDisplayedValue();
                        break;

                    // Attribute is label.Font
                    case ATB_LABEL_FONT_COLOR_PROPERTY:
                        toolStripLabel.Value = attribute.AsString();
                        break;

                    // Attribute is icon.Path
                    case ATB_ICON_PATH_PROPERTY:
                        string toolTipImagePath = attribute.AsString();
                        // ImageFromFile may replace the placeholder tag, so the value sent can
                        // differ from the attribute's string.
                        toolStripLabel.Value = this.ImageFromFile(toolTipImagePath);
                        break;

                    //  Attribute is toolTip.text
                    case ATB_TOOLTIP_TEXT_PROPERTY:
                        string toolStripText = attribute.AsString();
                        // A tooltip made only of whitespace is sent as an empty string.
                        if (toolStripText.Trim().Length == 0)
                        {
                            toolStripText = string.Empty;
                        }
                        toolStripLabel.Value = toolStripText;
                        break;

                    default:
                        break;
                }
                // The event carries the StatusBarInfo itself as Value and sets no InfoId; it is
                // sent even for a property name that no case handles.
                EventInfo evt = new EventInfo(this.panelId);
                evt.Value = toolStripLabel;
                this.NotifyHMIEventOccured(new UiEventMessage[] { evt }, true);
            }
        }

        /// <summary>
        /// Updates the tool progress bar.
        /// </summary>
        /// <param name="attribute">The attribute.</param>
        /// <param name="toolStripProgressBar">The Status Bar Info of the tool to be updated </param>
        private void UpdateToolProgressBar(IAttribute attribute, StatusBarInfo toolStripProgressBar)
        {
            if (attribute != null)
            {
                // Progress-bar values are sent as the attribute's raw object, with no conversion
                // to a string.
                toolStripProgressBar.Value = attribute.AsObject();
                EventInfo evt = new EventInfo(this.panelId);
                evt.Value = toolStripProgressBar;
                this.NotifyHMIEventOccured(new UiEventMessage[] { evt }, true);
            }
        }

        /// <summary>
        /// Images from file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        private string ImageFromFile(string filename)
        {
            // If file don't exist, add the bin directory (replace {AbsoluteRootPath}).
            if (!File.Exists(filename))
            {
                // The tag is replaced only when the path as given does not exist; a path without
                // the tag is returned unchanged.
                filename = filename.Replace(ABSOLUTE_PATH_PM_TAG, this.kernel.GetFullAbsoluteBinPath("."));
            }
            return filename;
        }

        /// <summary>
        /// Links the status data to status bar.
        /// </summary>
        protected virtual void LinkStatusDataToStatusBar()
        {
            // && binds tighter than ||. With a zipped data folder the file is checked through
            // FilesManager, otherwise on disk; if it is absent, no dependencies are loaded.
            if (this.kernel.FilesManager.DataFolderZipped && this.kernel.FilesManager.IsFileExist(this.dependenciesFilePath) ||
                        this.kernel.FilesManager.DataFolderZipped == false && File.Exists(this.dependenciesFilePath))
            {
                string dependenciesReader;
                dependenciesReader = this.kernel.FilesManager.BuildStringReader(this.dependenciesFilePath);
                // The flag is passed to LoadDependencies as true on every load.
                bool unlinkActions = true;
                this.dependenciesEngine.LoadDependencies(dependenciesReader, unlinkActions);
            }
        }

        protected virtual void UnLinkStatusDataToStatusBar()
        {
            // Dependencies are unloaded by the group name DeviceStatusBar rather than by the file
            // path used to load them.
            this.dependenciesEngine.UnloadDependenciesFromGroup("DeviceStatusBar");
        }
        /// <summary>Releases the presenter.</summary>
        public override bool ReleasePresenter()
        {
            // Each stored attribute is unsubscribed before the dictionary is cleared, because
            // clearing first would lose the references needed to remove the handlers.
            foreach (KeyValuePair<IAttribute, StatusBarInfo> entry in this.statusToolsDictionary)
            {
                entry.Key.ValueChanged -= OnAttributeValueChanged;
            }
            this.statusToolsDictionary.Clear();

            this.UnLinkStatusDataToStatusBar();

            // Resetting the flag makes the next InitializePresenter rebuild the dictionary,
            // subscriptions and dependencies.
            this.isStatusPanelInitialized = false;
            return true;
        }
    }
}
