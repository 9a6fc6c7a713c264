/*
 * Shows a help message as white text on a stretched background image. Clicking the X label hides
 * the whole control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HMIDeviceLibrary.Properties;

namespace HMIDeviceLibrary.Controls
{
    public class HelpControl : UserControl       
    {
        private System.ComponentModel.IContainer components;
        private Panel helpPanel;
        private Label lblCross;
        private Label lblHelpText;

        private bool firstDisplay = true;
        public HelpControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Browsable makes the overridden Text appear in the designer property grid. The value is
        /// stored in lblHelpText, not in the control itself.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return lblHelpText.Text; }
            set { lblHelpText.Text = value; }
        }

        private void lblCross_Click(object sender, EventArgs e)
        {
            // The flag is only ever set to false, so closing hides the control until a caller sets
            // Visible again.
            this.firstDisplay = false;
            this.Visible = this.firstDisplay;
        }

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
            this.helpPanel = new Panel();
            this.lblCross = new Label();
            this.lblHelpText = new Label();
            this.helpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpPanel
            // 
            this.helpPanel.AutoSize = true;
            this.helpPanel.BackgroundImage = Resources.F1_Message;
            this.helpPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.helpPanel.Controls.Add(this.lblCross);
            this.helpPanel.Controls.Add(this.lblHelpText);
            this.helpPanel.Dock = DockStyle.Fill;
            this.helpPanel.Location = new Point(0, 0);
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new Size(250, 70);
            this.helpPanel.TabIndex = 1;
            // 
            // lblCross
            // 
            this.lblCross.Anchor = AnchorStyles.Right;
            this.lblCross.BackColor = Color.Transparent;
            this.lblCross.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCross.ForeColor = Color.White;
            this.lblCross.Location = new Point(209, -2);
            this.lblCross.Margin = new Padding(3, 0, 0, 0);
            this.lblCross.Name = "lblCross";
            this.lblCross.Size = new Size(30, 32);
            this.lblCross.TabIndex = 2;
            this.lblCross.Text = " X ";
            this.lblCross.TextAlign = ContentAlignment.MiddleCenter;
            this.lblCross.Click += new EventHandler(this.lblCross_Click);
            // 
            // lblHelpText
            // 
            this.lblHelpText.AutoSize = true;
            this.lblHelpText.BackColor = Color.Transparent;
            this.lblHelpText.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpText.ForeColor = Color.White;
            this.lblHelpText.Location = new Point(26, 12);
            this.lblHelpText.Name = "lblHelpText";
            this.lblHelpText.Size = new Size(106, 16);
            this.lblHelpText.TabIndex = 1;
            this.lblHelpText.Text = "Enter Help Text..";
            this.lblHelpText.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // HelpControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.helpPanel);
            this.Name = "HelpControl";
            this.Size = new Size(250, 70);
            this.helpPanel.ResumeLayout(false);
            this.helpPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
