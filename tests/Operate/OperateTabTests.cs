/*
 * Runs the Operate tab end to end while online. The constructor connects, puts the tab's panel in
 * the fixture's form and pumps the message loop. Dispose closes the panel before the base
 * fixture's teardown. Tests look up controls by name with Find and poll with WaitFor for values
 * the monitoring refresh writes later. They talk to the tab's presenter through Request and
 * Perform, which build UI request messages and unwrap the replies. Click answers the parameter
 * selection dialog in advance through the static ComplexDialogAnswer hook, then calls a private
 * click handler of the panel by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using Operate.Common;
using Operate.HMIControls;
using Tests.Start;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.OperateTab
{
    /// <summary>
    /// The Operate tab through the start, online against the drive stand-in: monitoring refreshed by the operate monitoring service,
    /// adding/removing parameters through the selection dialog, and editing a setting (the value reaches the drive; out of range is refused).
    /// </summary>
    [Collection("Start")]
    public class OperateTabTests : StartFixture
    {
        /// <summary>
        /// One id serves to open and close the tab and to address every request to its presenter.
        /// </summary>
        private const string TabId = "OperateTabPage";

        public OperateTabTests()
        {
            // Going online comes before the panel is opened, so the panel is built against the
            // connected device; a refused connection fails every test here.
            Assert.True(start.GoOnline());
            form.Controls.Add(start.GuiManager.OpenPanel(TabId));
            form.Show();
            // Pumps pending window messages so the panel's controls exist and are laid out before
            // any test looks them up.
            Application.DoEvents();
        }

        public override void Dispose()
        {
            // Closing the panel before base.Dispose keeps its release ahead of the fixture's own
            // teardown.
            start.GuiManager.ClosePanel(TabId);
            base.Dispose();
        }

        private T Find<T>(string id) where T : Control
        {
            // Searches the whole control tree of the form and yields null rather than throwing
            // when nothing of that name and type exists, which lets a test assert that a control
            // was removed.
            return form.Controls.Find(id, true).OfType<T>().FirstOrDefault();
        }

        private bool WaitFor(Func<bool> condition)
        {
            // Polls for up to 10 seconds in 20 ms steps and pumps messages on each turn, so
            // updates posted to the UI thread are applied; on timeout it returns false instead of
            // throwing, so the caller's assert can report the last value seen.
            for (DateTime end = DateTime.UtcNow.AddSeconds(10); DateTime.UtcNow < end; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void OperateTab_ShowsItsSections_AndTheMonitoringServiceRefreshesTheValues()
        {
            // The device view is opened too, so the device's tab list can be checked for the
            // Operate tab.
            form.Controls.Add(start.GuiManager.OpenPanel("DeviceView"));
            Assert.NotNull(DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel).Find("DEV#Drive", "OperateTab"));
            Assert.NotNull(Find<SettingParameterControl>("MotorSetting_NCR"));
            // After this write of object 545, the L1H control must show the Forward(LIFRD)
            // assignment with its activated flag set.
            drive.SetObject(545, new byte[] { 1, 0x1e, 1, 0, 2, 1 });
            // A lambda rather than a stored reference, so the control is found again on every
            // poll.
            Func<IOParameterControl> l1h = () => Find<IOParameterControl>("InputOutputTerminal_L1H");
            Assert.True(WaitFor(() => l1h().AssignedParameterLabel == "Forward(LIFRD)" && l1h().ActivatedStatus), "L1H shows " + l1h()?.AssignedParameterLabel);
            // An entry of an unmapped IO before L1H is stepped over, so L1H reads its own flag.
            drive.SetObject(545, new byte[] { 2, 0x7f, 1, 0, 2, 1, 0x1e, 1, 0, 2, 0 });
            Assert.True(WaitFor(() => !l1h().ActivatedStatus), "L1H stays activated");
            MonitoringParameterControl rfr = Find<MonitoringParameterControl>("Monitoring_RFR");
            Assert.NotNull(rfr);
            // Register 3202 reaches the RFR control only through a monitoring refresh, hence the
            // wait; StartsWith accepts whatever formatting follows the 42.
            drive.SetRegister(3202, 42);
            Assert.True(WaitFor(() => rfr.Value != null && rfr.Value.StartsWith("42")), "RFR shows " + rfr.Value);
        }

        [Fact]
        public void MonitoredRow_ShowsItsValueWholeInsideItsColumn()
        {
            MonitoringParameterControl rfr = Find<MonitoringParameterControl>("Monitoring_RFR");
            Label value = rfr.Controls.Find("lblValue", true).OfType<Label>().Single();
            Rectangle shown = value.RectangleToScreen(value.ClientRectangle);
            // Walks from the value label up to, but not including, the grandparent of the RFR row;
            // every container on the way must hold the label's whole screen rectangle, so none of
            // them clips the text.
            for (Control c = value.Parent; c != rfr.Parent.Parent; c = c.Parent)
            {
                Assert.True(c.RectangleToScreen(c.ClientRectangle).Contains(shown), c.Name + " clips the value " + shown);
            }
            // A visible label with a positive height rules out a collapsed label, which any
            // rectangle would trivially contain.
            Assert.True(value.Visible && shown.Height > 0);
        }
    
        private object Request(UiRequestMessage request)
        {
            // Takes the tab's presenter from its panel data and hands it the request directly.
            IBusinessPresenter presenter = (IBusinessPresenter)start.GuiManager.GetPanelData(TabId).Presenter;
            UiResponseMessage response = ((GUILibraryInterfaces.UIPresenter.BusinessPresenter)presenter).TreatCurrentRequest(request);
            // An action reply yields its Result; any other reply is cast to an info reply and
            // yields its Value, so an unexpected reply type throws InvalidCastException.
            return response is PerformActionRspExt ? ((PerformActionRspExt)response).Result : ((GetInfoRsp)response).Value;
        }

        private object Perform(string actionId, object arguments)
        {
            return Request(new PerformActionRqst(TabId, actionId) { Arguments = arguments });
        }

        private void Click(string handler, List<string> selection)
        {
            // The answer is set before the click. Only the selection dialog gets an answer, the
            // chosen codes with OK; any other dialog gets null.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
                id == "Operate.ParamSelectionDialog" ? new object[] { new object[] { selection, "OK" } } : null;
            Control panel = form.Controls.OfType<Operate.HMI.OperatePanel>().First();
            // The handlers are private, so they are invoked by reflection with the panel as sender
            // and empty event arguments, like a real click.
            panel.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(panel, new object[] { panel, EventArgs.Empty });
            Application.DoEvents();
        }

        [Fact]
        public void SelectionDialog_AddsAndRemovesParameters()
        {
            // HSP is the only supported setting; entries have the form code § label.
            var supported = (IList<string>)Request(new GetInfoRqst(TabId) { InfoId = "GetSupportedSettingParameters" });
            Assert.Equal(new[] { "HSP \u00a7 High speed" }, supported);
            // Choosing every supported setting adds an HSP control, which shows the drive's value
            // 50.
            Click("OnAddSettingControlClick", new List<string>(supported));
            SettingParameterControl hsp = Find<SettingParameterControl>("Setting_HSP");
            Assert.Equal("50", hsp.Value);

            // An empty selection removes every monitored parameter: the RFR control disappears and
            // the presenter's current list is empty.
            Click("OnAddMonitoringControlClick", new List<string>());
            Assert.Null(Find<MonitoringParameterControl>("Monitoring_RFR"));
            Assert.Empty((IList<MonitoringParamControlInfo>)Request(new GetInfoRqst(TabId) { InfoId = "GetCurrentMonitoringParameters" }));
            Click("OnAddMonitoringControlClick", new List<string> { "RFR \u00a7 Output frequency" });
            MonitoringParameterControl rfr = Find<MonitoringParameterControl>("Monitoring_RFR");
            Assert.True(rfr.UnitChangeSupported);
            // Persisting % as RFR's unit makes later refreshes show the unit and convert the
            // value.
            Perform("PersistParametrUnit", new MonitoringParamControlInfo { Code = "RFR", SelectedUnit = "%" });
            // Waiting for a refresh at 300 to show % first ensures the unit switch is in effect;
            // only then must a raw 250 read as 50.
            drive.SetRegister(3202, 300);
            Assert.True(WaitFor(() => rfr.SelectedUnit == "%"));
            drive.SetRegister(3202, 250);
            Assert.True(WaitFor(() => rfr.Value == "50"), "RFR shows " + rfr.Value + " " + rfr.SelectedUnit);
        }

        [Fact]
        public void EditSetting_IncrementsWritesToTheDrive_AndRefusesAValueOutOfRange()
        {
            var ncr = new SettingParamControlInfo { Code = "NCR", Value = "10" };
            // Edit mode starts from the given value, and increment and decrement step by one, 10 →
            // 11 → 10. Only the incremented value is stored back into ncr, so the write sends 11.
            Assert.Equal("10", Perform("GetEditModeValue", ncr));
            ncr.Value = (string)Perform("GetIncrementedEditModeValue", ncr);
            Assert.Equal("11", ncr.Value);
            Assert.Equal("10", Perform("GetDecrementedEditModeValue", ncr));
            // The write returns the value now in effect, and the formatted display already reads
            // 11; the drive's register 9603 gets it only after the write, hence the wait.
            Assert.Equal("11", Perform("WriteEditModeValue", new object[] { ncr, true }));
            Assert.Equal("11", Perform("GetFormattedDisplayValue", new MonitoringParamControlInfo { Code = "NCR" }));
            Assert.True(WaitFor(() => drive.GetRegister(9603) == 11), "the drive holds " + drive.GetRegister(9603));

            // 500 is refused: the write returns the unchanged 11, and after a pause the drive
            // still holds 11, so nothing was sent.
            ncr.Value = "500";
            Assert.Equal("11", Perform("WriteEditModeValue", new object[] { ncr, true }));
            Thread.Sleep(300);
            Assert.Equal(11, drive.GetRegister(9603));
        }
    }
}
