/*
 * Opens the drive's application, diagnostic and service screens through the GUI manager and checks
 * them against the simulated drive's registers and files and the parameter models. Each test
 * arranges values first (drive registers, drive files, model attributes or environment states),
 * then opens a screen with Open, and then acts either through its controls or by sending request
 * messages to the GUI manager through Ask and Act. It finally asserts on what the screen shows and
 * on what reached the drive or the models. Values that arrive asynchronously are awaited with
 * DiagnosticJobTests.Pump before the matching assert. Open, form, drive and start come from
 * StartFixture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CalveRen;
using CommonDtmPanels.Common;
using DalvoNo.Services.AutotestControls;
using DD.FM.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Attributes;
using Tests.Diagnostics;
using Tests.Start;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.ApplicationScreens
{
    /// <summary>
    /// The drive application screens (DalvoNo with EvlaFen) through the start and the GUI manager's Panels.Application.xml, against the
    /// simulated drive on 127.0.0.1.
    /// </summary>
    [Collection("Start")]
    public class ApplicationJobTests : StartFixture
    {
        /// <summary>
        /// Sends one request for the given panel and unwraps the first answer. A GetInfoRsp gives
        /// its Value, and any other answer is cast to SetInfoRsp and gives its Success boxed as a
        /// bool. An answer of another type makes the cast throw InvalidCastException, so only
        /// GetInfoRqst and SetInfoRqst should be passed.
        /// </summary>
        private object Ask(string panelId, UiRequestMessage request)
        {
            UiResponseMessage answer = start.GuiManager.TreatRequests(panelId, new[] { request })[0];
            return answer is GetInfoRsp ? ((GetInfoRsp)answer).Value : (object)((SetInfoRsp)answer).Success;
        }

        /// <summary>
        /// The CLO edit has to travel from the screen's text box back into the model attribute at
        /// cloPath.
        /// </summary>
        [Fact]
        public void HoistingPage_ShowsTheModelValueAndWritesTheEditBack()
        {
            const string cloPath = "MDL#DeviceParameters|CFG#RAM|PRM#CLO|ATB#Value";
            Control page = Open("HighSpeedHoisting");
            SketchviewUserControl clo = (SketchviewUserControl)page.Controls.Find("cloSketchViewUserControl", true).Single();
            // The model value reaches the control asynchronously, so the test waits for it before
            // the assert, and the assert repeats the same condition so that a wait that gives up
            // still fails.
            DiagnosticJobTests.Pump(() => Convert.ToString(clo.Value) == "100");
            Assert.Equal("100", Convert.ToString(clo.Value));
            // Every SketchviewUserControl on the page must have received some value: an empty text
            // would mean a control that was never linked to its parameter.
            Assert.DoesNotContain(AllControls(page).OfType<SketchviewUserControl>(), c => Convert.ToString(c.Value) == "");

            // The edit is typed into the first TextBox found under the CLO control, in the
            // depth-first order AllControls yields.
            TextBox box = AllControls(clo).OfType<TextBox>().First();
            box.Text = "120";
            // OnKeyDown is protected on Control, so it is invoked through reflection to raise the
            // same KeyDown an Enter press would raise; the write back to the model depends on this
            // commit.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });

            Assert.Equal("120", start.Drive.ParametersManager.GetAttribute(cloPath).AsString());
        }

        [Fact]
        public void EncoderAndHoistingPages_OpenOnTheirOwnWithTheModelValues()
        {
            // Single throws unless exactly one control with that name exists on the Encoder page.
            SketchviewUserControl o2ct = (SketchviewUserControl)Open("Encoder").Controls.Find("o2ctSketchViewUserControl", true).Single();
            DiagnosticJobTests.Pump(() => o2ct.Value != null);
            Assert.Equal("NO", Convert.ToString(o2ct.Value));
            // Each pair is a page id and the LinkedParameterName of the one control checked on
            // that page. Every page is opened on its own, and every one is expected to show "0".
            foreach (var (id, code) in new[] { ("MotorThermalCurrent", "ITH"), ("Optimisation", "STO"), ("MotorCharacteristics", "NPR"), ("CatchOnFly", "EN51") })
            {
                // Single with the predicate fails the test if no control, or more than one
                // control, on the page is linked to that code.
                SketchviewUserControl shown = AllControls(Open(id)).OfType<SketchviewUserControl>().Single(c => c.LinkedParameterName == code);
                DiagnosticJobTests.Pump(() => "0".Equals(shown.Value));
                Assert.Equal("0", shown.Value);
            }
        }

        /// <summary>
        /// Yields every descendant of parent depth first: each child comes before its own children.
        /// Unlike Controls.Find, which matches by name, this lets callers filter by type with
        /// OfType. The enumeration is lazy, so the tree is walked as the caller consumes it.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Register 13730 is read as the RTHI counter; the value 42 is set before going online so
        /// that it is the one the screen reads.
        /// </summary>
        [Fact]
        public void DriveCounters_AreReadFromTheDriveAndResetThere()
        {
            drive.SetRegister(13730, 42);
            Assert.True(start.GoOnline());
            Control panel = Open("DriveCounters");

            // The answer to GetDriveCountersParamInfo is a dictionary keyed by counter code; the
            // cast throws if the presenter answers with another type.
            Dictionary<string, object> counters = (Dictionary<string, object>)Ask("DriveCounters", new GetInfoRqst("DriveCounters") { InfoId = "GetDriveCountersParamInfo" });
            Assert.Equal("42", Convert.ToString(counters["RTHI"]));

            // A SetInfoRqst naming RTHI asks for that counter's reset, and Ask returns the
            // response's Success. The two register checks that follow show the command written and
            // the drive left in its normal mode.
            Assert.Equal(true, Ask("DriveCounters", new SetInfoRqst("DriveCounters") { InfoId = "RTHI" }));
            Assert.Equal(3, drive.GetRegister(3120));
            Assert.Equal(0x4F4B, drive.GetRegister(1500));   // the reset mode is left again

            // No reset while the motor runs.
            Control reset = panel.Controls.Find("RthiReset", true).Single();
            // The states synchronization may write the drive's own state back meanwhile: the state is set again until the screen follows.
            var motorRunning = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value");
            // The lambda sets MotorRunning to true again on each check and then reports whether
            // the reset button is disabled, so a synchronization that overwrites the state cannot
            // end the wait early.
            DiagnosticJobTests.Pump(() => { motorRunning.ChangeFromString(this, "true"); return !reset.Enabled; });
            Assert.False(reset.Enabled);
        }
    
        /// <summary>
        /// The IsOnline event is sent from another thread, and the text box must still be written
        /// on the test's own thread.
        /// </summary>
        [Fact]
        public void DriveCounters_GoingOnlineOffTheScreensThreadFillsTheCountersOnIt()
        {
            drive.SetRegister(13730, 42);
            Assert.True(start.GoOnline());
            Control panel = Open("DriveCounters");
            TextBox rthi = ((DalvoNo.Services.CommonServiceUC)panel.Controls.Find("commonServiceUCRTHI", true).Single()).txtBoxParamValue;
            // The box is emptied first so that filling it with "42" is a real change and raises
            // TextChanged.
            rthi.Text = "";
            // Managed thread ids start at 1, so 0 marks that no write has happened yet and is what
            // the wait below tests for.
            int writer = 0;
            rthi.TextChanged += (s, e) => writer = Thread.CurrentThread.ManagedThreadId;

            // The presenter is taken from the DriveCounters screen, so the event is pushed in the
            // same way as an external message.
            var presenter = ((DalvoNo.Services.DriveCounters)panel).SketchViewPresenter;
            new Thread(() => presenter.SetMessagesFromExternal(new UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.EventInfo("DriveCounters") { InfoId = "IsOnline", Value = true } })).Start();
            DiagnosticJobTests.Pump(() => writer != 0);

            // Equal ids show that the text was set on the thread running the test, not on the
            // thread that sent the event.
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, writer);
            Assert.Equal("42", rthi.Text);
        }

        [Fact]
        public void FanAutoTest_RunsOnTheDriveAndShowsItsResult()
        {
            drive.SetRegister(13726, 0x05);   // the drive's fan test result: passed running and stopped
            drive.SetRegister(13728, 2);      // diagnostic done
            drive.SetRegister(3263, 1200);
            Assert.True(start.GoOnline());
            FanTestControl panel = (FanTestControl)Open("FanTest");

            // ExecuteAction returns an array whose element at index 1 is the DiagnosticsInfo;
            // index 0 is not checked here.
            object[] result = ((FantestUCPresenter)panel.SketchViewPresenter).ExecuteAction();

            DiagnosticsInfo info = (DiagnosticsInfo)result[1];
            Assert.Equal(DiagnosticTestInfo.TestStatus.Pass, info.FanTestResult);
            // 1200 is the value set in register 3263 above, read back as the first entry of the
            // diagnostic result.
            Assert.Equal(1200u, Convert.ToUInt32(((object[])info.DiagnosticResult)[0]));
            Assert.Equal(5, drive.GetRegister(13702));        // the fan test was launched
            Assert.Equal(0x4F4B, drive.GetRegister(1500));    // and the drive left the test mode
        }
    
        [Fact]
        public void IgbtAutoTests_DriveTheTransistorsAndRunTheMotorTest()
        {
            // The button must be disabled before going online and enabled afterwards.
            IGBTWithoutMotorUC panel = (IGBTWithoutMotorUC)Open("IGBTWithoutMotor");
            Control launch = panel.Controls.Find("btnStart", true).Single();
            Assert.False(launch.Enabled);                      // refused offline; going online enables it
            Assert.True(start.GoOnline());
            DiagnosticJobTests.Pump(() => launch.Enabled);
            Assert.True(launch.Enabled);
            ((CheckBox)panel.Controls.Find("T2Btn", true).Single()).Checked = true;

            // SelectedTransistors reads the check boxes, so the T2 box checked just above
            // determines what register 1521 receives.
            object[] result = ((IgbtWoMotorUCPresenter)panel.SketchViewPresenter).ExecuteAction(new IgbtWoMotorTestsInfo { IgbtToTest = panel.SelectedTransistors(), IsStop = false });
            Assert.Equal(DiagnosticTestInfo.DiagnosticTestState.Ok, ((DiagnosticsInfo)result[1]).State);
            Assert.Equal(19, drive.GetRegister(1521));         // T2 with the even enable bits
            Assert.Equal(0x4F4B, drive.GetRegister(1500));

            // The motor test reads its result from register 13727 once register 13728 reports that
            // the diagnostic is done, so both are set before it runs.
            drive.SetRegister(13727, 7);                       // the drive's IGBT result
            drive.SetRegister(13728, 2);                       // diagnostic done
            IGBTWithMotorUC withMotor = (IGBTWithMotorUC)Open("IGBTWithMotor");
            DiagnosticsInfo info = (DiagnosticsInfo)((IgbtWithMotorUCPresenter)withMotor.SketchViewPresenter).ExecuteAction()[1];
            Assert.Equal(DiagnosticTestInfo.DiagnosticTestState.Ok, info.State);
            Assert.Equal(7, Convert.ToInt32(((object[])info.DiagnosticResult)[0]));
        }

        [Fact]
        public void TorqueSpeedCurve_DrawsTheStaticCurvesReadFromTheDrive()
        {
            // The static curve file holds a single curve with a series "Limit" of two points,
            // [0,10] and [1500,8]; that count of 2 is what the assert checks.
            drive.Files.SetFile("Proc:/Drive/Log/TQvsSpDCurve.json", System.Text.Encoding.ASCII.GetBytes(
                "[{\"XUnit\":\"rpm\",\"YUnit\":\"Nm\",\"id\":\"c\",\"series\":[{\"id\":\"Limit\",\"color\":\"#FF0000\",\"data\":[[0,10],[1500,8]]}]}]"));
            Assert.True(start.GoOnline());
            Control panel = Open("TorqueSpeedCurve");
            Syncfusion.Windows.Forms.Chart.ChartControl chart = AllControls(panel).OfType<CommonDtmPanels.Common.MyChart>().Single().ChartControl;
            // The series appears only after the file has been read, so the test waits for it
            // before counting points.
            DiagnosticJobTests.Pump(() => chart.Series["Limit"] != null);

            Assert.Equal(2, chart.Series["Limit"].Points.Count);

            // Then the drive's dynamic file replaces the series' points (the page polls it every 5 s).
            drive.Files.SetFile("Proc:/Drive/Log/TQvsSPDCurveDyn.json", System.Text.Encoding.ASCII.GetBytes("[{\"id\":\"c\",\"series\":[{\"id\":\"Limit\",\"data\":[[0,9],[750,9],[1500,7]]}]}]"));
            // The dynamic file gives "Limit" three points, so a count of 3 shows that the series'
            // points were replaced rather than added to, which would give 5.
            DiagnosticJobTests.Pump(() => chart.Series["Limit"].Points.Count == 3);
            Assert.Equal(3, chart.Series["Limit"].Points.Count);
        }

        [Fact]
        public void EthernetQos_ShowsTheModelsSettingsAndWritesAnEdit()
        {
            Open("EthernetQOS");
            // GetQOSInfo answers with one GetInfoRsp for each QoS setting, and the model holds
            // seven of them.
            List<GetInfoRsp> info = (List<GetInfoRsp>)Ask("EthernetQOS", new GetInfoRqst("EthernetQOS") { InfoId = "GetQOSInfo" });
            Assert.Equal(7, info.Count);

            // A SetInfoRqst's Value is written into the model attribute named by InfoId, and Ask
            // returns Success.
            Assert.Equal(true, Ask("EthernetQOS", new SetInfoRqst("EthernetQOS") { InfoId = "HighPriority", Value = "40" }));
            Assert.Equal("40", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#QOS|PRM#HighPriority|ATB#Value").AsString());
            // A null value for EnableQOS is refused, so Success is false.
            Assert.Equal(false, Ask("EthernetQOS", new SetInfoRqst("EthernetQOS") { InfoId = "EnableQOS", Value = null }));
        }
    
        [Fact]
        public void EveryApplicationScreenOpensWithItsPresenter()
        {
            // Each screen is removed from the form and closed after the check, so the next one
            // opens on its own.
            foreach (string id in new[] { "MotorThermalCurrent", "Optimisation", "MotorCharacteristics", "MacroConfiguration", "AdvanceSleepChecking", "JockeyPumpPanel", "AntiJamPanel" })
            {
                Control panel = Open(id);
                // GetPanelData is read right after opening, so a screen whose presenter failed to
                // be created leaves Presenter null here.
                Assert.NotNull(start.GuiManager.GetPanelData(id).Presenter);
                form.Controls.Remove(panel);
                start.GuiManager.ClosePanel(id);
            }
            // The pump pages' presenters answer InitData from their parameter groups.
            foreach (string id in new[] { "SleepWakeUpPanel", "PipeFillPanel", "JockeyPumpPanel" })
            {
                // JockeyPumpPanel was closed by the first loop and is opened again here; lblStatus
                // starts with the result of InitData.
                Assert.StartsWith("InitData: True", Open(id).Controls.Find("lblStatus", true).Single().Text);
            }
        }
    
        [Fact]
        public void DiagnosticParameters_WriteTheWarrantyDateToTheDrive()
        {
            drive.SetRegister(3235, 7);
            drive.SetRegister(13767, 65535);
            drive.SetRegister(3243, 560);
            drive.SetRegister(3263, 1200);
            // The warranty date is packed into one register: the day in the low 5 bits, the month
            // from bit 5 and the year from bit 9. So 21 + (1 << 5) + (22 << 9) = 21 + 32 + 11264 =
            // 11317, which the screen shows as "01/21/22".
            drive.SetRegister(13721, 21 + (1 << 5) + (22 << 9));
            Assert.True(start.GoOnline());
            Control panel = Open("DiagnosticParameters");
            // Each group box is named "grp" plus the group name, and its first child is the
            // ListBox whose items are read as strings.
            Func<string, string[]> shown = g => ((ListBox)panel.Controls.Find("grp" + g, true).Single().Controls[0]).Items.Cast<string>().ToArray();
            Assert.Equal(new[] { "7", "0", "0", "0" }, shown("IGBT"));
            // Register 13767 holds 65535, and the expected "-1" is that 16-bit word read as a
            // signed value.
            Assert.Equal("-1", shown("ThermalSensor")[7]);
            Assert.Equal("560", shown("DriveState").Last());
            Assert.Equal(new[] { "1200", "0" }, shown("FanManagement"));
            Assert.Equal(new[] { "01/21/22" }, shown("WarrantyManagement"));
            Assert.True(panel.Controls.Find("btnWriteWarrantyDate", true).Single().Enabled);
            // The DateTime goes as the action's Arguments, with no wrapping array.
            PerformActionRqst write = new PerformActionRqst("DiagnosticParameters") { ActionId = "WriteWarrantyDate", Arguments = new DateTime(2024, 3, 15) };

            Assert.Equal(true, ((PerformActionRspExt)start.GuiManager.TreatRequests("DiagnosticParameters", new UiRequestMessage[] { write })[0]).Result);
            // The same packing gives 15 + (3 << 5) + (24 << 9) = 15 + 96 + 12288 = 12399 for the
            // written date of 15 March 2024.
            Assert.Equal(15 + (3 << 5) + (24 << 9), drive.GetRegister(13721));
            // 20299 is the same value that other tests write as 0x4F4B.
            Assert.Equal(20299, drive.GetRegister(1500));
        }

        [Fact]
        public void MaintenanceReport_ShowsTheModelDataStoresItToTheDriveAndExportsTheRetrievedReport()
        {
            Assert.True(start.GoOnline());
            // The drive reference set here is what the report's inverter type control is expected
            // to show.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").ChangeFromString(this, "DRV-R1");
            // Each pair is a path fragment between "CFG#" and "|ATB#Value", plus the value written
            // to that attribute of the drive's model.
            foreach (string[] v in new[] { new[] { "RAM|PRM#RTH", "3725" }, new[] { "RAM|PRM#FPBT", "77" }, new[] { "RAM|PRM#O1CT", "ADV" }, new[] { "MaintenanceReportCfg|PRM#EndUser", "EU-7" } })
                start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#" + v[0] + "|ATB#Value").ChangeFromString(this, v[1]);
            DalvoNo.Services.DriveReportsControls.MntReportMain main = (DalvoNo.Services.DriveReportsControls.MntReportMain)Open("MntReport");
            Assert.Equal("DRV-R1", Convert.ToString(((SketchviewUserControl)main.Controls.Find("ucInverterType", true).Single()).Value));
            string pdf = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            // File.Delete does nothing when the file is absent; it makes sure any file found later
            // was written by this test.
            File.Delete(pdf);

            // No report on the drive yet: the upload fails, nothing is written.
            Assert.False(Act("MntReport", "RETRIEVE_FROM_DRIVE", new object[] { pdf }));
            Assert.False(File.Exists(pdf));

            Assert.True(Act("MntReport", "STORE_TO_DRIVE", main.GetReportContent()));
            // The stored report is read back from the drive's file as ASCII, with CRLF line ends.
            string csv = System.Text.Encoding.ASCII.GetString(drive.Files.GetFile("User:/Drive/Diag/MaintenanceReport.csv"));
            Assert.Contains("Customer Information\r\n", csv);
            Assert.Contains(",DRV-R1\r\n", csv);
            // RTH's 3725 must appear as ",1:02:05", which is 3725 = 1×3600 + 2×60 + 5.
            Assert.All(new[] { ",1:02:05\r\n", ",77\r\n", ",ADV\r\n", ",EU-7\r\n" }, s => Assert.Contains(s, csv));

            Assert.True(Act("MntReport", "RETRIEVE_FROM_DRIVE", new object[] { pdf }));
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));

            string xls = Path.ChangeExtension(pdf, ".xls");
            Assert.True(Act("MntReport", "STORE_TO_PC", new object[] { main.GetReportContent(), xls }));
            // The workbook is decoded as Latin-1 (code page 28591), which maps every byte to one
            // character, so "EU-7" can be found whatever binary data surrounds it.
            Assert.Contains("EU-7", System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(xls)));
        }

        [Fact]
        public void MaintenanceReport_StoresAnElementWithAnEmptyOptionalValue()
        {
            Assert.True(start.GoOnline());
            var content = ((DalvoNo.Services.DriveReportsControls.MntReportMain)Open("MntReport")).GetReportContent();
            // The element is added to the first group of the report's second section; an empty
            // OptionalValue must still give a line ending at the value.
            content[1].reportGroupsData.Values.First().reportElement.Add(new ReportTypes.ReportElement { Label = "Note", Value = "N1", OptionalValue = "" });
            Assert.True(Act("MntReport", "STORE_TO_DRIVE", content));
            Assert.Contains("\r\nNote,N1\r\n", System.Text.Encoding.ASCII.GetString(drive.Files.GetFile("User:/Drive/Diag/MaintenanceReport.csv")));
        }

        [Fact]
        public void MaintenanceReport_ReportsASaveToPcThatFails()
        {
            var content = ((DalvoNo.Services.DriveReportsControls.MntReportMain)Open("MntReport")).GetReportContent();
            // The random file name is used as a directory that does not exist, so saving into it
            // fails and Success must be false.
            Assert.False(Act("MntReport", "STORE_TO_PC", new object[] { content, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "report.xls") }));
        }

        /// <summary>
        /// Sends one PerformActionRqst and returns the Success of the first answer, which must be a
        /// PerformActionRspExt or the cast throws. It is used where only the outcome matters; tests
        /// that need Result cast the answer themselves.
        /// </summary>
        private bool Act(string panelId, string actionId, object arguments)
        {
            PerformActionRqst request = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments };
            return ((PerformActionRspExt)start.GuiManager.TreatRequests(panelId, new UiRequestMessage[] { request })[0]).Success;
        }

        [Fact]
        public void MotorControl_ShowsItsTwoPagesWithTheModelValues()
        {
            // NCR and CTT are set before opening so that the page starts from these values; CTT
            // "SYN" selects the synchronous motor law.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#NCR|ATB#Value").ChangeFromString(this, "12");
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CTT|ATB#Value").ChangeFromString(this, "SYN");
            Control panel = Open("MotorControl");
            Assert.IsType<DalvoNo.MotorControl.MotorControlHMIPresenter>(start.GuiManager.GetPanelData("MotorControl").HmiPresenter);
            SketchviewUserControl ncr = (SketchviewUserControl)panel.Controls.Find("ncrSketchViewUserControl", true).Single();
            DiagnosticJobTests.Pump(() => Convert.ToString(ncr.Value) == "12");
            Assert.Equal("12", Convert.ToString(ncr.Value));
            Assert.False(panel.Controls.Find("groupBoxAsyncMotor", true).Single().Visible);   // a synchronous motor law hides the asynchronous motor's group

            ((RadioButton)panel.Controls.Find("rdo2", true).Single()).Checked = true;
            Assert.IsType<DalvoNo.MotorControl.MCPanelPage2>(panel.Controls.Find("pnlMotorParams", true).Single().Controls[0]);
        }

        [Fact]
        public void MasterSlaveArchitecture_ShowsItsSettingsAndMonitorsTheDrive()
        {
            // Register 3022 is the one the monitoring copies into the FRY attribute, which is
            // awaited below.
            drive.SetRegister(3022, 42);
            Assert.True(start.GoOnline());
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value").ChangeFromString(this, "33");
            Control panel = Open("MasterSlaveArchitecturePanel");
            Assert.Equal("33", Convert.ToString(((SketchviewUserControl)panel.Controls.Find("txtApplicationStatus", true).Single()).Value));
            Assert.Equal("0", Convert.ToString(((SketchviewUserControl)panel.Controls.Find("txtNoOfDrivesPresent", true).Single()).Value));

            // FRY reaching "42" shows that the monitoring service read the drive, and the next
            // assert checks that the service runs.
            DiagnosticJobTests.Pump(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#Value").AsString() == "42");
            Assert.True(start.Drive.IsServiceRunning("MasterSlaveArchitectureService"));
        }

        [Fact]
        public void ErrorMessageDialog_ShowsTheTextOfTheErrorCode()
        {
            CommonDtmPanels.Dialogs.ErrorMessageDialog dialog = (CommonDtmPanels.Dialogs.ErrorMessageDialog)Open("ErrorMessageDialog");
            // The error code "Error2001" selects the message text, and the third argument is added
            // at the end of it.
            dialog.SetUserData("Error2001", "", "at Upload");

            Assert.StartsWith("The configuration could not be uploaded", dialog.ErrorMessage);
            Assert.EndsWith("at Upload", dialog.ErrorMessage);
        }

        [Fact]
        public void FastIoScanningGrids_ShowTheirColumnsAndReloadTheScannedRows()
        {
            // Both the input grid and the output grid get the same checks.
            foreach (string id in new[] { "ScannerFastInPutGridPanel", "ScannerFastOutPutGridPanel" })
            {
                DataGridView grid = AllControls(Open(id)).OfType<DataGridView>().Single();
                Assert.Equal("Logical address", grid.Columns[3].HeaderText);

                ((EvlaFen.ParameterList.IOScanFlatGridBusinessPresenterBase)start.GuiManager.GetPanelData(id).Presenter).UpdateGridOnProfileChange(new Dictionary<string, CommonDtmShared.Ethernet.RowData>
                {
                    { "2", new CommonDtmShared.Ethernet.RowData { Code = "ETA", LongLabel = "Status word", Address = "3201", Length = "1" } }, { "1", null }, { "3", null }
                });
                DiagnosticJobTests.Pump(() => grid.Rows.Count == 3);
                // The first three cells of row 0 are the index, "-" and "Not used".
                Assert.Equal(new object[] { "1", "-", "Not used" }, new[] { 0, 1, 2 }.Select(i => grid.Rows[0].Cells[i].Value));
                Assert.Equal("ETA", grid.Rows[1].Cells[1].Value);
                Assert.Equal("", grid.Rows[2].Cells[1].Value);

                // Clearing a row from its menu updates the shown grid.
                ((EvlaFen.ParameterList.IOScanFlatGridBusinessPresenterBase)start.GuiManager.GetPanelData(id).Presenter).MenuItemSelectedHandler(new CommonDtmShared.Ethernet.ContextMenuInfo { RowData = new[] { "2", "ETA", "Status word", "3201", "2" }, MenuItem = "Clear" });
                DiagnosticJobTests.Pump(() => "".Equals(grid.Rows[1].Cells[1].Value));
                Assert.Equal("", grid.Rows[1].Cells[1].Value);
            }
        }

        [Fact]
        public void DryRunningPage_CancelsOrAppliesTheGroupsEditsToTheDrive()
        {
            Assert.True(start.GoOnline());
            var dryRunning = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#DRYM|ATB#Value");
            var isEditing = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEditing");
            Control page = Open("DryRunningPanel");
            Button apply = (Button)page.Controls.Find("btnApply", true).Single();
            Control status = page.Controls.Find("lblStatus", true).Single();
            // With nothing edited, Apply writes nothing and reports False.
            apply.PerformClick();
            Assert.Equal("Apply: False", status.Text);     // nothing edited, nothing written

            // The model value is changed directly, and Cancel must bring it back to "0".
            dryRunning.ChangeFromString(this, "2");
            ((Button)page.Controls.Find("btnCancel", true).Single()).PerformClick();
            Assert.Equal("0", dryRunning.AsString());

            // A control's edit-mode write is recorded and raises the editing state the page's Apply asks for.
            var presenter = (CommonDtmPresenter.Common.SketchViewCommonBusinessPresenter)start.GuiManager.GetPanelData("DryRunningPanel").Presenter;
            // The edit-mode write records DRYM = 3 and must raise IsEditing, which Apply needs
            // before it writes.
            presenter.WriteEditModeValue(new CommonDtmShared.Common.SketchviewControlInfo { ParameterCode = "DRYM", Value = "3" }, false, true);
            Assert.True(isEditing.AsBoolean());
            apply.PerformClick();
            Assert.Equal("Apply: True", status.Text);
            // Apply sends the recorded 3 to register 19100 and then clears IsEditing.
            Assert.Equal(3, drive.GetRegister(19100));
            Assert.False(isEditing.AsBoolean());
        }

        [Fact]
        public void NoFlowPage_KeepsAnEditTheDriveRefusedUntilCancelled()
        {
            Assert.True(start.GoOnline());     // the drive has no register 19101 (NFDM): it refuses the write
            var noFlow = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#NFDM|ATB#Value");
            Control page = Open("NoFlowPanel");
            ((CommonDtmPresenter.Common.SketchViewCommonBusinessPresenter)start.GuiManager.GetPanelData("NoFlowPanel").Presenter).WriteEditModeValue(new CommonDtmShared.Common.SketchviewControlInfo { ParameterCode = "NFDM", Value = "3" }, false, true);
            ((Button)page.Controls.Find("btnApply", true).Single()).PerformClick();
            Assert.Equal("Apply: False", page.Controls.Find("lblStatus", true).Single().Text);
            ((Button)page.Controls.Find("btnCancel", true).Single()).PerformClick();
            // After Cancel, the model is back to its original "0".
            Assert.Equal("0", noFlow.AsString());
        }

        [Fact]
        public void JockeySleepAndPipeFillPages_ApplyTheirEditsToTheDrive()
        {
            // The three registers are zeroed first, so the 3 asserted below can only come from
            // Apply.
            foreach (ushort address in new ushort[] { 19102, 19103, 19104 })
            {
                drive.SetRegister(address, 0);
            }
            Assert.True(start.GoOnline());
            // Each tuple holds a page id, the parameter code to edit and the register Apply must
            // write; the address is an int there, so it is cast to ushort for GetRegister.
            foreach (var (id, code, address) in new[] { ("JockeyPumpPanel", "JPF", 19102), ("SleepWakeUpPanel", "SLPM", 19103), ("PipeFillPanel", "PFM", 19104) })
            {
                Control page = Open(id);
                ((CommonDtmPresenter.Common.SketchViewCommonBusinessPresenter)start.GuiManager.GetPanelData(id).Presenter).WriteEditModeValue(new CommonDtmShared.Common.SketchviewControlInfo { ParameterCode = code, Value = "3" }, false, true);
                ((Button)page.Controls.Find("btnApply", true).Single()).PerformClick();
                Assert.Equal("Apply: True", page.Controls.Find("lblStatus", true).Single().Text);
                Assert.Equal(3, drive.GetRegister((ushort)address));
            }
        }

        [Fact]
        public void SupplyThyristorAndSupplyControlAutoTests_RunOnTheDriveAndShowTheirResults()
        {
            drive.SetRegister(13725, 1);       // the 24 V supply fault bit
            drive.SetRegister(13742, 240);
            drive.SetRegister(13746, 50);
            drive.SetRegister(13729, 0x04);    // thyristor 2 failed
            drive.SetRegister(13724, 0x04);    // the 13 V supply failed
            drive.SetRegister(13743, 240);
            drive.SetRegister(13728, 2);       // diagnostic done
            Assert.True(start.GoOnline());
            // The expected result texts are built from these two statuses through interpolation.
            DiagnosticTestInfo.TestStatus ok = DiagnosticTestInfo.TestStatus.Ok, nok = DiagnosticTestInfo.TestStatus.Nok;
            // Each tuple holds a page, the command its test must write to register 13702, and the
            // end of the text lblResult must show. The readings 5 and 24 match the registers set
            // to 50 and 240, read in tenths.
            foreach (var (id, command, shown) in new[] {
                ("SupplyTest", 4, $"Status24VPower: {nok}, Status24VCustPower: {ok}, readings: 5 / 24"),
                ("ThyristorTest", 7, $"TestResult: {ok}, Thyristor1: {ok}, Thyristor2: {nok}, Thyristor3: {ok}"),
                ("SupplyControlTest", 1, $"Status24V: {ok}, Status13V: {nok}, Status5V: {ok}, Value24V: 24") })
            {
                Control page = Open(id);
                // Only the thyristor page refuses the test in this state.
                Assert.Contains("Test allowed: " + (id != "ThyristorTest"), page.Controls.Find("lblResult", true).Single().Text);
                ((Button)page.Controls.Find("btnTest", true).Single()).PerformClick();
                Assert.Equal(command, drive.GetRegister(13702));
                Assert.Equal(0x4F4B, drive.GetRegister(1500));
                Assert.EndsWith(shown, page.Controls.Find("lblResult", true).Single().Text);
            }
        }

        [Fact]
        public void SupplyAutoTest_EndsWhenTheDriveTimesOutWhilePolling()
        {
            drive.SetRegister(13702, 0);
            drive.SetRegister(13728, 0);       // diagnostic not done
            Assert.True(start.GoOnline());
            Open("SupplyTest");
            UiResponseMessage answer = null;
            // The action keeps polling the drive, so it runs on a background thread while the test
            // watches for the launch; a background thread that never ends does not keep the test
            // process alive.
            Thread run = new Thread(() => answer = start.GuiManager.TreatRequests("SupplyTest", new[] { new PerformActionRqst("SupplyTest") })[0]) { IsBackground = true };
            run.Start();
            // The timeout is raised only after command 4 is seen, so the polling has already
            // started when the link fails.
            DiagnosticJobTests.Pump(() => drive.GetRegister(13702) == 4);   // the test is launched, then the link times out
            start.SystemDevice.ProtocolsManager.SetTimeoutFlag(true);

            // Join waits up to 20 s; a false result means the polling did not stop after the
            // timeout.
            Assert.True(run.Join(20000));                                   // the 10 s wait ends the polling
            // A test ended by the timeout reports Nok rather than throwing or hanging.
            Assert.Equal(DiagnosticTestInfo.DiagnosticTestState.Nok, ((DiagnosticsInfo)((PerformActionRspExt)answer).Result).State);
        }

        [Fact]
        public void DistributionLogging_ShowsTheDrivesLogWithItsColumns()
        {
            // The log is a semicolon-separated file with start and stop dates, a Label row of
            // column names (SPD, XXX and two empty ones) and one data row.
            drive.Files.SetFile("User:/Drive/Log/Distribution.csv", System.Text.Encoding.ASCII.GetBytes("Start Date;01/02/2024\nStop Date;03/02/2024\nLabel;SPD;XXX;;\nRange 1;10;20;30;40"));
            drive.SetRegister(19110, 7);
            Assert.True(start.GoOnline());
            Control page = Open("DistributionLogging");
            ((Button)page.Controls.Find("btnLoad", true).Single()).PerformClick();

            // The two dates are shown joined by " - ".
            Assert.Equal("01/02/2024 - 03/02/2024", page.Controls.Find("lblDates", true).Single().Text);
            DataTable table = (DataTable)AllControls(page).OfType<DataGridView>().Single().DataSource;
            Assert.Equal(new object[] { "Range 1", "10", "20", "30", "40" }, table.Rows[1].ItemArray);
            // Columns 2 to 4 are hidden: those are the positions of XXX and of the two empty names
            // in the Label row.
            Assert.Equal(new[] { 2, 3, 4 }, table.Columns.Cast<DataColumn>().Where(c => c.ColumnMapping == MappingType.Hidden).Select(c => c.Ordinal));
            // LDD1 is expected to take the 7 set in register 19110.
            Assert.Equal("7", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#LDD1|ATB#Value").AsString());
        }

        [Fact]
        public void DistributionLogging_PresenterReportsItsInitialization()
        {
            start.GuiManager.OpenPanel("DistributionLogging");
            var presenter = start.GuiManager.GetPanelData("DistributionLogging").Presenter;
            // The presenter is released first, so InitializePresenter must work again on a
            // released presenter.
            presenter.ReleasePresenter();

            Assert.True(presenter.InitializePresenter("DistributionLogging"));
            start.GuiManager.ClosePanel("DistributionLogging");
        }

        [Fact]
        public void DistributionLogging_ImportOfAnEmptyLogSavesNoFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // The file dialog's answer is replaced so that it selects the temporary file and
            // returns 1 with the settings.
            FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = file; return new object[] { 1, settings }; };
            // An empty file stands for a log with nothing in it.
            drive.Files.SetFile("User:/Drive/Log/Distribution.csv", new byte[0]);
            Assert.True(start.GoOnline());
            Control page = Open("DistributionLogging");
            ((Button)page.Controls.Find("btnImport", true).Single()).PerformClick();

            Assert.Equal("No log read from the drive", page.Controls.Find("lblDates", true).Single().Text);
            // With nothing read, the import must not create the selected file.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void FdrPush_CommandsTheDriveAndShowsItsEnd()
        {
            drive.SetRegister(64433, 2);       // FDR status: done
            Assert.True(start.GoOnline());
            Control page = Open("FdrSettings");
            Control status = page.Controls.Find("lblStatus", true).Single();
            // The status text has nothing after the label before any action.
            Assert.Equal("Ethernet option card: ", status.Text);
            ((Button)page.Controls.Find("btnPush", true).Single()).PerformClick();

            // Push reports its own result at once and writes 1 into FDRC.
            Assert.Equal("FdrPush: True", status.Text);
            Assert.Equal("1", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FDRC|ATB#Value").AsString());
            DiagnosticJobTests.Pump(() => status.Text.StartsWith("FDR done"));
            DiagnosticJobTests.Pump(() => status.Text.StartsWith("FDR done"));
            Assert.StartsWith("FDR done: True", status.Text);
            // Changing the drive's firmware version must disable Push, and Restore with it.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version").ChangeFromString(this, "V1.1IEXX");
            DiagnosticJobTests.Pump(() => !page.Controls.Find("btnPush", true).Single().Enabled);
            Assert.False(page.Controls.Find("btnRestore", true).Single().Enabled);   // the presenter's PushRestoreAlwaysEnabled event

            // The embedded Ethernet page reports False on the same label.
            Assert.Equal("Ethernet option card: False", Open("GenericEmbeddedEthernet").Controls.Find("lblStatus", true).Single().Text);
        }

        [Fact]
        public void DriveIdentificationChange_WritesTheNewReferenceToTheDriveAndTheTopology()
        {
            Assert.True(start.GoOnline());
            const string reference = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";
            start.SystemDevice.ParametersManager.GetAttribute(reference).ChangeFromString(this, "DRV-R1");
            DalvoNo.Services.DriveIdentificationChange page = (DalvoNo.Services.DriveIdentificationChange)Open("DriveIdentificationChange");
            Control shown = page.Controls.Find("lblCurrentReference", true).Single();
            Assert.Equal("DRV-R1", shown.Text);
            // The list comes from data/TopologyFiles/ReferenceFilterConfigurationIden.
            ComboBox list = (ComboBox)page.Controls.Find("cmbNewReference", true).Single();
            Assert.Equal(new[] { "DRIVE-A", "DRIVE-B", "DRIVE-C" }, list.Items.Cast<string>());
            // Index 1 selects "DRIVE-B".
            list.SelectedIndex = 1;

            // The presenter's ExecuteAction takes the new reference and returns an array whose
            // first element is the outcome.
            object[] result = ((DalvoNo.Services.DriveIdentificationChangePresenter)page.SketchViewPresenter).ExecuteAction((string)list.SelectedItem);
            Assert.Equal(true, result[0]);
            // The new reference is written across registers 3331 to 3333, and 1500 goes back to
            // 0x4F4B afterwards.
            Assert.Equal(new[] { 0x5645, 0x2D42, 0 }, new ushort[] { 3331, 3332, 3333 }.Select(drive.GetRegister));
            Assert.Equal(0x4F4B, drive.GetRegister(1500));
            // The topology attribute is also updated, and the label follows it asynchronously.
            Assert.Equal("DRIVE-B", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").AsString());
            DiagnosticJobTests.Pump(() => shown.Text == "DRIVE-B");
            Assert.Equal("DRIVE-B", shown.Text);
        }

        [Fact]
        public void PumpSettingsAndPumpApplications_OpenTheirPagesInTheFunctionsTree()
        {
            // The functions tree lives in the device view, so the view is added to the form, its
            // functions tab is activated and the form is shown before the tree is used.
            form.Controls.Add(start.DeviceView);
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "FunctionsTabPage");
            form.Show();
            DiagnosticJobTests.Pump(() => true);
            var screen = (CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel)start.GuiManager.GetPanelData("DeviceView.TabsPanel.DeviceFunctionsPanel").Panel;
            screen.SelectNodeByPath("PumpSettings");
            // CurrentSelectedPanel is read again on each pass, so the second button is found on
            // the panel the first click left selected.
            foreach (string action in new[] { "LoadPumpApplicationsPanel", "LoadBoosterControlPanel" })
            {
                ((Button)((Control)screen.CurrentSelectedPanel).Controls.Find("btn" + action, true).Single()).PerformClick();
            }
            // The last click must leave the booster control node selected, with its presenter
            // created.
            Assert.Equal("Booster control", screen.CurrentSelectedNode.Text);
            Assert.IsType<EvlaFen.BoosterControlBusinessPresenter>(start.GuiManager.GetPanelData("BoosterControlPanel").Presenter);
        }

        [Fact]
        public void BrakingSequence_ShowsTheBitsOnItsPagesAndTellsWhenTheHoistingWizardIsActive()
        {
            // BRH5 is shown on the page that rdo2 selects, so that page is chosen before the
            // control is looked up.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#BRH5|ATB#Value").ChangeFromString(this, "true");
            var main = (DalvoNo.BreakingSequence.BrakeingSequenceMainPanel)Open("BrakingSequence");
            ((RadioButton)main.Controls.Find("rdo2", true).Single()).Checked = true;
            SketchviewUserControl brh5 = (SketchviewUserControl)main.Controls.Find("BRH5SketchviewUserControl", true).Single();
            DiagnosticJobTests.Pump(() => Convert.ToString(brh5.Value) == "True");
            Assert.Equal("True", Convert.ToString(brh5.Value));

            var presenter = (DalvoNo.BreakingSequence.BrakeingSequencePresenter)main.SketchViewPresenter;
            // Advanced settings show only while the environment's ActiveNode is the hoisting
            // wizard node.
            Assert.False(presenter.IsAdvancedSettingsDisplayed());
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveNode").ChangeFromString(this, "FunctionsDataSources.TVFunctions.HoistingWizard");
            Assert.True(presenter.IsAdvancedSettingsDisplayed());
        }

        [Fact]
        public void HoistingSummary_ListsTheChangedHoistingParametersAndFollowsTheirValues()
        {
            var brh2 = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#BRH2|ATB#Value");
            ((IExtendedAttribute)brh2).GetProperty("ModifiedFS").ChangeFrom(this, true);
            DataTable table = (DataTable)AllControls(Open("HoistingSummary")).OfType<DataGridView>().Single().DataSource;
            // The only row holds BRH2, an empty second column, "False" as the current value and an
            // empty last column.
            Assert.Equal(new object[] { "BRH2", "", "False", "" }, table.Rows.Cast<DataRow>().Single().ItemArray);

            brh2.ChangeFromString(this, "true");
            // After the model change, the summary's CurrentValue cell follows to "True".
            DiagnosticJobTests.Pump(() => "True".Equals(table.Rows[0]["CurrentValue"]));
            Assert.Equal("True", table.Rows[0]["CurrentValue"]);
        }

        [Fact]
        public void DriveScriptGenerator_ExportsTheParametersAndShowsTheOptionForAnAdvancedCard()
        {
            Control page = Open("DriveScriptGenerator");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            page.Controls.Find("txtPath", true).Single().Text = file;
            ((Button)page.Controls.Find("btnExport", true).Single()).PerformClick();
            // The exported file has one CODE=value line per parameter, and CLO is 100 in the
            // model.
            Assert.Contains("CLO=100", File.ReadAllLines(file));

            Control option = page.Controls.Find("chkOption", true).Single();
            // The option stays hidden until O1CT is "ADV".
            Assert.False(option.Visible);
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value").ChangeFromString(this, "ADV");
            DiagnosticJobTests.Pump(() => option.Visible);
            Assert.True(option.Visible);
        }

        [Fact]
        public void MonitoringGrid_ShowsTheTreesGroupWithTheValuesTheMonitoringReads()
        {
            // Register 12004 is read as SPD, which is the first row of the monitoring grid.
            drive.SetRegister(12004, 1234);
            Assert.True(start.GoOnline());
            form.Controls.Add(start.DeviceView);
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "MonitoringTabPage");
            form.Show();
            var screen = (CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel)start.GuiManager.GetPanelData("MonitoringTabPage").Panel;
            screen.SelectNodeByPath("MonitoringGrid");
            // The grid is taken from the panel that selecting "MonitoringGrid" makes current.
            DataGridView grid = AllControls((Control)screen.CurrentSelectedPanel).OfType<DataGridView>().Single();
            Func<DataRow> spd = () => ((DataTable)grid.DataSource).Rows[0];
            Assert.Equal("SPD", spd()["Code"]);

            // Online with the monitoring tab shown, the grid's presenter starts the monitoring; each reading reloads the grid.
            DiagnosticJobTests.Pump(() => "1234".Equals(spd()["CurrentValue"]));
            Assert.Equal("1234", spd()["CurrentValue"]);
            Assert.True(start.Drive.IsServiceRunning("MonitorParametersService"));
        }

        [Fact]
        public void ApmSummary_WarnsOfTheFirmwareUpdateWhenTheLockedApmTabIsShownOnline()
        {
            string opened = null;
            // The dialog hook records which complex dialog was opened and answers 1.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { opened = id; return new object[] { 1 }; };
            var environment = start.SystemDevice.ExtraDataParametersManager;
            environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#APMLockEnabled").ChangeFrom(this, true);
            Open("APMSummary");
            Assert.True(start.GoOnline());
            // The firmware changes while the APM tab is not active, so no dialog opens.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version").ChangeFromString(this, "V2.1IE01");
            Assert.Null(opened);

            // Making ApmSeTab the active tab, with the lock enabled and the drive online, opens
            // the information dialog.
            environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab").ChangeFromString(this, "ApmSeTab");
            Assert.Equal("InformationDialog", opened);
        }
    }
}
