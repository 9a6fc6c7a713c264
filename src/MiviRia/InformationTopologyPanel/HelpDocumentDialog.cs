/*
 * Offers two ways to get help: locating a document and copying it to a target path, or opening the
 * online manual by name. Both buttons go through Action, which forwards an action id and its
 * arguments to the panel's presenter. SetUserData supplies the pair the actions read: help[0] is
 * the name and help[1] is the target path.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DialogBox;
using GUILibraryInterfaces.UIPresenter;

namespace MiviRia.InformationTopologyPanel
{
    /// <summary>
    /// Dialog "HelpDocument" of the information panel's help link (user data [0] = { help name, help file path }): locates a
    /// PDF and copies it to the help file path (then Result[0] = { OK }), or opens the online manual of the help name.
    /// </summary>
    public class HelpDocumentDialog : PSDialogBoxGeneric
    {
        /// <summary>
        /// Starts with two slots so the buttons can index it before SetUserData runs.
        /// </summary>
        private object[] help = new object[2];

        public HelpDocumentDialog()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
            buttons.Controls.Add(Button("buttonLocate", "Locate document...", (sender, e) => Locate()));
            // help[0] is read at click time, so a later SetUserData takes effect.
            buttons.Controls.Add(Button("buttonOnline", "Online manual", (sender, e) => Action("LOCATE_HELP_IN_SE_WEBSITE", help[0])));
            buttons.Controls.Add(Button("buttonCancel", "Cancel", (sender, e) => CloseDialogBox()));
            Controls.Add(buttons);
            Title = "Help document";
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            return new FortisTopologyInformationHMIPresenter2(id, this);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Anything other than an object[] in the first slot resets help to two empty slots.
            help = userData != null && userData.Length > 0 && userData[0] is object[] ? (object[])userData[0] : new object[2];
        }

        private void Locate()
        {
            object[] located = Action("LOCATE_HELP_DOCUMENT", null) as object[];
            // The dialog closes with OK only when a document was located and the copy action
            // returned a boxed true. Any other result leaves the dialog open with no result set.
            if (located != null && Equals(Action("COPY_TO_DTM_HELP_LOCATION", new object[] { located[0], help[1] }), true))
            {
                Result[0] = new object[] { (int)DialogBoxResult.OK };
                ValidateAndClose();
            }
        }

        private object Action(string actionId, object arguments)
        {
            // Casts to the presenter made by CreateHMIPresenter, looked up by this panel's id.
            return ((FortisTopologyInformationHMIPresenter2)GetHMIPresenter(PanelId)).PerformAction(actionId, arguments);
        }

        private static Button Button(string name, string text, System.EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }
    }
}
