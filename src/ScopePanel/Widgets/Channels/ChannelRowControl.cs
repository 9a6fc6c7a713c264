/*
 * Provides one channel row of a ChannelWidget: a header strip with a visibility toggle, a label, a
 * color swatch and a toggle that expands or collapses a panel of axis scaling settings. User
 * actions in the row mark it selected and raise events (ChannelSelectChanged, ChangeChannelColor,
 * InvertYAxisEvent, ApplyScaling, ChannelEnableChanged) for the owner to handle. Public properties
 * translate the combo box and text box contents into ScalingType, ZeroPosition and min/max values.
 * The constructor fills the controls while the loading flag makes several handlers return early.
 * Turning visibility off checks the sibling rows of the parent widget so that at least one channel
 * stays enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ScopeCommon;
using ScopePanel.CommonControls;
using ScopePanel.Properties;
using Color = System.Drawing.Color;
using Graphics = System.Drawing.Graphics;
using Pen = System.Drawing.Pen;

namespace ScopePanel.Widgets.Channels
{
    [ToolboxItem(false)]
    public sealed partial class ChannelRowControl : UserControl
    {
        /// <summary>
        /// True only while the constructor runs; handlers that check it return early, so setting
        /// default selections and texts raises no events and selects nothing.
        /// </summary>
        private readonly bool loading;
        private readonly ToolTip tooltip = new ToolTip();
        private int channelNumber;
        private Color color = Color.LightGray;
        /// <summary>
        /// Gates selection from the scaling controls and the expand toggle; clicks on the label or
        /// swatch and visibility changes select the row regardless.
        /// </summary>
        private bool isChannelSelectRequired = true;
        private bool isSelected;
        /// <summary>
        /// Owning widget; its ChannelRowControls list is scanned when visibility is turned off.
        /// Cleared in OnDispose.
        /// </summary>
        private ChannelWidget parent;
        /// <summary>
        /// Full designed height captured before the constructor collapses the row; restored when
        /// the scaling panel is expanded.
        /// </summary>
        private int originalHeight;

        public ChannelRowControl(ChannelWidget parent)
        {
            InitializeComponent();
            loading = true;
            this.parent = parent;

            // LongLabel is still unset here, so string.Format("{0}", null) leaves the label empty
            // until LongLabel is assigned.
            SetLanguage();
            // Setting SelectedIndex here fires the combo handlers, but they return because loading
            // is already true.
            UpdateScalingControl();
            originalHeight = Height;
            // The row starts collapsed to the 30 pixel header strip plus 5, i.e. 35; the scaling
            // controls start at y=44 and so are hidden. This matches cbManualScaling, which the
            // designer leaves checked.
            Height = pnlRowControl.Height + 5;

            if (components == null)
            {
                components = new Container();
            }
            // The Disposer wrapping OnDispose goes into the components container, which the
            // designer Dispose disposes when disposing is true.
            components.Add(new Disposer(OnDispose));
            // The range check for max is deferred to this handler while the box has focus; see
            // txtMax_TextChanged.
            txtMax.LostFocus += txtMax_LostFocus;
            loading = false;
        }

        private void UpdateScalingControl()
        {
            if (cmbScaling != null  && cmbScaling.Items != null)
            {
                // Fixed order: index 0 is Auto and index 1 is User; ScalingType compares the
                // selected text against these resource strings.
                cmbScaling.Items.Insert(0, Resources.Label_Auto);
                cmbScaling.Items.Insert(1, Resources.Label_USER );
                cmbScaling.SelectedIndex = 0;
                lblMin.Visible = false;
                lblMax.Visible = false;
                txtMax.Visible = false;
                txtMin.Visible = false;
            }
            if (cmbZeroPosition != null && cmbZeroPosition.Items != null)
            {
                cmbZeroPosition.Items.Insert(0, Resources.Label_Center);
                cmbZeroPosition.Items.Insert(1, Resources.Label_Bottom);
                cmbZeroPosition.Items.Insert(2, Resources.Label_Free);
                // Index 2 is Free, so the default leaves min editable.
                cmbZeroPosition.SelectedIndex = 2;
            }
            double maxValue = 10;
            double minValue = -10;
            // Min is set before max: when min becomes -10, max is still empty and parses to 0, so
            // no clamping happens; then max becomes 10.
            txtMin.Text = minValue.ToString();
            txtMax.Text = maxValue.ToString();
        }


        // dispose when widget window closes
        private void OnDispose(bool dispoing)
        {
            // null appropiate members
            parent = null;
            // remove events
            ChannelSelectChanged = null;
            ChannelEnableChanged = null;
            ChangeChannelColor = null;
            InvertYAxisEvent = null;
            ApplyScaling = null;
        }

        /// <summary>
        /// Skipped in the designer; otherwise fills the background and draws a one pixel frame in
        /// the BorderColor value.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (isSelected)
            {
                // A selected row shades from white to khaki vertically; an unselected row gets a
                // white to white gradient, which renders as plain white.
                using (var brush = new LinearGradientBrush(ClientRectangle, Color.White,
                                                           Color.Khaki,
                                                           90f, true))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }
            else
            {
                using (var brush = new LinearGradientBrush(ClientRectangle, Color.White,
                                                           Color.White,
                                                           90f, true))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }

            // Lines run at x=1 and x=Width-1, y=1 and y=Height-1, so the frame sits just inside
            // the client area.
            using (var pen = new Pen(color, 0.1f))
            {
                g.DrawLine(pen, (1), (1), (1), (Height - 1));
                g.DrawLine(pen, (Width - 1), (1), (Width - 1), (Height - 1));
                g.DrawLine(pen, (1), (1), (Width - 1), (1));
                g.DrawLine(pen, (1), (Height - 1), (Width - 1), (Height - 1));
            }
        }
        private void lblChannelText_Click(object sender, EventArgs e)
        {
            OnChannelSelect();
        }

        /// <summary>
        /// Raising happens in IsSelected, which fires ChannelSelectChanged only when the row
        /// changes from unselected to selected.
        /// </summary>
        private void OnChannelSelect()
        {
            if (loading)
            {
                return;
            }
            IsSelected = true;
        }

         private void PnlChannelColor_Click(object sender, EventArgs e)
        {
            OnChannelSelect();
            // raise an event
            if (ChangeChannelColor != null)
            {
                // Selection happens first, so the owner sees this row as selected before it
                // handles the color request.
                ChangeChannelColor(this, EventArgs.Empty);
            }
        }

        private void cbInvertYaxis_CheckedChanged(object sender, EventArgs e)
        {
            if (InvertYAxisEvent != null)
                InvertYAxisEvent(this,EventArgs.Empty);
        }
      
  
        
        /// <summary>
        /// Only unchecking is vetted: the other rows of the parent with a different Path that are
        /// still enabled are counted.
        /// </summary>
        private void cbChannelEnabled_CheckedChanged(object sender, Syncfusion.Windows.Forms.Tools.CheckedChangedEventArgs e)
        {
            if (loading)
            {
                return;
            }
            int enableCount = 0;
          
            if(!cbChannelEnabled.Checked)
            {
                foreach (ChannelRowControl row in parent.ChannelRowControls)
                {
                    if(row!=null && (!row.Path.Equals(this.Path)) && row.ChannelEnabled)
                    {
                        enableCount++;
                    }
                }
                // Example: with three rows of which two are already hidden, unchecking the third
                // gives enableCount 0, so the box is checked again and no disable event is raised
                // from this call.
                if (enableCount == 0)
                {
                    cbChannelEnabled.Checked = true;
                }
                else
                {
                    if (ChannelEnableChanged != null)
                    {
                        ChannelEnableChanged(this, new ChannelEnableEventArgs(Path, DeviceName, cbChannelEnabled.Checked));
                    }
                }
            }
            else
            {
                 if (ChannelEnableChanged != null)
                    {
                        ChannelEnableChanged(this, new ChannelEnableEventArgs(Path, DeviceName, cbChannelEnabled.Checked));
                    }
            }
            OnChannelSelect();
        }

        #region Helper_Private
        private void SetChannelText()
        {
            // The text comes only from LongLabel; ChannelNumber also calls this but does not
            // appear in it.
            lblChannelText.Text = string.Format("{0}", LongLabel);
        }
        #endregion

        /// <summary>
        /// Setting a data source makes the combo box change selection, which runs
        /// cmbScalelike_SelectedIndexChanged and may enable or disable the scaling controls.
        /// </summary>
        public object SetSupportedChannels
        {
            get { return cmbScalelike.DataSource; }
            set { cmbScalelike.DataSource = value; }
        }

        public bool IsChannelSelectRequired
        {
            get { return isChannelSelectRequired; }
            set { isChannelSelectRequired = value; }
        }

        public string SelectedScaleChannel
        {
            get { return cmbScalelike.SelectedItem.ToString(); }
            set { cmbScalelike.SelectedItem = value; }
        }

        public double MaxValue
        {
            // The value is parsed from the box text in the current culture; text that fails to
            // parse yields 0.
            get
            {
                double maxValue = 0.0;
                double.TryParse(txtMax.Text.ToString(), out maxValue);
                return maxValue;
            }
            set
            {
                // Writing the text fires txtMax_TextChanged, so a value below the current min may
                // be raised to min.
                string maxTxt = value.ToString();
                txtMax.Text = maxTxt;
            }

        }

        public double MinValue
        {
            get
            {
                double minValue = 0.0;
                double.TryParse(txtMin.Text.ToString(), out minValue);
                return minValue;
            }
            set
            {
                // Writing the text fires txtMin_TextChanged, so a value above the current max is
                // lowered to max.
                string minTxt = value.ToString();
                txtMin.Text = minTxt;
            }
        }

        public ScalingType ScalingType
        {
            get
            {
                ScalingType type = ScalingType.Auto;
                // Any selection other than the Auto resource text counts as User.
                if (cmbScaling.SelectedItem.ToString().Equals(Resources.Label_Auto))
                {
                    type = ScalingType.Auto;
                }
                else
                {
                    type = ScalingType.User;
                }
                return type;
            }
            set
            {
                // Selecting by resource text fires cmbScaling_SelectedIndexChanged, which shows or
                // hides the min/max boxes after construction.
                if (value == ScalingType.Auto)
                {
                    cmbScaling.SelectedItem = Resources.Label_Auto;
                }
                else
                {
                    cmbScaling.SelectedItem = Resources.Label_USER;
                }
            }

        }

        public ZeroPosition ZeroPosition
        {
            get
            {
                ZeroPosition pos = ZeroPosition.Center;
                // Center and Bottom are matched by resource text; every other selection maps to
                // Free.
                if (cmbZeroPosition.SelectedItem.ToString().Equals(Resources.Label_Center))
                {
                    pos = ZeroPosition.Center;
                }
                else if (cmbZeroPosition.SelectedItem.ToString().Equals(Resources.Label_Bottom))
                {
                    pos = ZeroPosition.Bottom;
                }
                else
                {
                    pos = ZeroPosition.Free;
                }
                return pos;
            }
            set
            {

                if (value == ZeroPosition.Center)
                {
                    cmbZeroPosition.SelectedItem = Resources.Label_Center;
                }
                else if (value == ZeroPosition.Bottom)
                {
                    cmbZeroPosition.SelectedItem = Resources.Label_Bottom;
                }
                else
                {
                    cmbZeroPosition.SelectedItem = Resources.Label_Free;
                }
            }
        }

        private void SetLanguage()
        {
            SetChannelText();
        }

        #region Public Properties

        public string Code { get; set; }
        public string Path { get; set; }
        public string DeviceName { get; set; }

        public bool ChannelEnabled
        {
            get { return cbChannelEnabled.Checked; }
            // Setting false runs cbChannelEnabled_CheckedChanged, which can check the box again if
            // this is the only enabled row.
            set { cbChannelEnabled.Checked = value; }
        }

        public int ChannelNumber
        {
            get { return channelNumber; }
            set
            {
                channelNumber = value;
                SetChannelText();
            }
        }

        public string Tooltip
        {
            set
            {
                // Tooltips go on this control and its direct children only; the only direct child
                // is pnlParent, so controls nested in the inner panels are not given the text.
                tooltip.RemoveAll();
                tooltip.SetToolTip(this, value);
                foreach (Control control in Controls)
                {
                    tooltip.SetToolTip(control, value);
                }
            }
        }

        public Color ChannelColor
        {
            get
            {
                return pnlChannelColor.BackColor;
            }
            set
            {
                pnlChannelColor.BackColor = value;
            }
        }

        public Color ChannelBorderColor
        {
            get
            {
                return pnlParent.BorderColor;
            }
            set
            {
                pnlParent.BorderColor = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                // Only the change to true raises ChannelSelectChanged; deselecting just repaints.
                if (isSelected) ChannelSelectChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public string TraceComment { get; set; }

        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
                // Changes the color of the frame drawn in OnPaint, not the pnlParent border set by
                // ChannelBorderColor.
                this.Invalidate(this.Bounds);
            }
        }

        private string longLabel;

        public string LongLabel
        {
            get
            {
                return longLabel;
            }
            set
            {
                longLabel = value;
                SetChannelText();
            }
        }

        public bool InvertYAxis
        {
            get
            {
                return cbInvertYaxis.Checked;
            }
            set
            {
                cbInvertYaxis.Checked = value;
            }
        }
        #endregion

        #region Public Events

        /// <summary>
        /// Each event starts with an empty delegate so it is non-null until OnDispose sets it to
        /// null.
        /// </summary>
        public event EventHandler ChannelSelectChanged = delegate { };

        public event EventHandler ChangeChannelColor = delegate { };

        public event EventHandler ApplyScaling = delegate { };

        public event EventHandler InvertYAxisEvent = delegate { };

        public event EventHandler<ChannelEnableEventArgs> ChannelEnableChanged = delegate { };

        #endregion

        private void cbManualScaling_CheckStateChanged(object sender, EventArgs e)
        {

            if (loading)
            {
                return;
            }
            // Checked means collapsed: height 35 hides the scaling panel; unchecked restores the
            // captured designed height.
            if (cbManualScaling.Checked)
            {
                this.Height = pnlRowControl.Height+5;
            }
            else
            {
                this.Height = originalHeight;
            }

            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }
           
        }

        private void cmbScaling_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            // Auto hides min and max because the range is not user-defined; User shows them. The
            // null checks leave visibility unchanged while nothing is selected.
            if (cmbScaling != null && cmbScaling.SelectedItem !=null && cmbScaling.SelectedItem.ToString().Equals(Resources.Label_Auto))
            {
                lblMax.Visible = false;
                lblMin.Visible = false;
                txtMax.Visible = false;
                txtMin.Visible = false;
            }
            else if (cmbScaling != null && cmbScaling.SelectedItem !=null &&cmbScaling.SelectedItem.ToString().Equals(Resources.Label_USER))
            {
                lblMax.Visible = true;
                lblMin.Visible = true;
                txtMax.Visible = true;
                txtMin.Visible = true;              
            }
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }
        }

        private void cmbZeroPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(loading)
                return;
            // Only Free lets the user edit min; Center and Bottom disable it, leaving max
            // editable.
            if (cmbZeroPosition != null && cmbZeroPosition.SelectedItem != null && cmbZeroPosition.SelectedItem.ToString().Equals(Resources.Label_Free))
            {
                txtMin.Enabled = true;
              
            }
            else
            {
                txtMin.Enabled = false;
            }
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }

        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Not guarded by loading; the owner reads MinValue, MaxValue and the other properties
            // when it handles this event.
            if (ApplyScaling != null)
            {
                ApplyScaling(this, EventArgs.Empty);
            }
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }
        }

        private void cmbScalelike_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbScalelike != null && cmbScalelike.SelectedItem != null)
            {
                // Example: with channelNumber 2, choosing "Channel - 2" keeps the row's own
                // scaling editable, while "Channel - 5" disables zero position, scaling type, min
                // and max.
                string strFormat = string.Format("Channel - {0}", channelNumber);
                if (!cmbScalelike.SelectedItem.ToString().Equals(strFormat))
                {
                    cmbZeroPosition.Enabled = false;
                    cmbScaling.Enabled = false;
                    txtMax.Enabled = false;
                    txtMin.Enabled = false;
                }
                else
                {
                    cmbZeroPosition.Enabled = true;
                    cmbScaling.Enabled = true;
                    txtMax.Enabled = true;
                    txtMin.Enabled = true;
                }
            }          
        }

        /// <summary>
        /// Min is clamped at once: with max "10" and min typed as "12", min becomes "10". Writing
        /// the text re-enters this handler, where the values are now equal and nothing changes.
        /// </summary>
        private void txtMin_TextChanged(object sender, EventArgs e)
        {
            // Unparsable or empty text counts as 0, so with an empty max any positive min is
            // clamped down to the empty max text.
            double maxValue = 0.0;
            double minValue = 0.0;
            double.TryParse(txtMax.Text,out maxValue);
            double.TryParse(txtMin.Text, out minValue);
            if (maxValue < minValue)
            {
                txtMin.Text = txtMax.Text;
               
            }
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }

        }

        private void txtMax_TextChanged(object sender, EventArgs e)
        {
            // Clearing the max box while min is 5 gives 0 < 5, but the clamp waits because the box
            // still has focus.
            double maxValue = 0.0;
            double minValue = 0.0;
            double.TryParse(txtMax.Text, out maxValue);
            double.TryParse(txtMin.Text, out minValue);
            // This mirrors txtMin_TextChanged, but while the box has focus the check waits until
            // it loses focus. For example, with min "3" and max typed as "1", max becomes "3".
            if (maxValue < minValue && !txtMax.Focused)
            {
                txtMax.Text = txtMin.Text;
            }
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }

        }

        /// <summary>
        /// Runs the range check that txtMax_TextChanged skips while focused, then writes min into
        /// max; it does not select the row.
        /// </summary>
        private void txtMax_LostFocus(object sender, EventArgs e)
        {
            double maxValue = 0.0;
            double minValue = 0.0;
            double.TryParse(txtMax.Text, out maxValue);
            double.TryParse(txtMin.Text, out minValue);
            if (maxValue < minValue)
            {
                txtMax.Text = txtMin.Text;
            }
        }
        /// <summary>
        /// Clicking empty space in the scaling panel selects the row.
        /// </summary>
        private void pnlScaling_Click(object sender, EventArgs e)
        {
            if (isChannelSelectRequired)
            {
                OnChannelSelect();
            }
        }







    }
}
