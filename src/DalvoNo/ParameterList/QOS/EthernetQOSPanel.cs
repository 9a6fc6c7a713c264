/*
 * A WinForms panel that shows quality-of-service settings. It has an on/off choice mirrored across
 * two combo boxes, five numeric priority values capped at 64, and a pencil icon per value that
 * marks it as modified. BuildLayout fills the panel from the presenter's GetInfo responses, so
 * CreateHMIPresenter must run first to set the presenter that InitializePanel reads. User edits go
 * back through the presenter's UpdateValueToModel, keyed by the same info ids that index _controls
 * and the switch in UpdateModifiedValueForControl. The isDirectMode flag comes from the loaded
 * data: it hides the IEEE combo and its pencil, and it decides whether the priority inputs can be
 * edited. The three public update methods move themselves onto the UI thread with BeginInvoke.
 */
namespace DalvoNo.ParameterList.QOS
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using CommonDtmShared.Ethernet;
    using static CalveRen.QOSInfo;
    using DalvoNoControls;
    using GUILibraryInterfaces.UIPresenter;
    using HMIDeviceLibrary;
    using HMIDeviceLibrary.SketchView;
    using Properties;
    using UIMessagesLibrary.UISpecificMessages;

    /// <summary>
    /// Implementation of sketch view for EthernetQOS panel
    /// </summary>
    public class EthernetQOSPanel : SketchViewBase
    {
        /// <summary>
        /// HMI Presenter instance of EthernetQOS SketchView(Panel)
        /// </summary>
        private EthernetQOSPanelPrsenter _hmiPresenter;

        /// <summary>
        /// Controls of the panel keyed by info id
        /// </summary>
        private readonly Dictionary<string, object> _controls;

        /// <summary>
        /// Indicates whether the device is in direct mode
        /// </summary>
        private bool isDirectMode;

        #region constructor and dispose         
        /// <summary>
        /// Initializes a new instance of the EthernetQOSPanel class
        /// </summary>
        public EthernetQOSPanel()
            : base()
        {
            // InitializeComponent creates every designer field and wires the event handlers;
            // _controls stays empty until BuildLayout registers the controls, so the update
            // methods do nothing before then.
            InitializeComponent();
            _controls = new Dictionary<string, object>();
        }

        /// <summary>
        /// Build panel layout with controls initialized with configuration
        /// data(like address,antiAlias property etc) which will be received as parameter
        /// </summary>
        /// <param name="context">Structure context for SketchView(Panel)</param>
        public override void BuildLayout(String context)
        {
            // InitializePanel adds each key with Dictionary.Add, which throws on a duplicate key,
            // so clearing first lets BuildLayout run more than once on the same panel.
            _controls.Clear();
            // InitializePanel calls GetInfo on _hmiPresenter, which is assigned only in
            // CreateHMIPresenter; if BuildLayout runs before that presenter exists, the call
            // throws a NullReferenceException.
            InitializePanel();
            base.BuildLayout(context);
            // Runs after the controls are filled, so the values stay visible while the panel and
            // all its child controls are disabled when AllowModification is false.
            this.Enabled = this.AllowModification;
        }
        #region HMI Presenter
        /// <summary>
        /// Create HMI Presenter instance for EthernetQOS panel
        /// </summary>
        /// <param name="id">Unique identifier for HMI presenter</param>
        /// <returns>Hmi presenter instance</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created once; later calls return that same instance and ignore the
            // id passed to them.
            if (this.SketchViewPresenter == null)
            {
                this.SketchViewPresenter = new EthernetQOSPanelPrsenter(id, this);
                // The typed reference is what InitializePanel and the event handlers use, and it
                // is assigned only on this branch.
                _hmiPresenter = this.SketchViewPresenter as EthernetQOSPanelPrsenter;
            }
            return this.SketchViewPresenter;
        }

        /// <summary>
        /// Get HMI presenter for EthernetQOS panel
        /// </summary>
        /// <param name="id">Unique identifier for HMI presneter</param>
        /// <returns>Hmi presenter instance</returns>
        public override HMIPresenter GetHMIPresenter(String id)
        {
            // The id is not used; SketchViewPresenter is returned as it stands for every id.
            return this.SketchViewPresenter;
        }
        #endregion HMI Presenter
        #endregion constructor and dispose 

        #region further initialization

        /// <summary>
        /// Update single control value without updating device model.
        /// </summary>
        /// <param name="infoId">Info id of control</param>
        /// <param name="value">Value to set</param>
        public void UpdateControlValue(string infoId, object value)
        {
            // From a worker thread the call is posted to the UI thread and this method returns
            // before the control changes; the posted call re-enters here and passes the check.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.UpdateControlValue(infoId, value);
                });
                return;
            }

            // Empty or unknown ids are ignored, so calls made before BuildLayout has registered
            // the controls do nothing.
            if (!string.IsNullOrEmpty(infoId) && this._controls.ContainsKey(infoId))
            {
                Control control = this._controls[infoId] as Control;
                if (control != null)
                {
                    ComboBox comboParameter = control as ComboBox;
                    if (comboParameter != null)
                    {
                        // The ToString text selects an item only when it equals one of the combo's
                        // items. A changed selection raises SelectedIndexChanged, so for cmbStatus
                        // and cmbIEEEstatus the handlers still run and push the value to the
                        // model.
                        comboParameter.SelectedItem = value.ToString();
                    }
                    else
                    {
                        NumericUpDown numericParameter = control as NumericUpDown;
                        if (numericParameter != null && value != null)
                        {
                            // A null value leaves the numeric control unchanged; otherwise its
                            // ToString text becomes the displayed text.
                            numericParameter.Text = value.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set value to the control 
        /// </summary>
        /// <param name="infoId">Info Id</param>
        /// <param name="value">value to set</param>
        public void SetControlValue(string infoId, object value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.SetControlValue(infoId, value);
                });
                return;
            }

            // Unlike UpdateControlValue, this method expects value to be a QOSInfoObject; any
            // other value is ignored for both kinds of control.
            if (!string.IsNullOrEmpty(infoId) && this._controls.ContainsKey(infoId))
            {
                Control control = this._controls[infoId] as Control;
                if (control != null)
                {
                    ComboBox comboParameter = control as ComboBox;
                    if (comboParameter != null)
                    {
                        // For a combo the QOSInfoObject carries both the choice list (uiValue,
                        // used only when it is a List<string>) and the text to select
                        // (currentValue).
                        var qosInfoObject = value as QOSInfoObject;
                        if (qosInfoObject != null)
                        {
                            var listOfValues = qosInfoObject.uiValue as List<string>;
                            string currentValue = qosInfoObject.currentValue;
                            if (listOfValues != null)
                            {
                                // The item list is replaced before selecting, so currentValue is
                                // matched against the new items; for example, items {"A","B"} with
                                // currentValue "B" select index 1.
                                comboParameter.Items.Clear();
                                comboParameter.Items.AddRange(listOfValues.ToArray());
                                comboParameter.SelectedItem = currentValue;
                            }
                        }
                    }
                    else
                    {
                        NumericUpDown numericParameter = control as NumericUpDown;
                        if (numericParameter != null && value != null)
                        {
                            var qosObject = value as QOSInfoObject;
                            if (qosObject != null)
                            {
                                // currentValue is shown as the numeric control's text.
                                numericParameter.Text = qosObject.currentValue;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Initialise of the panel
        /// </summary>
        private void InitializePanel()
        {
            // These seven keys are the info ids shared with the GetInfo responses, the presenter's
            // UpdateValueToModel calls and the switch in UpdateModifiedValueForControl; an id
            // missing here is ignored by SetControlValue and UpdateControlValue.
            this._controls.Add("EnableQOS", this.cmbStatus);
            this._controls.Add("SchedulePriority", this.nuSch);
            this._controls.Add("UrgentPriority", this.nuUrg);
            this._controls.Add("HighPriority", this.nuHigh);
            this._controls.Add("LowPriority", this.nuLow);
            this._controls.Add("ExplicitMessage", this.nuExp);
            this._controls.Add("EnableIEEE", this.cmbIEEEstatus);
            // One instance is reused for every response, so any field not assigned in a pass keeps
            // the value left by the previous response.
            var modifiedValueControlInfo = new ModifiedValueControlInfo();

            // If GetInfo returns anything other than a List<GetInfoRsp>, the cast gives null and
            // the controls keep their designer state.
            var getResponses = this._hmiPresenter.GetInfo() as List<GetInfoRsp>;

            if (getResponses != null)
            {
                foreach (GetInfoRsp getInfoRsp in getResponses)
                {
                    // Filling a combo can raise its handler, and this runs before isDirectMode is
                    // read from the same response, so that handler sees the flag set by earlier
                    // responses.
                    this.SetControlValue(getInfoRsp.InfoId, getInfoRsp.Value);
                    if (getInfoRsp.Value != null)
                    {
                        var qOSInfoObject = getInfoRsp.Value as QOSInfoObject;
                        if (qOSInfoObject != null)
                        {
                            // Each QOSInfoObject response overwrites the flag, so the last one in
                            // the list decides direct mode; in direct mode rectangleShape1,
                            // label6, dqPencil and cmbIEEEstatus are hidden.
                            this.isDirectMode = qOSInfoObject.isDirectMode;
                            this.rectangleShape1.Visible = !this.isDirectMode;
                            this.label6.Visible = !this.isDirectMode;
                            this.dqPencil.Visible = !this.isDirectMode;
                            this.cmbIEEEstatus.Visible = !this.isDirectMode;
                        }

                        // uiControl is updated only when Value is non-null, and modifiedValue only
                        // when Value is a QOSInfoObject.
                        modifiedValueControlInfo.uiControl = getInfoRsp.InfoId;
                        if (qOSInfoObject != null)
                        {
                            modifiedValueControlInfo.modifiedValue = qOSInfoObject.modifiedValue;
                        }
                    }
                    // Called for every response, including one whose Value is null; in that case
                    // it sends the id and flag left from the previous response again.
                    this.UpdateModifiedValueForControl(modifiedValueControlInfo);
                }
            }
        }

        /// <summary>
        /// Enables the relevant numeric updown values for priority entry as per the current status
        /// </summary>
        /// <param name="enable">Enable or disable</param>
        private void UpdateControlState(bool enable)
        {
            // Off the UI thread the work is posted with BeginInvoke and this call returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                  this.UpdateControlState(this.isDirectMode);
                });
                return;
            }

            // The five priority inputs are always switched together; the combos and pencil icons
            // are not touched.
            this.nuExp.Enabled = enable;
            this.nuHigh.Enabled = enable;
            this.nuLow.Enabled = enable;
            this.nuSch.Enabled = enable;
            this.nuUrg.Enabled = enable;
        }

        /// <summary>
        /// Update Combo value
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="updatecomboControl">update combo control string</param>
        private void UpdateComboValue(object sender, string updatecomboControl)
        {
            // Sends the selected item's text unchanged under the given key; nothing is sent before
            // the presenter exists.
            ComboBox selectedCombo = sender as ComboBox;
            if (selectedCombo != null)
            {
                if (this._hmiPresenter != null)
                {
                    this._hmiPresenter.UpdateValueToModel(updatecomboControl, selectedCombo.SelectedItem.ToString());
                }
            }
        }
        #endregion further initialization
        #region events
        /// <summary>
        /// Handles change index event for QOS status combobox
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void CmbStatusSelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes the new selection, then copies it to cmbIEEEstatus. That raises the IEEE
            // handler, which pushes the same value and sets cmbStatus to the item it already
            // shows. The unchanged index raises no further event, so the exchange stops after one
            // round trip and the model receives the value twice.
            this.UpdateComboValue(sender, "EnableQOS");
            ComboBox combobox = sender as ComboBox;
            if (combobox != null)
            {
                this.cmbIEEEstatus.SelectedItem = (combobox.SelectedItem.ToString());
            }

            // The priority inputs are editable only when the status text is exactly "Enabled" (the
            // comparison is case-sensitive) and the panel is in direct mode; for example,
            // "Enabled" with isDirectMode false disables all five.
            if (this.cmbStatus.Text.Equals("Enabled") && this.isDirectMode)
            {    
                this.UpdateControlState(true);
            }
            else
            {
                this.UpdateControlState(false);
            }
        }

        /// <summary>
        /// Method called on ieee change
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void CmbIeeEstatusSelectedIndexChanged(object sender, EventArgs e)
        {
            // The IEEE combo also writes under the EnableQOS key, so both combos feed one model
            // value; when the mirrored selection changes cmbStatus's index,
            // CmbStatusSelectedIndexChanged runs and recomputes which priority inputs are enabled.
            this.UpdateComboValue(sender, "EnableQOS");
            ComboBox combobox = sender as ComboBox;
            if (combobox != null)
            {
                this.cmbStatus.SelectedItem = combobox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Handles validated event for Schedule priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuSchValidated(object sender, EventArgs e)
        {
            // Validated fires when focus leaves the control after validation succeeds; the current
            // Text is sent to the presenter as a string.
            this._hmiPresenter.UpdateValueToModel("SchedulePriority", this.nuSch.Text);
        }

        /// <summary>
        /// Handles on key down event for Schedule priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuSchKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter commits the value at once instead of waiting for focus to leave;
                    // leaving the control later raises Validated and sends the same text again.
                    this.NuSchValidated(this, e);
                }
            }
        }

        /// <summary>
        /// Handles on key down event for Urgent priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuUrgKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Same Enter handling as NuSchKeyDown, for the urgent priority input.
                    this.NuUrgValidated(this, e);
                }
            }
        }

        /// <summary>
        /// Handles validated event for Urgent priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuUrgValidated(object sender, EventArgs e)
        {
            // The key must match the UrgentPriority entry in _controls and the case in
            // UpdateModifiedValueForControl.
            this._hmiPresenter.UpdateValueToModel("UrgentPriority", this.nuUrg.Text);
        }

        /// <summary>
        /// Handles validated event for High priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuHighValidated(object sender, EventArgs e)
        {
            // The HighPriority key ties this value to nuHigh in _controls and to highPencil.
            this._hmiPresenter.UpdateValueToModel("HighPriority", this.nuHigh.Text);
        }

        /// <summary>
        /// Handles on key down event for High priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuHighKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Same Enter handling as NuSchKeyDown, for the high priority input.
                    this.NuHighValidated(this, e);
                }
            }
        }

        /// <summary>
        /// Handles on key down event for Low priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuLowKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Same Enter handling as NuSchKeyDown, for the low priority input.
                    this.NuLowValidated(this, e);
                }
            }
        }

        /// <summary>
        /// Handles validated event for Low priority Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuLowValidated(object sender, EventArgs e)
        {
            // The LowPriority key ties this value to nuLow in _controls and to lowPencil.
            this._hmiPresenter.UpdateValueToModel("LowPriority", this.nuLow.Text);
        }

        /// <summary>
        /// Handles validated event for Explicit message Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuExpValidated(object sender, EventArgs e)
        {
            // The ExplicitMessage key ties this value to nuExp in _controls and to expPencil.
            this._hmiPresenter.UpdateValueToModel("ExplicitMessage", this.nuExp.Text);
        }

        /// <summary>
        /// Handles on key down event for Explicit message Numeric up down
        /// </summary>
        /// <param name="sender">event source object</param>
        /// <param name="e">event argument</param>
        private void NuExpKeyDown(object sender, KeyEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Same Enter handling as NuSchKeyDown, for the explicit message input.
                    this.NuExpValidated(this, e);
                }
            }
        }
        #endregion events


        #region change tracking
        
        /// <summary>
        /// Update the modified value indicator of a control
        /// </summary>
        /// <param name="modifiedValueControlInfo">Modified value control info object which has control name and modified or valid data value</param>
        public void UpdateModifiedValueForControl(ModifiedValueControlInfo modifiedValueControlInfo)
        {
            // Posted to the UI thread like the setters above; the delegate captures the object
            // itself, so it reads whatever the fields hold when it finally runs.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    this.UpdateModifiedValueForControl(modifiedValueControlInfo);
                });
                return;
            }

            // A null argument, or an id that matches no case, changes nothing.
            if (modifiedValueControlInfo != null)
            {
                string uiControl = modifiedValueControlInfo.uiControl;
                switch (uiControl)
                {
                    // Both status ids drive dscPencil, so either combo marks the status as
                    // modified; dqPencil follows only outside direct mode, which keeps it hidden
                    // in direct mode as InitializePanel left it.
                    case "EnableQOS":
                        this.dscPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        if (!this.isDirectMode)
                        {
                            this.dqPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        }

                        break;

                    case "EnableIEEE":
                        if (!this.isDirectMode)
                        {
                            this.dqPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        }
                        this.dscPencil.Visible = modifiedValueControlInfo.modifiedValue;

                        break;

                    // Each priority id drives only its own pencil icon.
                    case "SchedulePriority":
                        this.schPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        break;

                    case "UrgentPriority":
                        this.urgPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        break;

                    case "HighPriority":
                        this.highPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        break;

                    case "LowPriority":
                        this.lowPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        break;

                    case "ExplicitMessage":
                        this.expPencil.Visible = modifiedValueControlInfo.modifiedValue;
                        break;
                }
            }
        }
        #endregion change tracking

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed cleanup is requested; the base call then
            // disposes the child controls as well.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

         #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetQOSPanel));
           this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShape2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.lineShape2 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.lblDnsConfigurationHeading = new System.Windows.Forms.Label();
            this.lblConnectionDiag = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.lblDSCPService = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.nuSch = new System.Windows.Forms.NumericUpDown();
            this.nuUrg = new System.Windows.Forms.NumericUpDown();
            this.nuHigh = new System.Windows.Forms.NumericUpDown();
            this.nuLow = new System.Windows.Forms.NumericUpDown();
            this.nuExp = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbIEEEstatus = new System.Windows.Forms.ComboBox();
            this.schPencil = new System.Windows.Forms.PictureBox();
            this.dscPencil = new System.Windows.Forms.PictureBox();
            this.urgPencil = new System.Windows.Forms.PictureBox();
            this.highPencil = new System.Windows.Forms.PictureBox();
            this.lowPencil = new System.Windows.Forms.PictureBox();
            this.expPencil = new System.Windows.Forms.PictureBox();
            this.dqPencil = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nuSch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuUrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dscPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.urgPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dqPencil)).BeginInit();
            this.SuspendLayout();
            // 
            // lineShape1
            // 
            resources.ApplyResources(this.lineShape1, "lineShape1");
            this.lineShape1.Name = "lineShape1";
            // 
            // shapeContainer1
            // 
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShape1,
            this.rectangleShape2,
            this.lineShape2,
            this.lineShape1});
            this.shapeContainer1.TabStop = false;
            // 
            // rectangleShape1
            // 
            this.rectangleShape1.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.rectangleShape1, "rectangleShape1");
            this.rectangleShape1.Name = "rectangleShape1";
            // 
            // rectangleShape2
            // 
            this.rectangleShape2.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.rectangleShape2, "rectangleShape2");
            this.rectangleShape2.Name = "rectangleShape2";
            // 
            // lineShape2
            // 
            resources.ApplyResources(this.lineShape2, "lineShape2");
            this.lineShape2.Name = "lineShape2";
            // 
            // lblDnsConfigurationHeading
            // 
            resources.ApplyResources(this.lblDnsConfigurationHeading, "lblDnsConfigurationHeading");
            this.lblDnsConfigurationHeading.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblDnsConfigurationHeading.Name = "lblDnsConfigurationHeading";
            // 
            // lblConnectionDiag
            // 
            resources.ApplyResources(this.lblConnectionDiag, "lblConnectionDiag");
            this.lblConnectionDiag.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.lblConnectionDiag.Name = "lblConnectionDiag";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStatus, "cmbStatus");
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.CmbStatusSelectedIndexChanged);
            // 
            // lblDSCPService
            // 
            resources.ApplyResources(this.lblDSCPService, "lblDSCPService");
            this.lblDSCPService.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblDSCPService.Name = "lblDSCPService";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Name = "label5";
            // 
            // nuSch
            // 
            resources.ApplyResources(this.nuSch, "nuSch");
            this.nuSch.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nuSch.Name = "nuSch";
            this.nuSch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NuSchKeyDown);
            this.nuSch.Validated += new System.EventHandler(this.NuSchValidated);
            // 
            // nuUrg
            // 
            resources.ApplyResources(this.nuUrg, "nuUrg");
            this.nuUrg.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nuUrg.Name = "nuUrg";
            this.nuUrg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NuUrgKeyDown);
            this.nuUrg.Validated += new System.EventHandler(this.NuUrgValidated);
            // 
            // nuHigh
            // 
            resources.ApplyResources(this.nuHigh, "nuHigh");
            this.nuHigh.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nuHigh.Name = "nuHigh";
            this.nuHigh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NuHighKeyDown);
            this.nuHigh.Validated += new System.EventHandler(this.NuHighValidated);
            // 
            // nuLow
            // 
            resources.ApplyResources(this.nuLow, "nuLow");
            this.nuLow.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nuLow.Name = "nuLow";
            this.nuLow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NuLowKeyDown);
            this.nuLow.Validated += new System.EventHandler(this.NuLowValidated);
            // 
            // nuExp
            // 
            resources.ApplyResources(this.nuExp, "nuExp");
            this.nuExp.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.nuExp.Name = "nuExp";
            this.nuExp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NuExpKeyDown);
            this.nuExp.Validated += new System.EventHandler(this.NuExpValidated);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Name = "label6";
            // 
            // cmbIEEEstatus
            // 
            this.cmbIEEEstatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIEEEstatus.FormattingEnabled = true;
            resources.ApplyResources(this.cmbIEEEstatus, "cmbIEEEstatus");
            this.cmbIEEEstatus.Name = "cmbIEEEstatus";
            this.cmbIEEEstatus.SelectedIndexChanged += new System.EventHandler(this.CmbIeeEstatusSelectedIndexChanged);
            // 
            // schPencil
            // 
            this.schPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.schPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.schPencil, "schPencil");
            this.schPencil.Name = "schPencil";
            this.schPencil.TabStop = false;
            // 
            // dscPencil
            // 
            this.dscPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dscPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.dscPencil, "dscPencil");
            this.dscPencil.Name = "dscPencil";
            this.dscPencil.TabStop = false;
            // 
            // urgPencil
            // 
            this.urgPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.urgPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.urgPencil, "urgPencil");
            this.urgPencil.Name = "urgPencil";
            this.urgPencil.TabStop = false;
            // 
            // highPencil
            // 
            this.highPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.highPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.highPencil, "highPencil");
            this.highPencil.Name = "highPencil";
            this.highPencil.TabStop = false;
            // 
            // lowPencil
            // 
            this.lowPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lowPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.lowPencil, "lowPencil");
            this.lowPencil.Name = "lowPencil";
            this.lowPencil.TabStop = false;
            // 
            // expPencil
            // 
            this.expPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.expPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.expPencil, "expPencil");
            this.expPencil.Name = "expPencil";
            this.expPencil.TabStop = false;
            // 
            // dqPencil
            // 
            this.dqPencil.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dqPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            resources.ApplyResources(this.dqPencil, "dqPencil");
            this.dqPencil.Name = "dqPencil";
            this.dqPencil.TabStop = false;
            // 
            // EthernetQOSPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dqPencil);
            this.Controls.Add(this.expPencil);
            this.Controls.Add(this.lowPencil);
            this.Controls.Add(this.highPencil);
            this.Controls.Add(this.urgPencil);
            this.Controls.Add(this.schPencil);
            this.Controls.Add(this.dscPencil);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbIEEEstatus);
            this.Controls.Add(this.nuExp);
            this.Controls.Add(this.nuLow);
            this.Controls.Add(this.nuHigh);
            this.Controls.Add(this.nuUrg);
            this.Controls.Add(this.nuSch);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDSCPService);
            this.Controls.Add(this.cmbStatus);
            this.Controls.Add(this.lblConnectionDiag);
            this.Controls.Add(this.lblDnsConfigurationHeading);
            this.Controls.Add(this.shapeContainer1);
            this.Name = "EthernetQOSPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NONE;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.nuSch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuUrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nuExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dscPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.urgPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lowPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dqPencil)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion          

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblDnsConfigurationHeading;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape2;
        private System.Windows.Forms.Label lblConnectionDiag;
        /// <summary>
        /// Hidden in direct mode together with label6, cmbIEEEstatus and dqPencil.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
        /// <summary>
        /// Registered under EnableQOS; its selection is mirrored into cmbIEEEstatus, and its text
        /// decides whether the priority inputs are enabled.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label lblDSCPService;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The five priority inputs share one pattern: a maximum of 64, Enter or Validated sends
        /// Text to the model, and each has one pencil icon.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nuSch;
        private System.Windows.Forms.NumericUpDown nuUrg;
        private System.Windows.Forms.NumericUpDown nuHigh;
        private System.Windows.Forms.NumericUpDown nuLow;
        private System.Windows.Forms.NumericUpDown nuExp;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Registered under EnableIEEE; mirrored with cmbStatus and hidden in direct mode.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbIEEEstatus;
        /// <summary>
        /// The pencil icons are shown or hidden per value by UpdateModifiedValueForControl to mark
        /// a value as modified.
        /// </summary>
        private System.Windows.Forms.PictureBox schPencil;
        /// <summary>
        /// Answers to both EnableQOS and EnableIEEE.
        /// </summary>
        private System.Windows.Forms.PictureBox dscPencil;
        private System.Windows.Forms.PictureBox urgPencil;
        private System.Windows.Forms.PictureBox highPencil;
        private System.Windows.Forms.PictureBox lowPencil;
        private System.Windows.Forms.PictureBox expPencil;
        /// <summary>
        /// Changed only outside direct mode; in direct mode InitializePanel hides it.
        /// </summary>
        private System.Windows.Forms.PictureBox dqPencil;       
    }
}
