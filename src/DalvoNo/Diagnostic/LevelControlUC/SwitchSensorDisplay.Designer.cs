using System.Windows.Forms;
namespace DalvoNo.Diagnostic.LevelControlUC
{
    partial class SwitchSensorDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchSensorDisplay));
            this.pBSwitch6 = new System.Windows.Forms.PictureBox();
            this.pBSwitch5 = new System.Windows.Forms.PictureBox();
            this.pBSwitch4 = new System.Windows.Forms.PictureBox();
            this.pBSwitch3 = new System.Windows.Forms.PictureBox();
            this.pBSwitch2 = new System.Windows.Forms.PictureBox();
            this.pBSwitch1 = new System.Windows.Forms.PictureBox();
            this.lblSwitch6 = new System.Windows.Forms.Label();
            this.lblSwitch5 = new System.Windows.Forms.Label();
            this.lblSwitch4 = new System.Windows.Forms.Label();
            this.lblSwitch3 = new System.Windows.Forms.Label();
            this.lblSwitch2 = new System.Windows.Forms.Label();
            this.lblSwitch1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSwitchHigh = new System.Windows.Forms.Label();
            this.lblSwitchLow = new System.Windows.Forms.Label();
            this.pnlTank = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlLevelAdjuster = new System.Windows.Forms.Panel();
            this.lblLevelValue = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pBSwitchLow = new System.Windows.Forms.PictureBox();
            this.pBSwitchHigh = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch1)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlTank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlLevelAdjuster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitchLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitchHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // pBSwitch6
            // 
            this.pBSwitch6.Image = ((System.Drawing.Image)(resources.GetObject("pBSwitch6.Image")));
            this.pBSwitch6.Location = new System.Drawing.Point(72, 199);
            this.pBSwitch6.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch6.Name = "pBSwitch6";
            this.pBSwitch6.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch6.TabIndex = 43;
            this.pBSwitch6.TabStop = false;
            this.pBSwitch6.Visible = false;
            // 
            // pBSwitch5
            // 
            this.pBSwitch5.Image = ((System.Drawing.Image)(resources.GetObject("pBSwitch5.Image")));
            this.pBSwitch5.Location = new System.Drawing.Point(72, 176);
            this.pBSwitch5.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch5.Name = "pBSwitch5";
            this.pBSwitch5.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch5.TabIndex = 42;
            this.pBSwitch5.TabStop = false;
            this.pBSwitch5.Visible = false;
            // 
            // pBSwitch4
            // 
            this.pBSwitch4.Image = ((System.Drawing.Image)(resources.GetObject("pBSwitch4.Image")));
            this.pBSwitch4.Location = new System.Drawing.Point(72, 153);
            this.pBSwitch4.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch4.Name = "pBSwitch4";
            this.pBSwitch4.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch4.TabIndex = 41;
            this.pBSwitch4.TabStop = false;
            this.pBSwitch4.Visible = false;
            // 
            // pBSwitch3
            // 
            this.pBSwitch3.Location = new System.Drawing.Point(72, 130);
            this.pBSwitch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch3.Name = "pBSwitch3";
            this.pBSwitch3.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch3.TabIndex = 40;
            this.pBSwitch3.TabStop = false;
            // 
            // pBSwitch2
            // 
            this.pBSwitch2.Location = new System.Drawing.Point(72, 107);
            this.pBSwitch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch2.Name = "pBSwitch2";
            this.pBSwitch2.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch2.TabIndex = 39;
            this.pBSwitch2.TabStop = false;
            // 
            // pBSwitch1
            // 
            this.pBSwitch1.Image = global::DalvoNo.Properties.Resources.SensorActive;
            this.pBSwitch1.Location = new System.Drawing.Point(72, 84);
            this.pBSwitch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitch1.Name = "pBSwitch1";
            this.pBSwitch1.Size = new System.Drawing.Size(15, 15);
            this.pBSwitch1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitch1.TabIndex = 38;
            this.pBSwitch1.TabStop = false;
            // 
            // lblSwitch6
            // 
            this.lblSwitch6.AutoSize = true;
            this.lblSwitch6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch6.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch6.Location = new System.Drawing.Point(2, 199);
            this.lblSwitch6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch6.Name = "lblSwitch6";
            this.lblSwitch6.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch6.TabIndex = 49;
            this.lblSwitch6.Text = "Switch 6:";
            this.lblSwitch6.Visible = false;
            // 
            // lblSwitch5
            // 
            this.lblSwitch5.AutoSize = true;
            this.lblSwitch5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch5.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch5.Location = new System.Drawing.Point(2, 176);
            this.lblSwitch5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch5.Name = "lblSwitch5";
            this.lblSwitch5.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch5.TabIndex = 48;
            this.lblSwitch5.Text = "Switch 5:";
            this.lblSwitch5.Visible = false;
            // 
            // lblSwitch4
            // 
            this.lblSwitch4.AutoSize = true;
            this.lblSwitch4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch4.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch4.Location = new System.Drawing.Point(2, 153);
            this.lblSwitch4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch4.Name = "lblSwitch4";
            this.lblSwitch4.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch4.TabIndex = 47;
            this.lblSwitch4.Text = "Switch 4:";
            // 
            // lblSwitch3
            // 
            this.lblSwitch3.AutoSize = true;
            this.lblSwitch3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch3.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch3.Location = new System.Drawing.Point(2, 130);
            this.lblSwitch3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch3.Name = "lblSwitch3";
            this.lblSwitch3.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch3.TabIndex = 46;
            this.lblSwitch3.Text = "Switch 3:";
            // 
            // lblSwitch2
            // 
            this.lblSwitch2.AutoSize = true;
            this.lblSwitch2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch2.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch2.Location = new System.Drawing.Point(2, 107);
            this.lblSwitch2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch2.Name = "lblSwitch2";
            this.lblSwitch2.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch2.TabIndex = 45;
            this.lblSwitch2.Text = "Switch 2:";
            // 
            // lblSwitch1
            // 
            this.lblSwitch1.AutoSize = true;
            this.lblSwitch1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitch1.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitch1.Location = new System.Drawing.Point(2, 84);
            this.lblSwitch1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitch1.Name = "lblSwitch1";
            this.lblSwitch1.Size = new System.Drawing.Size(56, 15);
            this.lblSwitch1.TabIndex = 44;
            this.lblSwitch1.Text = "Switch 1:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pBSwitchHigh);
            this.panel1.Controls.Add(this.pBSwitchLow);
            this.panel1.Controls.Add(this.lblSwitchHigh);
            this.panel1.Controls.Add(this.lblSwitchLow);
            this.panel1.Controls.Add(this.pBSwitch1);
            this.panel1.Controls.Add(this.pBSwitch2);
            this.panel1.Controls.Add(this.pBSwitch3);
            this.panel1.Controls.Add(this.pBSwitch4);
            this.panel1.Controls.Add(this.pBSwitch5);
            this.panel1.Controls.Add(this.pBSwitch6);
            this.panel1.Controls.Add(this.lblSwitch1);
            this.panel1.Controls.Add(this.lblSwitch2);
            this.panel1.Controls.Add(this.lblSwitch3);
            this.panel1.Controls.Add(this.lblSwitch4);
            this.panel1.Controls.Add(this.lblSwitch5);
            this.panel1.Controls.Add(this.lblSwitch6);
            this.panel1.Location = new System.Drawing.Point(343, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(92, 221);
            this.panel1.TabIndex = 50;
            // 
            // lblSwitchHigh
            // 
            this.lblSwitchHigh.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchHigh.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitchHigh.Location = new System.Drawing.Point(2, 44);
            this.lblSwitchHigh.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitchHigh.Name = "lblSwitchHigh";
            this.lblSwitchHigh.Size = new System.Drawing.Size(68, 32);
            this.lblSwitchHigh.TabIndex = 51;
            this.lblSwitchHigh.Text = "High Level Switch :";
            // 
            // lblSwitchLow
            // 
            this.lblSwitchLow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchLow.ForeColor = System.Drawing.Color.DimGray;
            this.lblSwitchLow.Location = new System.Drawing.Point(2, 2);
            this.lblSwitchLow.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSwitchLow.Name = "lblSwitchLow";
            this.lblSwitchLow.Size = new System.Drawing.Size(68, 34);
            this.lblSwitchLow.TabIndex = 50;
            this.lblSwitchLow.Text = "Low Level Switch:";
            // 
            // pnlTank
            // 
            this.pnlTank.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlTank.BackColor = System.Drawing.Color.Transparent;
            this.pnlTank.BackgroundImage = global::DalvoNo.Properties.Resources.SensorSwitchDisplay;
            this.pnlTank.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlTank.Controls.Add(this.pictureBox1);
            this.pnlTank.Controls.Add(this.pnlLevelAdjuster);
            this.pnlTank.Controls.Add(this.panel5);
            this.pnlTank.Controls.Add(this.panel4);
            this.pnlTank.Controls.Add(this.panel2);
            this.pnlTank.Location = new System.Drawing.Point(0, 0);
            this.pnlTank.Name = "pnlTank";
            this.pnlTank.Size = new System.Drawing.Size(344, 224);
            this.pnlTank.TabIndex = 51;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox1.Image = global::DalvoNo.Properties.Resources.WaterRipple;
            this.pictureBox1.Location = new System.Drawing.Point(72, 111);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(209, 17);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pnlLevelAdjuster
            // 
            this.pnlLevelAdjuster.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.pnlLevelAdjuster.Controls.Add(this.lblLevelValue);
            this.pnlLevelAdjuster.Controls.Add(this.pictureBox2);
            this.pnlLevelAdjuster.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLevelAdjuster.Location = new System.Drawing.Point(72, 128);
            this.pnlLevelAdjuster.Name = "pnlLevelAdjuster";
            this.pnlLevelAdjuster.Size = new System.Drawing.Size(209, 84);
            this.pnlLevelAdjuster.TabIndex = 9;
            // 
            // lblLevelValue
            // 
            this.lblLevelValue.AutoSize = true;
            this.lblLevelValue.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.lblLevelValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLevelValue.ForeColor = System.Drawing.Color.White;
            this.lblLevelValue.Location = new System.Drawing.Point(93, -2);
            this.lblLevelValue.Name = "lblLevelValue";
            this.lblLevelValue.Size = new System.Drawing.Size(23, 15);
            this.lblLevelValue.TabIndex = 45;
            this.lblLevelValue.Text = "0%";
            this.lblLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(209, 84);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(281, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(63, 212);
            this.panel5.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel4.Controls.Add(this.label37);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(72, 212);
            this.panel4.TabIndex = 6;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.Gray;
            this.label37.Location = new System.Drawing.Point(5, 45);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(49, 14);
            this.label37.TabIndex = 42;
            this.label37.Text = "100% —";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(18, 198);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 14);
            this.label1.TabIndex = 43;
            this.label1.Text = "0% —";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 212);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(344, 12);
            this.panel2.TabIndex = 2;
            // 
            // pBSwitchLow
            // 
            this.pBSwitchLow.Image = global::DalvoNo.Properties.Resources.SensorActive;
            this.pBSwitchLow.Location = new System.Drawing.Point(72, 2);
            this.pBSwitchLow.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitchLow.Name = "pBSwitchLow";
            this.pBSwitchLow.Size = new System.Drawing.Size(15, 15);
            this.pBSwitchLow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitchLow.TabIndex = 52;
            this.pBSwitchLow.TabStop = false;
            // 
            // pBSwitchHigh
            // 
            this.pBSwitchHigh.Image = global::DalvoNo.Properties.Resources.SensorActive;
            this.pBSwitchHigh.Location = new System.Drawing.Point(72, 44);
            this.pBSwitchHigh.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pBSwitchHigh.Name = "pBSwitchHigh";
            this.pBSwitchHigh.Size = new System.Drawing.Size(15, 15);
            this.pBSwitchHigh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBSwitchHigh.TabIndex = 53;
            this.pBSwitchHigh.TabStop = false;
            // 
            // SwitchSensorDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTank);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "SwitchSensorDisplay";
            this.Size = new System.Drawing.Size(440, 225);
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitch1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTank.ResumeLayout(false);
            this.pnlTank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlLevelAdjuster.ResumeLayout(false);
            this.pnlLevelAdjuster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitchLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBSwitchHigh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox pBSwitch6;
        private PictureBox pBSwitch5;
        private PictureBox pBSwitch4;
        private PictureBox pBSwitch3;
        private PictureBox pBSwitch2;
        private PictureBox pBSwitch1;
        private Label lblSwitch6;
        private Label lblSwitch1;
        private Label lblSwitch5;
        private Label lblSwitch2;
        private Label lblSwitch4;
        private Label lblSwitch3;
        private Panel panel1;
        private Panel pnlTank;
        private PictureBox pictureBox1;
        private Panel pnlLevelAdjuster;
        private Label lblLevelValue;
        private PictureBox pictureBox2;
        private Panel panel5;
        private Panel panel4;
        private Label label37;
        private Label label1;
        private Panel panel2;
        private Label lblSwitchHigh;
        private Label lblSwitchLow;
        private PictureBox pBSwitchHigh;
        private PictureBox pBSwitchLow;
    }
}
