using System.Windows.Forms;
using CommonDtmShared;
using GUILibraryInterfaces.DialogBox;

namespace CommonDtmFunctions.Protection
{
    /// <summary>
    /// The drive protection password prompt (ids EnterPasswordDialogBox, EnterPasswordVariantDialogBox, EnterPasswordForFCS).
    /// User data: the error text of the last try, the last typed password and, for the variant, whether transfer rights are
    /// held. Result: OK with the typed password, Cancel, or (variant, with transfer rights) eBackdoorPassword. The caller
    /// checks the password.
    /// </summary>
    public class EnterPasswordDialogBox : PSDialogBoxStandard
    {
        private readonly Label labelError = new Label();
        private readonly TextBox textBoxPassword = new TextBox();
        private readonly Button buttonContinue = new Button();

        public EnterPasswordDialogBox()
        {
            Title = Properties.Resource.PROTECTION;
            labelError.Name = "labelError";
            labelError.Dock = DockStyle.Top;
            labelError.Height = 40;
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Dock = DockStyle.Top;
            textBoxPassword.UseSystemPasswordChar = true;
            buttonContinue.Name = "buttonContinue";
            buttonContinue.Text = CommonEnums.DialogBoxResult.Continue.ToString();
            buttonContinue.Dock = DockStyle.Top;
            buttonContinue.Visible = false;
            buttonContinue.Click += (sender, e) =>
            {
                Result[0] = CommonEnums.DialogBoxResult.eBackdoorPassword;
                CloseDialogBox();
            };
            Controls.Add(buttonContinue);
            Controls.Add(textBoxPassword);
            Controls.Add(new Label { Text = "Password", Dock = DockStyle.Top, Height = 20, TextAlign = System.Drawing.ContentAlignment.BottomLeft });
            Controls.Add(labelError);
            Padding = new Padding(8, 8, 8, 0);
            Size = new System.Drawing.Size(380, 200);
        }

        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            labelError.Text = userData != null && userData.Length > 0 ? userData[0] as string : null;
            textBoxPassword.Text = userData != null && userData.Length > 1 ? userData[1] as string : null;
            buttonContinue.Visible = userData != null && userData.Length > 2 && true.Equals(userData[2]);
        }

        protected override bool ValidateDialog()
        {
            Result[1] = textBoxPassword.Text;
            return true;
        }
    }
}
