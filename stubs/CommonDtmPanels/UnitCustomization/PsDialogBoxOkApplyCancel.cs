// Stand-in for the missing common panels library: PsDialogBoxOkApplyCancel, a dialog box with OK, Apply and Cancel buttons.
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace CommonDtmPanels.UnitCustomization
{
    /// <summary>
    /// Dialog box with three buttons at the bottom right. OK validates and closes (Result[0] = 1),
    /// Apply runs ApplyDialog and stays open, Cancel closes (Result[0] = 0). Subclasses set
    /// IsCloseDialogBox to tell whether a validated dialog may close now.
    /// </summary>
    public class PsDialogBoxOkApplyCancel : PSDialogBoxGeneric
    {
        protected Button buttonOK;
        protected Button buttonApply;
        protected Button buttonCancel;
        private readonly FlowLayoutPanel buttonBar;

        public PsDialogBoxOkApplyCancel()
        {
            buttonOK = CreateButton("buttonOK", "OK");
            buttonApply = CreateButton("buttonApply", "Apply");
            buttonCancel = CreateButton("buttonCancel", "Cancel");
            buttonBar = new FlowLayoutPanel();
            buttonBar.Name = "buttonBar";
            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.FlowDirection = FlowDirection.RightToLeft;
            buttonBar.Height = 36;
            buttonBar.Controls.Add(buttonCancel);
            buttonBar.Controls.Add(buttonApply);
            buttonBar.Controls.Add(buttonOK);
            Controls.Add(buttonBar);
            IsCloseDialogBox = true;
        }

        /// <summary>
        /// Whether CloseDialogBox may close the window now (false while an apply is running).
        /// </summary>
        protected bool IsCloseDialogBox { get; set; }

        private Button CreateButton(string name, string text)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.Click += OnButtonClicked;
            return button;
        }

        /// <summary>
        /// Handles the three buttons by their Name.
        /// </summary>
        protected virtual void OnButtonClicked(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
            {
                return;
            }
            switch (button.Name)
            {
                case "buttonOK":
                    Result[0] = (int)DlgBtResult.DLG_BT_RESULT_OK;
                    ValidateAndClose();
                    break;
                case "buttonApply":
                    ApplyDialog();
                    break;
                case "buttonCancel":
                    Result[0] = (int)DlgBtResult.DLG_BT_RESULT_CANCEL;
                    IsCloseDialogBox = true;
                    CloseDialogBox();
                    break;
            }
        }

        /// <summary>
        /// Apply: writes the changes without closing.
        /// </summary>
        protected virtual void ApplyDialog()
        {
        }
    }
}
