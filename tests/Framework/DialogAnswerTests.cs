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
            // The Safety tab's presenter as registered (its panel needs the whole wizard host).
            BusinessPresenter tab = (BusinessPresenter)Activator.CreateInstance(typeof(FortisDtmStart).Assembly.GetType(start.GuiManager.GetPanelData("SafetyTab").PresenterTypeName));
            tab.SetKernel(start.Kernel);
            tab.InitializePresenter("SafetyTab");

            PerformActionRspExt shown = (PerformActionRspExt)tab.TreatCurrentRequest(new PerformActionRqst("SafetyTab", "ShowDialog") { Arguments = "SafetyResetParameterChangesDialog" });

            Assert.Equal(confirmed, shown.Result);
        }
    }
}
