// Stand-in for the missing common panels library: ErrorMessageDialog, a dialog that shows an error code and its text.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace CommonDtmPanels.Dialogs
{
    /// <summary>
    /// Shows an error: the code (user data [0]), its message, and the further user data lines.
    /// The one button closes the dialog with Result[0] = OK.
    /// </summary>
    public class ErrorMessageDialog : PSDialogBoxGeneric
    {
        private readonly Label codeLabel;
        private readonly TextBox messageBox;
        private readonly Button closeButton;

        public ErrorMessageDialog()
        {
            codeLabel = new Label();
            codeLabel.Name = "codeLabel";
            codeLabel.Dock = DockStyle.Top;
            codeLabel.Height = 24;
            codeLabel.Font = new Font(Font, FontStyle.Bold);

            messageBox = new TextBox();
            messageBox.Name = "messageBox";
            messageBox.Multiline = true;
            messageBox.ReadOnly = true;
            messageBox.ScrollBars = ScrollBars.Vertical;
            messageBox.Dock = DockStyle.Fill;

            closeButton = new Button();
            closeButton.Name = "closeButton";
            closeButton.Text = "OK";
            closeButton.Dock = DockStyle.Bottom;
            closeButton.Click += OnCloseClicked;

            Controls.Add(messageBox);
            Controls.Add(codeLabel);
            Controls.Add(closeButton);
            Size = new Size(420, 240);
        }

        /// <summary>Error code shown (user data [0]).</summary>
        public string ErrorCode
        {
            get { return codeLabel.Text; }
        }

        /// <summary>Text shown under the code.</summary>
        public string ErrorMessage
        {
            get { return messageBox.Text; }
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            UpdatedDisplayData(userData, null);
        }

        /// <summary>
        /// Shows userData[0] as the code, message (or, when null, the code itself) as the text, and
        /// the other user data items as further lines.
        /// </summary>
        protected void UpdatedDisplayData(object[] userData, string message)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { UpdatedDisplayData(userData, message); });
                return;
            }
            string code = userData != null && userData.Length > 0 && userData[0] != null ? userData[0].ToString() : string.Empty;
            StringBuilder text = new StringBuilder();
            text.Append(message ?? code);
            if (userData != null)
            {
                for (int i = 1; i < userData.Length; i++)
                {
                    if (userData[i] != null)
                    {
                        text.Append(Environment.NewLine).Append(userData[i]);
                    }
                }
            }
            codeLabel.Text = code;
            messageBox.Text = text.ToString();
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            Result[0] = (int)DlgBtResult.DLG_BT_RESULT_OK;
            ValidateAndClose();
        }
    }
}
