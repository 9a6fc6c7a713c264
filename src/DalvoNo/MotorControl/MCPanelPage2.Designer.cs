using System;
using System.Windows.Forms;
using CommonDtmPanels.Common;
using GUILibraryInterfaces;
namespace DalvoNo.MotorControl
{
    public partial class MCPanelPage2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label25;
        private Panel panel1;
        private RadioButton rdoBtnOfiYes;
        private RadioButton rdoBtnOfiNo;
        private GroupBox groupBox2;
        private Panel panel2;
        private RadioButton rdoBtnNrdYes;
        private RadioButton rdoBtnNrdNo;
        private Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label70;
        private SketchviewUserControl slpSketchViewUserControl;
        private SketchviewUserControl ufrSketchViewUserControl;
        private SketchviewUserControl sopSketchViewUserControl;
        private SketchviewUserControl cliSketchViewUserControl;
        private SketchviewUserControl sfrSketchViewUserControl;
        private SketchviewUserControl ofiSketchViewUserControl;
        private SketchviewUserControl nrdSketchViewUserControl;
        private SketchviewUserControl fabSketchViewUserControl;
        private SketchviewUserControl booSketchViewUserControl;
        private SketchviewUserControl boaSketchViewUserControl;
        private PictureBox ofiPicPencil;
        private PictureBox nrdPicPencil;
        private Label label3;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label label9;
        private Label label10;
        private PictureBox nrdModifiedFs;
        private PictureBox ofiModifiedFs;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MCPanelPage2));
            this.label25 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoBtnOfiYes = new System.Windows.Forms.RadioButton();
            this.rdoBtnOfiNo = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nrdModifiedFs = new System.Windows.Forms.PictureBox();
            this.ofiModifiedFs = new System.Windows.Forms.PictureBox();
            this.nrdPicPencil = new System.Windows.Forms.PictureBox();
            this.ofiPicPencil = new System.Windows.Forms.PictureBox();
            this.nrdSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ofiSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sopSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.cliSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.sfrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoBtnNrdYes = new System.Windows.Forms.RadioButton();
            this.rdoBtnNrdNo = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label60 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.booSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.fabSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.boaSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.slpSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.ufrSketchViewUserControl = new CommonDtmPanels.Common.SketchviewUserControl();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrdModifiedFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ofiModifiedFs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrdPicPencil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ofiPicPencil)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.BackColor = System.Drawing.Color.White;
            this.label25.ForeColor = System.Drawing.Color.Black;
            this.label25.Name = "label25";
            //
            // panel1
            //
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.rdoBtnOfiYes);
            this.panel1.Controls.Add(this.rdoBtnOfiNo);
            this.panel1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // rdoBtnOfiYes
            //
            resources.ApplyResources(this.rdoBtnOfiYes, "rdoBtnOfiYes");
            this.rdoBtnOfiYes.Name = "rdoBtnOfiYes";
            this.rdoBtnOfiYes.Tag = "YES";
            this.rdoBtnOfiYes.UseVisualStyleBackColor = true;
            this.rdoBtnOfiYes.CheckedChanged += new System.EventHandler(this.OnRdoBtnOfiYesRadioCheckedChanged);
            //
            // rdoBtnOfiNo
            //
            resources.ApplyResources(this.rdoBtnOfiNo, "rdoBtnOfiNo");
            this.rdoBtnOfiNo.BackColor = System.Drawing.Color.White;
            this.rdoBtnOfiNo.Checked = true;
            this.rdoBtnOfiNo.Name = "rdoBtnOfiNo";
            this.rdoBtnOfiNo.TabStop = true;
            this.rdoBtnOfiNo.Tag = "NO";
            this.rdoBtnOfiNo.UseVisualStyleBackColor = false;
            this.rdoBtnOfiNo.CheckedChanged += new System.EventHandler(this.OnRdoBtnOfiNoRadioCheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nrdModifiedFs);
            this.groupBox2.Controls.Add(this.ofiModifiedFs);
            this.groupBox2.Controls.Add(this.nrdPicPencil);
            this.groupBox2.Controls.Add(this.ofiPicPencil);
            this.groupBox2.Controls.Add(this.nrdSketchViewUserControl);
            this.groupBox2.Controls.Add(this.ofiSketchViewUserControl);
            this.groupBox2.Controls.Add(this.sopSketchViewUserControl);
            this.groupBox2.Controls.Add(this.cliSketchViewUserControl);
            this.groupBox2.Controls.Add(this.sfrSketchViewUserControl);
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.label25);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // nrdModifiedFs
            // 
            resources.ApplyResources(this.nrdModifiedFs, "nrdModifiedFs");
            this.nrdModifiedFs.Name = "nrdModifiedFs";
            this.nrdModifiedFs.TabStop = false;
            this.toolTip1.SetToolTip(this.nrdModifiedFs, resources.GetString("nrdModifiedFs.ToolTip"));
            // 
            // ofiModifiedFs
            // 
            resources.ApplyResources(this.ofiModifiedFs, "ofiModifiedFs");
            this.ofiModifiedFs.Name = "ofiModifiedFs";
            this.ofiModifiedFs.TabStop = false;
            this.toolTip1.SetToolTip(this.ofiModifiedFs, resources.GetString("ofiModifiedFs.ToolTip"));
            // 
            // nrdPicPencil
            // 
            resources.ApplyResources(this.nrdPicPencil, "nrdPicPencil");
            this.nrdPicPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            this.nrdPicPencil.Name = "nrdPicPencil";
            this.nrdPicPencil.TabStop = false;
            this.toolTip1.SetToolTip(this.nrdPicPencil, resources.GetString("nrdPicPencil.ToolTip"));
            // 
            // ofiPicPencil
            // 
            resources.ApplyResources(this.ofiPicPencil, "ofiPicPencil");
            this.ofiPicPencil.Image = global::DalvoNo.Properties.Resources.Pencil;
            this.ofiPicPencil.Name = "ofiPicPencil";
            this.ofiPicPencil.TabStop = false;
            this.toolTip1.SetToolTip(this.ofiPicPencil, resources.GetString("ofiPicPencil.ToolTip"));
            // 
            // nrdSketchViewUserControl
            // 
            this.nrdSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nrdSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.nrdSketchViewUserControl, "nrdSketchViewUserControl");
            this.nrdSketchViewUserControl.GroupName = null;
            this.nrdSketchViewUserControl.HideLongLabel = true;
            this.nrdSketchViewUserControl.HideModifySymbol = false;
            this.nrdSketchViewUserControl.IsAcceptDiscard = false;
            this.nrdSketchViewUserControl.LabelText = "NRD";
            this.nrdSketchViewUserControl.LabelWidth = 35F;
            this.nrdSketchViewUserControl.LinkedParameterName = "NRD";
            this.nrdSketchViewUserControl.MaxValue = "";
            this.nrdSketchViewUserControl.MinValue = "";
            this.nrdSketchViewUserControl.Name = "nrdSketchViewUserControl";
            this.nrdSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.nrdSketchViewUserControl.Value = "";
            this.nrdSketchViewUserControl.ValueControlEnabled = true;
            this.nrdSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.nrdSketchViewUserControl.ValueControlWidth = 50F;
            this.nrdSketchViewUserControl.WTooltipText = "";
            // 
            // ofiSketchViewUserControl
            // 
            this.ofiSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ofiSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ofiSketchViewUserControl, "ofiSketchViewUserControl");
            this.ofiSketchViewUserControl.GroupName = null;
            this.ofiSketchViewUserControl.HideLongLabel = true;
            this.ofiSketchViewUserControl.HideModifySymbol = false;
            this.ofiSketchViewUserControl.IsAcceptDiscard = false;
            this.ofiSketchViewUserControl.LabelText = "OFI";
            this.ofiSketchViewUserControl.LabelWidth = 35F;
            this.ofiSketchViewUserControl.LinkedParameterName = "OFI";
            this.ofiSketchViewUserControl.MaxValue = "";
            this.ofiSketchViewUserControl.MinValue = "";
            this.ofiSketchViewUserControl.Name = "ofiSketchViewUserControl";
            this.ofiSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.ofiSketchViewUserControl.Value = "";
            this.ofiSketchViewUserControl.ValueControlEnabled = true;
            this.ofiSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.ofiSketchViewUserControl.ValueControlWidth = 50F;
            this.ofiSketchViewUserControl.WTooltipText = "";
            // 
            // sopSketchViewUserControl
            // 
            this.sopSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sopSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.sopSketchViewUserControl, "sopSketchViewUserControl");
            this.sopSketchViewUserControl.GroupName = null;
            this.sopSketchViewUserControl.HideLongLabel = true;
            this.sopSketchViewUserControl.HideModifySymbol = false;
            this.sopSketchViewUserControl.IsAcceptDiscard = false;
            this.sopSketchViewUserControl.LabelText = "SOP  Attenuation time :";
            this.sopSketchViewUserControl.LabelWidth = 230F;
            this.sopSketchViewUserControl.LinkedParameterName = "SOP";
            this.sopSketchViewUserControl.MaxValue = "";
            this.sopSketchViewUserControl.MinValue = "";
            this.sopSketchViewUserControl.Name = "sopSketchViewUserControl";
            this.sopSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.sopSketchViewUserControl.Value = "";
            this.sopSketchViewUserControl.ValueControlEnabled = true;
            this.sopSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.sopSketchViewUserControl.ValueControlWidth = 125F;
            this.sopSketchViewUserControl.WTooltipText = "";
            // 
            // cliSketchViewUserControl
            // 
            this.cliSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cliSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.cliSketchViewUserControl, "cliSketchViewUserControl");
            this.cliSketchViewUserControl.GroupName = null;
            this.cliSketchViewUserControl.HideLongLabel = true;
            this.cliSketchViewUserControl.HideModifySymbol = false;
            this.cliSketchViewUserControl.IsAcceptDiscard = false;
            this.cliSketchViewUserControl.LabelText = "CLI  Current limitation :";
            this.cliSketchViewUserControl.LabelWidth = 230F;
            this.cliSketchViewUserControl.LinkedParameterName = "CLI";
            this.cliSketchViewUserControl.MaxValue = null;
            this.cliSketchViewUserControl.MinValue = null;
            this.cliSketchViewUserControl.Name = "cliSketchViewUserControl";
            this.cliSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.cliSketchViewUserControl.Value = "";
            this.cliSketchViewUserControl.ValueControlEnabled = true;
            this.cliSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.cliSketchViewUserControl.ValueControlWidth = 125F;
            this.cliSketchViewUserControl.WTooltipText = "";
            // 
            // sfrSketchViewUserControl
            // 
            this.sfrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("sfrSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.sfrSketchViewUserControl, "sfrSketchViewUserControl");
            this.sfrSketchViewUserControl.GroupName = null;
            this.sfrSketchViewUserControl.HideLongLabel = true;
            this.sfrSketchViewUserControl.HideModifySymbol = false;
            this.sfrSketchViewUserControl.IsAcceptDiscard = false;
            this.sfrSketchViewUserControl.LabelText = "SFR  Switching freq. :";
            this.sfrSketchViewUserControl.LabelWidth = 230F;
            this.sfrSketchViewUserControl.LinkedParameterName = "SFR";
            this.sfrSketchViewUserControl.MaxValue = null;
            this.sfrSketchViewUserControl.MinValue = null;
            this.sfrSketchViewUserControl.Name = "sfrSketchViewUserControl";
            this.sfrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.sfrSketchViewUserControl.Value = "";
            this.sfrSketchViewUserControl.ValueControlEnabled = true;
            this.sfrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.sfrSketchViewUserControl.ValueControlWidth = 125F;
            this.sfrSketchViewUserControl.WTooltipText = "";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.rdoBtnNrdYes);
            this.panel2.Controls.Add(this.rdoBtnNrdNo);
            this.panel2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rdoBtnNrdYes
            // 
            resources.ApplyResources(this.rdoBtnNrdYes, "rdoBtnNrdYes");
            this.rdoBtnNrdYes.Name = "rdoBtnNrdYes";
            this.rdoBtnNrdYes.Tag = "YES";
            this.rdoBtnNrdYes.UseVisualStyleBackColor = true;
            this.rdoBtnNrdYes.CheckedChanged += new System.EventHandler(this.OnRdoBtnNrdYesRadioCheckedChanged);
            // 
            // rdoBtnNrdNo
            // 
            resources.ApplyResources(this.rdoBtnNrdNo, "rdoBtnNrdNo");
            this.rdoBtnNrdNo.BackColor = System.Drawing.Color.White;
            this.rdoBtnNrdNo.Checked = true;
            this.rdoBtnNrdNo.Name = "rdoBtnNrdNo";
            this.rdoBtnNrdNo.TabStop = true;
            this.rdoBtnNrdNo.Tag = "NO";
            this.rdoBtnNrdNo.UseVisualStyleBackColor = false;
            this.rdoBtnNrdNo.CheckedChanged += new System.EventHandler(this.OnRdoBtnNrdNoRadioCheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Name = "label60";
            this.toolTip1.SetToolTip(this.label60, resources.GetString("label60.ToolTip"));
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.ForeColor = System.Drawing.Color.Black;
            this.label70.Name = "label70";
            this.toolTip1.SetToolTip(this.label70, resources.GetString("label70.ToolTip"));
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.booSketchViewUserControl);
            this.groupBox4.Controls.Add(this.panel5);
            this.groupBox4.Controls.Add(this.panel4);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.fabSketchViewUserControl);
            this.groupBox4.Controls.Add(this.boaSketchViewUserControl);
            this.groupBox4.Controls.Add(this.slpSketchViewUserControl);
            this.groupBox4.Controls.Add(this.ufrSketchViewUserControl);
            this.groupBox4.Controls.Add(this.label60);
            this.groupBox4.Controls.Add(this.label70);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(0)))), ((int)(((byte)(67)))));
            this.label9.Name = "label9";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // booSketchViewUserControl
            // 
            this.booSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("booSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.booSketchViewUserControl, "booSketchViewUserControl");
            this.booSketchViewUserControl.GroupName = null;
            this.booSketchViewUserControl.HideLongLabel = true;
            this.booSketchViewUserControl.HideModifySymbol = false;
            this.booSketchViewUserControl.IsAcceptDiscard = false;
            this.booSketchViewUserControl.LabelText = "BOO  Boost :";
            this.booSketchViewUserControl.LabelWidth = 230F;
            this.booSketchViewUserControl.LinkedParameterName = "BOO";
            this.booSketchViewUserControl.MaxValue = null;
            this.booSketchViewUserControl.MinValue = null;
            this.booSketchViewUserControl.Name = "booSketchViewUserControl";
            this.booSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.booSketchViewUserControl.Value = "";
            this.booSketchViewUserControl.ValueControlEnabled = true;
            this.booSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.booSketchViewUserControl.ValueControlWidth = 125F;
            this.booSketchViewUserControl.WTooltipText = "";
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::DalvoNo.Properties.Resources.CTT_IP_Compen;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            //
            // panel4
            //
            this.panel4.BackgroundImage = global::DalvoNo.Properties.Resources.CTT_Slip;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.label8);
            this.panel4.Name = "panel4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.label3.Name = "label3";
            // 
            // fabSketchViewUserControl
            // 
            this.fabSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("fabSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.fabSketchViewUserControl, "fabSketchViewUserControl");
            this.fabSketchViewUserControl.GroupName = null;
            this.fabSketchViewUserControl.HideLongLabel = true;
            this.fabSketchViewUserControl.HideModifySymbol = false;
            this.fabSketchViewUserControl.IsAcceptDiscard = false;
            this.fabSketchViewUserControl.LabelText = "FAB  Frequency Boost :";
            this.fabSketchViewUserControl.LabelWidth = 230F;
            this.fabSketchViewUserControl.LinkedParameterName = "FAB";
            this.fabSketchViewUserControl.MaxValue = null;
            this.fabSketchViewUserControl.MinValue = null;
            this.fabSketchViewUserControl.Name = "fabSketchViewUserControl";
            this.fabSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.fabSketchViewUserControl.Value = "";
            this.fabSketchViewUserControl.ValueControlEnabled = true;
            this.fabSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.fabSketchViewUserControl.ValueControlWidth = 125F;
            this.fabSketchViewUserControl.WTooltipText = "";
            // 
            // boaSketchViewUserControl
            // 
            this.boaSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("boaSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.boaSketchViewUserControl, "boaSketchViewUserControl");
            this.boaSketchViewUserControl.GroupName = null;
            this.boaSketchViewUserControl.HideLongLabel = true;
            this.boaSketchViewUserControl.HideModifySymbol = false;
            this.boaSketchViewUserControl.IsAcceptDiscard = false;
            this.boaSketchViewUserControl.LabelText = "BOA  Boost activation :";
            this.boaSketchViewUserControl.LabelWidth = 230F;
            this.boaSketchViewUserControl.LinkedParameterName = "BOA";
            this.boaSketchViewUserControl.MaxValue = "";
            this.boaSketchViewUserControl.MinValue = "";
            this.boaSketchViewUserControl.Name = "boaSketchViewUserControl";
            this.boaSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.boaSketchViewUserControl.Value = "";
            this.boaSketchViewUserControl.ValueControlEnabled = true;
            this.boaSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.COMBOBOX;
            this.boaSketchViewUserControl.ValueControlWidth = 125F;
            this.boaSketchViewUserControl.WTooltipText = "";
            // 
            // slpSketchViewUserControl
            // 
            this.slpSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("slpSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.slpSketchViewUserControl, "slpSketchViewUserControl");
            this.slpSketchViewUserControl.GroupName = null;
            this.slpSketchViewUserControl.HideLongLabel = true;
            this.slpSketchViewUserControl.HideModifySymbol = false;
            this.slpSketchViewUserControl.IsAcceptDiscard = false;
            this.slpSketchViewUserControl.LabelText = "SLP  Slip Compensation :";
            this.slpSketchViewUserControl.LabelWidth = 210F;
            this.slpSketchViewUserControl.LinkedParameterName = "SLP";
            this.slpSketchViewUserControl.MaxValue = null;
            this.slpSketchViewUserControl.MinValue = null;
            this.slpSketchViewUserControl.Name = "slpSketchViewUserControl";
            this.slpSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.slpSketchViewUserControl.Value = "";
            this.slpSketchViewUserControl.ValueControlEnabled = true;
            this.slpSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.slpSketchViewUserControl.ValueControlWidth = 70F;
            this.slpSketchViewUserControl.WTooltipText = "";
            // 
            // ufrSketchViewUserControl
            // 
            this.ufrSketchViewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ufrSketchViewUserControl.EnumItems")));
            resources.ApplyResources(this.ufrSketchViewUserControl, "ufrSketchViewUserControl");
            this.ufrSketchViewUserControl.GroupName = null;
            this.ufrSketchViewUserControl.HideLongLabel = true;
            this.ufrSketchViewUserControl.HideModifySymbol = false;
            this.ufrSketchViewUserControl.IsAcceptDiscard = false;
            this.ufrSketchViewUserControl.LabelText = "UFR  IR compensation :";
            this.ufrSketchViewUserControl.LabelWidth = 210F;
            this.ufrSketchViewUserControl.LinkedParameterName = "UFR";
            this.ufrSketchViewUserControl.MaxValue = null;
            this.ufrSketchViewUserControl.MinValue = null;
            this.ufrSketchViewUserControl.Name = "ufrSketchViewUserControl";
            this.ufrSketchViewUserControl.SketchviewUserControlType = CommonDtmShared.Common.SketchviewUserControlType.ENUMERATION;
            this.ufrSketchViewUserControl.Value = "";
            this.ufrSketchViewUserControl.ValueControlEnabled = true;
            this.ufrSketchViewUserControl.ValueControlType = CommonDtmShared.Common.ValueControlType.TEXTBOX;
            this.ufrSketchViewUserControl.ValueControlWidth = 70F;
            this.ufrSketchViewUserControl.WTooltipText = "";
            // 
            // MCPanelPage2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Name = "MCPanelPage2";
            this.PSBackColor.AttributeName = null;
            this.PSBackColor.AttributeType = null;
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ADD;
            this.PSVisible.AttributeName = null;
            this.PSVisible.AttributeType = null;
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ADD;
            this.PSWidgetIdentifer.AttributeName = null;
            this.PSWidgetIdentifer.AttributeType = null;
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.ADD;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrdModifiedFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ofiModifiedFs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrdPicPencil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ofiPicPencil)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
