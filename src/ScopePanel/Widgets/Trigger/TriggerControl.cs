/*
 * Implements one trigger row of the scope panel: a user control that edits a trigger's type, level
 * values, enable flag, delay, filter and link to the next row, and raises events when the user
 * changes them. Callers configure it through properties. Supported types, delays, filters and
 * links come first, then ValueControlType, which builds the level editors, then SelectedType,
 * which shows the editors that type needs, then the current values. User edits in the combo boxes,
 * text boxes, check box and condition label go through OnTriggerDataChanged or the separate delay
 * and filter events, all of them silenced while IsLoading is true. Delay choices are split into
 * negative and positive lists, picked by the before/after radio buttons, and a link line between
 * rows is painted on the side panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;
using Syncfusion.Drawing;
using ScopeCommon;
using System.Globalization;
using ScopePanel.CommonControls;
using ScopePanel.Properties;
using System.Collections.ObjectModel;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace ScopePanel.Widgets.Trigger
{

    [ToolboxItem(false)]
    public sealed partial class TriggerControl : UserControl
    {

        /// <summary>
        /// Both events start with an empty handler, so each always has a subscriber and the null
        /// checks in OnTriggerSelected and OnTriggerDataChanged always pass.
        /// </summary>
        public event EventHandler TriggerSelected = delegate { };
        public event EventHandler<TriggerInfoUpdatedEventArgs> TriggerDataChanged = delegate { };

        /// <summary>
        /// These two have no default handler, so every raise site checks them for null first; they
        /// carry delay and filter choices instead of TriggerDataChanged.
        /// </summary>
        public event EventHandler TriggerControlDelayChanged;
        public event EventHandler TriggerControlFilterChanged;

        #region Private Fields

        /// <summary>
        /// A single tooltip owned by the control; each write to Tooltip replaces whatever it
        /// showed.
        /// </summary>
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// Last state applied through BinaryTextBoxEnable; the setter compares against it so it
        /// acts only on changes.
        /// </summary>
        private bool binaryTextBoxEnable;
        /// <summary>
        /// Legacy-mode level editors, created anew each time ValueControlType is set to Legacy.
        /// </summary>
        private ComboBoxEx comboxBoxH;
        private ComboBoxEx comboxBoxL;
        private EnumDataObject conditionWithNext;
        private TextBoxType dataType;
        private bool destination;
        private bool drawConditionLine;

        /// <summary>
        /// Formula-mode level editors, created anew each time ValueControlType is set to
        /// FormulaGrammar.
        /// </summary>
        private TextBoxAdv dynamicTextControlH;
        private TextBoxAdv dynamicTextControlL;
        /// <summary>
        /// While true, the change handlers return early and no data or delay events are raised.
        /// </summary>
        private bool isLoading;
        private bool isSelected;
        private double selectedDelay;
        private double selectedFilter;
        /// <summary>
        /// Next position in supportedTriggerLinks for the click cycle in lblCondition_Click; it is
        /// kept apart from conditionWithNext.
        /// </summary>
        private int selectedLinkIndex;
        private EnumDataObject selectedType;
        private bool showCondition;
        /// <summary>
        /// Starts true, so until a caller turns it off the condition panel's visibility depends on
        /// TrigView alone.
        /// </summary>
        private bool showConditionPanel = true;
        private bool showDelay;
        private bool source;
        private List<RateDuration> supportedTriggerDelay;
        private List<RateDuration> supportedTriggerFilter;
        private List<EnumDataObject> supportedTriggerLinks;
        private List<EnumDataObject> supportedTriggerType;
        private TriggerType trigView;
        private string triggerName;
        private ValueControlType valueControlType;
        #endregion

        public TriggerControl()
        {
            InitializeComponent();

            // Owner drawing, all painting in WM_PAINT and a full redraw on resize, so the link
            // line on pnlCondition is redrawn at the new size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // The designer text boxes fill their host panels, like the level editors built in
            // ValueControlType.
            txtLevelH.Dock = DockStyle.Fill;
            txtLevelL.Dock = DockStyle.Fill;
            groupBox1.Resize += groupBox1_Resize;
        }

        /// <summary>
        /// Puts each visible pair of level editors at its label's bottom-right corner, raised by 15
        /// pixels: label location plus label size minus (0, 15). A label at (10, 30) sized (60, 20)
        /// puts the editor at (70, 35). The formula pair moves only while the high formula editor
        /// is visible; the text-box pair only while txtLevelH is visible.
        /// </summary>
        private void groupBox1_Resize(object sender, EventArgs e)
        {
            if (dynamicTextControlH != null && dynamicTextControlH.Visible && dynamicTextControlL != null)
            {
                dynamicTextControlH.Location = lblLevelH.Location + lblLevelH.Size - new Size(0, 15);
                dynamicTextControlL.Location = lblLevelL.Location + lblLevelL.Size - new Size(0, 15);
            }
            if (txtLevelH != null && txtLevelH.Visible && txtLevelL != null)
            {
                txtLevelH.Location = lblLevelH.Location + lblLevelH.Size - new Size(0, 15);
                txtLevelL.Location = lblLevelL.Location + lblLevelL.Size - new Size(0, 15);
            }
        }

        /// <summary>
        /// Draws the link line from this row's group box toward the neighbouring row. Source draws
        /// a horizontal segment from the panel's right edge to its centre, then down to the bottom.
        /// Destination draws the same horizontal segment, then up to the top. With both set, the
        /// vertical part spans the full panel height. Nothing is drawn in the designer or while
        /// DrawConditionLine is false.
        /// </summary>
        private void OnPaintPanelCondition(object sender, PaintEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // The horizontal segment's height is taken from the group box's top and half its
            // height; the vertical segment runs at half the panel width, e.g. X = 20 for a panel
            // 40 pixels wide.
            var innerRectPoint = new Point(pnlCondition.Width, groupBox1.Top + groupBox1.Top + groupBox1.Height/2);
            var outerRectPoint = new Point(pnlCondition.Width/2, pnlCondition.Height);

            if (drawConditionLine)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (source)
                {
                    e.Graphics.DrawLine(new Pen(Color.DarkGray, 0.1f), innerRectPoint.X, innerRectPoint.Y, outerRectPoint.X, innerRectPoint.Y);
                    e.Graphics.DrawLine(new Pen(Color.DarkGray, 0.1f), outerRectPoint.X, innerRectPoint.Y, outerRectPoint.X, outerRectPoint.Y);
                }
                if (destination)
                {
                    e.Graphics.DrawLine(new Pen(Color.DarkGray, 0.1f), innerRectPoint.X, innerRectPoint.Y, outerRectPoint.X, innerRectPoint.Y);
                    e.Graphics.DrawLine(new Pen(Color.DarkGray, 0.1f), outerRectPoint.X, innerRectPoint.Y, outerRectPoint.X, 0);
                }
            }
        }

        #region Public Methods

        /// <summary>
        /// Held only in the check box, so the value read here is always what the image check box
        /// shows.
        /// </summary>
        public bool Enable
        {
            get { return cbEnable.Checked; }
            set { cbEnable.Checked = value; }
        }

        public string LongLabel
        {
            get { return triggerName; }
            set
            {
                triggerName = value;
                lblTriggerName.Text = triggerName;
            }
        }

        /// <summary>
        /// Shows or hides the delay and filter pickers, the delay readout and the before/after
        /// radio panel as one group.
        /// </summary>
        public bool ShowDelay
        {
            get { return showDelay; }
            set
            {
                showDelay = value;
                lblDelay.Visible = showDelay;
                cmbDelay.Visible = showDelay;
                lblFilter.Visible = showDelay;
                cmbFilter.Visible = showDelay;
                lblTriggerDelay.Visible = showDelay;
                pnlDataRecording.Visible = showDelay;
            }
        }

        /// <summary>
        /// Write-only; hides only the Before radio button and leaves the checked button as it is.
        /// </summary>
        public bool ShowBeforeTrigger
        {
            set { rbBeforeTrigger.Visible = value; }
        }

        /// <summary>
        /// The condition panel is hidden for the OR type whatever ShowConditionPanel says;
        /// ShowConditionPanel applies the same rule, so either setter leaves them consistent.
        /// </summary>
        public TriggerType TrigView
		{
            get { return trigView; }
            set
            {
                trigView = value;
                pnlCondition.Visible = trigView != TriggerType.OR && ShowConditionPanel;

                Invalidate();
            }
        }

        /// <summary>
        /// The combo is bound to a copy of the list, so later changes to the caller's list show
        /// only when the property is set again. Clearing DataSource first makes the binding reload
        /// even when the same list is passed twice; items display Label and use Id as value.
        /// </summary>
        public List<EnumDataObject> SupportedTriggerTypes
        {
            get { return supportedTriggerType; }
            set
            {
                this.supportedTriggerType = value;
                cmbTriggerType.DataSource = null;
                cmbTriggerType.DataSource = new List<EnumDataObject>(supportedTriggerType);
                cmbTriggerType.DisplayMember = "Label";
                cmbTriggerType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Selection shows only on the name label: a white-to-khaki gradient when selected, plain
        /// white otherwise; until this is first set, the label keeps its design-time gradient.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                lblTriggerName.BackgroundColor = isSelected
                                                     ? new BrushInfo(GradientStyle.BackwardDiagonal, Color.White, Color.Khaki)
                                                     : new BrushInfo(Color.White);
            }
        }

        /// <summary>
        /// Acts only on a change; since the field starts false, setting false before any true
        /// leaves the label's design-time visibility untouched.
        /// </summary>
        public bool ShowCondition
        {
            get { return showCondition; }
            set
            {
                if (showCondition != value)
                {
                    showCondition = value;
                    lblCondition.Visible = showCondition;
                }
            }
        }

        /// <summary>
        /// Same copy-and-rebind pattern as SupportedTriggerTypes, with RateDuration.Value as the
        /// value that SelectedFilter matches.
        /// </summary>
        public List<RateDuration> SupportedTriggerFilter
        {
            get { return supportedTriggerFilter; }
            set
            {
                this.supportedTriggerFilter = value;
                cmbFilter.DataSource = null;
                cmbFilter.DataSource = new List<RateDuration>(supportedTriggerFilter);
                cmbFilter.DisplayMember = "Label";
                cmbFilter.ValueMember = "Value";
            }
        }

        /// <summary>
        /// Delay choices split by sign in SupportedTriggerDelay; UpdateDelayCbControl binds one of
        /// them to cmbDelay, depending on the before/after choice.
        /// </summary>
        private List<RateDuration> supportedPositiveTriggerDelay;
        private List<RateDuration> supportedNegativeTriggerDelay;

        /// <summary>
        /// Must be set before SelectedDelay or the radio buttons are used, because
        /// UpdateDelayCbControl only rebinds from these split lists when they exist.
        /// </summary>
        public List<RateDuration> SupportedTriggerDelay
        {
            get { return supportedTriggerDelay; }
            set
            {
                supportedTriggerDelay = value;

                supportedPositiveTriggerDelay = new List<RateDuration>();
                supportedNegativeTriggerDelay = new List<RateDuration>();
                // Negative values go to the negative list, positive ones to the positive list, and
                // zero to both, so zero is offered in either direction. For values -10, 0 and 5
                // the negative list is {-10, 0} and the positive list is {0, 5}.
                foreach (RateDuration item in supportedTriggerDelay)
                {
                    if (item.Value < 0)
                    {
                        supportedNegativeTriggerDelay.Add(item);
                    }
                    else if (item.Value > 0)
                    {
                        supportedPositiveTriggerDelay.Add(item);
                    }
                    else
                    {
                        supportedNegativeTriggerDelay.Add(item);
                        supportedPositiveTriggerDelay.Add(item);
                    }
                }

                // Until a direction is applied, the combo offers the full list in its given order.
                cmbDelay.DataSource = null;
                cmbDelay.DataSource = new List<RateDuration>(supportedTriggerDelay);
                cmbDelay.DisplayMember = "Label";
                cmbDelay.ValueMember = "Value";
            }
        }

        public bool MultiTriggerSupported { get; set; }

        /// <summary>
        /// Write-only; RemoveAll drops any earlier tip, so the name label carries only the latest
        /// text.
        /// </summary>
        public string Tooltip
        {
            set
            {
                toolTip.RemoveAll();
                toolTip.SetToolTip(lblTriggerName, value);
            }
        }

        /// <summary>
        /// Only stored; pnlCondition uses it the next time it paints.
        /// </summary>
        public bool DrawConditionLine
        {
            get { return drawConditionLine; }
            set { drawConditionLine = value; }
        }

        /// <summary>
        /// Unlike Destination, this setter does not call Invalidate, so a new value appears on the
        /// next repaint.
        /// </summary>
        public bool Source
        {
            get { return source; }
            set { source = value; }
        }

        public bool Destination
        {
            get { return destination; }
            set
            {
                destination = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Selects the filter entry whose Value equals the number, through the combo's ValueMember
        /// binding.
        /// </summary>
        public double SelectedFilter
        {
            get { return selectedFilter; }
            set
            {
                selectedFilter = value;
                cmbFilter.SelectedValue = selectedFilter;
            }
        }

        /// <summary>
        /// Zero and negative delays check After and bind the negative list; positive delays check
        /// Before and bind the positive list. Checking a radio button first runs
        /// rbtrigger_CheckedChanged, which (when not loading) rebinds with the first entry and a
        /// zero readout; the UpdateDelayCbControl call that follows, with the value, selects the
        /// requested entry again, so this order matters. For -2,000,000 the result is After, that
        /// entry selected, and the readout 00h:00m:02s :000ms.
        /// </summary>
        public double SelectedDelay
        {
            get { return selectedDelay; }

            set
            {
                selectedDelay = value;
                // Matches against whichever list is bound at this moment; the selection is made
                // again on the direction-specific list below.
                cmbDelay.SelectedValue = selectedDelay;

                if (value == 0)
                {
                    rbAfterTrigger.Checked = true;
                    UpdateDelayCbControl(true, selectedDelay);
                    UpdateDelayHmi(selectedDelay);
                }
                else if (value < 0)
                {
                    rbAfterTrigger.Checked = true;
                    UpdateDelayCbControl(true, selectedDelay);
                    UpdateDelayHmi(selectedDelay);
                }
                else
                {
                    rbBeforeTrigger.Checked = true;
                    UpdateDelayCbControl(false, selectedDelay);
                    UpdateDelayHmi(selectedDelay);
                }
            }
        }

        /// <summary>
        /// For the binary types the value is txtLevelH's text. For other types it comes from the
        /// current ValueControlType's editor: the formula box's raw text, or the legacy combo's
        /// selected item as a string, or empty when nothing is selected. SelectedType must be set,
        /// because its Id is read first.
        /// </summary>
        public string HighLevel
        {
            get
            {
                var value = string.Empty;
                if (SelectedType.Id.Equals("BinaryAnd") || SelectedType.Id.Equals("BinaryOr"))
                {
                    value = txtLevelH.Text;
                }
                else
                    switch (valueControlType)
                    {
                        case ValueControlType.FormulaGrammar:
                            value = dynamicTextControlH.RawValue;
                            break;
                        case ValueControlType.Legacy:
                            if (comboxBoxH.SelectedItem != null)
                            {
                                value = comboxBoxH.SelectedItem.ToString();
                            }

                            break;
                    }
                return value;
            }
            // Null or empty input is ignored, so the level cannot be cleared through this setter.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (SelectedType.Id.Equals("BinaryAnd") || SelectedType.Id.Equals("BinaryOr"))
                {
                    txtLevelH.Text = value;
                    return;
                }
                switch (valueControlType)
                {
                    case ValueControlType.FormulaGrammar:
                        dynamicTextControlH.RawValue = value;
                        break;
                    case ValueControlType.Legacy:
                        comboxBoxH.SelectedItem = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors HighLevel for the low side: txtLevelL for binary types, otherwise the low
        /// formula editor or legacy combo.
        /// </summary>
        public string LowLevel
        {
            get
            {
                var value = string.Empty;
                if (SelectedType.Id.Equals("BinaryAnd") || SelectedType.Id.Equals("BinaryOr"))
                {
                    value = txtLevelL.Text;
                }
                else
                    switch (valueControlType)
                    {
                        case ValueControlType.FormulaGrammar:
                            value = dynamicTextControlL.RawValue;
                            break;
                        case ValueControlType.Legacy:
                            if (comboxBoxL.SelectedItem != null)
                            {
                                value = comboxBoxL.SelectedItem.ToString();
                            }

                            break;
                    }

                return value;
            }
            // As in HighLevel, null or empty input is ignored.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (SelectedType.Id.Equals("BinaryAnd") || SelectedType.Id.Equals("BinaryOr"))
                {
                    txtLevelL.Text = value;
                    return;
                }
                switch (valueControlType)
                {
                    case ValueControlType.FormulaGrammar:
                        dynamicTextControlL.RawValue = value;
                        break;
                    case ValueControlType.Legacy:
                        comboxBoxL.SelectedItem = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the level area for the new type, with layout suspended on the parent, this
        /// control and the inner table, and resumed in reverse order. ValueControlType must be set
        /// first, because the chosen branch shows and moves that mode's editors.
        /// </summary>
        public EnumDataObject SelectedType
        {
            get { return selectedType; }
            set
            {
                if (Parent != null)
                {
                    Parent.SuspendLayout();
                }

                SuspendLayout();
                tableLayoutPanel1.SuspendLayout();
                selectedType = value;
                if (selectedType != null)
                {
                    // Reference comparison: the combo is only touched when it shows a different
                    // object.
                    if ((EnumDataObject)cmbTriggerType.SelectedItem != selectedType)
                    {
                        cmbTriggerType.SelectedItem = selectedType;
                    }
                }


                // With no types bound, nothing else changes and a null type stays null; otherwise
                // a null type falls back to the first entry.
                if (cmbTriggerType.Items.Count > 0)
                {
                    if (selectedType == null)
                    {
                        selectedType = (EnumDataObject) cmbTriggerType.Items[0];
                    }
                    // The binary text boxes are taken out of the panels first and put back only
                    // for BinaryAnd and BinaryOr, so edge and window types never keep them laid
                    // out beside their editors.
                    if (panelH.Controls.Contains(txtLevelH))
                    {
                        panelH.Controls.Remove(txtLevelH);
                    }
                    if (panelL.Controls.Contains(txtLevelL))
                    {
                        panelL.Controls.Remove(txtLevelL);
                    }

                    // Captions are reset on each call because the binary branch renames them to
                    // mask and value.
                    lblLevelL.Text = Resources.LEVELL_LABLE;
                    lblLevelH.Text = Resources.LEVELH_LABEL;
                    switch (selectedType.Id)
                    {
                        // Edge and limit types need one level: only the high label and editor
                        // show, and the high editor is placed in panelH.
                        case "RisingEdge":
                        case "FallingEdge":
                        case "LimitCrossing":
                            lblLevelL.Visible = false;
                            lblLevelH.Visible = true;
                            txtLevelL.Visible = false;
                            txtLevelH.Visible = false;
                            switch (valueControlType)
                            {
                                case ValueControlType.FormulaGrammar:
                                    dynamicTextControlL.Visible = false;
                                    dynamicTextControlH.Visible = true;
                                    panelH.Controls.Add(dynamicTextControlH);
                                    break;
                                case ValueControlType.Legacy:
                                    comboxBoxL.Visible = false;
                                    comboxBoxH.Visible = true;
                                    panelH.Controls.Add(comboxBoxH);
                                    break;
                            }
                            break;
                        // Window types need a low and a high bound, so both editors show, each in
                        // its own panel.
                        case "WindowsIn":
                        case "WindowsOut":
                            lblLevelL.Visible = true;
                            lblLevelH.Visible = true;
                            txtLevelL.Visible = false;
                            txtLevelH.Visible = false;
                            switch (valueControlType)
                            {
                                case ValueControlType.FormulaGrammar:
                                    dynamicTextControlL.Visible = true;
                                    dynamicTextControlH.Visible = true;
                                    panelH.Controls.Add(dynamicTextControlH);
                                    panelL.Controls.Add(dynamicTextControlL);
                                    break;
                                case ValueControlType.Legacy:
                                    comboxBoxL.Visible = true;
                                    comboxBoxH.Visible = true;
                                    panelH.Controls.Add(comboxBoxH);
                                    panelL.Controls.Add(comboxBoxL);
                                    break;
                            }
                            break;
                        // Binary types use the designer text boxes, with the low box as mask and
                        // the high box as value; the current mode's editors are hidden.
                        case "BinaryAnd":
                        case "BinaryOr":
                            lblLevelL.Visible = true;
                            lblLevelH.Visible = true;
                            lblLevelL.Text = Resources.MASK_LABEL;
                            lblLevelH.Text = Resources.VALUE_LABEL;
                            switch (valueControlType)
                            {
                                case ValueControlType.FormulaGrammar:
                                    dynamicTextControlH.Visible = false;
                                    dynamicTextControlL.Visible = false;
                                    break;
                                case ValueControlType.Legacy:
                                    comboxBoxH.Visible = false;
                                    comboxBoxL.Visible = false;
                                    break;
                            }
                            txtLevelH.Visible = true;
                            txtLevelL.Visible = true;
                            panelH.Controls.Add(txtLevelH);
                            panelL.Controls.Add(txtLevelL);
                            break;
                    }
                }

                tableLayoutPanel1.ResumeLayout(true);
                ResumeLayout(true);
                if (Parent != null)
                {
                    Parent.ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// A null value falls back to the first supported link when there is one. The label shows
        /// the link's Label, or "?" when no links are supported, even if a value was given.
        /// </summary>
        public EnumDataObject ConditionWithNext
        {
            get { return conditionWithNext; }
            set
            {
                conditionWithNext = value;
                if (conditionWithNext == null)
                {
                    if (supportedTriggerLinks != null && (supportedTriggerLinks.Count != 0))
                    {
                        conditionWithNext = supportedTriggerLinks[0];
                    }
                }

                if (conditionWithNext != null && (supportedTriggerLinks != null && (supportedTriggerLinks.Count != 0)))
                {
                    lblCondition.Text = conditionWithNext.Label;
                }
                else
                {
                    lblCondition.Text = "?";
                }
            }
        }

        /// <summary>
        /// Turns on and off the suppression described on the isLoading field;
        /// rbtrigger_CheckedChanged reads it through this property.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        public string DeviceName { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// Reads the combo's current entry, not the stored selectedDelay, and gives 0 when nothing
        /// is selected; after a radio switch it reports the new first entry while SelectedDelay
        /// still holds the old value.
        /// </summary>
        public double SelectedTriggerDelay
        {
            get
            {
                RateDuration item = cmbDelay.SelectedItem as RateDuration;
                return item == null ? 0 : item.Value;
            }
        }

        /// <summary>
        /// Any type other than TEXT enables the value box (when a binary type is selected) and
        /// passes the type to both level text boxes; TEXT only disables it and leaves their
        /// TextBoxType as it was.
        /// </summary>
        public TextBoxType DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                if (dataType != TextBoxType.TEXT)
                {
                    BinaryTextBoxEnable = true;
                    txtLevelH.TextBoxType = dataType;
                    txtLevelL.TextBoxType = dataType;
                }
                else
                {
                    BinaryTextBoxEnable = false;
                }
            }
        }

        public List<EnumDataObject> SupportedTriggerLinks
        {
            get { return supportedTriggerLinks; }
            set { supportedTriggerLinks = value; }
        }

        /// <summary>
        /// Acts only on a change and only while a type is selected; with no type the value is not
        /// recorded, so a later call with the same value is applied again. Only txtLevelH, the
        /// value box, is enabled or disabled, and only for the binary types.
        /// </summary>
        bool BinaryTextBoxEnable
        {
            set
            {
                if (binaryTextBoxEnable != value)
                {
                    if (SelectedType == null)
                    {
                        return;
                    }

                    binaryTextBoxEnable = value;
                    if (SelectedType.Id.Equals("BinaryAnd") || SelectedType.Id.Equals("BinaryOr"))
                    {
                        txtLevelH.Enabled = binaryTextBoxEnable;
                    }
                }
            }
        }

       

        /// <summary>
        /// Combined with TrigView: the panel is visible only when the view is not OR and this flag
        /// is true.
        /// </summary>
        public bool ShowConditionPanel
        {
            get
            {
                return showConditionPanel;
            }
            set
            {
                showConditionPanel = value;

                pnlCondition.Visible = trigView != TriggerType.OR && showConditionPanel;
                Invalidate();
            }
        }

        #endregion


        public TriggerType SelectedTriggerType { get; set; }
        public string Code { get; set; }

        /// <summary>
        /// Replaces the level editors. Both panels are emptied, which also takes out the designer
        /// text boxes, and a new pair is created for the chosen mode with new handlers attached.
        /// Legacy builds drop-down combos; FormulaGrammar builds TextBoxAdv boxes from
        /// ParamterDisplay, which must be set before this. UpdateLevelControlOnType then reapplies
        /// the visibility for the current type.
        /// </summary>
        public ValueControlType ValueControlType
        {
            get { return valueControlType; }
            set
            {
                valueControlType = value;

                panelH.Controls.Clear();
                panelL.Controls.Clear();
                switch (valueControlType)
                {
                    case ValueControlType.Legacy:
                        if (comboxBoxL != null)
                            comboxBoxL.SelectionChangeCommitted -= OnLowLevel_SelectionChangeCommitted;

                        comboxBoxL = new ComboBoxEx {Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList};
                        panelL.Controls.Add(comboxBoxL);

                        comboxBoxL.SelectionChangeCommitted += OnLowLevel_SelectionChangeCommitted;


                        if (comboxBoxH != null)
                            comboxBoxH.SelectionChangeCommitted -= OnLowLevel_SelectionChangeCommitted;
                        comboxBoxH = new ComboBoxEx {Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList};
                        panelH.Controls.Add(comboxBoxH);

                        comboxBoxH.SelectionChangeCommitted += OnHighLevel_SelectionChangeCommitted;

                        break;
                    case ValueControlType.FormulaGrammar:
                        if (dynamicTextControlL != null)
                            dynamicTextControlL.ValueChanged -= OnLowLevel_ValueChanged;

                        // The low formula editor starts hidden; only the window types show it.
                        dynamicTextControlL = new TextBoxAdv(ParamterDisplay) {Dock = DockStyle.Fill, Visible = false};
                        panelL.Controls.Add(dynamicTextControlL);

                        dynamicTextControlL.ValueChanged += OnLowLevel_ValueChanged;


                        if (dynamicTextControlH != null)
                            dynamicTextControlH.ValueChanged -= OnHighLevel_ValueChanged;
                        dynamicTextControlH = new TextBoxAdv(ParamterDisplay) {Dock = DockStyle.Fill};
                        panelH.Controls.Add(dynamicTextControlH);

                        dynamicTextControlH.ValueChanged += OnHighLevel_ValueChanged;
                        break;
                }

                UpdateLevelControlOnType();
            }
        }

        /// <summary>
        /// Applies the same visibility rules as SelectedType, but without resetting captions,
        /// moving editors or falling back to a default type. It puts the binary text boxes back
        /// only if they are missing, since ValueControlType has just emptied the panels. Nothing
        /// happens while no type is selected.
        /// </summary>
        private void UpdateLevelControlOnType()
        {
            if (selectedType != null)
            {
                switch (selectedType.Id)
                {
                    case "RisingEdge":
                    case "FallingEdge":
                    case "LimitCrossing":
                        lblLevelL.Visible = false;
                        lblLevelH.Visible = true;
                        txtLevelL.Visible = false;
                        txtLevelH.Visible = false;
                        switch (valueControlType)
                        {
                            case ValueControlType.FormulaGrammar:
                                dynamicTextControlL.Visible = false;
                                dynamicTextControlH.Visible = true;
                                break;
                            case ValueControlType.Legacy:
                                comboxBoxL.Visible = false;
                                comboxBoxH.Visible = true;
                                break;
                        }
                        break;
                    case "WindowsIn":
                    case "WindowsOut":
                        lblLevelL.Visible = true;
                        lblLevelH.Visible = true;
                        txtLevelL.Visible = false;
                        txtLevelH.Visible = false;
                        switch (valueControlType)
                        {
                            case ValueControlType.FormulaGrammar:
                                dynamicTextControlL.Visible = true;
                                dynamicTextControlH.Visible = true;
                                break;
                            case ValueControlType.Legacy:
                                comboxBoxL.Visible = true;
                                comboxBoxH.Visible = true;
                                break;
                        }
                        break;
                    case "BinaryAnd":
                    case "BinaryOr":
                        lblLevelL.Visible = true;
                        lblLevelH.Visible = true;
                        lblLevelL.Text = Resources.MASK_LABEL;
                        lblLevelH.Text = Resources.VALUE_LABEL;
                        switch (valueControlType)
                        {
                            case ValueControlType.FormulaGrammar:
                                dynamicTextControlH.Visible = false;
                                dynamicTextControlL.Visible = false;
                                break;
                            case ValueControlType.Legacy:
                                comboxBoxH.Visible = false;
                                comboxBoxL.Visible = false;
                                break;
                        }
                        if (!panelL.Controls.Contains(txtLevelL))
                        {
                            panelL.Controls.Add(txtLevelL);
                        }

                        if (!panelH.Controls.Contains(txtLevelH))
                        {
                            panelH.Controls.Add(txtLevelH);
                        }
                        txtLevelH.Visible = true;
                        txtLevelL.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the legacy low combo holds enumerated choices: its string items are copied out, and
        /// other modes return an empty collection. Writes go through SetControlEnumItems.
        /// </summary>
        public Collection<string> EnumItemsLow
        {
            get
            {
                if (ValueControlType == ValueControlType.Legacy)
                {
                    List<string> enumValues = new List<string>(comboxBoxL.Items.Count);

                    foreach (object item in comboxBoxL.Items)
                    {
                        if (item is string)
                        {
                            enumValues.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                        }
                    }

                    return new Collection<string>(enumValues);
                }

                return new Collection<string>();
            }

            set
            {
                SetControlEnumItems(comboxBoxL, value);
            }
        }

        /// <summary>
        /// Same as EnumItemsLow, for the high combo.
        /// </summary>
        public Collection<string> EnumItemsHigh
        {
            get
            {
                if (ValueControlType == ValueControlType.Legacy)
                {
                    List<string> enumValues = new List<string>(comboxBoxH.Items.Count);

                    foreach (object item in comboxBoxH.Items)
                    {
                        if (item is string)
                        {
                            enumValues.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                        }
                    }

                    return new Collection<string>(enumValues);
                }

                return new Collection<string>();
            }

            set
            {
                SetControlEnumItems(comboxBoxH, value);
            }
        }

        /// <summary>
        /// Both legacy combos report user picks straight through OnTriggerDataChanged, with no
        /// bound check.
        /// </summary>
        private void OnHighLevel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnTriggerDataChanged();
        }

        private void OnLowLevel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnTriggerDataChanged();
        }

        /// <summary>
        /// A formula edit is checked against the other bound; if the pair is rejected, the editor
        /// returns to its previous value and no data event is raised.
        /// </summary>
        private void OnHighLevel_ValueChanged(object sender, EventArgs e)
        {
            if (ValidateLevelValues(Resources.Message_LevelHValuesValidation))
            {
                OnTriggerDataChanged();
            }
            else
            {
                dynamicTextControlH.RevertToOldValue();
            }
        }

        private void OnLowLevel_ValueChanged(object sender, EventArgs e)
        {
            if (ValidateLevelValues(Resources.Message_LevelLValuesValidation))
            {
                OnTriggerDataChanged();
            }
            else
            {
                dynamicTextControlL.RevertToOldValue();
            }
        }

        /// <summary>
        /// Passed to the TextBoxAdv constructors when ValueControlType switches to FormulaGrammar;
        /// changing it later does not reach editors that already exist.
        /// </summary>
        public IParamterDisplay ParamterDisplay { get; set; }

        /// <summary>
        /// Enables or disables the editing controls as one group; the radio buttons and the name
        /// label are left enabled.
        /// </summary>
        public bool AllowModification
        {
            get
            {
                return allowModification;
            }

            set
            {
                allowModification = value;
                panelL.Enabled = allowModification;
                panelH.Enabled = allowModification;
                cmbDelay.Enabled = allowModification;
                cmbFilter.Enabled = allowModification;
                cmbTriggerType.Enabled = allowModification;
                lblCondition.Enabled = allowModification;
                cbEnable.Enabled = allowModification;
            }
        }

        /// <summary>
        ///  Set the Control enum items by value.
        /// </summary>
        /// <param name="control">Control to set the enums</param>
        /// <param name="enumItems">The enums collection</param>
        private void SetControlEnumItems(ComboBoxEx control, Collection<string> enumItems)
        {
            // From another thread, the work is queued on the UI thread with BeginInvoke and the
            // call returns at once, so the items appear later. On the UI thread the list is
            // cleared and refilled with the non-null strings; in formula mode nothing changes.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { SetControlEnumItems(control, enumItems); }));
                return;
            }

            if (ValueControlType == ValueControlType.Legacy)
            {
                control.Items.Clear();
                foreach (string item in enumItems)
                {
                    if (item != null)
                    {
                        control.Items.Add(item);
                    }
                }
            }
        }

        #region Private Methods

       
        /// <summary>
        /// Clicks on the name label, the type, filter and delay combos, the level text boxes and
        /// the enable box all land here, so a click on any of them reports this row as selected.
        /// </summary>
        private void OnTriggerSelected(object sender, EventArgs e)
        {
            if (TriggerSelected != null)
            {
                TriggerSelected(this, e);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires on user picks, not on programmatic changes, so
        /// SelectedType's own combo update does not loop back here. The new type rebuilds the level
        /// area before the data event is raised.
        /// </summary>
        private void cmbTriggerType_SelectionChangeCommitted(object sender, EventArgs e)
        {

            if (isLoading)
            {
                return;
            }
            if (cmbTriggerType.SelectedIndex != -1)
            SelectedType = (EnumDataObject)cmbTriggerType.SelectedItem;
            OnTriggerDataChanged();
        }

        private bool allowModification;

        /// <summary>
        /// A filter pick updates the stored value and raises only TriggerControlFilterChanged, not
        /// TriggerDataChanged.
        /// </summary>
        private void cmbFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            RateDuration item = cmbFilter.SelectedItem as RateDuration;
            if (item != null)
            {
                selectedFilter = item.Value;
                if (TriggerControlFilterChanged != null)
                {
                    TriggerControlFilterChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A delay pick updates the stored value and the readout, and raises only
        /// TriggerControlDelayChanged.
        /// </summary>
        private void cmbDelay_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }

            RateDuration item = cmbDelay.SelectedItem as RateDuration;
            if (item != null)
            {
                selectedDelay = item.Value;
                UpdateDelayHmi(item.Value);
                if (TriggerControlDelayChanged != null)
                {
                    TriggerControlDelayChanged(this, EventArgs.Empty);
                }
                
            }
        }

        private void cbEnable_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            OnTriggerDataChanged();
        }

        /// <summary>
        /// Single gate for TriggerDataChanged; the args are empty, so subscribers read the new
        /// state back from this control's properties.
        /// </summary>
        private void OnTriggerDataChanged()
        {
            if (isLoading)
            {
                return;
            }
            if (TriggerDataChanged != null)
            {
                TriggerDataChanged(this, new TriggerInfoUpdatedEventArgs());
            }
        }

        /// <summary>
        /// Each click shows the next supported link, wrapping to the first after the last: with
        /// three links the clicks show links 0, 1, 2, 0 and so on. The cycle follows
        /// selectedLinkIndex, not the current ConditionWithNext.
        /// </summary>
        private void lblCondition_Click(object sender, EventArgs e)
        {
            if (supportedTriggerLinks.Count > 0)
            {
                if (selectedLinkIndex >= supportedTriggerLinks.Count)
                {
                    selectedLinkIndex = 0;
                }
                lblCondition.Text = supportedTriggerLinks[selectedLinkIndex].Label;
                conditionWithNext = supportedTriggerLinks[selectedLinkIndex];
                selectedLinkIndex++;
                OnTriggerDataChanged();
            }
        }

        /// <summary>
        /// Occurs when TextChanged event occurs in the LevelHTextBox.
        /// </summary>
        private void txtLevelH_TextValueChangedEvent(object sender, EventArgs e)
        {
            // After the subscribers run, focus goes back to the box so typing can continue.
            if (!isLoading)
            {
                OnTriggerDataChanged();
                txtLevelH.Focus();
            }
        }

        /// <summary>
        /// Occurs when TextChanged event occurs in the LevelLTextBox.
        /// </summary>
        private void txtLevelL_TextValueChangedEvent(object sender, EventArgs e)
        {
            if (!isLoading)
            {
                OnTriggerDataChanged();
                txtLevelL.Focus();
            }
        }

        /// <summary>
        /// To validate the Low value and High value.
        /// </summary>  
        private bool ValidateLevelValues(string messageText)
        {
            // Rejects a window whose low bound is above its high bound. The check covers only
            // window types with a non-text data type, and only when both levels parse as whole
            // numbers. A low of "50" with a high of "20" shows the warning and returns false,
            // while "1.5" or a formula skips the check and passes.
            var result = true;
            int lowValue;
            int highValue;
            if (selectedType != null && 
                (selectedType.Id.Equals("WindowsIn") || selectedType.Id.Equals("WindowsOut")) &&
                (dataType != TextBoxType.TEXT) &&
                Int32.TryParse(LowLevel, out lowValue) &&
                Int32.TryParse(HighLevel, out highValue) &&
                lowValue > highValue)
            {
                MessageBox.Show(messageText,
                        Resources.Message_Title_Warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                result = false;
            }
            return result;
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on both; only the one becoming checked acts,
        /// told apart by its Tag. After binds the zero-and-negative delays and Before the
        /// zero-and-positive ones, each with the first entry selected and the readout at zero; the
        /// stored selectedDelay stays as it was.
        /// </summary>
        private void rbtrigger_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            if (sender != null && ((sender as RadioButton) != null))
            {
                RadioButton rd = (RadioButton)sender;
                if (rd.Tag.Equals("AFTER") && rd.Checked)
                {
                    UpdateDelayCbControl(true);
                    UpdateDelayHmi(0);
                }

                else if (rd.Tag.Equals("BEFORE") && rd.Checked)
                {
                    UpdateDelayCbControl(false);
                    UpdateDelayHmi(0);
                }
            }
        }

        /// <summary>
        /// Delay values are read as millionths of a second and negated for display, so -2,500,000
        /// becomes 2.5 seconds and shows as 00h:00m:02s :500ms.
        /// </summary>
        private void UpdateDelayHmi(Double delay)
        {
            var v = delay / 1000000 ;
            v = 0 - v;
            var t = TimeSpan.FromSeconds(v);

            string answer =  string.Format("{0:D2}h:{1:D2}m:{2:D2}s :{3:D3}ms",
                    t.Hours,
                    t.Minutes,
                    t.Seconds,
                    t.Milliseconds);
            lblTriggerDelay.Text = answer ;
                
        }

        

        /// <summary>
        /// Rebinds cmbDelay to the negative or positive list, clearing DataSource first to reset
        /// the binding. With a value given, the matching entry is selected, otherwise the first.
        /// Unless loading, TriggerControlDelayChanged is raised with the combo as sender and null
        /// args, and the control repaints at once.
        /// </summary>
        private void UpdateDelayCbControl(bool isnegativeDelay, object item = null)
        {
            if (cmbDelay != null)
            {


                cmbDelay.DataSource = null;
                if (isnegativeDelay && supportedNegativeTriggerDelay != null)
                {
                    cmbDelay.DataSource = new List<RateDuration>(supportedNegativeTriggerDelay);
                }

                else
                {
                    if (supportedPositiveTriggerDelay != null)
                        cmbDelay.DataSource = new List<RateDuration>(supportedPositiveTriggerDelay);
                }
                
                cmbDelay.DisplayMember = "Label";
                cmbDelay.ValueMember = "Value";

                if (item != null)
                {
                    cmbDelay.SelectedValue = item;
                }
                else
                {
                    cmbDelay.SelectedIndex = 0;
                }

                if (TriggerControlDelayChanged != null && !isLoading)
                {
                    TriggerControlDelayChanged(cmbDelay, null);
                }

                Refresh();
            }
        }
        #endregion
    }
}
