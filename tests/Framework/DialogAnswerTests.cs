using System;
using System.Windows.Forms;
using DD.FM.Architecture;
using FortisDtmKernelPresenters;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Framework
{
    /// <summary>A registered dialog, opened and clicked, answers in the shape its caller reads (the answer is fed to the caller's job).</summary>
    [Collection("Start")]
    public class DialogAnswerTests : Tests.Start.StartFixture
    {
        private object[] Answer(string panelId, string button)
        {
            PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(panelId);
            dialog.SetUserData();
            new Form { Controls = { dialog } }.Show();
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
            start.GuiManager.ClosePanel(panelId);
            return dialog.Result;
        }

        [Theory]
        [InlineData("buttonOk", true)]
        [InlineData("buttonCancel", false)]
        public void SafetyResetOfChanges_IsConfirmedByOkOnly(string button, bool confirmed)
        {
            object[] answer = Answer("SafetyResetParameterChangesDialog", button);
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => answer;
            // The Safety tab's Reset button asks the dialog through the tab's presenter and goes back only when it is confirmed.
            Control tab = Open("SafetyTab");
            bool reset = false;
            ((CommonSafetyPanel.BaseSafetyPanel)tab).CancelEvent += (sender, e) => reset = true;

            ((Button)tab.Controls.Find("buttonCancel", true)[0]).PerformClick();

            Assert.Equal(confirmed, reset);
            start.GuiManager.ClosePanel("SafetyTab");
        }
    }
}
