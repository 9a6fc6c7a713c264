/*
 * Opens the identification panels directly and feeds them data the way a caller would. It then
 * checks what they display and the value a caller reads back from Result after OK. Dialog hosts
 * each panel in a shown Form before any data is set.
 */
using System.Windows.Forms;
using BriraTix.Identification;
using GUILibraryInterfaces.DialogBox;
using Xunit;

namespace Tests.Online
{
    /// <summary>The identification dialogs (data/GUIModule/Panels.Online.xml) that OnlineJobTests' connects reach, answered in their panels.</summary>
    [Collection("Start")]
    public class IdentificationDialogTests : Tests.Start.StartFixture
    {
        private Control Dialog(string panelId)
        {
            Control dialog = (Control)start.GuiManager.OpenPanel(panelId);
            new Form { Controls = { dialog } }.Show();
            return dialog;
        }

        [Fact]
        public void IdentificationDialogs_ShowTheCallersDataAndAnswerAsTheCallerReads()
        {
            // The arguments are the project topology (slot A "0"), the drive topology (slot A
            // "20") and "0". The text must show the drive's slot. OK returns 1, the same answer
            // the topology-accepting GoOnline test hands back through the hook.
            Control mismatch = Dialog("ModifyTopologyMismatch");
            ((PSDialogBoxGeneric)mismatch).SetUserData(new TopologyInfo { SlotA = "0" }, new TopologyInfo { SlotA = "20" }, "0");
            Assert.Contains("SlotA: 20", mismatch.Controls.Find("text", true)[0].Text);
            ((Button)mismatch.Controls.Find("buttonOk", true)[0]).PerformClick();
            Assert.Equal(1, (int)((PSDialogBoxGeneric)mismatch).Result[0]);

            CompatibilityErrorDialog error = (CompatibilityErrorDialog)Dialog("UpwardCompError");
            // The arguments are the title, the message and an image. Only the message is checked,
            // and it lands in lblInformation.
            error.SetUserData("Drive firmware", "Not supported", new System.Drawing.Bitmap(1, 1));
            Assert.Equal("Not supported", error.Controls.Find("lblInformation", true)[0].Text);
            ((Button)error.Controls.Find("btnOk", true)[0]).PerformClick();
            // OK on this dialog must read back as DialogBoxResult.Yes.
            Assert.Equal(DialogBoxResult.Yes, (DialogBoxResult)error.Result[0]);
        }
    }
}
