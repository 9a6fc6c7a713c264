/*
 * Runs IGBT tests with the motor connected through IgbtWithMotorUCPresenter. The constructor
 * builds six transistor toggles and an Auto test button, all disabled. BuildLayout asks the
 * presenter for the test status, and SetTestButtonStatus enables or disables the buttons,
 * unchecking the toggles when it disables them. Toggling a transistor calls ExecuteAction with its
 * name and checked state, Auto test calls the parameterless ExecuteAction, and ShowResult turns
 * the returned array into the result text. Every handler returns early while the presenter is
 * null, so CreateHMIPresenter has to run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalveRen;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Services.AutotestControls
{
    /// <summary>
    /// IGBT test with the motor connected: one toggle button per transistor (T1 to T6) starts or
    /// stops the test of that transistor, and "Auto test" runs the whole motor IGBT diagnostic.
    /// The buttons are enabled only while the drive is online ("GetTestStatus" / "SetTestStatus");
    /// the result of each run is shown below them.
    /// </summary>
    public class IGBTWithMotorUC : SketchViewBase
    {
        /// <summary>
        /// Toggle names; a toggle's name is what is sent to ExecuteAction.
        /// </summary>
        private static readonly string[] Transistors = { "T1", "T2", "T3", "T4", "T5", "T6" };

        private readonly CheckBox[] transistorButtons = new CheckBox[Transistors.Length];
        private readonly Button btnAutoTest;
        private readonly Label lblResult;
        private IgbtWithMotorUCPresenter presenter;
        /// <summary>
        /// Set while SetTestButtonStatus unchecks toggles, so OnTransistorCheckedChanged does not
        /// send a stop for a change the code made itself.
        /// </summary>
        private bool updatingButtons;

        public IGBTWithMotorUC()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "pnlTransistors", Dock = DockStyle.Top, Height = 44, Padding = new Padding(6) };
            for (int i = 0; i < Transistors.Length; i++)
            {
                CheckBox button = new CheckBox
                {
                    Name = Transistors[i],
                    Text = Transistors[i],
                    Appearance = Appearance.Button,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Size = new Size(56, 30),
                    Enabled = false
                };
                button.CheckedChanged += OnTransistorCheckedChanged;
                transistorButtons[i] = button;
                buttons.Controls.Add(button);
            }
            btnAutoTest = new Button { Name = "btnAutoTest", Text = "Auto test", Size = new Size(110, 30), Enabled = false };
            btnAutoTest.Click += OnAutoTestClick;
            buttons.Controls.Add(btnAutoTest);
            lblResult = new Label { Name = "lblResult", Dock = DockStyle.Top, Height = 48, Padding = new Padding(6), Text = "Not launched" };
            Controls.Add(lblResult);
            Controls.Add(buttons);
            Name = "IGBTWithMotorUC";
            Size = new Size(560, 140);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            if (presenter == null)
            {
                presenter = new IgbtWithMotorUCPresenter(id, this);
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
                // Applies the current status once, when the layout is built.
                SetTestButtonStatus(DiagnosticTestInfo.GetTestStatus, presenter.SendGetInfoRequest(DiagnosticTestInfo.GetTestStatus));
            }
        }

        /// <summary>Enables the test buttons when the value is true (drive online).</summary>
        public void SetTestButtonStatus(string infoId, object newValue)
        {
            // Off the UI thread, the call is posted to the UI thread with BeginInvoke and this
            // call returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetTestButtonStatus(infoId, newValue)));
                return;
            }
            // Only a boxed true enables. Null, false or the string "True" all disable.
            bool enabled = newValue is bool && (bool)newValue;
            foreach (CheckBox button in transistorButtons)
            {
                button.Enabled = enabled;
                // Toggles are unchecked only on disable, so enabling leaves them as they are.
                if (!enabled)
                {
                    updatingButtons = true;
                    button.Checked = false;
                    updatingButtons = false;
                }
            }
            btnAutoTest.Enabled = enabled;
        }

        private void OnTransistorCheckedChanged(object sender, EventArgs e)
        {
            CheckBox button = sender as CheckBox;
            if (updatingButtons || button == null || presenter == null)
            {
                return;
            }
            // Checked true starts the test of that transistor and false stops it; the call runs
            // synchronously on the UI thread.
            object[] result = presenter.ExecuteAction(button.Name, button.Checked);
            ShowResult(button.Name + (button.Checked ? " started" : " stopped"), result);
        }

        private void OnAutoTestClick(object sender, EventArgs e)
        {
            if (presenter == null)
            {
                return;
            }
            // Disabled while the synchronous run blocks the UI thread, and re-enabled in finally
            // even if ExecuteAction throws.
            btnAutoTest.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                ShowResult("Auto test", presenter.ExecuteAction());
            }
            finally
            {
                Cursor = Cursors.Default;
                btnAutoTest.Enabled = true;
            }
        }

        private void ShowResult(string what, object[] result)
        {
            // result[0] is the success flag and result[1] the DiagnosticsInfo. For example, {true,
            // info} gives "T1 started: done, state " followed by info.State. A null result gives
            // "failed" with no details.
            bool success = result != null && result[0] is bool && (bool)result[0];
            DiagnosticsInfo info = result != null ? result[1] as DiagnosticsInfo : null;
            string text = what + ": " + (success ? "done" : "failed");
            if (info != null)
            {
                text += ", state " + info.State;
                // DiagnosticResult is read only as an object array. A first entry that is null or
                // absent adds nothing.
                object[] values = info.DiagnosticResult as object[];
                if (values != null && values.Length > 0 && values[0] != null)
                {
                    text += ", result " + values[0];
                }
            }
            lblResult.Text = text;
        }
    }
}
