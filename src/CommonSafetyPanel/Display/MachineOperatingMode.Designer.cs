namespace CommonSafetyPanel.Display
{
    public class MachineOperatingMode : System.Windows.Forms.UserControl
    {
        // Flags for assigning the byte values to boolean variables.
        private bool sI1A;
        private bool sI1B;
        private bool sI2A;
        private bool sI2B;
        private bool sI3A;
        private bool sI3B;
        private bool sI4A;
        private bool sI4B;
        private bool sI5;
        private bool sI6;
        private bool sI7;
        private bool sQ1A;
        private bool sQ1B;
        private bool sQ2A;
        private bool sQ2B;
        private bool sQ3A;
        private bool sQ3B;   

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pctImageSafetyStateDiagram;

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
            this.pctImageSafetyStateDiagram = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctImageSafetyStateDiagram)).BeginInit();
            this.SuspendLayout();
            // 
            // pctImageSafetyStateDiagram
            // 
            this.pctImageSafetyStateDiagram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pctImageSafetyStateDiagram.Image = global::CommonSafetyPanel.Properties.Resources.Defualt_Image_for_Machine_Mode;
            this.pctImageSafetyStateDiagram.Location = new System.Drawing.Point(0, 0);
            this.pctImageSafetyStateDiagram.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pctImageSafetyStateDiagram.Name = "pctImageSafetyStateDiagram";
            this.pctImageSafetyStateDiagram.Size = new System.Drawing.Size(450, 468);
            this.pctImageSafetyStateDiagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pctImageSafetyStateDiagram.TabIndex = 0;
            this.pctImageSafetyStateDiagram.TabStop = false;
            // 
            // MachineOperatingMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pctImageSafetyStateDiagram);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "MachineOperatingMode";
            this.Size = new System.Drawing.Size(450, 468);
            ((System.ComponentModel.ISupportInitialize)(this.pctImageSafetyStateDiagram)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// View to switch images based on safety bit values
        /// </summary>
        public MachineOperatingMode()
        {
            InitializeComponent();
        }
        
        #region Properties
        
        public bool SI1A
        {
            get { return sI1A; }
            set { sI1A = value; }
        }


        public bool SI1B
        {
            get { return sI1B; }
            set { sI1B = value; }
        }


        public bool SI2A
        {
            get { return sI2A; }
            set { sI2A = value; }
        }


        public bool SI2B
        {
            get { return sI2B; }
            set { sI2B = value; }
        }


        public bool SI3A
        {
            get { return sI3A; }
            set { sI3A = value; }
        }


        public bool SI3B
        {
            get { return sI3B; }
            set { sI3B = value; }
        }


        public bool SI4A
        {
            get { return sI4A; }
            set { sI4A = value; }
        }


        public bool SI4B
        {
            get { return sI4B; }
            set { sI4B = value; }
        }


        public bool SI5
        {
            get { return sI5; }
            set { sI5 = value; }
        }


        public bool SI6
        {
            get { return sI6; }
            set { sI6 = value; }
        }


        public bool SI7
        {
            get { return sI7; }
            set { sI7 = value; UpdateSafetyImageDiagram(); }
        }


        public bool SQ1A
        {
            get { return sQ1A; }
            set { sQ1A = value; }
        }


        public bool SQ1B
        {
            get { return sQ1B; }
            set { sQ1B = value; }
        }


        public bool SQ2A
        {
            get { return sQ2A; }
            set { sQ2A = value; }
        }


        public bool SQ2B
        {
            get { return sQ2B; }
            set { sQ2B = value; }
        }


        public bool SQ3A
        {
            get { return sQ3A; }
            set { sQ3A = value; }
        }


        public bool SQ3B
        {
            get { return sQ3B; }
            set { sQ3B = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// For Debug Purpose
        /// </summary>
        private void TraceAllBits()
        {
        }

        /// <summary>
        /// Changes the image based on combination of safety bits.
        /// </summary>
        private void UpdateSafetyImageDiagram()
        {
            if (SI2A && SI2B && SI6)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.AutomaticMode;
            }
            else if (SI2A && SI2B && !SI6 && !SI3A && !SI3B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.GuardAck0Mode0;
            }
            else if (!SI2A && !SI2B && SI3A && SI3B && SI4A && SI4B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.Mode1Enable1;
            }
            else if (!SI2A && !SI2B && SI3A && SI3B && !SI4A && !SI4B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.Mode1Enable0;
            }
            else if (SI2A && SI2B && SI3A && SI3B && !SI4A && !SI4B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.GuardAck0Mode1;
            }
            else if (SI2A && SI2B && SI3A && SI3B && SI4A && SI4B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.SlsMode2;
            }
            else if (!SI2A && !SI2B && SI3A && SI3B)
            {
                pctImageSafetyStateDiagram.Image = Properties.Resources.Ss2SosMode2;
            }
        } 
        #endregion
    }
}
