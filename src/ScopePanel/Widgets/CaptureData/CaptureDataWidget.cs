/*
 * Shows a list of capture rows, one per parameter, and keeps that list in step with the
 * HmiPresenter. LoadData rebuilds the list from the presenter's current parameters. AddItem,
 * DeleteItem and EditItem send add, delete and modify requests, then change only the rows the
 * presenter's replies allow. parameterCount, maxParameterAllowed, the scope state and
 * AllowModification together decide which buttons UpdateButtonStatus enables. Selection is kept on
 * the rows' IsSelected flags, and delete and edit act on the first selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScopePanel.CommonControls;
using ScopePanel.Properties;
using ScopeCommon;

namespace ScopePanel.Widgets.CaptureData
{
    [ToolboxItem(false)]
    public sealed partial class CaptureDataWidget : WidgetBase
    {
        private readonly ToolTip toopTip;
        private bool isCaptureSupported;
        /// <summary>
        /// Number of rows in flpWorkspace. It goes up in AddParameter and down in ClearHMI and
        /// DeleteSelectedDataCapture, and UpdateButtonStatus compares it with maxParameterAllowed.
        /// </summary>
        private int parameterCount;
        private bool isPanelMinimized;
        private Size OriginalPanelSize;
        /// <summary>
        /// Stays 1 until InitCaptureData returns a valid capability pair.
        /// </summary>
        private int maxParameterAllowed = 1;
        private ScopeStates scopesStatusManagement = ScopeStates.STOPPED;
        /// <summary>
        /// When set to false, or while the widget is not visible, the setter hides the widget and
        /// leaves isCaptureSupported unchanged.
        /// </summary>
        public bool IsCaptureSupported
        {
            get
            {
                return isCaptureSupported;
            }
            set
            {
                if (value && IsVisible)
                {
                    isCaptureSupported = true;
                }
                else
                {
                    IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Every assignment re-evaluates the buttons, because only the STOPPED state allows
        /// modification.
        /// </summary>
        public ScopeStates ScopesStatusManagement
        {
            get { return scopesStatusManagement; }
            set
            {
                scopesStatusManagement = value;
                UpdateButtonStatus();
            }
        }
        
        public CaptureDataWidget()
        {
            InitializeComponent();
            // Lays the rows out as one vertical column, one row under another.
            flpWorkspace.FlowDirection = FlowDirection.TopDown;
            flpWorkspace.WrapContents = false;
            toopTip = new ToolTip();
            SetLanguage();
            // On a new widget there are no rows, so Edit and Delete start disabled.
            UpdateButtonStatus();
        }

        internal void SetLanguage()
        {
            TitleText = Resources.Title_Capture_Data;
            toopTip.SetToolTip(btnAdd, Resources.Tooltip_Command_CaptureData_Add);
            toopTip.SetToolTip(btnDelete, Resources.Tooltip_Command_CaptureData_Remove);
            toopTip.SetToolTip(btnEdit, Resources.Tooltip_Command_CaptureData_Edit);
            toopTip.SetToolTip(btnHelp, Resources.Tooltip_Command_CaptureData_Help);
            toopTip.SetToolTip(dtnCollapse, Resources.Tooltip_Command_Widget_Collapse);
        }

        public void LoadData()
        {
            // Runs the whole load on the UI thread, because it creates and removes controls.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                                         {
                                             LoadData();
                }));
                return;
            }
            ClearHMI();
            // Runs after ClearHMI, so the presenter's capture groups and the on-screen list both
            // start out empty.
            HmiPresenter.SendPerformActionRequest("ResetCaptureGroups");
            object[] capabilityInfo = HmiPresenter.SendGetInfoRequest("InitCaptureData") as object[];
            // The reply is used only when it has exactly two items, an int limit and a bool
            // support flag. Any other reply keeps the earlier values.
            if (capabilityInfo != null && capabilityInfo.Length == 2 && capabilityInfo[0] is int && capabilityInfo[1] is bool)
            {
                maxParameterAllowed = (int)capabilityInfo[0];
                IsCaptureSupported = (bool)capabilityInfo[1];
            }
            var currentParameters = HmiPresenter.SendGetInfoRequest("CurrentCaptureParameters") as IList<ParamControlInfo>;
            // The result may be null, but AddParameter enumerates it without a check.
            AddParameter(currentParameters);
            // Selects the last row.
            ChangeControlSelection();
            OriginalPanelSize = Size;
            dtnCollapse.Image = Resources.Up;
            // Marks the panel as minimized so that the next CollapsePanel call expands it.
            isPanelMinimized = true;
            Size = new Size(Size.Width, pnlHeader.Height);
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
            Invalidate();
            base.OnSizeChanged(e);
            foreach (Control control in flpWorkspace.Controls)
            {
                // Uses the same 6-pixel margin as AddParameter, so rows stay as wide as the
                // workspace.
                control.Width = flpWorkspace.ClientSize.Width - 6;
            }
        }
        private void ClearHMI()
        {
            // Walks the rows backwards, so removing a row does not shift the ones still to be
            // visited.
            for (int i = flpWorkspace.Controls.Count - 1; i >= 0; i--)
            {
                var captureControl = flpWorkspace.Controls[i] as CaptureRowControl;

                if (captureControl != null)
                {
                    // Unsubscribes before disposing, so the widget holds no handler on a disposed
                    // row.
                    captureControl.ParameterSelectionChanged -= OnParameterSelectionChanged;
                    flpWorkspace.Controls.Remove(captureControl);
                    captureControl.Dispose();
                    parameterCount--;
                }
            }
            UpdateButtonStatus();
        }

        /// <summary>
        /// First removes rows whose Code is missing from parameters, then adds one row for each
        /// parameter whose Code has no row yet. For example, with rows A and B and parameters B and
        /// C, A is deleted, B is kept and C is added.
        /// </summary>
        private void AddParameter(IList<ParamControlInfo> parameters)
        {
            CleanUpExisitingSettings(parameters);
            var newRowsToBeAdded = CheckExistingParameters(parameters);
            if(newRowsToBeAdded != null)
            {
                Control[] controls = new Control[newRowsToBeAdded.Count];
                int index = 0;
                // Builds all the new rows first, then adds them together with one AddRange call.
                foreach (ParamControlInfo param in newRowsToBeAdded)
                {
                    var capturControl = new CaptureRowControl
                    {
                        Code = param.Code,
                        LongLabel = param.LongLabel,
                        DeviceName = param.DeviceName,
                        Path = param.Path,
                        Tooltip = param.Tooltip
                    };
                    capturControl.ParameterSelectionChanged += OnParameterSelectionChanged;
                    capturControl.Width = flpWorkspace.ClientSize.Width - 6;
                    controls[index++] = capturControl;
                    parameterCount++;
                }
                flpWorkspace.Controls.AddRange(controls);
            }
            UpdateButtonStatus();
        }

        private void CleanUpExisitingSettings(IList<ParamControlInfo> parameters)
        {
            // Copies the controls to an ArrayList, because deleting a row changes
            // flpWorkspace.Controls during the loop.
            foreach (Control control in new ArrayList(flpWorkspace.Controls))
            {
                bool isFoundInRemoteControl = false;
                var captureControl = control as CaptureRowControl;
                if (captureControl != null)
                {
                    foreach (var param in parameters)
                    {
                        if (captureControl.Code == param.Code)
                        {
                            isFoundInRemoteControl = true;
                            break;
                        }
                    }
                    if (!isFoundInRemoteControl)
                    {
                        // DeleteSelectedDataCapture acts only on selected rows. The row is removed
                        // only if the presenter confirms the delete.
                        captureControl.IsSelected = true;
                        DeleteSelectedDataCapture(captureControl);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the parameters whose Code matches no existing row, as a new list.
        /// </summary>
        private IList<ParamControlInfo> CheckExistingParameters(IList<ParamControlInfo> parameters)
        {
            var parametersWithoutMatchingInRemoteScope = new List<ParamControlInfo>();
            foreach (var param in parameters)
            {
                bool isFoundInRemoteControl = false;
                foreach (var control in flpWorkspace.Controls)
                {
                    var captureControl = control as CaptureRowControl;
                    if (captureControl != null && captureControl.Code == param.Code)
                    {
                        isFoundInRemoteControl = true;
                        break;
                    }
                }
                if (!isFoundInRemoteControl)
                {
                    parametersWithoutMatchingInRemoteScope.Add(param);
                }
            }
            return parametersWithoutMatchingInRemoteScope;
        }

        private void UpdateButtonStatus()
        {
            // Every control needs the STOPPED state and AllowModification. Edit and Delete also
            // need at least one row. Add also needs parameterCount below the limit, so with the
            // default limit of 1, Add turns off as soon as one row exists.
            pnlBody.Enabled = scopesStatusManagement == ScopeStates.STOPPED && AllowModification;
            btnEdit.Enabled = scopesStatusManagement == ScopeStates.STOPPED &&
                              flpWorkspace.Controls.Count > 0 && AllowModification;
            btnDelete.Enabled = scopesStatusManagement == ScopeStates.STOPPED &&
                                flpWorkspace.Controls.Count > 0 && AllowModification;
            btnAdd.Enabled = scopesStatusManagement == ScopeStates.STOPPED &&
                             parameterCount < maxParameterAllowed && AllowModification;
        }

        private void OnParameterSelectionChanged(object sender, EventArgs e)
        {
            var control = sender as CaptureRowControl;
            if (control != null)
            {
                ChangeControlSelection(control);
            }
        }

        /// <summary>
        /// Selects every row whose Path and DeviceName both match the clicked row, and deselects
        /// all other rows.
        /// </summary>
        private void ChangeControlSelection(CaptureRowControl captureControl)
        {
            foreach (CaptureRowControl thisControl in flpWorkspace.Controls)
            {
                if (thisControl != null)
                {
                    thisControl.IsSelected = captureControl.Path.Equals(thisControl.Path) & captureControl.DeviceName.Equals(thisControl.DeviceName);
                }
            }
        }

        /// <summary>
        /// count equals Controls.Count only on the last pass, so only the last row ends up
        /// selected. For example, with three rows the counts are 1, 2 and 3, and only the third row
        /// is selected.
        /// </summary>
        private void ChangeControlSelection()
        {
            int count = 0;
            foreach (CaptureRowControl thisControl in flpWorkspace.Controls)
            {
                count++;
                if (thisControl != null)
                {
                    thisControl.IsSelected = count == flpWorkspace.Controls.Count;
                }
            }
        }

        public override void AddItem()
        {
            // Passes the limit to the presenter and treats its reply as the full list of
            // parameters. AddParameter then adds and removes rows to match that list.
            var availableParameters = HmiPresenter.SendPerformActionRequest("AddCaptureParameter", maxParameterAllowed) as IList<ParamControlInfo>;
            if (availableParameters != null)
            {
                AddParameter(availableParameters);
            }
            ChangeControlSelection();
        }

        public override void DeleteItem()
        {
            foreach (CaptureRowControl control in flpWorkspace.Controls)
            {
                // Stops after the first successful delete, because removing a row changes the
                // collection being enumerated.
                if (DeleteSelectedDataCapture(control))
                {
                    break;
                }
                if (DeleteSelectedDataCapture(control))
                {
                    break;
                }
            }
            UpdateButtonStatus();
        }

        private bool DeleteSelectedDataCapture(CaptureRowControl control)
        {
            if (control != null && control.IsSelected)
            {
                var param = new ParamControlInfo
                            {
                                Code = control.Code,
                                DeviceName = control.DeviceName,
                                Path = control.Path
                            };
                // The row is removed only when the presenter reports that the delete succeeded.
                // After the removal, the last remaining row is selected.
                if ((bool)HmiPresenter.SendPerformActionRequest("DeleteCaptureParameter", param))
                {
                    control.ParameterSelectionChanged -= OnParameterSelectionChanged;
                    parameterCount--;
                    flpWorkspace.Controls.Remove(control);
                    control.Dispose();
                    ChangeControlSelection();
                    return true;
                }
            }
            return false;
        }

        public override void EditItem()
        {
            CaptureRowControl row = null;
            // Edits only the first selected row. If no row is selected, nothing happens.
            foreach (CaptureRowControl control in flpWorkspace.Controls)
            {
                if (control != null && control.IsSelected)
                {
                    row = control;
                    break;
                }
            }

            if (row == null)
            {
                return;
            }

            var rowparamcontrol = new ParamControlInfo
                                  {
                                      Code = row.Code,
                                      Path = row.Path,
                                      DeviceName = row.DeviceName
                                  };

            var newParamControlInfo = HmiPresenter.SendPerformActionRequest("ModifyCaptureParameter", new object[]{rowparamcontrol}) as ParamControlInfo;
            if (newParamControlInfo != null)
            {
                row.Code = newParamControlInfo.Code;
                row.LongLabel = newParamControlInfo.LongLabel;
                row.DeviceName = newParamControlInfo.DeviceName;
                row.Path = newParamControlInfo.Path;
                row.Tooltip = newParamControlInfo.Tooltip;
                // Clears the value shown on the row, because it belonged to the parameter the row
                // showed before.
                row.CaptureValue = string.Empty;
            }
            UpdateButtonStatus();
        }

        public override void CollapsePanel()
        {
            // Switches between a fixed height of 250 and the header height, and changes the arrow
            // image to match.
            if (isPanelMinimized)
            {
                Height = 250;
                dtnCollapse.Image = Resources.Down_Filled;
                IsExpanded = true;
            }
            else
            {
                Height = pnlHeader.Height;
                dtnCollapse.Image = Resources.Up;
                IsExpanded = false;
            }
            isPanelMinimized = !isPanelMinimized;
        }

        public override void SetAllowModification(bool allowModification)
        {
            base.SetAllowModification(allowModification);
            UpdateButtonStatus();
        }

        /// <summary>
        /// Ignores any value that is not a ParamControlInfo. Rows are matched by Path and
        /// DeviceName, not by Code, and every matching row gets the value.
        /// </summary>
        public void SetCaptureValue(object newValue)
        {
            var captureInfo = newValue as ParamControlInfo;

            if (captureInfo == null)
            {
                return;
            }

            foreach (CaptureRowControl control in flpWorkspace.Controls)
            {
                if (control != null
                    && control.Path.Equals(captureInfo.Path)
                    && control.DeviceName.Equals(captureInfo.DeviceName))
                {
                    control.CaptureValue = captureInfo.Value;
                }
            }
        }
    }
}
