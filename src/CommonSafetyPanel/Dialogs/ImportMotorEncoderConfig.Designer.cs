using CommonDtmControls.CustomControls;
using static GUILibraryInterfaces.Common.PropertyModel;
using HMIDeviceLibrary.src.Controls.CustomControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyPanel.Dialogs
{
    public partial class ImportMotorEncoderConfig
    {
        private ShadowPanel shadowPanel1;
        private Panel panel1;
        private Label btnClose;
        private Label lblHeader;
        private CurvedButton btnContinue;
        private CurvedButton btnCancel;
        private Label lblTitleText;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label4;
        private Label label3;
        private Label label7;
        private Label label5;
        private Label label6;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel6;
        private Label lblNote;
        private Label label1;
        private Label lblErrorMessage;
        private PictureBox ErrorMessageIcon;

        private void InitializeComponent()
        {
            this.shadowPanel1 = new ShadowPanel();
            this.ErrorMessageIcon = new PictureBox();
            this.lblErrorMessage = new Label();
            this.lblNote = new Label();
            this.lblTitleText = new Label();
            this.panel6 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label5 = new Label();
            this.label7 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.btnCancel = new CurvedButton();
            this.btnContinue = new CurvedButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.btnClose = new Label();
            this.lblHeader = new Label();
            this.shadowPanel1.SuspendLayout();
            ((ISupportInitialize)this.ErrorMessageIcon).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // shadowPanel1
            // 
            this.shadowPanel1.BackColor = Color.White;
            this.shadowPanel1.BorderStyle = BorderStyle.Fixed3D;
            this.shadowPanel1.Controls.Add(this.ErrorMessageIcon);
            this.shadowPanel1.Controls.Add(this.lblErrorMessage);
            this.shadowPanel1.Controls.Add(this.lblNote);
            this.shadowPanel1.Controls.Add(this.lblTitleText);
            this.shadowPanel1.Controls.Add(this.panel6);
            this.shadowPanel1.Controls.Add(this.tableLayoutPanel2);
            this.shadowPanel1.Controls.Add(this.btnCancel);
            this.shadowPanel1.Controls.Add(this.btnContinue);
            this.shadowPanel1.Controls.Add(this.flowLayoutPanel1);
            this.shadowPanel1.Controls.Add(this.panel1);
            this.shadowPanel1.Location = new Point(3, 3);
            this.shadowPanel1.Name = "shadowPanel1";
            this.shadowPanel1.Size = new Size(1037, 499);
            this.shadowPanel1.TabIndex = 99;
            // 
            // ErrorMessageIcon
            // 
            this.ErrorMessageIcon.Location = new Point(61, 453);
            this.ErrorMessageIcon.Name = "ErrorMessageIcon";
            this.ErrorMessageIcon.Size = new Size(35, 35);
            this.ErrorMessageIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.ErrorMessageIcon.TabIndex = 34;
            this.ErrorMessageIcon.TabStop = false;
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.AutoSize = true;
            this.lblErrorMessage.ForeColor = Color.Red;
            this.lblErrorMessage.Location = new Point(111, 462);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new Size(0, 17);
            this.lblErrorMessage.TabIndex = 33;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new Font("Arial Narrow", 10F, FontStyle.Bold | FontStyle.Italic);
            this.lblNote.Location = new Point(17, 459);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(0, 22);
            this.lblNote.TabIndex = 32;
            this.lblNote.Visible = false;
            // 
            // lblTitleText
            // 
            this.lblTitleText.AutoSize = true;
            this.lblTitleText.Font = new Font("Arial", 11F);
            this.lblTitleText.Location = new Point(22, 59);
            this.lblTitleText.Margin = new Padding(5, 10, 1, 1);
            this.lblTitleText.Name = "lblTitleText";
            this.lblTitleText.Size = new Size(845, 22);
            this.lblTitleText.TabIndex = 19;
            this.lblTitleText.Text = "The following table provides Encoder configuration which will be imported, Do you wish to continue?";
            this.lblTitleText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.FromArgb(230, 230, 230);
            this.panel6.Location = new Point(1, 444);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(1032, 2);
            this.panel6.TabIndex = 30;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.FromArgb(230, 230, 230);
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 18F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 46F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 28F));
            this.tableLayoutPanel2.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label7, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 4, 0);
            this.tableLayoutPanel2.Location = new Point(10, 118);
            this.tableLayoutPanel2.Margin = new Padding(5, 20, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            this.tableLayoutPanel2.Size = new Size(1014, 47);
            this.tableLayoutPanel2.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Arial", 11F);
            this.label5.ForeColor = Color.FromArgb(51, 51, 51);
            this.label5.Location = new Point(223, 1);
            this.label5.Margin = new Padding(1);
            this.label5.Name = "label5";
            this.label5.Size = new Size(464, 45);
            this.label5.TabIndex = 24;
            this.label5.Text = "Parameters";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 25F);
            this.label7.ForeColor = Color.FromArgb(203, 203, 203);
            this.label7.Location = new Point(689, 0);
            this.label7.Margin = new Padding(1, 0, 1, 1);
            this.label7.Name = "label7";
            this.label7.Size = new Size(38, 46);
            this.label7.TabIndex = 26;
            this.label7.Text = "|";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 25F);
            this.label4.ForeColor = Color.FromArgb(203, 203, 203);
            this.label4.Location = new Point(183, 0);
            this.label4.Margin = new Padding(1, 0, 1, 1);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 46);
            this.label4.TabIndex = 23;
            this.label4.Text = "|";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 11F);
            this.label3.ForeColor = Color.FromArgb(51, 51, 51);
            this.label3.Location = new Point(1, 1);
            this.label3.Margin = new Padding(1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(180, 45);
            this.label3.TabIndex = 22;
            this.label3.Text = "Code";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Arial", 11F);
            this.label6.ForeColor = Color.FromArgb(51, 51, 51);
            this.label6.Location = new Point(729, 1);
            this.label6.Margin = new Padding(1);
            this.label6.Name = "label6";
            this.label6.Size = new Size(284, 45);
            this.label6.TabIndex = 25;
            this.label6.Text = "Value";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Left;
            this.btnCancel.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.btnCancel.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(856, 453);
            this.btnCancel.Margin = new Padding(10, 3, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(155, 34);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = AnchorStyles.Right;
            this.btnContinue.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.btnContinue.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnContinue.ImeMode = ImeMode.NoControl;
            this.btnContinue.Location = new Point(681, 453);
            this.btnContinue.Margin = new Padding(3, 3, 10, 3);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(155, 34);
            this.btnContinue.TabIndex = 17;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AccessibleRole = AccessibleRole.ScrollBar;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(10, 178);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(1014, 260);
            this.flowLayoutPanel1.TabIndex = 20;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(46, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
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
            this.panel1.Size = new Size(1033, 50);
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
            this.btnClose.Location = new Point(977, 0);
            this.btnClose.Margin = new Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(56, 50);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "X";
            this.btnClose.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.FromArgb(50, 173, 60);
            this.lblHeader.Dock = DockStyle.Left;
            this.lblHeader.FlatStyle = FlatStyle.Flat;
            this.lblHeader.Font = new Font("Arial", 14F);
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.ImeMode = ImeMode.NoControl;
            this.lblHeader.Location = new Point(0, 0);
            this.lblHeader.Margin = new Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(421, 50);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Motor Configuration";
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ImportMotorEncoderConfig
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.shadowPanel1);
            this.Name = "ImportMotorEncoderConfig";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.Size = new Size(1043, 505);
            this.shadowPanel1.ResumeLayout(false);
            this.shadowPanel1.PerformLayout();
            ((ISupportInitialize)this.ErrorMessageIcon).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
