/*
 * Drives function dialogs the way a user would. Each test installs a ComplexDialogAnswer hook on
 * FunctionsManagerBrick that sends every dialog request through Through. Through opens the
 * dialog's registered panel, hosts it in a shown Form, hands it the function's data and lets a
 * test callback click or key it. It then closes the panel and returns the dialog's Result to the
 * running function. Opened ids collect in dialogs, so each test can assert which dialogs appeared,
 * in order, next to the changes the functions made to the parameter model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using Xunit;

namespace Tests.Functions
{
    /// <summary>Function dialogs opened through their registered panels (as the functions manager shows them) and used as the user does.</summary>
    [Collection("Start")]
    public class FunctionDialogTests2 : Tests.Start.StartFixture
    {
        /// <summary>
        /// Ids routed through Through, in request order; xUnit builds a new instance for every
        /// fact, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();

        /// <summary>
        /// The window is shown before SetUserData, so the panel is already hosted when it receives
        /// the data; Result is read only after the Form is disposed and the panel closed.
        /// </summary>
        private object[] Through(string id, object[] data, Action<Control> user)
        {
            dialogs.Add(id);
            var dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(id);
            using (Form window = new Form { Controls = { dialog } })
            {
                window.Show();
                dialog.SetUserData(data);
                user(dialog);
            }
            start.GuiManager.ClosePanel(id);
            return dialog.Result;
        }

        /// <summary>
        /// Find with searchAllChildren true searches the whole control tree; indexing [0] throws
        /// when no control has that name, which fails the test instead of silently skipping the
        /// click.
        /// </summary>
        private static void Click(Control dialog, string button)
        {
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void ParameterChoiceDialogsListTheMenu_AndOkKeepsTheCheckedParameters()
        {
            // Both services share this answer: each must show one root node whose children are
            // exactly HSP and NCR, and NCR is checked, but only the fault dialog is confirmed with
            // buttonOk while the alarm dialog is cancelled.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => Through(id, data, dialog =>
            {
                TreeNode motor = ((TreeView)dialog.Controls.Find("tree", true)[0]).Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "HSP", "NCR" }, motor.Nodes.Cast<TreeNode>().Select(n => n.Name));
                motor.Nodes[1].Checked = true;
                Click(dialog, id == "ConfigureParametersDialog" ? "buttonOk" : "buttonCancel");
            });
            // The model is fetched once up front; its groups are read only after both functions
            // have run.
            var model = start.Drive.ParametersManager.GetModel("DeviceParameters");

            start.RunFunction("ConfigureFaultParameterService", 5000);
            start.RunFunction("ConfigureAlarmParameterService", 5000);

            Assert.Equal(new[] { "ConfigureParametersDialog", "ConfigureAlarmParametersDialog" }, dialogs);
            // Only NCR lands in the fault group because the second child was checked; the alarm
            // group stays empty because Cancel drops the same check.
            Assert.Equal(new[] { "NCR" }, model.GetGroup("DiagnosticCurrentFaultParameters").GetParameters().Select(p => p.Id));
            Assert.Empty(model.GetGroup("DiagnosticCurrentAlarmParameters").GetParameters());
        }

        [Fact]
        public void PresetResetRunsOnlyWhenTheSafetyScreenIsConfirmedWithAltF()
        {
            // Every message box answers Yes, so only the safety screen decides whether the reset
            // goes ahead.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => DD.FM.MsgBt.btYes;
            bool confirm = false;
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => Through(id, data, screen =>
            {
                // First run: the screen is cancelled, the service returns false and the preset
                // group keeps its parameters.
                if (!confirm)
                {
                    Click(screen, "btnCancel");
                    return;
                }
                // Second run: a key message built on the screen's handle, together with Alt+F, is
                // handed straight to the screen's command-key handler.
                object[] key = { Message.Create(screen.Handle, 0x104, IntPtr.Zero, IntPtr.Zero), Keys.F | Keys.Alt };
                // ProcessCmdKey is protected, so it is reached by reflection on the screen's
                // runtime type with non-public instance binding.
                screen.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, key);
            });
            var preset = start.Drive.ParametersManager.GetModel("DeviceParameters").GetGroup("PresetParameterGroup");

            Assert.Equal(false, start.RunFunction("ResetPresetSettingService", 10000)[0]);
            Assert.NotEmpty(preset.GetParameters());
            confirm = true;
            Assert.Equal(true, start.RunFunction("ResetPresetSettingService", 10000)[0]);

            // Both runs open the same safety screen; only the confirmed one empties the preset
            // group.
            Assert.Equal(new[] { "SafetyScreenId", "SafetyScreenId" }, dialogs);
            Assert.Empty(preset.GetParameters());
        }
    }
}
