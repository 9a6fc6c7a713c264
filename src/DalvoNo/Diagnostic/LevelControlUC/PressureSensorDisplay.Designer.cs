using System.Windows.Forms;
namespace DalvoNo.Diagnostic.LevelControlUC
{
    partial class PressureSensorDisplay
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
            pnlTank = new Panel();
            pictureBox1 = new PictureBox();
            pnlLevelAdjuster = new Panel();
            lblLevelValue = new Label();
            pictureBox2 = new PictureBox();
            panel5 = new Panel();
            panel4 = new Panel();
            label1 = new Label();
            label37 = new Label();
            panel2 = new Panel();
            pnlTank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            pnlLevelAdjuster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTank
            // 
            pnlTank.Anchor = AnchorStyles.Top;
            pnlTank.BackColor = System.Drawing.Color.Transparent;
            pnlTank.BackgroundImage = DalvoNo.Properties.Resources.SensorPressureDisplay;
            pnlTank.BackgroundImageLayout = ImageLayout.Center;
            pnlTank.Controls.Add(pictureBox1);
            pnlTank.Controls.Add(pnlLevelAdjuster);
            pnlTank.Controls.Add(panel5);
            pnlTank.Controls.Add(panel4);
            pnlTank.Controls.Add(panel2);
            pnlTank.Location = new System.Drawing.Point(43, 0);
            pnlTank.Name = "pnlTank";
            pnlTank.Size = new System.Drawing.Size(344, 224);
            pnlTank.TabIndex = 10;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Bottom;
            pictureBox1.Image = DalvoNo.Properties.Resources.WaterRipple;
            pictureBox1.Location = new System.Drawing.Point(71, 111);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(207, 17);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 4;
            pictureBox1.TabStop = false;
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
            lblLevelValue.TabIndex = 41;
            lblLevelValue.Text = "0%";
            lblLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = System.Drawing.Color.FromArgb(66, 180, 230);
            pictureBox2.Dock = DockStyle.Fill;
            pictureBox2.Location = new System.Drawing.Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(207, 84);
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
            panel4.Controls.Add(label1);
            panel4.Controls.Add(label37);
            panel4.Dock = DockStyle.Left;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(71, 212);
            panel4.TabIndex = 6;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Gray;
            label1.Location = new System.Drawing.Point(36, 199);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(37, 14);
            label1.TabIndex = 40;
            label1.Text = "0% —";
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.BackColor = System.Drawing.Color.Transparent;
            label37.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label37.ForeColor = System.Drawing.Color.Gray;
            label37.Location = new System.Drawing.Point(23, 42);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(49, 14);
            label37.TabIndex = 39;
            label37.Text = "100% —";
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
            // PressureSensorDisplay
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            BackgroundImageLayout = ImageLayout.Center;
            Controls.Add(pnlTank);
            Font = new System.Drawing.Font("Arial", 9.75F);
            Margin = new Padding(3, 5, 3, 5);
            Name = "PressureSensorDisplay";
            Size = new System.Drawing.Size(430, 225);
            pnlTank.ResumeLayout(false);
            pnlTank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            pnlLevelAdjuster.ResumeLayout(false);
            pnlLevelAdjuster.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTank;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel pnlLevelAdjuster;
        private System.Windows.Forms.Label lblLevelValue;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Panel panel2;
    }
}
