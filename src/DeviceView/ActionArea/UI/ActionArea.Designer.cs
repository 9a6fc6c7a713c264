using static GUILibraryInterfaces.Common.PropertyModel;

namespace DeviceView.ActionArea.UI
{
    partial class ActionArea
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel actionAreaTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel appSpecificActionArea;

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

        private void InitializeComponent()
        {
            this.actionAreaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.appSpecificActionArea = new System.Windows.Forms.TableLayoutPanel();
            this.actionAreaTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionAreaTableLayoutPanel
            // 
            this.actionAreaTableLayoutPanel.ColumnCount = 2;
            this.actionAreaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.actionAreaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.actionAreaTableLayoutPanel.Controls.Add(this.appSpecificActionArea, 0, 0);
            this.actionAreaTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionAreaTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.actionAreaTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.actionAreaTableLayoutPanel.Name = "actionAreaTableLayoutPanel";
            this.actionAreaTableLayoutPanel.RowCount = 1;
            this.actionAreaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.actionAreaTableLayoutPanel.Size = new System.Drawing.Size(876, 30);
            this.actionAreaTableLayoutPanel.TabIndex = 0;
            // 
            // appSpecificActionArea
            // 
            this.appSpecificActionArea.AutoSize = true;
            this.appSpecificActionArea.ColumnCount = 1;
            this.appSpecificActionArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.appSpecificActionArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.appSpecificActionArea.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.appSpecificActionArea.Location = new System.Drawing.Point(3, 3);
            this.appSpecificActionArea.Name = "appSpecificActionArea";
            this.appSpecificActionArea.RowCount = 1;
            this.appSpecificActionArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.appSpecificActionArea.Size = new System.Drawing.Size(0, 24);
            this.appSpecificActionArea.TabIndex = 0;
            // 
            // ActionArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.actionAreaTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ActionArea";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(OperationValue);
            this.Size = new System.Drawing.Size(876, 30);
            this.actionAreaTableLayoutPanel.ResumeLayout(false);
            this.actionAreaTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
