using System;
using System.Windows.Forms;

namespace CommonSafetyPanel.Display
{
    /// <summary>
    /// Safety I/O Display user control class.
    /// </summary>
    public partial class SafetyIoDisplayUserCtrl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SafetyIoDisplayUserCtrl"/> class.
        /// </summary>
        public SafetyIoDisplayUserCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Method SafetyIoDisplayUserCtrl Load.
        /// </summary>
        /// <param name="sender">Contains the control that raised this event.</param>
        /// <param name="e">Contains the event data.</param>
        private void SafetyIoDisplayUserCtrl_Load(object sender, EventArgs e)
        {
            // The designer starts every indicator with ToggleValue true; only the channel A STO
            // indicator is cleared here, so the others show true until a setter writes them.
            STOAioToggleButton.ToggleValue = false;
        }

        /// <summary>
        /// Sets PlcMode
        /// </summary>
        public bool PlcMode
        {
            // Write-only and may be set from any thread; true shows functional names, false the
            // numbered ones.
            set { SetLabel(value); }
        }

        /// <summary>
        /// Function to Set the Inputs and Outputs Labels Name.
        /// </summary>
        /// <param name="value">Value as a boolean</param>
        private void SetLabel(bool value)
        {
            // Controls may only be touched on the thread that created them, so a call from another
            // thread is re-posted there.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the change lands after this
                // setter returns, in the order calls were posted.
                this.BeginInvoke(new MethodInvoker(() => SetLabel(value)));

                return;
            }

            // True selects the functional names, false the numbered ones. Only SI1 to SI7 and SQ1
            // to SQ3 change; the STO and POWERAMP rows keep their designer text in both modes.
            if (value)
            {
                btnSI1.Text = "ESTOP";
                btnSI2.Text = "GUARD";
                btnSI3.Text = "SETUPMODE";
                btnSI4.Text = "SETUPENABLE";
                btnSI5.Text = "SMSTART";
                btnSI6.Text = "GUARD ACK";
                btnSI7.Text = "INTERLOCK IN";
                btnSQ1.Text = "RELAY OUT";
                btnSQ2.Text = "AUX OUT";
                btnSQ3.Text = "INTERLOCK OUT";
            }
            else
            {
                btnSI1.Text = "SI1";
                btnSI2.Text = "SI2";
                btnSI3.Text = "SI3";
                btnSI4.Text = "SI4";
                btnSI5.Text = "SI5";
                btnSI6.Text = "SI6";
                btnSI7.Text = "SI7";
                btnSQ1.Text = "SQ1";
                btnSQ2.Text = "SQ2";
                btnSQ3.Text = "SQ3";
            }
        }

        /// <summary>
        /// Function to SetToggleButtonValue
        /// </summary>
        /// <param name="btn">Button Type as key parameter</param>
        /// <param name="Value">Value to set as boolean</param>
        private void SetToggleButtonValue(CommonDtmPanels.src.Common.IoToggleButton btn, bool Value)
        {
            // Same marshalling as SetLabel: the indicator is written on the UI thread and the
            // caller does not wait for it.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SetToggleButtonValue(btn, Value)));

                return;
            }

            // A null indicator is skipped without error.
            if (btn != null)
            {
                btn.ToggleValue = Value;
            }
        }

        /// <summary>
        /// Sets SI1A
        /// </summary>
        public bool SI1A
        {
            // Each setter drives one indicator; the A or B suffix picks the column under the A or
            // B heading.
            set { SetToggleButtonValue(SI1AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI2A
        /// </summary>
        public bool SI2A
        {
            set { SetToggleButtonValue(SI2AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI3A
        /// </summary>
        public bool SI3A
        {
            set { SetToggleButtonValue(SI3AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI4A
        /// </summary>
        public bool SI4A
        {
            set { SetToggleButtonValue(SI4AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI5A
        /// </summary>
        public bool SI5A
        {
            set { SetToggleButtonValue(SI5AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI6A
        /// </summary>
        public bool SI6A
        {
            set { SetToggleButtonValue(SI6AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI7A
        /// </summary>
        public bool SI7A
        {
            set { SetToggleButtonValue(SI7AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI1B
        /// </summary>
        public bool SI1B
        {
            set { SetToggleButtonValue(SI1BioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI2B
        /// </summary>
        public bool SI2B
        {
            set { SetToggleButtonValue(SI2BioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI3B
        /// </summary>
        public bool SI3B
        {
            set { SetToggleButtonValue(SI3BioToggleButton, value); }
        }

        /// <summary>
        /// Sets SI4B
        /// </summary>
        public bool SI4B
        {
            set { SetToggleButtonValue(SI4BioToggleButton, value); }
        }

        /// <summary>
        /// Sets SQ1A
        /// </summary>
        public bool SQ1A
        {
            set { SetToggleButtonValue(SQ1AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SQ2A
        /// </summary>
        public bool SQ2A
        {
            set { SetToggleButtonValue(SQ2AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SQ3A
        /// </summary>
        public bool SQ3A
        {
            set { SetToggleButtonValue(SQ3AioToggleButton, value); }
        }

        /// <summary>
        /// Sets SQ1B
        /// </summary>
        public bool SQ1B
        {
            set { SetToggleButtonValue(SQ1BioToggleButton, value); }
        }

        /// <summary>
        /// Sets SQ2B
        /// </summary>
        public bool SQ2B
        {
            set { SetToggleButtonValue(SQ2BioToggleButton, value); }
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


    }
}
