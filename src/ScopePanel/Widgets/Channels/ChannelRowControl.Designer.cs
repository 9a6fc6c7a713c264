namespace ScopePanel.Widgets.Channels
{
    partial class ChannelRowControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code


        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblChannelText = new System.Windows.Forms.Label();
            this.cbChannelEnabled = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.pnlChannelColor = new System.Windows.Forms.Panel();
            this.cbManualScaling = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.pnlRowControl = new System.Windows.Forms.Panel();
            this.pnlScaling = new System.Windows.Forms.Panel();
            this.cmbScalelike = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbInvertYaxis = new System.Windows.Forms.CheckBox();
            this.cmbZeroPosition = new System.Windows.Forms.ComboBox();
            this.cmbScaling = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlParent = new ScopePanel.CommonControls.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbChannelEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbManualScaling)).BeginInit();
            this.pnlRowControl.SuspendLayout();
            this.pnlScaling.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblChannelText
            // 
            this.lblChannelText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblChannelText.BackColor = System.Drawing.Color.Transparent;
            this.lblChannelText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblChannelText.Location = new System.Drawing.Point(52, 3);
            this.lblChannelText.Name = "lblChannelText";
            this.lblChannelText.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.lblChannelText.Size = new System.Drawing.Size(251, 22);
            this.lblChannelText.TabIndex = 1;
            this.lblChannelText.Text = "label1";
            this.lblChannelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblChannelText.Click += new System.EventHandler(this.lblChannelText_Click);
            // 
            // cbChannelEnabled
            // 
            this.cbChannelEnabled.BackColor = System.Drawing.Color.Transparent;
            this.cbChannelEnabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.cbChannelEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbChannelEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbChannelEnabled.Checked = true;
            this.cbChannelEnabled.CheckedImage = global::ScopePanel.Properties.Resources.Eye_16_trans;
            this.cbChannelEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbChannelEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbChannelEnabled.ForeColor = System.Drawing.Color.Transparent;
            this.cbChannelEnabled.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.cbChannelEnabled.GradientStart = System.Drawing.SystemColors.Control;
            this.cbChannelEnabled.HotBorderColor = System.Drawing.Color.Transparent;
            this.cbChannelEnabled.ImageCheckBox = true;
            this.cbChannelEnabled.ImageCheckBoxSize = new System.Drawing.Size(16, 16);
            this.cbChannelEnabled.Location = new System.Drawing.Point(5, 5);
            this.cbChannelEnabled.Name = "cbChannelEnabled";
            this.cbChannelEnabled.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.cbChannelEnabled.ShadowColor = System.Drawing.Color.Black;
            this.cbChannelEnabled.ShadowOffset = new System.Drawing.Point(2, 2);
            this.cbChannelEnabled.Size = new System.Drawing.Size(18, 18);
            this.cbChannelEnabled.TabIndex = 0;
            this.cbChannelEnabled.ThemesEnabled = false;
            this.cbChannelEnabled.UncheckedImage = global::ScopePanel.Properties.Resources.HideChannel_16_trans;
            this.cbChannelEnabled.CheckedChanged += new Syncfusion.Windows.Forms.Tools.CheckedChangedEventHandler(this.cbChannelEnabled_CheckedChanged);
            // 
            // pnlChannelColor
            // 
            this.pnlChannelColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChannelColor.BackColor = System.Drawing.SystemColors.Window;
            this.pnlChannelColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlChannelColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlChannelColor.Location = new System.Drawing.Point(309, 5);
            this.pnlChannelColor.Name = "pnlChannelColor";
            this.pnlChannelColor.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pnlChannelColor.Size = new System.Drawing.Size(16, 16);
            this.pnlChannelColor.TabIndex = 2;
            this.pnlChannelColor.Click += new System.EventHandler(this.PnlChannelColor_Click);
            // 
            // cbManualScaling
            // 
            this.cbManualScaling.BackColor = System.Drawing.Color.Transparent;
            this.cbManualScaling.BorderColor = System.Drawing.Color.Gainsboro;
            this.cbManualScaling.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbManualScaling.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbManualScaling.Checked = true;
            this.cbManualScaling.CheckedImage = global::ScopePanel.Properties.Resources.Axis_16_trans;
            this.cbManualScaling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbManualScaling.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbManualScaling.ForeColor = System.Drawing.Color.Transparent;
            this.cbManualScaling.GradientEnd = System.Drawing.SystemColors.ControlDark;
            this.cbManualScaling.GradientStart = System.Drawing.SystemColors.Control;
            this.cbManualScaling.HotBorderColor = System.Drawing.Color.Transparent;
            this.cbManualScaling.ImageCheckBox = true;
            this.cbManualScaling.ImageCheckBoxSize = new System.Drawing.Size(16, 16);
            this.cbManualScaling.Location = new System.Drawing.Point(28, 5);
            this.cbManualScaling.Name = "cbManualScaling";
            this.cbManualScaling.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.cbManualScaling.ShadowColor = System.Drawing.Color.Black;
            this.cbManualScaling.ShadowOffset = new System.Drawing.Point(2, 2);
            this.cbManualScaling.Size = new System.Drawing.Size(18, 18);
            this.cbManualScaling.TabIndex = 3;
            this.cbManualScaling.ThemesEnabled = false;
            this.cbManualScaling.UncheckedImage = global::ScopePanel.Properties.Resources.NoAxis_16_trans;
            this.cbManualScaling.CheckStateChanged += new System.EventHandler(this.cbManualScaling_CheckStateChanged);
            // 
            // pnlRowControl
            // 
            this.pnlRowControl.Controls.Add(this.lblChannelText);
            this.pnlRowControl.Controls.Add(this.cbChannelEnabled);
            this.pnlRowControl.Controls.Add(this.pnlChannelColor);
            this.pnlRowControl.Controls.Add(this.cbManualScaling);
            this.pnlRowControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRowControl.Location = new System.Drawing.Point(0, 0);
            this.pnlRowControl.Name = "pnlRowControl";
            this.pnlRowControl.Size = new System.Drawing.Size(328, 30);
            this.pnlRowControl.TabIndex = 4;
            // 
            // pnlScaling
            // 
            this.pnlScaling.Controls.Add(this.cmbScalelike);
            this.pnlScaling.Controls.Add(this.label5);
            this.pnlScaling.Controls.Add(this.txtMax);
            this.pnlScaling.Controls.Add(this.txtMin);
            this.pnlScaling.Controls.Add(this.lblMin);
            this.pnlScaling.Controls.Add(this.lblMax);
            this.pnlScaling.Controls.Add(this.btnApply);
            this.pnlScaling.Controls.Add(this.label3);
            this.pnlScaling.Controls.Add(this.cbInvertYaxis);
            this.pnlScaling.Controls.Add(this.cmbZeroPosition);
            this.pnlScaling.Controls.Add(this.cmbScaling);
            this.pnlScaling.Controls.Add(this.label2);
            this.pnlScaling.Controls.Add(this.label1);
            this.pnlScaling.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScaling.Location = new System.Drawing.Point(0, 0);
            this.pnlScaling.Name = "pnlScaling";
            this.pnlScaling.Size = new System.Drawing.Size(328, 145);
            this.pnlScaling.TabIndex = 5;
            this.pnlScaling.Click += new System.EventHandler(this.pnlScaling_Click);
            // 
            // cmbScalelike
            // 
            this.cmbScalelike.FormattingEnabled = true;
            this.cmbScalelike.Location = new System.Drawing.Point(107, 96);
            this.cmbScalelike.Name = "cmbScalelike";
            this.cmbScalelike.Size = new System.Drawing.Size(121, 22);
            this.cmbScalelike.TabIndex = 12;
            this.cmbScalelike.SelectedIndexChanged += new System.EventHandler(this.cmbScalelike_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 96);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 14);
            this.label5.TabIndex = 11;
            this.label5.Text = "Scale Like :";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(269, 68);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(50, 20);
            this.txtMax.TabIndex = 10;
            this.txtMax.TextChanged += new System.EventHandler(this.txtMax_TextChanged);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(269, 44);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(50, 20);
            this.txtMin.TabIndex = 9;
            this.txtMin.TextChanged += new System.EventHandler(this.txtMin_TextChanged);
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(234, 47);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(29, 14);
            this.lblMin.TabIndex = 8;
            this.lblMin.Text = "Min :";
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(234, 73);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(33, 14);
            this.lblMax.TabIndex = 7;
            this.lblMax.Text = "Max :";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(237, 94);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(82, 23);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "Invert Y-Axis :";
            // 
            // cbInvertYaxis
            // 
            this.cbInvertYaxis.AutoSize = true;
            this.cbInvertYaxis.Location = new System.Drawing.Point(107, 121);
            this.cbInvertYaxis.Name = "cbInvertYaxis";
            this.cbInvertYaxis.Size = new System.Drawing.Size(15, 14);
            this.cbInvertYaxis.TabIndex = 4;
            this.cbInvertYaxis.UseVisualStyleBackColor = true;
            this.cbInvertYaxis.CheckedChanged += new System.EventHandler(this.cbInvertYaxis_CheckedChanged);
            // 
            // cmbZeroPosition
            // 
            this.cmbZeroPosition.FormattingEnabled = true;
            this.cmbZeroPosition.Location = new System.Drawing.Point(107, 71);
            this.cmbZeroPosition.Name = "cmbZeroPosition";
            this.cmbZeroPosition.Size = new System.Drawing.Size(121, 22);
            this.cmbZeroPosition.TabIndex = 3;
            this.cmbZeroPosition.SelectedIndexChanged += new System.EventHandler(this.cmbZeroPosition_SelectedIndexChanged);
            // 
            // cmbScaling
            // 
            this.cmbScaling.FormattingEnabled = true;
            this.cmbScaling.Location = new System.Drawing.Point(107, 44);
            this.cmbScaling.Name = "cmbScaling";
            this.cmbScaling.Size = new System.Drawing.Size(121, 22);
            this.cmbScaling.TabIndex = 2;
            this.cmbScaling.SelectedIndexChanged += new System.EventHandler(this.cmbScaling_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Zero position :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scaling :";
            // 
            // pnlParent
            // 
            this.pnlParent.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlParent.BackColor2 = System.Drawing.Color.Gainsboro;
            this.pnlParent.BorderColor = System.Drawing.SystemColors.Control;
            this.pnlParent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlParent.BorderWidth = 2;
            this.pnlParent.Controls.Add(this.pnlRowControl);
            this.pnlParent.Controls.Add(this.pnlScaling);
            this.pnlParent.Curvature = 2;
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(0, 0);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(328, 145);
            this.pnlParent.TabIndex = 13;
            // 
            // ChannelRowControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlParent);
            this.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Name = "ChannelRowControl";
            this.Size = new System.Drawing.Size(328, 145);
            ((System.ComponentModel.ISupportInitialize)(this.cbChannelEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbManualScaling)).EndInit();
            this.pnlRowControl.ResumeLayout(false);
            this.pnlScaling.ResumeLayout(false);
            this.pnlScaling.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblChannelText;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv cbChannelEnabled;
        private System.Windows.Forms.Panel pnlChannelColor;
        private Syncfusion.Windows.Forms.Tools.CheckBoxAdv cbManualScaling;
        private System.Windows.Forms.Panel pnlRowControl;
        private System.Windows.Forms.Panel pnlScaling;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbInvertYaxis;
        private System.Windows.Forms.ComboBox cmbZeroPosition;
        private System.Windows.Forms.ComboBox cmbScaling;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.ComboBox cmbScalelike;
        private System.Windows.Forms.Label label5;
        private ScopePanel.CommonControls.CPanel pnlParent;
    }
}
