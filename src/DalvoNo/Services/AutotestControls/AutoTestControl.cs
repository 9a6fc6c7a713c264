using System;
using System.Windows.Forms;
using CalveRen;
using CommonDtmPanels.Common;

namespace DalvoNo.Services.AutotestControls
{
    /// <summary>
    /// Plain page of a drive auto-test presenter whose requests have the shape of the supply and
    /// thyristor tests: "GetTestStatus" (shown), a launch action returning a DiagnosticsInfo, whose
    /// state, readings and the fields named in the panel's context are shown. Context:
    /// "[action id|]field,field,..." (the action id defaults to "LaunchTestAction").
    /// </summary>
    public class AutoTestControl : SketchViewCommonPanel
    {
        private readonly Button btnTest = new Button { Name = "btnTest", Text = "Test now", Dock = DockStyle.Top };
        private readonly Label lblResult = new Label { Name = "lblResult", Dock = DockStyle.Fill };
        private string[] fields = new string[0];
        private string actionId = "LaunchTestAction";

        public AutoTestControl()
        {
            Controls.Add(lblResult);
            Controls.Add(btnTest);
            btnTest.Click += delegate { ShowResult(hmiPresenter.SendPerformActionRequest(actionId, null) as DiagnosticsInfo); };
        }

        public override void BuildLayout(string context)
        {
            string[] parts = (context ?? string.Empty).Split('|');
            actionId = parts.Length > 1 ? parts[0] : actionId;
            fields = parts[parts.Length - 1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            lblResult.Text = "Test allowed: " + hmiPresenter.SendGetInfoRequest("GetTestStatus");
            base.BuildLayout(context);
        }

        private void ShowResult(DiagnosticsInfo info)
        {
            if (info == null)
            {
                return;
            }
            string text = "State: " + info.State;
            foreach (string field in fields)
            {
                text += ", " + field + ": " + typeof(DiagnosticsInfo).GetField(field).GetValue(info);
            }
            if (info.DiagnosticResult != null)
            {
                text += ", readings: " + string.Join(" / ", info.DiagnosticResult);
            }
            lblResult.Text = text;
        }
    }
}
