/*
 * Draws a tank's fill level and the on/off state of up to six numbered level switches, plus a low
 * and a high switch, on a WinForms user control. The constructor builds the layout, then draws the
 * starting level through LevelHeight, which resizes the blue fill panel docked to the bottom of
 * the tank and writes the percent label. Two paths set row visibility on the same controls:
 * NoOfSwitches shows the first N numbered rows, and each SwNConfigured setter shows or hides one
 * row, so the later call wins. Each SwNActivated setter swaps its row's picture between the active
 * and inactive sensor images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace DalvoNo.Diagnostic.LevelControlUC
{
    public partial class SwitchSensorDisplay : UserControl
    {
        /// <summary>
        /// Last level drawn, as a percent, stored as passed in without clamping.
        /// </summary>
        private decimal _level;

        private uint _noOfSwitches;

        /// <summary>
        /// Constructor
        /// </summary>
        public SwitchSensorDisplay(decimal level)
        {
            // Must come before LevelHeight, which resizes pnlLevelAdjuster and writes
            // lblLevelValue, both created here.
            InitializeComponent();
            this._level = level;
            this.LevelHeight(this._level);
        }

        /// <summary>
        /// Update level display
        /// </summary>
        public void LevelHeight(decimal levelval)
        {
            // Off the UI thread the call is queued with BeginInvoke and this call returns at once,
            // so the display changes later, not before the caller continues.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { this.LevelHeight(levelval); }));
                return;
            }

            this._level = levelval;
            // Scales the percent to a fill height out of 150 pixels, e.g. 40 gives 40 / 100 * 150
            // = 60. Values above 100 or below 0 are not limited here.
            decimal virtualLeveldecimal = this._level / 100 * 150;
            // Convert.ToInt32 rounds to nearest with ties going to the even integer, e.g. 1% gives
            // 1.5 and a height of 2, while 3% gives 4.5 and a height of 4.
            this.pnlLevelAdjuster.Height = Convert.ToInt32(virtualLeveldecimal);
            // Invariant culture keeps '.' as the decimal separator on every machine. The decimal's
            // own scale is kept, so 50.0 shows as "50.0%".
            this.lblLevelValue.Text = this._level.ToString(CultureInfo.InvariantCulture) + @"%";
        }

        public uint NoOfSwitches
        {
            get
            {
                return _noOfSwitches;
            }
            set {
                // The count is stored before the rows are updated. The low and high rows are not
                // touched by this count.
                _noOfSwitches = value;
                SetSwitchesVisibility(value);
            }
        }

        /// <summary>
        /// Updates switches visibility
        /// </summary>
        private void SetSwitchesVisibility(uint value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { SetSwitchesVisibility(value); }));
                return;
            }

            // A row is shown once the count reaches its number, e.g. 3 shows rows 1 to 3 and hides
            // 4 to 6, 0 hides all six, and anything from 6 up shows all six.
            lblSwitch1.Visible = pBSwitch1.Visible = value >= 1;
            lblSwitch2.Visible = pBSwitch2.Visible = value >= 2;
            lblSwitch3.Visible = pBSwitch3.Visible = value >= 3;
            lblSwitch4.Visible = pBSwitch4.Visible = value >= 4;
            lblSwitch5.Visible = pBSwitch5.Visible = value >= 5;
            lblSwitch6.Visible = pBSwitch6.Visible = value >= 6;
        }

        /// <summary>
        /// Switch1 Active value
        /// </summary>
        private bool _sw1Activated;
        /// <summary>
        /// Write-only. Unlike LevelHeight, the activated and configured setters change controls
        /// without an InvokeRequired check, so callers need to be on the UI thread.
        /// </summary>
        public bool Sw1Activated
        {
            set
            {
                _sw1Activated = value;
                // True shows the active sensor image and false the inactive one; row visibility is
                // left as it is.
                pBSwitch1.Image = _sw1Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        /// <summary>
        /// Switch 2 Active value
        /// </summary>
        private bool _sw2Activated;
        public bool Sw2Activated
        {
            set
            {
                _sw2Activated = value;
                pBSwitch2.Image = _sw2Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        /// <summary>
        /// Switch 3 Active value
        /// </summary>
        private bool _sw3Activated;
        public bool Sw3Activated
        {
            set
            {
                _sw3Activated = value;
                pBSwitch3.Image = _sw3Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        /// <summary>
        /// Switch 4 Active value
        /// </summary>
        private bool _sw4Activated;
        public bool Sw4Activated
        {
            set
            {
                _sw4Activated = value;
                pBSwitch4.Image = _sw4Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        /// <summary>
        /// Switch 5 Active value
        /// </summary>
        private bool _sw5Activated;
        public bool Sw5Activated
        {
            set
            {
                _sw5Activated = value;
                pBSwitch5.Image = _sw5Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        /// <summary>
        /// Switch 6 Active value
        /// </summary>
        private bool _sw6Activated;
        public bool Sw6Activated
        {
            set
            {
                _sw6Activated = value;
                pBSwitch6.Image = _sw6Activated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        private bool _swLowActivated;
        /// <summary>
        /// Same image swap as the numbered switches, for the low level switch row.
        /// </summary>
        public bool SwLowActivated
        {
            set
            {
                _swLowActivated = value;
                pBSwitchLow.Image = _swLowActivated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }

        private bool _swHighActivated;
        /// <summary>
        /// Same image swap, for the high level switch row.
        /// </summary>
        public bool SwHighActivated
        {
            set
            {
                _swHighActivated = value;
                pBSwitchHigh.Image = _swHighActivated
                    ? Properties.Resources.SensorActive
                    : Properties.Resources.SensorInactive;
            }
        }
        private bool _sw1Configured;
        /// <summary>
        /// Sets one row's picture and label together, overriding what NoOfSwitches chose for that
        /// row until either is set again.
        /// </summary>
        public bool Sw1Configured
        {
            set
            {
                _sw1Configured = value;
                this.pBSwitch1.Visible = this.lblSwitch1.Visible = _sw1Configured;
            }
        }

        private bool _sw2Configured;
        public bool Sw2Configured
        {
            set
            {
                _sw2Configured = value;
                this.pBSwitch2.Visible = this.lblSwitch2.Visible = _sw2Configured;
            }
        }

        private bool _sw3Configured;
        public bool Sw3Configured
        {
            set
            {
                _sw3Configured = value;
                this.pBSwitch3.Visible = this.lblSwitch3.Visible = _sw3Configured;
            }
        }

        private bool _sw4Configured;
        public bool Sw4Configured
        {
            set
            {
                _sw4Configured = value;
                this.pBSwitch4.Visible = this.lblSwitch4.Visible = _sw4Configured;
            }
        }

        private bool _sw5Configured;
        public bool Sw5Configured
        {
            set
            {
                _sw5Configured = value;
                this.pBSwitch5.Visible = this.lblSwitch5.Visible = _sw5Configured;
            }
        }

        private bool _sw6Configured;
        public bool Sw6Configured
        {
            set
            {
                _sw6Configured = value;
                this.pBSwitch6.Visible = this.lblSwitch6.Visible = _sw6Configured;
            }
        }

        private bool _swLowConfigured;
        public bool SwLowConfigured
        {
            set
            {
                _swLowConfigured = value;
                // Apart from this setter and SwHighConfigured, nothing here hides the low and high
                // rows, which start out visible.
                this.pBSwitchLow.Visible = this.lblSwitchLow.Visible = _swLowConfigured;
            }
        }

        private bool _swHighConfigured;
        public bool SwHighConfigured
        {
            set
            {
                _swHighConfigured = value;
                this.pBSwitchHigh.Visible = lblSwitchHigh.Visible = _swHighConfigured;
            }
        }
    }
}
