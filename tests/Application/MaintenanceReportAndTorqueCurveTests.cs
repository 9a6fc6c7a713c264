/*
 * Drives the maintenance report and torque-speed curve pages through the start fixture. Each test
 * sets a drive parameter or the kernel mode, opens a page with Open, and then checks either the
 * page's controls or the answers the GUI manager gives to info requests sent under the page id.
 * The torque-curve test uses DiagnosticJobTests.Pump to wait until the page reflects the
 * connection state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRen;
using CommonDtmShared.Common;
using DalvoNo.PumpFunctions;
using DalvoNoControls;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using System.Windows.Forms;
using Tests.Diagnostics;
using Tests.Start;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.ApplicationScreens
{
    /// <summary>Torque-speed curve and maintenance report pages (DalvoNo with EvlaFen) through the start, against the drive stand-in.</summary>
    [Collection("Start")]
    public class MaintenanceReportAndTorqueCurveTests : StartFixture
    {
        [Fact]
        public void MaintenanceReport_ShowsTheDrivesOperatingTimeInHoursMinutesSeconds()
        {
            // PTH is written as a number of seconds. 90125 s is 25 h (90000 s) plus 125 s, which
            // is 2 min 5 s, so the hours run past 24 instead of rolling into days.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#PTH|ATB#Value").ChangeFromString(this, "90125");
            Control page = Open("MntReport2");
            Assert.Equal("25:02:05", Convert.ToString(((MntReportUserControl)page.Controls.Find("ucVsdOperationHrs", true).Single()).Value));
        }

        [Fact]
        public void MaintenanceReport_GivesInitialDataForADateControlOnAParameterWithoutADate()
        {
            Open("MntReport2");
            var controls = new Dictionary<string, MntReportControlInfo> { { "date", new MntReportControlInfo { Id = "date", ParameterCode = "PTH", OptValueControlType = ValueControlType.DateTimeControl } } };
            // Initialize gives the page a control map keyed by control id. The InitData answer
            // below is keyed by parameter code instead, which is why the lookup is data["PTH"] and
            // not data["date"].
            start.GuiManager.TreatRequests("MntReport2", new UiRequestMessage[] { new SetInfoRqst("MntReport2") { InfoId = "Initialize", Value = controls } });
            var data = ((GetInfoRsp)start.GuiManager.TreatRequests("MntReport2", new UiRequestMessage[] { new GetInfoRqst("MntReport2") { InfoId = "InitData" } })[0]).Value as Dictionary<string, MntReportControlInfo>;
            // Nothing writes PTH in this test, and the expected text is a zero duration in
            // hours:minutes:seconds.
            Assert.Equal("0:00:00", data["PTH"].Value);
        }

        [Fact]
        public void MaintenanceReport_SendsOneUpdatePerChangeAfterTheInitialDataIsReadAgain()
        {
            Open("MntReport2");
            var presenter = (GUILibraryInterfaces.UIPresenter.BusinessPresenter)start.GuiManager.GetPanelData("MntReport2").Presenter;
            // InitData is read before the handler is attached, so any events it raises go
            // uncounted. Only the PTH change below should produce a SetControlValue.
            start.GuiManager.TreatRequests("MntReport2", new UiRequestMessage[] { new GetInfoRqst("MntReport2") { InfoId = "InitData" } });
            int updates = 0;
            // Only SetControlValue events are counted; other EventInfo messages in the same batch
            // are ignored.
            presenter.BusinessEventOccured += messages => updates += messages.OfType<EventInfo>().Count(message => message.InfoId == "SetControlValue");
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#PTH|ATB#Value").ChangeFromString(this, "3600");
            Assert.Equal(1, updates);
        }

        [Fact]
        public void TorqueSpeedCurve_ShowsItsActionButtonsWhileOnlineInDirectMode()
        {
            // The mode is set before the page opens, because the buttons are expected only in
            // Direct mode while online.
            start.Kernel.DtmMode = DtmMode.Direct;
            TorqueSpeedCurve page = (TorqueSpeedCurve)Open("TorqueSpeedCurve");
            Assert.False(page.CommitVisible);

            Assert.True(start.GoOnline());
            // Button visibility follows the connection only after the message loop runs. The test
            // pumps until it flips or 10 s pass, and the assert that follows reports a timeout.
            DiagnosticJobTests.Pump(() => page.CommitVisible);
            Assert.True(page.CommitVisible && page.DiscardVisible);

            start.Disconnect();
            DiagnosticJobTests.Pump(() => !page.CommitVisible);
            Assert.False(page.CommitVisible);
        }
    }
}
