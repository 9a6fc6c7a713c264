using HMIDeviceLibrary.SketchView;
using System;

namespace DalvoNo.BreakingSequence
{
    partial class BrakeingSequenceMainPanel : SketchViewBase
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlPageNavigation;
        private System.Windows.Forms.RadioButton rdo2;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.Label lblPrevious;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Label lblMotorControl;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape3;
        private System.Windows.Forms.Label lblConnectionDiag;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlBSControlContainer;
        private int _currentPage;
        private const int NumberOfPage = 2;
        private System.Windows.Forms.GroupBox groupBox1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrakeingSequenceMainPanel));
            this.pnlPageNavigation = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPages = new System.Windows.Forms.Label();
            this.lblPrevious = new System.Windows.Forms.Label();
            this.rdo2 = new System.Windows.Forms.RadioButton();
            this.lblNext = new System.Windows.Forms.Label();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.lblConnectionDiag = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMotorControl = new System.Windows.Forms.Label();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lineShape3 = new Microsoft.VisualBasic.PowerPacks.LineShape();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBSControlContainer = new System.Windows.Forms.Panel();
            this.pnlPageNavigation.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.pnlPageNavigation.Controls.Add(this.groupBox1);
            this.pnlPageNavigation.Controls.Add(this.lblConnectionDiag);
            this.pnlPageNavigation.Controls.Add(this.panel3);
            this.pnlPageNavigation.Controls.Add(this.lblMotorControl);
            this.pnlPageNavigation.Controls.Add(this.shapeContainer1);
            this.pnlPageNavigation.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlPageNavigation, "pnlPageNavigation");
            this.pnlPageNavigation.Name = "pnlPageNavigation";
            this.groupBox1.Controls.Add(this.lblPages);
            this.groupBox1.Controls.Add(this.lblPrevious);
            this.groupBox1.Controls.Add(this.rdo2);
            this.groupBox1.Controls.Add(this.lblNext);
            this.groupBox1.Controls.Add(this.rdo1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.lblPages, "lblPages");
            this.lblPages.BackColor = System.Drawing.Color.Transparent;
            this.lblPages.ForeColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.lblPages.Name = "lblPages";
            this.lblPrevious.BackColor = System.Drawing.Color.Transparent;
            this.lblPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblPrevious, "lblPrevious");
            this.lblPrevious.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.lblPrevious.Name = "lblPrevious";
            this.lblPrevious.Click += new System.EventHandler(OnNavigationClick);
            resources.ApplyResources(this.rdo2, "rdo2");
            this.rdo2.FlatAppearance.BorderSize = 0;
            this.rdo2.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rdo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(135, 210, 0);
            this.rdo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rdo2.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.rdo2.Name = "rdo2";
            this.rdo2.UseCompatibleTextRendering = true;
            this.rdo2.UseVisualStyleBackColor = true;
            this.rdo2.CheckedChanged += new System.EventHandler(RdoCheckedChanged);
            this.lblNext.BackColor = System.Drawing.Color.Transparent;
            this.lblNext.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblNext, "lblNext");
            this.lblNext.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.lblNext.Name = "lblNext";
            this.lblNext.Click += new System.EventHandler(OnNavigationClick);
            resources.ApplyResources(this.rdo1, "rdo1");
            this.rdo1.Checked = true;
            this.rdo1.FlatAppearance.BorderSize = 0;
            this.rdo1.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rdo1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(135, 210, 0);
            this.rdo1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(79, 166, 0);
            this.rdo1.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.rdo1.Name = "rdo1";
            this.rdo1.TabStop = true;
            this.rdo1.UseCompatibleTextRendering = true;
            this.rdo1.UseVisualStyleBackColor = true;
            this.rdo1.CheckedChanged += new System.EventHandler(RdoCheckedChanged);
            resources.ApplyResources(this.lblConnectionDiag, "lblConnectionDiag");
            this.lblConnectionDiag.ForeColor = System.Drawing.Color.FromArgb(98, 100, 105);
            this.lblConnectionDiag.Name = "lblConnectionDiag";
            this.panel3.BackColor = System.Drawing.Color.FromArgb(98, 100, 105);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            resources.ApplyResources(this.lblMotorControl, "lblMotorControl");
            this.lblMotorControl.ForeColor = System.Drawing.Color.FromArgb(0, 149, 48);
            this.lblMotorControl.Name = "lblMotorControl";
            resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { this.lineShape3 });
            this.shapeContainer1.TabStop = false;
            this.lineShape3.Name = "lineShape3";
            resources.ApplyResources(this.lineShape3, "lineShape3");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 149, 48);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.pnlBSControlContainer, "pnlBSControlContainer");
            this.pnlBSControlContainer.Name = "pnlBSControlContainer";
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.pnlBSControlContainer);
            base.Controls.Add(this.pnlPageNavigation);
            base.Name = nameof(BrakeingSequenceMainPanel);
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.pnlPageNavigation.ResumeLayout(false);
            this.pnlPageNavigation.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            
        }

        #endregion
    }
}
