/*
 * A Windows Forms report page that shows seventeen maintenance entry controls and two labels
 * inside one group box, then packs what they hold into one group of page data. The designer code
 * builds each entry and gives it a label, a linked parameter name and an input kind: text box,
 * combo box or date/time. BuildLayout prepares the entries through the base page's helpers.
 * GetReportData passes the group box to the inherited GetReportContent and files the result under
 * the box caption as page 3.
 */
namespace DalvoNo.Services.DriveReportsControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonDtmShared;
    using static CalveRen.ReportTypes;
    using DalvoNoControls;

    /// <summary>
    /// This report page holds the maintenance actions as a single group.
    /// </summary>
    public class MntReport3 : MntReportBasePage
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only control added directly to the page. Its child controls are the report content,
        /// and its Text is used as the group key.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl4;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl3;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl2;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl1;
        /// <summary>
        /// The first entry, with TabIndex 0, at the top of the group. Despite its name, it is the
        /// same control type as the sketchview entries.
        /// </summary>
        private DalvoNoControls.MntReportUserControl cmbTOCT;
        /// <summary>
        /// label60 and label70 sit inside groupBox1, so they are among the children that
        /// GetReportContent receives.
        /// </summary>
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label70;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl11;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl10;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl9;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl8;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl7;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl6;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl5;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl16;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl15;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl14;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl13;
        private DalvoNoControls.MntReportUserControl sketchviewUserControl12;

        /// <summary>
        /// Only builds the controls here. Handler binding and control registration wait for the
        /// first BuildLayout call.
        /// </summary>
        public MntReport3()
        {
            this.InitializeComponent();
        }

        /// <summary>
        ///  Preapre the xml for page data.
        /// </summary>
        /// <returns>data to be saved</returns>
        public override ReportPageData GetReportData()
        {
            // The page number is fixed at 3. Visited and Validated are set on every call, whatever
            // the entries hold.
            this.pageData.PageId = 3;
            this.pageData.Visited = true;
            this.pageData.Validated = true;
            // This dictionary ends up with exactly one entry.
            var groupData = new Dictionary<string, ReportGroupData>();
            var rep = new ReportGroupData();
            rep.groupName = this.groupBox1.Text;
            // Only groupBox1 is passed in, so its child controls are the source of this group's
            // content.
            rep.reportElement = this.GetReportContent(this.groupBox1); 
            // The group caption serves as both the group name and the dictionary key. Changing
            // groupBox1.Text therefore changes the key under which these entries are stored.
            groupData.Add(groupBox1.Text, rep);
 
            // A new dictionary is built on each call and replaces any groups set by an earlier
            // call.
            this.pageData.reportGroupsData = groupData;

            return this.pageData;
        }

        public override void BuildLayout(string context)
        {
            // Binding handlers and filling the control list happen on the first call only, so
            // later calls do not repeat them. The base layout still runs on every call.
            if (!this._layoutBuilt)
            {
                // Both calls receive the page's top-level Controls, whose only member is
                // groupBox1. The entries sit one level below it, inside the box.
                BindEventHanders(this.Controls);
                this.PopulateSketchViewControlsList(this.Controls);
            }
            base.BuildLayout(context);
            // The flag is set only after both the binding and the base layout have run.
            this._layoutBuilt = true;
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer code in this class never assigns components, so this check keeps
            // Dispose from touching a null container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs whether or not disposing is true, so the base control still releases its own
            // resources and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MntReport3));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sketchviewUserControl16 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl15 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl14 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl13 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl12 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl11 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl10 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl9 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl8 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl7 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl6 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl5 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl4 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl3 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl2 = new DalvoNoControls.MntReportUserControl();
            this.sketchviewUserControl1 = new DalvoNoControls.MntReportUserControl();
            this.cmbTOCT = new DalvoNoControls.MntReportUserControl();
            this.label60 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sketchviewUserControl16);
            this.groupBox1.Controls.Add(this.sketchviewUserControl15);
            this.groupBox1.Controls.Add(this.sketchviewUserControl14);
            this.groupBox1.Controls.Add(this.sketchviewUserControl13);
            this.groupBox1.Controls.Add(this.sketchviewUserControl12);
            this.groupBox1.Controls.Add(this.sketchviewUserControl11);
            this.groupBox1.Controls.Add(this.sketchviewUserControl10);
            this.groupBox1.Controls.Add(this.sketchviewUserControl9);
            this.groupBox1.Controls.Add(this.sketchviewUserControl8);
            this.groupBox1.Controls.Add(this.sketchviewUserControl7);
            this.groupBox1.Controls.Add(this.sketchviewUserControl6);
            this.groupBox1.Controls.Add(this.sketchviewUserControl5);
            this.groupBox1.Controls.Add(this.sketchviewUserControl4);
            this.groupBox1.Controls.Add(this.sketchviewUserControl3);
            this.groupBox1.Controls.Add(this.sketchviewUserControl2);
            this.groupBox1.Controls.Add(this.sketchviewUserControl1);
            this.groupBox1.Controls.Add(this.cmbTOCT);
            this.groupBox1.Controls.Add(this.label60);
            this.groupBox1.Controls.Add(this.label70);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox1.Location = new System.Drawing.Point(14, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 568);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Maintenance Actions";
            // 
            // sketchviewUserControl16
            // 
            this.sketchviewUserControl16.ComboTextToShowOptValue = null;
            this.sketchviewUserControl16.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl16.EnumItems")));
            this.sketchviewUserControl16.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl16.GroupName = null;
            this.sketchviewUserControl16.HideLongLabel = true;
            this.sketchviewUserControl16.IsAcceptDiscard = false;
            this.sketchviewUserControl16.IsDirectMode = false;
            this.sketchviewUserControl16.LabelText = "General Comments";
            this.sketchviewUserControl16.LabelWidth = 240F;
            this.sketchviewUserControl16.LinkedParameterName = "GeneralComments";
            this.sketchviewUserControl16.Location = new System.Drawing.Point(20, 527);
            this.sketchviewUserControl16.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl16.MaxValue = "";
            this.sketchviewUserControl16.MinValue = "";
            this.sketchviewUserControl16.Name = "sketchviewUserControl16";
            this.sketchviewUserControl16.OptControlValue = "";
            this.sketchviewUserControl16.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl16.OptValueControlVisible = false;
            this.sketchviewUserControl16.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl16.TabIndex = 183;
            this.sketchviewUserControl16.Value = "";
            this.sketchviewUserControl16.ValueControlEnabled = true;
            this.sketchviewUserControl16.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.sketchviewUserControl16.ValueControlWidth = 130F;
            this.sketchviewUserControl16.WTooltipText = "";
            // 
            // sketchviewUserControl15
            // 
            this.sketchviewUserControl15.ComboTextToShowOptValue = null;
            this.sketchviewUserControl15.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl15.EnumItems")));
            this.sketchviewUserControl15.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl15.GroupName = null;
            this.sketchviewUserControl15.HideLongLabel = true;
            this.sketchviewUserControl15.IsAcceptDiscard = false;
            this.sketchviewUserControl15.IsDirectMode = false;
            this.sketchviewUserControl15.LabelText = "Preventive maintenance test fan";
            this.sketchviewUserControl15.LabelWidth = 240F;
            this.sketchviewUserControl15.LinkedParameterName = "PrevMntTestFan";
            this.sketchviewUserControl15.Location = new System.Drawing.Point(20, 496);
            this.sketchviewUserControl15.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl15.MaxValue = "";
            this.sketchviewUserControl15.MinValue = "";
            this.sketchviewUserControl15.ModifiedCv = false;
            this.sketchviewUserControl15.Name = "sketchviewUserControl15";
            this.sketchviewUserControl15.OptControlValue = "";
            this.sketchviewUserControl15.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl15.OptValueControlVisible = false;
            this.sketchviewUserControl15.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl15.TabIndex = 182;
            this.sketchviewUserControl15.Value = "";
            this.sketchviewUserControl15.ValueControlEnabled = true;
            this.sketchviewUserControl15.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl15.ValueControlWidth = 130F;
            this.sketchviewUserControl15.WTooltipText = "";
            // 
            // sketchviewUserControl14
            // 
            this.sketchviewUserControl14.ComboTextToShowOptValue = null;
            this.sketchviewUserControl14.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl14.EnumItems")));
            this.sketchviewUserControl14.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl14.GroupName = null;
            this.sketchviewUserControl14.HideLongLabel = true;
            this.sketchviewUserControl14.IsAcceptDiscard = false;
            this.sketchviewUserControl14.IsDirectMode = false;
            this.sketchviewUserControl14.LabelText = "Preventive maintenance test filter pat\'s";
            this.sketchviewUserControl14.LabelWidth = 240F;
            this.sketchviewUserControl14.LinkedParameterName = "PrevMntTestFilerPat";
            this.sketchviewUserControl14.Location = new System.Drawing.Point(20, 465);
            this.sketchviewUserControl14.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl14.MaxValue = "";
            this.sketchviewUserControl14.MinValue = "";
            this.sketchviewUserControl14.ModifiedCv = false;
            this.sketchviewUserControl14.Name = "sketchviewUserControl14";
            this.sketchviewUserControl14.OptControlValue = "";
            this.sketchviewUserControl14.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl14.OptValueControlVisible = false;
            this.sketchviewUserControl14.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl14.TabIndex = 181;
            this.sketchviewUserControl14.Value = "";
            this.sketchviewUserControl14.ValueControlEnabled = true;
            this.sketchviewUserControl14.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl14.ValueControlWidth = 130F;
            this.sketchviewUserControl14.WTooltipText = "";
            // 
            // sketchviewUserControl13
            // 
            this.sketchviewUserControl13.ComboTextToShowOptValue = null;
            this.sketchviewUserControl13.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl13.EnumItems")));
            this.sketchviewUserControl13.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl13.GroupName = null;
            this.sketchviewUserControl13.HideLongLabel = true;
            this.sketchviewUserControl13.IsAcceptDiscard = false;
            this.sketchviewUserControl13.IsDirectMode = false;
            this.sketchviewUserControl13.LabelText = "Preventive maintenance test capacitors";
            this.sketchviewUserControl13.LabelWidth = 240F;
            this.sketchviewUserControl13.LinkedParameterName = "PrevMntTestCapt";
            this.sketchviewUserControl13.Location = new System.Drawing.Point(20, 434);
            this.sketchviewUserControl13.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl13.MaxValue = "";
            this.sketchviewUserControl13.MinValue = "";
            this.sketchviewUserControl13.ModifiedCv = false;
            this.sketchviewUserControl13.Name = "sketchviewUserControl13";
            this.sketchviewUserControl13.OptControlValue = "";
            this.sketchviewUserControl13.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl13.OptValueControlVisible = false;
            this.sketchviewUserControl13.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl13.TabIndex = 180;
            this.sketchviewUserControl13.Value = "";
            this.sketchviewUserControl13.ValueControlEnabled = true;
            this.sketchviewUserControl13.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl13.ValueControlWidth = 130F;
            this.sketchviewUserControl13.WTooltipText = "";
            // 
            // sketchviewUserControl12
            // 
            this.sketchviewUserControl12.ComboTextToShowOptValue = null;
            this.sketchviewUserControl12.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl12.EnumItems")));
            this.sketchviewUserControl12.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl12.GroupName = null;
            this.sketchviewUserControl12.HideLongLabel = true;
            this.sketchviewUserControl12.IsAcceptDiscard = false;
            this.sketchviewUserControl12.IsDirectMode = false;
            this.sketchviewUserControl12.LabelText = "Preventive maintenance test heat think";
            this.sketchviewUserControl12.LabelWidth = 240F;
            this.sketchviewUserControl12.LinkedParameterName = "PrevMntTestHeatThink";
            this.sketchviewUserControl12.Location = new System.Drawing.Point(20, 403);
            this.sketchviewUserControl12.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl12.MaxValue = "";
            this.sketchviewUserControl12.MinValue = "";
            this.sketchviewUserControl12.Name = "sketchviewUserControl12";
            this.sketchviewUserControl12.OptControlValue = "";
            this.sketchviewUserControl12.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl12.OptValueControlVisible = false;
            this.sketchviewUserControl12.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl12.TabIndex = 179;
            this.sketchviewUserControl12.Value = "";
            this.sketchviewUserControl12.ValueControlEnabled = true;
            this.sketchviewUserControl12.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl12.ValueControlWidth = 130F;
            this.sketchviewUserControl12.WTooltipText = "";
            // 
            // sketchviewUserControl11
            // 
            this.sketchviewUserControl11.ComboTextToShowOptValue = null;
            this.sketchviewUserControl11.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl11.EnumItems")));
            this.sketchviewUserControl11.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl11.GroupName = null;
            this.sketchviewUserControl11.HideLongLabel = true;
            this.sketchviewUserControl11.IsAcceptDiscard = false;
            this.sketchviewUserControl11.IsDirectMode = false;
            this.sketchviewUserControl11.LabelText = "New hardware reference";
            this.sketchviewUserControl11.LabelWidth = 240F;
            this.sketchviewUserControl11.LinkedParameterName = "NewHwRef";
            this.sketchviewUserControl11.Location = new System.Drawing.Point(19, 372);
            this.sketchviewUserControl11.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl11.MaxValue = "";
            this.sketchviewUserControl11.MinValue = "";
            this.sketchviewUserControl11.Name = "sketchviewUserControl11";
            this.sketchviewUserControl11.OptControlValue = "";
            this.sketchviewUserControl11.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl11.OptValueControlVisible = false;
            this.sketchviewUserControl11.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl11.TabIndex = 178;
            this.sketchviewUserControl11.Value = "";
            this.sketchviewUserControl11.ValueControlEnabled = true;
            this.sketchviewUserControl11.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.sketchviewUserControl11.ValueControlWidth = 130F;
            this.sketchviewUserControl11.WTooltipText = "";
            // 
            // sketchviewUserControl10
            // 
            this.sketchviewUserControl10.ComboTextToShowOptValue = "Yes";
            this.sketchviewUserControl10.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl10.EnumItems")));
            this.sketchviewUserControl10.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl10.GroupName = null;
            this.sketchviewUserControl10.HideLongLabel = true;
            this.sketchviewUserControl10.IsAcceptDiscard = false;
            this.sketchviewUserControl10.IsDirectMode = false;
            this.sketchviewUserControl10.LabelText = "Hardware update done";
            this.sketchviewUserControl10.LabelWidth = 240F;
            this.sketchviewUserControl10.LinkedParameterName = "HwUpdDone";
            this.sketchviewUserControl10.Location = new System.Drawing.Point(20, 341);
            this.sketchviewUserControl10.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl10.MaxValue = "";
            this.sketchviewUserControl10.MinValue = "";
            this.sketchviewUserControl10.ModifiedCv = false;
            this.sketchviewUserControl10.Name = "sketchviewUserControl10";
            this.sketchviewUserControl10.OptControlValue = new System.DateTime(2014, 11, 14, 9, 29, 15, 525);
            this.sketchviewUserControl10.OptValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
            this.sketchviewUserControl10.OptValueControlVisible = false;
            this.sketchviewUserControl10.Size = new System.Drawing.Size(544, 29);
            this.sketchviewUserControl10.TabIndex = 177;
            this.sketchviewUserControl10.Value = "";
            this.sketchviewUserControl10.ValueControlEnabled = true;
            this.sketchviewUserControl10.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl10.ValueControlWidth = 130F;
            this.sketchviewUserControl10.WTooltipText = "";
            // 
            // sketchviewUserControl9
            // 
            this.sketchviewUserControl9.ComboTextToShowOptValue = null;
            this.sketchviewUserControl9.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl9.EnumItems")));
            this.sketchviewUserControl9.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl9.GroupName = null;
            this.sketchviewUserControl9.HideLongLabel = true;
            this.sketchviewUserControl9.IsAcceptDiscard = false;
            this.sketchviewUserControl9.IsDirectMode = false;
            this.sketchviewUserControl9.LabelText = "New software reference";
            this.sketchviewUserControl9.LabelWidth = 240F;
            this.sketchviewUserControl9.LinkedParameterName = "NewSwRef";
            this.sketchviewUserControl9.Location = new System.Drawing.Point(20, 310);
            this.sketchviewUserControl9.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl9.MaxValue = "";
            this.sketchviewUserControl9.MinValue = "";
            this.sketchviewUserControl9.ModifiedCv = false;
            this.sketchviewUserControl9.Name = "sketchviewUserControl9";
            this.sketchviewUserControl9.OptControlValue = "";
            this.sketchviewUserControl9.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl9.OptValueControlVisible = false;
            this.sketchviewUserControl9.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl9.TabIndex = 176;
            this.sketchviewUserControl9.Value = "";
            this.sketchviewUserControl9.ValueControlEnabled = true;
            this.sketchviewUserControl9.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.sketchviewUserControl9.ValueControlWidth = 130F;
            this.sketchviewUserControl9.WTooltipText = "";
            // 
            // sketchviewUserControl8
            // 
            this.sketchviewUserControl8.ComboTextToShowOptValue = "Yes";
            this.sketchviewUserControl8.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl8.EnumItems")));
            this.sketchviewUserControl8.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl8.GroupName = null;
            this.sketchviewUserControl8.HideLongLabel = true;
            this.sketchviewUserControl8.IsAcceptDiscard = false;
            this.sketchviewUserControl8.IsDirectMode = false;
            this.sketchviewUserControl8.LabelText = "Software update done";
            this.sketchviewUserControl8.LabelWidth = 240F;
            this.sketchviewUserControl8.LinkedParameterName = "SwUpdDone";
            this.sketchviewUserControl8.Location = new System.Drawing.Point(19, 279);
            this.sketchviewUserControl8.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl8.MaxValue = "";
            this.sketchviewUserControl8.MinValue = "";
            this.sketchviewUserControl8.ModifiedCv = false;
            this.sketchviewUserControl8.Name = "sketchviewUserControl8";
            this.sketchviewUserControl8.OptControlValue = new System.DateTime(2014, 11, 14, 9, 29, 15, 533);
            this.sketchviewUserControl8.OptValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
            this.sketchviewUserControl8.OptValueControlVisible = false;
            this.sketchviewUserControl8.Size = new System.Drawing.Size(545, 29);
            this.sketchviewUserControl8.TabIndex = 175;
            this.sketchviewUserControl8.Value = "";
            this.sketchviewUserControl8.ValueControlEnabled = true;
            this.sketchviewUserControl8.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl8.ValueControlWidth = 130F;
            this.sketchviewUserControl8.WTooltipText = "";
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
            this.sketchviewUserControl7.LabelText = "Exchanged components not readable";
            this.sketchviewUserControl7.LabelWidth = 240F;
            this.sketchviewUserControl7.LinkedParameterName = "ExchCompsNonReadable";
            this.sketchviewUserControl7.Location = new System.Drawing.Point(19, 248);
            this.sketchviewUserControl7.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl7.MaxValue = "";
            this.sketchviewUserControl7.MinValue = "";
            this.sketchviewUserControl7.ModifiedCv = false;
            this.sketchviewUserControl7.Name = "sketchviewUserControl7";
            this.sketchviewUserControl7.OptControlValue = "";
            this.sketchviewUserControl7.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl7.OptValueControlVisible = false;
            this.sketchviewUserControl7.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl7.TabIndex = 174;
            this.sketchviewUserControl7.Value = "";
            this.sketchviewUserControl7.ValueControlEnabled = true;
            this.sketchviewUserControl7.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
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
            this.sketchviewUserControl6.LabelText = "Exchanged components readable";
            this.sketchviewUserControl6.LabelWidth = 240F;
            this.sketchviewUserControl6.LinkedParameterName = "ExchCompsReadable";
            this.sketchviewUserControl6.Location = new System.Drawing.Point(19, 217);
            this.sketchviewUserControl6.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl6.MaxValue = "";
            this.sketchviewUserControl6.MinValue = "";
            this.sketchviewUserControl6.Name = "sketchviewUserControl6";
            this.sketchviewUserControl6.OptControlValue = "";
            this.sketchviewUserControl6.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl6.OptValueControlVisible = false;
            this.sketchviewUserControl6.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl6.TabIndex = 173;
            this.sketchviewUserControl6.Value = "";
            this.sketchviewUserControl6.ValueControlEnabled = true;
            this.sketchviewUserControl6.ValueControlType = CommonDtmShared.Common.ValueControlType.TextBox;
            this.sketchviewUserControl6.ValueControlWidth = 130F;
            this.sketchviewUserControl6.WTooltipText = "";
            // 
            // sketchviewUserControl5
            // 
            this.sketchviewUserControl5.ComboTextToShowOptValue = "Yes";
            this.sketchviewUserControl5.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl5.EnumItems")));
            this.sketchviewUserControl5.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl5.GroupName = null;
            this.sketchviewUserControl5.HideLongLabel = true;
            this.sketchviewUserControl5.IsAcceptDiscard = false;
            this.sketchviewUserControl5.IsDirectMode = false;
            this.sketchviewUserControl5.LabelText = "Renew Filtermats";
            this.sketchviewUserControl5.LabelWidth = 240F;
            this.sketchviewUserControl5.LinkedParameterName = "RenewFiltermats";
            this.sketchviewUserControl5.Location = new System.Drawing.Point(19, 186);
            this.sketchviewUserControl5.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl5.MaxValue = "";
            this.sketchviewUserControl5.MinValue = "";
            this.sketchviewUserControl5.Name = "sketchviewUserControl5";
            this.sketchviewUserControl5.OptControlValue = new System.DateTime(2014, 11, 14, 9, 29, 15, 548);
            this.sketchviewUserControl5.OptValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
            this.sketchviewUserControl5.OptValueControlVisible = false;
            this.sketchviewUserControl5.Size = new System.Drawing.Size(545, 29);
            this.sketchviewUserControl5.TabIndex = 172;
            this.sketchviewUserControl5.Value = "";
            this.sketchviewUserControl5.ValueControlEnabled = true;
            this.sketchviewUserControl5.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl5.ValueControlWidth = 130F;
            this.sketchviewUserControl5.WTooltipText = "";
            // 
            // sketchviewUserControl4
            // 
            this.sketchviewUserControl4.ComboTextToShowOptValue = "Yes";
            this.sketchviewUserControl4.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl4.EnumItems")));
            this.sketchviewUserControl4.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl4.GroupName = null;
            this.sketchviewUserControl4.HideLongLabel = true;
            this.sketchviewUserControl4.IsAcceptDiscard = false;
            this.sketchviewUserControl4.IsDirectMode = false;
            this.sketchviewUserControl4.LabelText = "Heatsink cleaning";
            this.sketchviewUserControl4.LabelWidth = 240F;
            this.sketchviewUserControl4.LinkedParameterName = "HeatSinkCleaning";
            this.sketchviewUserControl4.Location = new System.Drawing.Point(19, 155);
            this.sketchviewUserControl4.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl4.MaxValue = "";
            this.sketchviewUserControl4.MinValue = "";
            this.sketchviewUserControl4.Name = "sketchviewUserControl4";
            this.sketchviewUserControl4.OptControlValue = new System.DateTime(2014, 11, 14, 9, 29, 15, 552);
            this.sketchviewUserControl4.OptValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
            this.sketchviewUserControl4.OptValueControlVisible = false;
            this.sketchviewUserControl4.Size = new System.Drawing.Size(545, 29);
            this.sketchviewUserControl4.TabIndex = 171;
            this.sketchviewUserControl4.Value = "";
            this.sketchviewUserControl4.ValueControlEnabled = true;
            this.sketchviewUserControl4.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl4.ValueControlWidth = 130F;
            this.sketchviewUserControl4.WTooltipText = "";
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
            this.sketchviewUserControl3.LabelText = "Control cooling fan exchange on:";
            this.sketchviewUserControl3.LabelWidth = 240F;
            this.sketchviewUserControl3.LinkedParameterName = "ControlCoolFanExchOn";
            this.sketchviewUserControl3.Location = new System.Drawing.Point(19, 124);
            this.sketchviewUserControl3.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl3.MaxValue = "";
            this.sketchviewUserControl3.MinValue = "";
            this.sketchviewUserControl3.Name = "sketchviewUserControl3";
            this.sketchviewUserControl3.OptControlValue = "";
            this.sketchviewUserControl3.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl3.OptValueControlVisible = false;
            this.sketchviewUserControl3.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl3.TabIndex = 170;
            this.sketchviewUserControl3.Value = new System.DateTime(2014, 11, 14, 9, 29, 15, 613);
            this.sketchviewUserControl3.ValueControlEnabled = true;
            this.sketchviewUserControl3.ValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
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
            this.sketchviewUserControl2.LabelText = "Power cooling fan exchange on";
            this.sketchviewUserControl2.LabelWidth = 240F;
            this.sketchviewUserControl2.LinkedParameterName = "PowerCoolFanExchOn";
            this.sketchviewUserControl2.Location = new System.Drawing.Point(19, 93);
            this.sketchviewUserControl2.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl2.MaxValue = "";
            this.sketchviewUserControl2.MinValue = "";
            this.sketchviewUserControl2.Name = "sketchviewUserControl2";
            this.sketchviewUserControl2.OptControlValue = "";
            this.sketchviewUserControl2.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl2.OptValueControlVisible = false;
            this.sketchviewUserControl2.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl2.TabIndex = 169;
            this.sketchviewUserControl2.Value = new System.DateTime(2014, 11, 14, 9, 29, 15, 617);
            this.sketchviewUserControl2.ValueControlEnabled = true;
            this.sketchviewUserControl2.ValueControlType = CommonDtmShared.Common.ValueControlType.DateTime;
            this.sketchviewUserControl2.ValueControlWidth = 130F;
            this.sketchviewUserControl2.WTooltipText = "";
            // 
            // sketchviewUserControl1
            // 
            this.sketchviewUserControl1.ComboTextToShowOptValue = null;
            this.sketchviewUserControl1.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sketchviewUserControl1.EnumItems")));
            this.sketchviewUserControl1.Font = new System.Drawing.Font("Arial", 9F);
            this.sketchviewUserControl1.GroupName = null;
            this.sketchviewUserControl1.HideLongLabel = true;
            this.sketchviewUserControl1.IsAcceptDiscard = false;
            this.sketchviewUserControl1.IsDirectMode = false;
            this.sketchviewUserControl1.LabelText = "Visual VSD status";
            this.sketchviewUserControl1.LabelWidth = 240F;
            this.sketchviewUserControl1.LinkedParameterName = "VisVsdStatus";
            this.sketchviewUserControl1.Location = new System.Drawing.Point(19, 62);
            this.sketchviewUserControl1.Margin = new System.Windows.Forms.Padding(1);
            this.sketchviewUserControl1.MaxValue = "";
            this.sketchviewUserControl1.MinValue = "";
            this.sketchviewUserControl1.Name = "sketchviewUserControl1";
            this.sketchviewUserControl1.OptControlValue = "";
            this.sketchviewUserControl1.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.sketchviewUserControl1.OptValueControlVisible = false;
            this.sketchviewUserControl1.Size = new System.Drawing.Size(413, 29);
            this.sketchviewUserControl1.TabIndex = 168;
            this.sketchviewUserControl1.Value = "";
            this.sketchviewUserControl1.ValueControlEnabled = true;
            this.sketchviewUserControl1.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.sketchviewUserControl1.ValueControlWidth = 130F;
            this.sketchviewUserControl1.WTooltipText = "";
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
            this.cmbTOCT.LabelText = "Visual inspection environment:";
            this.cmbTOCT.LabelWidth = 240F;
            this.cmbTOCT.LinkedParameterName = "VisInspEnv";
            this.cmbTOCT.Location = new System.Drawing.Point(19, 31);
            this.cmbTOCT.Margin = new System.Windows.Forms.Padding(1);
            this.cmbTOCT.MaxValue = "";
            this.cmbTOCT.MinValue = "";
            this.cmbTOCT.Name = "cmbTOCT";
            this.cmbTOCT.OptControlValue = "";
            this.cmbTOCT.OptValueControlType = CommonDtmShared.Common.ValueControlType.None;
            this.cmbTOCT.OptValueControlVisible = false;
            this.cmbTOCT.Size = new System.Drawing.Size(413, 29);
            this.cmbTOCT.TabIndex = 0;
            this.cmbTOCT.Value = "";
            this.cmbTOCT.ValueControlEnabled = true;
            this.cmbTOCT.ValueControlType = CommonDtmShared.Common.ValueControlType.ComboBox;
            this.cmbTOCT.ValueControlWidth = 130F;
            this.cmbTOCT.WTooltipText = "";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label60.Location = new System.Drawing.Point(360, 321);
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
            this.label70.Location = new System.Drawing.Point(16, 322);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(0, 15);
            this.label70.TabIndex = 152;
            // 
            // MntReport3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox1);
            this.Name = "MntReport3";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(710, 601);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
