namespace DalvoNo.Services.DriveReportsControls
{
    partial class MntReport2
    {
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MntReport2));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucTotalCo2SavedEmis = new DalvoNoControls.MntReportUserControl();
            this.ucCalTotalSavedEnergy = new DalvoNoControls.MntReportUserControl();
            this.ucMotorOperHrs = new DalvoNoControls.MntReportUserControl();
            this.ucCoolingFanOperHrs = new DalvoNoControls.MntReportUserControl();
            this.ucVsdOperationHrs = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl7 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl6 = new DalvoNoControls.MntReportUserControl();
            this.ucOptionCard2 = new DalvoNoControls.MntReportUserControl();
            this.ucOptionCard1 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl3 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl2 = new DalvoNoControls.MntReportUserControl();
            this.ucCurrentSwVer = new DalvoNoControls.MntReportUserControl();
            this.cmbTOCT = new DalvoNoControls.MntReportUserControl();
            this.label60 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucTotalCo2SavedEmis);
            this.groupBox1.Controls.Add(this.ucCalTotalSavedEnergy);
            this.groupBox1.Controls.Add(this.ucMotorOperHrs);
            this.groupBox1.Controls.Add(this.ucCoolingFanOperHrs);
            this.groupBox1.Controls.Add(this.ucVsdOperationHrs);
            this.groupBox1.Controls.Add(this.sketchviewUserControl7);
            this.groupBox1.Controls.Add(this.sketchviewUserControl6);
            this.groupBox1.Controls.Add(this.ucOptionCard2);
            this.groupBox1.Controls.Add(this.ucOptionCard1);
            this.groupBox1.Controls.Add(this.sketchviewUserControl3);
            this.groupBox1.Controls.Add(this.sketchviewUserControl2);
            this.groupBox1.Controls.Add(this.ucCurrentSwVer);
            this.groupBox1.Controls.Add(this.cmbTOCT);
            this.groupBox1.Controls.Add(this.label60);
            this.groupBox1.Controls.Add(this.label70);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox1.Location = new System.Drawing.Point(14, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 448);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Drive Status";
            // 
            // ucTotalCo2SavedEmis
            // 
            this.ucTotalCo2SavedEmis.ComboTextToShowOptValue = null;
            this.ucTotalCo2SavedEmis.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucTotalCo2SavedEmis.EnumItems")));
            this.ucTotalCo2SavedEmis.Font = new System.Drawing.Font("Arial", 9F);
            this.ucTotalCo2SavedEmis.GroupName = null;
            this.ucTotalCo2SavedEmis.HideLongLabel = true;
            this.ucTotalCo2SavedEmis.IsAcceptDiscard = false;
            this.ucTotalCo2SavedEmis.IsDirectMode = false;
            this.ucTotalCo2SavedEmis.LabelText = "Total saved CO2 emissions";
            this.ucTotalCo2SavedEmis.LabelWidth = 240F;
            this.ucTotalCo2SavedEmis.LinkedParameterName = "ECO2";
            this.ucTotalCo2SavedEmis.Location = new System.Drawing.Point(20, 402);
            this.ucTotalCo2SavedEmis.Margin = new System.Windows.Forms.Padding(1);
            this.ucTotalCo2SavedEmis.MaxValue = "";
            this.ucTotalCo2SavedEmis.MinValue = "";
            this.ucTotalCo2SavedEmis.Name = "ucTotalCo2SavedEmis";
            this.ucTotalCo2SavedEmis.OptControlValue = "";
            this.ucTotalCo2SavedEmis.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucTotalCo2SavedEmis.OptValueControlVisible = false;
            this.ucTotalCo2SavedEmis.OptValueControlWidth = 20F;
            this.ucTotalCo2SavedEmis.Size = new System.Drawing.Size(413, 29);
            this.ucTotalCo2SavedEmis.TabIndex = 179;
            this.ucTotalCo2SavedEmis.Value = "";
            this.ucTotalCo2SavedEmis.ValueControlEnabled = true;
            this.ucTotalCo2SavedEmis.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucTotalCo2SavedEmis.ValueControlWidth = 130F;
            this.ucTotalCo2SavedEmis.WTooltipText = "";
            // 
            // ucCalTotalSavedEnergy
            // 
            this.ucCalTotalSavedEnergy.ComboTextToShowOptValue = null;
            this.ucCalTotalSavedEnergy.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCalTotalSavedEnergy.EnumItems")));
            this.ucCalTotalSavedEnergy.Font = new System.Drawing.Font("Arial", 9F);
            this.ucCalTotalSavedEnergy.GroupName = null;
            this.ucCalTotalSavedEnergy.HideLongLabel = true;
            this.ucCalTotalSavedEnergy.IsAcceptDiscard = false;
            this.ucCalTotalSavedEnergy.IsDirectMode = false;
            this.ucCalTotalSavedEnergy.LabelText = "Calculated total saved energy";
            this.ucCalTotalSavedEnergy.LabelWidth = 240F;
            this.ucCalTotalSavedEnergy.LinkedParameterName = "ESAV";
            this.ucCalTotalSavedEnergy.Location = new System.Drawing.Point(20, 371);
            this.ucCalTotalSavedEnergy.Margin = new System.Windows.Forms.Padding(1);
            this.ucCalTotalSavedEnergy.MaxValue = "";
            this.ucCalTotalSavedEnergy.MinValue = "";
            this.ucCalTotalSavedEnergy.Name = "ucCalTotalSavedEnergy";
            this.ucCalTotalSavedEnergy.OptControlValue = "";
            this.ucCalTotalSavedEnergy.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucCalTotalSavedEnergy.OptValueControlVisible = false;
            this.ucCalTotalSavedEnergy.OptValueControlWidth = 20F;
            this.ucCalTotalSavedEnergy.Size = new System.Drawing.Size(413, 29);
            this.ucCalTotalSavedEnergy.TabIndex = 178;
            this.ucCalTotalSavedEnergy.Value = "";
            this.ucCalTotalSavedEnergy.ValueControlEnabled = true;
            this.ucCalTotalSavedEnergy.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucCalTotalSavedEnergy.ValueControlWidth = 130F;
            this.ucCalTotalSavedEnergy.WTooltipText = "";
            // 
            // ucMotorOperHrs
            // 
            this.ucMotorOperHrs.ComboTextToShowOptValue = null;
            this.ucMotorOperHrs.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucMotorOperHrs.EnumItems")));
            this.ucMotorOperHrs.Font = new System.Drawing.Font("Arial", 9F);
            this.ucMotorOperHrs.GroupName = null;
            this.ucMotorOperHrs.HideLongLabel = true;
            this.ucMotorOperHrs.IsAcceptDiscard = false;
            this.ucMotorOperHrs.IsDirectMode = false;
            this.ucMotorOperHrs.LabelText = "Motor Operation Hours (hh:mm:ss)";
            this.ucMotorOperHrs.LabelWidth = 240F;
            this.ucMotorOperHrs.LinkedParameterName = "RTH";
            this.ucMotorOperHrs.Location = new System.Drawing.Point(20, 340);
            this.ucMotorOperHrs.Margin = new System.Windows.Forms.Padding(1);
            this.ucMotorOperHrs.MaxValue = "";
            this.ucMotorOperHrs.MinValue = "";
            this.ucMotorOperHrs.ModifiedCv = false;
            this.ucMotorOperHrs.Name = "ucMotorOperHrs";
            this.ucMotorOperHrs.OptControlValue = "";
            this.ucMotorOperHrs.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucMotorOperHrs.OptValueControlVisible = false;
            this.ucMotorOperHrs.OptValueControlWidth = 20F;
            this.ucMotorOperHrs.Size = new System.Drawing.Size(413, 29);
            this.ucMotorOperHrs.TabIndex = 177;
            this.ucMotorOperHrs.Value = "";
            this.ucMotorOperHrs.ValueControlEnabled = true;
            this.ucMotorOperHrs.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucMotorOperHrs.ValueControlWidth = 130F;
            this.ucMotorOperHrs.WTooltipText = "";
            // 
            // ucCoolingFanOperHrs
            // 
            this.ucCoolingFanOperHrs.ComboTextToShowOptValue = null;
            this.ucCoolingFanOperHrs.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCoolingFanOperHrs.EnumItems")));
            this.ucCoolingFanOperHrs.Font = new System.Drawing.Font("Arial", 9F);
            this.ucCoolingFanOperHrs.GroupName = null;
            this.ucCoolingFanOperHrs.HideLongLabel = true;
            this.ucCoolingFanOperHrs.IsAcceptDiscard = false;
            this.ucCoolingFanOperHrs.IsDirectMode = false;
            this.ucCoolingFanOperHrs.LabelText = "Cooling Fan Operation Hours";
            this.ucCoolingFanOperHrs.LabelWidth = 240F;
            this.ucCoolingFanOperHrs.LinkedParameterName = "FPBT";
            this.ucCoolingFanOperHrs.Location = new System.Drawing.Point(19, 309);
            this.ucCoolingFanOperHrs.Margin = new System.Windows.Forms.Padding(1);
            this.ucCoolingFanOperHrs.MaxValue = "";
            this.ucCoolingFanOperHrs.MinValue = "";
            this.ucCoolingFanOperHrs.ModifiedCv = false;
            this.ucCoolingFanOperHrs.Name = "ucCoolingFanOperHrs";
            this.ucCoolingFanOperHrs.OptControlValue = "";
            this.ucCoolingFanOperHrs.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucCoolingFanOperHrs.OptValueControlVisible = false;
            this.ucCoolingFanOperHrs.OptValueControlWidth = 20F;
            this.ucCoolingFanOperHrs.Size = new System.Drawing.Size(413, 29);
            this.ucCoolingFanOperHrs.TabIndex = 176;
            this.ucCoolingFanOperHrs.Value = "";
            this.ucCoolingFanOperHrs.ValueControlEnabled = true;
            this.ucCoolingFanOperHrs.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucCoolingFanOperHrs.ValueControlWidth = 130F;
            this.ucCoolingFanOperHrs.WTooltipText = "";
            // 
            // ucVsdOperationHrs
            // 
            this.ucVsdOperationHrs.ComboTextToShowOptValue = null;
            this.ucVsdOperationHrs.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucVsdOperationHrs.EnumItems")));
            this.ucVsdOperationHrs.Font = new System.Drawing.Font("Arial", 9F);
            this.ucVsdOperationHrs.GroupName = null;
            this.ucVsdOperationHrs.HideLongLabel = true;
            this.ucVsdOperationHrs.IsAcceptDiscard = false;
            this.ucVsdOperationHrs.IsDirectMode = false;
            this.ucVsdOperationHrs.LabelText = "VSD Operation Hours (hh:mm:ss)";
            this.ucVsdOperationHrs.LabelWidth = 240F;
            this.ucVsdOperationHrs.LinkedParameterName = "PTH";
            this.ucVsdOperationHrs.Location = new System.Drawing.Point(19, 278);
            this.ucVsdOperationHrs.Margin = new System.Windows.Forms.Padding(1);
            this.ucVsdOperationHrs.MaxValue = "";
            this.ucVsdOperationHrs.MinValue = "";
            this.ucVsdOperationHrs.Name = "ucVsdOperationHrs";
            this.ucVsdOperationHrs.OptControlValue = "";
            this.ucVsdOperationHrs.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucVsdOperationHrs.OptValueControlVisible = false;
            this.ucVsdOperationHrs.OptValueControlWidth = 20F;
            this.ucVsdOperationHrs.Size = new System.Drawing.Size(413, 29);
            this.ucVsdOperationHrs.TabIndex = 175;
            this.ucVsdOperationHrs.Value = "";
            this.ucVsdOperationHrs.ValueControlEnabled = true;
            this.ucVsdOperationHrs.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucVsdOperationHrs.ValueControlWidth = 130F;
            this.ucVsdOperationHrs.WTooltipText = "";
            // 
            // sketchviewUserControl7
            // 
            this.sketchviewUserControl7.ComboTextToShowOptValue = null;
            this.sketchviewUserControl7.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl7.EnumItems")));
            this.sketchviewUserControl7.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl7.GroupName = null;
            this.sketchviewUserControl7.HideLongLabel = true;
            this.sketchviewUserControl7.IsAcceptDiscard = false;
            this.sketchviewUserControl7.IsDirectMode = false;
            this.sketchviewUserControl7.LabelText = "Optional Hardware Installed 4";
            this.sketchviewUserControl7.LabelWidth = 240F;
            this.sketchviewUserControl7.LinkedParameterName = "OptionHwInstalled4";
            this.sketchviewUserControl7.Location = new System.Drawing.Point(19, 247);
            this.sketchviewUserControl7.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl7.MaxValue = "";
            this.sketchviewUserControl7.MinValue = "";
            this.sketchviewUserControl7.Name = "sketchviewUserControl7";
            this.sketchviewUserControl7.OptControlValue = "";
            this.sketchviewUserControl7.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl7.OptValueControlVisible = false;
            this.sketchviewUserControl7.OptValueControlWidth = 20F;
            this.sketchviewUserControl7.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl7.TabIndex = 174;
            this.sketchviewUserControl7.Value = "";
            this.sketchviewUserControl7.ValueControlEnabled = true;
            this.sketchviewUserControl7.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl7.ValueControlWidth = 130F;
            this.sketchviewUserControl7.WTooltipText = "";
            // 
            // sketchviewUserControl6
            // 
            this.sketchviewUserControl6.ComboTextToShowOptValue = null;
            this.sketchviewUserControl6.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl6.EnumItems")));
            this.sketchviewUserControl6.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl6.GroupName = null;
            this.sketchviewUserControl6.HideLongLabel = true;
            this.sketchviewUserControl6.IsAcceptDiscard = false;
            this.sketchviewUserControl6.IsDirectMode = false;
            this.sketchviewUserControl6.LabelText = "Optional Hardware Installed 3";
            this.sketchviewUserControl6.LabelWidth = 240F;
            this.sketchviewUserControl6.LinkedParameterName = "OptionHwInstalled3";
            this.sketchviewUserControl6.Location = new System.Drawing.Point(19, 216);
            this.sketchviewUserControl6.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl6.MaxValue = "";
            this.sketchviewUserControl6.MinValue = "";
            this.sketchviewUserControl6.ModifiedCv = false;
            this.sketchviewUserControl6.Name = "sketchviewUserControl6";
            this.sketchviewUserControl6.OptControlValue = "";
            this.sketchviewUserControl6.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl6.OptValueControlVisible = false;
            this.sketchviewUserControl6.OptValueControlWidth = 20F;
            this.sketchviewUserControl6.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl6.TabIndex = 173;
            this.sketchviewUserControl6.Value = "";
            this.sketchviewUserControl6.ValueControlEnabled = true;
            this.sketchviewUserControl6.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl6.ValueControlWidth = 130F;
            this.sketchviewUserControl6.WTooltipText = "";
            // 
            // ucOptionCard2
            // 
            this.ucOptionCard2.ComboTextToShowOptValue = null;
            this.ucOptionCard2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucOptionCard2.EnumItems")));
            this.ucOptionCard2.Font = new System.Drawing.Font("Arial", 9F);
            this.ucOptionCard2.GroupName = null;
            this.ucOptionCard2.HideLongLabel = true;
            this.ucOptionCard2.IsAcceptDiscard = false;
            this.ucOptionCard2.IsDirectMode = false;
            this.ucOptionCard2.LabelText = "Optional Hardware Installed 2";
            this.ucOptionCard2.LabelWidth = 240F;
            this.ucOptionCard2.LinkedParameterName = "OptionHwInstalled2";
            this.ucOptionCard2.Location = new System.Drawing.Point(19, 185);
            this.ucOptionCard2.Margin = new System.Windows.Forms.Padding(1);
            this.ucOptionCard2.MaxValue = "";
            this.ucOptionCard2.MinValue = "";
            this.ucOptionCard2.ModifiedCv = false;
            this.ucOptionCard2.Name = "ucOptionCard2";
            this.ucOptionCard2.OptControlValue = "";
            this.ucOptionCard2.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucOptionCard2.OptValueControlVisible = false;
            this.ucOptionCard2.OptValueControlWidth = 20F;
            this.ucOptionCard2.Size = new System.Drawing.Size(413, 29);
            this.ucOptionCard2.TabIndex = 172;
            this.ucOptionCard2.Value = "";
            this.ucOptionCard2.ValueControlEnabled = true;
            this.ucOptionCard2.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucOptionCard2.ValueControlWidth = 130F;
            this.ucOptionCard2.WTooltipText = "";
            // 
            // ucOptionCard1
            // 
            this.ucOptionCard1.ComboTextToShowOptValue = null;
            this.ucOptionCard1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucOptionCard1.EnumItems")));
            this.ucOptionCard1.Font = new System.Drawing.Font("Arial", 9F);
            this.ucOptionCard1.GroupName = null;
            this.ucOptionCard1.HideLongLabel = true;
            this.ucOptionCard1.IsAcceptDiscard = false;
            this.ucOptionCard1.IsDirectMode = false;
            this.ucOptionCard1.LabelText = "Optional Hardware Installed 1";
            this.ucOptionCard1.LabelWidth = 240F;
            this.ucOptionCard1.LinkedParameterName = "OptionHwInstalled1";
            this.ucOptionCard1.Location = new System.Drawing.Point(19, 154);
            this.ucOptionCard1.Margin = new System.Windows.Forms.Padding(1);
            this.ucOptionCard1.MaxValue = "";
            this.ucOptionCard1.MinValue = "";
            this.ucOptionCard1.ModifiedCv = false;
            this.ucOptionCard1.Name = "ucOptionCard1";
            this.ucOptionCard1.OptControlValue = "";
            this.ucOptionCard1.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucOptionCard1.OptValueControlVisible = false;
            this.ucOptionCard1.OptValueControlWidth = 20F;
            this.ucOptionCard1.Size = new System.Drawing.Size(413, 29);
            this.ucOptionCard1.TabIndex = 171;
            this.ucOptionCard1.Value = "";
            this.ucOptionCard1.ValueControlEnabled = true;
            this.ucOptionCard1.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucOptionCard1.ValueControlWidth = 130F;
            this.ucOptionCard1.WTooltipText = "";
            // 
            // sketchviewUserControl3
            // 
            this.sketchviewUserControl3.ComboTextToShowOptValue = null;
            this.sketchviewUserControl3.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl3.EnumItems")));
            this.sketchviewUserControl3.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl3.GroupName = null;
            this.sketchviewUserControl3.HideLongLabel = true;
            this.sketchviewUserControl3.IsAcceptDiscard = false;
            this.sketchviewUserControl3.IsDirectMode = false;
            this.sketchviewUserControl3.LabelText = "Current Hardware Version";
            this.sketchviewUserControl3.LabelWidth = 240F;
            this.sketchviewUserControl3.LinkedParameterName = "CurHwVer";
            this.sketchviewUserControl3.Location = new System.Drawing.Point(19, 123);
            this.sketchviewUserControl3.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl3.MaxValue = "";
            this.sketchviewUserControl3.MinValue = "";
            this.sketchviewUserControl3.Name = "sketchviewUserControl3";
            this.sketchviewUserControl3.OptControlValue = "";
            this.sketchviewUserControl3.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl3.OptValueControlVisible = false;
            this.sketchviewUserControl3.OptValueControlWidth = 20F;
            this.sketchviewUserControl3.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl3.TabIndex = 170;
            this.sketchviewUserControl3.Value = "";
            this.sketchviewUserControl3.ValueControlEnabled = true;
            this.sketchviewUserControl3.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl3.ValueControlWidth = 130F;
            this.sketchviewUserControl3.WTooltipText = "";
            // 
            // sketchviewUserControl2
            // 
            this.sketchviewUserControl2.ComboTextToShowOptValue = null;
            this.sketchviewUserControl2.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl2.EnumItems")));
            this.sketchviewUserControl2.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl2.GroupName = null;
            this.sketchviewUserControl2.HideLongLabel = true;
            this.sketchviewUserControl2.IsAcceptDiscard = false;
            this.sketchviewUserControl2.IsDirectMode = false;
            this.sketchviewUserControl2.LabelText = "Factory Hardware Version:";
            this.sketchviewUserControl2.LabelWidth = 240F;
            this.sketchviewUserControl2.LinkedParameterName = "FactHwVer";
            this.sketchviewUserControl2.Location = new System.Drawing.Point(19, 92);
            this.sketchviewUserControl2.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl2.MaxValue = "";
            this.sketchviewUserControl2.MinValue = "";
            this.sketchviewUserControl2.ModifiedCv = false;
            this.sketchviewUserControl2.Name = "sketchviewUserControl2";
            this.sketchviewUserControl2.OptControlValue = "";
            this.sketchviewUserControl2.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl2.OptValueControlVisible = false;
            this.sketchviewUserControl2.OptValueControlWidth = 20F;
            this.sketchviewUserControl2.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl2.TabIndex = 169;
            this.sketchviewUserControl2.Value = "";
            this.sketchviewUserControl2.ValueControlEnabled = true;
            this.sketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.sketchviewUserControl2.ValueControlWidth = 130F;
            this.sketchviewUserControl2.WTooltipText = "";
            // 
            // ucCurrentSwVer
            // 
            this.ucCurrentSwVer.ComboTextToShowOptValue = null;
            this.ucCurrentSwVer.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCurrentSwVer.EnumItems")));
            this.ucCurrentSwVer.Font = new System.Drawing.Font("Arial", 9F);
            this.ucCurrentSwVer.GroupName = null;
            this.ucCurrentSwVer.HideLongLabel = true;
            this.ucCurrentSwVer.IsAcceptDiscard = false;
            this.ucCurrentSwVer.IsDirectMode = false;
            this.ucCurrentSwVer.LabelText = "Current Software Version:";
            this.ucCurrentSwVer.LabelWidth = 240F;
            this.ucCurrentSwVer.LinkedParameterName = "CurSwVer";
            this.ucCurrentSwVer.Location = new System.Drawing.Point(19, 61);
            this.ucCurrentSwVer.Margin = new System.Windows.Forms.Padding(1);
            this.ucCurrentSwVer.MaxValue = "";
            this.ucCurrentSwVer.MinValue = "";
            this.ucCurrentSwVer.Name = "ucCurrentSwVer";
            this.ucCurrentSwVer.OptControlValue = "";
            this.ucCurrentSwVer.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucCurrentSwVer.OptValueControlVisible = false;
            this.ucCurrentSwVer.OptValueControlWidth = 20F;
            this.ucCurrentSwVer.Size = new System.Drawing.Size(413, 29);
            this.ucCurrentSwVer.TabIndex = 168;
            this.ucCurrentSwVer.Value = "";
            this.ucCurrentSwVer.ValueControlEnabled = true;
            this.ucCurrentSwVer.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.ucCurrentSwVer.ValueControlWidth = 130F;
            this.ucCurrentSwVer.WTooltipText = "";
            // 
            // cmbTOCT
            // 
            this.cmbTOCT.ComboTextToShowOptValue = null;
            this.cmbTOCT.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cmbTOCT.EnumItems")));
            this.cmbTOCT.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbTOCT.GroupName = null;
            this.cmbTOCT.HideLongLabel = true;
            this.cmbTOCT.IsAcceptDiscard = false;
            this.cmbTOCT.IsDirectMode = false;
            this.cmbTOCT.LabelText = "Factory Software Version:";
            this.cmbTOCT.LabelWidth = 240F;
            this.cmbTOCT.LinkedParameterName = "FactSwVer";
            this.cmbTOCT.Location = new System.Drawing.Point(19, 30);
            this.cmbTOCT.Margin = new System.Windows.Forms.Padding(1);
            this.cmbTOCT.MaxValue = "";
            this.cmbTOCT.MinValue = "";
            this.cmbTOCT.Name = "cmbTOCT";
            this.cmbTOCT.OptControlValue = "";
            this.cmbTOCT.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.cmbTOCT.OptValueControlVisible = false;
            this.cmbTOCT.OptValueControlWidth = 20F;
            this.cmbTOCT.Size = new System.Drawing.Size(413, 29);
            this.cmbTOCT.TabIndex = 0;
            this.cmbTOCT.Value = "";
            this.cmbTOCT.ValueControlEnabled = true;
            this.cmbTOCT.ValueControlType = CommonDtmShared.Common.ValueControlType.Label;
            this.cmbTOCT.ValueControlWidth = 130F;
            this.cmbTOCT.WTooltipText = "";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label60.Location = new System.Drawing.Point(360, 338);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(7, 15);
            this.label60.TabIndex = 167;
            this.label60.Text = "\r\n";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label70.ForeColor = System.Drawing.Color.Black;
            this.label70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label70.Location = new System.Drawing.Point(16, 339);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(0, 15);
            this.label70.TabIndex = 152;
            // 
            // MntReport2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "MntReport2";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(708, 462);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl3;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl2;
        private DalvoNoControls.MntReportUserControl ucCurrentSwVer;
        private DalvoNoControls.MntReportUserControl cmbTOCT;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label70;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl7;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl6;
        private DalvoNoControls.MntReportUserControl ucOptionCard2;
        private DalvoNoControls.MntReportUserControl ucCoolingFanOperHrs;
        private DalvoNoControls.MntReportUserControl ucCalTotalSavedEnergy;
        private DalvoNoControls.MntReportUserControl ucMotorOperHrs;
        private DalvoNoControls.MntReportUserControl ucVsdOperationHrs;
        private DalvoNoControls.MntReportUserControl ucOptionCard1;
        private DalvoNoControls.MntReportUserControl ucTotalCo2SavedEmis;
    }
}
