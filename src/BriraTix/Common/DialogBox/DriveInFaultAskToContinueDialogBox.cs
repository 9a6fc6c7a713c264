/*
 * Builds a row of three buttons, one per answer. Each click stores its answer in Result[0] and
 * closes the dialog: Cancel closes without validation, the others through ValidateAndClose.
 * SetUserData resets the answer and reads the title.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace BriraTix.Common.DialogBox
{
    /// <summary>
    /// Dialog "DriveInFaultAskToContinueDialogBox": the drive is in fault and locked; the user cancels,
    /// continues, or asks a factory reset to unlock it. User data: {title, unused}; Result[0] is the answer.
    /// </summary>
    public class DriveInFaultAskToContinueDialogBox : PSDialogBoxGeneric
    {
        public enum ResultDialogBox
        {
            Cancel,
            Continue,
            ResetToFactorySettings
        }

        public DriveInFaultAskToContinueDialogBox()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
            // The array order sets the button order from left to right: Continue,
            // ResetToFactorySettings, Cancel.
            foreach (ResultDialogBox answer in new[] { ResultDialogBox.Continue, ResultDialogBox.ResetToFactorySettings, ResultDialogBox.Cancel })
            {
                // The click handler reads this copy, so each button keeps its own answer.
                ResultDialogBox chosen = answer;
                // The label is the enum name exactly as written.
                Button button = new Button { Text = answer.ToString(), AutoSize = true };
                button.Click += (sender, e) =>
                {
                    // The answer is stored before closing, so it is in place on either closing
                    // path.
                    Result[0] = chosen;
                    if (chosen == ResultDialogBox.Cancel)
                    {
                        CloseDialogBox();
                    }
                    else
                    {
                        ValidateAndClose();
                    }
                };
                buttons.Controls.Add(button);
            }
            Controls.Add(buttons);
            Size = new System.Drawing.Size(420, 60);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // Until a button is clicked, Result[0] reads Cancel.
            Result[0] = ResultDialogBox.Cancel;
            // A missing or non-string first slot keeps the current title.
            if (userData != null && userData.Length > 0 && userData[0] is string)
            {
                Title = (string)userData[0];
            }
        }
    }
}
