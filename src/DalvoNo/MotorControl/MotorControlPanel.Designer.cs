namespace DalvoNo.MotorControl
{
    partial class MotorControlPanel
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControlPanel));
          this.pnlPageNavigation = new System.Windows.Forms.Panel();
          this.rdo2 = new System.Windows.Forms.RadioButton();
          this.rdo1 = new System.Windows.Forms.RadioButton();
          this.lblNext = new System.Windows.Forms.Label();
          this.lblPrevious = new System.Windows.Forms.Label();
          this.lblPages = new System.Windows.Forms.Label();
          this.lblMotorControl = new System.Windows.Forms.Label();
          this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
          this.rectangleShape1 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
          this.lineShape3 = new Microsoft.VisualBasic.PowerPacks.LineShape();
          this.lineShape1 = new Microsoft.VisualBasic.PowerPacks.LineShape();
          this.pnlMotorParams = new System.Windows.Forms.Panel();
          this.pnlPageNavigation.SuspendLayout();
          this.SuspendLayout();
          // 
          // pnlPageNavigation
          // 
          this.pnlPageNavigation.Controls.Add(this.rdo2);
          this.pnlPageNavigation.Controls.Add(this.rdo1);
          this.pnlPageNavigation.Controls.Add(this.lblNext);
          this.pnlPageNavigation.Controls.Add(this.lblPrevious);
          this.pnlPageNavigation.Controls.Add(this.lblPages);
          this.pnlPageNavigation.Controls.Add(this.lblMotorControl);
          this.pnlPageNavigation.Controls.Add(this.shapeContainer1);
          resources.ApplyResources(this.pnlPageNavigation, "pnlPageNavigation");
          this.pnlPageNavigation.Name = "pnlPageNavigation";
          // 
          // rdo2
          // 
          resources.ApplyResources(this.rdo2, "rdo2");
          this.rdo2.FlatAppearance.BorderSize = 0;
          this.rdo2.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
          this.rdo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
          this.rdo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
          this.rdo2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
          this.rdo2.Name = "rdo2";
          this.rdo2.UseCompatibleTextRendering = true;
          this.rdo2.UseVisualStyleBackColor = true;
          this.rdo2.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
          // 
          // rdo1
          // 
          resources.ApplyResources(this.rdo1, "rdo1");
          this.rdo1.Checked = true;
          this.rdo1.FlatAppearance.BorderSize = 0;
          this.rdo1.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
          this.rdo1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(210)))), ((int)(((byte)(0)))));
          this.rdo1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
          this.rdo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
          this.rdo1.Name = "rdo1";
          this.rdo1.TabStop = true;
          this.rdo1.UseCompatibleTextRendering = true;
          this.rdo1.UseVisualStyleBackColor = true;
          this.rdo1.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
          // 
          // lblNext
          // 
          this.lblNext.BackColor = System.Drawing.Color.Transparent;
          this.lblNext.Cursor = System.Windows.Forms.Cursors.Hand;
          resources.ApplyResources(this.lblNext, "lblNext");
          this.lblNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
          this.lblNext.Name = "lblNext";
          this.lblNext.Click += new System.EventHandler(this.OnNavigationClick);
          // 
          // lblPrevious
          // 
          this.lblPrevious.BackColor = System.Drawing.Color.Transparent;
          this.lblPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
          resources.ApplyResources(this.lblPrevious, "lblPrevious");
          this.lblPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
          this.lblPrevious.Name = "lblPrevious";
          this.lblPrevious.Click += new System.EventHandler(this.OnNavigationClick);
          // 
          // lblPages
          // 
          resources.ApplyResources(this.lblPages, "lblPages");
          this.lblPages.BackColor = System.Drawing.Color.Transparent;
          this.lblPages.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(166)))), ((int)(((byte)(0)))));
          this.lblPages.Name = "lblPages";
          // 
          // lblMotorControl
          // 
          resources.ApplyResources(this.lblMotorControl, "lblMotorControl");
          this.lblMotorControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
          this.lblMotorControl.Name = "lblMotorControl";
          // 
          // shapeContainer1
          // 
          resources.ApplyResources(this.shapeContainer1, "shapeContainer1");
          this.shapeContainer1.Name = "shapeContainer1";
          this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rectangleShape1,
            this.lineShape3,
            this.lineShape1});
          this.shapeContainer1.TabStop = false;
          // 
          // rectangleShape1
          // 
          this.rectangleShape1.BackColor = System.Drawing.Color.White;
          resources.ApplyResources(this.rectangleShape1, "rectangleShape1");
          this.rectangleShape1.Cursor = System.Windows.Forms.Cursors.Default;
          this.rectangleShape1.Name = "rectangleShape1";
          // 
          // lineShape3
          // 
          resources.ApplyResources(this.lineShape3, "lineShape3");
          this.lineShape3.Name = "lineShape3";
          // 
          // lineShape1
          // 
          resources.ApplyResources(this.lineShape1, "lineShape1");
          this.lineShape1.Name = "lineShape1";
          // 
          // pnlMotorParams
          // 
          resources.ApplyResources(this.pnlMotorParams, "pnlMotorParams");
          this.pnlMotorParams.Name = "pnlMotorParams";
          // 
          // MotorControlPanel
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
          resources.ApplyResources(this, "$this");
          this.Controls.Add(this.pnlMotorParams);
          this.Controls.Add(this.pnlPageNavigation);
          this.Name = "MotorControlPanel";
          // 
          // MotorControlPanel - sketch properties
          // 
          this.PSBackColor.AttributeName = "";
          this.PSBackColor.AttributeType = "";
          this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
          this.PSVisible.AttributeName = "";
          this.PSVisible.AttributeType = "";
          this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
          this.PSWidgetIdentifer.AttributeName = "";
          this.PSWidgetIdentifer.AttributeType = "";
          this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Equal;
          this.pnlPageNavigation.ResumeLayout(false);
          this.pnlPageNavigation.PerformLayout();
          this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlPageNavigation;
        private System.Windows.Forms.RadioButton rdo2;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.Label lblPrevious;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Label lblMotorControl;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape1;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape3;
        private Microsoft.VisualBasic.PowerPacks.LineShape lineShape1;
        private System.Windows.Forms.Panel pnlMotorParams;
    }
}
