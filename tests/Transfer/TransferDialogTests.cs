/*
 * Drives the download, states synchronization and upload jobs to the point where they raise a
 * dialog, then opens those dialogs as real panels to check what they show and answer. The
 * constructor installs a ComplexDialogAnswer hook that stores each dialog's data under its panel
 * id and answers 0; some tests install their own hook with other answers. Dialog shows a panel in
 * a new form so its buttons can be clicked, and Click presses a button found by name anywhere
 * inside a panel.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BelroRa.Common.CompatibilityDialogBoxes;
using DD.FM.Architecture;
using Xunit;

namespace Tests.Transfer
{
    /// <summary>The dialogs of the transfer jobs (data/GUIModule/Panels.Transfer.xml): reached by the job, then answered in their panel.</summary>
    [Collection("Start")]
    public class TransferDialogTests : Tests.Start.StartFixture
    {
        /// <summary>
        /// Panel id to the data the job passed; a repeated id keeps only its latest data.
        /// </summary>
        private readonly Dictionary<string, object[]> shown = new Dictionary<string, object[]>();

        public TransferDialogTests()
        {
            // Writes go through lock (shown), as do the reads in the polling test below.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { lock (shown) { shown[id] = data; } return new object[] { 0 }; };
        }

        private Control Dialog(string panelId)
        {
            Control dialog = (Control)start.GuiManager.OpenPanel(panelId);
            // Each call hosts the panel in a form of its own.
            new Form { Controls = { dialog } }.Show();
            return dialog;
        }

        private static void Click(Control dialog, string button)
        {
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void DownloadDevice_RefusesAnInconsistentDrive_AfterTheCompatibilityDialog()
        {
            // Keeps the array the drive holds now, so the test can check that the refused download
            // never replaces it.
            byte[] seed = drive.Files.GetFile("User:/Drive/Conf/ConfPackage.cfg");
            Assert.True(start.GoOnline());
            const string Mode = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#";
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(Mode + "DowngradedCom|ATB#value").ChangeFrom(this, true);
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(Mode + "CompatibilityMode|ATB#value").ChangeFromString(this, "DRIVE_INCONSISTENT");

            Assert.Equal(false, start.Drive.ExecuteSynchronousDeviceService("DownloadDevice")[0]);

            // Same compares references: the file store still returns the very array it held
            // before, so nothing was written.
            Assert.Same(seed, drive.Files.GetFile("User:/Drive/Conf/ConfPackage.cfg"));
            // The compatibility confirmation is the only dialog that was raised.
            Assert.Equal(new[] { "CompatConfirmationId" }, shown.Keys);
            CompatConfirmDialogBox box = (CompatConfirmDialogBox)Dialog("CompatConfirmationId");
            box.SetUserData(shown["CompatConfirmationId"]);
            // The question text is the second entry of the string list the job passed as its first
            // data item.
            Assert.Equal(((IList<string>)shown["CompatConfirmationId"][0])[1], box.Controls.Find("question", true)[0].Text);
            Click(box, "buttonOk");
            Assert.Equal((int)DialogBoxUtility.DialogBoxResult.OK, (int)box.Result[0]);
        }

        [Fact]
        public void StatesSynchro_OfADriveBelowTheProjectsFirmwareCodes_WarnsAndDisconnects()
        {
            Assert.True(start.GoOnline());
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value").ChangeFromString(this, "4");
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VFD|ATB#Value").ChangeFromString(this, "6");
            // Register 0 is changed after VGP 4 and VFD 6 are put in the project, and the test
            // makes no service call afterwards.
            drive.SetRegister(0, 3); // the drive's VGP and VFD (mbAddress 0 in the model)

            // The warning comes without a service call, so the test waits for it to be recorded,
            // then for the connection to drop with no active protocol left.
            Assert.True(TransferJobTests.WaitFor(() => { lock (shown) { return shown.ContainsKey("CompatConfirmationId"); } }));
            Assert.Equal(DialogBoxUtility.DialogBoxStyle.OK, shown["CompatConfirmationId"][1]);
            Assert.True(TransferJobTests.WaitFor(() => start.ProtocolsManager.GetActiveProtocol() == null));
        }

        [Theory]
        [InlineData(CommonDtmShared.CommonEnums.ModalResult.Yes, true)]
        [InlineData(CommonDtmShared.CommonEnums.ModalResult.Cancel, false)]
        public void UploadDevice_ToAProjectWithSafety_TakesTheDrivesSafetyOnlyWhenTheUserAccepts(CommonDtmShared.CommonEnums.ModalResult answer, bool taken)
        {
            var model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            // Only SafetyLoadFromDeviceWarning gets the theory's answer; every other dialog gets
            // 1.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { lock (shown) { shown[id] = data; } return new object[] { id == "SafetyLoadFromDeviceWarning" ? (object)answer : 1 }; };
            Assert.True(start.GoOnline());
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT").ChangeFromString(this, "136");
            byte[] inDrive = model.GetFileContent("CfgSafetyConfigurationVar", "V1");
            // The download puts the project's safety file on the drive, so inDrive is also what
            // the drive holds.
            Assert.Equal(true, start.Drive.ExecuteSynchronousDeviceService("DownloadDevice")[0]);
            byte[] edited = (byte[])inDrive.Clone();
            // Flipping the lowest bit of byte 36 makes the project's copy differ from the drive's.
            edited[36] ^= 0x01;
            model.SetFileContent("CfgSafetyConfigurationVar", "V1", edited, "", "");
            byte[] project = model.GetFileContent("CfgSafetyConfigurationVar", "V1");
            Assert.NotEqual(inDrive, project);
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC").ChangeFromString(this, "LoadValuesFromDevice");

            start.Drive.ExecuteSynchronousDeviceService("UploadDevice");

            Assert.Contains("SafetyLoadFromDeviceWarning", shown.Keys);
            // Yes brings the drive's file back into the project; Cancel leaves the edited project
            // file in place.
            Assert.Equal(taken ? inDrive : project, model.GetFileContent("CfgSafetyConfigurationVar", "V1"));
        }

        [Fact]
        public void UploadDevice_OfALockedDrive_AsksThePasswordAndLoadsNothingWhenCancelled()
        {
            Assert.True(start.GoOnline());
            drive.SetObject(129, new byte[] { 0, 0, 0, 0, 0, 0, 0, 2, 0, 1, 0, 0 });
            // Every dialog this test raises, the password prompt included, is answered eCancel.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { lock (shown) { shown[id] = data; } return new object[] { CommonDtmShared.CommonEnums.DialogBoxResult.eCancel }; };
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentUC").ChangeFromString(this, "LoadValuesFromDevice");

            Assert.Equal(false, start.Drive.ExecuteSynchronousDeviceService("UploadDevice")[0]);

            Assert.Contains("EnterPasswordDialogBox", shown.Keys);
        }

        [Fact]
        public void UploadDevice_OfADriveInTimeout_ShowsTheInterruptionDangerScreen()
        {
            Assert.True(start.GoOnline());
            // The timeout flag is set on the drive's protocols manager before the upload starts.
            start.Drive.ProtocolsManager.SetTimeoutFlag(true);

            start.Drive.ExecuteSynchronousDeviceService("UploadDevice");

            Assert.Contains("TransferInterruptionDangerScreen", shown.Keys);
            Control screen = Dialog("TransferInterruptionDangerScreen");
            Click(screen, "btnCancel");
            // The screen's Cancel button answers 0.
            Assert.Equal(0, ((GUIDeviceLibrary.SafetyPopup.WarningMessage)screen).Result[0]);
        }

        [Fact]
        public void Warnings_ShowTheCallersDataAndAnswerOkOrCancel()
        {
            CommonDtmShared.Ethernet.EthernetInfo project = new CommonDtmShared.Ethernet.EthernetInfo { IPAddess = "127.0.0.1" };
            MessageConfirmDialogBox box = (MessageConfirmDialogBox)Dialog("DownloadEthernetWarningDialog");
            box.SetUserData(project, new CommonDtmShared.Ethernet.EthernetInfo());
            Assert.Contains("IPAddess: 127.0.0.1", box.Controls.Find("text", true)[0].Text);
            Click(box, "buttonCancel");
            Assert.Equal(0, (int)box.Result[0]);

            box = (MessageConfirmDialogBox)Dialog("SafetyLoadFromDeviceWarning");
            // This warning takes no data; OK answers a single ModalResult.Yes, the value the
            // upload theory above gives for acceptance.
            box.SetUserData();
            Click(box, "buttonOk");
            Assert.True(Assert.Single(box.Result).Equals(CommonDtmShared.CommonEnums.ModalResult.Yes));
        }
    }
}
