/*
 * Runs device functions and services against a simulated drive and checks their dialogs, messages,
 * drive registers and parameter values. For each test, the constructor starts a SimulatedDrive
 * from Drive.xml and opens a FortisDtmStart on the port the drive reports; Dispose clears the
 * static dialog hooks, closes the start and then stops the drive. Tests answer dialogs by setting
 * FunctionsManagerBrick's static ComplexDialogAnswer, MessageDialogAnswer and FileDialogAnswer
 * delegates, and they usually record each dialog id in dialogs. Through hosts a dialog's real
 * registered panel in a window, so the dialog's own code produces the answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DD.FM.Architecture;
using DriveSimulator;
using FortisDtmKernelPresenters;
using GUILibraryInterfaces.DialogBox;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Functions
{
    /// <summary>The device functions (CommonDtmFunctions, ElneNo, LanlaRix) and the control panel (ControlPanelBusinessPresenter with CalneTec's commands), run from the start.</summary>
    [Collection("Start")]
    public class FunctionJobTests : IDisposable
    {
        /// <summary>
        /// The simulated drive; the registers and objects a test sets on it are what the start
        /// reads once it is online.
        /// </summary>
        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;
        /// <summary>
        /// Dialog ids, sometimes with data appended, in the order the hooks were called; assertions
        /// compare whole sequences, so the order matters.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for every test, so every test starts from a fresh drive and
        /// a fresh start.
        /// </summary>
        public FunctionJobTests()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        /// <summary>
        /// The dialog hooks are static and their lambdas capture this instance, so they are cleared
        /// first; otherwise a later test's functions could call into this finished test.
        /// </summary>
        public void Dispose()
        {
            FunctionsManagerBrick.ComplexDialogAnswer = null;
            FunctionsManagerBrick.MessageDialogAnswer = null;
            FunctionsManagerBrick.FileDialogAnswer = null;
            start.Dispose();
            drive.Stop();
        }

        /// <summary>
        /// Cast to DeviceBrick for the device services and functionManager that the tests call
        /// directly.
        /// </summary>
        private DeviceBrick Drive
        {
            get { return (DeviceBrick)start.Drive; }
        }

        /// <summary>
        /// Reads a string from the CommonDtmFunctions resources in the start's assembly, so message
        /// assertions follow the resource text instead of a copy of it.
        /// </summary>
        private static string Text(string name)
        {
            return new System.Resources.ResourceManager("CommonDtmFunctions.Properties.Resource", typeof(FortisDtmStart).Assembly).GetString(name);
        }

        private string Value(string path)
        {
            return start.Drive.ParametersManager.GetAttribute(path).AsString();
        }

        [Fact]
        public void ConfigFunctionsSwitchTheActiveConfiguration_AndTheDialogsOpen()
        {
            // Every dialog is recorded and answered with {0}.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(id); return new object[] { 0 }; };

            // RunFunction returns the function's result array; element 0 is true on success, and
            // CNFS then reads CNF2.
            Assert.Equal(true, start.RunFunction("Config2Service", 5000)[0]);
            Assert.Equal("CNF2", Value("MDL#DeviceParameters|CFG#RAM|PRM#CNFS|ATB#Value"));
            start.RunFunction("MultiConfigurationService", 5000);
            start.RunFunction("ConfigurationConfirmationBoxService", 5000);
            start.RunFunction("FunctionPersonalisationId", 5000);
            // The four functions ask three dialogs in all, and the third is the personalisation
            // box.
            Assert.Equal(3, dialogs.Count);
            Assert.Equal("HMIPersonalisationDialogBox", dialogs[2]);
        }

        [Fact]
        public void FactorySettingsReportTheResetAreas_OrTheFailure()
        {
            List<IList<string>> messages = new List<IList<string>>();
            // Records the message lines and presses the dialog's default button.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines); return conf.defaultResultButton; };
            bool reset = true;
            // Answers {1, reset}; the lambda reads reset when it is called, so changing the
            // variable changes the answer of the next run.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(id + ":" + data[0]); return new object[] { 1, reset }; };

            Assert.Equal(true, start.RunFunction("ExecuteFactorySettingService", 5000)[0]);
            reset = false;
            // Runs again with reset false; this run must produce the error message at messages[1].
            start.RunFunction("ExecuteFactorySettingService", 5000);

            Assert.Equal("ExecuteFactorySettingsId:1", dialogs[0]);
            Assert.Equal(Text("FACTORY_SETTING_SUCCESS"), messages[0][0]);
            Assert.Equal(Text("ErrorFactorySettings"), messages[1][0]);

            // No area left to reset (FRY = NONE) is a failure too, not an empty success.
            reset = true;
            // FRY is set to 0 as a ushort; the function must then fail even though the dialog
            // answers that the reset was done.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#Value").ChangeFrom(this, (ushort)0, true);
            Assert.Equal(false, start.RunFunction("ExecuteFactorySettingService", 5000)[0]);
            Assert.Equal(Text("ErrorFactorySettings"), messages[2][0]);
        }

        [Fact]
        public void DriveServicesReadTheDriveOnline()
        {
            Assert.True(start.GoOnline());
            // With register 3206 at 0x10, the motor-running check returns true in both result
            // elements; setting it back to 0 below turns the second element false.
            drive.SetRegister(3206, 0x10);

            Assert.Equal(new object[] { true, true }, Drive.ExecuteSynchronousDeviceService("CheckMotorRunningStatusService"));
            Assert.Equal(true, Drive.ExecuteSynchronousDeviceService("DeviceReadyToConnectService")[0]);
            drive.SetRegister(3206, 0);
            Assert.Equal(false, Drive.ExecuteSynchronousDeviceService("CheckMotorRunningStatusService")[1]);
        }

        [Fact]
        public void RebootWritesTheResetWord_AndTheRestartingDriveTakesTheSystemOffline()
        {
            // The restart warning is answered with 1 so that the reboot goes ahead.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(id); return new object[] { 1 }; };
            Assert.True(start.GoOnline());

            start.RunFunction("DriveRebootService", 5000);

            Assert.Equal(new[] { "RestartDeviceWarningDialog" }, dialogs);
            // The reboot is shown by the value 21072 in register 1500.
            Assert.Equal(21072, drive.GetRegister(1500));
            // The system goes offline some time after the restart, so the state is polled for up
            // to 15 s instead of checked once.
            Assert.True(SpinWait.SpinUntil(() => !start.IsSynchronized, 15000));
        }

        [Fact]
        public void EepromWaitPollsWhileTheDriveIsBusy_AndFailsWhenTheDriveDoesNotAnswer()
        {
            // Offline there is no drive to answer, so the wait reports false.
            Assert.Equal(false, Drive.ExecuteSynchronousDeviceService("WaitForEPromReadyStatus")[0]);
            Assert.True(start.GoOnline());
            drive.SetRegister(3250, 1);
            // A pool thread clears the busy register after 1 s while the service is polling.
            ThreadPool.QueueUserWorkItem(_ => { Thread.Sleep(1000); drive.SetRegister(3250, 0); });
            var watch = System.Diagnostics.Stopwatch.StartNew();

            // The lower bound of the range asserted next fails a service that returned on its
            // first ready read.
            Assert.Equal(true, Drive.ExecuteSynchronousDeviceService("WaitForEPromReadyStatus")[0]);
            // Busy for 1 s, then five ready reads 500 ms apart.
            Assert.InRange(watch.ElapsedMilliseconds, 2900, 15000);
        }

        [Fact]
        public void ModeChangeWritesTheChosenModeAndAppliesTheTopology()
        {
            // Every dialog id is recorded; the mode dialog gets {true}, and any other dialog goes
            // through Wait.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                dialogs.Add(id);
                if (id == "ChangeModeType")
                {
                    // The stored mode is expert (empty), so standard is a change whatever the dialog offers.
                    return new object[] { true };
                }
                return Wait(data);
            };

            // A longer timeout of 10 s, because the function also applies the topology behind a
            // wait box.
            Assert.Equal(true, start.RunFunction("ChangeModeTypeService", 10000)[0]);

            Assert.Equal(new[] { "ChangeModeType", "PleaseWaitDialogBoxId" }, dialogs);
            // The chosen standard mode is written to the temporary topology, and the topology then
            // reports it is initialised.
            Assert.Equal("YES", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode").AsString());
            Assert.True(start.SystemDevice.IsTopologyInitialized);
        }

        /// <summary>The wait box, as its window does: built, then closed by the function.</summary>
        private static object[] Wait(object[] data)
        {
            // data[1] is an object array whose first element is the wait box's ModalParam; after
            // BeforeClosing is set, the hook blocks until the function sets CloseDialogBox and
            // only then returns {1}.
            var wait = (CommonDtmShared.PleaseWaitDialogBox.PleaseWaitDialogBox.ModalParam)((object[])data[1])[0];
            wait.BeforeClosing.Set();
            wait.CloseDialogBox.WaitOne();
            return new object[] { 1 };
        }

        [Fact]
        public void TransferRightsAreWrittenToTheProject()
        {
            List<IList<string>> messages = new List<IList<string>>();
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines); return conf.defaultResultButton; };
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                dialogs.Add(id);
                // The hook changes the ProtectionOptions it is given and returns that same object,
                // so the function reads Dlr 2 back and writes DLR as "Dlr2".
                var rights = (CommonDtmShared.Protection.ProtectionOptions)data[0];
                rights.Dlr = 2;
                return new object[] { 1, rights };
            };

            start.RunFunction("TransferRightService", 5000);

            Assert.Equal(new[] { "TransferRightWhenPasswordNotDefinedDialogBox" }, dialogs);
            Assert.Equal("Dlr2", Value("MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#Value"));
            Assert.Equal(Text("TRANSFER_RIGHTS_SUCCESS"), messages[0][0]);
        }

        [Fact]
        public void ConfigureFaultParametersKeepsTheChosenParameters()
        {
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                dialogs.Add(id);
                // The answer wraps {"OK", chosen ids}; NOSUCH is no parameter of the model, and
                // the group keeps only HMIS and SPD, in the order given.
                return new object[] { new object[] { "OK", new Dictionary<string, string> { { "HMIS", "" }, { "SPD", "" }, { "NOSUCH", "" } } } };
            };

            start.RunFunction("ConfigureFaultParameterService", 5000);

            var group = start.Drive.ParametersManager.GetModel("DeviceParameters").GetGroup("DiagnosticCurrentFaultParameters");
            Assert.Equal(new[] { "ConfigureParametersDialog" }, dialogs);
            Assert.Equal(new[] { "HMIS", "SPD" }, group.GetParameters().Select(p => p.Id));
        }

        [Fact]
        public void ServicesTabOpensAfterThePassword_AndARefusedPasswordAsksAgain()
        {
            bool accepted = false;
            // The inner pair is built from accepted when each dialog opens, so setting accepted
            // later changes the answer of the second attempt.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(id); return new object[] { 1, new object[] { accepted, !accepted } }; };
            var tabs = DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel);

            Drive.ExecuteSynchronousDeviceService("DisplayCustomTabService");
            Assert.Equal(new[] { "DiagnosticServicesPasswordDialogBox", "ServicePasswordRequest" }, dialogs);
            // A refused password leaves the Services tab unopened, after both the password dialog
            // and the password request were shown.
            Assert.Null(tabs.Find("DEV#Drive", "ServicesTabPage"));

            accepted = true;
            Drive.ExecuteSynchronousDeviceService("DisplayCustomTabService");
            Assert.Equal("ServicesTabPage", tabs.Active.TabId);
        }

        [Fact]
        public void ServicesTabByTheRKey_IsRefusedOnAnApmDriveThatIsNotConnected()
        {
            List<IList<string>> messages = new List<IList<string>>();
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines); return conf.defaultResultButton; };
            // This is the answer the previous test gives for an accepted password, so the refusal
            // here comes from the drive's state and not from the password.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { 1, new object[] { true, false } };
            var environment = start.SystemDevice.ExtraDataParametersManager;
            Assert.True(start.GoOnline());
            // PWT (2031) is no APM family; PRT (3009) is FortisAPMStandard.
            drive.SetRegister(2031, 5);
            drive.SetRegister(3009, (int)CommonDtmShared.PanelBuilder.APMFamily.FortisAPMStandard);
            environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ServicePasswordLevel|ATB#ServiceExpertLevel").ChangeFromString(this, "LvStandard", true);
            // The status panel is set to NOTCON even though the start is online, so the drive
            // reads as not connected.
            environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusPanelBuilder").ChangeFromString(this, "NOTCON", true);

            // The R key event takes the key path into the service.
            Drive.ExecuteSynchronousDeviceService("DisplayCustomTabService", new KeyEventArgs(Keys.R));

            Assert.Null(DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel).Find("DEV#Drive", "ServicesTabPage"));
            Assert.Equal(Text("ServiceTabInaccessible"), messages.Single()[0]);
        }

        [Fact]
        public void CustomFactorySettingsOpenTheScreenOfTheDrivesMode()
        {
            // Records each dialog id with the modal result passed in data[0], as an int.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { dialogs.Add(id + ":" + Convert.ToInt32(data[0])); return new object[] { 0 }; };

            start.RunFunction("CustomFactorySettingService", 5000);
            // With CGTY at OEM, the second run passes ShowModifySettingsDlg instead of Ok.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CGTY|ATB#Value").ChangeFromString(this, "OEM");
            start.RunFunction("CustomFactorySettingService", 5000);

            Assert.Equal(new[] { "CustomizeFactorySettingsId:" + (int)CommonDtmShared.CommonEnums.ModalResult.Ok,
                "CustomizeFactorySettingsId:" + (int)CommonDtmShared.CommonEnums.ModalResult.ShowModifySettingsDlg }, dialogs);
        }

        [Fact]
        public void HelpFunctionsAskTheFrameForTheirFile()
        {
            List<string> events = new List<string>();
            // Collects the names of the frame events raised by the GUI manager, in order.
            start.GuiManager.HmiManagerEventOccured += (sender, e) => events.Add(e.EventName);

            start.RunFunction("LaunchHelpChmService", 5000);
            start.RunFunction("LaunchProgrammingHelpService", 5000);

            Assert.Equal(new[] { "ShowDtmCHMFile", "ShowProgMnCHMFile" }, events);
        }

        /// <summary>Answers a dialog through its registered panel in a window (as the functions manager shows it), acted on by the user.</summary>
        private object[] Through(string id, object[] data, Action<Control> user)
        {
            // Opens the registered panel and shows it in a form, sets the caller's data, lets the
            // user action run, and then closes the panel and returns the dialog's Result; the form
            // is disposed when the using block ends.
            dialogs.Add(id);
            var dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(id);
            using (Form window = new Form())
            {
                window.Controls.Add(dialog);
                window.Show();
                dialog.SetUserData(data);
                user(dialog);
            }
            start.GuiManager.ClosePanel(id);
            return dialog.Result;
        }

        /// <summary>
        /// Searches the whole child tree for the name and takes the first match; if no control has
        /// that name, the index throws IndexOutOfRangeException.
        /// </summary>
        private static T Find<T>(Control dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Records a dialog without showing any window and answers it with {0}.
        /// </summary>
        private object[] Record(string id)
        {
            dialogs.Add(id);
            return new object[] { 0 };
        }

        private static void Ok(Control dialog)
        {
            Find<Button>(dialog, "buttonOk").PerformClick();
        }

        [Fact]
        public void ProtectionPasswordTypedIntoItsDialogIsCheckedByTheCode_AndTheUploadRightOffersTheStoredOne()
        {
            // The encrypted form of "4711" goes into registers 8051 to 8053 as three 16-bit words
            // taken from its first six bytes.
            byte[] stored = CommonDtmShared.Protection.ProtectionUtilities.GetEncrypetedPassword("4711");
            for (int i = 0; i < 3; i++)
            {
                drive.SetRegister((ushort)(8051 + i), BitConverter.ToUInt16(stored, 2 * i));
            }
            drive.SetObject(129, new byte[] { 0, 0, 0, 0, 0, 0, 0, 2, 0, 1, 0, 0 });
            Assert.True(start.GoOnline());
            // The first typed password is wrong and the second is right; the Dequeue calls must
            // match the number of times the dialog asks.
            Queue<string> typed = new Queue<string>(new[] { "1234", "4711" });
            List<string> errors = new List<string>();
            // The fault dialog is only recorded; any other dialog is shown and filled in: its
            // error label is saved, Continue is clicked when visible, and otherwise the next
            // password is typed and OK pressed.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => id == "DriveInFaultAskToContinueDialogBox" ? Record(id) : Through(id, data, dialog =>
            {
                errors.Add(Find<Label>(dialog, "labelError").Text);
                Button offer = Find<Button>(dialog, "buttonContinue");
                if (offer.Visible)
                {
                    offer.PerformClick();
                    return;
                }
                Find<TextBox>(dialog, "textBoxPassword").Text = typed.Dequeue();
                Ok(dialog);
            });

            // The dialog is shown twice: first with an empty error label, then with the
            // invalid-password error after "1234"; it ends with "4711".
            Assert.Equal(new object[] { true, false, false, "4711" }, Drive.ExecuteSynchronousDeviceService("ProtectionUnlock", 1));
            Assert.Equal(new[] { "", Text("PASSWORD_VALUE_NOT_VALID_ERROR") }, errors);

            // Mode 3 shows the Continue button, so this third dialog is left by clicking it and no
            // password is typed.
            Assert.Equal(true, Drive.ExecuteSynchronousDeviceService("ProtectionUnlock", 3)[1]);
            Assert.Equal(3, errors.Count);

            // A locked drive in fault asks the password (BriraTix's own check) before offering to continue.
            typed.Enqueue("4711");
            // After object 257 is changed, the connect check asks for the password and then for
            // leave to continue; it then refuses the connection.
            drive.SetObject(257, new byte[] { 0, 0, 0, 0x20, 0, 0, 1, 0 });
            Assert.Equal(false, start.SystemDevice.ExecuteSynchronousDeviceService("CheckOperationAllowed", "Connect")[0]);
            // The first three entries come from the two unlocks, so only the dialogs of the
            // connect check are compared.
            Assert.Equal(new[] { "EnterPasswordForFCS", "DriveInFaultAskToContinueDialogBox" }, dialogs.Skip(3));
        }

        [Fact]
        public void FunctionDialogsGiveBackWhatTheirCallersRead()
        {
            // Dlr starts at 0; the dialog's combo box moves it to Dlr2 on the same object.
            var rights = new CommonDtmShared.Protection.ProtectionOptions { Dlr = 0, Ulr = 1 };
            string shown = null;
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => Through(id, data, dialog =>
            {
                if (id == "ImportStatusDialog")
                {
                    // The import status dialog has no OK click: once ImportCompleted is set, the
                    // dialog closes itself, so the action waits for it to be disposed and returns.
                    var status = (CommonDtmShared.ImportStatusData)data[1];
                    status.Status = "Communication time out";
                    Tests.Diagnostics.DiagnosticJobTests.Pump(() => Find<Label>(dialog, "labelStatus").Text == status.Status);
                    status.ImportCompleted = true;
                    Tests.Diagnostics.DiagnosticJobTests.Pump(() => dialog.IsDisposed);
                    return;
                }
                if (id == "ModifiedParameterDialog")
                {
                    // Saves the first line the modified-parameter dialog shows, for the assertion
                    // at the end of the test.
                    shown = Find<TextBox>(dialog, "text").Lines[0];
                }
                if (id.StartsWith("TransferRight"))
                {
                    Find<ComboBox>(dialog, "comboBoxDlr").SelectedItem = CommonDtmShared.Protection.ProtectionOptions.DlrValue.Dlr2;
                }
                Ok(dialog);
            });
            var functions = Drive.functionManager;

            // The result holds the same options object that the dialog changed.
            object[] result = functions.DisplayComplexDialogBox("TransferRightWhenPasswordDefinedDialogBox", rights);
            Assert.Equal(new object[] { 1, rights }, result);
            Assert.Equal(2, rights.Dlr);
            // The type of the result value is not relied on: only its text is compared.
            Assert.Equal("1", functions.DisplayComplexDialogBoxNoBorder("RestartDeviceWarningDialog")[0].ToString());
            Assert.Equal(1, functions.DisplayComplexDialogBox("ImportStatusDialog", "ImportStatusDialog", new CommonDtmShared.ImportStatusData())[0]);
            Assert.Equal(1, functions.DisplayComplexDialogBoxNoBorder("InformationDialog", "AFE", "VCAL", null)[0]);
            functions.DisplayComplexDialogBox("ModifiedParameterDialog", new List<ParametersManager.Architecture.ModifiedParametersInfo> { new ParametersManager.Architecture.ModifiedParametersInfo { Code = "STMO" } });
            Assert.StartsWith("STMO", shown);
        }

        [Fact]
        public void ControlPanelConnectIsRefusedOffline()
        {
            // Offline, the control panel's connect command fails.
            Assert.Equal(false, Drive.ExecuteSynchronousDeviceService("ConnectCommandService")[0]);
        }

        [Fact]
        public void ExportedPackageImportsBack_AndImportRefusesOneFromAnotherDevice()
        {
            const string dlr = "MDL#DeviceParameters|CFG#RAM|PRM#DLR|ATB#Value";
            List<string> messages = new List<string>();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            // The file dialog answer points the function at the temporary file and returns {1}
            // with the settings.
            FunctionsManagerBrick.FileDialogAnswer = s => { s.SelectedFile = file; return new object[] { 1, s }; };
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines[0]); return conf.defaultResultButton; };
            start.Drive.ParametersManager.GetAttribute(dlr).ChangeFromString(this, "Dlr2");
            // A safety board value travels in the safety configuration file (SafetyConfigurationEncoder) of the package.
            var sc30 = start.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")
                .GetAttribute("MDL#DeviceParameters|CFG#SafetyParameters|PRM#SC30|ATB#Value");
            sc30.ChangeFromString(this, "70");

            // DLR is Dlr2 and SC30 is 70 when the package is exported; both are changed before the
            // import, so the assertions show the import put them back.
            start.RunFunction("ExportService", 20000);
            start.Drive.ParametersManager.GetAttribute(dlr).ChangeFromString(this, "Dlr0");
            sc30.ChangeFromString(this, "50");
            start.RunFunction("ImportService", 20000);
            Assert.Equal("Dlr2", Value(dlr));
            Assert.Equal("70", sc30.AsString());
            start.Drive.ParametersManager.GetAttribute(dlr).ChangeFromString(this, "Dlr0");
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(file))
            {
                // The package holds exactly these three entries, sorted by name.
                Assert.Equal(new[] { "Conf.pck", "MANIFEST.MF", "PrdConfigPackCompat.cfg" }, zip.EntryFileNames.OrderBy(n => n));
                MemoryStream pck = new MemoryStream();
                zip["Conf.pck"].Extract(pck);
                Assert.Contains("/Custom/ConfCmn/CfgParametersProtectionVar.cfg\0", System.Text.Encoding.ASCII.GetString(pck.ToArray()));
                // Another device: compatibility word 11 (after the 8-byte header) differs from the project's.
                byte[] compat = new byte[8 + 46 + 4];
                // 8 + 2 × 11 = 30, so word 11 covers bytes 30 and 31; only byte 31 is set, and the
                // rest of the 58 bytes are zero.
                compat[8 + 2 * 11 + 1] = 1;
                zip.UpdateEntry("PrdConfigPackCompat.cfg", compat);
                zip.Save();
            }
            // This import must be refused, so DLR keeps the Dlr0 set before the package was
            // changed.
            start.RunFunction("ImportService", 20000);
            File.Delete(file);

            Assert.Equal("Dlr0", Value(dlr));
            // Three messages in order: the export, the accepted import, and the import refused as
            // not compatible with the project.
            Assert.Equal(new[] { Text("CONFIG_EXPORT_SUCCESSFULLY"), Text("Message_ImportSuccesful"), Text("Message_ImportNotCompatibleWithProject") }, messages);
        }

        [Fact]
        public void ImportToTheDeviceShowsItsStatusUntilThePackageIsInTheDrive()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            FunctionsManagerBrick.FileDialogAnswer = s => { s.SelectedFile = file; return new object[] { 1, s }; };
            // Every message is answered with MSG_BT3, whatever it asks.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => DD.FM.MsgBt.MSG_BT3;
            // The status dialog's hook waits up to 10 s for ImportCompleted, so the function can
            // finish the import before the dialog answers.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                dialogs.Add(id);
                var status = (CommonDtmShared.ImportStatusData)data[1];
                SpinWait.SpinUntil(() => status.ImportCompleted, 10000);
                return new object[] { 1 };
            };
            // The package is exported while offline, so the import below has a file to send.
            start.RunFunction("ExportService", 20000);
            drive.SetObject(129, new byte[12]);
            // Object 129 is set to 12 zero bytes before the start goes online.
            Assert.True(start.GoOnline());

            start.RunFunction("ImportService", 20000);
            // The drive's file store holds exactly the exported bytes at this path.
            Assert.Equal(File.ReadAllBytes(file), drive.Files.GetFile("User:/Drive/Conf/ConfPackage.cfg"));
            File.Delete(file);
            Assert.Equal(new[] { "ImportStatusDialog" }, dialogs);
        }

        [Fact]
        public void OfflineFdrTransferHandsThePrmFileToTheFrame()
        {
            string xml = null;
            List<string> messages = new List<string>();
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines[0]); return conf.defaultResultButton; };
            ((ArchitectureLayer.Services.ServicesManager)start.Kernel.ServicesManager).RegisterExternalService("OnDownloadData",
                a => { xml = (string)a[0]; return new object[] { true, "<Status statusMessage=\"\" />" }; });

            // The function hands its data to the registered OnDownloadData service, which saves
            // the XML and answers with a status.
            start.RunFunction("PrmFileTransferService", 20000);

            // An 80-byte header (CRC, file length at byte 60) and the configuration package as body.
            byte[] prm = Convert.FromBase64String(System.Xml.Linq.XDocument.Parse(xml).Descendants("Stream").Single().Value);
            // The 16-bit value at byte 60 equals the whole stream's length, header included.
            Assert.Equal(prm.Length, BitConverter.ToUInt16(prm, 60));
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(new MemoryStream(prm, 80, prm.Length - 80)))
            {
                Assert.Contains("Conf.pck", zip.EntryFileNames);
            }
            Assert.Equal(new[] { Text("OfflineFDR_Transfer_Success") }, messages);
        }

        [Fact]
        public void PrepareFileContentWithoutAKernelGivesNull()
        {
            // This device has only a parameters manager and no kernel, so the utility has nothing
            // to prepare and returns null.
            var device = new DeviceBrick { ParametersManager = Drive.ParametersManager };
            Assert.Null(new CommonDtmShared.PrepareFileUtility(device).PrepareFileContent());
        }

        [Fact]
        public void OnlineCompareMarksTheDriveDifferences_AndIsRefusedOffline()
        {
            var services = (ArchitectureLayer.Services.ServicesManager)start.Kernel.ServicesManager;
            ManualResetEvent refused = new ManualResetEvent(false);
            services.ErrorNotified += (o, e) => { if (e.Message == Text("DTM_IS_OFFLINE")) refused.Set(); };
            // Offline, the asynchronous call still returns true; the refusal arrives as an offline
            // error through ErrorNotified.
            Assert.True(Drive.ExecuteAsynchronousDeviceService("OnlineRefreshCompareService", null, null));
            Assert.True(refused.WaitOne(5000));

            Assert.True(start.GoOnline());
            // STMO is changed to 2 in the project only, so the drive's value differs from it.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#STMO|ATB#Value").ChangeFromString(this, "2");
            Assert.True(Drive.ExecuteAsynchronousDeviceService("OnlineRefreshCompareService", null, null));

            var editing = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#EditingMode");
            // The compare runs in the background, so the difference flag and the editing mode are
            // polled for up to 30 s.
            Assert.True(SpinWait.SpinUntil(() => Value("MDL#DeviceParameters|CFG#RAM|PRM#STMO|ATB#IsDifferentFromValue") == "True" && editing.AsBoolean(), 30000));
            Assert.Equal("3", Value("MDL#DeviceParameters|CFG#RAM|PRM#STMO|ATB#CompareValue"));
            // The compare keeps the drive's value, 3, in CompareValue, and the project's value
            // stays 2.
            Assert.Equal("2", Value("MDL#DeviceParameters|CFG#RAM|PRM#STMO|ATB#Value"));
        }
    }
}
