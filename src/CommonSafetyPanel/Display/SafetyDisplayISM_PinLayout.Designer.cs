namespace CommonSafetyPanel.Display
{
    partial class SafetyDisplayISM_PinLayout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SafetyDisplayISM_PinLayout));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Pin23 = new System.Windows.Forms.Label();
            this.Pin24 = new System.Windows.Forms.Label();
            this.Pin21 = new System.Windows.Forms.Label();
            this.Pin22 = new System.Windows.Forms.Label();
            this.Pin19 = new System.Windows.Forms.Label();
            this.Pin20 = new System.Windows.Forms.Label();
            this.Pin17 = new System.Windows.Forms.Label();
            this.Pin18 = new System.Windows.Forms.Label();
            this.Pin15 = new System.Windows.Forms.Label();
            this.Pin16 = new System.Windows.Forms.Label();
            this.Pin13 = new System.Windows.Forms.Label();
            this.Pin14 = new System.Windows.Forms.Label();
            this.Pin11 = new System.Windows.Forms.Label();
            this.Pin12 = new System.Windows.Forms.Label();
            this.Pin9 = new System.Windows.Forms.Label();
            this.Pin10 = new System.Windows.Forms.Label();
            this.Pin7 = new System.Windows.Forms.Label();
            this.Pin5 = new System.Windows.Forms.Label();
            this.Pin8 = new System.Windows.Forms.Label();
            this.Pin3 = new System.Windows.Forms.Label();
            this.Pin6 = new System.Windows.Forms.Label();
            this.Pin1 = new System.Windows.Forms.Label();
            this.Pin4 = new System.Windows.Forms.Label();
            this.Pin2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pin23
            // 
            this.Pin23.BackColor = System.Drawing.Color.White;
            this.Pin23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin23, "Pin23");
            this.Pin23.Name = "Pin23";
            // 
            // Pin24
            // 
            this.Pin24.BackColor = System.Drawing.Color.White;
            this.Pin24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin24, "Pin24");
            this.Pin24.Name = "Pin24";
            // 
            // Pin21
            // 
            this.Pin21.BackColor = System.Drawing.Color.White;
            this.Pin21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin21, "Pin21");
            this.Pin21.Name = "Pin21";
            // 
            // Pin22
            // 
            this.Pin22.BackColor = System.Drawing.Color.White;
            this.Pin22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin22, "Pin22");
            this.Pin22.Name = "Pin22";
            // 
            // Pin19
            // 
            this.Pin19.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin19, "Pin19");
            this.Pin19.ForeColor = System.Drawing.Color.White;
            this.Pin19.Name = "Pin19";
            // 
            // Pin20
            // 
            this.Pin20.BackColor = System.Drawing.Color.White;
            this.Pin20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin20, "Pin20");
            this.Pin20.Name = "Pin20";
            // 
            // Pin17
            // 
            this.Pin17.BackColor = System.Drawing.Color.White;
            this.Pin17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin17, "Pin17");
            this.Pin17.Name = "Pin17";
            // 
            // Pin18
            // 
            this.Pin18.BackColor = System.Drawing.Color.White;
            this.Pin18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin18, "Pin18");
            this.Pin18.Name = "Pin18";
            // 
            // Pin15
            // 
            this.Pin15.BackColor = System.Drawing.Color.White;
            this.Pin15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin15, "Pin15");
            this.Pin15.Name = "Pin15";
            // 
            // Pin16
            // 
            this.Pin16.BackColor = System.Drawing.Color.White;
            this.Pin16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin16, "Pin16");
            this.Pin16.Name = "Pin16";
            // 
            // Pin13
            // 
            this.Pin13.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin13, "Pin13");
            this.Pin13.ForeColor = System.Drawing.Color.White;
            this.Pin13.Name = "Pin13";
            // 
            // Pin14
            // 
            this.Pin14.BackColor = System.Drawing.Color.White;
            this.Pin14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin14, "Pin14");
            this.Pin14.Name = "Pin14";
            // 
            // Pin11
            // 
            this.Pin11.BackColor = System.Drawing.Color.White;
            this.Pin11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin11, "Pin11");
            this.Pin11.Name = "Pin11";
            // 
            // Pin12
            // 
            this.Pin12.BackColor = System.Drawing.Color.White;
            this.Pin12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin12, "Pin12");
            this.Pin12.Name = "Pin12";
            // 
            // Pin9
            // 
            this.Pin9.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin9, "Pin9");
            this.Pin9.ForeColor = System.Drawing.Color.White;
            this.Pin9.Name = "Pin9";
            // 
            // Pin10
            // 
            this.Pin10.BackColor = System.Drawing.Color.White;
            this.Pin10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin10, "Pin10");
            this.Pin10.Name = "Pin10";
            // 
            // Pin7
            // 
            this.Pin7.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin7, "Pin7");
            this.Pin7.ForeColor = System.Drawing.Color.White;
            this.Pin7.Name = "Pin7";
            // 
            // Pin5
            // 
            this.Pin5.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin5, "Pin5");
            this.Pin5.ForeColor = System.Drawing.Color.White;
            this.Pin5.Name = "Pin5";
            // 
            // Pin8
            // 
            this.Pin8.BackColor = System.Drawing.Color.White;
            this.Pin8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin8, "Pin8");
            this.Pin8.Name = "Pin8";
            // 
            // Pin3
            // 
            this.Pin3.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin3, "Pin3");
            this.Pin3.ForeColor = System.Drawing.Color.White;
            this.Pin3.Name = "Pin3";
            // 
            // Pin6
            // 
            this.Pin6.BackColor = System.Drawing.Color.White;
            this.Pin6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin6, "Pin6");
            this.Pin6.Name = "Pin6";
            // 
            // Pin1
            // 
            this.Pin1.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin1, "Pin1");
            this.Pin1.ForeColor = System.Drawing.Color.White;
            this.Pin1.Name = "Pin1";
            // 
            // Pin4
            // 
            this.Pin4.BackColor = System.Drawing.Color.White;
            this.Pin4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin4, "Pin4");
            this.Pin4.Name = "Pin4";
            // 
            // Pin2
            // 
            this.Pin2.BackColor = System.Drawing.Color.FromArgb(159, 164, 160);
            this.Pin2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.Pin2, "Pin2");
            this.Pin2.ForeColor = System.Drawing.Color.White;
            this.Pin2.Name = "Pin2";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::CommonSafetyPanel.Properties.Resources.Safety_Module_Integrated;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.Pin2);
            this.panel1.Controls.Add(this.Pin4);
            this.panel1.Controls.Add(this.Pin1);
            this.panel1.Controls.Add(this.Pin6);
            this.panel1.Controls.Add(this.Pin8);
            this.panel1.Controls.Add(this.Pin3);
            this.panel1.Controls.Add(this.Pin5);
            this.panel1.Controls.Add(this.Pin7);
            this.panel1.Controls.Add(this.Pin10);
            this.panel1.Controls.Add(this.Pin9);
            this.panel1.Controls.Add(this.Pin12);
            this.panel1.Controls.Add(this.Pin11);
            this.panel1.Controls.Add(this.Pin14);
            this.panel1.Controls.Add(this.Pin13);
            this.panel1.Controls.Add(this.Pin16);
            this.panel1.Controls.Add(this.Pin15);
            this.panel1.Controls.Add(this.Pin18);
            this.panel1.Controls.Add(this.Pin17);
            this.panel1.Controls.Add(this.Pin20);
            this.panel1.Controls.Add(this.Pin19);
            this.panel1.Controls.Add(this.Pin22);
            this.panel1.Controls.Add(this.Pin21);
            this.panel1.Controls.Add(this.Pin24);
            this.panel1.Controls.Add(this.Pin23);
            this.panel1.Name = "panel1";
            // 
            // SafetyDisplayISM_PinLayout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "SafetyDisplayISM_PinLayout";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label Pin23;
        private System.Windows.Forms.Label Pin24;
        private System.Windows.Forms.Label Pin21;
        private System.Windows.Forms.Label Pin22;
        private System.Windows.Forms.Label Pin19;
        private System.Windows.Forms.Label Pin20;
        private System.Windows.Forms.Label Pin17;
        private System.Windows.Forms.Label Pin18;
        private System.Windows.Forms.Label Pin15;
        private System.Windows.Forms.Label Pin16;
        private System.Windows.Forms.Label Pin13;
        private System.Windows.Forms.Label Pin14;
        private System.Windows.Forms.Label Pin11;
        private System.Windows.Forms.Label Pin12;
        private System.Windows.Forms.Label Pin9;
        private System.Windows.Forms.Label Pin10;
        private System.Windows.Forms.Label Pin7;
        private System.Windows.Forms.Label Pin5;
        private System.Windows.Forms.Label Pin8;
        private System.Windows.Forms.Label Pin3;
        private System.Windows.Forms.Label Pin6;
        private System.Windows.Forms.Label Pin1;
        private System.Windows.Forms.Label Pin4;
        private System.Windows.Forms.Label Pin2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
    }
}
