/*
 * A one-row monitoring display: a code, a long label, a value and a unit up-down laid out in a
 * five-column table, plus a remove icon shown while the mouse is over the control or any child.
 * The value can be set from any thread because it is marshalled onto the UI thread. Callers set
 * Unit, UnitChangeSupported and optionally SelectedUnit, then call Init, which fills the unit list
 * and picks the selection. Clicks on the icon and unit changes are re-raised as ControlRemoved and
 * UnitChanged with this control as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Operate.HMIControls
{
    public partial class MonitoringParameterControl : UserControl
    {
        private readonly Padding margin;
        private readonly SetControlValueDelegate setControlValueDelegate;
        private ToolTip toolTip;

        public MonitoringParameterControl()
        {
            InitializeComponent();
            // Created once so SetControlValue can hand the same delegate to BeginInvoke on every
            // cross-thread call.
            setControlValueDelegate = SetControlValue;
            toolTip = new ToolTip();
            // The fixed tooltip text is overridden on hover: lblCode_MouseHover shows ToolTipText
            // instead.
            toolTip.SetToolTip(lblCode, "Monitoring");
            toolTip.InitialDelay = 100;
            toolTip.AutomaticDelay = 5000;
            lblCode.MouseHover += lblCode_MouseHover;


            margin = new Padding(2);
            // Must run after InitializeComponent so that the child controls exist and get wired;
            // controls added later get no enter or leave handlers.
            this.WiredMouseEnterLeaveEvents(this);
            // Replaces the designer's 50-pixel width of column 0, the code column.
            CodeLabelWidth = 90;
        }

        private delegate void SetControlValueDelegate(string newValue);

        public event EventHandler<EventArgs> ControlRemoved;
        public event EventHandler<EventArgs> UnitChanged;

        [Browsable(true)]
        public string Code
        {
            get
            {
                return lblCode.Text;
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                lblCode.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Init reads this before filling the list, so set it first to choose between Unit and "%".
        /// </summary>
        public string SelectedUnit
        {
            get
            {
                return dudUnit.Text;
            }
            set
            {
                dudUnit.Text = value;
            }
        }

        /// <summary>
        /// Only Init reads this; null hides the up-down instead of showing a unit.
        /// </summary>
        public string Unit
        {
            get;
            set;
        }

        [Browsable(true)]
        public string LongLabel
        {
            get
            {
                return lblLongLabel.Text;
            }
            set
            {
                lblLongLabel.Text = value ?? string.Empty;
            }
        }

        [Browsable(true)]
        public string ToolTipText
        {
            get;
            set;
        }

        public string Value
        {
            get
            {
                return lblValue.Text;
            }
            set
            {
                // Off the UI thread the label changes later, so reading Value straight after
                // setting it may still return the old text.
                this.SetControlValue(value);
            }
        }

        [Browsable(true), Description("Gets or sets the width of the code column")]
        public float CodeLabelWidth
        {
            get
            {
                return this.tableLayoutPanel.ColumnStyles[0].Width;
            }
            set
            {
                this.tableLayoutPanel.ColumnStyles[0].Width = value;
            }
        }

        [Browsable(true), Description("Gets or sets the width of the long label column")]
        public float LongLabelWidth
        {
            get
            {
                return this.tableLayoutPanel.ColumnStyles[1].Width;
            }
            set
            {
                this.tableLayoutPanel.ColumnStyles[1].Width = value;
            }
        }

        [Browsable(true), Description("Gets or sets the width of the value control column")]
        public float ValueControlWidth
        {
            get
            {
                // Column 3 is where the designer places dudUnit.
                return this.tableLayoutPanel.ColumnStyles[3].Width;
            }
            set
            {
                this.tableLayoutPanel.ColumnStyles[3].Width = value;
            }
        }

        [Browsable(true), Description("Gets or sets the width of the value control column")]
        public float UnitControlWidth
        {
            get
            {
                // Column 4 holds picRemove; Init also adds this width to lblValue when no unit is
                // set.
                return this.tableLayoutPanel.ColumnStyles[4].Width;
            }
            set
            {
                this.tableLayoutPanel.ColumnStyles[4].Width = value;
            }
        }

        public bool RemoveButtonEnabled
        {
            get
            {
                return this.picRemove.Enabled;
            }
            set
            {
                this.picRemove.Enabled = value;
            }
        }

        public bool RemoveButtonVisible
        {
            get
            {
                return this.picRemove.Visible;
            }
            set
            {
                this.picRemove.Visible = value;
            }
        }

        public bool UnitChangeSupported { get; set; }

        #region Private Methods

        private void OnRemoveClick(object sender, EventArgs e)
        {
            // With no subscribers the click does nothing.
            if (ControlRemoved != null)
            {
                ControlRemoved(this, e);
            }
        }

        private void OnUnitChanged(object sender, EventArgs e)
        {
            if (UnitChanged != null)
            {
                UnitChanged(this, e);
            }
        }

        private void OnCtlMouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the cursor moves from the control onto a child, so the
            // icon is hidden only when the cursor is truly outside; moving from lblValue to
            // dudUnit keeps it visible.
            Point mouse = this.PointToClient(Cursor.Position);
            if (!this.ClientRectangle.Contains(mouse))
            {
                this.picRemove.Visible = false;
            }
        }

        private void OnCtlMouseEnter(object sender, EventArgs e)
        {
            this.picRemove.Visible = true;
        }

        private void lblCode_MouseHover(object sender, EventArgs e)
        {
            toolTip.Show(this.ToolTipText, (Control)sender);
        }

        #endregion Private Methods

        #region Private Methods - Wired Mouse enter\leave events

        private void WiredMouseEnterLeaveEvents(Control ctl)
        {
            ctl.MouseEnter += ((OnCtlMouseEnter));
            ctl.MouseLeave += ((OnCtlMouseLeave));
            // Recurses through every descendant so hovering anywhere in the row counts as entering
            // the control.
            foreach (Control c in ctl.Controls)
            {
                if (c != null)
                {
                    c.MouseEnter += (OnCtlMouseEnter);
                    c.MouseLeave += (OnCtlMouseLeave);
                    WiredMouseEnterLeaveEvents(c);
                }
            }
        }

        private void SetControlValue(string newValue)
        {
            // Called from a worker thread, the method re-queues itself onto the UI thread through
            // the cached delegate and returns without waiting.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(setControlValueDelegate, new object[] { newValue });
                return;
            }
            lblValue.Text = newValue;
        }

        public void Init()
        {
            // Captured before items are added, because setting SelectedIndex changes dudUnit.Text.
            string selection = this.SelectedUnit;
            this.dudUnit.Enabled = this.UnitChangeSupported;
            if (this.Unit != null)
            {
                this.dudUnit.Items.Add(this.Unit);
                // Changing SelectedIndex raises SelectedItemChanged, so UnitChanged can fire
                // during Init.
                this.dudUnit.SelectedIndex = 0;
                this.dudUnit.Visible = true;
                this.tableLayoutPanel.SetColumnSpan(this.lblValue, 1);
                if (this.UnitChangeSupported)
                {
                    if (!"%".Equals(Unit))
                    {
                        this.dudUnit.Items.Add("%");
                    }
                    else
                    {
                        this.dudUnit.Enabled = false;
                    }

                    // For example, Unit "bar" with selection "%" gives items ["bar", "%"] and
                    // index 1; Unit "%" gives one item and a disabled up-down.
                    if ("%".Equals(Unit))
                    {
                        this.dudUnit.Enabled = false;
                    }
                    else if (this.Unit.Equals(selection))
                    {
                        this.dudUnit.SelectedIndex = 0;
                        this.dudUnit.Enabled = true;
                    }
                    else
                    {
                        this.dudUnit.SelectedIndex = 1;
                        this.dudUnit.Enabled = true;
                    }
                }
                else
                {
                    this.dudUnit.Enabled = false;
                }
            }
            else
            {
                this.dudUnit.Visible = false;
                // With no unit, lblValue takes the unused width of column 4 and spans two columns
                // so it fills the space the hidden up-down leaves.
                this.lblValue.Width = ((int)UnitControlWidth) + this.lblValue.Width;
                this.tableLayoutPanel.SetColumnSpan(this.lblValue, 2);
            }
        }
        #endregion
    }
}
