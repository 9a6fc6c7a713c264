/*
 * Drives the mode-change function and the fault and alarm parameter-choice functions through the
 * start, with scripted answers in place of a user. Each test first sets any model state it needs.
 * It then installs a ComplexDialogAnswer handler that stands in for the dialogs, runs the function
 * by id and checks the model or the values the handler saw. The mode tests answer the real mode
 * panel with the expert choice, or skip the please-wait box. The parameter-choice tests run each
 * service twice, or strip the model's diagnostic groups before confirming.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DD.FM.Architecture;
using GUILibraryInterfaces.DialogBox;
using Xunit;

namespace Tests.Functions
{
    /// <summary>The mode change (ElneNo) and the fault/alarm parameter choice (LanlaRix) as a user runs them, again and again.</summary>
    [Collection("Start")]
    public class ModeChangeAndParameterChoiceTests : Tests.Start.StartFixture
    {
        [Fact]
        public void ExpertModeChosenInTheModeDialogIsWritten()
        {
            // Both the Current and the Temp configurations start in standard mode ("YES"), so
            // choosing expert has a value to change in each.
            foreach (string cfg in new[] { "System_Current|CFG#Drive_Current", "System_Temp|CFG#Drive_Temp" })
            {
                start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#" + cfg + "|PRM#Drive_Identification|ATB#Drive_IsStandardMode").ChangeFromString(this, "YES");
            }
            // Every dialog the function raises comes through this handler; the id tells the mode
            // dialog apart from the please-wait box.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                if (id != "ChangeModeType")
                {
                    // For the please-wait box, the first element of data[1] is its modal
                    // parameter; the handler signals BeforeClosing and then blocks until
                    // CloseDialogBox is set, so the function can close the box as it would with a
                    // real one.
                    var wait = (CommonDtmShared.PleaseWaitDialogBox.PleaseWaitDialogBox.ModalParam)((object[])data[1])[0];
                    wait.BeforeClosing.Set();
                    wait.CloseDialogBox.WaitOne();
                    // The answer {1} ends the please-wait exchange.
                    return new object[] { 1 };
                }
                // The real ChangeModeType panel is opened, so the expert choice goes through its
                // own radio button and OK button.
                var dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(id);
                // The panel only takes clicks once it sits in a shown form; the using block
                // disposes the window after the answer is read.
                using (Form window = new Form { Controls = { dialog } })
                {
                    window.Show();
                    // The function's data reaches the panel before any click, so OK validates
                    // against it.
                    dialog.SetUserData(data);
                    ((RadioButton)dialog.Controls.Find("radioBtnExpert", true)[0]).Checked = true;
                    ((Button)dialog.Controls.Find("buttonOk", true)[0]).PerformClick();
                    if (!dialog.IsValidated)
                    {
                        // A window that stays open is left with Cancel.
                        ((Button)dialog.Controls.Find("buttonCancel", true)[0]).PerformClick();
                    }
                }
                // The panel is closed in the manager as well, after its host window is gone.
                start.GuiManager.ClosePanel(id);
                // The panel's own Result is what the function receives as the dialog answer.
                return dialog.Result;
            };

            start.RunFunction("ChangeModeTypeService", 10000);

            // Once the expert choice is written, the Temp configuration's standard-mode attribute
            // reads "NO".
            Assert.Equal("NO", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode").AsString());
        }

        [Fact]
        public void ModeChangeEndsWhenThePleaseWaitBoxCannotBeShown()
        {
            foreach (string cfg in new[] { "System_Current|CFG#Drive_Current", "System_Temp|CFG#Drive_Temp" })
            {
                start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#" + cfg + "|PRM#Drive_Identification|ATB#Drive_IsStandardMode").ChangeFromString(this, "YES");
            }
            // The mode dialog answers expert; the please-wait box is never built (no BuildLayout).
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => id == "ChangeModeType" ? new object[] { false } : null;

            // A non-null result shows the run returned, even though the please-wait box got a null
            // answer.
            Assert.NotNull(start.RunFunction("ChangeModeTypeService", 10000));
        }

        [Fact]
        public void ParameterChoiceDialogsGetTheMenuOnceOnEveryRun()
        {
            List<int> groups = new List<int>();
            // Each dialog's first data entry is counted as a collection, which is the menu's group
            // count; answering {0} lets the run finish.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { groups.Add(((ICollection)data[0]).Count); return new object[] { 0 }; };

            // Two services, each run twice: four dialogs in all.
            foreach (string id in new[] { "ConfigureFaultParameterService", "ConfigureAlarmParameterService" })
            {
                start.RunFunction(id, 5000);
                start.RunFunction(id, 5000);
            }

            // The menu must not be empty on the first run.
            Assert.NotEqual(0, groups[0]);
            // All four dialogs must see the same count, so no run adds groups to the menu or drops
            // them from it.
            Assert.Equal(new[] { groups[0], groups[0], groups[0], groups[0] }, groups);
        }

        [Fact]
        public void ParameterChoiceConfirmedWithoutItsGroupInTheModelEndsTheRun()
        {
            // The drive's DeviceParameters model holds the groups that the choice dialogs draw on.
            var model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            // The model's private groups list is reached by reflection, so the two diagnostic
            // groups can be taken away without changing the model's public state.
            var groups = (List<ParametersManager.Valorizations.Groups.IGroup>)model.GetType().GetField("groups", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(model);
            groups.RemoveAll(g => g.Id == "DiagnosticCurrentFaultParameters" || g.Id == "DiagnosticCurrentAlarmParameters");
            // Every dialog answers "OK" with an HSP entry whose value is empty, as if the user
            // confirmed a choice.
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { new object[] { "OK", new Dictionary<string, string> { { "HSP", "" } } } };

            // The confirmed choice has no group left to land in, yet the run still ends with true
            // as its first result.
            Assert.Equal(true, start.RunFunction("ConfigureFaultParameterService", 5000)[0]);
            Assert.Equal(true, start.RunFunction("ConfigureAlarmParameterService", 5000)[0]);
        }
    }
}
