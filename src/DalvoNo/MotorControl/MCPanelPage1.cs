/*
 * Displays motor-control drive parameters and switches which groups are shown according to the
 * code of the CTT parameter. It also mirrors the PHR, BFR and AUT parameters onto pairs of radio
 * buttons. Incoming values go through SetControlValue: the call moves to the UI thread, lets the
 * base panel apply the value, then turns the value into an enumeration code with
 * GetCodeOfEnumeration. Outgoing changes go the other way. A checked radio whose Tag differs from
 * the current code writes the matching displayed value into its linked sketchview control and
 * calls OnSketchviewControl_Validated. The _layoutBuilt flag limits one-time setup in BuildLayout,
 * and DestroyLayout and Unload clear it.
 */
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using System;
using System.Windows.Forms;


namespace DalvoNo.MotorControl
{
    public partial class MCPanelPage1 : SketchViewCommonPanel
    {
        #region Private Data

        /// <summary>
        /// Set true at the end of the first BuildLayout. Cleared by DestroyLayout and Unload, so
        /// the next BuildLayout binds handlers and runs base.BuildLayout again.
        /// </summary>
        private bool _layoutBuilt;
        /// <summary>
        /// Pixels added below the last child of groupBoxFlowLayout when sizing groupBox: a child
        /// bottom of 400 gives a groupBox height of 425.
        /// </summary>
        private int extraSpace = 25;        

        #endregion

        public MCPanelPage1()
        {
            InitializeComponent();

            // Both resizing the flow panel and adding a child to it re-fit the outer groupBox, so
            // its height follows the visible content.
            this.groupBoxFlowLayout.Resize += ResizeGroupBox;
            this.groupBoxFlowLayout.ControlAdded += ResizeGroupBox;
            // Load syncs the pencil and modified icons from controlsInfo for values that arrived
            // before the handle existed.
            this.Load += new System.EventHandler(this.MotorCtrlPagel_Load);
        }

        #region Public Methods

        /// <summary>
        /// Event binding, base.BuildLayout and enabling tooltips happen only on the first call
        /// after construction, DestroyLayout or Unload. The sketchview control list is repopulated
        /// on every call. Binding runs before population, and the flag is set last.
        /// </summary>
        public override void BuildLayout(string context)
        {
            if (!_layoutBuilt)
            {
                BindEventHanders(Controls);
            }

            PopulateSketchViewControlsList(Controls);

            if (!_layoutBuilt)
            {
                base.BuildLayout(context);

                this.isTooltipNeeded = true;

                _layoutBuilt = true;
            }
        }

        public override void DestroyLayout()
        {
            // Clearing the flag before the base teardown makes a later BuildLayout repeat the full
            // first-time setup.
            _layoutBuilt = false;
            base.DestroyLayout();
        }

        public override void Unload()
        {
            // As in DestroyLayout, an unloaded page redoes its first-build work the next time it
            // is laid out.
            _layoutBuilt = false;
            base.Unload();
        }

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            // Calls from another thread are re-posted with BeginInvoke and return at once. The
            // update is therefore asynchronous and is not done when the caller continues.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetControlValue(controlInfo);
                }));
                return;
            }

            base.SetControlValue(controlInfo);

            // With a null controlInfo or a null Value, only the base handling runs. Each branch
            // below matches controlInfo.Id against a control's Name.
            if (controlInfo != null && controlInfo.Value != null)
            {
                if (string.Equals(controlInfo.Id, cttSketchViewUserControl.Name))
                {
                    string controlCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                    // UF5 shows the 5-point V/F picture, all F1–F5 and U1–U5 inputs and their
                    // labels, and the async and tuning groups. A code not listed in any branch
                    // leaves every visibility unchanged. labelU0, labelUNS and labelFRS are never
                    // toggled here; they show whenever panel5PointsPic does.
                    if (string.Equals(controlCode, "UF5"))
                    {
                        panel5PointsPic.Visible = true;
                        groupBoxAsyncMotor.Visible = true;
                        groupBoxTuning.Visible = true;
                        groupBoxSyncMotor.Visible = false;
                        panel5Points.Visible = true;
                        panel2Points.Visible = true;
                        picpanel1.BackgroundImage = Properties.Resources.CTT_5_Pts;
                        labelF1.Visible = labelF2.Visible = labelF3.Visible = labelF4.Visible = labelF5.Visible = true;
                        labelU1.Visible = labelU2.Visible = labelU3.Visible = labelU4.Visible = labelU5.Visible = true;
                    }
                    else if (string.Equals(controlCode, "STD"))
                    {
                        // STD keeps the picture panel but swaps in the standard-law image and
                        // hides the 5-point inputs and the F/U point labels.
                        groupBoxAsyncMotor.Visible = true;
                        groupBoxTuning.Visible = true;
                        groupBoxSyncMotor.Visible = false;
                        panel5Points.Visible = false;
                        panel2Points.Visible = true;
                        panel5PointsPic.Visible = true;
                        picpanel1.BackgroundImage = Properties.Resources.CTT_StandardLaw;
                        labelF1.Visible = labelF2.Visible = labelF3.Visible = labelF4.Visible = labelF5.Visible = false;
                        labelU1.Visible = labelU2.Visible = labelU3.Visible = labelU4.Visible = labelU5.Visible = false;
                    }
                    else if (string.Equals(controlCode, "SYNU") || string.Equals(controlCode, "SYN")
                        || string.Equals(controlCode, "SRVC") || string.Equals(controlCode, "FSY"))
                    {
                        // The synchronous-motor codes hide the async and tuning groups and the V/F
                        // picture and show the sync motor group; panel2Points stays visible in
                        // every listed case.
                        groupBoxAsyncMotor.Visible = false;
                        groupBoxTuning.Visible = false;
                        groupBoxSyncMotor.Visible = true;
                        panel5Points.Visible = false;
                        panel2Points.Visible = true;
                        panel5PointsPic.Visible = false;
                    }
                    else if (string.Equals(controlCode, "UFQ") || string.Equals(controlCode, "VVC")
                      || string.Equals(controlCode, "FVC") || string.Equals(controlCode, "NLD"))
                    {                        
                        // These codes show the async and tuning groups with no V/F picture or
                        // 5-point inputs.
                        groupBoxAsyncMotor.Visible = true;
                        groupBoxTuning.Visible = true;
                        groupBoxSyncMotor.Visible = false;
                        panel5Points.Visible = false;
                        panel2Points.Visible = true;
                        panel5PointsPic.Visible = false;
                    }
                }
                else if (string.Equals(controlInfo.Id, phrSketchViewUserControl.Name))
                {
                    string controlCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    // The code is compared with the radio Tags set in the designer ("ABC" forward,
                    // "ACB" reverse). A code matching neither leaves both radios as they were.
                    if (string.Equals(controlCode, radioPHRFwd.Tag.ToString()))
                    {
                        UpdateControlChecked(radioPHRFwd, true);
                    }
                    else if (string.Equals(controlCode, radioPHRRev.Tag.ToString()))
                    {
                        UpdateControlChecked(radioPHRRev, true);
                    }

                    // Enabled state is pushed only when at least one radio differs, and then both
                    // are set to the same value.
                    if (radioPHRFwd.Enabled != controlInfo.ValueControlEnabled
                        || radioPHRRev.Enabled != controlInfo.ValueControlEnabled)
                    {
                        UpdateControlEnabled(radioPHRFwd, controlInfo.ValueControlEnabled);
                        UpdateControlEnabled(radioPHRRev, controlInfo.ValueControlEnabled);
                    }

                    // Before the handle exists the icons are left alone; MotorCtrlPagel_Load sets
                    // them later from controlsInfo.
                    if (this.IsHandleCreated)
                    {
                        phrPicPencil.Visible = controlInfo.ModifiedCv;
                        phrModifiedFs.Visible = controlInfo.ModifiedFs;
                    }
                }
                else if (string.Equals(controlInfo.Id, bfrSketchViewUserControl.Name))
                {
                    string controlCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                    // Tags "50Hz" and "60Hz" decide which base-frequency radio gets checked.
                    if (string.Equals(controlCode, radio50Hz.Tag.ToString()))
                    {
                        UpdateControlChecked(radio50Hz, true);
                    }
                    else if (string.Equals(controlCode, radio60Hz.Tag.ToString()))
                    {
                        UpdateControlChecked(radio60Hz, true);
                    }

                    if (radio50Hz.Enabled != controlInfo.ValueControlEnabled
                        || radio60Hz.Enabled != controlInfo.ValueControlEnabled)
                    {
                        UpdateControlEnabled(radio50Hz, controlInfo.ValueControlEnabled);
                        UpdateControlEnabled(radio60Hz, controlInfo.ValueControlEnabled);
                    }

                    if (this.IsHandleCreated)
                    {
                        bfrPicPencil.Visible = controlInfo.ModifiedCv;
                        bfrModifiedFs.Visible = controlInfo.ModifiedFs;
                    }
                }
                else if (string.Equals(controlInfo.Id, autSketchViewUserControl.Name))
                {
                    string controlCode = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());

                    // Tags "NO" and "YES" decide which auto-tuning radio gets checked.
                    if (string.Equals(controlCode, rdobtnAutNo.Tag.ToString()))
                    {
                        UpdateControlChecked(rdobtnAutNo, true);
                    }
                    else if (string.Equals(controlCode, rdobtnAutYes.Tag.ToString()))
                    {
                        UpdateControlChecked(rdobtnAutYes, true);
                    }

                    if (rdobtnAutNo.Enabled != controlInfo.ValueControlEnabled
                        || rdobtnAutYes.Enabled != controlInfo.ValueControlEnabled)
                    {
                        UpdateControlEnabled(rdobtnAutNo, controlInfo.ValueControlEnabled);
                        UpdateControlEnabled(rdobtnAutYes, controlInfo.ValueControlEnabled);
                    }

                    if (this.IsHandleCreated)
                    {
                        autPicPencil.Visible = controlInfo.ModifiedCv;
                        autModifiedFs.Visible = controlInfo.ModifiedFs;
                    }
                }
            }
        }

        /// <summary>
        /// The flow panel is sized to the bottom of its last child in the Controls collection,
        /// which assumes that child sits lowest. The groupBox gets extraSpace more. With no
        /// children nothing changes. Example: a last bottom of 310 gives a flow height of 310 and a
        /// groupBox height of 335.
        /// </summary>
        public void ResizeGroupBox(object sender, EventArgs e)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    ResizeGroupBox(sender, e);
                }));
                return;
            }

            int count = groupBoxFlowLayout.Controls.Count;
            if (count > 0)
            {
                int bottom = groupBoxFlowLayout.Controls[count - 1].Bounds.Bottom;
                groupBox.Size = new System.Drawing.Size(groupBox.Width, bottom + extraSpace);
                // Setting this size can raise Resize and re-enter the method. The second pass
                // computes the same bottom, so the sizes no longer change.
                groupBoxFlowLayout.Size = new System.Drawing.Size(groupBoxFlowLayout.Width, bottom);
            }
        }

        #endregion

        #region Private Methods

        private void MotorCtrlPagel_Load(object sender, EventArgs e) 
        {
            // Each icon pair is set only when controlsInfo holds an entry for that control's name.
            // A missing entry keeps the visibility from the designer.
            if (this.IsHandleCreated)
            {
                SketchviewControlInfo bfrControlInfo, phrControlInfo, autControlInfo;

                if (controlsInfo.TryGetValue(autSketchViewUserControl.Name, out autControlInfo))
                {
                    autPicPencil.Visible = autControlInfo.ModifiedCv;
                    autModifiedFs.Visible = autControlInfo.ModifiedFs;
                }

                if (controlsInfo.TryGetValue(phrSketchViewUserControl.Name, out phrControlInfo))
                {
                    phrPicPencil.Visible = phrControlInfo.ModifiedCv;
                    phrModifiedFs.Visible = phrControlInfo.ModifiedFs;
                }

                if (controlsInfo.TryGetValue(bfrSketchViewUserControl.Name, out bfrControlInfo))
                {
                    bfrPicPencil.Visible = bfrControlInfo.ModifiedCv;
                    bfrModifiedFs.Visible = bfrControlInfo.ModifiedFs;
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so only the newly checked radio acts.
        /// The code comparison skips the write when the parameter already holds "ABC", so a radio
        /// checked to match an incoming value does not re-validate it.
        /// </summary>
        private void OnPHRFwdRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(phrSketchViewUserControl.LinkedParameterName, phrSketchViewUserControl.Value.ToString()), radioPHRFwd.Tag.ToString()))
                {
                    // The displayed text for the tag code is written into the linked control, then
                    // validation is raised on that control rather than on the radio.
                    phrSketchViewUserControl.Value = GetDisplayedValueOfCode(phrSketchViewUserControl.LinkedParameterName, radioPHRFwd.Tag.ToString());
                    OnSketchviewControl_Validated(phrSketchViewUserControl, e);
                }
            }
        }

        /// <summary>
        /// Same flow as the forward handler, using the reverse tag "ACB".
        /// </summary>
        private void OnPHRRevRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(phrSketchViewUserControl.LinkedParameterName, phrSketchViewUserControl.Value.ToString()), radioPHRRev.Tag.ToString()))
                {
                    phrSketchViewUserControl.Value = GetDisplayedValueOfCode(phrSketchViewUserControl.LinkedParameterName, radioPHRRev.Tag.ToString());
                    OnSketchviewControl_Validated(phrSketchViewUserControl, e);
                }
            }
        }

        /// <summary>
        /// Writes the "50Hz" code back to BFR only when the current BFR code differs.
        /// </summary>
        private void OnBFR50HzRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(bfrSketchViewUserControl.LinkedParameterName, bfrSketchViewUserControl.Value.ToString()), radio50Hz.Tag.ToString()))
                {
                    bfrSketchViewUserControl.Value = GetDisplayedValueOfCode(bfrSketchViewUserControl.LinkedParameterName, radio50Hz.Tag.ToString());
                    OnSketchviewControl_Validated(bfrSketchViewUserControl, e);
                }
            }
        }

        /// <summary>
        /// Writes the "60Hz" code back to BFR only when the current BFR code differs.
        /// </summary>
        private void OnBFR60HzRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(bfrSketchViewUserControl.LinkedParameterName, bfrSketchViewUserControl.Value.ToString()), radio60Hz.Tag.ToString()))
                {
                    bfrSketchViewUserControl.Value = GetDisplayedValueOfCode(bfrSketchViewUserControl.LinkedParameterName, radio60Hz.Tag.ToString());
                    OnSketchviewControl_Validated(bfrSketchViewUserControl, e);
                }
            }
        }

        /// <summary>
        /// Writes the "NO" code back to AUT when that radio becomes checked and AUT holds another
        /// code.
        /// </summary>
        private void OnRdoBtnAutNoRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(autSketchViewUserControl.LinkedParameterName, autSketchViewUserControl.Value.ToString()), rdobtnAutNo.Tag.ToString()))
                {
                    autSketchViewUserControl.Value = GetDisplayedValueOfCode(autSketchViewUserControl.LinkedParameterName, rdobtnAutNo.Tag.ToString());
                    OnSketchviewControl_Validated(autSketchViewUserControl, e);
                }
            }
        }

        /// <summary>
        /// Writes the "YES" code back to AUT when that radio becomes checked and AUT holds another
        /// code.
        /// </summary>
        private void OnRdoBtnAutYesRadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                if (!string.Equals(GetCodeOfEnumeration(autSketchViewUserControl.LinkedParameterName, autSketchViewUserControl.Value.ToString()), rdobtnAutYes.Tag.ToString()))
                {
                    autSketchViewUserControl.Value = GetDisplayedValueOfCode(autSketchViewUserControl.LinkedParameterName, rdobtnAutYes.Tag.ToString());
                    OnSketchviewControl_Validated(autSketchViewUserControl, e);
                }
            }
        }

        #endregion

        /// <summary>
        /// Subscribed to flowLayoutPanelParent.Paint in InitializeComponent and draws nothing.
        /// Removing it requires removing that subscription too, or the designer code no longer
        /// compiles.
        /// </summary>
        private void flowLayoutPanelParent_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
