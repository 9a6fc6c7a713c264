/*
 * Shows one level value on a LevelSensorDisplay. BuildLayout asks the presenter to initialise the
 * LVL control, applies the returned value if there is one, then sends LevelControlSelected true.
 * DestroyLayout sends false before the base tears the page down. Later values arrive through
 * SetControlValue, which moves the display only for a parseable LVL value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using CommonDtmShared.Common;
using DalvoNo.Diagnostic.LevelControlUC;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// Page of the diagnostic level control presenter: shows the tank level (LVL) that its
    /// monitoring reads, and tells the presenter whether the page is selected.
    /// </summary>
    public class LevelControlPage : SketchViewCommonPanel
    {
        private const string LevelCode = "LVL";
        private readonly LevelSensorDisplay levelDisplay = new LevelSensorDisplay(0);

        public LevelControlPage()
        {
            levelDisplay.Dock = DockStyle.Fill;
            Controls.Add(levelDisplay);
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            object answer = hmiPresenter.SendPerformActionRequest(ACTION_INITIALIZE, new Dictionary<string, SketchviewControlInfo> { { LevelCode, new SketchviewControlInfo { Id = LevelCode, ParameterCode = LevelCode } } });
            Dictionary<string, SketchviewControlInfo> controls = answer as Dictionary<string, SketchviewControlInfo>;
            // No update happens when the answer is not a dictionary or lacks LVL; the display
            // keeps its previous height.
            if (controls != null && controls.ContainsKey(LevelCode))
            {
                SetControlValue(controls[LevelCode]);
            }
            // Sent only after the initial value has been applied.
            hmiPresenter.SendSetInfoRequest("LevelControlSelected", true);
        }

        public override void DestroyLayout()
        {
            hmiPresenter.SendSetInfoRequest("LevelControlSelected", false);
            base.DestroyLayout();
        }

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            decimal level;
            // The value is turned into text with the invariant culture and parsed back the same
            // way: 12.5 gives "12.5" and then 12.5. A null value gives an empty string and is
            // ignored, as is any Id other than LVL.
            if (controlInfo != null && controlInfo.Id == LevelCode
                && decimal.TryParse(Convert.ToString(controlInfo.Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out level))
            {
                levelDisplay.LevelHeight(level);
            }
        }
    }
}
