/*
 * A WinForms card control that shows a safety warning: an icon, an orange header, text labels and
 * a flow panel into which a caller can insert one extra control. The presenter beside it sends one
 * action request to the kernel and waits for its reply.
 */
using System.Drawing;
using System.Windows.Forms;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using CommonSafetyPanel.Properties;

namespace CommonSafetyPanel.Dialogs
{
    public partial class SafetyDisplayWarning : UserControl
    {
        #region Private Fields
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private Panel panel6;
        private Label lblWarningText;
        private Label label2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblSafetyWarning;
        private Label label4;
        private PictureBox pictureBox1;
        private HMIDeviceLibrary.src.Controls.CustomControls.ShadowPanel shadowPanel1;
        #endregion

        #region Ctor

        public SafetyDisplayWarning()
        {
            InitializeComponent();
        }

        #endregion
        #region Creation UI

        public Control ControlToAdd
        {
            // The designer puts lblSafetyWarning at index 0 and label4 at index 1, so until a
            // control is assigned this returns label4.
            get { return this.flowLayoutPanel1.Controls[1]; }
            set
            {
                // Adding appends the control at the end; the next call then moves it to index 1,
                // between lblSafetyWarning and label4, which shifts label4 to index 2.
                flowLayoutPanel1?.Controls.Add(value);
                flowLayoutPanel1?.Controls.SetChildIndex(value, 1);
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyDisplayWarning));
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.panel6 = new Panel();
            this.lblWarningText = new Label();
            this.label2 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.lblSafetyWarning = new Label();
            this.label4 = new Label();
            this.pictureBox1 = new PictureBox();
            this.shadowPanel1 = new HMIDeviceLibrary.src.Controls.CustomControls.ShadowPanel();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.shadowPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(228, 127, 0);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            this.label1.BackColor = Color.FromArgb(228, 127, 0);
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = FlatStyle.Flat;
            this.label1.ForeColor = Color.White;
            this.label1.Name = "label1";
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.Silver;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // lblWarningText
            // 
            resources.ApplyResources(this.lblWarningText, "lblWarningText");
            this.lblWarningText.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblWarningText.Name = "lblWarningText";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.FromArgb(51, 51, 51);
            this.label2.Name = "label2";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblSafetyWarning);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblSafetyWarning
            // 
            resources.ApplyResources(this.lblSafetyWarning, "lblSafetyWarning");
            this.lblSafetyWarning.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblSafetyWarning.Name = "lblSafetyWarning";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = Color.FromArgb(51, 51, 51);
            this.label4.Name = "label4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Safety_Icon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // shadowPanel1
            // 
            this.shadowPanel1.BackColor = Color.White;
            this.shadowPanel1.BorderStyle = BorderStyle.Fixed3D;
            this.shadowPanel1.Controls.Add(this.pictureBox1);
            this.shadowPanel1.Controls.Add(this.flowLayoutPanel1);
            this.shadowPanel1.Controls.Add(this.label2);
            this.shadowPanel1.Controls.Add(this.lblWarningText);
            this.shadowPanel1.Controls.Add(this.panel6);
            this.shadowPanel1.Controls.Add(this.panel1);
            resources.ApplyResources(this.shadowPanel1, "shadowPanel1");
            this.shadowPanel1.Name = "shadowPanel1";
            // 
            // SafetyDisplayWarning
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.shadowPanel1);
            this.Name = "SafetyDisplayWarning";
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.shadowPanel1.ResumeLayout(false);
            this.shadowPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

    public class SafetyDisplayWarningHmiPresenter : HMIPresenter
    {
        #region Ctor

        public SafetyDisplayWarningHmiPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// Replies to asynchronous requests are not handled here.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst performActionRqst = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };

            // The call blocks until the responses come back.
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { performActionRqst });
            // A result is returned only when exactly one response arrives and it is a
            // PerformActionRspExt. In every other case the method returns null, so a null return
            // cannot be told apart from a null Result.
            if (responses != null && responses.Length == 1)
            {
                PerformActionRspExt performActionRsp =
            responses[0] as PerformActionRspExt;
                if (performActionRsp != null)
                {
                    return performActionRsp.Result;
                }
            }
            return null;
        }

        #endregion
    }

}
