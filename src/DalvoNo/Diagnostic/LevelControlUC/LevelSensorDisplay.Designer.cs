using System.Windows.Forms;
namespace DalvoNo.Diagnostic.LevelControlUC
{
    partial class LevelSensorDisplay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            lblLowLevel = new Label();
            lblHighLevel = new Label();
            pbAlarmMax = new PictureBox();
            pbAlarmMin = new PictureBox();
            pictureBoxSensor = new PictureBox();
            pnlTank = new Panel();
            pictureBoxRipple = new PictureBox();
            pnlLevelAdjuster = new Panel();
            lblLevelValue = new Label();
            pictureBox2 = new PictureBox();
            panel5 = new Panel();
            panel4 = new Panel();
            label37 = new Label();
            label3 = new Label();
            panel2 = new Panel();
            ((System.ComponentModel.ISupportInitialize)pbAlarmMax).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pbAlarmMin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxSensor).BeginInit();
            pnlTank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxRipple).BeginInit();
            pnlLevelAdjuster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // lblLowLevel
            // 
            lblLowLevel.AutoSize = true;
            lblLowLevel.Location = new System.Drawing.Point(371, 171);
            lblLowLevel.Name = "lblLowLevel";
            lblLowLevel.Size = new System.Drawing.Size(60, 16);
            lblLowLevel.TabIndex = 19;
            lblLowLevel.Text = "Low level";
            lblLowLevel.Visible = false;
            // 
            // lblHighLevel
            // 
            lblHighLevel.AutoSize = true;
            lblHighLevel.Location = new System.Drawing.Point(371, 27);
            lblHighLevel.Name = "lblHighLevel";
            lblHighLevel.Size = new System.Drawing.Size(63, 16);
            lblHighLevel.TabIndex = 18;
            lblHighLevel.Text = "High level";
            lblHighLevel.Visible = false;
            // 
            // pbAlarmMax
            // 
            pbAlarmMax.Image = DalvoNo.Properties.Resources.Alarm;
            pbAlarmMax.Location = new System.Drawing.Point(337, 19);
            pbAlarmMax.Name = "pbAlarmMax";
            pbAlarmMax.Size = new System.Drawing.Size(32, 32);
            pbAlarmMax.SizeMode = PictureBoxSizeMode.AutoSize;
            pbAlarmMax.TabIndex = 16;
            pbAlarmMax.TabStop = false;
            pbAlarmMax.Visible = false;
            // 
            // pbAlarmMin
            // 
            pbAlarmMin.Image = DalvoNo.Properties.Resources.Alarm;
            pbAlarmMin.Location = new System.Drawing.Point(337, 163);
            pbAlarmMin.Name = "pbAlarmMin";
            pbAlarmMin.Size = new System.Drawing.Size(32, 32);
            pbAlarmMin.SizeMode = PictureBoxSizeMode.AutoSize;
            pbAlarmMin.TabIndex = 17;
            pbAlarmMin.TabStop = false;
            pbAlarmMin.Visible = false;
            // 
            // pictureBoxSensor
            // 
            pictureBoxSensor.Anchor = AnchorStyles.Top;
            pictureBoxSensor.Image = DalvoNo.Properties.Resources.AnalogSensor;
            pictureBoxSensor.Location = new System.Drawing.Point(191, 0);
            pictureBoxSensor.Name = "pictureBoxSensor";
            pictureBoxSensor.Size = new System.Drawing.Size(56, 51);
            pictureBoxSensor.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxSensor.TabIndex = 20;
            pictureBoxSensor.TabStop = false;
            // 
            // pnlTank
            // 
            pnlTank.BackColor = System.Drawing.Color.Transparent;
            pnlTank.BackgroundImage = DalvoNo.Properties.Resources.SensorAnalogDisplay;
            pnlTank.BackgroundImageLayout = ImageLayout.Center;
            pnlTank.Controls.Add(pictureBoxRipple);
            pnlTank.Controls.Add(pnlLevelAdjuster);
            pnlTank.Controls.Add(panel5);
            pnlTank.Controls.Add(panel4);
            pnlTank.Controls.Add(panel2);
            pnlTank.Location = new System.Drawing.Point(43, 0);
            pnlTank.Name = "pnlTank";
            pnlTank.Size = new System.Drawing.Size(344, 224);
            pnlTank.TabIndex = 21;
            // 
            // pictureBoxRipple
            // 
            pictureBoxRipple.Dock = DockStyle.Bottom;
            pictureBoxRipple.Image = DalvoNo.Properties.Resources.WaterRipple;
            pictureBoxRipple.Location = new System.Drawing.Point(71, 111);
            pictureBoxRipple.Name = "pictureBoxRipple";
            pictureBoxRipple.Size = new System.Drawing.Size(207, 17);
            pictureBoxRipple.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBoxRipple.TabIndex = 4;
            pictureBoxRipple.TabStop = false;
            // 
            // pnlLevelAdjuster
            // 
            pnlLevelAdjuster.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            pnlLevelAdjuster.Controls.Add(lblLevelValue);
            pnlLevelAdjuster.Controls.Add(pictureBox2);
            pnlLevelAdjuster.Dock = DockStyle.Bottom;
            pnlLevelAdjuster.Location = new System.Drawing.Point(71, 128);
            pnlLevelAdjuster.Name = "pnlLevelAdjuster";
            pnlLevelAdjuster.Size = new System.Drawing.Size(207, 84);
            pnlLevelAdjuster.TabIndex = 9;
            // 
            // lblLevelValue
            // 
            lblLevelValue.AutoSize = true;
            lblLevelValue.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            lblLevelValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblLevelValue.ForeColor = System.Drawing.Color.White;
            lblLevelValue.Location = new System.Drawing.Point(91, -2);
            lblLevelValue.Name = "lblLevelValue";
            lblLevelValue.Size = new System.Drawing.Size(23, 15);
            lblLevelValue.TabIndex = 44;
            lblLevelValue.Text = "0%";
            lblLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Image = DalvoNo.Properties.Resources.WaterwaveAnim;
            pictureBox2.Location = new System.Drawing.Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(207, 84);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 3;
            pictureBox2.TabStop = false;
            // 
            // panel5
            // 
            panel5.BackColor = System.Drawing.Color.Transparent;
            panel5.BackgroundImageLayout = ImageLayout.Center;
            panel5.Dock = DockStyle.Right;
            panel5.Location = new System.Drawing.Point(278, 0);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(66, 212);
            panel5.TabIndex = 7;
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.Transparent;
            panel4.BackgroundImageLayout = ImageLayout.Center;
            panel4.Controls.Add(label37);
            panel4.Controls.Add(label3);
            panel4.Dock = DockStyle.Left;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(71, 212);
            panel4.TabIndex = 6;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.BackColor = System.Drawing.Color.Transparent;
            label37.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label37.ForeColor = System.Drawing.Color.Gray;
            label37.Location = new System.Drawing.Point(22, 44);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(49, 14);
            label37.TabIndex = 42;
            label37.Text = "100% —";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.ForeColor = System.Drawing.Color.Gray;
            label3.Location = new System.Drawing.Point(31, 199);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(37, 14);
            label3.TabIndex = 43;
            label3.Text = "0% —";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.Transparent;
            panel2.BackgroundImageLayout = ImageLayout.Center;
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 212);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(344, 12);
            panel2.TabIndex = 2;
            // 
            // LevelSensorDisplay
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImageLayout = ImageLayout.Center;
            Controls.Add(pictureBoxSensor);
            Controls.Add(lblLowLevel);
            Controls.Add(lblHighLevel);
            Controls.Add(pbAlarmMax);
            Controls.Add(pbAlarmMin);
            Controls.Add(pnlTank);
            Font = new System.Drawing.Font("Arial", 9.75F);
            Margin = new Padding(3, 4, 3, 4);
            Name = "LevelSensorDisplay";
            Size = new System.Drawing.Size(430, 225);
            ((System.ComponentModel.ISupportInitialize)pbAlarmMax).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbAlarmMin).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxSensor).EndInit();
            pnlTank.ResumeLayout(false);
            pnlTank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxRipple).EndInit();
            pnlLevelAdjuster.ResumeLayout(false);
            pnlLevelAdjuster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblLowLevel;
        private System.Windows.Forms.Label lblHighLevel;
        private System.Windows.Forms.PictureBox pbAlarmMax;
        private System.Windows.Forms.PictureBox pbAlarmMin;
        private System.Windows.Forms.PictureBox pictureBoxSensor;
        private System.Windows.Forms.Panel pnlTank;
        private System.Windows.Forms.PictureBox pictureBoxRipple;
        private System.Windows.Forms.Panel pnlLevelAdjuster;
        private System.Windows.Forms.Label lblLevelValue;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
    }
}
