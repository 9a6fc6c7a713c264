using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;

namespace DalvoNo.PumpFunctions
{
    /// <summary>
    /// Plain page of the pump settings and pump applications presenters: one button per action id of
    /// the panel's context (comma separated), sent as a PerformActionRqst; the business side then
    /// selects the linked page in the Functions tree.
    /// </summary>
    public class PumpLinksPanel : SketchViewCommonPanel
    {
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        public PumpLinksPanel()
        {
            Controls.Add(layout);
        }

        public override void BuildLayout(string context)
        {
            if (!layoutBuilt)
            {
                foreach (string action in (context ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string actionId = action.Trim();
                    // The caption is the page the action loads: "LoadPumpFunctionsPanel" reads "Pump functions".
                    string caption = System.Text.RegularExpressions.Regex.Replace(actionId, "^Load|Panel$", string.Empty);
                    caption = System.Text.RegularExpressions.Regex.Replace(caption, "(?<=[a-z])(?=[A-Z])", " ");
                    caption = caption.Length > 1 ? caption.Substring(0, 1) + caption.Substring(1).ToLowerInvariant() : actionId;
                    Button button = new Button { Name = "btn" + actionId, Text = caption, AutoSize = true };
                    button.Click += delegate { hmiPresenter.PerformActionSync(actionId, null); };
                    layout.Controls.Add(button);
                }
            }
            base.BuildLayout(context);
        }
    }
}
