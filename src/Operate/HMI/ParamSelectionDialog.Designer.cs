namespace Operate.HMI
{
    partial class ParamSelectionDialog
    {
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSelectionDialog));
            this.treeView = new ScopePanel.CommonControls.PSTreeViewAdv();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.txtSearchBox = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lbSelectedParameter = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            treeNodeAdvStyleInfo1.EnsureDefaultOptionedChild = true;
            this.treeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
            this.treeView.BorderColor = System.Drawing.SystemColors.GrayText;
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // 
            // 
            this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.HelpTextControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.HelpTextControl.Location")));
            this.treeView.HelpTextControl.Name = "helpText";
            this.treeView.HelpTextControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.HelpTextControl.Size")));
            this.treeView.HelpTextControl.TabIndex = ((int)(resources.GetObject("treeView.HelpTextControl.TabIndex")));
            this.treeView.HelpTextControl.Text = resources.GetString("treeView.HelpTextControl.Text");
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.MultiSelectSameLevel;
            // 
            // 
            // 
            this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView.ToolTipControl.Location = ((System.Drawing.Point)(resources.GetObject("treeView.ToolTipControl.Location")));
            this.treeView.ToolTipControl.Name = "toolTip";
            this.treeView.ToolTipControl.Size = ((System.Drawing.Size)(resources.GetObject("treeView.ToolTipControl.Size")));
            this.treeView.ToolTipControl.TabIndex = ((int)(resources.GetObject("treeView.ToolTipControl.TabIndex")));
            this.treeView.ToolTipControl.Text = resources.GetString("treeView.ToolTipControl.Text");
            this.treeView.AfterSelect += new System.EventHandler(this.OnTreeViewAfterSelect);
            this.treeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDoubleClick);
            this.treeView.BeforeSelect += new Syncfusion.Windows.Forms.Tools.TreeNodeAdvBeforeSelectEventHandler(this.OnTreeViewBeforeSelect);
            // 
            // btnFindNext
            // 
            this.btnFindNext.Image = global::Operate.HMI.Properties.Resources.findNext;
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.UseVisualStyleBackColor = true;
            this.btnFindNext.Click += new System.EventHandler(this.OnFindNextButtonClick);
            // 
            // txtSearchBox
            // 
            resources.ApplyResources(this.txtSearchBox, "txtSearchBox");
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.TextChanged += new System.EventHandler(this.OnSearchBoxTextChanged);
            this.txtSearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchBoxKeyDown);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCloseCancelButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCloseCancelButtonClick);
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Image = global::Operate.HMI.Properties.Resources.Arrow_Up;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.OnMoveUpButtonClick);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Image = global::Operate.HMI.Properties.Resources.Arrow_Down;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.OnMoveDownButtonClick);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = global::Operate.HMI.Properties.Resources.Arrow_add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Image = global::Operate.HMI.Properties.Resources.Arrow_Remove;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.OnRemoveButtonClick);
            // 
            // lbSelectedParameter
            // 
            this.lbSelectedParameter.FormattingEnabled = true;
            resources.ApplyResources(this.lbSelectedParameter, "lbSelectedParameter");
            this.lbSelectedParameter.Name = "lbSelectedParameter";
            this.lbSelectedParameter.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbSelectedParameter.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnSelectedParameterMouseDoubleClick);
            this.lbSelectedParameter.SelectedIndexChanged += new System.EventHandler(this.OnSelectedParameterSelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ParamSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbSelectedParameter);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Name = "ParamSelectionDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ScopePanel.CommonControls.PSTreeViewAdv treeView;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.TextBox txtSearchBox;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListBox lbSelectedParameter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
