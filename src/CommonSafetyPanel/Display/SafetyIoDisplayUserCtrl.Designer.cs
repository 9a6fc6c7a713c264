namespace CommonSafetyPanel.Display
{
    partial class SafetyIoDisplayUserCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeading = new System.Windows.Forms.Panel();
            this.chkExpandCollapseSafetyConfiguration = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.btnSQ1 = new System.Windows.Forms.Button();
            this.btnSI7 = new System.Windows.Forms.Button();
            this.btnSI6 = new System.Windows.Forms.Button();
            this.btnSQ2 = new System.Windows.Forms.Button();
            this.btnSI5 = new System.Windows.Forms.Button();
            this.btnSQ3 = new System.Windows.Forms.Button();
            this.btnSI4 = new System.Windows.Forms.Button();
            this.btnSI3 = new System.Windows.Forms.Button();
            this.btnSI2 = new System.Windows.Forms.Button();
            this.btnSI1 = new System.Windows.Forms.Button();
            this.label_Input = new System.Windows.Forms.Label();
            this.btnSto = new System.Windows.Forms.Button();
            this.panelInputs = new System.Windows.Forms.Panel();
            this.SI3BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI4BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI7AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI6AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI5AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI4AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.STOBioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI1AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI1BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI2AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI2BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SI3AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.STOAioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.labelB = new System.Windows.Forms.Label();
            this.labelA = new System.Windows.Forms.Label();
            this.buttonInput = new System.Windows.Forms.Button();
            this.label_Output = new System.Windows.Forms.Label();
            this.panelOutputs = new System.Windows.Forms.Panel();
            this.SQ4BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SQ4AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SQ3AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SQ2BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SQ2AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.btnPowerAmp = new System.Windows.Forms.Button();
            this.SQ1AioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.SQ1BioToggleButton = new CommonDtmPanels.src.Common.IoToggleButton();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.panelHeading.SuspendLayout();
            this.panelInputs.SuspendLayout();
            this.panelOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeading
            // 
            this.panelHeading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelHeading.Controls.Add(this.chkExpandCollapseSafetyConfiguration);
            this.panelHeading.Controls.Add(this.label30);
            this.panelHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeading.Location = new System.Drawing.Point(0, 0);
            this.panelHeading.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeading.Name = "panelHeading";
            this.panelHeading.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.panelHeading.Size = new System.Drawing.Size(360, 29);
            this.panelHeading.TabIndex = 111;
            // 
            // chkExpandCollapseSafetyConfiguration
            // 
            this.chkExpandCollapseSafetyConfiguration.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkExpandCollapseSafetyConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.chkExpandCollapseSafetyConfiguration.BackgroundImage = global::CommonSafetyPanel.Properties.Resources.Expanded;
            this.chkExpandCollapseSafetyConfiguration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.chkExpandCollapseSafetyConfiguration.Checked = true;
            this.chkExpandCollapseSafetyConfiguration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExpandCollapseSafetyConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkExpandCollapseSafetyConfiguration.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkExpandCollapseSafetyConfiguration.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.chkExpandCollapseSafetyConfiguration.FlatAppearance.BorderSize = 0;
            this.chkExpandCollapseSafetyConfiguration.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.chkExpandCollapseSafetyConfiguration.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
            this.chkExpandCollapseSafetyConfiguration.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(211)))), ((int)(((byte)(0)))));
            this.chkExpandCollapseSafetyConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkExpandCollapseSafetyConfiguration.Location = new System.Drawing.Point(1, 0);
            this.chkExpandCollapseSafetyConfiguration.Name = "chkExpandCollapseSafetyConfiguration";
            this.chkExpandCollapseSafetyConfiguration.Size = new System.Drawing.Size(29, 29);
            this.chkExpandCollapseSafetyConfiguration.TabIndex = 12;
            this.chkExpandCollapseSafetyConfiguration.UseVisualStyleBackColor = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.label30.Location = new System.Drawing.Point(32, 6);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(158, 16);
            this.label30.TabIndex = 9;
            this.label30.Text = "SAFETY INPUT OUTPUT";
            // 
            // btnSQ1
            // 
            this.btnSQ1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSQ1.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSQ1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQ1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSQ1.Location = new System.Drawing.Point(56, 36);
            this.btnSQ1.Margin = new System.Windows.Forms.Padding(0);
            this.btnSQ1.Name = "btnSQ1";
            this.btnSQ1.Size = new System.Drawing.Size(104, 22);
            this.btnSQ1.TabIndex = 173;
            this.btnSQ1.Text = "SQ1";
            this.btnSQ1.UseVisualStyleBackColor = false;
            // 
            // btnSI7
            // 
            this.btnSI7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI7.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSI7.Location = new System.Drawing.Point(56, 207);
            this.btnSI7.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI7.Name = "btnSI7";
            this.btnSI7.Size = new System.Drawing.Size(104, 22);
            this.btnSI7.TabIndex = 163;
            this.btnSI7.Text = "SI7";
            this.btnSI7.UseVisualStyleBackColor = false;
            // 
            // btnSI6
            // 
            this.btnSI6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI6.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI6.Location = new System.Drawing.Point(56, 182);
            this.btnSI6.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI6.Name = "btnSI6";
            this.btnSI6.Size = new System.Drawing.Size(104, 22);
            this.btnSI6.TabIndex = 163;
            this.btnSI6.Text = "SI6";
            this.btnSI6.UseVisualStyleBackColor = false;
            // 
            // btnSQ2
            // 
            this.btnSQ2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSQ2.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSQ2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQ2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSQ2.Location = new System.Drawing.Point(56, 65);
            this.btnSQ2.Margin = new System.Windows.Forms.Padding(0);
            this.btnSQ2.Name = "btnSQ2";
            this.btnSQ2.Size = new System.Drawing.Size(104, 22);
            this.btnSQ2.TabIndex = 173;
            this.btnSQ2.Text = "SQ2";
            this.btnSQ2.UseVisualStyleBackColor = false;
            // 
            // btnSI5
            // 
            this.btnSI5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI5.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI5.Location = new System.Drawing.Point(56, 157);
            this.btnSI5.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI5.Name = "btnSI5";
            this.btnSI5.Size = new System.Drawing.Size(104, 22);
            this.btnSI5.TabIndex = 163;
            this.btnSI5.Text = "SI5";
            this.btnSI5.UseVisualStyleBackColor = false;
            // 
            // btnSQ3
            // 
            this.btnSQ3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSQ3.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSQ3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQ3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSQ3.Location = new System.Drawing.Point(56, 94);
            this.btnSQ3.Margin = new System.Windows.Forms.Padding(0);
            this.btnSQ3.Name = "btnSQ3";
            this.btnSQ3.Size = new System.Drawing.Size(104, 22);
            this.btnSQ3.TabIndex = 173;
            this.btnSQ3.Text = "SQ3";
            this.btnSQ3.UseVisualStyleBackColor = false;
            // 
            // btnSI4
            // 
            this.btnSI4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI4.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI4.Location = new System.Drawing.Point(56, 132);
            this.btnSI4.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI4.Name = "btnSI4";
            this.btnSI4.Size = new System.Drawing.Size(104, 22);
            this.btnSI4.TabIndex = 163;
            this.btnSI4.Text = "SI4";
            this.btnSI4.UseVisualStyleBackColor = false;
            // 
            // btnSI3
            // 
            this.btnSI3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI3.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI3.Location = new System.Drawing.Point(56, 107);
            this.btnSI3.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI3.Name = "btnSI3";
            this.btnSI3.Size = new System.Drawing.Size(104, 22);
            this.btnSI3.TabIndex = 163;
            this.btnSI3.Text = "SI3";
            this.btnSI3.UseVisualStyleBackColor = false;
            // 
            // btnSI2
            // 
            this.btnSI2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI2.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI2.Location = new System.Drawing.Point(56, 82);
            this.btnSI2.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI2.Name = "btnSI2";
            this.btnSI2.Size = new System.Drawing.Size(104, 22);
            this.btnSI2.TabIndex = 163;
            this.btnSI2.Text = "SI2";
            this.btnSI2.UseVisualStyleBackColor = false;
            // 
            // btnSI1
            // 
            this.btnSI1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSI1.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSI1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSI1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnSI1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSI1.Location = new System.Drawing.Point(56, 57);
            this.btnSI1.Margin = new System.Windows.Forms.Padding(0);
            this.btnSI1.Name = "btnSI1";
            this.btnSI1.Size = new System.Drawing.Size(104, 22);
            this.btnSI1.TabIndex = 163;
            this.btnSI1.Text = "SI1";
            this.btnSI1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSI1.UseVisualStyleBackColor = false;
            // 
            // label_Input
            // 
            this.label_Input.AutoSize = true;
            this.label_Input.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Input.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(38)))));
            this.label_Input.Location = new System.Drawing.Point(18, 50);
            this.label_Input.Name = "label_Input";
            this.label_Input.Size = new System.Drawing.Size(46, 16);
            this.label_Input.TabIndex = 113;
            this.label_Input.Text = "Inputs";
            // 
            // btnSto
            // 
            this.btnSto.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSto.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnSto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSto.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Italic);
            this.btnSto.ForeColor = System.Drawing.Color.Gray;
            this.btnSto.Location = new System.Drawing.Point(56, 32);
            this.btnSto.Margin = new System.Windows.Forms.Padding(0);
            this.btnSto.Name = "btnSto";
            this.btnSto.Size = new System.Drawing.Size(104, 22);
            this.btnSto.TabIndex = 163;
            this.btnSto.Text = "IO STO act";
            this.btnSto.UseVisualStyleBackColor = false;
            // 
            // panelInputs
            // 
            this.panelInputs.Controls.Add(this.SI3BioToggleButton);
            this.panelInputs.Controls.Add(this.SI4BioToggleButton);
            this.panelInputs.Controls.Add(this.SI7AioToggleButton);
            this.panelInputs.Controls.Add(this.SI6AioToggleButton);
            this.panelInputs.Controls.Add(this.SI5AioToggleButton);
            this.panelInputs.Controls.Add(this.SI4AioToggleButton);
            this.panelInputs.Controls.Add(this.STOBioToggleButton);
            this.panelInputs.Controls.Add(this.SI1AioToggleButton);
            this.panelInputs.Controls.Add(this.SI1BioToggleButton);
            this.panelInputs.Controls.Add(this.SI2AioToggleButton);
            this.panelInputs.Controls.Add(this.SI2BioToggleButton);
            this.panelInputs.Controls.Add(this.SI3AioToggleButton);
            this.panelInputs.Controls.Add(this.STOAioToggleButton);
            this.panelInputs.Controls.Add(this.btnSI7);
            this.panelInputs.Controls.Add(this.btnSI6);
            this.panelInputs.Controls.Add(this.btnSI5);
            this.panelInputs.Controls.Add(this.btnSI4);
            this.panelInputs.Controls.Add(this.btnSI3);
            this.panelInputs.Controls.Add(this.btnSI2);
            this.panelInputs.Controls.Add(this.btnSI1);
            this.panelInputs.Controls.Add(this.btnSto);
            this.panelInputs.Controls.Add(this.labelB);
            this.panelInputs.Controls.Add(this.labelA);
            this.panelInputs.Controls.Add(this.buttonInput);
            this.panelInputs.Location = new System.Drawing.Point(10, 58);
            this.panelInputs.Name = "panelInputs";
            this.panelInputs.Size = new System.Drawing.Size(344, 256);
            this.panelInputs.TabIndex = 112;
            // 
            // SI3BioToggleButton
            // 
            this.SI3BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI3BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI3BioToggleButton.Location = new System.Drawing.Point(234, 107);
            this.SI3BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI3BioToggleButton.Name = "SI3BioToggleButton";
            this.SI3BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI3BioToggleButton.TabIndex = 181;
            this.SI3BioToggleButton.ToggleValue = true;
            // 
            // SI4BioToggleButton
            // 
            this.SI4BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI4BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI4BioToggleButton.Location = new System.Drawing.Point(234, 132);
            this.SI4BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI4BioToggleButton.Name = "SI4BioToggleButton";
            this.SI4BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI4BioToggleButton.TabIndex = 180;
            this.SI4BioToggleButton.ToggleValue = true;
            // 
            // SI7AioToggleButton
            // 
            this.SI7AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI7AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI7AioToggleButton.Location = new System.Drawing.Point(173, 207);
            this.SI7AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI7AioToggleButton.Name = "SI7AioToggleButton";
            this.SI7AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI7AioToggleButton.TabIndex = 177;
            this.SI7AioToggleButton.ToggleValue = true;
            // 
            // SI6AioToggleButton
            // 
            this.SI6AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI6AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI6AioToggleButton.Location = new System.Drawing.Point(173, 182);
            this.SI6AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI6AioToggleButton.Name = "SI6AioToggleButton";
            this.SI6AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI6AioToggleButton.TabIndex = 176;
            this.SI6AioToggleButton.ToggleValue = true;
            // 
            // SI5AioToggleButton
            // 
            this.SI5AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI5AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI5AioToggleButton.Location = new System.Drawing.Point(173, 157);
            this.SI5AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI5AioToggleButton.Name = "SI5AioToggleButton";
            this.SI5AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI5AioToggleButton.TabIndex = 175;
            this.SI5AioToggleButton.ToggleValue = true;
            // 
            // SI4AioToggleButton
            // 
            this.SI4AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI4AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI4AioToggleButton.Location = new System.Drawing.Point(173, 132);
            this.SI4AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI4AioToggleButton.Name = "SI4AioToggleButton";
            this.SI4AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI4AioToggleButton.TabIndex = 172;
            this.SI4AioToggleButton.ToggleValue = true;
            // 
            // STOBioToggleButton
            // 
            this.STOBioToggleButton.BackColor = System.Drawing.Color.White;
            this.STOBioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.STOBioToggleButton.Location = new System.Drawing.Point(234, 32);
            this.STOBioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.STOBioToggleButton.Name = "STOBioToggleButton";
            this.STOBioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.STOBioToggleButton.TabIndex = 171;
            this.STOBioToggleButton.ToggleValue = true;
            // 
            // SI1AioToggleButton
            // 
            this.SI1AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI1AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI1AioToggleButton.Location = new System.Drawing.Point(173, 57);
            this.SI1AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI1AioToggleButton.Name = "SI1AioToggleButton";
            this.SI1AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI1AioToggleButton.TabIndex = 170;
            this.SI1AioToggleButton.ToggleValue = true;
            // 
            // SI1BioToggleButton
            // 
            this.SI1BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI1BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI1BioToggleButton.Location = new System.Drawing.Point(234, 57);
            this.SI1BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI1BioToggleButton.Name = "SI1BioToggleButton";
            this.SI1BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI1BioToggleButton.TabIndex = 169;
            this.SI1BioToggleButton.ToggleValue = true;
            // 
            // SI2AioToggleButton
            // 
            this.SI2AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI2AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI2AioToggleButton.Location = new System.Drawing.Point(173, 82);
            this.SI2AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI2AioToggleButton.Name = "SI2AioToggleButton";
            this.SI2AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI2AioToggleButton.TabIndex = 168;
            this.SI2AioToggleButton.ToggleValue = true;
            // 
            // SI2BioToggleButton
            // 
            this.SI2BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI2BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI2BioToggleButton.Location = new System.Drawing.Point(234, 82);
            this.SI2BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI2BioToggleButton.Name = "SI2BioToggleButton";
            this.SI2BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI2BioToggleButton.TabIndex = 167;
            this.SI2BioToggleButton.ToggleValue = true;
            // 
            // SI3AioToggleButton
            // 
            this.SI3AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SI3AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SI3AioToggleButton.Location = new System.Drawing.Point(173, 107);
            this.SI3AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SI3AioToggleButton.Name = "SI3AioToggleButton";
            this.SI3AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SI3AioToggleButton.TabIndex = 166;
            this.SI3AioToggleButton.ToggleValue = true;
            // 
            // STOAioToggleButton
            // 
            this.STOAioToggleButton.BackColor = System.Drawing.Color.White;
            this.STOAioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.STOAioToggleButton.Location = new System.Drawing.Point(173, 32);
            this.STOAioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.STOAioToggleButton.Name = "STOAioToggleButton";
            this.STOAioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.STOAioToggleButton.TabIndex = 165;
            this.STOAioToggleButton.ToggleValue = true;
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelB.Location = new System.Drawing.Point(240, 8);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(14, 14);
            this.labelB.TabIndex = 99;
            this.labelB.Text = "B";
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelA.Location = new System.Drawing.Point(183, 8);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(15, 14);
            this.labelA.TabIndex = 97;
            this.labelA.Text = "A";
            // 
            // buttonInput
            // 
            this.buttonInput.Enabled = false;
            this.buttonInput.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.buttonInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonInput.Location = new System.Drawing.Point(0, 0);
            this.buttonInput.Name = "buttonInput";
            this.buttonInput.Size = new System.Drawing.Size(344, 254);
            this.buttonInput.TabIndex = 103;
            this.buttonInput.UseVisualStyleBackColor = true;
            // 
            // label_Output
            // 
            this.label_Output.AutoSize = true;
            this.label_Output.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Output.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(38)))));
            this.label_Output.Location = new System.Drawing.Point(18, 326);
            this.label_Output.Name = "label_Output";
            this.label_Output.Size = new System.Drawing.Size(56, 16);
            this.label_Output.TabIndex = 115;
            this.label_Output.Text = "Outputs";
            // 
            // panelOutputs
            // 
            this.panelOutputs.Controls.Add(this.SQ4BioToggleButton);
            this.panelOutputs.Controls.Add(this.SQ4AioToggleButton);
            this.panelOutputs.Controls.Add(this.SQ3AioToggleButton);
            this.panelOutputs.Controls.Add(this.SQ2BioToggleButton);
            this.panelOutputs.Controls.Add(this.SQ2AioToggleButton);
            this.panelOutputs.Controls.Add(this.btnPowerAmp);
            this.panelOutputs.Controls.Add(this.btnSQ3);
            this.panelOutputs.Controls.Add(this.btnSQ2);
            this.panelOutputs.Controls.Add(this.btnSQ1);
            this.panelOutputs.Controls.Add(this.SQ1AioToggleButton);
            this.panelOutputs.Controls.Add(this.SQ1BioToggleButton);
            this.panelOutputs.Controls.Add(this.buttonOutput);
            this.panelOutputs.Location = new System.Drawing.Point(11, 334);
            this.panelOutputs.Name = "panelOutputs";
            this.panelOutputs.Size = new System.Drawing.Size(344, 176);
            this.panelOutputs.TabIndex = 114;
            // 
            // SQ4BioToggleButton
            // 
            this.SQ4BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ4BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ4BioToggleButton.Location = new System.Drawing.Point(234, 123);
            this.SQ4BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ4BioToggleButton.Name = "SQ4BioToggleButton";
            this.SQ4BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ4BioToggleButton.TabIndex = 187;
            this.SQ4BioToggleButton.ToggleValue = true;
            // 
            // SQ4AioToggleButton
            // 
            this.SQ4AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ4AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ4AioToggleButton.Location = new System.Drawing.Point(173, 123);
            this.SQ4AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ4AioToggleButton.Name = "SQ4AioToggleButton";
            this.SQ4AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ4AioToggleButton.TabIndex = 182;
            this.SQ4AioToggleButton.ToggleValue = true;
            // 
            // SQ3AioToggleButton
            // 
            this.SQ3AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ3AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ3AioToggleButton.Location = new System.Drawing.Point(173, 94);
            this.SQ3AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ3AioToggleButton.Name = "SQ3AioToggleButton";
            this.SQ3AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ3AioToggleButton.TabIndex = 184;
            this.SQ3AioToggleButton.ToggleValue = true;
            // 
            // SQ2BioToggleButton
            // 
            this.SQ2BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ2BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ2BioToggleButton.Location = new System.Drawing.Point(234, 65);
            this.SQ2BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ2BioToggleButton.Name = "SQ2BioToggleButton";
            this.SQ2BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ2BioToggleButton.TabIndex = 185;
            this.SQ2BioToggleButton.ToggleValue = true;
            // 
            // SQ2AioToggleButton
            // 
            this.SQ2AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ2AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ2AioToggleButton.Location = new System.Drawing.Point(173, 65);
            this.SQ2AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ2AioToggleButton.Name = "SQ2AioToggleButton";
            this.SQ2AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ2AioToggleButton.TabIndex = 186;
            this.SQ2AioToggleButton.ToggleValue = true;
            // 
            // btnPowerAmp
            // 
            this.btnPowerAmp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPowerAmp.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btnPowerAmp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPowerAmp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.btnPowerAmp.ForeColor = System.Drawing.Color.Gray;
            this.btnPowerAmp.Location = new System.Drawing.Point(56, 123);
            this.btnPowerAmp.Margin = new System.Windows.Forms.Padding(0);
            this.btnPowerAmp.Name = "btnPowerAmp";
            this.btnPowerAmp.Size = new System.Drawing.Size(104, 22);
            this.btnPowerAmp.TabIndex = 173;
            this.btnPowerAmp.Text = "POWERAMP";
            this.btnPowerAmp.UseVisualStyleBackColor = false;
            // 
            // SQ1AioToggleButton
            // 
            this.SQ1AioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ1AioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ1AioToggleButton.Location = new System.Drawing.Point(173, 36);
            this.SQ1AioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ1AioToggleButton.Name = "SQ1AioToggleButton";
            this.SQ1AioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ1AioToggleButton.TabIndex = 174;
            this.SQ1AioToggleButton.ToggleValue = true;
            // 
            // SQ1BioToggleButton
            // 
            this.SQ1BioToggleButton.BackColor = System.Drawing.Color.White;
            this.SQ1BioToggleButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SQ1BioToggleButton.Location = new System.Drawing.Point(234, 36);
            this.SQ1BioToggleButton.Margin = new System.Windows.Forms.Padding(0);
            this.SQ1BioToggleButton.Name = "SQ1BioToggleButton";
            this.SQ1BioToggleButton.Size = new System.Drawing.Size(40, 18);
            this.SQ1BioToggleButton.TabIndex = 173;
            this.SQ1BioToggleButton.ToggleValue = true;
            // 
            // buttonOutput
            // 
            this.buttonOutput.Enabled = false;
            this.buttonOutput.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.buttonOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOutput.Location = new System.Drawing.Point(0, 2);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(344, 171);
            this.buttonOutput.TabIndex = 103;
            this.buttonOutput.UseVisualStyleBackColor = true;
            // 
            // SafetyIoDisplayUserCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label_Output);
            this.Controls.Add(this.label_Input);
            this.Controls.Add(this.panelHeading);
            this.Controls.Add(this.panelInputs);
            this.Controls.Add(this.panelOutputs);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SafetyIoDisplayUserCtrl";
            this.Size = new System.Drawing.Size(360, 518);
            this.Load += new System.EventHandler(this.SafetyIoDisplayUserCtrl_Load);
            this.panelHeading.ResumeLayout(false);
            this.panelHeading.PerformLayout();
            this.panelInputs.ResumeLayout(false);
            this.panelInputs.PerformLayout();
            this.panelOutputs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panelHeading;
        private System.Windows.Forms.CheckBox chkExpandCollapseSafetyConfiguration;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button btnSQ1;
        private System.Windows.Forms.Button btnSI7;
        private System.Windows.Forms.Button btnSI6;
        private System.Windows.Forms.Button btnSQ2;
        private System.Windows.Forms.Button btnSI5;
        private System.Windows.Forms.Button btnSQ3;
        private System.Windows.Forms.Button btnSI4;
        private System.Windows.Forms.Button btnSI3;
        private System.Windows.Forms.Button btnSI2;
        private System.Windows.Forms.Button btnSI1;
        private System.Windows.Forms.Label label_Input;
        private System.Windows.Forms.Button btnSto;
        private System.Windows.Forms.Panel panelInputs;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.Button buttonInput;
        private System.Windows.Forms.Label label_Output;
        private System.Windows.Forms.Panel panelOutputs;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.Button btnPowerAmp;
        private CommonDtmPanels.src.Common.IoToggleButton STOAioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI3BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI4BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI7AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI6AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI5AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI4AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton STOBioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI1AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI1BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI2AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI2BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SI3AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ4BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ4AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ3AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ2BioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ2AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ1AioToggleButton;
        private CommonDtmPanels.src.Common.IoToggleButton SQ1BioToggleButton;
    }
}
