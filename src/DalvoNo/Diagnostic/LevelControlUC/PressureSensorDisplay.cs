/*
 * Shows a percentage as a bottom-docked blue bar with a text readout, using the same 150-pixel
 * scale as the level display. It has no alarms and never moves to the UI thread, so LevelHeight
 * must be called from it.
 */
using System;
using System.Windows.Forms;

namespace DalvoNo.Diagnostic.LevelControlUC
{
    public partial class PressureSensorDisplay : UserControl
    {
        private decimal _level;

        public PressureSensorDisplay(decimal level)
        {
            InitializeComponent();
            _level = level;
            LevelHeight(_level);
        }

        public void LevelHeight(decimal levelval)
        {
            _level = levelval;
            var k = ((_level / 100) * 150);
            pnlLevelAdjuster.Height = Convert.ToInt32(k);
            lblLevelValue.Text = (_level.ToString(System.Globalization.CultureInfo.InvariantCulture) + ("%"));
        }
    }
}
