/*
 * Shows a single column of SettingParameterControl rows inside flpWorkspace, one per setting
 * parameter, and keeps them in step with the HmiPresenter through named get, set and
 * perform-action requests. LoadData rebuilds the rows from the presenter's current parameter list,
 * while AddItem, EditItem and DeleteItem pass the user's command to the presenter and then update
 * the rows. Each row's focus, validation and numeric step events are sent to the presenter, and
 * the value it returns is written back into the row. In keep-trace mode, setting SelectedTraceAge
 * and then SelectedTraceId fills the rows' trace labels, and the Apply button writes the trace's
 * raw values back. UpdateButtonStatus recomputes every button's state from shared fields and is
 * called after most state changes.
 */
namespace ScopePanel.Widgets.Settings {
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Syncfusion.Windows.Forms;
  using ScopeCommon;
  using ScopePanel.CommonControls;


  /// <summary>
  /// ToolboxItem(false) keeps this widget out of the designer toolbox.
  /// </summary>
  [ToolboxItem(false)]
  public sealed class ParameterSettingsWidget : WidgetBase {
    /// <summary>
    /// Created in the constructor rather than in InitializeComponent; UpdateButtonStatus shows it
    /// only while KeepTrace is true.
    /// </summary>
    private readonly ButtonAdv btnApplyOnKeepTrace;
    /// <summary>
    /// One ToolTip instance serves all header buttons; SetLanguage sets its texts.
    /// </summary>
    private readonly ToolTip toopTip = new ToolTip();
    /// <summary>
    /// Flipped by CollapsePanel to choose between expanding and collapsing; LoadData resets it to
    /// true after collapsing the panel.
    /// </summary>
    private bool isPanelMinimized = true;
    /// <summary>
    /// clearHMI is true only while ClearHMI runs, and the finally block resets it;
    /// isSuspendedEditingMode is set by SuspendEditing and cleared by ResumeEditing.
    /// </summary>
    private bool clearHMI, isSuspendedEditingMode;
    /// <summary>
    /// Raised once per row created in AddParameter, lowered on each confirmed deletion and reset by
    /// ClearHMI; compared with MaxParametersAllowed to enable Add and Edit.
    /// </summary>
    private int settingCount;
    private bool keepTrace;
    /// <summary>
    /// Add, Edit, Delete and Apply are enabled only while this equals ScopeStates.Idle.
    /// </summary>
    private ScopeStates scopesStatusManagement;
    private string selectedTraceId;
    /// <summary>
    /// Chooses which of the four keep-trace labels the SelectedTraceId setter fills.
    /// </summary>
    private int selectedTraceAge;
    /// <summary>
    /// Captured by LoadData just before the widget collapses to its header height.
    /// </summary>
    private Size OriginalPanelSize;
    /// <summary>
    /// Disposed in Dispose only when it is not null.
    /// </summary>
    private IContainer components;


    #region Constructor, destructor.

    public ParameterSettingsWidget() {
      // Runs first so pnlButtonsContainer and flpWorkspace exist before the Apply button is added
      // to them.
      InitializeComponent();

      this.btnApplyOnKeepTrace = new ButtonAdv() {
        Name = "btnApplyOnKeepTrace",
        Anchor = AnchorStyles.Top | AnchorStyles.Right,
        Appearance = ButtonAppearance.Office2007,
        Text = Properties.Resources.Command_KeepTrace_Apply,
        Size = new Size(55, 23),
        AutoSize = true,
        Visible = false,
        TabIndex = 5
      };
      // Places the button 10 px from the container's right edge and 4 px from its top; with a
      // container width of 300 and a button width of 55, x = 300 - 55 - 10 = 235. The right anchor
      // keeps that margin when the container is resized.
      this.btnApplyOnKeepTrace.Location = new Point(this.pnlButtonsContainer.Width - this.btnApplyOnKeepTrace.Width - 10, 4);
      this.btnApplyOnKeepTrace.Click += new EventHandler(this.btnApplyOnKeepTrace_Click);
      this.pnlButtonsContainer.Controls.Add(this.btnApplyOnKeepTrace);

      // TopDown flow without wrapping keeps every row in one vertical column; OnSizeChanged then
      // stretches each row to the column width.
      this.flpWorkspace.FlowDirection = FlowDirection.TopDown;
      this.flpWorkspace.WrapContents = false;

      // Must come after the Apply button is created, because SetLanguage assigns a tooltip to it.
      this.SetLanguage();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion


    #region Component Designer generated code.

    /// <summary>
    /// Designer-generated layout: it applies the localized resources, tags btnHelp with its help id
    /// and attaches Settings_Paint to this widget's Paint event.
    /// </summary>
    private void InitializeComponent() {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ParameterSettingsWidget));
      ((ISupportInitialize)this.pnlHeader).BeginInit();
      this.pnlHeader.SuspendLayout();
      this.pnlParent.SuspendLayout();
      this.pnlBody.SuspendLayout();
      this.SuspendLayout();
      //
      // lblTitleText
      //
      resources.ApplyResources(this.lblTitleText, "lblTitleText");
      //
      // btnHelp
      //
      this.btnHelp.FlatAppearance.BorderSize = 0;
      this.btnHelp.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.btnHelp.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Tag = "HHID=DTMHelp::IDH_SETTING_WINDOW;";
      //
      // btnAdd
      //
      this.btnAdd.FlatAppearance.BorderSize = 0;
      this.btnAdd.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.btnAdd.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.btnAdd, "btnAdd");
      //
      // btnDelete
      //
      this.btnDelete.FlatAppearance.BorderSize = 0;
      this.btnDelete.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.btnDelete.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.btnDelete, "btnDelete");
      //
      // btnEdit
      //
      this.btnEdit.FlatAppearance.BorderSize = 0;
      this.btnEdit.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.btnEdit.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.btnEdit, "btnEdit");
      //
      // dtnCollapse
      //
      this.dtnCollapse.FlatAppearance.BorderSize = 0;
      this.dtnCollapse.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.dtnCollapse.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.dtnCollapse, "dtnCollapse");
      //
      // btnblank
      //
      this.btnblank.FlatAppearance.BorderSize = 0;
      this.btnblank.FlatAppearance.MouseDownBackColor = Color.Transparent;
      this.btnblank.FlatAppearance.MouseOverBackColor = Color.Transparent;
      resources.ApplyResources(this.btnblank, "btnblank");
      //
      // ParameterSettingsWidget
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "ParameterSettingsWidget";
      this.TitleText = "Settings";
      this.WidgetIcon = Properties.Resources.settings;
      this.Paint += new PaintEventHandler(this.Settings_Paint);
      ((ISupportInitialize)this.pnlHeader).EndInit();
      this.pnlHeader.ResumeLayout(false);
      this.pnlHeader.PerformLayout();
      this.pnlParent.ResumeLayout(false);
      this.pnlParent.PerformLayout();
      this.pnlBody.ResumeLayout(false);
      this.pnlBody.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion


    #region Methods.

    public void LoadData() {
      // Calls from a worker thread are marshalled to the UI thread with Invoke, which re-enters
      // this method and blocks until it completes.
      if (this.InvokeRequired) {
        this.Invoke((Action)delegate { this.LoadData(); });
        return;
      }

      // Removes and disposes every existing row and zeroes settingCount, so the rows below are all
      // built new.
      this.ClearHMI();

      // The result of this request is discarded; only its effect on the presenter matters here.
      HmiPresenter.SendGetInfoRequest("InitializeSettingsGroups");

      // Layout is suspended so that the AddRange inside AddParameter causes a single relayout.
      this.flpWorkspace.SuspendLayout();
      HmiPresenter.SendPerformActionRequest("ResetSettingGroups");
      // The "as" cast gives null when the presenter returns anything other than this list type;
      // AddParameter then only refreshes the buttons.
      IList<SettingParamControlInfo> parameters = HmiPresenter.SendGetInfoRequest("CurrentSettingsParameters") as IList<SettingParamControlInfo>;
      this.AddParameter(parameters);
      this.flpWorkspace.ResumeLayout();

      // Marks only the last row as selected.
      this.ChangeControlSelection();

      this.UpdateButtonStatus();

      //Method to expand and collapse settings window on maximizing.
      this.OriginalPanelSize = this.Size;
      // Collapses to the header height and marks the panel minimized, so the next CollapsePanel
      // call expands it.
      this.Height = this.pnlHeader.Height;
      this.dtnCollapse.Image = Properties.Resources.Up;
      this.isPanelMinimized = true;
    }

    internal void SetLanguage() {
      // Reads every visible text from the resources again, so calling it later refreshes the title
      // and tooltips.
      this.TitleText = Properties.Resources.Title_Settings;

      this.toopTip.SetToolTip(this.btnAdd, Properties.Resources.Tooltip_Command_SettingsAdd);
      this.toopTip.SetToolTip(this.btnDelete, Properties.Resources.Tooltip_Command_SettingsRemove);
      this.toopTip.SetToolTip(this.btnEdit, Properties.Resources.Tooltip_Command_SettingsEdit);
      this.toopTip.SetToolTip(this.btnHelp, Properties.Resources.Tooltip_Command_SettingsHelp);
      this.toopTip.SetToolTip(this.dtnCollapse, Properties.Resources.Tooltip_Command_Widget_Collapse);

      this.toopTip.SetToolTip(this.btnApplyOnKeepTrace, Properties.Resources.Tooltip_Command_KeepTrace_Apply);
    }

    protected override void OnSizeChanged(EventArgs e) {
      // Invalidating forces Settings_Paint to run again at the new size.
      this.Invalidate();

      base.OnSizeChanged(e);

      // Each row is set to the workspace's client width minus 6 px; for example, a client width of
      // 400 gives rows 394 px wide.
      foreach (Control control in this.flpWorkspace.Controls) {
        control.Width = this.flpWorkspace.ClientSize.Width - 6;
      }
    }

    /// <summary>
    /// Update current control selection.
    /// </summary>
    /// <param name="sender">Sender of the event. (SettingControl)</param>
    /// <param name="e">The event arguments.</param>
    private void OnParameterControlSelectionChanged(object sender, EventArgs e) {
      SettingParameterControl control = sender as SettingParameterControl;

      // Senders that are not SettingParameterControl are ignored.
      if (control != null)
        this.ChangeControlSelection(control);
    }

    /// <summary>
    /// Change the color for selected control.
    /// </summary>
    /// <param name="settingControl">The last control clicked.</param>
    private void ChangeControlSelection(SettingParameterControl settingControl) {
      // A row becomes selected when both its Path and its DeviceName equal those of the clicked
      // row; the non-short-circuit & evaluates both tests. Every other row is deselected.
      // settingControl must not be null.
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null)
          control.IsSelected = settingControl.Path.Equals(control.Path) & settingControl.DeviceName.Equals(control.DeviceName);
      }
    }

    /// <summary>
    /// This method keeps the last control highlighted even if user clicked somewhere so that after adding or editing control,
    /// last control crulrently added remains highlighted.
    /// </summary>
    private void ChangeControlSelection() {
      // count numbers every child of the workspace, so only the last child can be selected; with
      // three rows the third becomes selected. If the last child is not a SettingParameterControl,
      // no row is selected, and an empty workspace changes nothing.
      int count = 0;

      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        count++;
        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null)
          control.IsSelected = count == this.flpWorkspace.Controls.Count;
      }
    }

    /// <summary>
    /// Set editing mode off
    /// </summary>
    public void SuspendEditing() {
      // The flag is set before the rows are disabled, and ResumeEditing clears it only after
      // re-enabling them, so it reads true for the whole transition.
      this.isSuspendedEditingMode = true;

      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null)
          control.EnableEditingControl = false;
      }
    }

    /// <summary>
    /// Set editing mode on.
    /// </summary>
    public void ResumeEditing() {
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null)
          control.EnableEditingControl = true;
      }

      this.isSuspendedEditingMode = false;
    }

    #region Event Handler.

    /// <summary>
    /// If any child control of a row has TabIndex 1 and is hidden, the widget's current size
    /// becomes its minimum size. sender is cast to this widget type because the handler is attached
    /// only to this widget's own Paint event.
    /// </summary>
    private void Settings_Paint(object sender, PaintEventArgs e) {
      foreach (var controlUndef in this.flpWorkspace.Controls) {
        foreach (Control baseProperty in (controlUndef as Control).Controls) {
          if (baseProperty.TabIndex == 1 & !baseProperty.Visible) {
            (sender as ParameterSettingsWidget).MinimumSize = (sender as ParameterSettingsWidget).Size;
          }
        }
      }
    }

    #endregion Event Handler.

    /// <summary>
    /// Remove all setting controls for proper display of parameters.
    /// </summary>
    private void ClearHMI() {
      try {
        this.clearHMI = true;
        this.settingCount = 0;

        this.flpWorkspace.SuspendLayout();

        // Loops from the end because Remove shifts later indices down; a forward loop would skip
        // the child after each one removed.
        for (int count = this.flpWorkspace.Controls.Count - 1; count >= 0; count--) {
          SettingParameterControl control = this.flpWorkspace.Controls[count] as SettingParameterControl;

          if (control != null) {
            this.flpWorkspace.Controls.Remove(control);
            // Disposed only after removal, so the layout panel no longer refers to it.
            control.Dispose();
          }
        }

        this.flpWorkspace.ResumeLayout();
      } finally {
        // The finally block resets the flag even if removing or disposing a row throws.
        this.clearHMI = false;
      }
    }

    #endregion
    #region Public Properties.

    public bool KeepTrace {
      get {
        return this.keepTrace;
      }
      set {
        // Only rows present now get their trace labels shown or hidden; rows added later are not
        // touched here.
        this.keepTrace = value;

        foreach (Control controlUndef in this.flpWorkspace.Controls) {
          SettingParameterControl control = controlUndef as SettingParameterControl;

          if (control != null) {
            control.KeepTraceLabelVisible = this.keepTrace;
          }
        }

        // The button container is 56 px high in keep-trace mode and 26 px otherwise;
        // UpdateButtonStatus then disables Add, Edit and Delete and shows Apply.
        this.pnlButtonsContainer.Height = keepTrace ? 56 : 26;
        this.UpdateButtonStatus();
      }
    }

    public int SelectedTraceAge {
      get {
        return this.selectedTraceAge;
      }
      set {
        // Stored only; the SelectedTraceId setter reads it, so set the age before the id.
        this.selectedTraceAge = value;
      }
    }

    public string SelectedTraceId {
      get {
        return this.selectedTraceId;
      }
      set {
        this.selectedTraceId = value;

        // The trace is fetched only in keep-trace mode and only for a non-empty id; otherwise the
        // setter just stores the id and refreshes the buttons.
        if (this.keepTrace & !string.IsNullOrEmpty(this.selectedTraceId)) {

          IList<ParamControlInfo> traceParameters = HmiPresenter.SendPerformActionRequest("GetParametersFromTrace", this.selectedTraceId) as IList<ParamControlInfo>;

          if (traceParameters != null) {

            foreach (ParamControlInfo trace in traceParameters) {
              foreach (Control controlUndef in this.flpWorkspace.Controls) {

                SettingParameterControl control = controlUndef as SettingParameterControl;

                // Trace entries are matched to rows by Path and DeviceName; the break after the
                // match means only the first matching row is updated.
                if (control != null && control.Path.Equals(trace.Path) && control.DeviceName.Equals(trace.DeviceName)) {
                  // The age picks the label and its prefix; for example, age 2 with trace value
                  // "5.0" writes "#2# 5.0" to KeepTrace2ParameterValue. Any age outside 1–4 writes
                  // the bare value to the first label.
                  switch (this.selectedTraceAge) {
                    case 1:
                      control.KeepTraceParameterValue = string.Format("#{0}# {1}", this.selectedTraceAge, trace.Value);
                      break;
                    case 2:
                      control.KeepTrace2ParameterValue = string.Format("#{0}# {1}", this.selectedTraceAge, trace.Value);
                      break;
                    case 3:
                      control.KeepTrace3ParameterValue = string.Format("#{0}# {1}", this.selectedTraceAge, trace.Value);
                      break;
                    case 4:
                      control.KeepTrace4ParameterValue = string.Format("#{0}# {1}", this.selectedTraceAge, trace.Value);
                      break;
                    default:
                      control.KeepTraceParameterValue = trace.Value;
                      break;
                  }

                  // The raw value is stored for every age; the Apply button sends it back.
                  control.KeepTraceRawValue = trace.RawValue;

                  break;
                }
              }
            }
          }
        }
        // Runs whether or not a trace was loaded, so Apply reflects the labels just filled.
        this.UpdateButtonStatus();
      }
    }

    public ScopeStates ScopesStatusManagement {
      get {
        return this.scopesStatusManagement;
      }
      set {
        // Refreshes the buttons, because four of them are enabled only in the Idle state.
        this.scopesStatusManagement = value;
        this.UpdateButtonStatus();
      }
    }

    #endregion Public Properties.

    #region WidgetBehavior's Override Methods.

    #region Button handler.

    private void btnApplyOnKeepTrace_Click(object sender, EventArgs e) {
      // Every child of the workspace is cast and dereferenced without a null check, so all
      // children must be SettingParameterControl rows.
      IList<SettingParamControlInfo> controlInfos = new List<SettingParamControlInfo>(this.flpWorkspace.Controls.Count);
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          DeviceName = control.DeviceName,
          Path = control.Path,
          RawValue = control.KeepTraceRawValue
        };
        controlInfos.Add(controlInfo);
      }

      // The whole list goes in one WriteEditModeValue request; OnSettingControl_Validated uses the
      // same action name with a different payload, an array of one info and an Enter-key flag.
      HmiPresenter.SendPerformActionRequest("WriteEditModeValue", controlInfos);
    }

    public override void AddItem() {
      // The returned list passes through AddParameter, which treats it as the complete parameter
      // set: rows whose Code is missing from it are deleted, and new Codes become rows.
      IList<SettingParamControlInfo> parameters = HmiPresenter.SendPerformActionRequest("AddSettingParameter", -1) as IList<SettingParamControlInfo>;

      if (parameters != null)
        this.AddParameter(parameters);

      // New rows are appended, so this selects the one just added.
      this.ChangeControlSelection();
    }

    public override void DeleteItem() {
      SettingParameterControl control = null;
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl parameterControl = controlUndef as SettingParameterControl;

        if (parameterControl != null && parameterControl.IsSelected) {
          control = parameterControl;
          break;
        }
      }

      // When no row is selected the null is passed on, and DeleteSelectedSettings does nothing.
      this.DeleteSelectedSettings(selectedControl: control);

      this.UpdateButtonStatus();
    }

    public override void EditItem() {
      SettingParameterControl control = null;
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl parameterControl = controlUndef as SettingParameterControl;

        if (parameterControl != null && parameterControl.IsSelected) {
          control = parameterControl;
          break;
        }
      }

      // Without a selected row nothing is sent to the presenter.
      if (control == null)
        return;

      SettingParamControlInfo parameterInfo = new SettingParamControlInfo {
        Code = control.Code,
        Path = control.Path,
        DeviceName = control.DeviceName
      };
      // When the presenter returns null (or another type), the row stays as it was.
      SettingParamControlInfo parameters = HmiPresenter.SendPerformActionRequest("ModifySettingParameter", new object[] { parameterInfo }) as SettingParamControlInfo;

      if (parameters != null) {
        // Handlers are removed before ValueControlType changes, so the numeric handlers are
        // detached according to the old type. Re-adding them afterwards for the new type leaves
        // each handler attached once. ParameterControlSelectionChanged stays attached throughout.
        control.Validated -= this.OnSettingControl_Validated;
        control.GotFocus -= this.OnSettingControl_GotFocus;
        control.Enter -= this.OnSettingControl_Enter;
        if (control.ValueControlType == ValueControlType.Numeric) {
          control.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
          control.NumericIncremented -= this.OnSettingControl_NumericIncremented;
          control.NumericDecremented -= this.OnSettingControl_NumericDecremented;
        }

        control.Code = parameters.Code;
        control.LongLabel = parameters.LongLabel;
        control.ValueControlType = parameters.ValueControlType;
        control.EnumItems = parameters.EnumItems;
        control.Value = parameters.Value;
        control.Path = parameters.Path;
        control.DeviceName = parameters.DeviceName;

        control.Validated += this.OnSettingControl_Validated;
        control.GotFocus += this.OnSettingControl_GotFocus;
        control.Enter += this.OnSettingControl_Enter;
        if (control.ValueControlType == ValueControlType.Numeric) {
          control.NumericNotValidatedChanged += this.OnSettingControl_NumericNotValidatedChanged;
          control.NumericIncremented += this.OnSettingControl_NumericIncremented;
          control.NumericDecremented += this.OnSettingControl_NumericDecremented;
        }
      }
    }

    #endregion

    public override void SetAllowModification(bool allowModification) {
      // The base call comes first; UpdateButtonStatus and the rows then follow the new permission.
      base.SetAllowModification(allowModification);

      this.UpdateButtonStatus();

      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null)
          control.ValueControlEnabled = allowModification;
      }
    }

    public void ClearKeeptraceLabel() {
      foreach (Control control in this.flpWorkspace.Controls) {
        SettingParameterControl settingControl = control as SettingParameterControl;
        if (settingControl != null) {
          // All four trace labels are emptied, but KeepTraceRawValue is left as it is. The Apply
          // button is not recomputed here; at the next UpdateButtonStatus, empty labels count as
          // no difference.
          settingControl.KeepTraceParameterValue = "";
          settingControl.KeepTrace2ParameterValue = "";
          settingControl.KeepTrace3ParameterValue = "";
          settingControl.KeepTrace4ParameterValue = "";
        }
      }
    }

    #endregion

    #region Setting Parameters' events & tasks.

    /// <summary>
    /// Delete the selected setting control.
    /// </summary>
    /// <param name="selectedControl">The control which needs to be deleted.</param>
    private void DeleteSelectedSettings(SettingParameterControl selectedControl) {
      // A null control is ignored.
      if (selectedControl != null) {
        SettingParamControlInfo parameterInfo = new SettingParamControlInfo {
          Code = selectedControl.Code,
          DeviceName = selectedControl.DeviceName,
          Path = selectedControl.Path
        };

        // The presenter must confirm the deletion. The unboxing cast throws if the result is null
        // or not a bool, and a false result leaves the row in place.
        bool deletionVerified = (bool)HmiPresenter.SendPerformActionRequest("DeleteSettingParameter", parameterInfo);
        if (deletionVerified) {
          // The same handlers AddParameter attached are removed, with the numeric ones removed
          // only for numeric rows.
          selectedControl.Validated -= this.OnSettingControl_Validated;
          selectedControl.GotFocus -= this.OnSettingControl_GotFocus;
          selectedControl.Enter -= this.OnSettingControl_Enter;
          if (selectedControl.ValueControlType == ValueControlType.Numeric) {
            selectedControl.NumericNotValidatedChanged -= this.OnSettingControl_NumericNotValidatedChanged;
            selectedControl.NumericIncremented -= this.OnSettingControl_NumericIncremented;
            selectedControl.NumericDecremented -= this.OnSettingControl_NumericDecremented;
          }

          this.flpWorkspace.Controls.Remove(selectedControl);
          selectedControl.Dispose();

          // The last remaining row becomes selected and the count drops by one; refreshing the
          // buttons is left to the caller.
          this.ChangeControlSelection();
          this.settingCount--;
        }
      }
    }

    /// <summary>
    /// Add Setting parameters.
    /// </summary>
    /// <param name="parameters">Parameter previously added.</param>
    private void AddParameter(IList<SettingParamControlInfo> parameters) {

      // With a null list only the buttons are refreshed.
      if (parameters != null) {
        // Reconciles by Code. For example, with rows A and B and a list of B and C: A is deleted
        // through the presenter, B is kept without its value being refreshed, and C is appended as
        // a new row.
        this.CleanUpExisitingSettings(parameters);

        IList<SettingParamControlInfo> newControl = this.CheckExistingParameters(parameters);

        if (newControl.Count > 0) {
          Control[] controls = new Control[newControl.Count];

          int loopCount = 0;
          foreach (SettingParamControlInfo parameter in newControl) {
            SettingParameterControl control = new SettingParameterControl {
              Code = parameter.Code,
              LongLabel = parameter.LongLabel,
              ValueControlType = parameter.ValueControlType,
              EnumItems = parameter.EnumItems,
              ValueControlEnabled = parameter.ValueControlEnabled && this.AllowModification,
              Value = parameter.Value,
              Path = parameter.Path,
              DeviceName = parameter.DeviceName,
              IsDirectMode = this.IsDirectMode
            };

            control.ParameterControlSelectionChanged += this.OnParameterControlSelectionChanged;
            control.Validated += this.OnSettingControl_Validated;
            control.GotFocus += this.OnSettingControl_GotFocus;
            control.Enter += this.OnSettingControl_Enter;
            // The numeric step and validation events are wired only for numeric rows; EditItem and
            // DeleteSelectedSettings follow the same rule when removing them.
            if (control.ValueControlType == ValueControlType.Numeric) {
              control.NumericNotValidatedChanged += this.OnSettingControl_NumericNotValidatedChanged;
              control.NumericIncremented += this.OnSettingControl_NumericIncremented;
              control.NumericDecremented += this.OnSettingControl_NumericDecremented;
            }

            controls[loopCount++] = control;
            this.settingCount++;
          }

          // All new rows are added in one call, at the end of the workspace and in list order.
          this.flpWorkspace.Controls.AddRange(controls);
        }
      }

      this.UpdateButtonStatus();
    }

    private void CleanUpExisitingSettings(IList<SettingParamControlInfo> parameters) {
      // The children are copied into an array first, because DeleteSelectedSettings removes rows
      // while this loop is running.
      Control[] existingControls = new Control[this.flpWorkspace.Controls.Count];
      this.flpWorkspace.Controls.CopyTo(existingControls, 0);

      foreach (Control controlUndef in existingControls) {
        bool parameterFound = false;

        SettingParameterControl control = controlUndef as SettingParameterControl;

        if (control != null) {
          foreach (SettingParamControlInfo parameterInfo in parameters) {
            if (control.Code == parameterInfo.Code) {
              parameterFound = true;
              break;
            }
          }

          // A row whose Code matches no entry is deleted, and each deletion needs the presenter's
          // confirmation; an empty list therefore requests deletion of every row.
          if (!parameterFound)
            this.DeleteSelectedSettings(control);
        }
      }
    }

    private IList<SettingParamControlInfo> CheckExistingParameters(IList<SettingParamControlInfo> parameters) {
      // Collects, in input order, the entries whose Code has no row. The check is against existing
      // rows only, so a Code listed twice with no row yields two new rows.
      IList<SettingParamControlInfo> newControl = new List<SettingParamControlInfo>();

      foreach (SettingParamControlInfo parameterInfo in parameters) {
        bool foundParameter = false;

        foreach (Control controlUndef in this.flpWorkspace.Controls) {
          SettingParameterControl control = controlUndef as SettingParameterControl;

          if (control != null && control.Code == parameterInfo.Code) {
            foundParameter = true;
            break;
          }
        }

        if (!foundParameter) {
          newControl.Add(parameterInfo);
        }
      }

      return newControl;
    }


    /// <summary>
    /// Process control Validated event: send new setting to action manager
    /// </summary>
    private void OnSettingControl_Validated(object sender, EventArgs e) {
      SettingParameterControl control = sender as SettingParameterControl;
      if (control != null) {
        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          Code = control.Code,
          ValueControlType = control.ValueControlType,
          Value = control.Value == null ? string.Empty : control.Value.ToString(),
          Path = control.Path,
          DeviceName = control.DeviceName
        };

        bool isEnterkey = false;
        // Only a KeyEventArgs carrying the Enter key sets the flag; Escape, any other key and
        // plain EventArgs all send false.
        KeyEventArgs args = e as KeyEventArgs;
        if (args != null) {
          switch (args.KeyCode) {
            case Keys.Enter:
              isEnterkey = true;
              break;
            case Keys.Escape:
              break;
            default:
              break;
          }
        }
        // The presenter's reply replaces what was typed, so the row shows the value the presenter
        // accepted.
        control.Value = HmiPresenter.SendPerformActionRequest("WriteEditModeValue", new object[] { controlInfo, isEnterkey });
      }
    }

    /// <summary>
    /// Sets the value for the control according to the field edit
    /// </summary>
    private void OnSettingControl_GotFocus(object sender, EventArgs e) {
      SettingParameterControl control = sender as SettingParameterControl;
      if (control != null) {
        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          Code = control.Code,
          DeviceName = control.DeviceName,
          Path = control.Path
        };
        // When a row gains focus, the presenter's edit-mode value is loaded into it.
        control.Value = HmiPresenter.SendPerformActionRequest("GetEditModeValue", controlInfo);
      }
    }

    /// <summary>
    /// Has no body; it is attached and detached together with the other row handlers.
    /// </summary>
    private void OnSettingControl_Enter(object sender, CancelEventArgs e) {
    }

    /// <summary>
    /// Process Increment button pressed event: read increment value from action manager
    /// </summary>
    private void OnSettingControl_NumericIncremented(object sender, ScopeCommon.EventArgs<string> e) {
      SettingParameterControl control = sender as SettingParameterControl;
      if (control != null) {
        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          Code = control.Code,
          Value = control.Value == null ? string.Empty : control.Value.ToString(),
          DeviceName = control.DeviceName,
          Path = control.Path
        };
        // The event argument is not read; the presenter computes the stepped value from the row's
        // current value, and the result is written back.
        control.Value = HmiPresenter.SendPerformActionRequest("GetIncrementedEditModeValue", controlInfo);
      }
    }

    /// <summary>
    /// Process Decrement button pressed event: read decrement value from action manager
    /// </summary>
    private void OnSettingControl_NumericDecremented(object sender, ScopeCommon.EventArgs<string> e) {
      SettingParameterControl control = sender as SettingParameterControl;
      if (control != null) {
        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          Code = control.Code,
          Value = control.Value == null ? string.Empty : control.Value.ToString(),
          DeviceName = control.DeviceName,
          Path = control.Path
        };
        // Mirrors the increment handler, using the decrement action.
        control.Value = HmiPresenter.SendPerformActionRequest("GetDecrementedEditModeValue", controlInfo);
      }
    }

    /// <summary>
    /// Process Increment/Decrement field not validated event
    /// </summary>
    private void OnSettingControl_NumericNotValidatedChanged(object sender, EventArgs e) {
      SettingParameterControl control = sender as SettingParameterControl;
      if (control != null) {
        SettingParamControlInfo controlInfo = new SettingParamControlInfo {
          Code = control.Code,
          ControlNotValidated = control.NumericNotValidated,
          DeviceName = control.DeviceName,
          Path = control.Path
        };
        // Only the row's NumericNotValidated flag is reported; nothing is written back into the
        // row.
        HmiPresenter.SendSetInfoRequest("MarkParameterValidatedStatusChanged", controlInfo);
      }
    }

    private void UpdateButtonStatus() {
      // The whole body panel follows AllowModification, whatever the button states.
      this.pnlBody.Enabled = this.AllowModification;

      // Add needs keep-trace off, the Idle state, room below MaxParametersAllowed and permission.
      // Edit also needs at least one child and the same room check: with a maximum of 10 and 10
      // rows, both Add and Edit are disabled. Delete has no count limit.
      this.btnAdd.Enabled = !this.keepTrace && this.scopesStatusManagement == ScopeStates.Idle && this.settingCount < this.MaxParametersAllowed && this.AllowModification;
      this.btnEdit.Enabled = !this.keepTrace && this.flpWorkspace.Controls.Count > 0 && this.scopesStatusManagement == ScopeStates.Idle && this.settingCount < this.MaxParametersAllowed && this.AllowModification;
      this.btnDelete.Enabled = !this.keepTrace && this.flpWorkspace.Controls.Count > 0 && this.scopesStatusManagement == ScopeStates.Idle && this.AllowModification;

      this.btnApplyOnKeepTrace.Visible = this.keepTrace;
      // Apply is visible exactly when keep-trace is on. It is enabled only when there are rows,
      // the state is Idle, modification is allowed and at least one row differs from its trace.
      this.btnApplyOnKeepTrace.Enabled = this.keepTrace && this.flpWorkspace.Controls.Count > 0 && this.scopesStatusManagement == ScopeStates.Idle && this.GetApplyButtonStatus() && this.AllowModification;
    }

    private bool GetApplyButtonStatus() {
      bool isValueDifferent = false;
      foreach (Control controlUndef in this.flpWorkspace.Controls) {
        SettingParameterControl control = controlUndef as SettingParameterControl;

        // Only the first trace label is compared, so values loaded for ages 2–4 never enable
        // Apply. Rows whose Value is null or whose first label is empty are skipped, and the
        // comparison uses Value.Equals against the label string.
        if (control != null && control.Value != null && !string.IsNullOrEmpty(control.KeepTraceParameterValue) && !control.Value.Equals(control.KeepTraceParameterValue)) {
          isValueDifferent = true;
          break;
        }
      }
      return isValueDifferent;
    }

    #endregion Setting Parameters' events & tasks.

    /// <summary>
    /// Set value of the matching setting control
    /// </summary>
    public void SetControlValue(SettingParamControlInfo controlInfo) {
      // A null info, or no row with a matching DeviceName and Path, leaves every row unchanged.
      if (controlInfo != null) {
        SettingParameterControl parameterSettingsWidget = this.GetControl(controlInfo);
        if (parameterSettingsWidget != null)
          parameterSettingsWidget.Value = controlInfo.Value;
      }
    }

    /// <summary>
    /// Uses the same lookup as SetControlValue, but copies only the Modified flag.
    /// </summary>
    public void SetControlModifiedState(SettingParamControlInfo controlInfo) {
      if (controlInfo != null) {
        SettingParameterControl parameterSettingsWidget = this.GetControl(controlInfo);
        if (parameterSettingsWidget != null)
          parameterSettingsWidget.Modified = controlInfo.Modified;
      }
    }

    // Returns the setting control that has the same device and path as the control information
    private SettingParameterControl GetControl(SettingParamControlInfo controlInfo) {
      if (controlInfo != null) {
        foreach (Control controlUndef in this.flpWorkspace.Controls) {
          SettingParameterControl control = controlUndef as SettingParameterControl;

          // Returns the first row whose DeviceName and Path both match; Equals is called on the
          // row's own values, so every row needs a non-null DeviceName and Path.
          if (control != null && control.DeviceName.Equals(controlInfo.DeviceName) && control.Path.Equals(controlInfo.Path))
            return control;
        }
      }

      return null;
    }

    public override void CollapsePanel() {
      if (this.isPanelMinimized) {
        // Expanding always sets a fixed height of 250 px rather than OriginalPanelSize; collapsing
        // shrinks the widget to the header height.
        this.Height = 250;
        this.dtnCollapse.Image = Properties.Resources.Down_Filled;
        this.IsExpanded = true;
      } else {
        this.Height = this.pnlHeader.Height;
        this.dtnCollapse.Image = Properties.Resources.Up;
        this.IsExpanded = false;
      }
      // Flipped after the branch, so calls alternate between expanding and collapsing, starting
      // from whatever state LoadData left.
      this.isPanelMinimized = !this.isPanelMinimized;
    }
  }
}
