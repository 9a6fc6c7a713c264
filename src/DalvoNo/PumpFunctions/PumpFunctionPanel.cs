/*
 * Shows the parameter controls of the panel's context, a status line and Apply/Cancel buttons. The
 * constructor adds the status label and both buttons, and BuildLayout appends the context controls
 * after them on the first build only. BuildLayout then refreshes the control list and shows the
 * presenter's "InitData" and "IsOnline" answers. Each button sends its GlobalActions value
 * synchronously through "ExecuteGlobalAction" and shows whether it succeeded.
 */
using System.Windows.Forms;
using CommonDtmPanels.Common;
using static CalveRen.MessageIds.Actions;

namespace DalvoNo.PumpFunctions
{
    /// <summary>
    /// Plain page of a pump function presenter: one value control per parameter code of the panel's
    /// context (comma separated), the presenter's "InitData" and online state, and Apply/Cancel sent
    /// as "ExecuteGlobalAction".
    /// </summary>
    public class PumpFunctionPanel : SketchViewCommonPanel
    {
        private readonly FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
        private readonly Label status = new Label { Name = "lblStatus", AutoSize = true };

        public PumpFunctionPanel()
        {
            Controls.Add(layout);
            layout.Controls.Add(status);
            AddButton("Apply", GlobalActions.Apply);
            AddButton("Cancel", GlobalActions.Cancel);
        }

        public override void BuildLayout(string context)
        {
            if (!layoutBuilt)
            {
                ContextValueControls.Add(layout, context);
                BindEventHanders(Controls);
            }
            PopulateSketchViewControlsList(Controls);
            status.Text = "InitData: " + hmiPresenter.SendGetInfoRequest("InitData") + ", online: " + hmiPresenter.SendGetInfoRequest("IsOnline");
            base.BuildLayout(context);
        }

        private void AddButton(string text, GlobalActions action)
        {
            Button button = new Button { Name = "btn" + text, Text = text };
            // text and action are captured per call, so each button sends its own action.
            button.Click += delegate
            {
                var response = hmiPresenter.PerformActionSync("ExecuteGlobalAction", action);
                // A null response shows False, as does an unsuccessful one.
                status.Text = text + ": " + (response != null && response.Success);
            };
            layout.Controls.Add(button);
        }
    }
}
