/*
 * Checks the safety board that the start loads under the drive, through its panels, its device
 * services and the drive's safety configuration and custom files. Each test builds a fresh
 * simulated drive and a start connected to its port. Dispose clears the static dialog handlers the
 * test may have set, then stops the start and the drive in that order. Tests change the board's
 * password attributes, its safety and CRC parameters or the drive's status object 9221, then open
 * panels or send UI requests by panel id. They check the enabled buttons, the shown values, the
 * files written and the services executed. Helpers find controls, reach board parameters and send
 * numeric edits to the SS1 page.
 */
using System;
using System.IO;
using System.Linq;
using CommonDtmShared.SafetyModule;
using CommonSafetyPanel;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using DriveSimulator;
using CommonDtmShared.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using RENLAVO.SysDev.Architecture;
using KernelInterfaces.Techno;
using FortisDtmKernelPresenters;
using Xunit;

namespace Tests.Safety
{
    /// <summary>The safety board DEV#Drive$DEV#OB3 the start loads (topology OB3 card type 136): its screens, services and safety file.</summary>
    [Collection("Start")]
    public class SafetyJobTests : IDisposable
    {
        /// <summary>
        /// A simulated drive loaded from the data folder; tests set its files and object 9221 and
        /// read the files and services it received.
        /// </summary>
        private readonly SimulatedDrive drive;
        /// <summary>
        /// The start under test, connected to the simulated drive's port.
        /// </summary>
        private readonly FortisDtmStart start;

        /// <summary>
        /// Built once per test, so every test starts with an untouched drive and model.
        /// </summary>
        public SafetyJobTests()
        {
            // The data root is located the same way as in the start tests, so the drive
            // description is found from either suite.
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        /// <summary>
        /// The dialog handlers are static, so they are cleared here to keep one test's answers from
        /// reaching the next; the start is disposed before its drive stops.
        /// </summary>
        public void Dispose()
        {
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = null;
            DD.FM.Architecture.FunctionsManagerBrick.MessageDialogAnswer = null;
            start.Dispose();
            drive.Stop();
        }

        [Fact]
        public void SafetyTabOpensWithItsPagesAndTheButtonsItsStatesAllowOfflineAndOnline()
        {
            // A shown SS1 parameter carrying a warning marks its page.
            var sc31 = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")
                .GetModel("DeviceParameters").GetConfiguration("SafetyParameters").GetParameter("SC31");
            // The warning is set before the panel opens, so the page buttons are built with it.
            sc31.SetAttributeValue("WarningMessage", "5");
            var tab = (BaseSafetyPanel)start.GuiManager.OpenPanel("SafetyTab");

            // The selection panel's buttons carry the page panel id in Tag and the page title in
            // Text.
            var pages = Find(tab, "pnlSelectionLayout").Controls.Cast<System.Windows.Forms.Button>().ToList();
            Assert.Equal("Safety settings", Find(tab, "labelHeader").Text);
            Assert.Equal(new[] { "SafetyHome", "Ss1SafetyPanel", "SlsSafetyPanel", "SMSConfiguration", "Input_OutputPanel", "Motor_EncoderPanel" }, pages.Select(b => (string)b.Tag).ToArray());
            Assert.Equal(new[] { "Safety", "SS1" }, pages.Take(2).Select(b => b.Text).ToArray());
            // Only the SS1 page, whose shown parameter carries the warning, gets an image; the SLS
            // page gets none.
            Assert.NotNull(pages[1].Image);
            Assert.Null(pages[2].Image);
            // Offline and without a safety password nothing may be transferred, exported or reported.
            Assert.Equal(new[] { false, false, false }, Buttons(tab));

            // A safety password, the warning cleared and an online drive are all set before the
            // buttons are checked again.
            start.SystemDevice.ParametersManager.GetAttribute(BoardPassword + "DTM_PWD").ChangeFromString(this, "ab12", true);
            sc31.SetAttributeValue("WarningMessage", "0");
            Assert.True(start.GoOnline());
            // The wait is given the transfer button's enabled state as its condition, since the
            // panel updates after going online.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => Buttons(tab)[0]);
            // Online with a password, transfer and report are allowed; export stays off.
            Assert.Equal(new[] { true, false, true }, Buttons(tab));
            start.GuiManager.ClosePanel("SafetyTab");
        }

        [Fact]
        public void TransferFromTheSafetyTabWritesTheSafetyFileAndTheStatusFollows()
        {
            var dialogs = new System.Collections.Generic.List<object[]>();
            // Each dialog is recorded as its id followed by its data, and answered {1}.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(new object[] { id }.Concat(data).ToArray()); return new object[] { 1 }; };
            start.SystemDevice.ParametersManager.GetAttribute(BoardPassword + "DTM_PWD").ChangeFromString(this, "ab12", true);
            Assert.True(start.GoOnline());
            // The board reports the configuration configured with a CRC1 and no CRC2 yet: the CRC1 is to be keyed in.
            drive.SetObject(9221, new byte[] { 3, 1, 0, 0, 0x34, 0x12, 0, 0, 0, 0 });
            // The tab is hosted in a shown form so the transfer button can be clicked.
            using (var form = new System.Windows.Forms.Form())
            {
                var tab = (BaseSafetyPanel)start.GuiManager.OpenPanel("SafetyTab");
                form.Controls.Add(tab);
                form.Show();
                ((System.Windows.Forms.Button)Find(tab, "buttonTransfer")).PerformClick();

                // The file the drive received is the same as the drive model's stored
                // configuration Data, which is base64.
                byte[] sent = drive.Files.GetFile("Proc:/Mod/Conf/C/SFTY/SftyConfig.cfg");
                Assert.Equal(Convert.ToBase64String(sent), start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel")
                    .GetModel("DeviceParameters").GetConfiguration("Files").GetParameter("CfgSafetyConfigurationVar").GetAttribute("Data").AsString());
                // One dialog is raised, the transfer-failure dialog, and its first data item is
                // "Transfer Completed".
                Assert.Equal(new object[] { "SafetyTransferFailureDialog", "Transfer Completed" }, dialogs.Single().Take(2).ToArray());
                var states = ((BaseSafetyPanelHmiPresenter)tab.GetHMIPresenter("SafetyTab")).UserActionStates;
                // After the transfer, the status that the board reports asks for the CRC1 to be
                // keyed in.
                Assert.Equal((int)SafetyModuleUtilityClass.ConfStatus.KeyInRequired, states.ConfStatus);
                // The CRC1 comes from object bytes 4 and 5, low byte first: 0x34 and 0x12 give
                // 0x1234, which is 4660.
                Assert.Equal("4660", start.GuiManager.TreatRequests("SafetyTab", new UiRequestMessage[] { new GetInfoRqst("SafetyTab") { InfoId = "GetCRC1Value" } }).Cast<GetInfoRsp>().Single().Value);
                start.GuiManager.ClosePanel("SafetyTab");
            }
        }

        [Fact]
        public void ExportFromTheSafetyTabWritesTheSafetyFileWithItsCrcs()
        {
            Assert.True(start.GoOnline());
            // The drive's model, where the safety configuration file is encoded and exported.
            IModel driveModel = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
            // Both passwords get the same value; export needs them to agree.
            foreach (string password in new[] { "DTM_PWD", "DTM_DRV_PWD" })
            {
                start.SystemDevice.ParametersManager.GetAttribute(BoardPassword + password).ChangeFromString(this, "ab12", true);
            }
            // The encoded configuration's CRC1, with a CRC2 the drive validated: the drive holds both.
            driveModel.GetFileContent("CfgSafetyConfigurationVar", "V1");
            // CRC1 is whatever the encoding just computed, so the test does not fix its value.
            ushort crc1 = ushort.Parse(CrcParameter("CRC1").AsString());
            CrcParameter("CRC2").ChangeFromString(this, "22136", true);
            // The encoded file is brought up to date with the validity and both CRCs.
            driveModel.GetFileContent("CfgSafetyConfigurationVar", "V1", "UpdateValidityAndCRCs", crc1, (ushort)22136);
            // The status object reports configured (3), with CRC2 22136 (0x5678) in bytes 2 and 3
            // and CRC1 in bytes 4 and 5, each low byte first, so the drive holds the same CRCs as
            // the project.
            drive.SetObject(9221, new byte[] { 3, 1, 0x78, 0x56, (byte)crc1, (byte)(crc1 >> 8), 0, 0, 0, 0 });
            var tab = (BaseSafetyPanel)start.GuiManager.OpenPanel("SafetyTab");
            // With passwords agreeing and matching CRCs, export is enabled.
            Assert.True(Find(tab, "buttonExport").Enabled);
            // A random name in the temp folder keeps runs from clashing; the file is deleted after
            // reading.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".umc");

            // The export action is given the target path as its argument.
            var export = (PerformActionRspExt)start.GuiManager.TreatRequests("SafetyTab", new UiRequestMessage[] { new PerformActionRqst("SafetyTab", "ExportSafetyFunction") { Arguments = file } })[0];

            Assert.Equal(true, export.Result);
            byte[] written = File.ReadAllBytes(file);
            File.Delete(file);
            // The CRCs are read big-endian from the end of the file: CRC1 from the two bytes
            // starting 8 from the end, CRC2 from the two starting 6 from the end.
            Assert.Equal(new[] { crc1, 22136 }, new[] { 8, 6 }.Select(back => written[written.Length - back] << 8 | written[written.Length - back + 1]).ToArray());
            start.GuiManager.ClosePanel("SafetyTab");
        }

        [Fact]
        public void ReportFromTheSafetyTabWritesThePdfOfTheConfiguredPages()
        {
            // The report is asked of the open tab without showing it in a form.
            start.GuiManager.OpenPanel("SafetyTab");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            // The request list holds the target path, a 40 by 40 bitmap and the titles of the
            // pages to include, in that order.
            var request = new System.Collections.Generic.List<object> { file, new System.Drawing.Bitmap(40, 40), new System.Collections.Generic.List<string> { "Safety", "SS1" } };

            var report = (PerformActionRspExt)start.GuiManager.TreatRequests("SafetyTab", new UiRequestMessage[] { new PerformActionRqst("SafetyTab", "GenerateSafetyReport") { Arguments = request } })[0];

            Assert.Equal(true, report.Result);
            // The PDF is opened read-only and disposed before the file is deleted.
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.ReadOnly))
            {
                // Each requested page becomes one outline entry, in request order.
                Assert.Equal(new[] { "Safety", "SS1" }, pdf.Outlines.Select(outline => outline.Title).ToArray());
            }
            File.Delete(file);
            start.GuiManager.ClosePanel("SafetyTab");
        }

        [Fact]
        public void SafetyDisplayShowsTheAssignmentsOfTheSafetyFileInTheDrive()
        {
            // Item block at 16: size, count, then id, type, size, value: SC27 = SI2, SQ1 = STO.
            byte[] items = { 2, 0, 27, 0, 2, 1, 2, 0, 70, 0, 2, 1, 1, 0 };
            // The file is 18 + 14 = 32 bytes; byte 16 holds the block size 14 and byte 17 stays 0,
            // so the item bytes begin at 18.
            byte[] file = new byte[18 + items.Length];
            file[16] = (byte)items.Length;
            items.CopyTo(file, 18);
            // The file is in the drive before going online, so the update can read it.
            drive.Files.SetFile("Proc:/Mod/Conf/C/SFTY/SftyConfig.cfg", file);
            Assert.True(start.GoOnline());
            var panel = (CommonSafetyPanel.Display.SafetyDisplayDSMPanel)start.GuiManager.OpenPanel("SafetyDisplayTab");
            // Finds the single assignment control with the given name anywhere under the panel and
            // returns its shown description.
            Func<string, string> shown = name => All(panel).OfType<CommonSafetyControls.SafetyAssignmentControl>().Single(c => c.Name == name).AssignmentDescription;
            // Before the update, SI2 shows "0".
            Assert.Equal("0", shown("SI2AssignmentControl"));

            DeviceBrick board = start.Kernel.ElementsProvider.GetElement<DeviceBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.DD.Device");
            // The board's display update service reads the file from the drive and returns true.
            Assert.Equal(true, board.ExecuteSynchronousDeviceService("SafetyDisplayUpdateServiceLauncher")[0]);

            // SI1 has no item in the file and stays "0".
            Assert.Equal(new[] { "0", "SC27", "STO" }, new[] { "SI1AssignmentControl", "SI2AssignmentControl", "sq1AssignmentControl" }.Select(shown).ToArray());
            start.GuiManager.ClosePanel("SafetyDisplayTab");

            // The ISM display shows the same decoded assignments: SQ1 is STO and SQ3, with no
            // item, is "0".
            var ism = (CommonSafetyPanel.Display.SafetyDisplayISMPanel)start.GuiManager.OpenPanel("SafetyDisplayISMPanel");
            var outputs = All(ism).OfType<CommonSafetyPanel.Display.ISM.ISM_SafetyOutputs>().Single();
            Assert.Equal(new[] { "STO", "0" }, new[] { outputs.SQ1Assignment, outputs.SQ3Assignment });
            start.GuiManager.ClosePanel("SafetyDisplayISMPanel");
        }

        [Fact]
        public void SafetyDisplayDecodesTheAssignmentsOfTheSafetyFileAndKeepsThemForAShortFile()
        {
            // The board's own model, whose SIOParams configuration takes the decoded assignments.
            IModel board = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
            Func<string, string> sio = id => board.GetConfiguration("SIOParams").GetParameter(id).GetAttribute("Value").AsString();
            // SI1 starts as SC27, so the decode has to clear it.
            board.GetConfiguration("SIOParams").GetParameter("SI1").SetAttributeValue("Value", "SC27");
            // Item block at 16: size, count, then id, type, size, value: an unknown id 99, SC27 = SI2, SQ1 = STO.
            byte[] items = { 3, 0, 99, 0, 2, 1, 5, 0, 27, 0, 2, 1, 2, 0, 70, 0, 2, 1, 1, 0 };
            // 18 + 20 = 38 bytes, with the block size 20 at byte 16.
            byte[] file = new byte[18 + items.Length];
            file[16] = (byte)items.Length;
            items.CopyTo(file, 18);

            // Setting the file decodes it into SIOParams; the unknown id 99 is passed over.
            Assert.True(board.SetFileContent("CfgSafetyConfigurationVar", "V1", file, "", ""));
            // SI1, absent from the file, is reset to "0".
            Assert.Equal(new[] { "0", "SC27", "STO" }, new[] { "SI1", "SI2", "SQ1" }.Select(sio).ToArray());
            // The raw file is kept as the drive model's base64 Data.
            Assert.Equal(Convert.ToBase64String(file), board.GetConfiguration("Files").GetParameter("CfgSafetyConfigurationVar").GetAttribute("Data").AsString());

            // A size of 200 declares far more bytes than the file holds.
            file[16] = 200;
            board.SetFileContent("CfgSafetyConfigurationVar", "V1", file, "", "");
            // A file that is too short leaves the assignments decoded before; SI2 keeps SC27.
            Assert.Equal("SC27", sio("SI2"));
        }

        [Theory]
        [InlineData("SlsSafetyPanel", "SC39")]
        [InlineData("SMSConfiguration", "SC57")]
        [InlineData("Input_OutputPanel", "SC08")]
        [InlineData("Motor_EncoderPanel", "SC01")]
        public void SettingsPageOpensWithTheValuesOfTheSafetyModel(string page, string code)
        {
            // The value is set in the safety model before the page opens, so the control shows it
            // from the start.
            Safety(code).ChangeFromString(this, "12", true);
            var panel = (System.Windows.Forms.Control)start.GuiManager.OpenPanel(page);
            // Exactly one value control on the page is linked to the code.
            var control = All(panel).OfType<CommonDtmPanels.Common.SketchviewUserControl>().Single(c => c.LinkedParameterName == code);
            Assert.Equal("12", Convert.ToString(control.Value));
            start.GuiManager.ClosePanel(page);
        }

        [Theory]
        [InlineData("SMSConfiguration", "SC56")]
        [InlineData("SlsSafetyPanel", "SC39")]
        [InlineData("Ss1SafetyPanel", "SC36")]
        public void SettingsPageWithADiagramBuildsWhenItsWindowAlreadyExists(string page, string code)
        {
            // The value 1 is set before the page builds its diagram.
            Safety(code).ChangeFromString(this, "1", true);
            var failures = new System.Collections.Generic.List<Exception>();
            // Exceptions raised on the UI thread while the page builds are collected instead of
            // being lost.
            System.Threading.ThreadExceptionEventHandler failed = (sender, e) => failures.Add(e.Exception);
            System.Windows.Forms.Application.ThreadException += failed;
            // Forces each new panel's control to be created as soon as it exists, so the page
            // builds after its window is already there.
            start.GuiManager.PanelCreated += (sender, e) => ((System.Windows.Forms.Control)e.Value).CreateControl();
            try
            {
                Assert.NotNull(start.GuiManager.OpenPanel(page));
            }
            finally
            {
                // The handler is removed in finally so a failed open does not leave it attached.
                System.Windows.Forms.Application.ThreadException -= failed;
            }
            // No UI-thread exception may have been raised during the build.
            Assert.Empty(failures);
            start.GuiManager.ClosePanel(page);
        }

        [Fact]
        public void SafetyPageEditsAValueOnlyWithinItsLimits()
        {
            // The SS1 page must be open, since Write sends its request to that panel.
            start.GuiManager.OpenPanel("Ss1SafetyPanel");
            // 70 lies within SC30's limits and is stored.
            Assert.Equal("70", Write("SC30", "70"));
            // 1001 is refused and the stored value stays 70.
            Assert.Equal("70", Write("SC30", "1001"));
            Assert.Equal("70", Safety("SC30").AsString());
            start.GuiManager.ClosePanel("Ss1SafetyPanel");
        }

        [Fact]
        public void SafetyPageScalesAValueWithOneDecimalPlaceInACommaCulture()
        {
            // The parameter that owns SC30's value attribute.
            var sc30 = (ParametersManager.Valorizations.Parameters.Parameter)Safety("SC30").Parent;
            // One decimal place, written with a comma; in a comma culture this reads as 0.1.
            sc30.AddAttribute(new StringAttribute("ParameterDecimalPlaces", sc30, "0,1"));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is switched for the current thread only and restored in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                start.GuiManager.OpenPanel("Ss1SafetyPanel");
                // "2.5" is read as 2.5 and stored in tenths: 2.5 / 0.1 = 25.
                Assert.Equal("25", Write("SC30", "2.5"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            start.GuiManager.ClosePanel("Ss1SafetyPanel");
        }

        [Fact]
        public void ResetOfChangesRestoresTheFactoryValues()
        {
            // SC30 is moved off its factory value before the reset.
            Safety("SC30").ChangeFromString(this, "70", true);
            start.GuiManager.OpenPanel("SafetyResetParameterChangesDialog");

            // The reset request goes through the dialog panel opened just before.
            SetInfoRsp reset = (SetInfoRsp)start.GuiManager.TreatRequests("SafetyResetParameterChangesDialog",
                new UiRequestMessage[] { new SetInfoRqst("SafetyResetParameterChangesDialog") { InfoId = "ResetSafetyMode" } })[0];

            Assert.True(reset.Success);
            // After the reset, SC30 holds its factory value, 50.
            Assert.Equal("50", Safety("SC30").AsString());
            start.GuiManager.ClosePanel("SafetyResetParameterChangesDialog");
        }

        [Fact]
        public void PasswordServiceStoresTheWordsAndValidationNeedsIt()
        {
            DeviceBrick board = start.Kernel.ElementsProvider.GetElement<DeviceBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.DD.Device");
            // After connecting, the board runs the safety after-synchro service in its V1 form.
            Assert.Equal("ZenbeLio.OB.SafetyServices.Services.SafetyAfterSynchroServiceV1", board.GetService("AfterConnectedMode").GetType().FullName);
            // Without a password the status does not validate.
            Assert.False((bool)board.ExecuteSynchronousDeviceService("ValidateStatusService")[0]);

            // The password service returns true and stores the word in the drive and in the
            // topology.
            Assert.True((bool)board.ExecuteSynchronousDeviceService("SafetyPasswordManagerService", "ab12")[0]);

            IModel drive = board.ParentDevice.ParametersManager.GetModel("DeviceParameters");
            // The first two characters are packed with the second one in the high byte: 98 << 8 |
            // 97 = 25185.
            Assert.Equal(((int)'b' << 8 | 'a').ToString(), drive.GetConfiguration("SafetyPwdConf").GetParameter("SFMPWDA").GetAttribute("Value").AsString());
            Assert.Equal("ab12", start.SystemDevice.ParametersManager.GetAttribute(
                "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_DTM_DRV_PWD").AsString());
            // With the password stored, validation succeeds.
            Assert.True((bool)board.ExecuteSynchronousDeviceService("ValidateStatusService")[0]);

            // A visible section parameter carrying a warning blocks the validation; a hidden one does not.
            var sc30 = board.ParametersManager.GetModel("DeviceParameters").GetConfiguration("SafetyParameters").GetParameter("SC30");
            // A warning on a shown section parameter blocks validation.
            sc30.SetAttributeValue("WarningMessage", "5");
            Assert.False((bool)board.ExecuteSynchronousDeviceService("ValidateStatusService")[0]);
            // Hiding the parameter lifts the block, even though the warning stays.
            sc30.SetAttributeValue("ParameterVisible", "false");
            Assert.True((bool)board.ExecuteSynchronousDeviceService("ValidateStatusService")[0]);
        }

        [Fact]
        public void SafetyPasswordFileCarriesTheDtmPasswordAndOnlyARightSizedFileSetsTheDrivePassword()
        {
            var shown = new System.Collections.Generic.List<string>();
            // Each message box adds its lines to the list and is answered Ok.
            DD.FM.Architecture.FunctionsManagerBrick.MessageDialogAnswer = (msg, texts) => { shown.AddRange(texts); return DD.FM.MsgBt.Ok; };
            IModel driveModel = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
            // Path prefix of the board's password attributes in the topology.
            const string Board = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_";
            start.SystemDevice.ParametersManager.GetAttribute(Board + "DTM_PWD").ChangeFromString(this, "ab12", true);
            IAttribute drivePassword = start.SystemDevice.ParametersManager.GetAttribute(Board + "DTM_DRV_PWD");
            // The drive password starts different, so the test can see whether reading the file
            // changes it.
            drivePassword.ChangeFromString(this, "zz99", true);

            // The encoded custom file carries the DTM password in bytes 22 to 27, padded with NUL
            // to six bytes.
            byte[] file = driveModel.GetFileContent("CfgSafetyCustomVar", "V1");
            Assert.Equal("ab12\0\0", System.Text.Encoding.ASCII.GetString(file, 22, 6));

            // A 50-byte file still returns true, but the drive password stays "zz99" and one
            // message is shown.
            Assert.True(driveModel.SetFileContent("CfgSafetyCustomVar", "V1", file.Take(50).ToArray(), "", ""));
            Assert.Equal("zz99", drivePassword.AsString());
            Assert.Single(shown);

            // The full-sized file sets the drive password to its six bytes, NULs included, and
            // shows no further message.
            Assert.True(driveModel.SetFileContent("CfgSafetyCustomVar", "V1", file, "", ""));
            Assert.Equal("ab12\0\0", drivePassword.AsString());
            Assert.Single(shown);
        }

        [Fact]
        public void TransferUnlocksValidatesAndConfirmsTheSafetyConfiguration()
        {
            start.GuiManager.OpenPanel("SafetyTransferPanel");
            // Sends the download action to the transfer panel and returns its response.
            Func<PerformActionRspExt> download = () => (PerformActionRspExt)start.GuiManager.TreatRequests("SafetyTransferPanel",
                new UiRequestMessage[] { new PerformActionRqst("SafetyTransferPanel", "Download_SafetyConfiguration") })[0];
            // Offline, the download fails before any drive service is executed.
            Assert.Equal(false, download().Result);
            Assert.Empty(drive.ExecutedServices);

            Assert.True(start.GoOnline());
            var done = download();

            // Online, the download succeeds and the drive receives the same file the model stores.
            Assert.Equal(true, done.Result);
            byte[] sent = drive.Files.GetFile("Proc:/Mod/Conf/C/SFTY/SftyConfig.cfg");
            Assert.Equal(Convert.ToBase64String(sent), start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel")
                .GetModel("DeviceParameters").GetConfiguration("Files").GetParameter("CfgSafetyConfigurationVar").GetAttribute("Data").AsString());
            // Of the services with high byte 0x24, the drive ran 0x2401 to 0x2404, in that order.
            Assert.Equal(new[] { 0x2401, 0x2402, 0x2403, 0x2404 }, drive.ExecutedServices.Where(s => s >> 8 == 0x24).ToArray());

            // A board that does not report the configuration as configured (3) within 10 s fails the transfer; it is still validated and confirmed.
            drive.SetObject(9221, new byte[] { 2, 1, 0, 0, 0, 0, 0, 0, 0, 0 });
            // This download waits out the 10 s before failing.
            Assert.Equal(false, download().Result);
            // The last two services executed are still 0x2403 and 0x2404.
            Assert.Equal(new[] { 0x2403, 0x2404 }, drive.ExecutedServices.Skip(drive.ExecutedServices.Count - 2));
            start.GuiManager.ClosePanel("SafetyTransferPanel");
        }

        [Fact]
        public void ExportIsRefusedForAWrongPasswordOrCrcsTheDriveDoesNotHold()
        {
            var warnings = new System.Collections.Generic.List<string>();
            // Each warning dialog's id is recorded and answered {1}.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { warnings.Add(id); return new object[] { 1 }; };
            Assert.True(start.GoOnline());
            IModel driveModel = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
            // The export variant of the configuration file returns a single byte: 1 when it may go
            // ahead, 0 when it is refused.
            Func<byte[]> export = () => driveModel.GetFileContent("CfgSafetyConfigurationVar", "V1", "ExportCFG");
            const string Board = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_";
            start.SystemDevice.ParametersManager.GetAttribute(Board + "DTM_PWD").ChangeFromString(this, "ab12", true);
            start.SystemDevice.ParametersManager.GetAttribute(Board + "DTM_DRV_PWD").ChangeFromString(this, "zz99", true);
            // The project's CRCs are 4660 (0x1234) and 22136 (0x5678).
            CrcParameter("CRC1").ChangeFromString(this, "4660", true);
            CrcParameter("CRC2").ChangeFromString(this, "22136", true);

            // The drive password differs from the DTM password, so export is refused with a
            // store-to-device warning.
            Assert.Equal(new byte[] { 0 }, export());

            // The passwords now agree, but the drive does not report these CRCs yet, so export is
            // refused a second time.
            start.SystemDevice.ParametersManager.GetAttribute(Board + "DTM_DRV_PWD").ChangeFromString(this, "ab12", true);
            Assert.Equal(new byte[] { 0 }, export());
            Assert.Equal(new[] { "SafetyStoreToDeviceWarning", "SafetyStoreToDeviceWarning" }, warnings);

            // The status object now reports configured (3) with CRC2 0x5678 in bytes 2 and 3 and
            // CRC1 0x1234 in bytes 4 and 5, low byte first, matching the project.
            drive.SetObject(9221, new byte[] { 3, 1, 0x78, 0x56, 0x34, 0x12, 0, 0, 0, 0 });
            Assert.Equal(new byte[] { 1 }, export());
            // The accepted export raises no further warning.
            Assert.Equal(2, warnings.Count);
        }

        [Fact]
        public void ValidationThatFailsOnTheWayIsNotReportedAsDone()
        {
            // The validation code dialog fails once the board has validated.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { throw new InvalidOperationException(id); };
            // The board is online and reports configured with a CRC1 and no CRC2, so validation
            // asks for the code.
            Assert.True(start.GoOnline());
            drive.SetObject(9221, new byte[] { 3, 1, 0, 0, 0x34, 0x12, 0, 0, 0, 0 });
            IModel driveModel = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");

            // The dialog's exception makes validation return null instead of a result.
            Assert.Null(driveModel.GetFileContent("CfgSafetyConfigurationVar", "V1", "ValidateContent"));
        }

        /// <summary>
        /// Path prefix of the board's password attributes, shared by several tests.
        /// </summary>
        private const string BoardPassword = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_";

        /// <summary>
        /// The enabled states, in the order transfer, export, report.
        /// </summary>
        private static bool[] Buttons(BaseSafetyPanel tab)
        {
            return new[] { "buttonTransfer", "buttonExport", "btnSafetyReport" }.Select(name => Find(tab, name).Enabled).ToArray();
        }

        /// <summary>
        /// Searches all descendants; Single throws unless exactly one control has the name.
        /// </summary>
        private static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A CRC value attribute from the board's Safety_CRCs configuration; the as-cast yields
        /// null for a value that is not an IAttribute.
        /// </summary>
        private IAttribute CrcParameter(string id)
        {
            return start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")
                .GetModel("DeviceParameters").GetConfiguration("Safety_CRCs").GetParameter(id).GetAttribute("Value") as IAttribute;
        }

        /// <summary>
        /// Sends a numeric edit to the open SS1 page and returns the stored value afterwards, so a
        /// refused edit shows up as the old value.
        /// </summary>
        private string Write(string code, string value)
        {
            var info = new SketchviewControlInfo { Id = code, ParameterCode = code, Value = value, ValueControlType = ValueControlType.NumericValueControl, ValueControlEnabled = true };
            start.GuiManager.TreatRequests("Ss1SafetyPanel", new UiRequestMessage[] { new PerformActionRqst("Ss1SafetyPanel", "WriteEditModeValue") { Arguments = info } });
            return Safety(code).AsString();
        }

        /// <summary>
        /// The Value attribute of a safety parameter in the board's model, which the pages read and
        /// write.
        /// </summary>
        private IAttribute Safety(string code)
        {
            return start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")
                .GetModel("DeviceParameters").GetConfiguration("SafetyParameters").GetParameter(code).GetAttribute("Value") as IAttribute;
        }

        /// <summary>
        /// Every descendant, each control followed by its own children, built lazily by recursion.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control parent)
        {
            return parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
