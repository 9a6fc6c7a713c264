/*
 * Lets the user browse and pick the parameters that a scope capture records, and keeps the active
 * scope configuration and the parameters manager's capture groups in step with that choice. A tree
 * of selectable parameters is built recursively from the root device model, and the
 * parameter-selection dialog is shown over it. Each add, remove or modify first updates the active
 * scope's capture list, then mirrors the change into the current capture group, then calls
 * ConfigureScopeService. The supported and current groups are looked up lazily, cached in fields
 * and chosen by scope type, fast or slow, until ResetCaptureGroups reloads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using ScopeGUI.IView;
using ScopeGUI.Services;
using CaptureData = ScopeGUI.ScopeData.CaptureData;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.ScopeData;
using ScopeGUI.Architecture;
using GUILibraryInterfaces.DialogBox;
using ScopeCommon;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Groups;

namespace ScopeGUI.Controller
{
    public class CaptureDataController : Controller<ICaptureView>
    {
        #region Fields

        private readonly CaptureData captureData;
        private readonly IDeviceParameterService iDeviceParameterService;
        private readonly IScopeConfiguration iScopeConfiguration;

        /// <summary>
        /// Appended to the kernel's domain id with a '#' to form the element key of the parameters
        /// manager brick.
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";
        private IModel DeviceModel = null;
        /// <summary>
        /// Cached groups from the "DeviceParameters" model: the group of parameters currently
        /// captured and the group of all capturable ones. Both stay null until
        /// InitiliazeCurrentGroup finds a kernel and a model.
        /// </summary>
        private IGroup currentCaptureGroup = null;
        private IGroup supportedCaptureGroup = null;

        /// <summary>
        /// Markers searched for in each '|'-separated segment of a capture parameter path.
        /// </summary>
        const string CFG = "CFG";
        const string CFGMAIN = "CFG#Main";
        const string MDL = "MDL";
        const string PRM = "PRM";
        const char SPLITTER = '|';

        #endregion

        #region CTor

        public CaptureDataController(CaptureData captureData, ServiceManager servicesManager) : base(servicesManager)
        {
            this.captureData = captureData;
            iDeviceParameterService = servicesManager.GetService<IDeviceParameterService>();
            iScopeConfiguration = servicesManager.GetService<IScopeConfiguration>();
        }
        #endregion



        public ParameterTreeInfo GetParameterList()
        {
            return GetParameterListFromDevice();
        }

        /// <summary>
        /// Returns a root node labelled with the root device, under which each device's parameters
        /// and child devices hang.
        /// </summary>
        ParameterTreeInfo GetParameterListFromDevice() 
        {
            ParameterTreeInfo parameterTreeInfo = new ParameterTreeInfo();
            LoadSupportedParameters(iDeviceParameterService.RootDeviceModel,parameterTreeInfo);
            return parameterTreeInfo;
        }


        /// <summary>
        /// Fills parent for one device and recurses into its child devices. All of the device's own
        /// parameters share one node, whose label comes from the MDL segment and whose children are
        /// configuration nodes holding the parameter leaves.
        /// </summary>
        private void LoadSupportedParameters(IDeviceModel iDeviceModel, ParameterTreeInfo parent)
        {

            parent.Label = iDeviceModel.DeviceLabel;
            ParameterTreeInfo deviceParameterNode = new ParameterTreeInfo();
         
            //supported parameters
            foreach (CaptureDataParameterInfo captureDataParameter in iDeviceModel.ActiveScopeSettings.DataCapture.CaptureDataParameters)
            {

                ParameterTreeInfo leafNode = new ParameterTreeInfo();

                string[] paramPath = captureDataParameter.Path.Split(SPLITTER);
                foreach (string path in paramPath)
                {
                    // Checks run in this order because "CFG#Main" also contains "CFG": without the
                    // CFGMAIN branch first, a main segment would be treated as a configuration
                    // node.
                    if (path.Contains(MDL))
                    {
                        // Drops the first four characters of the segment, so a segment "MDL#X"
                        // gives the label "X". A later MDL segment overwrites an earlier one.
                        deviceParameterNode.Label = path.Substring(4, path.Length - 4);
                       
                    }
                    else if (path.Contains(CFGMAIN))
                    {
                        //nothing to do
                    }
                    else if (path.Contains(CFG))
                    {
                        // The configuration node found or created here becomes the target for any
                        // PRM segment that follows in the same path.
                        leafNode = AddConfig(deviceParameterNode, path.Substring(4, path.Length - 4));
                    }
                    else if(path.Contains(PRM))//prm
                    {                        
                        string captionName = captureDataParameter.ParameterCaption(0);
                        // Joins both captions with " : " when the second one is present, e.g.
                        // "Speed" and "Ref" give "Speed : Ref". A parameter whose combined caption
                        // is empty is left out of the tree.
                        captionName = string.IsNullOrEmpty(captureDataParameter.ParameterCaption(1)) ? captionName : captionName + " : " + captureDataParameter.ParameterCaption(1);
                        if (!string.IsNullOrEmpty(captionName))
                        {
                            ParameterTreeInfo parameterTreeInfo = new ParameterTreeInfo(captureDataParameter.Id, captionName);
                            parameterTreeInfo.Tag = new ParamControlInfo()
                            {
                                Code = captureDataParameter.Id,
                                LongLabel = captionName,
                                DeviceName = captureDataParameter.DeviceName,
                                Path = captureDataParameter.Path,
                                Tooltip=Utility.GetToolTip(captureDataParameter)
                            };
                            leafNode.AddChild(parameterTreeInfo);
                        }
                    }

                }
            }

            // The device's own parameter node is attached only if at least one configuration node
            // was added to it.
            if (deviceParameterNode.ChildParameters != null && deviceParameterNode.ChildParameters.Count > 0)
            {
                parent.AddChild(deviceParameterNode);
            }


            // Child device nodes are always attached, even when the recursion adds nothing under
            // them.
            foreach (IDeviceModel childDeviceModel in iDeviceModel.DeviceModels)
            {
                ParameterTreeInfo deviceModeChildParameterNode = new ParameterTreeInfo(childDeviceModel.Id, childDeviceModel.DeviceLabel);
                parent.AddChild(deviceModeChildParameterNode);
                LoadSupportedParameters(childDeviceModel, deviceModeChildParameterNode);
            }
        }   

        /// <summary>
        /// Returns the existing child whose label equals nodeName, or creates and appends a new
        /// one, so repeated configuration names across paths share a single node.
        /// </summary>
        ParameterTreeInfo AddConfig(ParameterTreeInfo deviceParameterNode, string nodeName)
        {
            if (deviceParameterNode.ChildParameters != null)
            {
                foreach (ParameterTreeInfo configurationNode in deviceParameterNode.ChildParameters)
                {
                    if (configurationNode.Label.Equals(nodeName))
                    {
                        return configurationNode;
                    }
                }
            }
            
            ParameterTreeInfo Config = new ParameterTreeInfo();
            Config.Label = nodeName;
            deviceParameterNode.AddChild(Config);
            return Config;
        }       


        public List<ParameterInfo> GetSelectedParameters()
        {
            return iScopeConfiguration.ActiveScope.Capture.ParametersList;
        }

        #region Capture Data Parameters

        /// <summary>
        /// Enables capture when the list is still empty before the first parameter is added. The
        /// returned value reflects only the scope configuration's add, not the group update.
        /// </summary>
        private bool AddParameter(ParamControlInfo parameterInfo)
        {
            if (parameterInfo == null)
                throw new ArgumentNullException("parameterInfo");

            if(iScopeConfiguration.ActiveScope.Capture.ParametersList.Count==0)
                iScopeConfiguration.ActiveScope.Capture.CaptureEnable = true;

            bool ret=iScopeConfiguration.ActiveScope.Capture.AddParameter(parameterInfo);

            AddParameterToGroup(parameterInfo.Code);

            ConfigureScopeService();

            return ret;
        }

        private ScopeType ScopeType
        {
            get
            {
                return iScopeConfiguration.ActiveScopeType;
            }
        }

        /// <summary>
        /// Opens the selection dialog for up to maxParamToAdd parameters and adds each one chosen.
        /// Returns null if the dialog is not confirmed or nothing is selected, otherwise the whole
        /// selection, whatever each individual add returned.
        /// </summary>
        public List<ParamControlInfo> AddParameter(int maxParamToAdd)
        {
            ParameterTreeInfo parameterTree = GetParameterList();
            List<ParamControlInfo> currentParam = GetCurrentParameters();
            List<ParamControlInfo> selectedParams = null;
            // Group names passed to the dialog default to the fast scope and switch to slow only
            // for SLOWSCOPE.
            string supported = "FastSupportedCaptureDataParameters";
            string current = "FastCurrentCaptureDataParameters"; 
            using (SelectParameter selectParam = new SelectParameter(parameterTree, currentParam, WidgetType.CAPTURE, kernel))
            {
                selectParam.MaxParameterAllowed = maxParamToAdd;

                if(ScopeType == ScopeType.SLOWSCOPE)
                {
                     supported = "SlowSupportedCaptureDataParameters";
                      current = "SlowCurrentCaptureDataParameters";
                }

                ParameterSelectionDialogSettings settings = new ParameterSelectionDialogSettings(supported, current
                , selectParam.MaxParameterAllowed, false, false, true);

                if (selectParam.ShowDialog(WidgetAction.ADD, settings) == DialogResult.OK)
                {
                    if (selectParam.SelectedNodes != null)
                    {
                        selectedParams = selectParam.SelectedNodes;

                        foreach (ParamControlInfo param in selectedParams)
                        {
                            AddParameter(param);
                        }
                    }
                }
            }

            return selectedParams;

        }

        /// <summary>
        /// Builds lightweight copies (id, path, device name) of the active capture list so the
        /// dialog can show what is already selected, skipping null entries.
        /// </summary>
        private List<ParamControlInfo> GetCurrentParameters()
        {
           List<ParamControlInfo> ret = new List<ParamControlInfo>();
            foreach (ParameterInfo parameter in iScopeConfiguration.ActiveScope.Capture.ParametersList)
            {
                if (parameter != null)
                {
                    ParamControlInfo param = new ParamControlInfo()
                    {
                        Code = parameter.Id,
                        Path = parameter.Path,
                        DeviceName = parameter.DeviceName
                    };
                    ret.Add(param);
                }
            }
            return ret;
        }

        public bool RemoveParameter(ParamControlInfo parameterInfo)
        {
            if (parameterInfo == null)
                throw new ArgumentNullException("parameterInfo");

            // The scope configuration is updated first, then the group, then the scope service;
            // the group removal uses the same parameter code.
            bool result = iScopeConfiguration.ActiveScope.Capture.RemoveParameter(parameterInfo);

            RemoveParameterFromGroup(parameterInfo.Code);
            ConfigureScopeService();
            return result;
        }


        public ParamControlInfo GetParameter(string path, string deviceName)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(deviceName))
                throw new ArgumentNullException("path");

            return iScopeConfiguration.ActiveScope.Capture.GetParameter(path, deviceName);

        }

        /// <summary>
        /// Replaces a parameter in the scope configuration, then swaps the codes in the current
        /// group.
        /// </summary>
        public bool ModifyParameter(ParamControlInfo oldParameterInfo, ParamControlInfo newParameterInfo)
        {
            if (oldParameterInfo == null || newParameterInfo == null)
                throw new ArgumentNullException("oldParameterInfo");

            bool ret= iScopeConfiguration.ActiveScope.Capture.ModifyParameter(oldParameterInfo, newParameterInfo);

            ModifyParameterInGroup(oldParameterInfo.Code, newParameterInfo.Code);
            ConfigureScopeService();

            return ret;
        }


        /// <summary>
        /// Shows the dialog in modify mode with the old code preselected and applies the change
        /// only when exactly one node is chosen. Returns that node, or null if the dialog was
        /// cancelled or the selection count was not one.
        /// </summary>
        public ParamControlInfo ModifyParameter(ParamControlInfo oldParameterInfo)
        {
            if (oldParameterInfo == null)
                throw new ArgumentNullException("oldParameterInfo");

            ParameterTreeInfo parameterTree = GetParameterList();
            List<ParamControlInfo> currentParam = GetCurrentParameters();
            ParamControlInfo selectedParam = null;
            ParameterSelectionDialogSettings settings = null;
            string supported = "FastSupportedCaptureDataParameters";
            string current = "FastCurrentCaptureDataParameters";
            using (SelectParameter selectParam = new SelectParameter(parameterTree, currentParam, WidgetType.CAPTURE, kernel))
            {
                selectParam.MaxParameterAllowed = 1;
                if (ScopeType == ScopeType.SLOWSCOPE)
                {
                    supported = "SlowSupportedCaptureDataParameters";
                    current = "SlowCurrentCaptureDataParameters";
                }

                settings = new ParameterSelectionDialogSettings(supported, current, oldParameterInfo.Code);

                if (selectParam.ShowDialog(WidgetAction.MODIFY, settings) == DialogResult.OK)
                {
                    if (selectParam.SelectedNodes != null && selectParam.SelectedNodes.Count == 1)
                    {
                        selectedParam = selectParam.SelectedNodes[0];
                        ModifyParameter(oldParameterInfo, selectedParam);
                    }
                }
            }
            return selectedParam;

        }
        #endregion



        /// <summary>
        /// Discards the cached groups' source by looking them up again for the current scope type,
        /// e.g. after the active scope changes.
        /// </summary>
        public void ResetCaptureGroups()
        {
            InitiliazeCurrentGroup();
        }

        /// <summary>
        /// Does nothing without a kernel. The group names are chosen by comparing with FASTSCOPE,
        /// so any other scope type uses the slow groups.
        /// </summary>
        public void InitiliazeCurrentGroup()
        {
            if (kernel != null)
            {
                string domainid = kernel.DomainId;
                ParametersManagerBrick ParameterManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(domainid + "#" + ParameterManagerBrickPath);
                DeviceModel = ParameterManager.GetModel("DeviceParameters");

                if (DeviceModel != null && iScopeConfiguration!=null)
                {
                    bool Fastscope = iScopeConfiguration.ActiveScopeType == ScopeType.FASTSCOPE;                    
                    currentCaptureGroup = DeviceModel.GetGroup(Fastscope ? "FastCurrentCaptureDataParameters" : "SlowCurrentCaptureDataParameters");
                    supportedCaptureGroup = DeviceModel.GetGroup(Fastscope ? "FastSupportedCaptureDataParameters" : "SlowSupportedCaptureDataParameters");
                }
            }
        }

        /// <summary>
        /// Takes the parameter object from the supported group and adds it to the current group
        /// under paramId. Returns false when either group could not be loaded.
        /// </summary>
        private bool AddParameterToGroup(string paramId)
        {
            bool ret = false;

            // Loads the groups lazily if either one is still missing.
            if (supportedCaptureGroup == null || currentCaptureGroup == null)
                InitiliazeCurrentGroup();

            if (supportedCaptureGroup != null && currentCaptureGroup != null)
            {
                ParametersManager.Valorizations.Parameters.IParameter param = supportedCaptureGroup.GetParameter(paramId);
                ret = currentCaptureGroup.AddParameter(param, paramId);
            }

            return ret;
        }

        /// <summary>
        /// Returns false when the current group is unavailable or the removal fails.
        /// </summary>
        private bool RemoveParameterFromGroup(string paramId)
        {
            bool ret = false;

            if (supportedCaptureGroup == null || currentCaptureGroup == null)
                InitiliazeCurrentGroup();

            if (currentCaptureGroup != null)
                ret = currentCaptureGroup.RemoveParameter(paramId);

            return ret;
        }

        private bool ModifyParameterInGroup(string oldparamId, string newparamId)
        {
            bool ret = false;

            if (supportedCaptureGroup == null || currentCaptureGroup == null)
                InitiliazeCurrentGroup();

            // The new id is added only if removing the old one succeeded, so a failed removal
            // leaves the group unchanged and returns false.
            if (RemoveParameterFromGroup(oldparamId))
                ret = AddParameterToGroup(newparamId);

            return ret;
        }
    }



}
