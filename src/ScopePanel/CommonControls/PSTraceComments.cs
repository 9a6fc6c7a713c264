/*
 * A dialog where the user enters or edits a free-text comment, with the outcome reported through
 * the base class's Result array. SetUserData fills the text box from the first user-data item. A
 * command bar click first writes the button index into Result[0], then replaces it with an object
 * array ("OK" plus the comment, or just "Cancel") and closes the dialog. The click handler is
 * attached in the constructor and detached in Unload.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.DialogBox;

namespace ScopePanel.CommonControls
{
    [ToolboxItem(false)]
    public sealed class PSTraceComments : PSDialogBoxGeneric
    {
        public PSTraceComments()
        {
            InitializeComponent();
            // This subscription is removed only in Unload, so Unload must run for the dialog to
            // stop receiving command bar clicks.
            commandBar.ButtonClickedEvent += OnButtonClicked;
        }

        private string Comment
        {
            get { return txtComment.Text; }
            set
            {
                txtComment.Text = value;
                // Putting the caret after the last character lets typing continue the existing
                // comment.
                txtComment.SelectionStart = txtComment.Text.Length;
            }
        }

        public override void Unload()
        {
            commandBar.ButtonClickedEvent -= OnButtonClicked;
            base.Unload();
        }

        public override void SetUserData( params object[] userData )
        {
            base.SetUserData( userData );
            if( userData == null )
                return;
            if(userData.Length != 0)
            {
                //set the comment text box with the comment the user has already added.
                string comment = userData[0] as string;
                // A null, empty or non-string first item leaves the box empty.
                Comment = !string.IsNullOrEmpty( comment ) ? comment : string.Empty;
            }
        }

        private void OnButtonClicked( object sender, int result )
        {
            ((object[])Result)[0] = result;
            // Button 0 cancels and button 1 confirms. Any other index leaves the raw int in
            // Result[0], and the dialog still closes.
            switch(result)
            {
                case 0:
                    CancelDialog();
                    break;
                case 1:
                    ValidateDialog();
                    break;
            }
            CloseDialogBox();
        }

        private void ValidateDialog()
        {
            //no rules applied to the comment feild on Validation.
            ((object[])Result)[0] = new object[] { "OK", Comment };
        }

        private void CancelDialog()
        {
            ((object[])Result)[0] = new object[] { "Cancel" }; // Cancel Operation
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private IContainer components;
        private RichTextBox txtComment;
        private CommandBar commandBar;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSTraceComments));
            this.txtComment = new System.Windows.Forms.RichTextBox();
            this.commandBar = new GUILibraryInterfaces.DialogBox.CommandBar();
            this.SuspendLayout();
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // commandBar
            // 
            this.commandBar.DialogBoxStyle = (GUILibraryInterfaces.DialogBox.DialogBoxStyle)3;
            resources.ApplyResources(this.commandBar, "commandBar");
            this.commandBar.Name = "commandBar";
            // 
            // PSTraceComments
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.commandBar);
            this.Name = "PSTraceComments";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
