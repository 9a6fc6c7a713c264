/*
 * Prompts for a password in a modal dialog built on PSDialogBoxGeneric. The caller supplies the
 * header and title text through SetUserData. Continue, or Return in the text box, checks the
 * entry, has ValidateDialog write Ok and the text into Result, then closes. Cancel, or the X
 * label, writes Cancel and closes. Because every path writes into Result by index, it must already
 * be an object array before the user acts.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;
using CommonDtmControls.CustomControls;
using static CommonDtmShared.CommonEnums;
using CommonSafetyPanel.Properties;

#endregion

namespace CommonSafetyPanel.Dialogs
{


    /// <summary>
    /// Modal prompt for the six-character safety configuration password; the caller reads the
    /// outcome from Result.
    /// </summary>
    public  class SafetyConfigTransferDialogBox : PSDialogBoxGeneric
    {
        #region Private Fields
        object userpassword;      
        private System.ComponentModel.IContainer components;
        private HMIDeviceLibrary.src.Controls.CustomControls.ShadowPanel shadowPanel1;
        private Label lblErrorMessage;
        private PictureBox pictureBox3;
        private TextBox txtPassword;
        private Label label2;
        private PictureBox pictureBox2;
        private Panel panel1;
        private Label btnClose;
        private Label lblHeader;
        private CommonDtmControls.CustomControls.CurvedButton btnCancel;
        private CommonDtmControls.CustomControls.CurvedButton btnContinue;
        private Label lblTitleText;
        private ToolTip ttpConfigPassword;
        private Label label1;
        private ErrorProvider epEnterPassword;
        #endregion

        #region Ctor

        public SafetyConfigTransferDialogBox()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Keeps the whole array given to SetUserData, including items past index 2 that this
        /// dialog never reads.
        /// </summary>
        public object[] UserInputData { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Expects at least three items: index 1 becomes the header and index 2 the title text. A
        /// null item throws on ToString.
        /// </summary>
        public override void SetUserData(params object[] userData)
        {
            base.SetUserData(userData);
            // A null array leaves the header and title at their designer defaults.
            if (userData != null)
            {
                 object[] userInput = userData;
                 UserInputData = userData;
                lblHeader.Text = userInput[1].ToString();
                lblTitleText.Text = userInput[2].ToString();
            }           
        }


        /// <summary>
        /// Result must already be an array with at least two slots: slot 0 gets Ok and slot 1 the
        /// entered password. The error display is cleared before the base check runs.
        /// </summary>
        protected override bool ValidateDialog()
        {     

           
            ((object[])Result)[0] = ModalResult.Ok;           
            ((object[])Result)[1] = txtPassword.Text;
            lblErrorMessage.Text = "";
            epEnterPassword.Clear();
            return base.ValidateDialog();
        }

        /// <summary>
        /// Also wired to the X label, so closing that way reports Cancel too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ((object[])Result)[0] = ModalResult.Cancel;
            // Slot 1 of Result is not written on this path, so it keeps whatever value it held
            // before.
            CloseDialogBox();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
           
            // Accepted only when the text is not all whitespace and its length equals MaxLength,
            // which is 6. "  ab1!" passes because the spaces count, while "ab1!" fails. Result is
            // filled before the dialog closes.
            if (!string.IsNullOrEmpty(txtPassword.Text.Trim()) && (txtPassword.TextLength.Equals(txtPassword.MaxLength)))
            {
                // The dialog closes whatever ValidateDialog returns.
                ValidateDialog();
                CloseDialogBox();
            }
            else
            {
                // The dialog stays open, so the user can correct the entry and try again.
                lblErrorMessage.Text = Resources.IncorrectPassword;
                epEnterPassword.SetError(lblErrorMessage, Resources.IncorrectPassword);
            }
        }
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {

            // Return runs the same check as Continue.
            if (e.KeyCode == Keys.Return)
            {
                // MaxLength stops typing after 6 characters, so this length test passes only once
                // the box is full. Changing MaxLength changes the required length for both Return
                // and Continue.
                if (!string.IsNullOrEmpty(txtPassword.Text.Trim()) && (txtPassword.TextLength.Equals(txtPassword.MaxLength)))
                {
                    ValidateDialog();
                    CloseDialogBox();
                }
                else
                {
                    lblErrorMessage.Text = Resources.IncorrectPassword;
                    epEnterPassword.SetError(lblErrorMessage, Resources.IncorrectPassword);
                }
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// The components container owns the tooltip and the error provider, so both are released
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout between SuspendLayout and ResumeLayout. MaxLength 6 sets the length
        /// the input checks require. The X label is wired to the same handler as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.shadowPanel1 = new HMIDeviceLibrary.src.Controls.CustomControls.ShadowPanel();
            this.label1 = new Label();
            this.lblErrorMessage = new Label();
            this.pictureBox3 = new PictureBox();
            this.txtPassword = new TextBox();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.panel1 = new Panel();
            this.btnClose = new Label();
            this.lblHeader = new Label();
            this.btnCancel = new CommonDtmControls.CustomControls.CurvedButton();
            this.btnContinue = new CommonDtmControls.CustomControls.CurvedButton();
            this.lblTitleText = new Label();
            this.ttpConfigPassword = new ToolTip(this.components);
            this.epEnterPassword = new ErrorProvider(this.components);
            this.shadowPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epEnterPassword)).BeginInit();
            this.SuspendLayout();
            // 
            // shadowPanel1
            // 
            this.shadowPanel1.BackColor = Color.White;
            this.shadowPanel1.BorderStyle = BorderStyle.Fixed3D;
            this.shadowPanel1.Controls.Add(this.label1);
            this.shadowPanel1.Controls.Add(this.lblErrorMessage);
            this.shadowPanel1.Controls.Add(this.pictureBox3);
            this.shadowPanel1.Controls.Add(this.txtPassword);
            this.shadowPanel1.Controls.Add(this.label2);
            this.shadowPanel1.Controls.Add(this.pictureBox2);
            this.shadowPanel1.Controls.Add(this.panel1);
            this.shadowPanel1.Controls.Add(this.btnCancel);
            this.shadowPanel1.Controls.Add(this.btnContinue);
            this.shadowPanel1.Controls.Add(this.lblTitleText);
            this.shadowPanel1.Location = new Point(-1, 2);
            this.shadowPanel1.Name = "shadowPanel1";
            this.shadowPanel1.Size = new Size(527, 304);
            this.shadowPanel1.TabIndex = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(51, 51, 51);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(190, 184);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 17);
            this.label1.TabIndex = 112;
            this.label1.Visible = false;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblErrorMessage.ImeMode = ImeMode.NoControl;
            this.lblErrorMessage.Location = new Point(174, 180);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new Size(0, 17);
            this.lblErrorMessage.TabIndex = 111;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resources.Info_Blue;
            this.pictureBox3.ImeMode = ImeMode.NoControl;
            this.pictureBox3.Location = new Point(432, 140);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(18, 18);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 110;
            this.pictureBox3.TabStop = false;
            this.ttpConfigPassword.SetToolTip(this.pictureBox3, "Password policies\r\n- Password must contain 6 characters.\r\n- Must contains at least 1 Number.\r\n- Must contains at least 1 Alphabetical character.\r\n- Must contains at least 1 Special character.");
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(173, 137);
            this.txtPassword.MaxLength = 6;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(253, 25);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyDown += new KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F);
            this.label2.ForeColor = Color.FromArgb(51, 51, 51);
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(170, 110);
            this.label2.Name = "label2";
            this.label2.Size = new Size(113, 17);
            this.label2.TabIndex = 101;
            this.label2.Text = "Enter Password";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resources.key;
            this.pictureBox2.ImeMode = ImeMode.NoControl;
            this.pictureBox2.Location = new Point(27, 77);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(123, 99);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 99;
            this.pictureBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(50, 173, 60);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.lblHeader);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Font = new Font("Arial", 9F);
            this.panel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(523, 53);
            this.panel1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(50, 173, 60);
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Arial", 14F);
            this.btnClose.ForeColor = Color.White;
            this.btnClose.ImeMode = ImeMode.NoControl;
            this.btnClose.Location = new Point(467, 0);
            this.btnClose.Margin = new Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(56, 53);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "X";
            this.btnClose.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.FromArgb(50, 173, 60);
            this.lblHeader.Dock = DockStyle.Left;
            this.lblHeader.FlatStyle = FlatStyle.Flat;
            this.lblHeader.Font = new Font("Arial", 18F);
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.ImeMode = ImeMode.NoControl;
            this.lblHeader.Location = new Point(0, 0);
            this.lblHeader.Margin = new Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(426, 53);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "  Enter safety configuration password";
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(315, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(111, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.btnContinue.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnContinue.ImeMode = ImeMode.NoControl;
            this.btnContinue.Location = new Point(173, 204);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(111, 35);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // lblTitleText
            // 
            this.lblTitleText.AutoSize = true;
            this.lblTitleText.Font = new Font("Arial", 9F);
            this.lblTitleText.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTitleText.ImeMode = ImeMode.NoControl;
            this.lblTitleText.Location = new Point(170, 77);
            this.lblTitleText.Name = "lblTitleText";
            this.lblTitleText.Size = new Size(305, 17);
            this.lblTitleText.TabIndex = 2;
            this.lblTitleText.Text = "Enter the password of the safety configuration";
            // 
            // ttpConfigPassword
            // 
            this.ttpConfigPassword.AutoPopDelay = 500000000;
            this.ttpConfigPassword.InitialDelay = 500;
            this.ttpConfigPassword.ReshowDelay = 100;
            // 
            // epEnterPassword
            // 
            this.epEnterPassword.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.epEnterPassword.ContainerControl = this;
            this.epEnterPassword.RightToLeft = true;
            // 
            // SafetyConfigTransferDialogBox
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.shadowPanel1);
            this.Name = "SafetyConfigTransferDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.Size = new Size(529, 308);
            this.shadowPanel1.ResumeLayout(false);
            this.shadowPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epEnterPassword)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion



    }
}
