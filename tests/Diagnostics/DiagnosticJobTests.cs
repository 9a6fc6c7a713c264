using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonFmkHmiLib.TreeViewScreenPanel;
using DD.FM;
using DD.FM.Architecture;
using DiagnosticPanel.Panels;
using CommonDtmShared.UnitCustomization;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using SyroNix.Diagnostic;
using Tests.Start;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Diagnostics
{
    /// <summary>
    /// The diagnostic jobs through the start (FortisDtmStart) and the GUI manager's Panels.Diagnostics.xml, against the
    /// simulated drive on 127.0.0.1.
    /// </summary>
    [Collection("Start")]
    public class DiagnosticJobTests : StartFixture
    {
        /// <summary>
        /// This path is read through SystemExtra, meaning from the system device's extra data and
        /// not from the drive's parameters.
        /// </summary>
        private const string PersistPath = "MDL#ExtraDataPM|CFG#ErrorStaus|ATB#Persist";
        /// <summary>
        /// The drive attribute for the PTCL alarm. Appending "InGroup2" gives the attribute for
        /// that alarm's membership in group 2.
        /// </summary>
        private const string AlarmPath = "MDL#DeviceParameters|CFG#Alarms|PRM#PTCL|ATB#AlarmOccured";
        /// <summary>
        /// Holds the drive's current fault code. Writing "NOF" here brings back the no-fault
        /// notice, as the fault panel and fault context tests show.
        /// </summary>
        private const string CurrentFaultPath = "MDL#DeviceParameters|CFG#RAM|PRM#DP0|ATB#Value";

        /// <summary>
        /// Runs the message loop in 20 ms steps until the condition holds or 10 s pass. The body
        /// runs once before the condition is first checked, and a timeout returns quietly, so
        /// callers assert the condition themselves afterwards. It is internal so other test
        /// classes, such as the torque-curve test, can wait the same way.
        /// </summary>
        internal static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            while (!until() && DateTime.UtcNow < end);
        }

        /// <summary>
        /// Looks the path up in the system device's extra data parameters; the drive's own
        /// ParametersManager is reached through start.Drive instead.
        /// </summary>
        private IAttribute SystemExtra(string path)
        {
            return start.SystemDevice.ExtraDataParametersManager.GetAttribute(path);
        }

        [Fact]
        public void DiagnosticTab_ShowsItsTreeAndKeepsThePersistSetting()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("DiagnosticTabPage");
            CheckBox persist = (CheckBox)screen.Controls.Find("chkPersist", true).Single();

            // The label is searched among all nodes of the first tree view, not only its top
            // level.
            Assert.Contains("Current alarms", screen.TreeViews[0].AllNodes().Select(n => n.Text));
            Assert.False(persist.Checked);
            // Checking the box needs no confirmation: the write reaches the system extra data at
            // once, without pumping.
            persist.Checked = true;
            Assert.True(SystemExtra(PersistPath).AsBoolean());

            // Unchecking asks for a confirmation: only Yes lets it through.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, messages) => MsgBt.None;
            // With the dialog answering None, the box snaps back to checked and the stored setting
            // stays true.
            persist.Checked = false;
            Assert.True(persist.Checked);
            Assert.True(SystemExtra(PersistPath).AsBoolean());
            FunctionsManagerBrick.MessageDialogAnswer = (conf, messages) => MsgBt.ButtonYes;
            persist.Checked = false;
            Assert.False(SystemExtra(PersistPath).AsBoolean());
        }

        [Fact]
        public void CurrentAlarms_ShowNoAlarmThenTheRaisedAlarmWithItsCause()
        {
            BaseNotificationPanel panel = (BaseNotificationPanel)Open("CurrentStatusAlarmPanel");
            Assert.Empty(panel.NotificationControls.OfType<CurrentAlarmControl>());

            // The alarm is raised after the panel is open, so its control appears only once the
            // message loop has been pumped.
            start.Drive.ParametersManager.GetAttribute(AlarmPath).ChangeFrom(this, true, true);
            Pump(() => panel.NotificationControls.OfType<CurrentAlarmControl>().Any());

            Assert.Equal("PTCL", panel.NotificationControls.OfType<CurrentAlarmControl>().Single().Id);
            BaseNotificationPanelPresenter presenter = (BaseNotificationPanelPresenter)panel.SketchViewPresenter;
            // ProbableCause is a presenter action that takes the alarm id and answers with the
            // cause text.
            Assert.Equal("Motor too hot", presenter.SendPerformActionRequest("ProbableCause", "PTCL"));

            // Clearing the same attribute removes the alarm control again.
            start.Drive.ParametersManager.GetAttribute(AlarmPath).ChangeFrom(this, false, true);
            Pump(() => !panel.NotificationControls.OfType<CurrentAlarmControl>().Any());
            Assert.Empty(panel.NotificationControls.OfType<CurrentAlarmControl>());
        }

        [Fact]
        public void CurrentAlarms_AnAlarmRaisedBeforeOpeningShowsItsCause()
        {
            // The alarm is raised before Open, so the panel must pick it up while it is being
            // built; no pumping is needed before the asserts.
            start.Drive.ParametersManager.GetAttribute(AlarmPath).ChangeFrom(this, true, true);
            BaseNotificationPanel panel = (BaseNotificationPanel)Open("CurrentStatusAlarmPanel");

            Assert.Equal("PTCL", panel.NotificationControls.OfType<CurrentAlarmControl>().Single().Id);
            BaseNotificationPanelPresenter presenter = (BaseNotificationPanelPresenter)panel.SketchViewPresenter;
            Assert.Equal("Motor too hot", presenter.SendPerformActionRequest("ProbableCause", "PTCL"));
        }

        [Fact]
        public void CurrentFault_ShowsTheDrivesFaultWithItsProbableCause()
        {
            BaseNotificationPanel panel = (BaseNotificationPanel)Open("CurrentStatusFaultPanel");
            BaseNotificationPanelPresenter presenter = (BaseNotificationPanelPresenter)panel.SketchViewPresenter;
            Assert.Empty(panel.NotificationControls.OfType<CurrentFaultControl>());

            // The fault context service writes the drive's current fault here (FaultContext test).
            start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).ChangeFromString(this, "OCF");
            Pump(() => panel.NotificationControls.OfType<CurrentFaultControl>().Any());

            CurrentFaultControl fault = panel.NotificationControls.OfType<CurrentFaultControl>().Single();
            Assert.Equal("OCF", fault.Id);
            Assert.False(panel.Minimize);   // the no-fault notice had collapsed the panel; a new fault opens it again
            Assert.Equal("Overcurrent", fault.LongLabel);
            Assert.Equal("Short circuit or motor parameters wrong", presenter.SendPerformActionRequest("ProbableCause", "OCF"));
            // The action takes the fault code and a second argument of 0. The first column of each
            // returned row holds a parameter code.
            System.Data.DataTable parameters = (System.Data.DataTable)presenter.SendPerformActionRequest("NotificationParameterList", new object[] { "OCF", 0 });
            Assert.Equal(new[] { "EP0", "FCSP" }, parameters.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
            // A code the drive's fault list does not describe.
            Assert.Equal("No probable cause available", presenter.SendPerformActionRequest("ProbableCause", "OLF"));
            // ProbableCause above answers for a code that is not on the panel and falls back to a
            // fixed text. Switching the current fault to that code replaces the control in place,
            // and its label falls back to "No LongLabel".
            start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).ChangeFromString(this, "OLF");
            Pump(() => panel.NotificationControls.OfType<CurrentFaultControl>().Single().Id == "OLF");
            Assert.Equal("No LongLabel", panel.NotificationControls.OfType<CurrentFaultControl>().Single().LongLabel);

            // The fault gone: the "no fault" notice again.
            start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).ChangeFromString(this, "NOF");
            // Once NOF is written, the fault control is removed.
            Pump(() => !panel.NotificationControls.OfType<CurrentFaultControl>().Any());
            // The panel then holds exactly one LabelUserControl, which carries the notice.
            Assert.Equal("No (fault)", panel.NotificationControls.OfType<LabelUserControl>().Single().LabelText);
        }

        [Fact]
        public void FaultHistory_ShowsTheDrivesFaultWithItsContextParameters()
        {
            // The fault is set before Open, so the history builds its single entry from it. The
            // context-parameter request gets the same answer as on the current-fault panel.
            start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).ChangeFromString(this, "OCF");
            BaseNotificationPanel panel = (BaseNotificationPanel)Open("FaultHistory");

            DalvoNo.Diagnostic.FaultControl fault = panel.NotificationControls.OfType<DalvoNo.Diagnostic.FaultControl>().Single();
            Assert.Equal("OCF", fault.Code);
            BaseNotificationPanelPresenter presenter = (BaseNotificationPanelPresenter)panel.SketchViewPresenter;
            System.Data.DataTable parameters = (System.Data.DataTable)presenter.SendPerformActionRequest("NotificationParameterList", new object[] { "OCF", 0 });
            Assert.Equal(new[] { "EP0", "FCSP" }, parameters.Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
        }

        [Fact]
        public void FaultHistory_ShowsAPastFaultTheDriveKeeps()
        {
            // Object 4612 gets a blank 84-byte record, and the panel lists it as NOF.
            drive.SetObject(4610, FaultRecord(16));   // records "1": OHF and "2": none
            drive.SetObject(4612, new byte[84]);
            Assert.True(start.GoOnline());
            // DP1 is read with ?. because the attribute can be null early on. Waiting for OHF
            // makes sure the records have been read before the panel opens.
            Pump(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#DP1|ATB#Value")?.AsString() == "OHF");

            BaseNotificationPanel panel = (BaseNotificationPanel)Open("FaultHistory");
            DalvoNo.Diagnostic.FaultControl[] faults = panel.NotificationControls.OfType<DalvoNo.Diagnostic.FaultControl>().ToArray();
            Assert.Equal(new[] { "OHF", "NOF" }, faults.Select(f => f.Code));
            // The history stamp puts the time first and then the date; the summary page shows them
            // the other way round.
            Assert.Equal("14:30 01/01/13", faults[0].TimeStamp);
        }

        [Fact]
        public void AlarmHistory_ShowsTheDrivesAlarmLogNewestFirst()
        {
            // The log holds two alarms, id 1 older than id 2, so newest-first order puts id 2
            // first.
            drive.Files.SetFile("Proc:/Drive/Log/AlarmsHist.json", System.Text.Encoding.ASCII.GetBytes(
                "{\"LN\":\"2\",\"ALARMS\":[{\"ID\":1,\"VAL\":0,\"DATE\":\"01/01/13\",\"TIME\":\"14:30\"},{\"ID\":2,\"VAL\":0,\"DATE\":\"02/01/13\",\"TIME\":\"08:00\"}]}"));
            Assert.True(start.GoOnline());
            BaseNotificationPanel panel = (BaseNotificationPanel)Open("AlarmHistory");
            Pump(() => panel.NotificationControls.OfType<CurrentAlarmControl>().Any());

            CurrentAlarmControl[] alarms = panel.NotificationControls.OfType<CurrentAlarmControl>().ToArray();
            Assert.Equal(new[] { "2", "1" }, alarms.Select(a => a.Id));
            // The stamp is only checked for containing the time, which leaves its date format
            // unchecked.
            Assert.Contains("08:00", alarms[0].TimeStamp);

            // A new alarm count reads the log again: an unreadable one leaves the "no alarms" notice.
            drive.Files.SetFile("Proc:/Drive/Log/AlarmsHist.json", new byte[] { (byte)'{' });
            // The broken log is written first, because this ALCT change is what starts the reread.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ALCT|ATB#Value").ChangeFromString(this, "3");
            Pump(() => !panel.NotificationControls.OfType<CurrentAlarmControl>().Any());
            Assert.Single(panel.NotificationControls.OfType<LabelUserControl>());
        }

        [Fact]
        public void CurrentStatus_ListsItsStatusPanels()
        {
            Open("CurrentStatus");
            UiResponseMessage[] answer = start.GuiManager.TreatRequests("CurrentStatus", new UiRequestMessage[] { new GetInfoRqst("CurrentStatus") { InfoId = "GetCurrentStatusPanels" } });

            // Assert.Equal on the list also checks order: the fault panel comes before the alarm
            // panel.
            Assert.Equal(new[] { "CurrentStatusFaultPanel", "CurrentStatusAlarmPanel" }, (List<string>)((GetInfoRsp)answer[0]).Value);
        }

        [Fact]
        public void DiagnosticsSummary_ShowsTheLastFaultStampAndDriveStateReadFromTheDrive()
        {
            // Object 4608 holds the current fault record, and its stamp feeds the last-fault label
            // checked below.
            drive.SetObject(4608, FaultRecord(9));
            Assert.True(start.GoOnline());
            foreach (var (id, value) in new[] { ("NSM", "12"), ("LALR", "PTCL"), ("LAMD", "14895"), ("LADM", "3077") })   // LAMD 0x3A2F: 01/15/29, LADM: 12 min 5 s
            {
                // The null-conditional call skips any id whose attribute does not exist, without
                // failing the test.
                start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + id + "|ATB#Value")?.ChangeFromString(this, value);
            }

            Control panel = Open("DiagnosticsSummary");
            // Finds a summary control by name anywhere below the panel and returns the text it
            // shows.
            Func<string, string> shown = id => ((SummaryLabelValueControl)panel.Controls.Find(id, true).Single()).LabelValue;

            // Here the date comes before the time, separated by three spaces.
            Assert.EndsWith("01/01/13   14:30", shown("ucLastFault"));
            // This test does not set RDY; it is the state the drive reports once online.
            Assert.Equal("RDY", shown("ucDriveState"));
            Assert.Equal(new[] { "12", "0" }, new[] { shown("ucNumberOfMotorStarts"), shown("ucActiveEleOpPowerEstimation") });   // NSM, EPRW of RAM
            // The label joins the alarm's long label, its code in brackets, the date from LAMD and
            // the time from LADM.
            Assert.Equal("PTC alarm [PTCL]   01/15/29   12:05", shown("ucLastAlarm"));

            // A new last alarm, then its date: the stamp is shown once, with the new date.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LALR|ATB#Value").ChangeFromString(this, "NOA");
            // LALR changes first and LAMD second. The pump waits for the new date, and the assert
            // also checks the new code while the time stays 12:05.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LAMD|ATB#Value").ChangeFromString(this, "14896");
            Pump(() => shown("ucLastAlarm").Contains("01/16/29"));
            Assert.EndsWith("[NOA]   01/16/29   12:05", shown("ucLastAlarm"));
        }

        [Fact]
        public void NetworkDiagnostics_DecodeTheDrivesDiagnosticFileAndResetTheCounters()
        {
            const string DiagFile = "Proc:/Mod/Diag/1/ADV/IPCL/DiagBasic0.bin";
            // A 56-byte diagnostic block. The six bytes at offset 22 are expected back as the
            // hyphenated MAC address, and bytes 51 and 55 hold the Modbus counters.
            byte[] diag = new byte[56];
            new byte[] { 0x00, 0x80, 0xF4, 0x01, 0x02, 0x03 }.CopyTo(diag, 22);
            diag[51] = 200;     // Modbus messages sent
            diag[55] = 150;     // and received
            drive.Files.SetFile(DiagFile, diag);
            Assert.True(start.GoOnline());
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("DiagnosticTabPage");

            screen.SelectNodeByPath("Network.Ethernet");
            EthernetIp page = (EthernetIp)screen.CurrentSelectedPanel;
            // Each page reads the file only after its node is selected, so the test waits for the
            // value.
            Pump(() => page.GetControlValue("macaddress") == "00-80-F4-01-02-03");
            Assert.Equal("00-80-F4-01-02-03", page.GetControlValue("macaddress"));

            screen.SelectNodeByPath("Network.ModbusTCP");
            page = (EthernetIp)screen.CurrentSelectedPanel;
            // The expected rate fits the two counters as (200 - 150) / 200 = 25%.
            Pump(() => page.GetControlValue("MbFailureRate") == "25%");
            Assert.Equal("200", page.GetControlValue("MbMsgSent"));
            Assert.Equal("25%", page.GetControlValue("MbFailureRate"));

            ((Button)page.Controls.Find("btnResetCounters", true).Single()).PerformClick();
            Assert.Null(drive.Files.GetFile(DiagFile));

            // The EtherNet/IP page's presenter (ValdaDor) reports no values of its own.
            screen.SelectNodeByPath("Network.EtherNetIP");
            // NotSame shows that selecting the node built a new page instead of reusing the Modbus
            // one.
            Assert.NotSame(page, screen.CurrentSelectedPanel);
            Assert.Null(((EthernetIp)screen.CurrentSelectedPanel).GetControlValue("macaddress"));
        }

        /// <summary>A fault record of the drive: fault code, date 01/01/13, time 14:30.</summary>
        private static byte[] FaultRecord(byte code)
        {
            // The record has the same length as the blank record given to object 4612. The code
            // goes in byte 0, the date in bytes 3 and 4, and the hour and minute in bytes 8 and 9.
            byte[] record = new byte[84];
            record[0] = code;
            record[8] = 14; record[9] = 30;
            record[3] = 0x1A; record[4] = 0x21;
            return record;
        }

        [Fact]
        public void FaultContext_ReadsTheDrivesCurrentFaultRecord()
        {
            drive.SetObject(4608, FaultRecord(9));   // OCF
            Assert.True(start.GoOnline());

            // The service gets the arguments PS30 and FLT. result[0] reports success, and the call
            // writes the current fault and its timestamp into the drive's parameters.
            object[] result = start.Drive.ExecuteSynchronousDeviceService("FaultContextData", new object[] { "PS30", "FLT" });

            Assert.Equal(true, result[0]);
            Assert.Equal("OCF", start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).AsString());
            // FaultTime0 holds the stamp with the time first and the date second.
            Assert.Equal("14:30 01/01/13", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#FaultTimestamp|PRM#FaultTime0|ATB#Value").AsString());

            // The drive back to ready clears the current fault without reading it.
            start.Drive.ExecuteSynchronousDeviceService("FaultContextData", new object[] { "HMIS", "RDY" });
            // The current fault reads NOF even though object 4608 still holds the OCF record.
            Assert.Equal("NOF", start.Drive.ParametersManager.GetAttribute(CurrentFaultPath).AsString());
        }
    
        [Fact]
        public void Monitoring_UploadsTheFaultContextOnceOnline()
        {
            var shown = new List<bool>();
            // The handler is attached before going online so that both transitions of the upload
            // flag are caught.
            SystemExtra("MDL#ExtraDataPM|CFG#AlarmAndFaultStatus|ATB#ShowFaultDataUploadProgress").ValueChanged += (s, a) => shown.Add(a.AsBoolean());
            Assert.True(start.GoOnline());

            Pump(() => shown.Count >= 2);
            // The flag must go exactly true and then false: it is raised for the upload and
            // lowered afterwards.
            Assert.Equal(new[] { true, false }, shown);
        }

        [Fact]
        public void UnitCustomization_ShowsTheUnitsAndWritesTheChoice()
        {
            Control dialog = Open("UnitCustomization");
            // The combo shows the unit's name, while the model stores a short code, as the check
            // below shows.
            Assert.Equal("Celsius", ((ComboBox)dialog.Controls.Find("cmbboxSUTP", true).Single()).Text);

            List<UnitCustomizationData> choice = new List<UnitCustomizationData> { new UnitCustomizationData { UiControl = "SUTP", SelectedValue = "Fahrenheit" } };
            // UpdateUnitsToModel takes a list of choices keyed by the UI control name SUTP, which
            // is also the code of the parameter written.
            start.GuiManager.TreatRequests("UnitCustomization", new UiRequestMessage[] { new SetInfoRqst("UnitCustomization") { InfoId = "UpdateUnitsToModel", Value = choice } });

            Assert.Equal("F", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SUTP|ATB#Value").AsString());
        }
    
        [Fact]
        public void LedStatus_ShowsTheDrivesLeds()
        {
            // Byte 0 is the LED count (10), followed by one three-byte entry per LED whose first
            // byte is its index. The last entry starts at 1 + 3 * 9 = 28 and ends at 30, hence 31
            // bytes.
            byte[] leds = new byte[31];
            leds[0] = 10;
            for (int i = 0; i < 10; i++)
            {
                leds[1 + 3 * i] = (byte)i;
            }
            leds[2] = 1; leds[3] = 1;            // LED 0 (203): green, fixed on
            drive.SetObject(1026, leds);
            Assert.True(start.GoOnline());
            Open("LEDStatus");

            UiResponseMessage answer = start.GuiManager.TreatRequests("LEDStatus", new UiRequestMessage[] { new GetInfoRqst("LEDStatus") { InfoId = "GetLEDStatus" } })[0];
            // The answer is a dictionary keyed by LED index; key 0 is the entry whose second and
            // third bytes were set to 1 above.
            CalveRen.LED run = ((Dictionary<uint, CalveRen.LED>)((GetInfoRsp)answer).Value)[0];
            Assert.Equal(CalveRen.LEDStatus.FixedOn, run.Status);
            Assert.Equal("RUN", run.Description);
        }

        [Fact]
        public void AlarmsByGroup_ShowTheActiveGroupsAndOpenTheGroupSettings()
        {
            // Both the alarm and its group-2 membership are set before Open, so the first grid row
            // is filled at once.
            start.Drive.ParametersManager.GetAttribute(AlarmPath).ChangeFrom(this, true, true);
            start.Drive.ParametersManager.GetAttribute(AlarmPath + "InGroup2").ChangeFrom(this, true, true);
            Control page = Open("CurrentAlarmGroups");
            DataGridView grid = page.Controls.Find("dataGridView1", true).OfType<DataGridView>().Single();
            CheckBox group1 = (CheckBox)page.Controls.Find("chkGroup1", true).Single();
            // Reads row 0 of the grid's DataTable by column name. Cells come back as object, hence
            // false.Equals and Assert.Equal(true, ...) instead of casts.
            Func<string, object> cell = column => ((System.Data.DataTable)grid.DataSource).Rows[0][column];
            Assert.Equal("PTC alarm", cell("Alarm"));
            Assert.Equal(true, cell("Group 2"));
            Assert.False(group1.Checked);

            // The alarm leaves group 2: its cell follows.
            start.Drive.ParametersManager.GetAttribute(AlarmPath + "InGroup2").ChangeFrom(this, false, true);
            // Leaving group 2 reaches the open page only after pumping.
            Pump(() => false.Equals(cell("Group 2")));
            Assert.Equal(false, cell("Group 2"));

            // The drive's alarm group word: only group 1 active, so the alarm shows in no group.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#AGS|ATB#Value").ChangeFromString(this, "1");
            // After AGS becomes 1, the group-1 box checks and the group-2 cell stays false; the
            // test waits for both together.
            Pump(() => group1.Checked && false.Equals(cell("Group 2")));
            Assert.True(group1.Checked);
            Assert.Equal(false, cell("Group 2"));

            string opened = null;
            // Records which dialog the button opens and answers it with a one-element result.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { opened = id; return new object[] { 0 }; };
            ((Button)page.Controls.Find("buttonSettings", true).Single()).PerformClick();
            Assert.Equal("AlarmGroupSettingsDialogBox", opened);
        }

        [Fact]
        public void AlarmGroupSettings_EditsReachTheModelAndAreLockedWhileTheMotorRuns()
        {
            Control page = Open("AlarmGroupSettingsDialogBox");
            DataGridView grid = page.Controls.Find("dataGridView1", true).OfType<DataGridView>().Single();
            Button apply = (Button)page.Controls.Find("buttonApply", true).Single();
            // Column 0 holds the alarm code, unlike the alarm-groups page, whose Alarm column
            // shows the long label.
            Assert.Equal("PTCL", grid.Rows[0].Cells[0].Value);

            grid.Rows[0].Cells[3].Value = true;     // group 2
            // Apply writes the grid straight to the drive's attribute, with no pumping.
            apply.PerformClick();
            Assert.True(start.Drive.ParametersManager.GetAttribute(AlarmPath + "InGroup2").AsBoolean());

            // MotorRunning lives in the system device's extra data. While it is true, the dialog
            // disables Apply and makes the grid read-only.
            SystemExtra("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value").ChangeFrom(this, true, true);
            Pump(() => !apply.Enabled);
            Assert.False(apply.Enabled);
            Assert.True(grid.ReadOnly);
        }

        [Fact]
        public void FdrDiagnostic_DecodesTheDrivesFdrFile()
        {
            drive.Files.SetFile("Proc:/Mod/Diag/1/ADV/IPCL/DiagFdrClient0.bin", new byte[] { 0, 2, 0, 6 });
            Assert.True(start.GoOnline());
            // The firmware version is set after going online and before the tab opens. The next
            // test, which sets no version, shows the page behaving differently.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version").ChangeFromString(this, "V1.1IEXX");
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("DiagnosticTabPage");

            screen.SelectNodeByPath("Network.FDR");
            IAttribute error = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#DiagAdvancedFDR|PRM#DiagFDRError|ATB#Value");
            // Selecting the node leads to the FDR file being decoded into DiagFDRError. The test
            // waits on that attribute, not on the page.
            Pump(() => error.AsString() == "CRC Mismatch");

            // Opened again, the page shows what the service decoded (later changes it re-reads from FDS0/FDR0).
            start.GuiManager.ClosePanel("FDRDiagnostics");
            DalvoNo.Diagnostic.FdrDiagnostic page = (DalvoNo.Diagnostic.FdrDiagnostic)Open("FDRDiagnostics");
            Assert.Equal("Operational", page.GetValue("FdrStatus"));
            Assert.Equal("CRC Mismatch", page.GetValue("FdrError"));
        }

        [Fact]
        public void FdrDiagnostic_OtherFirmwareShowsTheDrivesFdrParameters()
        {
            Control page = Open("FDRDiagnostics");
            // Without the firmware version of the previous test, the page shows FDR0 as it stands,
            // here the raw 6.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FDR0|ATB#Value").ChangeFromString(this, "6");
            Pump(() => ((DalvoNo.Diagnostic.FdrDiagnostic)page).GetValue("FdrError") == "6");
            Assert.Equal("6", ((DalvoNo.Diagnostic.FdrDiagnostic)page).GetValue("FdrError"));
        }

        [Fact]
        public void DigitalEncoder_ShowsTheResolutionOnlyForOldCardFirmware()
        {
            Control page = Open("DigitalEncoderPanel");
            CommonDtmPanels.Common.SketchviewUserControl fres = page.Controls.Find("fresSketchviewUserControl", true).OfType<CommonDtmPanels.Common.SketchviewUserControl>().Single();
            // Before O1SV is written, the resolution control is visible with the value 1024.
            Assert.True(fres.Visible);
            Assert.Equal("1024", Convert.ToString(fres.Value));

            start.GuiManager.ClosePanel("DigitalEncoderPanel");
            // Removes the first page from the host form, so the Find below only sees the reopened
            // page.
            form.Controls.Clear();
            // O1SV is written before reopening, because the page is expected to hide the
            // resolution when it is built again.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1SV|ATB#Value").ChangeFromString(this, "3");
            page = Open("DigitalEncoderPanel");
            Assert.False(page.Controls.Find("fresSketchviewUserControl", true).Single().Visible);
        }
    }
}
