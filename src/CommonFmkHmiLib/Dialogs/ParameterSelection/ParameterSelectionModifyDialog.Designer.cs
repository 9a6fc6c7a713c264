namespace CommonFmkHmiLib.Dialogs.ParameterSelection
{
    using static GUILibraryInterfaces.Common.PropertyModel;

    public partial class ParameterSelectionModifyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvAllParamters;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboSearchList;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.TextBox txtSearchBox;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Label lblDialogInfo;
        private System.Windows.Forms.CheckBox cbExactAddress;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSelectionModifyDialog));
            this.lvAllParamters = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cboSearchList = new System.Windows.Forms.ComboBox();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.txtSearchBox = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.lblDialogInfo = new System.Windows.Forms.Label();
            this.cbExactAddress = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lvAllParamters
            // 
            this.lvAllParamters.CheckBoxes = true;
            this.lvAllParamters.FullRowSelect = true;
            this.lvAllParamters.GridLines = true;
            this.lvAllParamters.HideSelection = false;
            resources.ApplyResources(this.lvAllParamters, "lvAllParamters");
            this.lvAllParamters.MultiSelect = false;
            this.lvAllParamters.Name = "lvAllParamters";
            this.lvAllParamters.ShowItemToolTips = true;
            this.lvAllParamters.UseCompatibleStateImageBehavior = false;
            this.lvAllParamters.View = System.Windows.Forms.View.Details;
            this.lvAllParamters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAllParamters_ColumnClick);
            this.lvAllParamters.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvAllParamters_ItemCheck);
            this.lvAllParamters.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvAllParamters_ItemChecked);
            this.lvAllParamters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvAllParamters_MouseDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCloseCancelButtonClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCloseCancelButtonClick);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cboSearchList
            // 
            this.cboSearchList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboSearchList, "cboSearchList");
            this.cboSearchList.FormattingEnabled = true;
            this.cboSearchList.Name = "cboSearchList";
            this.cboSearchList.SelectedIndexChanged += new System.EventHandler(this.cboSearchList_SelectedIndexChanged);
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Image = global::CommonFmkHmiLib.Properties.Resources.find_next;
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
            // lblDialogInfo
            // 
            resources.ApplyResources(this.lblDialogInfo, "lblDialogInfo");
            this.lblDialogInfo.ForeColor = System.Drawing.Color.Red;
            this.lblDialogInfo.Name = "lblDialogInfo";
            // 
            // cbExactAddress
            // 
            resources.ApplyResources(this.cbExactAddress, "cbExactAddress");
            this.cbExactAddress.Name = "cbExactAddress";
            this.cbExactAddress.UseVisualStyleBackColor = true;
            // 
            // ParameterSelectionModifyDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDialogInfo);
            this.Controls.Add(this.cbExactAddress);
            this.Controls.Add(this.lvAllParamters);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboSearchList);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.txtSearchBox);
            this.Controls.Add(this.lblSearch);
            this.Name = "ParameterSelectionModifyDialog";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
