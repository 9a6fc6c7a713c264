using System;
using DalvoNoControls;

namespace DalvoNo.Services.DriveReportsControls
{
    partial class MntReport1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MntReport1));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucInverterType = new DalvoNoControls.MntReportUserControl();
            this.ucCreationDate = new DalvoNoControls.MntReportUserControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mntReportUserControl16 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl15 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl14 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl13 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl12 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl11 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl10 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl9 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl8 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl7 = new DalvoNoControls.MntReportUserControl();
            this.mntReportUserControl17 = new DalvoNoControls.MntReportUserControl();
            this.ucEndUser = new DalvoNoControls.MntReportUserControl();
            DalvoNoControls.MntReportUserControl ucVsdIdNum = new DalvoNoControls.MntReportUserControl();
            DalvoNoControls.MntReportUserControl ucCustInstalRef = new DalvoNoControls.MntReportUserControl();
            DalvoNoControls.MntReportUserControl ucCustomer = new DalvoNoControls.MntReportUserControl();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(ucVsdIdNum);
            this.groupBox1.Controls.Add(ucCustInstalRef);
            this.groupBox1.Controls.Add(this.ucInverterType);
            this.groupBox1.Controls.Add(ucCustomer);
            this.groupBox1.Controls.Add(this.ucCreationDate);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox1.Location = new System.Drawing.Point(14, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 173);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Customer Information";
            // 
            // ucInverterType
            // 
            this.ucInverterType.ComboTextToShowOptValue = null;
            this.ucInverterType.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucInverterType.EnumItems")));
            this.ucInverterType.Font = new System.Drawing.Font("Arial", 9F);
            this.ucInverterType.GroupName = null;
            this.ucInverterType.HideLongLabel = true;
            this.ucInverterType.IsAcceptDiscard = false;
            this.ucInverterType.IsDirectMode = false;
            this.ucInverterType.LabelText = "Inverter Type:";
            this.ucInverterType.LabelWidth = 240F;
            this.ucInverterType.LinkedParameterName = "InverterType";
            this.ucInverterType.Location = new System.Drawing.Point(19, 79);
            this.ucInverterType.Margin = new System.Windows.Forms.Padding(1);
            this.ucInverterType.MaxValue = "";
            this.ucInverterType.MinValue = "";
            this.ucInverterType.ModifiedCv = false;
            this.ucInverterType.Name = "ucInverterType";
            this.ucInverterType.OptControlValue = "";
            this.ucInverterType.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucInverterType.OptValueControlVisible = false;
            this.ucInverterType.OptValueControlWidth = 20F;
            this.ucInverterType.Size = new System.Drawing.Size(520, 35);
            this.ucInverterType.TabIndex = 174;
            this.ucInverterType.Value = "";
            this.ucInverterType.ValueControlEnabled = true;
            this.ucInverterType.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.ucInverterType.ValueControlWidth = 0F;
            this.ucInverterType.WTooltipText = "";
            // 
            // ucCreationDate
            // 
            this.ucCreationDate.ComboTextToShowOptValue = null;
            this.ucCreationDate.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCreationDate.EnumItems")));
            this.ucCreationDate.Font = new System.Drawing.Font("Arial", 9F);
            this.ucCreationDate.GroupName = null;
            this.ucCreationDate.HideLongLabel = true;
            this.ucCreationDate.IsAcceptDiscard = false;
            this.ucCreationDate.IsDirectMode = false;
            this.ucCreationDate.LabelText = "Creation Date:";
            this.ucCreationDate.LabelWidth = 240F;
            this.ucCreationDate.LinkedParameterName = "CreationDate";
            this.ucCreationDate.Location = new System.Drawing.Point(19, 25);
            this.ucCreationDate.Margin = new System.Windows.Forms.Padding(1);
            this.ucCreationDate.MaxValue = "";
            this.ucCreationDate.MinValue = "";
            this.ucCreationDate.Modified = false;
            this.ucCreationDate.Name = "ucCreationDate";
            this.ucCreationDate.OptControlValue = "";
            this.ucCreationDate.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucCreationDate.OptValueControlVisible = false;
            this.ucCreationDate.OptValueControlWidth = 20F;
            this.ucCreationDate.Size = new System.Drawing.Size(520, 35);
            this.ucCreationDate.TabIndex = 172;
            this.ucCreationDate.Value = new System.DateTime(2014, 11, 20, 15, 41, 3, 200);
            this.ucCreationDate.ValueControlEnabled = true;
            this.ucCreationDate.ValueControlType = CommonDtmShared.Common.ValueControlType.DateTimeStd;
            this.ucCreationDate.ValueControlWidth = 0F;
            this.ucCreationDate.WTooltipText = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mntReportUserControl16);
            this.groupBox2.Controls.Add(this.mntReportUserControl15);
            this.groupBox2.Controls.Add(this.mntReportUserControl14);
            this.groupBox2.Controls.Add(this.mntReportUserControl13);
            this.groupBox2.Controls.Add(this.mntReportUserControl12);
            this.groupBox2.Controls.Add(this.mntReportUserControl11);
            this.groupBox2.Controls.Add(this.mntReportUserControl10);
            this.groupBox2.Controls.Add(this.mntReportUserControl9);
            this.groupBox2.Controls.Add(this.mntReportUserControl8);
            this.groupBox2.Controls.Add(this.mntReportUserControl7);
            this.groupBox2.Controls.Add(this.mntReportUserControl17);
            this.groupBox2.Controls.Add(this.ucEndUser);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox2.Location = new System.Drawing.Point(14, 195);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(680, 398);
            this.groupBox2.TabIndex = 172;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "General Information";
            // 
            // mntReportUserControl16
            // 
            this.mntReportUserControl16.ComboTextToShowOptValue = null;
            this.mntReportUserControl16.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl16.EnumItems")));
            this.mntReportUserControl16.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl16.GroupName = null;
            this.mntReportUserControl16.HideLongLabel = true;
            this.mntReportUserControl16.IsAcceptDiscard = false;
            this.mntReportUserControl16.IsDirectMode = false;
            this.mntReportUserControl16.LabelText = "Next Scheduled Maintenance:";
            this.mntReportUserControl16.LabelWidth = 240F;
            this.mntReportUserControl16.LinkedParameterName = "NextSchedMnt";
            this.mntReportUserControl16.Location = new System.Drawing.Point(19, 358);
            this.mntReportUserControl16.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl16.MaxValue = "";
            this.mntReportUserControl16.MinValue = "";
            this.mntReportUserControl16.ModifiedCv = false;
            this.mntReportUserControl16.Name = "mntReportUserControl16";
            this.mntReportUserControl16.OptControlValue = "";
            this.mntReportUserControl16.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl16.OptValueControlVisible = false;
            this.mntReportUserControl16.OptValueControlWidth = 20F;
            this.mntReportUserControl16.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl16.TabIndex = 189;
            this.mntReportUserControl16.Value = new System.DateTime(2014, 11, 20, 15, 41, 3, 204);
            this.mntReportUserControl16.ValueControlEnabled = true;
            this.mntReportUserControl16.ValueControlType = CommonDtmShared.Common.ValueControlType.DateTimeStd;
            this.mntReportUserControl16.ValueControlWidth = 0F;
            this.mntReportUserControl16.WTooltipText = "";
            // 
            // mntReportUserControl15
            // 
            this.mntReportUserControl15.ComboTextToShowOptValue = null;
            this.mntReportUserControl15.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl15.EnumItems")));
            this.mntReportUserControl15.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl15.GroupName = null;
            this.mntReportUserControl15.HideLongLabel = true;
            this.mntReportUserControl15.IsAcceptDiscard = false;
            this.mntReportUserControl15.IsDirectMode = false;
            this.mntReportUserControl15.LabelText = "Maintenance Date:";
            this.mntReportUserControl15.LabelWidth = 240F;
            this.mntReportUserControl15.LinkedParameterName = "MaintenanceDate";
            this.mntReportUserControl15.Location = new System.Drawing.Point(19, 325);
            this.mntReportUserControl15.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl15.MaxValue = "";
            this.mntReportUserControl15.MinValue = "";
            this.mntReportUserControl15.Name = "mntReportUserControl15";
            this.mntReportUserControl15.OptControlValue = "";
            this.mntReportUserControl15.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl15.OptValueControlVisible = false;
            this.mntReportUserControl15.OptValueControlWidth = 20F;
            this.mntReportUserControl15.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl15.TabIndex = 188;
            this.mntReportUserControl15.Value = new System.DateTime(2014, 11, 20, 15, 41, 3, 207);
            this.mntReportUserControl15.ValueControlEnabled = true;
            this.mntReportUserControl15.ValueControlType = CommonDtmShared.Common.ValueControlType.DateTimeStd;
            this.mntReportUserControl15.ValueControlWidth = 0F;
            this.mntReportUserControl15.WTooltipText = "";
            // 
            // mntReportUserControl14
            // 
            this.mntReportUserControl14.ComboTextToShowOptValue = null;
            this.mntReportUserControl14.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl14.EnumItems")));
            this.mntReportUserControl14.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl14.GroupName = null;
            this.mntReportUserControl14.HideLongLabel = true;
            this.mntReportUserControl14.IsAcceptDiscard = false;
            this.mntReportUserControl14.IsDirectMode = false;
            this.mntReportUserControl14.LabelText = "Field Service Engineer:";
            this.mntReportUserControl14.LabelWidth = 240F;
            this.mntReportUserControl14.LinkedParameterName = "FieldServEng";
            this.mntReportUserControl14.Location = new System.Drawing.Point(19, 295);
            this.mntReportUserControl14.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl14.MaxValue = "";
            this.mntReportUserControl14.MinValue = "";
            this.mntReportUserControl14.ModifiedCv = false;
            this.mntReportUserControl14.Name = "mntReportUserControl14";
            this.mntReportUserControl14.OptControlValue = "";
            this.mntReportUserControl14.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl14.OptValueControlVisible = false;
            this.mntReportUserControl14.OptValueControlWidth = 20F;
            this.mntReportUserControl14.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl14.TabIndex = 187;
            this.mntReportUserControl14.Value = "";
            this.mntReportUserControl14.ValueControlEnabled = true;
            this.mntReportUserControl14.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl14.ValueControlWidth = 0F;
            this.mntReportUserControl14.WTooltipText = "";
            // 
            // mntReportUserControl13
            // 
            this.mntReportUserControl13.ComboTextToShowOptValue = null;
            this.mntReportUserControl13.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl13.EnumItems")));
            this.mntReportUserControl13.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl13.GroupName = null;
            this.mntReportUserControl13.HideLongLabel = true;
            this.mntReportUserControl13.IsAcceptDiscard = false;
            this.mntReportUserControl13.IsDirectMode = false;
            this.mntReportUserControl13.LabelText = "Maintenance Company:";
            this.mntReportUserControl13.LabelWidth = 240F;
            this.mntReportUserControl13.LinkedParameterName = "MaintenanceCompany";
            this.mntReportUserControl13.Location = new System.Drawing.Point(19, 265);
            this.mntReportUserControl13.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl13.MaxValue = "";
            this.mntReportUserControl13.MinValue = "";
            this.mntReportUserControl13.ModifiedCv = false;
            this.mntReportUserControl13.Name = "mntReportUserControl13";
            this.mntReportUserControl13.OptControlValue = "";
            this.mntReportUserControl13.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl13.OptValueControlVisible = false;
            this.mntReportUserControl13.OptValueControlWidth = 20F;
            this.mntReportUserControl13.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl13.TabIndex = 186;
            this.mntReportUserControl13.Value = "";
            this.mntReportUserControl13.ValueControlEnabled = true;
            this.mntReportUserControl13.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl13.ValueControlWidth = 0F;
            this.mntReportUserControl13.WTooltipText = "";
            // 
            // mntReportUserControl12
            // 
            this.mntReportUserControl12.ComboTextToShowOptValue = null;
            this.mntReportUserControl12.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl12.EnumItems")));
            this.mntReportUserControl12.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl12.GroupName = null;
            this.mntReportUserControl12.HideLongLabel = true;
            this.mntReportUserControl12.IsAcceptDiscard = false;
            this.mntReportUserControl12.IsDirectMode = false;
            this.mntReportUserControl12.LabelText = "Additional Information:";
            this.mntReportUserControl12.LabelWidth = 240F;
            this.mntReportUserControl12.LinkedParameterName = "AdditionalInfo";
            this.mntReportUserControl12.Location = new System.Drawing.Point(19, 235);
            this.mntReportUserControl12.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl12.MaxValue = "";
            this.mntReportUserControl12.MinValue = "";
            this.mntReportUserControl12.Name = "mntReportUserControl12";
            this.mntReportUserControl12.OptControlValue = "";
            this.mntReportUserControl12.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl12.OptValueControlVisible = false;
            this.mntReportUserControl12.OptValueControlWidth = 20F;
            this.mntReportUserControl12.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl12.TabIndex = 185;
            this.mntReportUserControl12.Value = "";
            this.mntReportUserControl12.ValueControlEnabled = true;
            this.mntReportUserControl12.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl12.ValueControlWidth = 0F;
            this.mntReportUserControl12.WTooltipText = "";
            // 
            // mntReportUserControl11
            // 
            this.mntReportUserControl11.ComboTextToShowOptValue = null;
            this.mntReportUserControl11.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl11.EnumItems")));
            this.mntReportUserControl11.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl11.GroupName = null;
            this.mntReportUserControl11.HideLongLabel = true;
            this.mntReportUserControl11.IsAcceptDiscard = false;
            this.mntReportUserControl11.IsDirectMode = false;
            this.mntReportUserControl11.LabelText = "Motor ID number:";
            this.mntReportUserControl11.LabelWidth = 240F;
            this.mntReportUserControl11.LinkedParameterName = "MotorId";
            this.mntReportUserControl11.Location = new System.Drawing.Point(19, 202);
            this.mntReportUserControl11.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl11.MaxValue = "";
            this.mntReportUserControl11.MinValue = "";
            this.mntReportUserControl11.Name = "mntReportUserControl11";
            this.mntReportUserControl11.OptControlValue = "";
            this.mntReportUserControl11.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl11.OptValueControlVisible = false;
            this.mntReportUserControl11.OptValueControlWidth = 20F;
            this.mntReportUserControl11.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl11.TabIndex = 184;
            this.mntReportUserControl11.Value = "";
            this.mntReportUserControl11.ValueControlEnabled = true;
            this.mntReportUserControl11.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl11.ValueControlWidth = 0F;
            this.mntReportUserControl11.WTooltipText = "";
            // 
            // mntReportUserControl10
            // 
            this.mntReportUserControl10.ComboTextToShowOptValue = null;
            this.mntReportUserControl10.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl10.EnumItems")));
            this.mntReportUserControl10.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl10.GroupName = null;
            this.mntReportUserControl10.HideLongLabel = true;
            this.mntReportUserControl10.IsAcceptDiscard = false;
            this.mntReportUserControl10.IsDirectMode = false;
            this.mntReportUserControl10.LabelText = "Motor Type:";
            this.mntReportUserControl10.LabelWidth = 240F;
            this.mntReportUserControl10.LinkedParameterName = "MotorType";
            this.mntReportUserControl10.Location = new System.Drawing.Point(19, 173);
            this.mntReportUserControl10.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl10.MaxValue = "";
            this.mntReportUserControl10.MinValue = "";
            this.mntReportUserControl10.Name = "mntReportUserControl10";
            this.mntReportUserControl10.OptControlValue = "";
            this.mntReportUserControl10.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl10.OptValueControlVisible = false;
            this.mntReportUserControl10.OptValueControlWidth = 20F;
            this.mntReportUserControl10.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl10.TabIndex = 183;
            this.mntReportUserControl10.Value = "";
            this.mntReportUserControl10.ValueControlEnabled = true;
            this.mntReportUserControl10.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl10.ValueControlWidth = 0F;
            this.mntReportUserControl10.WTooltipText = "";
            // 
            // mntReportUserControl9
            // 
            this.mntReportUserControl9.ComboTextToShowOptValue = null;
            this.mntReportUserControl9.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl9.EnumItems")));
            this.mntReportUserControl9.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl9.GroupName = null;
            this.mntReportUserControl9.HideLongLabel = true;
            this.mntReportUserControl9.IsAcceptDiscard = false;
            this.mntReportUserControl9.IsDirectMode = false;
            this.mntReportUserControl9.LabelText = "Motor Manufactorer:";
            this.mntReportUserControl9.LabelWidth = 240F;
            this.mntReportUserControl9.LinkedParameterName = "MotorManufacturer";
            this.mntReportUserControl9.Location = new System.Drawing.Point(19, 141);
            this.mntReportUserControl9.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl9.MaxValue = "";
            this.mntReportUserControl9.MinValue = "";
            this.mntReportUserControl9.Name = "mntReportUserControl9";
            this.mntReportUserControl9.OptControlValue = "";
            this.mntReportUserControl9.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl9.OptValueControlVisible = false;
            this.mntReportUserControl9.OptValueControlWidth = 20F;
            this.mntReportUserControl9.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl9.TabIndex = 182;
            this.mntReportUserControl9.Value = "";
            this.mntReportUserControl9.ValueControlEnabled = true;
            this.mntReportUserControl9.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl9.ValueControlWidth = 0F;
            this.mntReportUserControl9.WTooltipText = "";
            // 
            // mntReportUserControl8
            // 
            this.mntReportUserControl8.ComboTextToShowOptValue = null;
            this.mntReportUserControl8.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl8.EnumItems")));
            this.mntReportUserControl8.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl8.GroupName = null;
            this.mntReportUserControl8.HideLongLabel = true;
            this.mntReportUserControl8.IsAcceptDiscard = false;
            this.mntReportUserControl8.IsDirectMode = false;
            this.mntReportUserControl8.LabelText = "Application";
            this.mntReportUserControl8.LabelWidth = 240F;
            this.mntReportUserControl8.LinkedParameterName = "Application";
            this.mntReportUserControl8.Location = new System.Drawing.Point(19, 113);
            this.mntReportUserControl8.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl8.MaxValue = "";
            this.mntReportUserControl8.MinValue = "";
            this.mntReportUserControl8.Name = "mntReportUserControl8";
            this.mntReportUserControl8.OptControlValue = "";
            this.mntReportUserControl8.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl8.OptValueControlVisible = false;
            this.mntReportUserControl8.OptValueControlWidth = 20F;
            this.mntReportUserControl8.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl8.TabIndex = 181;
            this.mntReportUserControl8.Value = "";
            this.mntReportUserControl8.ValueControlEnabled = true;
            this.mntReportUserControl8.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl8.ValueControlWidth = 0F;
            this.mntReportUserControl8.WTooltipText = "";
            // 
            // mntReportUserControl7
            // 
            this.mntReportUserControl7.ComboTextToShowOptValue = null;
            this.mntReportUserControl7.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl7.EnumItems")));
            this.mntReportUserControl7.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl7.GroupName = null;
            this.mntReportUserControl7.HideLongLabel = true;
            this.mntReportUserControl7.IsAcceptDiscard = false;
            this.mntReportUserControl7.IsDirectMode = false;
            this.mntReportUserControl7.LabelText = "Contractor:";
            this.mntReportUserControl7.LabelWidth = 240F;
            this.mntReportUserControl7.LinkedParameterName = "Contractor";
            this.mntReportUserControl7.Location = new System.Drawing.Point(19, 83);
            this.mntReportUserControl7.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl7.MaxValue = "";
            this.mntReportUserControl7.MinValue = "";
            this.mntReportUserControl7.Name = "mntReportUserControl7";
            this.mntReportUserControl7.OptControlValue = "";
            this.mntReportUserControl7.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl7.OptValueControlVisible = false;
            this.mntReportUserControl7.OptValueControlWidth = 20F;
            this.mntReportUserControl7.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl7.TabIndex = 180;
            this.mntReportUserControl7.Value = "";
            this.mntReportUserControl7.ValueControlEnabled = true;
            this.mntReportUserControl7.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl7.ValueControlWidth = 0F;
            this.mntReportUserControl7.WTooltipText = "";
            // 
            // mntReportUserControl17
            // 
            this.mntReportUserControl17.ComboTextToShowOptValue = null;
            this.mntReportUserControl17.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("mntReportUserControl17.EnumItems")));
            this.mntReportUserControl17.Font = new System.Drawing.Font("Arial", 9F);
            this.mntReportUserControl17.GroupName = null;
            this.mntReportUserControl17.HideLongLabel = true;
            this.mntReportUserControl17.IsAcceptDiscard = false;
            this.mntReportUserControl17.IsDirectMode = false;
            this.mntReportUserControl17.LabelText = "Customer/OEM";
            this.mntReportUserControl17.LabelWidth = 240F;
            this.mntReportUserControl17.LinkedParameterName = "CustomerOem";
            this.mntReportUserControl17.Location = new System.Drawing.Point(19, 56);
            this.mntReportUserControl17.Margin = new System.Windows.Forms.Padding(1);
            this.mntReportUserControl17.MaxValue = "";
            this.mntReportUserControl17.MinValue = "";
            this.mntReportUserControl17.Name = "mntReportUserControl17";
            this.mntReportUserControl17.OptControlValue = "";
            this.mntReportUserControl17.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.mntReportUserControl17.OptValueControlVisible = false;
            this.mntReportUserControl17.OptValueControlWidth = 20F;
            this.mntReportUserControl17.Size = new System.Drawing.Size(520, 35);
            this.mntReportUserControl17.TabIndex = 190;
            this.mntReportUserControl17.Value = "";
            this.mntReportUserControl17.ValueControlEnabled = true;
            this.mntReportUserControl17.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.mntReportUserControl17.ValueControlWidth = 0F;
            this.mntReportUserControl17.WTooltipText = "";
            // 
            // ucEndUser
            // 
            this.ucEndUser.ComboTextToShowOptValue = null;
            this.ucEndUser.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucEndUser.EnumItems")));
            this.ucEndUser.Font = new System.Drawing.Font("Arial", 9F);
            this.ucEndUser.GroupName = null;
            this.ucEndUser.HideLongLabel = true;
            this.ucEndUser.IsAcceptDiscard = false;
            this.ucEndUser.IsDirectMode = false;
            this.ucEndUser.LabelText = "End User:";
            this.ucEndUser.LabelWidth = 240F;
            this.ucEndUser.LinkedParameterName = "EndUser";
            this.ucEndUser.Location = new System.Drawing.Point(19, 27);
            this.ucEndUser.Margin = new System.Windows.Forms.Padding(1);
            this.ucEndUser.MaxValue = "";
            this.ucEndUser.MinValue = "";
            this.ucEndUser.Name = "ucEndUser";
            this.ucEndUser.OptControlValue = "";
            this.ucEndUser.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.ucEndUser.OptValueControlVisible = false;
            this.ucEndUser.OptValueControlWidth = 20F;
            this.ucEndUser.Size = new System.Drawing.Size(520, 35);
            this.ucEndUser.TabIndex = 179;
            this.ucEndUser.Value = "";
            this.ucEndUser.ValueControlEnabled = true;
            this.ucEndUser.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.ucEndUser.ValueControlWidth = 0F;
            this.ucEndUser.WTooltipText = "";
            // 
            // ucVsdIdNum
            // 
            ucVsdIdNum.ComboTextToShowOptValue = null;
            ucVsdIdNum.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucVsdIdNum.EnumItems")));
            ucVsdIdNum.Font = new System.Drawing.Font("Arial", 9F);
            ucVsdIdNum.GroupName = null;
            ucVsdIdNum.HideLongLabel = true;
            ucVsdIdNum.IsAcceptDiscard = false;
            ucVsdIdNum.IsDirectMode = false;
            ucVsdIdNum.LabelText = "VSD-ID Number:";
            ucVsdIdNum.LabelWidth = 240F;
            ucVsdIdNum.LinkedParameterName = "VsdIdNumber";
            ucVsdIdNum.Location = new System.Drawing.Point(19, 134);
            ucVsdIdNum.Margin = new System.Windows.Forms.Padding(1);
            ucVsdIdNum.MaxValue = "";
            ucVsdIdNum.MinValue = "";
            ucVsdIdNum.Name = "ucVsdIdNum";
            ucVsdIdNum.OptControlValue = "";
            ucVsdIdNum.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            ucVsdIdNum.OptValueControlVisible = false;
            ucVsdIdNum.OptValueControlWidth = 20F;
            ucVsdIdNum.Size = new System.Drawing.Size(520, 35);
            ucVsdIdNum.TabIndex = 176;
            ucVsdIdNum.Value = "";
            ucVsdIdNum.ValueControlEnabled = true;
            ucVsdIdNum.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            ucVsdIdNum.ValueControlWidth = 0F;
            ucVsdIdNum.WTooltipText = "";
            // 
            // ucCustInstalRef
            // 
            ucCustInstalRef.ComboTextToShowOptValue = null;
            ucCustInstalRef.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCustInstalRef.EnumItems")));
            ucCustInstalRef.Font = new System.Drawing.Font("Arial", 9F);
            ucCustInstalRef.GroupName = null;
            ucCustInstalRef.HideLongLabel = true;
            ucCustInstalRef.IsAcceptDiscard = false;
            ucCustInstalRef.IsDirectMode = false;
            ucCustInstalRef.LabelText = "Customer Installation reference:";
            ucCustInstalRef.LabelWidth = 240F;
            ucCustInstalRef.LinkedParameterName = "CustInstReference";
            ucCustInstalRef.Location = new System.Drawing.Point(19, 106);
            ucCustInstalRef.Margin = new System.Windows.Forms.Padding(1);
            ucCustInstalRef.MaxValue = "";
            ucCustInstalRef.MinValue = "";
            ucCustInstalRef.Name = "ucCustInstalRef";
            ucCustInstalRef.OptControlValue = "";
            ucCustInstalRef.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            ucCustInstalRef.OptValueControlVisible = false;
            ucCustInstalRef.OptValueControlWidth = 20F;
            ucCustInstalRef.Size = new System.Drawing.Size(520, 35);
            ucCustInstalRef.TabIndex = 175;
            ucCustInstalRef.Value = "";
            ucCustInstalRef.ValueControlEnabled = true;
            ucCustInstalRef.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            ucCustInstalRef.ValueControlWidth = 0F;
            ucCustInstalRef.WTooltipText = "";
            // 
            // ucCustomer
            // 
            ucCustomer.ComboTextToShowOptValue = null;
            ucCustomer.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ucCustomer.EnumItems")));
            ucCustomer.Font = new System.Drawing.Font("Arial", 9F);
            ucCustomer.GroupName = null;
            ucCustomer.HideLongLabel = true;
            ucCustomer.IsAcceptDiscard = false;
            ucCustomer.IsDirectMode = false;
            ucCustomer.LabelText = "Customer:";
            ucCustomer.LabelWidth = 240F;
            ucCustomer.LinkedParameterName = "Customer";
            ucCustomer.Location = new System.Drawing.Point(19, 52);
            ucCustomer.Margin = new System.Windows.Forms.Padding(1);
            ucCustomer.MaxValue = "";
            ucCustomer.MinValue = "";
            ucCustomer.ModifiedCv = false;
            ucCustomer.Name = "ucCustomer";
            ucCustomer.OptControlValue = "";
            ucCustomer.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            ucCustomer.OptValueControlVisible = false;
            ucCustomer.OptValueControlWidth = 20F;
            ucCustomer.Size = new System.Drawing.Size(520, 35);
            ucCustomer.TabIndex = 173;
            ucCustomer.Value = "";
            ucCustomer.ValueControlEnabled = true;
            ucCustomer.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            ucCustomer.ValueControlWidth = 0F;
            ucCustomer.WTooltipText = "";
            // 
            // MntReport1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "MntReport1";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.Size = new System.Drawing.Size(704, 605);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private MntReportUserControl ucCreationDate;
        private MntReportUserControl ucInverterType;
        private MntReportUserControl ucEndUser;
        private MntReportUserControl mntReportUserControl10;
        private MntReportUserControl mntReportUserControl9;
        private MntReportUserControl mntReportUserControl8;
        private MntReportUserControl mntReportUserControl7;
        private MntReportUserControl mntReportUserControl16;
        private MntReportUserControl mntReportUserControl15;
        private MntReportUserControl mntReportUserControl14;
        private MntReportUserControl mntReportUserControl13;
        private MntReportUserControl mntReportUserControl12;
        private MntReportUserControl mntReportUserControl11;
        private MntReportUserControl mntReportUserControl17;
        
    }
}
