/*
 * Shows safety input pins and their assigned functions as a grid of colored labels, recoloring
 * them from each pin's DisplayConfiguredStatus. Each StatusPinNBackColor setter colors one pin's
 * status label through SetStatusLabelBackColor. It then either colors a single assignment row
 * directly (pins 12, 14, 16) or recomputes a row fed by two pins (pins 4/18, 6/20, 8/22, 10/24).
 * Those two-pin rows read the pins' current status colors, so the pin must be colored before the
 * row is recomputed. Every color-setting method moves itself onto the UI thread with BeginInvoke
 * when needed, while the SInAssignment properties pass description text straight to the rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonSafetyPanel.Properties;
using CommonDtmShared.SafetyModule;

namespace CommonSafetyPanel.Display.ISM
{
    public partial class ISM_SafetyInputs : UserControl
    {
        /// <summary>
        /// InitializeComponent creates every pin and assignment control that the other members use,
        /// so it must run before any property is set.
        /// </summary>
        public ISM_SafetyInputs()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Maps a status to a pin label's colors: InvalidCollect gives white with dark text and a
        /// single border, Unconfigured gives orange and Configured gives green, both with white
        /// text and no border. A null control, or any enum value not listed here, leaves the label
        /// unchanged.
        /// </summary>
        private void SetStatusLabelBackColor(CommonSafetyControls.SafetyAssignmentControl control, DisplayConfiguredStatus value)
        {
            // Off the UI thread with a created handle, the call is queued to the UI thread and
            // this invocation returns at once. Without a handle it runs on the calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => { this.SetStatusLabelBackColor(control, value); }));
                return;
            }
            if (control != null)
            {
                switch (value)
                {
                    case DisplayConfiguredStatus.InvalidCollect:
                        control.StatusBackColor = Color.White;
                        control.StatusForeColor = Color.FromArgb(51, 51, 51);
                        control.StatusBorderStyle = BorderStyle.FixedSingle;
                        break;
                    case DisplayConfiguredStatus.Unconfigured:
                        control.StatusBackColor = Color.FromArgb(228, 127, 0);
                        control.StatusForeColor = Color.White;
                        control.StatusBorderStyle = BorderStyle.None;
                        break;
                    case DisplayConfiguredStatus.Configured:
                        control.StatusBackColor = Color.FromArgb(50, 173, 60);
                        control.StatusForeColor = Color.White;
                        control.StatusBorderStyle = BorderStyle.None;
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same color mapping for an assignment row's description label. The border is set
        /// to None only for Unconfigured, so InvalidCollect and Configured keep whatever border the
        /// row already has.
        /// </summary>
        private void SetAssignmentBackColor(CommonSafetyControls.SafetyAssignmentControl control, DisplayConfiguredStatus value)
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)(() => { this.SetAssignmentBackColor(control, value); }));
                return;
            }
            if (control != null)
            {
                switch (value)
                {
                    case DisplayConfiguredStatus.InvalidCollect:
                        control.AssignmentBackColor = Color.White;
                        control.AssignmentForeColor = Color.FromArgb(51, 51, 51);
                        break;
                    case DisplayConfiguredStatus.Unconfigured:
                        control.AssignmentBackColor = Color.FromArgb(228, 127, 0);
                        control.AssignmentForeColor = Color.White;
                        control.AssignmentBorderStyle = BorderStyle.None;
                        break;
                    case DisplayConfiguredStatus.Configured:
                        control.AssignmentBackColor = Color.FromArgb(50, 173, 60);
                        control.AssignmentForeColor = Color.White;
                        break;
                }
            }
        }
        /// <summary>
        /// SI1's row follows pins 24 and 10: if their status colors match it takes that color,
        /// otherwise orange. Example: pin 24 Configured (green) and pin 10 Unconfigured (orange)
        /// differ, so the row turns orange; both InvalidCollect leaves it white.
        /// </summary>
        private void UpdateSI1AssignmentControl()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)this.UpdateSI1AssignmentControl);
                return;
            }
            SI1AssignmentControl.AssignmentBackColor = this.iPin24.StatusBackColor.Equals(this.iPin10.StatusBackColor) ? this.iPin24.StatusBackColor : Color.FromArgb(228, 127, 0);
            // Text is dark only on a white row and white on green or orange, matching the pairs
            // used in SetStatusLabelBackColor.
            SI1AssignmentControl.AssignmentForeColor = SI1AssignmentControl.AssignmentBackColor.Equals(Color.White) ? Color.FromArgb(51, 51, 51) : Color.White;
        }
        /// <summary>
        /// Recomputes SI3AssignmentControl from pins 20 and 6 with the same match-or-orange rule.
        /// It is reached from the StatusPin6 and StatusPin20 setters.
        /// </summary>
        private void UpdateSI4AssignmentControl()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)this.UpdateSI4AssignmentControl);
                return;
            }
            SI3AssignmentControl.AssignmentBackColor = this.iPin20.StatusBackColor.Equals(this.iPin6.StatusBackColor) ? this.iPin20.StatusBackColor : Color.FromArgb(228, 127, 0);
            SI3AssignmentControl.AssignmentForeColor = SI3AssignmentControl.AssignmentBackColor.Equals(Color.White) ? Color.FromArgb(51, 51, 51) : Color.White;
        }
        /// <summary>
        /// Recomputes SI4AssignmentControl from pins 18 and 4 with the same rule. It is reached
        /// from the StatusPin4 and StatusPin18 setters.
        /// </summary>
        private void UpdateSI3AssignmentControl()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)this.UpdateSI3AssignmentControl);
                return;
            }
            SI4AssignmentControl.AssignmentBackColor = this.iPin18.StatusBackColor.Equals(this.iPin4.StatusBackColor) ? this.iPin18.StatusBackColor : Color.FromArgb(228, 127, 0);
            SI4AssignmentControl.AssignmentForeColor = SI4AssignmentControl.AssignmentBackColor.Equals(Color.White) ? Color.FromArgb(51, 51, 51) : Color.White;
        }
        /// <summary>
        /// Recomputes SI2AssignmentControl from pins 22 and 8 with the same rule. It is reached
        /// from the StatusPin8 and StatusPin22 setters.
        /// </summary>
        private void UpdateSI2AssignmentControl()
        {
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke((MethodInvoker)this.UpdateSI2AssignmentControl);
                return;
            }
            SI2AssignmentControl.AssignmentBackColor = this.iPin22.StatusBackColor.Equals(this.iPin8.StatusBackColor) ? this.iPin22.StatusBackColor : Color.FromArgb(228, 127, 0);
            SI2AssignmentControl.AssignmentForeColor = SI2AssignmentControl.AssignmentBackColor.Equals(Color.White) ? Color.FromArgb(51, 51, 51) : Color.White;
        }
        /// <summary>
        /// Write-only property. DefaultValue only tells the designer which value to omit from
        /// generated code; it does not color the label at startup.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)] 
        public DisplayConfiguredStatus StatusPin4BackColor
        {
            set
            {
                // The pin is colored before the row is recomputed because the row reads this pin's
                // StatusBackColor. Off the UI thread, both calls are queued in this same order.
                SetStatusLabelBackColor(iPin4, value); UpdateSI3AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin6BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin6, value); UpdateSI4AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin8BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin8, value); UpdateSI2AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin10BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin10, value); UpdateSI1AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin12BackColor
        {
            set
            {
                // Pin 12 alone feeds SI5's row, so the row takes the status directly instead of
                // comparing two pins.
                SetStatusLabelBackColor(iPin12, value);
                SetAssignmentBackColor(SI5AssignmentControl, value);
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin14BackColor
        {
            set
            {
                // Pin 14 alone feeds SI7's row, so the row takes the same status directly.
                SetStatusLabelBackColor(iPin14, value);
                SetAssignmentBackColor(SI7AssignmentControl, value);
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin16BackColor
        {
            set
            {
                // Pin 16 alone feeds SI6's row, so the row takes the same status directly.
                SetStatusLabelBackColor(iPin16, value);
                SetAssignmentBackColor(SI6AssignmentControl, value);
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin18BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin18, value); UpdateSI3AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin20BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin20, value); UpdateSI4AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin22BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin22, value); UpdateSI2AssignmentControl();
            }
        }
        [Browsable(true)]
        [DefaultValue(DisplayConfiguredStatus.InvalidCollect)]
        public DisplayConfiguredStatus StatusPin24BackColor
        {
            set
            {
                SetStatusLabelBackColor(iPin24, value); UpdateSI1AssignmentControl();
            }
        }
        /// <summary>
        /// Passes text straight to the row's description. Unlike the color setters, this does no
        /// thread marshalling.
        /// </summary>
        public string SI1Assignment 
        { 
            get
            {
                return SI1AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI1AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI2Assignment 
        {
            get
            {
                return SI2AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI2AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI3Assignment 
        {
            get
            {
                return SI3AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI3AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI4Assignment 
        {
            get
            {
                return SI4AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI4AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI5Assignment 
        {
            get
            {
                return SI5AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI5AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI6Assignment 
        {
            get
            {
                return SI6AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI6AssignmentControl.AssignmentDescription = value;
            }
        }
        public string SI7Assignment 
        {
            get
            {
                return SI7AssignmentControl.AssignmentDescription;
            }
            set
            {
                SI7AssignmentControl.AssignmentDescription = value;
            }
        }

        /// <summary>
        /// Subscribed to SI6AssignmentControl's Load event in InitializeComponent, so removing this
        /// method also means removing that subscription.
        /// </summary>
        private void safetyAssignmentControl5_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Subscribed to tableLayoutPanel1's Paint event in InitializeComponent, so the same rule
        /// applies when removing it.
        /// </summary>
        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
