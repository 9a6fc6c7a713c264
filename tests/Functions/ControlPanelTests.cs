using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DD.FM.Architecture;
using DeviceView.ControlPanel.Architecture;
using FortisDtmKernelPresenters;
using Xunit;

namespace Tests.Functions
{
    /// <summary>The control panel of the device view (ControlPanelBusinessPresenter zones with CalneTec's commands) and My Device's functions, run from the start.</summary>
    [Collection("Start")]
    public class ControlPanelTests : Tests.Start.StartFixture
    {
        /// <summary>
        /// Prefix of the command state parameters in the environment model; callers append the
        /// parameter and attribute.
        /// </summary>
        private const string Commands = "MDL#Environment|CFG#ATVCommandState|PRM#";
        /// <summary>
        /// Filled from the dialog callback, which can run off the test thread, so every access
        /// locks it.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Tests set this before pressing Connect; OK lets the panel take control of the drive,
        /// Cancel refuses it.
        /// </summary>
        private DD.FM.MsgBt danger = DD.FM.MsgBt.OK;

        public ControlPanelTests()
        {
            form.Width = 1000;
            form.Height = 700;
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) =>
            {
                // The control panel's danger screen (ControlPanelBusinessPresenter DisplaySafetyDialogBox) before it takes control of the drive.
                if (conf.title == "Control panel")
                {
                    return danger;
                }
                lock (messages) { messages.Add(lines[0]); }
                // Every other message box is answered with its own default button, so functions go
                // on without waiting.
                return conf.defaultResultButton;
            };
            // The device view is shown so its zones build their controls, which the helpers find
            // by name.
            form.Controls.Add(start.DeviceView);
            form.Show();
        }

        /// <summary>
        /// Polls up to 500 times with 20 ms sleeps, about 10 seconds, then asserts the condition
        /// once more so a timeout fails the test.
        /// </summary>
        private static void Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private ZonePanel Zone(string zoneId)
        {
            // Fails the test if the zone's panel is not a ZonePanel.
            return Assert.IsType<ZonePanel>(start.GuiManager.GetPanelData(zoneId).Panel);
        }

        /// <summary>
        /// Returns null when the presenter has no info with that id.
        /// </summary>
        private object Info(string zoneId, string infoId)
        {
            object value;
            ((ControlPanelHMIPresenter)Zone(zoneId).CurrentHMIPresenter).Infos.TryGetValue(infoId, out value);
            return value;
        }

        private Button Button(string zoneId, string infoId)
        {
            // Single makes the test fail unless the zone holds exactly one control with that name.
            return (Button)Zone(zoneId).Controls.Find(infoId, true).Single();
        }

        private void Press(string zoneId, string infoId)
        {
            Button(zoneId, infoId).PerformClick();
        }

        private int Executed(int service)
        {
            lock (drive.ExecutedServices)
            {
                return drive.ExecutedServices.Count(s => s == service);
            }
        }

        private void Activate()
        {
            Assert.True(start.GoOnline());
            Press("ATVActiveZone", "COMMAND_CONNECT");
            // Connect starts the background command loop, and later presses depend on it running.
            Until(() => start.SystemDevice.IsServiceRunning("CommandBackGroundManager"));
        }

        [Fact]
        public void ThePanelRunsTheDrive_AndTheDrivesStateComesBack()
        {
            danger = DD.FM.MsgBt.Cancel;
            Assert.True(start.GoOnline());
            Press("ATVActiveZone", "COMMAND_CONNECT");
            // Refusing the danger box must keep the drive from executing service 0x0101.
            Assert.Equal(0, Executed(0x0101));
            danger = DD.FM.MsgBt.OK;
            Activate();
            // The active zone offers only Deactivate once connected.
            Until(() => !Button("ATVActiveZone", "COMMAND_CONNECT").Enabled && Button("ATVActiveZone", "COMMAND_DISCONNECT").Enabled);
            Press("ATVForwardZone", "COMMAND_REVERSE");
            ((NumericUpDown)Zone("ATVSpeedFrequencyZone").Controls.Find("COMMAND_VALUE", true).Single()).Value = 300;
            Press("ATVRunZone", "COMMAND_RUN");

            // The background loop writes run, reverse and speed; the states synchronization reads the drive back.
            Until(() => drive.GetRegister(12004) == 300 && drive.GetRegister(3240) == 4);
            // After Reverse, the current-value zone's ForwardStateChnage info reads false; after
            // Forward it reads true again.
            Until(() => Info("ATVCurrentValueZone", "ForwardStateChnage") as bool? == false);
            Until(() => Button("ATVRunZone", "COMMAND_STOP").Enabled && !Button("ATVRunZone", "COMMAND_RUN").Enabled);
            Assert.Equal(true, Info("ATVRunZone", "ZONE_BUTTON_PRESSED_STATE"));

            Press("ATVForwardZone", "COMMAND_FORWARD");
            Until(() => Info("ATVCurrentValueZone", "ForwardStateChnage") as bool? == true);
            Press("ATVRunZone", "COMMAND_STOP");
            // After Stop, register 3240 goes back to 2 and the speed register to 0.
            Until(() => drive.GetRegister(3240) == 2 && drive.GetRegister(12004) == 0);

            // Deactivate is offered again once the motor no longer runs.
            Until(() => Button("ATVActiveZone", "COMMAND_DISCONNECT").Enabled);
            Press("ATVActiveZone", "COMMAND_DISCONNECT");
            Until(() => !start.SystemDevice.IsServiceRunning("CommandBackGroundManager"));
            // After disconnecting, the connected state in the environment model reads false.
            Assert.Equal(false, start.SystemDevice.ExtraDataParametersManager.GetAttribute(Commands + "State_IsConnected|ATB#command.state").AsBoolean());
        }

        [Fact]
        public void TheZonesResetLocateAndTuneTheDrive()
        {
            // Read by the wait-dialog callback when it runs, so setting it to 0 later changes what
            // the second tuning writes.
            int tuned = 4;
            // The drive tunes until the wait box is shown (AutotuneManager shows it after starting the loop).
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                if (id != "PleaseWaitDialogBoxId")
                {
                    return new object[] { 1 };
                }
                // Register 9609 gets the tuned value only when the wait box appears, so the tuning
                // loop is already polling it.
                drive.SetRegister(9609, tuned);
                return Wait(data);
            };
            Activate();
            var tool = (CalneTec.Commands.LanratraCommandServiceTool)start.Kernel.ElementsProvider.GetElement("ServiceTool");
            // Baseline, so the localization press can be checked to add exactly one 0x0403
            // execution.
            int executed = Executed(0x0403);

            // A drive in fault follows the orders again once the reset pulse (sent once, then cleared) reached it.
            drive.SetRegister(3240, 23);
            Press("ATVRecentFaultZone", Commands + "Command_Reset|ATB#command.state");
            // The reset order must also be cleared in the service tool, so the pulse is sent only
            // once.
            Until(() => drive.GetRegister(3240) == 2 && !tool.ResetOrder);
            Press("ATVDeviceVisualLocalizationZone", Commands + "Command_DeviceVisualLocalization|ATB#command.state");
            Assert.Equal(executed + 1, Executed(0x0403));

            drive.SetRegister(9609, 2);
            // 1000 in register 9667 is the value later asserted for TRA.
            drive.SetRegister(9667, 1000);
            Press("ATVAutotuneZone", Commands + "Command_Autotune|ATB#command.state");
            // The first recorded message marks the end of the tuning run; danger-box answers are
            // never recorded.
            Until(() => { lock (messages) { return messages.Count == 1; } });
            // Autotune writes 1 into register 9608, and clearing writes 2.
            Assert.Equal(1, drive.GetRegister(9608));
            // The loop mirrors the drive's tuning state and time (TUS, TRA) into the model.
            Assert.Equal(new[] { "DONE", "1000" }, new[] { "TUS", "TRA" }.Select(p => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + p + "|ATB#Value")?.AsString()));
            tuned = 0;
            drive.SetRegister(9609, 2);
            Press("ATVAutotuneZone", Commands + "Command_Autotune_CLR|ATB#command.state");
            Until(() => { lock (messages) { return messages.Count == 2; } });
            Assert.Equal(2, drive.GetRegister(9608));
            // The second message must be the erase-success text from the function resources.
            Assert.Equal(new System.Resources.ResourceManager("CommonDtmFunctions.Properties.Resource", typeof(FortisDtmStart).Assembly).GetString("Erase_AutotuneSuccess"), messages[1]);
        }

        [Fact]
        public void MyDevicesEditButtonOpensTheTopologyDialog()
        {
            // A concurrent queue, since the dialog callback may run on another thread than the
            // polling in Until.
            var shown = new System.Collections.Concurrent.ConcurrentQueue<string>();
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { shown.Enqueue(id); return new object[] { 0 }; };

            ((Button)form.Controls.Find("editTopologyButton", true).Single()).PerformClick();

            Until(() => shown.Contains("EditTopologyDialog"));
            // The dialog id must also be in the function ids listed by the start.
            Assert.Contains("EditTopologyDialog", start.FunctionIds);
        }

        [Fact]
        public void ConfigureAlarmParametersReplacesTheSelection_AndAnAnswerWithoutDataKeepsIt()
        {
            var shown = new List<string>();
            // The lambda reads this variable each time, so reassigning it changes the answer of
            // the next run.
            object[] answer = { "OK", new Dictionary<string, string> { { "HMIS", "" }, { "SPD", "" } } };
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { shown.Add(id); return new object[] { answer }; };
            var group = start.Drive.ParametersManager.GetModel("DeviceParameters").GetGroup("DiagnosticCurrentAlarmParameters");

            start.RunFunction("ConfigureAlarmParameterService", 5000);
            // An answer with only "OK" and no dictionary must leave the HMIS and SPD selection as
            // it is.
            answer = new object[] { "OK" };
            start.RunFunction("ConfigureAlarmParameterService", 5000);
            Assert.Equal(new[] { "HMIS", "SPD" }, group.GetParameters().Select(p => p.Id));
            answer = new object[] { "OK", new Dictionary<string, string> { { "SPD", "" } } };
            start.RunFunction("ConfigureAlarmParameterService", 5000);

            // A new dictionary replaces the whole selection, so HMIS is removed and only SPD is
            // left.
            Assert.Equal(new[] { "SPD" }, group.GetParameters().Select(p => p.Id));
            // All three runs, including the one without data, opened the dialog.
            Assert.Equal(3, shown.Count(id => id == "ConfigureAlarmParametersDialog"));
        }

        /// <summary>The wait box, as its window does: built, then closed by the function.</summary>
        private static object[] Wait(object[] data)
        {
            // The ModalParam is the first element of the array passed as the second item of the
            // dialog data.
            var wait = (CommonDtmShared.PleaseWaitDialogBox.PleaseWaitDialogBox.ModalParam)((object[])data[1])[0];
            // Signals that the box is up, then blocks until the function sets CloseDialogBox.
            // Without the wait, the dialog call would return while tuning is still in progress.
            wait.BeforeClosing.Set();
            wait.CloseDialogBox.WaitOne();
            return new object[] { 1 };
        }
    }
}
