/*
 * Exercises the dialogs raised by the command-authorisation service, and the safety-warning and
 * import-summary panels, through the shared start fixture. The constructor replaces the static
 * complex-dialog hook with a recorder that keeps each panel id with its data and always answers {
 * 1 }. The authorisation checks therefore run without a user, and the test can later reopen each
 * recorded panel with the same data to see what it would have shown. Check reads the ServiceResult
 * of CheckIsServiceAuthorized, and Set switches one state flag. Dialog opens a panel, hosts it in
 * a shown Form and only then hands it the caller's data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using CommonDtmShared.ImportExport;
using DD.FM;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using Xunit;

namespace Tests.Online
{
    /// <summary>Dialogs of BriraTix command authorisation, ValdaDor/Operate.HMI safety warning, CommonDtmServices import summary.</summary>
    [Collection("Start")]
    public class AuthorisationDialogTests : Tests.Start.StartFixture
    {
        /// <summary>
        /// States is the shared prefix of the state flags that Set addresses, and Set appends
        /// "|ATB#value" to it. Autotune chains three state configurations down to the Running
        /// parameter, so Set(Autotune, ...) toggles the autotune running flag.
        /// </summary>
        private const string States = "MDL#Environment|CFG#States|", Autotune = "CFG#ApplicativeStates|CFG#AdditionnalStates|CFG#AutotuneStates|PRM#Running";
        /// <summary>
        /// Every complex dialog raised during a test, in order. xUnit builds a new instance per
        /// test, so each test starts with an empty list.
        /// </summary>
        private readonly List<KeyValuePair<string, object[]>> shown = new List<KeyValuePair<string, object[]>>();

        public AuthorisationDialogTests()
        {
            // The hook is static, so every new instance re-points it at its own list. The fixed
            // answer { 1 } is what each recorded dialog returns to the service that raised it.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { shown.Add(new KeyValuePair<string, object[]>(id, data)); return new object[] { 1 }; };
        }

        private object Check(string id)
        {
            // The synchronous service returns an object array, and element 1 carries the
            // ServiceResult that the asserts compare.
            return start.SystemDevice.ExecuteSynchronousDeviceService("CheckIsServiceAuthorized", id)[1];
        }

        private void Set(string state, bool on)
        {
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(States + state + "|ATB#value").ChangeFrom(this, on, true);
        }

        private PSDialogBoxGeneric Dialog(string panelId, params object[] userData)
        {
            // The panel is hosted in a shown Form before SetUserData, so its controls exist when
            // the data is written into them.
            PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(panelId);
            new Form { Controls = { dialog } }.Show();
            dialog.SetUserData(userData);
            return dialog;
        }

        [Fact]
        public void CommandConnectAndRelease_ShowTheirDialogs()
        {
            // The authorisation rules read live state, so the drive must be online first.
            Assert.True(start.GoOnline());
            Set(Autotune, true);
            // While autotune runs, the connect command is refused and
            // CommandActiveUnauthorizedMessageBox is recorded.
            Assert.Equal(ServiceResult.NotAuthorized, Check("ConnectCommandService"));
            Set(Autotune, false);
            // The test expects register 3240 set to 9 to reach the drive parameter HMIS as "FLU"
            // through the online loop. That can take a while, hence the wait.
            drive.SetRegister(3240, 9);
            Assert.True(OnlineJobTests.WaitFor(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value").AsString() == "FLU"));
            Assert.Equal(ServiceResult.Cancelled, Check("DisconnectCommandService"));
            // Once the firmware-inconsistency warning flag is set, the same disconnect check comes
            // back Authorized once and then Cancelled again.
            Set("CFG#AdditionnalStates|CFG#WarningStates|PRM#IsDisconnectDueToFirmwareInconsistency", true);
            Assert.Equal(ServiceResult.Authorized, Check("DisconnectCommandService"));
            Assert.Equal(ServiceResult.Cancelled, Check("DisconnectCommandService"));

            // The four checks above must have raised exactly these dialogs, in this order.
            Assert.Equal(new[] { "CommandActiveUnauthorizedMessageBox", "ServiceAuthorizationAttentionMessageBox", "ServiceAuthorizationAttentionMessageBox", "CommandDisconnectSafetyDialogBox" }, shown.ConvertAll(s => s.Key));
            foreach (KeyValuePair<string, object[]> m in shown.GetRange(0, 2))
            {
                // Element 0 of a recorded dialog's data is a list of strings. Its element 1 must
                // appear in the "text" control when the panel is reopened with that same data.
                Assert.Contains(((IList<string>)m.Value[0])[1], Dialog(m.Key, m.Value).Controls.Find("text", true)[0].Text);
            }
            // The release dialog is opened with false and a Cancel/OK button style. Pressing
            // Cancel must leave "0" as its first result.
            PSDialogBoxGeneric release = Dialog("CommandDisconnectSafetyDialogBox", false, MsgStyle.Buttons_Cancel_OK);
            ((Button)release.Controls.Find("buttonCancel", true)[0]).PerformClick();
            Assert.Equal("0", release.Result[0].ToString());
        }

        [Fact]
        public void SafetyWarningAndImportSummary_ShowTheCallersData()
        {
            // The statement text ("Avoid") passed in SafetyParams must show in labelStatements,
            // and OK must give 1.
            PSDialogBoxGeneric warning = Dialog("SafetyWarningDialogId", new SafetyParams(SafetyParams.eSafetyType.Warning, "Ramp", SafetyParams.ePopupButtonType.YES_NO, "H", "Avoid", "C", ""));
            Assert.Contains("Avoid", warning.Controls.Find("labelStatements", true)[0].Text);
            ((Button)warning.Controls.Find("buttonOK", true)[0]).PerformClick();
            Assert.Equal(1, warning.Result[0]);

            // Each ImportData item is listed as "id = value", so HSP with 70000 shows as "HSP =
            // 70000".
            PSDialogBoxGeneric summary = Dialog("ImportSummaryDialog", new List<ImportData> { new ImportData { ImportParamId = "HSP", ImportValue = "70000" } });
            Assert.Contains("HSP = 70000", summary.Controls.Find("text", true)[0].Text);
        }
    }
}
