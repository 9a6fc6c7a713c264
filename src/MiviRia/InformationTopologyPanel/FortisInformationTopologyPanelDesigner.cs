/*
 * Creates and arranges the panel's controls, taking layout and texts from the resource file.
 * tableLayoutPanel1 holds the characteristics group at cell (0,0). The group holds the QR panel,
 * the selector picture box (its Tag starts at "0") and the characteristics panel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MiviRia.InformationTopologyPanel
{
    partial class FortisInformationTopologyPanel
    {
        private System.Windows.Forms.GroupBox gbCharacteristics;
        private Label label1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label lblNominalPower;
        private Label lblSupplyVoltage;
        private Label lblHardware;
        private Label lblReference;
        private Label lblDeviceName;
        private Label label6;
        private Label lbNominialCurrent;
        private Label label2;
        private Label lblAliasName;
        private Label label8;
        private Panel pnlCharacteristics;
        private PictureBox pbQRcodeSelecter;
        private Panel pnlQRCode;
        private Label lblReferenceQRcode;
        private Label lblReferenceValueQRcode;
        private Label lblQRCodeInfo;
        private PictureBox pbQRCode;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Layout is suspended while the controls are added and resumed at the end, so the
        /// resource-driven layout is applied once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FortisInformationTopologyPanel));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbCharacteristics = new System.Windows.Forms.GroupBox();
            this.pnlQRCode = new System.Windows.Forms.Panel();
            this.pbQRCode = new System.Windows.Forms.PictureBox();
            this.lblQRCodeInfo = new System.Windows.Forms.Label();
            this.lblReferenceValueQRcode = new System.Windows.Forms.Label();
            this.lblReferenceQRcode = new System.Windows.Forms.Label();
            this.pbQRcodeSelecter = new System.Windows.Forms.PictureBox();
            this.pnlCharacteristics = new System.Windows.Forms.Panel();
            this.lblAliasName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblReference = new System.Windows.Forms.Label();
            this.lbNominialCurrent = new System.Windows.Forms.Label();
            this.lblHardware = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.lblSupplyVoltage = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblNominalPower = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbCharacteristics.SuspendLayout();
            this.pnlQRCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRcodeSelecter)).BeginInit();
            this.pnlCharacteristics.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbCharacteristics, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gbCharacteristics
            // 
            this.gbCharacteristics.Controls.Add(this.pnlQRCode);
            this.gbCharacteristics.Controls.Add(this.pbQRcodeSelecter);
            this.gbCharacteristics.Controls.Add(this.pnlCharacteristics);
            resources.ApplyResources(this.gbCharacteristics, "gbCharacteristics");
            this.gbCharacteristics.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.gbCharacteristics.Name = "gbCharacteristics";
            this.gbCharacteristics.TabStop = false;
            this.gbCharacteristics.MouseHover += new System.EventHandler(this.gbCharacteristics_MouseHover);
            // 
            // pnlQRCode
            // 
            this.pnlQRCode.Controls.Add(this.pbQRCode);
            this.pnlQRCode.Controls.Add(this.lblQRCodeInfo);
            this.pnlQRCode.Controls.Add(this.lblReferenceValueQRcode);
            this.pnlQRCode.Controls.Add(this.lblReferenceQRcode);
            resources.ApplyResources(this.pnlQRCode, "pnlQRCode");
            this.pnlQRCode.Name = "pnlQRCode";
            this.pnlQRCode.MouseHover += new System.EventHandler(this.gbCharacteristics_MouseHover);
            // 
            // pbQRCode
            // 
            resources.ApplyResources(this.pbQRCode, "pbQRCode");
            this.pbQRCode.Name = "pbQRCode";
            this.pbQRCode.TabStop = false;
            this.pbQRCode.Click += new System.EventHandler(this.pbQRCode_Click);
            this.pbQRCode.MouseHover += new System.EventHandler(this.pbQRCode_MouseHover);
            // 
            // lblQRCodeInfo
            // 
            resources.ApplyResources(this.lblQRCodeInfo, "lblQRCodeInfo");
            this.lblQRCodeInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblQRCodeInfo.Name = "lblQRCodeInfo";
            // 
            // lblReferenceValueQRcode
            // 
            resources.ApplyResources(this.lblReferenceValueQRcode, "lblReferenceValueQRcode");
            this.lblReferenceValueQRcode.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReferenceValueQRcode.Name = "lblReferenceValueQRcode";
            // 
            // lblReferenceQRcode
            // 
            resources.ApplyResources(this.lblReferenceQRcode, "lblReferenceQRcode");
            this.lblReferenceQRcode.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblReferenceQRcode.Name = "lblReferenceQRcode";
            // 
            // pbQRcodeSelecter
            // 
            resources.ApplyResources(this.pbQRcodeSelecter, "pbQRcodeSelecter");
            this.pbQRcodeSelecter.Image = global::MiviRia.Properties.Resources.QR;
            this.pbQRcodeSelecter.Name = "pbQRcodeSelecter";
            this.pbQRcodeSelecter.TabStop = false;
            this.pbQRcodeSelecter.Tag = "0";
            this.pbQRcodeSelecter.Click += new System.EventHandler(this.pbQRcodeSelecter_Click);
            // 
            // pnlCharacteristics
            // 
            this.pnlCharacteristics.Controls.Add(this.lblAliasName);
            this.pnlCharacteristics.Controls.Add(this.label1);
            this.pnlCharacteristics.Controls.Add(this.label3);
            this.pnlCharacteristics.Controls.Add(this.label8);
            this.pnlCharacteristics.Controls.Add(this.lblReference);
            this.pnlCharacteristics.Controls.Add(this.lbNominialCurrent);
            this.pnlCharacteristics.Controls.Add(this.lblHardware);
            this.pnlCharacteristics.Controls.Add(this.label2);
            this.pnlCharacteristics.Controls.Add(this.label4);
            this.pnlCharacteristics.Controls.Add(this.lblDeviceName);
            this.pnlCharacteristics.Controls.Add(this.lblSupplyVoltage);
            this.pnlCharacteristics.Controls.Add(this.label6);
            this.pnlCharacteristics.Controls.Add(this.label5);
            this.pnlCharacteristics.Controls.Add(this.lblNominalPower);
            resources.ApplyResources(this.pnlCharacteristics, "pnlCharacteristics");
            this.pnlCharacteristics.Name = "pnlCharacteristics";
            // 
            // lblAliasName
            // 
            resources.ApplyResources(this.lblAliasName, "lblAliasName");
            this.lblAliasName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAliasName.Name = "lblAliasName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Name = "label3";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Name = "label8";
            // 
            // lblReference
            // 
            resources.ApplyResources(this.lblReference, "lblReference");
            this.lblReference.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblReference.Name = "lblReference";
            // 
            // lbNominialCurrent
            // 
            resources.ApplyResources(this.lbNominialCurrent, "lbNominialCurrent");
            this.lbNominialCurrent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbNominialCurrent.Name = "lbNominialCurrent";
            // 
            // lblHardware
            // 
            resources.ApplyResources(this.lblHardware, "lblHardware");
            this.lblHardware.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblHardware.Name = "lblHardware";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Name = "label4";
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // lblSupplyVoltage
            // 
            resources.ApplyResources(this.lblSupplyVoltage, "lblSupplyVoltage");
            this.lblSupplyVoltage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSupplyVoltage.Name = "lblSupplyVoltage";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label5.Name = "label5";
            // 
            // lblNominalPower
            // 
            resources.ApplyResources(this.lblNominalPower, "lblNominalPower");
            this.lblNominalPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNominalPower.Name = "lblNominalPower";
            // 
            // FortisInformationTopologyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FortisInformationTopologyPanel";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbCharacteristics.ResumeLayout(false);
            this.pnlQRCode.ResumeLayout(false);
            this.pnlQRCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbQRcodeSelecter)).EndInit();
            this.pnlCharacteristics.ResumeLayout(false);
            this.pnlCharacteristics.PerformLayout();
            this.ResumeLayout(false);
        }       
    }
}
