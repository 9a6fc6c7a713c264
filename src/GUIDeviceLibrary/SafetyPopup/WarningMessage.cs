/*
 * Shows a danger warning dialog whose header, body, failure and footer texts come from the library
 * resources and are set again on each UI culture change. The outcome goes into slot 0 of the
 * Result array: 0 when the cancel button is clicked, 1 when Alt+F is pressed. The dialog closes in
 * both cases. InitializeComponent builds the layout, the colours and the warning image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.Resources;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary;
using KernelInterfaces.Techno;
using FilesManager;
using KernelInterfaces;
using ArchitectureLayer.Services;
using GUIDeviceLibrary.Properties;
using GUIManager;
using System.Globalization;


namespace GUIDeviceLibrary.SafetyPopup
{
    public class WarningMessage : GUILibraryInterfaces.DialogBox.PSDialogBoxGeneric
    {
        #region Private Fields 
        private System.ComponentModel.IContainer components;        
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblDanger;
        private System.Windows.Forms.Panel pnlBase;
        private System.Windows.Forms.Panel pnlDanger;
        private System.Windows.Forms.Label lblMessageHeader;
        private System.Windows.Forms.Label lblMessageBody;
        private System.Windows.Forms.Label lblMessageFailure;
        private System.Windows.Forms.Label lblMessageFooter;
        private System.Windows.Forms.Button btnCancel;
        #endregion


        #region Constructor

        /// <summary>
        /// WarningMessage constructor
        /// </summary>
        public WarningMessage()
        {
            InitializeComponent();
            // Must follow InitializeComponent because the labels exist only then, and it replaces
            // any text the resource manager applied to them.
            SetMessageStrings();
        }

        /// <summary>
        /// SetMessageStrings method
        /// </summary>
        private void SetMessageStrings()
        {
            lblMessageHeader.Text = global::GUIDeviceLibrary.Properties.Resources.Message_DangerDialogHeader;
            lblMessageBody.Text = global::GUIDeviceLibrary.Properties.Resources.Message_DangerDialogBody;
            lblMessageFailure.Text = global::GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFailure;
            lblMessageFooter.Text = global::GUIDeviceLibrary.Properties.Resources.Message_DangerDialogFooter;
        }

        /// <summary>
        /// ChangeUICulture method
        /// </summary>
        public override void ChangeUICulture(CultureInfo newCulture)
        {
            base.ChangeUICulture(newCulture);
            // The base handles the culture change first; the four message texts are then read
            // again from the resources.
            SetMessageStrings();
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            bool check = false;

            // Only Alt+F arriving with one of these two message ids sets the flag; base processing
            // still runs first, and its result is returned unchanged.
            if ((message.Msg == 0x0100) || (message.Msg == 0x0104))
            {
                if (keyData == (Keys.F | Keys.Alt))
                    check = true;
            }

            bool result;

            result = base.ProcessCmdKey(ref message, keyData);

            // Result must already be an object array with at least one slot, otherwise the cast or
            // the index throws.
            if (check)
            {
                ((object[])this.Result)[0] = 1;

                this.CloseDialogBox();
            }

            return result;

        }

        /// <summary>
        /// Handled the cancel button's Click event
        /// </summary>
        /// <param name="sender">Parameter is not used</param>
        /// <param name="eventArguments">Parameter is not used</param>
        private void cancelButton_Click(object sender, System.EventArgs eventArguments)
        {
            ((object[])this.Result)[0] = 0;
            // Slot 0 now holds 0, which callers read as cancel, as opposed to 1 from Alt+F.
            this.CloseDialogBox();
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Clean up any resources beings used.
        /// </summary>
        /// <param name="disposing">Parameter is not used</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base
            // release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningMessage));
            this.lblMessageHeader = new System.Windows.Forms.Label();
            this.lblMessageBody = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.lblMessageFooter = new System.Windows.Forms.Label();
            this.lblMessageFailure = new System.Windows.Forms.Label();
            this.pnlDanger = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDanger = new System.Windows.Forms.Label();
            this.pnlBase.SuspendLayout();
            this.pnlDanger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessageHeader
            // 
            resources.ApplyResources(this.lblMessageHeader, "lblMessageHeader");
            this.lblMessageHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageHeader.Name = "lblMessageHeader";
            // 
            // lblMessageBody
            // 
            this.lblMessageBody.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblMessageBody, "lblMessageBody");
            this.lblMessageBody.Name = "lblMessageBody";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // pnlBase
            // 
            this.pnlBase.BackColor = System.Drawing.Color.White;
            this.pnlBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBase.Controls.Add(this.btnCancel);
            this.pnlBase.Controls.Add(this.lblMessageFooter);
            this.pnlBase.Controls.Add(this.lblMessageFailure);
            this.pnlBase.Controls.Add(this.pnlDanger);
            this.pnlBase.Controls.Add(this.lblMessageHeader);
            resources.ApplyResources(this.pnlBase, "pnlBase");
            this.pnlBase.Name = "pnlBase";
            // 
            // lblMessageFooter
            // 
            resources.ApplyResources(this.lblMessageFooter, "lblMessageFooter");
            this.lblMessageFooter.Name = "lblMessageFooter";
            // 
            // lblMessageFailure
            // 
            resources.ApplyResources(this.lblMessageFailure, "lblMessageFailure");
            this.lblMessageFailure.Name = "lblMessageFailure";
            // 
            // pnlDanger
            // 
            this.pnlDanger.BackColor = System.Drawing.Color.Red;
            this.pnlDanger.Controls.Add(this.pictureBox1);
            this.pnlDanger.Controls.Add(this.lblDanger);
            resources.ApplyResources(this.pnlDanger, "pnlDanger");
            this.pnlDanger.Name = "pnlDanger";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GUIDeviceLibrary.Properties.Resources.ExclamWhite;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblDanger
            // 
            resources.ApplyResources(this.lblDanger, "lblDanger");
            this.lblDanger.ForeColor = System.Drawing.Color.White;
            this.lblDanger.Name = "lblDanger";
            // 
            // WarningMessage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.lblMessageBody);
            this.Controls.Add(this.pnlBase);
            this.Name = "WarningMessage";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetOperation;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetOperation;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.GetOperation;
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.pnlDanger.ResumeLayout(false);
            this.pnlDanger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
