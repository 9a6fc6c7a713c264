/*
 * Draws a tank level as a bottom-docked blue bar sized from a percentage, with a text readout and
 * high or low alarm markers. The constructor and the AdjustLevel setter both go through
 * LevelHeight, which moves to the UI thread, resizes the bar, then sets the alarm state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalvoNo.Diagnostic.LevelControlUC
{
    public partial class LevelSensorDisplay : UserControl
    {
        private decimal _level;

        public LevelSensorDisplay(decimal level)
        {
            InitializeComponent();
            _level = level;
            LevelHeight(_level);
        }

        [Description("The text of the label")]
        [Browsable(true)]
        public decimal AdjustLevel
        {
            get { return _level; }
            set { LevelHeight(value); }
        }

        public void LevelHeight(decimal levelval)
        {
            if (InvokeRequired)
            {
                // Queues the call on the UI thread without waiting, so AdjustLevel returns the old
                // _level until that call runs.
                BeginInvoke(new MethodInvoker(delegate() { LevelHeight(levelval); }));
                return;
            }
            _level = levelval;
            // 150 pixels is full scale: 50 gives 75, and 100 gives 150.
            var k = ((_level / 100) * 150);
            pnlLevelAdjuster.Height = Convert.ToInt32(k);
            lblLevelValue.Text = (_level.ToString(System.Globalization.CultureInfo.InvariantCulture) + ("%"));
            // A level of exactly 90 or exactly 20 falls to the else branch and hides both alarms.
            if (_level > 90)
            {
                EnableDisableAlarm(true);
            }
            else if(_level < 20)
            {
                EnableDisableAlarm(false);
            }
            else
            {
                lblHighLevel.Visible = false;
                pbAlarmMax.Visible = false;
                lblLowLevel.Visible = false;
                pbAlarmMin.Visible = false;
            }
           
        }

        private void EnableDisableAlarm(bool HighLevel)
        {
            lblHighLevel.Visible = HighLevel;
            pbAlarmMax.Visible = HighLevel;
            lblLowLevel.Visible = !HighLevel;
            pbAlarmMin.Visible = !HighLevel;
        }
    }
}
