namespace ScopePanel.CommonControls
{
    partial class PSSelectParameterDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSSelectParameterDialog));
            this.tVParameter = new ScopePanel.CommonControls.PSTreeViewAdv();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAddOrSelect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tVParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // tVParameter
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.tVParameter.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.tVParameter.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tVParameter.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("tVParameter.HelpTextControl.Location")));
            this.tVParameter.HelpTextControl.Name = "helpText";
            this.tVParameter.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("tVParameter.HelpTextControl.Size")));
            this.tVParameter.HelpTextControl.TabIndex = ((int)(resources.GetObject("tVParameter.HelpTextControl.TabIndex")));
            this.tVParameter.HelpTextControl.Text = resources.GetString("tVParameter.HelpTextControl.Text");
            resources.ApplyResources(this.tVParameter, "tVParameter");
            this.tVParameter.Name = "tVParameter";
            this.tVParameter.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.tVParameter.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tVParameter.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("tVParameter.ToolTipControl.Location")));
            this.tVParameter.ToolTipControl.Name = "toolTip";
            this.tVParameter.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("tVParameter.ToolTipControl.Size")));
            this.tVParameter.ToolTipControl.TabIndex = ((int)(resources.GetObject("tVParameter.ToolTipControl.TabIndex")));
            this.tVParameter.ToolTipControl.Text = resources.GetString("tVParameter.ToolTipControl.Text");
            this.tVParameter.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.TVParameter_BeforeSelect);
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Image = ScopePanel.Properties.Resources.find_next;
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.BtnFindNext_Click);
            // 
            // tbSearch
            // 
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.TbSearchText_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // btnAddOrSelect
            // 
            this.btnAddOrSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAddOrSelect, "btnAddOrSelect");
            this.btnAddOrSelect.Name = "btnAddOrSelect";
            this.btnAddOrSelect.UseVisualStyleBackColor = true;
            this.btnAddOrSelect.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PSSelectParameterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddOrSelect);
            this.Controls.Add(this.tVParameter);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.tbSearch);
            this.Name = "PSSelectParameterDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            ((System.ComponentModel.ISupportInitialize)(this.tVParameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PSTreeViewAdv tVParameter;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAddOrSelect;
        private System.Windows.Forms.Label label1;
    }
}
