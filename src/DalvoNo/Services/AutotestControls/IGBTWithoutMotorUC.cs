/*
 * Runs IGBT tests without the motor through IgbtWoMotorUCPresenter. The six transistor toggles
 * only record a selection; nothing is sent until Start or Stop. Both pass the selected names to
 * ExecuteAction with IsStop false or true and show the returned result. BuildLayout asks for the
 * test status, and SetTestButtonStatus enables or disables the toggles and both buttons together.
 * CreateHMIPresenter must run first, or BuildLayout and RunTest do nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalveRen;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Services.AutotestControls
{
    /// <summary>
    /// IGBT test without motor: the user selects transistors (T1 to T6), then "Start" switches
    /// them on through the PWM test parameter and "Stop" switches everything off. The buttons are
    /// enabled only while the drive is online ("GetTestStatus" / "SetTestStatus"); the result of
    /// each command is shown below them.
    /// </summary>
    public class IGBTWithoutMotorUC : SketchViewBase
    {
        /// <summary>
        /// Control names with the Btn suffix. These names, not the T1 to T6 captions, are what
        /// SelectedTransistors puts into IgbtToTest.
        /// </summary>
        private static readonly string[] Transistors = { "T1Btn", "T2Btn", "T3Btn", "T4Btn", "T5Btn", "T6Btn" };

        private readonly CheckBox[] transistorButtons = new CheckBox[Transistors.Length];
        private readonly Button btnStart;
        private readonly Button btnStop;
        private readonly Label lblResult;
        private IgbtWoMotorUCPresenter presenter;

        public IGBTWithoutMotorUC()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "pnlTransistors", Dock = DockStyle.Top, Height = 44, Padding = new Padding(6) };
            for (int i = 0; i < Transistors.Length; i++)
            {
                CheckBox button = new CheckBox
                {
                    Name = Transistors[i],
                    Text = "T" + (i + 1),
                    Appearance = Appearance.Button,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Size = new Size(56, 30),
                    Enabled = false
                };
                transistorButtons[i] = button;
                buttons.Controls.Add(button);
            }
            btnStart = new Button { Name = "btnStart", Text = "Start", Size = new Size(80, 30), Enabled = false };
            btnStop = new Button { Name = "btnStop", Text = "Stop", Size = new Size(80, 30), Enabled = false };
            // Start passes stop false and Stop passes true, so one method builds both requests.
            btnStart.Click += (sender, e) => RunTest(false);
            btnStop.Click += (sender, e) => RunTest(true);
            buttons.Controls.Add(btnStart);
            buttons.Controls.Add(btnStop);
            lblResult = new Label { Name = "lblResult", Dock = DockStyle.Top, Height = 48, Padding = new Padding(6), Text = "Not launched" };
            Controls.Add(lblResult);
            Controls.Add(buttons);
            Name = "IGBTWithoutMotorUC";
            Size = new Size(620, 140);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (presenter == null)
            {
                presenter = new IgbtWoMotorUCPresenter(id, this);
                SketchViewPresenter = presenter;
            }
            return presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return presenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (presenter != null)
            {
                SetTestButtonStatus(DiagnosticTestInfo.GetTestStatus, presenter.SendGetInfoRequest(DiagnosticTestInfo.GetTestStatus));
            }
        }

        /// <summary>Enables the test buttons when the value is true (drive online).</summary>
        public void SetTestButtonStatus(string infoId, object newValue)
        {
            // Off the UI thread, the call is posted with BeginInvoke and returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetTestButtonStatus(infoId, newValue)));
                return;
            }
            // Only a boxed true enables. Unlike the test with motor, disabling leaves the toggles
            // checked, so the selection survives going offline and back.
            bool enabled = newValue is bool && (bool)newValue;
            foreach (CheckBox button in transistorButtons)
            {
                button.Enabled = enabled;
            }
            btnStart.Enabled = enabled;
            btnStop.Enabled = enabled;
        }

        /// <summary>The names of the selected transistor buttons, in order.</summary>
        public List<string> SelectedTransistors()
        {
            // Follows the array order T1Btn to T6Btn, not the order of clicks: checking T4 then T2
            // gives T2Btn, T4Btn. With nothing checked the list is empty.
            List<string> selected = new List<string>();
            foreach (CheckBox button in transistorButtons)
            {
                if (button.Checked)
                {
                    selected.Add(button.Name);
                }
            }
            return selected;
        }

        private void RunTest(bool stop)
        {
            if (presenter == null)
            {
                return;
            }
            // Stop also sends the current selection, which may be empty; IsStop tells the two
            // requests apart.
            IgbtWoMotorTestsInfo infos = new IgbtWoMotorTestsInfo { IgbtToTest = SelectedTransistors(), IsStop = stop };
            object[] result = presenter.ExecuteAction(infos);
            // result[0] is the success flag and result[1] the DiagnosticsInfo. A null result reads
            // as failed with no details.
            bool success = result != null && result[0] is bool && (bool)result[0];
            DiagnosticsInfo info = result != null ? result[1] as DiagnosticsInfo : null;
            string text = (stop ? "Stop" : "Start") + ": " + (success ? "done" : "failed");
            if (info != null)
            {
                text += ", state " + info.State;
                // Only the first DiagnosticResult entry is shown, and only when it is not null.
                if (info.DiagnosticResult != null && info.DiagnosticResult.Length > 0 && info.DiagnosticResult[0] != null)
                {
                    text += ", result " + info.DiagnosticResult[0];
                }
            }
            lblResult.Text = text;
        }
    }
}
