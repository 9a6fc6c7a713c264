using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DalvoNo.Properties;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.PumpFunctions
{
    partial class TorqueSpeedCurve
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TorqueSpeedCurve));
            this.chart1 = new CommonDtmPanels.Common.MyChart();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbRefresh = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.ActionId = null;
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.CustomTitle = true;
            this.chart1.LegendForeColor = System.Drawing.SystemColors.ControlText;
            this.chart1.LegendItemSize = new System.Drawing.Size(20, 20);
            this.chart1.LegendRepresentationType = Syncfusion.Windows.Forms.Chart.ChartLegendRepresentationType.Symbol;
            this.chart1.Name = "chart1";
            this.chart1.ShowLegend = false;
            this.chart1.ShowSpinner = false;
            this.chart1.ShowTooltip = false;
            this.chart1.Title = "";
            this.chart1.XAxisDateTimeFormat = "g";
            this.chart1.XAxisRange = new Syncfusion.Windows.Forms.Chart.MinMaxInfo(0D, 1.2D, 0.2D);
            this.chart1.XAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.Exact;
            this.chart1.XAxisRangeType = Syncfusion.Windows.Forms.Chart.ChartAxisRangeType.Auto;
            this.chart1.XAxisTitle = "";
            this.chart1.XAxisValueType = Syncfusion.Windows.Forms.Chart.ChartValueType.Double;
            this.chart1.YAxisRangePaddingType = Syncfusion.Windows.Forms.Chart.ChartAxisRangePaddingType.Exact;
            this.chart1.YAxisTitle = "";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // pbRefresh
            // 
            this.pbRefresh.Image = global::DalvoNo.Properties.Resources.spinner;
            resources.ApplyResources(this.pbRefresh, "pbRefresh");
            this.pbRefresh.Name = "pbRefresh";
            this.pbRefresh.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.label1.Name = "label1";
            // 
            // TorqueSpeedCurve
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbRefresh);
            this.Controls.Add(this.chart1);
            this.Name = "TorqueSpeedCurve";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.BackColor;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.BackColor;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.BackColor;
            ((System.ComponentModel.ISupportInitialize)(this.pbRefresh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CommonDtmPanels.Common.MyChart chart1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.PictureBox pbRefresh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;


    }
}
