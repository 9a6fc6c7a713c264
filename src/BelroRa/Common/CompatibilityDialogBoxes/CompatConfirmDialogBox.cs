using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace BelroRa.Common.CompatibilityDialogBoxes
{
    /// <summary>
    /// Dialog box confirmation generic class.
    /// </summary>
    public class CompatConfirmDialogBox : PSDialogBoxGeneric
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Command bar of the dialog box.
        /// </summary>
        protected CompatibilityCommandBar commandBar;

        /// <summary>
        /// Label displaying the question.
        /// </summary>
        private System.Windows.Forms.Label question;

        /// <summary>
        /// Label displaying the confirmation message.
        /// </summary>
        private System.Windows.Forms.Label confirmationLabel;

        /// <summary>
        /// Picture displayed beside the message.
        /// </summary>
        private System.Windows.Forms.PictureBox resultPictureBox;

        // Default constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CompatConfirmDialogBox"/> class.
        /// </summary>
        public CompatConfirmDialogBox()
        {
            // Must follow InitializeComponent, which creates commandBar.
            InitializeComponent();

            // Attaching event delegates
            commandBar.ButtonClickedEvent += new CompatibilityCommandBar.CommandBarActionHandler(this.OnButtonClicked);
        }

        /// <summary>
        /// Build the control.
        /// </summary>
        /// <param name="context">Indicate the context .</param>
        public override void BuildLayout(string context)
        {
            // Defaults to Cancel, so closing the box without pressing a button reports Cancel.
            base.BuildLayout(context);
            ((object[])this.Result)[0] = DialogBoxUtility.DialogBoxResult.Cancel;
        }

        /// <summary>
        /// Sets the initial parameter for dialog box.
        /// </summary>
        /// <param name="userData">Data.</param>
        public override void SetUserData(params object[] userData)
        {
            // Expects userData[0] to be an IList<string> holding at least the confirmation text
            // and then the question, and userData[1] to be a DialogBoxStyle. Anything else throws.
            base.SetUserData(userData);
            IList<string> strList = userData[0] as IList<string>;
            this.DialogBoxStyle = (DialogBoxUtility.DialogBoxStyle)userData[1];
            confirmationLabel.Text = strList[0];
            question.Text = strList[1];
        }

        /// <summary>
        /// Gets or sets the dialog box style.
        /// </summary>
        /// <value> Style for the dialo box.</value>
        [Description("Predefined DialogResult Box")]
        public DialogBoxUtility.DialogBoxStyle DialogBoxStyle
        {
            get
            {
                return commandBar.DialogBoxStyle;
            }

            set
            {
                // The command bar repaints immediately, so the visible buttons follow the new
                // style.
                commandBar.DialogBoxStyle = (DialogBoxUtility.DialogBoxStyle)value;
            }
        }

        /// <summary>
        /// Function that handles the button click.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="result">Result of button clicked.</param>
        protected void OnButtonClicked(object sender, int result)
        {
            ((object[])this.Result)[0] = result;

            // The slot first holds the raw int. The cases below replace it with the matching
            // DialogBoxResult, so only unknown codes stay as an int.
            switch (result)
            {
                case (int)DialogBoxUtility.DialogBoxResult.OK:
                    this.ValidateDialog(DialogBoxUtility.DialogBoxResult.OK);
                    break;
                case (int)DialogBoxUtility.DialogBoxResult.Ignore:
                    this.ValidateDialog(DialogBoxUtility.DialogBoxResult.Ignore);
                    break;
                case (int)DialogBoxUtility.DialogBoxResult.Continue:
                    this.ValidateDialog(DialogBoxUtility.DialogBoxResult.Continue);
                    break;
                case (int)DialogBoxUtility.DialogBoxResult.Cancel:
                    this.CancelDialog();
                    break;
                case (int)DialogBoxUtility.DialogBoxResult.Help:
                    this.HelpDialog();
                    break;
            }

            // Closes for every code, Help included.
            this.CloseDialogBox();
        }

        /// <summary>
        /// Function to validated the dialog.
        /// </summary>
        /// <param name="result">Result of the confirmation dialog box.</param>
        protected void ValidateDialog(DialogBoxUtility.DialogBoxResult result)
        {
            ((object[])this.Result)[0] = result;
        }

        /// <summary>
        /// Function to cancel the dialog.
        /// </summary>
        protected void CancelDialog()
        {
            ((object[])this.Result)[0] = DialogBoxUtility.DialogBoxResult.Cancel;
        }

        /// <summary>
        /// Function to request help from the dialog.
        /// </summary>
        protected void HelpDialog()
        {
            ((object[])this.Result)[0] = DialogBoxUtility.DialogBoxResult.Help;
        }

        /// <summary>
        /// Dispose method to remove the memory.
        /// </summary>
        /// <param name="disposing">Flag to check disposing initiated.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatConfirmDialogBox));
            this.question = new System.Windows.Forms.Label();
            this.confirmationLabel = new System.Windows.Forms.Label();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.commandBar = new CompatibilityCommandBar();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();

            // question
            resources.ApplyResources(this.question, "question");
            this.question.Name = "question";

            // confirmationLabel
            resources.ApplyResources(this.confirmationLabel, "confirmationLabel");
            this.confirmationLabel.Name = "confirmationLabel";

            // resultPictureBox
            this.resultPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.resultPictureBox.ErrorImage = null;
            this.resultPictureBox.Image = BelroRa.Properties.Resources.info;
            resources.ApplyResources(this.resultPictureBox, "resultPictureBox");
            this.resultPictureBox.InitialImage = null;
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.TabStop = false;

            // commandBar
            this.commandBar.BackColor = System.Drawing.SystemColors.Control;
            this.commandBar.DialogBoxStyle = DialogBoxUtility.DialogBoxStyle.OK;
            resources.ApplyResources(this.commandBar, "commandBar");
            this.commandBar.Name = "commandBar";

            // CompatConfirmDialogBox
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.resultPictureBox);
            this.Controls.Add(this.confirmationLabel);
            this.Controls.Add(this.question);
            this.Controls.Add(this.commandBar);
            this.Name = "CompatConfirmDialogBox";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.Title = "Incompatible Firmware";
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
