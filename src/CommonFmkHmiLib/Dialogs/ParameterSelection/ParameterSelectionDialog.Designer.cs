namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    partial class ParameterSelectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSearchList;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.TextBox txtSearchBox;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.ListView lvSelectedParamters;
        private System.Windows.Forms.ListView lvAllParamters;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbExactAddress;
        private System.Windows.Forms.Label lblDialogInfo;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSelectionDialog));
            btnClear = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            cboSearchList = new System.Windows.Forms.ComboBox();
            btnFindNext = new System.Windows.Forms.Button();
            txtSearchBox = new System.Windows.Forms.TextBox();
            lblSearch = new System.Windows.Forms.Label();
            lvSelectedParamters = new System.Windows.Forms.ListView();
            lvAllParamters = new System.Windows.Forms.ListView();
            label1 = new System.Windows.Forms.Label();
            btnRemove = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            btnMoveDown = new System.Windows.Forms.Button();
            btnMoveUp = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            cbExactAddress = new System.Windows.Forms.CheckBox();
            lblDialogInfo = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // btnClear
            // 
            resources.ApplyResources(btnClear, "btnClear");
            btnClear.Name = "btnClear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cboSearchList
            // 
            cboSearchList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cboSearchList, "cboSearchList");
            cboSearchList.FormattingEnabled = true;
            cboSearchList.Name = "cboSearchList";
            cboSearchList.SelectedIndexChanged += new System.EventHandler(cboSearchList_SelectedIndexChanged);
            // 
            // btnFindNext
            // 
            resources.ApplyResources(btnFindNext, "btnFindNext");
            btnFindNext.Image = global::CommonFmkHmiLib.Properties.Resources.find_next;
            btnFindNext.Name = "btnFindNext";
            btnFindNext.UseVisualStyleBackColor = true;
            btnFindNext.Click += new System.EventHandler(OnFindNextButtonClick);
            // 
            // txtSearchBox
            // 
            resources.ApplyResources(txtSearchBox, "txtSearchBox");
            txtSearchBox.Name = "txtSearchBox";
            txtSearchBox.TextChanged += new System.EventHandler(OnSearchBoxTextChanged);
            txtSearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(OnSearchBoxKeyDown);
            // 
            // lblSearch
            // 
            resources.ApplyResources(lblSearch, "lblSearch");
            lblSearch.Name = "lblSearch";
            // 
            // lvSelectedParamters
            // 
            lvSelectedParamters.FullRowSelect = true;
            lvSelectedParamters.GridLines = true;
            lvSelectedParamters.HideSelection = false;
            resources.ApplyResources(lvSelectedParamters, "lvSelectedParamters");
            lvSelectedParamters.MultiSelect = false;
            lvSelectedParamters.Name = "lvSelectedParamters";
            lvSelectedParamters.ShowItemToolTips = true;
            lvSelectedParamters.UseCompatibleStateImageBehavior = false;
            lvSelectedParamters.View = System.Windows.Forms.View.Details;
            lvSelectedParamters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvSelectedParamters_ColumnClick);
            lvSelectedParamters.SelectedIndexChanged += new System.EventHandler(lvSelectedParamters_SelectedIndexChanged);
            // 
            // lvAllParamters
            // 
            lvAllParamters.CheckBoxes = true;
            lvAllParamters.FullRowSelect = true;
            lvAllParamters.GridLines = true;
            lvAllParamters.HideSelection = false;
            resources.ApplyResources(lvAllParamters, "lvAllParamters");
            lvAllParamters.MultiSelect = false;
            lvAllParamters.Name = "lvAllParamters";
            lvAllParamters.ShowItemToolTips = true;
            lvAllParamters.UseCompatibleStateImageBehavior = false;
            lvAllParamters.View = System.Windows.Forms.View.Details;
            lvAllParamters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(lvAllParamters_ColumnClick);
            lvAllParamters.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(lvAllParamters_ItemCheck);
            lvAllParamters.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(lvAllParamters_ItemChecked);
            lvAllParamters.MouseDown += new System.Windows.Forms.MouseEventHandler(lvAllParamters_MouseDown);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Image = global::CommonFmkHmiLib.Properties.Resources.Arrow_Remove;
            btnRemove.Name = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Image = global::CommonFmkHmiLib.Properties.Resources.Arrow_add;
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(btnMoveDown, "btnMoveDown");
            btnMoveDown.Image = global::CommonFmkHmiLib.Properties.Resources.Arrow_Down;
            btnMoveDown.Name = "btnMoveDown";
            btnMoveDown.UseVisualStyleBackColor = true;
            btnMoveDown.Click += new System.EventHandler(OnMoveDownButtonClick);
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(btnMoveUp, "btnMoveUp");
            btnMoveUp.Image = global::CommonFmkHmiLib.Properties.Resources.Arrow_Up;
            btnMoveUp.Name = "btnMoveUp";
            btnMoveUp.UseVisualStyleBackColor = true;
            btnMoveUp.Click += new System.EventHandler(OnMoveUpButtonClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(OnCloseCancelButtonClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(OnCloseCancelButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // cbExactAddress
            // 
            resources.ApplyResources(cbExactAddress, "cbExactAddress");
            cbExactAddress.Name = "cbExactAddress";
            cbExactAddress.UseVisualStyleBackColor = true;
            // 
            // lblDialogInfo
            // 
            resources.ApplyResources(lblDialogInfo, "lblDialogInfo");
            lblDialogInfo.ForeColor = System.Drawing.Color.Red;
            lblDialogInfo.Name = "lblDialogInfo";
            // 
            // ParameterSelectionDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(lblDialogInfo);
            Controls.Add(cbExactAddress);
            Controls.Add(label2);
            Controls.Add(lvSelectedParamters);
            Controls.Add(lvAllParamters);
            Controls.Add(label1);
            Controls.Add(btnRemove);
            Controls.Add(btnAdd);
            Controls.Add(btnMoveDown);
            Controls.Add(btnMoveUp);
            Controls.Add(btnCancel);
            Controls.Add(btnClose);
            Controls.Add(btnClear);
            Controls.Add(label3);
            Controls.Add(cboSearchList);
            Controls.Add(btnFindNext);
            Controls.Add(txtSearchBox);
            Controls.Add(lblSearch);
            Name = "ParameterSelectionDialog";
            PSBackColor.AttributeName = "";
            PSBackColor.AttributeType = "";
            PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSVisible.AttributeName = "";
            PSVisible.AttributeType = "";
            PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            PSWidgetIdentifer.AttributeName = "";
            PSWidgetIdentifer.AttributeType = "";
            PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
