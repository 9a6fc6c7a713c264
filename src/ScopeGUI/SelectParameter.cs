/*
 * Shows a scope parameter selection dialog through DialogService and turns its result into the
 * list exposed by SelectedNodes. When the assistant provides the complex dialog, the dialog
 * returns parameter codes, which are resolved against the ParameterTreeInfo. For Channel widgets
 * with internal parameters allowed, codes the tree cannot resolve are built from the device's RAM
 * configuration. Otherwise the fallback "SelectScopeParameter" dialog returns the finished list
 * directly. MaxParameterAllowed should be set before ShowDialog because its value is copied into
 * the dialog arguments.
 */
namespace ScopeGUI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ArchitectureLayer.Architecture;
    using GUILibraryInterfaces.DialogBox;
    using ParametersManager.Architecture;
    using ParametersManager.Valorizations;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Parameters;
    using ScopeCommon;
    using ScopeGUI.Services;

    public class SelectParameter : IDisposable
    {
        #region Attributes

        private readonly WidgetType widgetType;
        private readonly IKernel kernel;
        /// <summary>
        /// Tree searched when resolving codes from the complex dialog; it is also passed whole to
        /// the fallback dialog.
        /// </summary>
        private ParameterTreeInfo parameterList;
        private List<ParamControlInfo> existingParameters;
        /// <summary>
        /// Holds the selection result; stays null until a dialog returns OK with a selection, or
        /// until SelectedNodes is assigned.
        /// </summary>
        private List<ParamControlInfo> selectedParameters;
        /// <summary>
        /// Codes returned by the complex dialog, in the order the dialog gave them.
        /// </summary>
        private List<string> selectedCodes;
        /// <summary>
        /// Zero unless MaxParameterAllowed is set, and it is passed as-is to both dialog kinds.
        /// </summary>
        private int maxParameterAllowed;
        /// <summary>
        /// Only the first constructor resolves this; while it is null, the internal-parameter
        /// lookup in CreateSelecteParamList is skipped.
        /// </summary>
        private IConfiguration ramConfiguration;

        /// <summary>
        /// Prefixed at runtime with the kernel DomainId and a '#' to form the element key.
        /// </summary>
        private const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Only the second constructor sets the groups, so the first constructor sends empty
        /// strings to the complex dialog.
        /// </summary>
        private string supportedParamGroup = string.Empty;
        private string currentParamGroup = string.Empty;

        /// <summary>
        /// Set only by the ShowDialog overload that takes dialog settings; the plain overload
        /// leaves it false.
        /// </summary>
        private bool isIntarnalParametersAllowed;
        #endregion

        #region ctor

        /// <summary>
        /// Looks up the ParametersManagerBrick, then its "DeviceParameters" model, then the model's
        /// "RAM" configuration; if any step returns null, ramConfiguration stays null.
        /// </summary>
        public SelectParameter(ParameterTreeInfo parameterList, List<ParamControlInfo> existingParameters, WidgetType widgetType, IKernel kernel)
        {
            this.kernel = kernel;
            this.parameterList = parameterList;
            this.existingParameters = existingParameters;
            this.widgetType = widgetType;

            var parametersManagerBrick = this.kernel.ElementsProvider.GetElement< ParametersManagerBrick>(this.kernel.DomainId + "#" + ParameterManagerBrickPath);
            if (parametersManagerBrick != null)
            {
                var deviceParameterModel = parametersManagerBrick.GetModel("DeviceParameters");

                if (deviceParameterModel != null)
                {
                    this.ramConfiguration = deviceParameterModel.GetConfiguration("RAM");
                }
            }
        }

        /// <summary>
        /// Does not resolve the RAM configuration, so selections made through an instance built
        /// here never add internal parameters.
        /// </summary>
        public SelectParameter(ParameterTreeInfo parameterList, List<ParamControlInfo> existingParameters, string supportedParameterGroup, string currentParameterGroup, IKernel kernel, WidgetType widgetType)
        {
            this.parameterList = parameterList;
            this.supportedParamGroup = supportedParameterGroup;
            this.currentParamGroup = currentParameterGroup;
            this.kernel = kernel;
            this.existingParameters = existingParameters;
            this.widgetType = widgetType;
        }

        #endregion

        #region Methods

        //Show Dialog based on the Complex Dialog Box available in the Assistant
        public DialogResult ShowDialog()
        {
            object[] result = null;

            // The complex dialog returns codes first and the status second, so its result goes to
            // ValidateNewData rather than ValidateData.
            if (DialogService.IsDisplayComplexDialogBoxAvailable(this.kernel, "ScopeParamSelectionDialog"))
            {
                result = DialogService.ShowDialog("ScopeParamSelectionDialog", this.kernel, new object[] { this.supportedParamGroup, this.currentParamGroup, this.maxParameterAllowed, this.existingParameters, this.widgetType });

                return this.ValidateNewData(result);
            }

            // The fallback dialog returns the status first and the list second, which ValidateData
            // expects.
            result = DialogService.ShowDialog("SelectScopeParameter", this.kernel, new object[] { this.parameterList, this.existingParameters, this.widgetType, this.maxParameterAllowed });

            return this.ValidateData(result);
        }

        //Show Dialog by passing the Dialog Parameters
        public DialogResult ShowDialog(WidgetAction action, ParameterSelectionDialogSettings dialogSettings)
        {
            // Stored before any dialog opens so CreateSelecteParamList can read it while building
            // the result.
            this.isIntarnalParametersAllowed = dialogSettings.AllowInternalParameters;

            object[] result = null;

            // Any action other than Add or Modify leaves result null, so ValidateNewData shows the
            // missing-panel error and returns Cancel.
            switch (action)
            {
                case WidgetAction.Add:
                    if (DialogService.IsDisplayComplexDialogBoxAvailable(this.kernel, "ScopeParamSelectionDialog"))
                    {
                        result = DialogService.ShowDialog("ScopeParamSelectionDialog", this.kernel, new object[] { dialogSettings });
                    }
                    else
                    {
                        result = DialogService.ShowDialog("SelectScopeParameter", this.kernel, new object[] { this.parameterList, this.existingParameters, this.widgetType, this.maxParameterAllowed });
                        return this.ValidateData(result);
                    }

                    break;

                case WidgetAction.Modify:
                    if (DialogService.IsDisplayComplexDialogBoxAvailable(this.kernel, "ScopeParamSelectionModifyDialog"))
                    {
                        result = DialogService.ShowDialog("ScopeParamSelectionModifyDialog", this.kernel, new object[] { dialogSettings });
                    }
                    else
                    {
                        result = DialogService.ShowDialog("SelectScopeParameter", this.kernel, new object[] { this.parameterList, this.existingParameters, this.widgetType, this.maxParameterAllowed });
                        return this.ValidateData(result);
                    }

                    break;

                default:
                    break;
            }

            return this.ValidateNewData(result);
        }

        /// <summary>
        /// Expects result[0] to be an object array shaped like {"OK",
        /// List&lt;ParamControlInfo&gt;}. For example, {{"OK", list}} stores the list and returns
        /// OK, while {{"Cancel"}} has only one element and returns Cancel. A null result means the
        /// dialog panel was not defined, so an error box is shown first.
        /// </summary>
        private DialogResult ValidateData(object[] result)
        {
            if (result == null)
            {
                 List<string> messages = new List<string>();
                 messages.Add(string.Format(Properties.Resources.Exception_DialogPanelNotDefined, "SelectScopeParameter"));

                 DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.YesNo, DD.FM.MsgBt.Yes, Properties.Resources.Message_Title_Error), this.kernel, messages);

                return DialogResult.Cancel;
            }

            object[] resultArray = result[0] as object[];
            if (resultArray == null)
            {
                return DialogResult.Cancel;
            }

            if (resultArray.Length > 1)
            {
                if ((resultArray[0] as string).Equals("OK"))
                {
                    this.selectedParameters = resultArray[1] as List<ParamControlInfo>;
                    return DialogResult.OK;
                }
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Expects result[0] shaped like {List&lt;string&gt; codes, "OK"}. An OK with a null or
        /// empty code list still returns OK but leaves selectedParameters unchanged from before.
        /// </summary>
        private DialogResult ValidateNewData(object[] result)
        {
            if (result == null)
            {
                 List<string> messages = new List<string>();
                 messages.Add(string.Format(Properties.Resources.Exception_DialogPanelNotDefined, "SelectScopeParameter"));

                 DialogService.DisplayMessageDialogBox(new DD.FM.MsgConf(DD.FM.MsgIco.Error, DD.FM.MsgStyle.YesNo, DD.FM.MsgBt.Yes, Properties.Resources.Message_Title_Error), this.kernel, messages);

                return DialogResult.Cancel;
            }

            object[] resultArray = result[0] as object[];
            if (resultArray == null)
            {
                return DialogResult.Cancel;
            }

            if (resultArray.Length > 1)
            {
                if ((resultArray[1] as string).Equals("OK"))
                {
                    this.selectedCodes = resultArray[0] as List<string>;

                    if (this.selectedCodes != null && this.selectedCodes.Count > 0)
                    {
                        // A fresh list is created so the new selection replaces any earlier one
                        // instead of being appended to it.
                        this.selectedParameters = new List<ParamControlInfo>();

                        this.CreateSelecteParamList();
                    }

                    return DialogResult.OK;
                }
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// Resolves each code in the parameter tree first. Then, only if fewer entries were found
        /// than codes were given, it searches the RAM parameters for the missing ones. For example,
        /// with codes A, B and C where the tree finds A and B, the count is 2 against 3, so only C
        /// is looked up in RAM.
        /// </summary>
        private void CreateSelecteParamList()
        {
            if (this.selectedCodes != null)
            {
                foreach (string code in this.selectedCodes)
                {
                    this.GetParamControlInfo(this.parameterList, code);
                }

                // The count comparison is a cheap test for unresolved codes before the RAM
                // parameter list is fetched.
                if (this.isIntarnalParametersAllowed && this.SelectedNodes != null && this.ramConfiguration != null && this.SelectedNodes.Count != this.selectedCodes.Count)
                {
                    var internalParameters = this.ramConfiguration.GetParameters();

                    if (internalParameters != null)
                    {
                        foreach (string code in this.selectedCodes)
                        {
                            // Matches on the Code of entries already added, so codes found in the
                            // tree are not added a second time.
                            var nodeExists = this.SelectedNodes.Find(item => item.Code == code);

                            if (nodeExists == null)
                            {
                                this.AddParamControlInfoFromInternal(internalParameters, code);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the tree depth-first. A child with a null Id is treated as a group and searched
        /// recursively. A child whose Id equals the code and whose Tag is set is added, cast
        /// according to widgetType. The break only ends the scan at the current level, so a code
        /// present under two separate groups is added once per group.
        /// </summary>
        private void GetParamControlInfo(ParameterTreeInfo list, string code)
        {
            if (list != null && list.ChildParameters != null)
            {
                foreach (var item in list.ChildParameters)
                {
                    if (item.Id != null)
                    {
                        if (item.Tag != null && item.Id.Equals(code))
                        {
                            // Widget types other than these four add nothing, but the break below
                            // still stops the scan at this level.
                            switch (this.widgetType)
                            {
                                case WidgetType.Channel:
                                    this.selectedParameters.Add((ChannelParamControlInfo)(item.Tag as ChannelParamControlInfo));
                                    break;
                                case WidgetType.Simple:
                                    this.selectedParameters.Add(item.Tag as ParamControlInfo);
                                    break;
                                case WidgetType.Setting:
                                    this.selectedParameters.Add((SettingParamControlInfo)(item.Tag as SettingParamControlInfo));
                                    break;
                                case WidgetType.Trigger:
                                    this.selectedParameters.Add((TriggerParamControlInfo)(item.Tag as TriggerParamControlInfo));
                                    break;
                            }

                            break;
                        }
                    }
                    else
                    {
                        this.GetParamControlInfo(item, code);
                    }
                }
            }
        }

        /// <summary>
        /// Builds entries only for Channel widgets, using the code as the label, a fixed device
        /// name and the parameter's Path. Every parameter whose Id matches adds an entry, because
        /// the loop does not stop at the first match.
        /// </summary>
        private void AddParamControlInfoFromInternal(IList<IParameter> parameters, string code)
        {
            foreach (var item in parameters)
            {
                if (item.Id == code)
                {
                    switch (this.widgetType)
                    {
                        case WidgetType.Channel:
                            this.selectedParameters.Add(new ChannelParamControlInfo() { Code = code, LongLabel = code, DeviceName = "DEV#Drive", Path = item.Path, Enabled = true });
                            break;
                    }
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Read by both ShowDialog overloads when they build the dialog arguments, so set it
        /// beforehand.
        /// </summary>
        public int MaxParameterAllowed
        {
            get
            {
                return this.maxParameterAllowed;
            }

            set
            {
                this.maxParameterAllowed = value;
            }
        }

        /// <summary>
        /// Null until a dialog returns OK with a selection; with the complex dialog, it holds
        /// entries only for codes that could be resolved.
        /// </summary>
        public List<ParamControlInfo> SelectedNodes
        {
            get
            {
                return this.selectedParameters;
            }

            set
            {
                this.selectedParameters = value;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only drops references to the lists. The kernel and the RAM configuration are kept, and
        /// nothing else is released.
        /// </summary>
        public void Dispose()
        {
            this.parameterList = null;
            this.existingParameters = null;
            this.selectedParameters = null;
        }

        #endregion
    }
}
