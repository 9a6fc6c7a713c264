/*
 * Runs parameter selection for a widget. It chooses which registered dialog DialogService should
 * show, then turns the dialog's result into a DialogResult and a list of ParamControlInfo exposed
 * as SelectedNodes. For Add and Modify, a named dialog registered with DialogService is used when
 * it is available; it returns selected codes, which are mapped back to tree tags by walking
 * parameterList. Otherwise the SelectScopeParameter dialog receives the tree, the existing
 * parameters, the widget type and the limit, and returns the objects directly. The two result
 * layouts put the "OK" marker at different indexes, so each path has its own validator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.FM;
using GUILibraryInterfaces.DialogBox;
using ScopeCommon;
using ScopeGUI.Services;
using ScopePanel.Properties;

namespace ScopePanel.CommonControls
{
    public class SelectParameter : IDisposable
    {
        #region Fields

        private readonly WidgetType widgetType;
        /// <summary>
        /// Passed to the SelectScopeParameter dialog as its selection limit. It stays 0 until
        /// MaxParameterAllowed is assigned.
        /// </summary>
        private int maxParameterAllowed;
        private readonly IKernel kernel;
        private ParameterTreeInfo parameterList;
        private List<ParamControlInfo> existingParameters;
        /// <summary>
        /// Filled by ValidateData or ValidateNewData. A cancelled dialog leaves it as it was.
        /// </summary>
        private List<ParamControlInfo> selectedParameters;
        /// <summary>
        /// Codes returned by the named dialog. CreateSelecteParamList resolves them against
        /// parameterList.
        /// </summary>
        private List<string> selectedCodes;

        #endregion
        #region Properties

        public int MaxParameterAllowed
        {
            get
            {
                return maxParameterAllowed;
            }
            set
            {
                maxParameterAllowed = value;
            }
        }

        public List<ParamControlInfo> SelectedNodes
        {
            get { return this.selectedParameters; }
            set { this.selectedParameters = value; }
        }

        #endregion

        #region Constructor

        string selectedParameterId = string.Empty;

        const string ParameterManagerBrickPath = "DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Only stores the arguments. No dialog is created until ShowDialog is called.
        /// </summary>
        public SelectParameter(ParameterTreeInfo parameterList, List<ParamControlInfo> existingParameters, WidgetType widgetType, IKernel kernel)
        {
            this.kernel = kernel;
            this.parameterList = parameterList;
            this.existingParameters = existingParameters;
            this.widgetType = widgetType;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Shows dialog on the basis of action.
        /// Gets all selected parameters from dialog if DialogResult.Ok.
        /// </summary>
        /// <param name="action">ScopeCommon.WidgetAction action</param>
        /// <param name="dialogSettings">GUILibraryInterfaces.DialogBox.ParameterSelectionDialogSettings dialogSettings</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowDialog(WidgetAction action, ParameterSelectionDialogSettings dialogSettings)
        {
            // Stays null for any action other than Add or Modify, so ValidateNewData then shows
            // the error message and returns Cancel.
            object[] result = null;           
                switch (action)
                {
                    case WidgetAction.Add:
                        if (DialogService.IsDisplayComplexDialogBoxAvailable(kernel, "ScopeParamSelectionDialog"))
                        {
                            result = DialogService.ShowDialog("ScopeParamSelectionDialog", this.kernel, dialogSettings);
                        }
                        else
                        {
                            result = DialogService.ShowDialog("SelectScopeParameter", this.kernel, this.parameterList, this.existingParameters, this.widgetType, this.maxParameterAllowed);
                            // The SelectScopeParameter path returns at once through the validator
                            // that matches its result layout.
                            return this.ValidateData(result);
                        }
                        break;
                    case WidgetAction.Modify:
                        if (DialogService.IsDisplayComplexDialogBoxAvailable(kernel, "ScopeParamSelectionModifyDialog"))
                        {
                            result = DialogService.ShowDialog("ScopeParamSelectionModifyDialog", this.kernel, dialogSettings);
                        }
                        else
                        {
                            result = DialogService.ShowDialog("SelectScopeParameter", this.kernel, this.parameterList, this.existingParameters, this.widgetType, this.maxParameterAllowed);
                            return this.ValidateData(result);
                        }   
                        break;
                }                  
            // Only the named dialogs' results reach this point.
            return this.ValidateNewData(result);

           
        }
        /// <summary>
        /// A null result means the dialog could not be shown. The user gets an error box and the
        /// method returns Cancel. Otherwise it expects result[0] to be {"OK",
        /// List&lt;ParamControlInfo&gt;}; any other shape gives Cancel.
        /// </summary>
        private DialogResult ValidateData(object[] result)
        {
            if (result == null)
            {
                var messages = new List<string>();
                messages.Add(string.Format(Resources.Exception_DialogPanelNotDefined, "SelectScopeParameter"));
                var msgConf = new MsgConf(MsgIco.Errore, MsgStyle.OkOnly, MsgBt.Ok, Resources.Message_Title_Error);
                DialogService.DisplayMessageDialogBox(msgConf, kernel, messages);
                return DialogResult.Cancel;
            }
            var values = result[0] as object[];
            if (values != null)
            {
                if (values.Length > 1 && ((string)values[0]).Equals("OK"))
                {
                    // If the list has another type, the as-cast stores null, yet the method still
                    // returns OK.
                    this.selectedParameters = values[1] as List<ParamControlInfo>;
                    return DialogResult.OK;
                }
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Same null handling as ValidateData, but here result[0] must be {List&lt;string&gt;
        /// codes, "OK"}, with the marker second. An OK result with no codes still returns OK and
        /// leaves selectedParameters unchanged.
        /// </summary>
        private DialogResult ValidateNewData(object[] result)
        {
            if (result == null)
            {
                var messages = new List<string>();
                messages.Add(string.Format(Resources.Exception_DialogPanelNotDefined, "SelectScopeParameter"));
                var msgConf = new MsgConf(MsgIco.Errore, MsgStyle.OkOnly, MsgBt.Ok, Resources.Message_Title_Error);
                DialogService.DisplayMessageDialogBox(msgConf, kernel, messages);
                return DialogResult.Cancel;
            }
         
            var values = result[0] as object[];
            if (values != null)
            {
                if (values.Length > 1 && ((string)values[1]).Equals("OK"))
                {
                    this.selectedCodes = values[0] as List<string>;
                    if (this.selectedCodes != null && this.selectedCodes.Count > 0)
                    {
                        // A fresh list for each confirmed dialog, so the caller's earlier list is
                        // not changed.
                        this.selectedParameters = new List<ParamControlInfo>();
                        this.CreateSelecteParamList();
                    }
                    return DialogResult.OK;
                }
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// One tree walk per code, so the output follows the order of the codes. A code that is not
        /// found adds nothing.
        /// </summary>
        private void CreateSelecteParamList()
        {
            if(this.selectedCodes != null)
            {                
                foreach (var item in selectedCodes)
                {
                    GetParamControlInfo(parameterList, item);
                }
            }
        }

        /// <summary>
        /// Depth-first over ChildParameters. A node with an Id is compared against the code and not
        /// descended; a node without an Id is descended. On a match, the Tag is added as the type
        /// chosen by widgetType and the method returns from the current level only, so ancestor
        /// levels keep searching their remaining siblings.
        /// </summary>
        private void GetParamControlInfo(ParameterTreeInfo list, string code)
        {
            if (list != null && list.ChildParameters != null)
            {
                foreach (ParameterTreeInfo node in list.ChildParameters)
                {
                    if (node.Id != null)
                    {
                        if (node.Tag != null && node.Id.Equals(code))
                        {
                            switch (widgetType)
                            {
                                case WidgetType.SpectrumAnalyzer:
                                    this.selectedParameters.Add(node.Tag as ChannelParamControlInfo);
                                    break;
                                case WidgetType.Statistics:
                                    this.selectedParameters.Add(node.Tag as ParamControlInfo);
                                    break;
                                case WidgetType.Setting:
                                    this.selectedParameters.Add(node.Tag as SettingParamControlInfo);
                                    break;
                                case WidgetType.Trigger:
                                    this.selectedParameters.Add(node.Tag as TriggerParamControlInfo);
                                    break;
                            }
                         return;
                        }
                        continue;
                    }
                    GetParamControlInfo(node, code);
                }
            }
        }
        /// <summary>
        /// Disposes the instance.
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
